/*
 * Serves front-desk sales and cashier report queries. Each public method deserializes its JSON
 * argument into a query parameter object, rejects a date range whose begin is later than its end,
 * and forwards the parameter to a corresponding method on an IAndroidQianTaiSaleReport backend
 * that BizCommand.Create resolves under the name "BizAndroidQianTaiSaleReport". Every public
 * method follows this same sequence and returns a Result serialized to JSON, whether the backend
 * answered, the dates were rejected, or an exception was caught, with SQL and other exceptions
 * mapped to distinct error codes. The class keeps no state between calls, and the backend is
 * resolved anew for each request.
 */
using MILELOR.Mobile.Model;
using MILELOR.Utility;
using System;
using System.Data.SqlClient;

namespace MILELOR.Mobile.BLL.Command
{
    public class BLAndroidQianTaiSaleReport
    {
        /// <summary>
        ///  查询报表 前台销售-商品销售明细
        /// </summary>
        /// <param name="param"> 查询条件</param>
        /// <returns></returns>
        public string SelQianTaiSale(string param)
        {
            // Begins as a failure. The catch blocks fill in the error fields on this same object,
            // because when they run the backend assignment below has not happened.
            Result _result = new Result();
            _result.bResult = false;
            ErrorCode ec;
            string result = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLAndroidQianTaiSaleReport), "前台销售查询-商品销售明细:" + param);

                // Only beginDate and endDate of the deserialized QianTaiSelParam are read here;
                // every other field goes to the backend untouched. The same parameter type serves
                // five other methods in this class.
                QianTaiSelParam Param = JsonHelp.ToObject<QianTaiSelParam>(param);

