using System;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.BLL
{
    /// <summary>
    /// 营业员交款单: the cashier's hand-in sheet of a shift, recorded on the server.
    /// </summary>
    public class BizYinYuanJiaoKuanDan
    {
        /// <summary>
        /// Sends one hand-in sheet (master and detail lines) to the server.
        /// </summary>
        public Result AddYinYuanJiaoKuanDan(pos_deal_fund fund)
        {
            Result rs = new Result();
            try
            {
                string json = IOEDString.Request(JsonHelp.ToString(fund), SysPara.Key.Substring(0, 8));
                rs = PosProxy.NetRequest(Condition.AddYinYuanJiaoKuanDan, json, HashEncode.GetMD5(json), SysPara.Key);
                if (rs.bResult)
                {
                    rs = JsonHelp.ToObject<Result>(rs.oResult.ToStringEx()) ?? new Result();
                }
                if (!rs.bResult)
                {
                    Log.WriteDebug(typeof(BizYinYuanJiaoKuanDan), "交款单上传失败：" + rs.errMsg);
                }
            }
            catch (Exception ex)
            {
                rs.bResult = false;
                rs.errMsg = ex.Message;
                Log.WriteLog(typeof(BizYinYuanJiaoKuanDan), ex);
            }
            return rs;
        }
    }
}
