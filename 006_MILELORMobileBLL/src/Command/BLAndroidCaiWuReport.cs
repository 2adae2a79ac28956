/*
 * Serves the salesperson commission summary report to the mobile client. The JSON request is
 * parsed into a LianSuoReportParam, its date range is checked and stripped of dashes, and the
 * query goes to an IAndroidCaiWuReport implementation that BizCommand creates by name. Validation
 * failures and caught exceptions both come back as a serialized Result, with bResult set to false
 * unless the service's own Result replaces it.
 */
using System;
using MILELOR.Mobile.BLL.Interface;
using MILELOR.Mobile.Model;
using MILELOR.Utility;

namespace MILELOR.Mobile.BLL.Command
{
    public class BLAndroidCaiWuReport
    {
        #region 业务员提成报表-汇总报表
        /// <summary>
        /// 业务员提成报表-汇总报表
        /// </summary>
        /// <returns></returns>
        public string SelYYYRoyaltySumReport(string param)
        {
            Result ret = new Result();
            // Starting as false means any path that does not receive the service's Result reports
            // failure.
            ret.bResult = false;

            string reStr = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLAndroidCaiWuReport), "业务员提成报表-汇总报表:" + param);
                LianSuoReportParam reqParam = JsonHelp.ToObject<LianSuoReportParam>(param);
                #region 日期合法性校验

                if (!string.IsNullOrEmpty(reqParam.beginDate))
                {
                    if (!string.IsNullOrEmpty(reqParam.endDate))
                    {
                        // The dates are compared only when both are present. A string that
                        // Convert.ToDateTime cannot parse throws FormatException, which the
                        // general catch reports as an unknown error.
                        if (Convert.ToDateTime(reqParam.beginDate.Trim()) > Convert.ToDateTime(reqParam.endDate.Trim()))
                        {
                            ret.errMsg = "查询时间不合法，开始时间大于结束时间!";
                            reStr = JsonHelp.ToString(ret);
                            return reStr;
                        }
                        // The dashes are removed only after the comparison, so the comparison sees
                        // both values as the client sent them.
                        reqParam.endDate = reqParam.endDate.Replace("-", "");
                    }
                    reqParam.beginDate = reqParam.beginDate.Replace("-", "");
                }
                // This covers an endDate sent without a beginDate. When both were sent, the dashes
                // are already gone and this Replace changes nothing.
                if (!string.IsNullOrEmpty(reqParam.endDate))
                {
                    reqParam.endDate = reqParam.endDate.Replace("-", "");
                }

                #endregion

                // On success the service's Result replaces ret entirely, bResult included.
                ret = GetInstance().SelYYYRoyaltySumReport(reqParam);
            }
            catch (System.Data.SqlClient.SqlException sqlerror)
            {
                // SQL errors get code 2001 and the driver's message in sErrCodeMsg. This clause
                // must stay ahead of the general Exception clause.
                Log.WriteLog(typeof(BLAndroidCaiWuReport), sqlerror);
                ret.sErrCode = UtilityHandler.ToStringEx(2001);
                ret.sErrCodeMsg = sqlerror.Message;
                ret.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLAndroidCaiWuReport), ex);
                ret.sErrCode = ((int)ErrorCode.UnKnown).ToString();
                ret.errMsg = "未知的异常错误";
                ret.sErrCodeMsg = ex.Message;
            }
            finally
            {
                // This runs on every path. An early return inside try has already built its
                // string, so only the normal and exception paths return this value.
                reStr = JsonHelp.ToString(ret);
            }

            return reStr;
        }

        #endregion


        public IAndroidCaiWuReport GetInstance()
        {
            // The as cast gives null if the created object does not implement IAndroidCaiWuReport.
            // The caller's method call then throws NullReferenceException into its general catch.
            return BizCommand.Create("BizAndroidCaiWuReport") as IAndroidCaiWuReport;
        }
    }
}