                // The range check needs both dates non-empty; with either one missing or empty,
                // the query goes to the backend unchecked. The comparison is strict, so equal
                // begin and end are accepted. Each value is trimmed before parsing, but the
                // emptiness test runs on the untrimmed text. A value of only spaces therefore
                // reaches Convert.ToDateTime as an empty string and throws FormatException, which
                // the general catch turns into code 4004.
                if (!string.IsNullOrEmpty(Param.beginDate))
                {
                    if (!string.IsNullOrEmpty(Param.endDate))
                    {
                        if (Convert.ToDateTime(Param.beginDate.Trim()) > Convert.ToDateTime(Param.endDate.Trim()))
                        {
                            // The rejection sets only errMsg and leaves sErrCode unassigned,
                            // unlike the catch blocks, which always set a code.
                            _result.errMsg = "查询时间不合法，开始时间大于结束时间!";
                            result = JsonHelp.ToString(_result);
                            // This return still passes through the finally block, which serializes
                            // _result a second time. Because _result is unchanged, the JSON
                            // returned is the same as the string built here.
                            return result;
                        }
                    }
                }
                // The backend's Result replaces the local one entirely, so bResult and the error
                // fields sent to the client are whatever the backend set.
                _result = GetInstance().SelQianTaiSale(Param);
            }
            catch (SqlException ex)
            {
                Log.WriteLog(typeof(BLAndroidQianTaiSaleReport), ex);
                // Code 2001 marks database failures. The exception's message is returned to the client
                // in sErrCodeMsg.
                _result.sErrCode = UtilityHandler.ToStringEx(2001);
                _result.errMsg = "数据库链接操作异常";
                _result.sErrCodeMsg = ex.Message;
            }
            catch (Exception ex)
            {
                // Reached for every exception other than SqlException, such as a failure to parse
                // either date or a failed cast in GetInstance. C# requires this clause to follow
                // the more specific SqlException clause.
                Log.WriteLog(typeof(BLAndroidQianTaiSaleReport), ex);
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
        ///  查询报表 前台销售-商品销售汇总
        /// </summary>
        /// <param name="param"> 查询条件</param>
        /// <returns></returns>
        public string SelQianTaiSaleSum(string param)
        {
            Result _result = new Result();
            _result.bResult = false;
            ErrorCode ec;
            string result = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLAndroidQianTaiSaleReport), "前台销售查询-商品销售汇总 :" + param);
                // Uses the same parameter type as the detail report above, so one query string
                // deserializes the same way for either method; only the backend method differs.
                QianTaiSelParam Param = JsonHelp.ToObject<QianTaiSelParam>(param);

                if (!string.IsNullOrEmpty(Param.beginDate))
                {
                    if (!string.IsNullOrEmpty(Param.endDate))
                    {
                        // For example, a begin one day after the end is rejected here with bResult
                        // false and no backend call, while a begin equal to the end is passed on.
                        if (Convert.ToDateTime(Param.beginDate.Trim()) > Convert.ToDateTime(Param.endDate.Trim()))
                        {
                            _result.errMsg = "查询时间不合法，开始时间大于结束时间!";
                            result = JsonHelp.ToString(_result);
                            return result;
                        }
                    }
                }
                // Forwards to SelQianTaiSaleSum on the backend. If that call throws, _result is
                // left as the initial failure object for the catch blocks to fill.
                _result = GetInstance().SelQianTaiSaleSum(Param);
            }
            catch (SqlException ex)
            {
                Log.WriteLog(typeof(BLAndroidQianTaiSaleReport), ex);
                _result.sErrCode = UtilityHandler.ToStringEx(2001);
                _result.errMsg = "数据库链接操作异常";
                _result.sErrCodeMsg = ex.Message;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLAndroidQianTaiSaleReport), ex);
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
        ///  查询报表 前台销售-收银付款方式报表
        /// </summary>
        /// <param name="param"> 查询条件</param>
        /// <returns></returns>
        public string SelQianTaiPay(string param)
        {
            Result _result = new Result();
            _result.bResult = false;
            ErrorCode ec;
            string result = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLAndroidQianTaiSaleReport), "前台销售查询-收银付款明细:" + param);

                // Payment-method queries share QianTaiSelParam with the sales detail and totals
                // reports, so the same date fields drive the check below.
                QianTaiSelParam Param = JsonHelp.ToObject<QianTaiSelParam>(param);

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

                // Reached only after the range check passes or is skipped; a rejected range never
                // calls GetInstance, so no backend is resolved for it.
                _result = GetInstance().SelQianTaiPay(Param);
            }
            catch (SqlException ex)
            {
                Log.WriteLog(typeof(BLAndroidQianTaiSaleReport), ex);
                _result.sErrCode = UtilityHandler.ToStringEx(2001);
                _result.errMsg = "数据库链接操作异常";
                _result.sErrCodeMsg = ex.Message;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLAndroidQianTaiSaleReport), ex);
                _result.sErrCode = UtilityHandler.ToStringEx(4004);
                // errMsg holds a fixed generic text while sErrCodeMsg carries the exception's own
                // message, so the client receives both.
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
        ///  报表 前台销售日报-按机构汇总
        /// </summary>
        /// <param name="param"> 查询条件</param>
        /// <returns></returns>
        public string QianTaiPayDailyReport(string param)
        {
            Result _result = new Result();
            _result.bResult = false;
            ErrorCode ec;
            string result = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLAndroidQianTaiSaleReport), "前台销售日报-按机构汇总:" + param);

                QianTaiSelParam Param = JsonHelp.ToObject<QianTaiSelParam>(param);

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

                // Forwards to the backend method of the same name, with the parameter object
                // unchanged by the check above.
                _result = GetInstance().QianTaiPayDailyReport(Param);
            }
            catch (SqlException ex)
            {
                Log.WriteLog(typeof(BLAndroidQianTaiSaleReport), ex);
                _result.sErrCode = UtilityHandler.ToStringEx(2001);
                _result.errMsg = "数据库链接操作异常";
                _result.sErrCodeMsg = ex.Message;
            }
            catch (Exception ex)
            {
                // The exception object itself goes to Log.WriteLog; only its Message is copied
                // into the Result returned to the client.
                Log.WriteLog(typeof(BLAndroidQianTaiSaleReport), ex);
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
        ///  报表 前台销售日报-按商品汇总
        /// </summary>
        /// <param name="param"> 查询条件</param>
        /// <returns></returns>
        public string QianTaiPayDailyReport_Item(string param)
        {
            Result _result = new Result();
            _result.bResult = false;
            ErrorCode ec;
            string result = string.Empty;
            try
            {
                // The raw argument is passed to the logger before it is parsed, so it is handed
                // over even when deserialization or the date check fails afterwards.
                Log.WriteDebug(typeof(BLAndroidQianTaiSaleReport), "前台销售日报-按商品汇总:" + param);

                QianTaiSelParam Param = JsonHelp.ToObject<QianTaiSelParam>(param);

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

                // Calls the backend's per-item daily report. This method and the
                // organization-level daily report differ only in this call and the log text.
                _result = GetInstance().QianTaiPayDailyReport_Item(Param);
            }
            catch (SqlException ex)
            {
                Log.WriteLog(typeof(BLAndroidQianTaiSaleReport), ex);
                _result.sErrCode = UtilityHandler.ToStringEx(2001);
                _result.errMsg = "数据库链接操作异常";
                _result.sErrCodeMsg = ex.Message;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLAndroidQianTaiSaleReport), ex);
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
        ///  报表 前台收银日报-按商品汇总
        /// </summary>
        /// <param name="param"> 查询条件</param>
        /// <returns></returns>
        public string QianTaiShouYinReport_Item(string param)
        {
            Result _result = new Result();
            _result.bResult = false;
            ErrorCode ec;
            string result = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLAndroidQianTaiSaleReport), "前台收银日报-按商品汇总:" + param);

                // The six cashier report methods from here on deserialize into
                // QianTaiShouYingParam instead; the date check reads only its beginDate and
                // endDate.
                QianTaiShouYingParam Param = JsonHelp.ToObject<QianTaiShouYingParam>(param);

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

                // Forwards to the backend method of the same name. The parameter's fields other
                // than the two dates are interpreted only there.
                _result = GetInstance().QianTaiShouYinReport_Item(Param);
            }
            catch (SqlException ex)
            {
                Log.WriteLog(typeof(BLAndroidQianTaiSaleReport), ex);
                _result.sErrCode = UtilityHandler.ToStringEx(2001);
                _result.errMsg = "数据库链接操作异常";
                _result.sErrCodeMsg = ex.Message;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLAndroidQianTaiSaleReport), ex);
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
        ///  报表 前台收银日报-收营员
        /// </summary>
        /// <param name="param"> 查询条件</param>
        /// <returns></returns>
        public string QianTaiShouYinReport_SY(string param)
        {
            Result _result = new Result();
            _result.bResult = false;
            ErrorCode ec;
            string result = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLAndroidQianTaiSaleReport), "前台收银日报-按收营员汇总:" + param);

                // Same parameter type as the per-item cashier report, so one query object fits
                // both.
                QianTaiShouYingParam Param = JsonHelp.ToObject<QianTaiShouYingParam>(param);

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

                // The backend method is named QianTaiShouYinReport_SYY, not
                // QianTaiShouYinReport_SY, so renaming either side must keep this call in step.
                _result = GetInstance().QianTaiShouYinReport_SYY(Param);
            }
            catch (SqlException ex)
            {
                Log.WriteLog(typeof(BLAndroidQianTaiSaleReport), ex);
                _result.sErrCode = UtilityHandler.ToStringEx(2001);
                _result.errMsg = "数据库链接操作异常";
                _result.sErrCodeMsg = ex.Message;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLAndroidQianTaiSaleReport), ex);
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
        ///  报表 前台收银日报-按机号查询
        /// </summary>
        /// <param name="param"> 查询条件</param>
        /// <returns></returns>
        public string QianTaiShouYinReport_JH(string param)
        {
            Result _result = new Result();
            _result.bResult = false;
            ErrorCode ec;
            string result = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLAndroidQianTaiSaleReport), "前台收银日报-按机号查询:" + param);

                QianTaiShouYingParam Param = JsonHelp.ToObject<QianTaiShouYingParam>(param);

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

                // Maps one to one to the backend's QianTaiShouYinReport_JH.
                _result = GetInstance().QianTaiShouYinReport_JH(Param);
            }
            catch (SqlException ex)
            {
                Log.WriteLog(typeof(BLAndroidQianTaiSaleReport), ex);
                _result.sErrCode = UtilityHandler.ToStringEx(2001);
                _result.errMsg = "数据库链接操作异常";
                _result.sErrCodeMsg = ex.Message;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLAndroidQianTaiSaleReport), ex);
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
        ///  报表 前台收银汇总报表-按商品汇总
        /// </summary>
        /// <param name="param"> 查询条件</param>
        /// <returns></returns>
        public string QianTaiShouYinSumReport_ItemSum(string param)
        {
            Result _result = new Result();
            _result.bResult = false;
            ErrorCode ec;
            string result = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLAndroidQianTaiSaleReport), "前台收银汇总报表-按商品汇总:" + param);

                // As in the other cashier reports, an unparseable date string throws inside this
                // try and is reported with code 4004 rather than with the date-range error
                // message.
                QianTaiShouYingParam Param = JsonHelp.ToObject<QianTaiShouYingParam>(param);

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

                // This method's name ends in _ItemSum, but it calls the backend's
                // QianTaiShouYinSumReport_Item.
                _result = GetInstance().QianTaiShouYinSumReport_Item(Param);
            }
            catch (SqlException ex)
            {
                Log.WriteLog(typeof(BLAndroidQianTaiSaleReport), ex);
                _result.sErrCode = UtilityHandler.ToStringEx(2001);
                _result.errMsg = "数据库链接操作异常";
                _result.sErrCodeMsg = ex.Message;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLAndroidQianTaiSaleReport), ex);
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
        ///  报表 前台收银汇总报表-收营员
        /// </summary>
        /// <param name="param"> 查询条件</param>
        /// <returns></returns>
        public string QianTaiShouYinSumReport_SYSum(string param)
        {
            Result _result = new Result();
            _result.bResult = false;
            ErrorCode ec;
            string result = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLAndroidQianTaiSaleReport), "前台收银汇总报表-按收营员汇总:" + param);

                QianTaiShouYingParam Param = JsonHelp.ToObject<QianTaiShouYingParam>(param);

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

                // Calls QianTaiShouYinSumReport_SYY, the summary counterpart of the _SYY call used
                // by the daily cashier report.
                _result = GetInstance().QianTaiShouYinSumReport_SYY(Param);
            }
            catch (SqlException ex)
            {
                Log.WriteLog(typeof(BLAndroidQianTaiSaleReport), ex);
                _result.sErrCode = UtilityHandler.ToStringEx(2001);
                _result.errMsg = "数据库链接操作异常";
                _result.sErrCodeMsg = ex.Message;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLAndroidQianTaiSaleReport), ex);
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
        ///  报表 前台收银汇总报表-按机号查询
        /// </summary>
        /// <param name="param"> 查询条件</param>
        /// <returns></returns>
        public string QianTaiShouYinSumReport_JHSum(string param)
        {
            Result _result = new Result();
            _result.bResult = false;
            ErrorCode ec;
            string result = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLAndroidQianTaiSaleReport), "前台收银汇总报表-按机号查询:" + param);
                // Shares its parameter type with the daily cashier reports, so the same date
                // fields and check apply to daily and summary queries alike.
                QianTaiShouYingParam Param = JsonHelp.ToObject<QianTaiShouYingParam>(param);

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

                // Calls QianTaiShouYinSumReport_JH, which drops the Sum suffix of this method's
                // own name.
                _result = GetInstance().QianTaiShouYinSumReport_JH(Param);
            }
            catch (SqlException ex)
            {
                Log.WriteLog(typeof(BLAndroidQianTaiSaleReport), ex);
                _result.sErrCode = UtilityHandler.ToStringEx(2001);
                _result.errMsg = "数据库链接操作异常";
                _result.sErrCodeMsg = ex.Message;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLAndroidQianTaiSaleReport), ex);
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
        ///  查询报表 前台销售-按商品汇总
        /// </summary>
        /// <param name="param"> 查询条件</param>
        /// <returns></returns>
        public string SelQianTaiSaleSumReport(string param)
        {
            Result _result = new Result();
            _result.bResult = false;
            ErrorCode ec;
            string result = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLAndroidQianTaiSaleReport), "前台销售查询-按商品汇总:" + param);

                // The only method in this class that deserializes into QianTaiSelReportParam. That
                // type still exposes beginDate and endDate for the check below.
                QianTaiSelReportParam Param = JsonHelp.ToObject<QianTaiSelReportParam>(param);

                if (!string.IsNullOrEmpty(Param.beginDate))
                {
                    if (!string.IsNullOrEmpty(Param.endDate))
                    {
                        // Only a strictly later begin is refused; a range where begin equals end
                        // goes to the backend.
                        if (Convert.ToDateTime(Param.beginDate.Trim()) > Convert.ToDateTime(Param.endDate.Trim()))
                        {
                            _result.errMsg = "查询时间不合法，开始时间大于结束时间!";
                            result = JsonHelp.ToString(_result);
                            return result;
                        }
                    }
                }
                // Forwards to SelQianTaiSaleSumReport on the backend, a different method from the
                // SelQianTaiSaleSum call used by the product totals report above.
                _result = GetInstance().SelQianTaiSaleSumReport(Param);
            }
            catch (SqlException ex)
            {
                Log.WriteLog(typeof(BLAndroidQianTaiSaleReport), ex);
                _result.sErrCode = UtilityHandler.ToStringEx(2001);
                _result.errMsg = "数据库链接操作异常";
                _result.sErrCodeMsg = ex.Message;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLAndroidQianTaiSaleReport), ex);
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
        ///  查询报表 前台销售汇总-按机构汇总
        /// </summary>
        /// <param name="param"> 查询条件</param>
        /// <returns></returns>
        public string QianTaiSaleSumReport_Branch(string param)
        {
            Result _result = new Result();
            _result.bResult = false;
            ErrorCode ec;
            string result = string.Empty;
            try
            {
                // Logs the request through Log.WriteInfo, where every other method in this class
                // uses Log.WriteDebug, so this request may be recorded at a different log level.
                Log.WriteInfo(typeof(BLAndroidQianTaiSaleReport), "前台销售汇总报-按机构汇总:" + param);
                QianTaiSelParam Param = JsonHelp.ToObject<QianTaiSelParam>(param);

                if (!string.IsNullOrEmpty(Param.beginDate))
                {
                    if (!string.IsNullOrEmpty(Param.endDate))
                    {
                        // Convert.ToDateTime parses both sides with the current culture's rules,
                        // so the same text can parse differently, or fail, on servers with
                        // different regional settings.
                        if (Convert.ToDateTime(Param.beginDate.Trim()) > Convert.ToDateTime(Param.endDate.Trim()))
                        {
                            _result.errMsg = "查询时间不合法，开始时间大于结束时间!";
                            result = JsonHelp.ToString(_result);
                            return result;
                        }
                    }
                }
                // The backend method is SelQianTaiSaleSum_Branch, a different name from this
                // method's QianTaiSaleSumReport_Branch.
                _result = GetInstance().SelQianTaiSaleSum_Branch(Param);
            }
            catch (SqlException ex)
            {
                Log.WriteLog(typeof(BLAndroidQianTaiSaleReport), ex);
                _result.sErrCode = UtilityHandler.ToStringEx(2001);
                _result.errMsg = "数据库链接操作异常";
                _result.sErrCodeMsg = ex.Message;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLAndroidQianTaiSaleReport), ex);
                _result.sErrCode = UtilityHandler.ToStringEx(4004);
                _result.errMsg = "未知的异常错误";
                _result.sErrCodeMsg = ex.Message;

            }
            finally
            {
                // Serializes whichever Result is current: the backend's on success, or the initial
                // object with its error fields filled in on failure.
                result = JsonHelp.ToString(_result);
            }
            return result;
        }

        /// <summary>
        /// Private here, unlike the public one in BLAndroidPiFaReport. It asks BizCommand.Create
        /// for the backend by name on every call, and the explicit cast throws InvalidCastException
        /// if the object does not implement IAndroidQianTaiSaleReport, which the callers catch as
        /// code 4004.
        /// </summary>
        private IAndroidQianTaiSaleReport GetInstance()
        {
            return (IAndroidQianTaiSaleReport)BizCommand.Create("BizAndroidQianTaiSaleReport");
        }
    }
}
