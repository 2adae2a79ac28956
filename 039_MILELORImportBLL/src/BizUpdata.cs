/*
 * Uploads completed sale tickets to the server and marks them as backed up when asked. UpdataSale
 * wraps the ticket in a one-element saleUpdata list and hands the JSON to UpdataSvr. UpdataSvr
 * wraps it again in a PosUpDataParam and encrypts it with the first eight characters of
 * SysPara.Key. It then adds the MD5 and sends the request through PosProxy.Updata. The single
 * instance is created on first access to Instance and reused afterwards.
 */
using System;
using System.Collections.Generic;
using MILELOR.Utility;
using MILELOR.Import.Model;
using MILELOR.Import.DAL;

namespace MILELOR.Import.BLL
{
    public class BizUpdata
    {
        private static BizUpdata bizUpdata;
        DalUpdata dalUp = new DalUpdata();
        public static BizUpdata Instance
        {
            get
            {
                if (bizUpdata == null)
                    bizUpdata = new BizUpdata();
                return bizUpdata;
            }
        }

        /// <summary>
        /// 小票上传
        /// </summary>
        /// <param name="master"></param>
        /// <param name="details"></param>
        /// <param name="pays"></param>
        /// <returns></returns>
        public Result UpdataSale(pos_master master, List<pos_detail> details, List<pos_pay> pays, List<pos_detailtaste> tastes, bool isSync)
        {
            string result = string.Empty;
            Result rs = new Result();
            try
            {
                //开餐
                string saleType = 21.ToStringEx();
                // When offline, or for sheet type 21, nothing is sent and the untouched new Result
                // is returned.
                if (SysPara.Net && master.sheet_type != saleType)
                {
                    result = JsonHelp.ToString<List<saleUpdata>>(new List<saleUpdata>() 
                    {  
                       new  saleUpdata(){ 
                          master=master ,
                          detail=details,
                          pay=pays,
                          tastes=tastes
                      }
                    });

                    // The sheet number is passed in single quotes, the same form CopyTobak
                    // receives from BizSale.
                    rs = UpdataSvr(UpInfo.Sale, string.Format("'{0}'", master.sheet_no), result, isSync);
                }
            }
            catch (Exception ex)
            {
                rs.bResult = false;
                rs.errMsg = ex.Message;
                Log.WriteLog(typeof(BizUpdata), ex);
            }

            return rs;
        }

        /// <summary>
        /// Has no catch of its own, so an exception here, such as Substring on a SysPara.Key
        /// shorter than eight characters, is handled by UpdataSale.
        /// </summary>
        private Result UpdataSvr(UpInfo upInfo, string sheetNo, string updata, bool isSync)
        {
            string md5 = string.Empty;
            string json = string.Empty;
            Result rs = new Result();

            //请求服务器参数
            json = JsonHelp.ToString<PosUpDataParam>(new PosUpDataParam()
            {
                softId = SysPara.softid.ToStringEx(),
                upInfo = upInfo.ToStringEx(),
                userID = SysPara.operId,
                updata = updata
            });
            //json加密
            json = IOEDString.Request(json, SysPara.Key.Substring(0, 8));
            //json加密成md5
            md5 = HashEncode.GetMD5(json);

            //同步上传数据
            rs = PosProxy.Updata(json, md5);
            // The backup copy is made only for a successful upload with isSync true. Every other
            // outcome, including a success with isSync false, logs the result's errMsg at debug
            // level.
            if (rs.bResult && isSync)
            {
                dalUp.CopyTobak(upInfo, SysPara.softid, sheetNo);
            }
            else
            {
                Log.WriteDebug(rs.errMsg);
            }

            return rs;
        }

    }
}
