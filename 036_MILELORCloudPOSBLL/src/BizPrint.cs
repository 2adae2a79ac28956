using System;
using System.Collections.Generic;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.BLL
{
    /// <summary>
    /// 厨房联动打印: hands a sale to the kitchen print service (the printer program's PrintSrv at
    /// SetupFoodSet.KitchenPrintIp:KitchenPrintPort). The service takes the sale upload format:
    /// a PosUpDataParam of upInfo "Sale" whose updata is a list of saleUpdata, encrypted with the
    /// service's key and sent with its MD5.
    /// </summary>
    public class BizPrint
    {
        /// <summary>
        /// Sends one sale to the kitchen printer; nothing is sent while kitchen printing is off.
        /// </summary>
        public Result KitchenPrintData(pos_master master, List<pos_detail> details, List<pos_pay> pays, List<pos_detailtaste> tastes)
        {
            Result rt = new Result();
            try
            {
                SetupFoodSet foodSet = SysPara.Instance.setupFoodSet;
                if (foodSet == null || !foodSet.IsKitchenPrint)
                {
                    rt.errMsg = "未启用厨房联动打印";
                    return rt;
                }
                List<saleUpdata> lstSale = new List<saleUpdata>();
                lstSale.Add(new saleUpdata() { master = master, detail = details, pay = pays ?? new List<pos_pay>(), tastes = tastes });

                PosUpDataParam updataModel = new PosUpDataParam();
                updataModel.softId = SysPara.softid.ToStringEx();
                // The service takes only "sale"; UpInfo.Sale's name is shared by its aliases.
                updataModel.upInfo = "Sale";
                updataModel.userID = SysPara.operId;
                updataModel.updata = JsonHelp.ToString(lstSale);

                string sResult = IOEDString.Request(JsonHelp.ToString(updataModel), "SVRKEY01");
                string md5str = HashEncode.GetMD5(sResult);
                string url = string.Format("http://{0}:{1}/PrintSrv/Printer", foodSet.KitchenPrintIp, foodSet.KitchenPrintPort);
                string reply = Post.Sender(url, SysPara.Key, md5str, sResult);
                // The service answers with its Result as a JSON string.
                if (reply.StartsWith("\""))
                {
                    reply = JsonHelp.ToObject<string>(reply);
                }
                rt = JsonHelp.ToObject<Result>(reply) ?? new Result() { errMsg = reply };
                if (!rt.bResult)
                {
                    Log.WriteDebug(typeof(BizPrint), "厨打失败：" + rt.errMsg + ",单号：" + master.sheet_no);
                }
            }
            catch (Exception ex)
            {
                rt.bResult = false;
                rt.errMsg = ex.Message;
                Log.WriteLog(typeof(BizPrint), ex);
            }
            return rt;
        }
    }
}
