/*
 * Takes the JSON query text for two wholesale summary reports, deserializes it into a
 * PiFaReportParam, refuses a date range whose begin is later than its end, and passes valid
 * queries to an IAndroidPiFaReport backend that BizCommand.Create resolves by name. Both methods
 * serialize their Result back to JSON on every path: backend success, a rejected range, or an
 * exception caught while parsing or querying. Database exceptions and all other exceptions get
 * separate error codes.
 */
using MILELOR.Mobile.Model;
using MILELOR.Utility;
using System;
using System.Data.SqlClient;

namespace MILELOR.Mobile.BLL.Command
{
    public class BLAndroidPiFaReport
    {
        /// <summary>
        ///  查询报表 批发汇总报表-单据和 金额汇总
        /// </summary>
        /// <param name="param"> 查询条件</param>
        /// <returns></returns>
        public string SelPiFaSumReport(string param)
        {
            // Starts as a failure. It stays this same object, and is what gets serialized, when
            // the range is rejected or a step throws before the backend result is assigned.
            Result _result = new Result();
            _result.bResult = false;
            ErrorCode ec;
            string result = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLAndroidPiFaReport), "批发汇总报表-单据和 金额汇总:" + param);

                PiFaReportParam Param = JsonHelp.ToObject<PiFaReportParam>(param);

                // Checked only when both dates are non-empty, and the compare is strict, so equal
                // dates pass. Text that Convert.ToDateTime cannot parse throws FormatException and
                // is reported with code 4004; this includes a value of only spaces, which Trim
                // turns into an empty string.
                if (!string.IsNullOrEmpty(Param.beginDate))
                {
                    if (!string.IsNullOrEmpty(Param.endDate))
                    {
                        if (Convert.ToDateTime(Param.beginDate.Trim()) > Convert.ToDateTime(Param.endDate.Trim()))
                        {
                            _result.errMsg = "查询时间不合法，开始时间大于结束时间!";
                            result = JsonHelp.ToString(_result);
                            // The finally block still runs after this return and serializes the
                            // same unchanged _result, so the returned text is the same.
                            return result;
                        }
                    }
                }
                _result = GetInstance().SelPiFaSumReport(Param);
            }
            catch (SqlException ex)
            {
                // The SqlException clause has to come before the general Exception clause; C#
                // rejects a general catch placed ahead of a more specific one.
                Log.WriteLog(typeof(BLAndroidPiFaReport), ex);
                _result.sErrCode = UtilityHandler.ToStringEx(2001);
                _result.errMsg = "数据库链接操作异常";
                _result.sErrCodeMsg = ex.Message;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLAndroidPiFaReport), ex);
                _result.sErrCode = UtilityHandler.ToStringEx(4004);
                _result.errMsg = "未知的异常错误";
                _result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                result = JsonHelp.ToString(_result);
            }
            return result;
        }

        /// <summary>
        ///  查询报表 批发汇总报表-按客户商品统计
        /// </summary>
        /// <param name="param"> 查询条件</param>
        /// <returns></returns>
        public string SelPiFaSumReport_Item(string param)
        {
            Result _result = new Result();
            _result.bResult = false;
            ErrorCode ec;
            string result = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLAndroidPiFaReport), "批发汇总报表-按客户商品汇总:" + param);

                PiFaReportParam Param = JsonHelp.ToObject<PiFaReportParam>(param);

                if (!string.IsNullOrEmpty(Param.beginDate))
                {
                    if (!string.IsNullOrEmpty(Param.endDate))
                    {
                        if (Convert.ToDateTime(Param.beginDate.Trim()) > Convert.ToDateTime(Param.endDate.Trim()))
                        {
                            _result.errMsg = "查询时间不合法，开始时间大于结束时间!";
                            result = JsonHelp.ToString(_result);
                            return result;
                        }
                    }
                }
                // Only the backend method differs from the totals report above; validation and
                // error mapping are the same.
                _result = GetInstance().SelPiFaSumReport_Item(Param);
            }
            catch (SqlException ex)
            {
                Log.WriteLog(typeof(BLAndroidPiFaReport), ex);
                _result.sErrCode = UtilityHandler.ToStringEx(2001);
                _result.errMsg = "数据库链接操作异常";
                _result.sErrCodeMsg = ex.Message;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLAndroidPiFaReport), ex);
                _result.sErrCode = UtilityHandler.ToStringEx(4004);
                _result.errMsg = "未知的异常错误";
                _result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                result = JsonHelp.ToString(_result);
            }
            return result;
        }

        /// <summary>
        /// Public, and resolved again on every report call. The explicit cast throws
        /// InvalidCastException if the created object does not implement IAndroidPiFaReport, and
        /// the callers' general catch turns that into code 4004.
        /// </summary>
        public IAndroidPiFaReport GetInstance()
        {
            return (IAndroidPiFaReport)BizCommand.Create("BizAndroidPiFaReport");
        }
    }
}
