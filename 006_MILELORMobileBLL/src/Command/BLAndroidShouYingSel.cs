/*
 * Exposes two JSON-in, JSON-out entry points over QianTaiGuaDan records: one queries them and one
 * deletes them. Each method deserializes the request into QianTaiGuaDanSelParam and checks or
 * normalizes it. It then passes the request to the IAndroidShouYingSel object from GetInstance and
 * serializes the returned Result. Parse errors, database errors and backend errors are caught and
 * written into a Result with bResult false, an error code and the exception text. The caller gets
 * JSON instead of an exception from these steps.
 */
using System;
using System.Data.SqlClient;
using MILELOR.DBUtility;
using MILELOR.Utility;
using MILELOR.Mobile.Model;

namespace MILELOR.Mobile.BLL.Command
{
    public class BLAndroidShouYingSel
    {
        /// <summary>
        /// 查询前台远程挂单
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string QianTaiGuaDanSaleUpdate(string param)
        {
            // r starts as a failure. If the backend call throws, the catch blocks fill in this
            // same instance, so bResult stays false.
            Result r = new Result();
            r.bResult = false;
            string res = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLPosOrderInfo), "查询前台远程挂单数据:" + param);
                QianTaiGuaDanSelParam posParam = JsonHelp.ToObject<QianTaiGuaDanSelParam>(param);
                // The two raw dates are compared first, and only then is end extended to 23:59:59
                // and begin to 00:00:00. For example, a begin and end on the same day cover that
                // day from midnight to its last second.
                if (!string.IsNullOrEmpty(posParam.beginDate))
                {
                    if (!string.IsNullOrEmpty(posParam.endDate))
                    {
                        // Convert.ToDateTime throws FormatException on an unparseable date. That
                        // lands in the general catch and is reported with ErrorCode.exception.
                        if (Convert.ToDateTime(posParam.beginDate.Trim()) > Convert.ToDateTime(posParam.endDate.Trim()))
                        {
                            r.errMsg = "查询时间不合法，开始时间大于结束时间!";
                            res = JsonHelp.ToString(r);
                            // Returning here still runs finally, which serializes r into res
                            // again, but the value being returned was already taken.
                            return res;
                        }
                        posParam.endDate = posParam.endDate.Trim() + " 23:59:59";
                    }
                    posParam.beginDate = posParam.beginDate.Trim() + " 00:00:00";
                }
                // If either date is missing, both are replaced. A lone endDate, or a lone
                // beginDate that was already suffixed above, is discarded, and the query covers
                // midnight seven days ago through the end of today.
                if (string.IsNullOrEmpty(posParam.beginDate) || string.IsNullOrEmpty(posParam.endDate))
                {
                    posParam.beginDate = DateTime.Now.AddDays(-7).ToString("yyyy-MM-dd 00:00:00");
                    posParam.endDate = DateTime.Now.ToString("yyyy-MM-dd 23:59:59");
                }
                r = GetInstance().QianTaiGuaDanSaleUpdate(posParam);
            }
            catch (SqlException sqlex)
            {
                // SqlException is caught before the general Exception, so database failures report
                // inter_error and a fixed message while everything else reports exception.
                Log.WriteLog(typeof(BLPosOrderInfo), sqlex);
                r.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.inter_error);
                r.errMsg = "数据库链接操作异常";
                r.sErrCodeMsg = sqlex.Message;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), ex);
                r.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.exception);
                r.errMsg = "未知的异常错误";
                r.sErrCodeMsg = ex.Message;
            }
            finally
            {
                // Because serialization happens in finally, the catch paths also end with r turned
                // into JSON.
                res = JsonHelp.ToString(r);
            }
            return res;
        }
        /// <summary>
        /// 删除前台远程挂单
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string DeleteQianTaiGuaDan(string param)
        {
            Result r = new Result();
            r.bResult = false;
            string res = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLPosOrderInfo), "前台远程挂单删除:" + param);
                QianTaiGuaDanSelParam posParam = JsonHelp.ToObject<QianTaiGuaDanSelParam>(param);
                // IsNullOrEmpty lets a whitespace-only flow_no through to the backend.
                if (string.IsNullOrEmpty(posParam.flow_no))
                {
                    r.errMsg = "单号不能为空";
                    return JsonHelp.ToString(r);
                }
                r = GetInstance().DeleteQianTaiGuaDan(posParam);
            }
            catch (SqlException sqlex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), sqlex);
                r.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.inter_error);
                r.errMsg = "数据库链接操作异常";
                r.sErrCodeMsg = sqlex.Message;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), ex);
                r.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.exception);
                r.errMsg = "未知的异常错误";
                r.sErrCodeMsg = ex.Message;
            }
            finally
            {
                res = JsonHelp.ToString(r);
            }
            return res;
        }
        private IAndroidShouYingSel GetInstance()
        {
            // The backend is looked up by name on each call. The explicit cast throws
            // InvalidCastException if the created object does not implement IAndroidShouYingSel,
            // and the calling method's general catch reports that.
            return (IAndroidShouYingSel)BizCommand.Create("BizAndroidShouYingSel");
        }
    }
}
