/*
 * Handles a real-time update request from the front end. It validates the JSON payload against its
 * MD5 and key, then unwraps a PosUpDataParam. When the update kind is "sale", it deserializes a
 * list of sales records and passes them to QianTaiXiaoShouBLL.Add. Every outcome is reported as a
 * Result object serialized to JSON, with bResult false and errMsg describing the failure unless
 * the save succeeds.
 */
using System;
using System.Collections.Generic;
using MILELOR.Printer.Model;
using MILELOR.Printer.BLL.WcfSrv;
using MILELOR.Printer.DAL;
using MILELOR.Utility;

namespace MILELOR.Printer.BLL
{
    class BizPos
    {
    }




    /// <summary>
    /// 业务逻辑层类　BizPosInfo 的摘要说明。
    /// </summary>
    public class BizPosInfo
    {
        /// <summary>
        /// 实时修改
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public static string UpdataInfo(RequestParam param)
        {
            string result = string.Empty;
            Result entity = new Result();
            // The entity starts as a failure so every early return and the catch path report
            // failure unless the save succeeds.
            entity.bResult = false;
            entity.errMsg = "失败";
            ErrorCode eCode;
            QianTaiXiaoShouBLL qtBll = new QianTaiXiaoShouBLL();
            SaveReturnResult retResult = new SaveReturnResult();

            Log.WriteDebug(typeof(BizPosInfo), "param.Json:" + param.Json);
            Log.WriteDebug(typeof(BizPosInfo), "param.Md5:" + param.Md5);
            List<saleUpdata> datas = new List<saleUpdata>();

            try
            {
                //检验可用性
                Result checkResult = BLUitil.ChkRequestData(param.Json, param.Md5, param.key);
                // ChkRequestData returns the verified payload in oResult on success, or an error
                // code in sErrCode that becomes errMsg.
                if (checkResult.bResult)
                {
                    Log.WriteDebug(typeof(BizPosInfo), "PosUpDataParam:" + checkResult.oResult.ToString());
                    //业务逻辑处理
                    PosUpDataParam pdData = (PosUpDataParam)JsonHelp.ToObject<PosUpDataParam>(checkResult.oResult.ToString());

                    if (pdData == null)
                    {
                        Log.WriteDebug(typeof(BizPosInfo), "pdData为空！！");
                        entity.errMsg = "请求数据不合法!";
                        return JsonHelp.ToString(entity);
                    }
                    // The comparison ignores case and surrounding spaces, so " Sale " matches; any
                    // other upInfo skips the save and leaves retResult as the freshly constructed
                    // instance.
                    if (pdData.upInfo.ToLower().Trim() == "sale")
                    {

                        datas = JsonHelp.ToObject<List<saleUpdata>>(pdData.updata);


                        if (datas == null)
                        {
                            Log.WriteDebug(typeof(BizPosInfo), "saleUpdata为空！！");
                            entity.errMsg = "请求数据不合法!";
                            return JsonHelp.ToString(entity);
                        }
                        Log.WriteDebug(typeof(BizPosInfo), pdData.updata);

                        // Every record needs master, detail and pay; one missing part rejects the
                        // whole batch before anything is saved.
                        foreach (saleUpdata data in datas)
                        {
                            if (data.master == null || data.detail == null || data.pay == null)
                            {
                                entity.bResult = false;
                                entity.errMsg = "请求数据不合法!";
                                return JsonHelp.ToString(entity);
                            }
                        }

                        retResult = qtBll.Add(datas);
                    }

                    #region check update result
                    if (retResult.boolReturn)
                    {
                        entity.bResult = retResult.boolReturn;
                        entity.errMsg = "成功";
                    }
                    else
                    {
                        entity.errMsg = retResult.errmessage;
                    }
                    #endregion
                }
                else
                {
                    entity.errMsg = checkResult.sErrCode;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizPosInfo), ex);
                // Any exception, including a null upInfo or a failed cast, reports the numeric
                // Error404 code as the message.
                eCode = ErrorCode.Error404;
                entity.errMsg = ((int)eCode).ToString();
            }
            finally
            {
                // The early returns have already produced their JSON, so this assignment only
                // matters for the paths that reach the final return.
                result = JsonHelp.ToString(entity);
            }

            return result;
        }

    }


   
}
