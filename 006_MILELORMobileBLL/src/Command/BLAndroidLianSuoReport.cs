/*
 * Serves a set of report queries, each taking its request as a JSON string and returning a JSON
 * string. Every public report method follows one path. It logs the raw text, parses it into
 * LianSuoReportParam and rejects a begin date later than the end date. It then hands the parsed
 * object to the same-named method of the IAndroidLianSuoReport object that GetInstance obtains
 * from BizCommand. The Result that comes back is serialized as the response, while any exception
 * is logged and turned into a Result carrying an error code and message. The class keeps no
 * fields, so the methods share no state and can be called in any order.
 */
using System;
using System.IO;
using System.Web;

using MILELOR.Utility;
using MILELOR.Mobile.Model;

namespace MILELOR.Mobile.BLL.Command
{
    /// <summary>
    /// Has no fields: each method builds its own Result and parameter object per call, and the
    /// business object is looked up again on every request through GetInstance.
    /// </summary>
    public class BLAndroidLianSuoReport
    {
        /// <summary>
        /// Answers with a serialized Result on every path that completes: the date rejection
        /// serializes before returning, and the finally block serializes on both the success and
        /// exception paths.
        /// </summary>
        public string SelLianSuoDetailReport_RuKu(string param)
        {
            // The Result starts as a failure. If an exception is thrown before the business call
            // returns, this object is never replaced, and the catch blocks fill in error details
            // on an object that already reports bResult false.
            var iGetResult = new Result();
            iGetResult.bResult = false;

            // Declared outside the try so the finally block can assign it and the final return can
            // read it.
            string sReturn = string.Empty;
            try
            {
                // The raw request text is logged before any parsing, so input that later fails to
                // parse or to convert still appears in the debug log.
                Log.WriteDebug(typeof(BLAndroidLianSuoReport), "连锁报表-配送入库明细:" + param);
                // Any exception raised while turning the JSON into LianSuoReportParam is not
                // handled here and falls through to the general catch with ErrorCode.Unknown.
                MILELOR.Mobile.Model.LianSuoReportParam iParam = JsonHelp.ToObject<LianSuoReportParam>(param);

                // The range check runs only when both dates are non-empty. If either one is null
                // or empty, the parameters reach the business layer without any date check here.
                if (!string.IsNullOrEmpty(iParam.beginDate))
                {
                    if (!string.IsNullOrEmpty(iParam.endDate))
                    {
                        // Both values are trimmed before conversion, and the comparison is strict.
                        // Equal begin and end dates pass, while a begin date one day after the end
                        // date is rejected. A whitespace-only value passes the emptiness tests
                        // above but trims to an empty string, so Convert.ToDateTime throws
                        // FormatException, which the general catch reports as Unknown.
                        if (Convert.ToDateTime(iParam.beginDate.Trim()) > Convert.ToDateTime(iParam.endDate.Trim()))
                        {
                            // The rejection sets only errMsg, leaving sErrCode unset and bResult
                            // false, so the client can tell it apart from the exception paths by
                            // the missing error code.
                            iGetResult.errMsg = "查询时间不合法，开始时间大于结束时间!";
                            sReturn = JsonHelp.ToString(iGetResult);
                            // Returning from inside the try still runs the finally block, which
                            // serializes the same object again into sReturn. The value already
                            // chosen for return is not replaced by that assignment.
                            return sReturn;
                        }
                    }
                }

                // On success the whole Result is the one the business object returns, so bResult,
                // data and messages are whatever it sets and this method adds nothing. GetInstance
                // runs inside the try, so a failed lookup or cast is reported like any other
                // exception.
                iGetResult = this.GetInstance().SelLianSuoDetailReport_RuKu(iParam);
            }
            catch (System.Data.SqlClient.SqlException se)
            {
                Log.WriteLog(typeof(BLAndroidLianSuoReport), se);
                // The enum's numeric value is converted to a string, because sErrCode carries the
                // code as text.
                iGetResult.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.SqlErrCode);
                iGetResult.errMsg = "数据库链接操作异常";
                // The exception's message is placed in the response
                // sent to the client.
                iGetResult.sErrCodeMsg = se.Message;
            }
            catch (System.Exception ex)
            {
                Log.WriteLog(typeof(BLAndroidLianSuoReport), ex);
                iGetResult.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.Unknown);
                iGetResult.errMsg = "未知的异常错误";
                iGetResult.sErrCodeMsg = ex.Message;
            }
            finally
            {
                // This runs on every exit. On the exception paths it is the only place the error
                // Result becomes the response text.
                sReturn = Utility.JsonHelp.ToString(iGetResult);
            }

            return sReturn;
        }

        /// <summary>
        /// Follows the same flow as SelLianSuoDetailReport_RuKu, differing only in the log label
        /// and in the business method it calls.
        /// </summary>
        public string SelLianSuoDetailReport_ChuKu(string param)
        {
            var iGetResult = new Result();
            iGetResult.bResult = false;

            string sReturn = string.Empty;
            try
            {
                // The log label is the only text that distinguishes this method's requests from
                // the other reports in the debug log.
                Log.WriteDebug(typeof(BLAndroidLianSuoReport), "连锁报表-配送出库明细:" + param);
                MILELOR.Mobile.Model.LianSuoReportParam iParam = JsonHelp.ToObject<LianSuoReportParam>(param);

                if (!string.IsNullOrEmpty(iParam.beginDate))
                {
                    if (!string.IsNullOrEmpty(iParam.endDate))
                    {
                        // A begin date later than the end date is refused before the business
                        // layer is reached. Equal dates pass, and a date missing on either side
                        // skips the check.
                        if (Convert.ToDateTime(iParam.beginDate.Trim()) > Convert.ToDateTime(iParam.endDate.Trim()))
                        {
                            iGetResult.errMsg = "查询时间不合法，开始时间大于结束时间!";
                            sReturn = JsonHelp.ToString(iGetResult);
                            return sReturn;
                        }
                    }
                }

                // The business layer's Result replaces the initial failure object entirely,
                // including its bResult.
                iGetResult = this.GetInstance().SelLianSuoDetailReport_ChuKu(iParam);
            }
            catch (System.Data.SqlClient.SqlException se)
            {
                Log.WriteLog(typeof(BLAndroidLianSuoReport), se);
                iGetResult.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.SqlErrCode);
                iGetResult.errMsg = "数据库链接操作异常";
                // The exception message goes back to the client as sErrCodeMsg, in the same way as
                // the other report methods.
                iGetResult.sErrCodeMsg = se.Message;
            }
            catch (System.Exception ex)
            {
                Log.WriteLog(typeof(BLAndroidLianSuoReport), ex);
                iGetResult.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.Unknown);
                iGetResult.errMsg = "未知的异常错误";
                iGetResult.sErrCodeMsg = ex.Message;
            }
            finally
            {
                sReturn = Utility.JsonHelp.ToString(iGetResult);
            }

            return sReturn;
        }

        /// <summary>
        /// Same request, validation and error handling as the detail reports, delegating to
        /// SelLianSuoRukuSumReport_Item.
        /// </summary>
        public string SelLianSuoRukuSumReport_Item(string param)
        {
            var iGetResult = new Result();
            iGetResult.bResult = false;

            string sReturn = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLAndroidLianSuoReport), "连锁入库报表-按商品总报表:" + param);
                MILELOR.Mobile.Model.LianSuoReportParam iParam = JsonHelp.ToObject<LianSuoReportParam>(param);

                if (!string.IsNullOrEmpty(iParam.beginDate))
                {
                    if (!string.IsNullOrEmpty(iParam.endDate))
                    {
                        // If either date cannot be converted, the exception skips the business
                        // call, and the response carries ErrorCode.Unknown with the exception
                        // message.
                        if (Convert.ToDateTime(iParam.beginDate.Trim()) > Convert.ToDateTime(iParam.endDate.Trim()))
                        {
                            iGetResult.errMsg = "查询时间不合法，开始时间大于结束时间!";
                            sReturn = JsonHelp.ToString(iGetResult);
                            return sReturn;
                        }
                    }
                }

                // An exception thrown from the business call leaves iGetResult as the initial
                // failure object, which the catch blocks then fill in.
                iGetResult = this.GetInstance().SelLianSuoRukuSumReport_Item(iParam);
            }
            catch (System.Data.SqlClient.SqlException se)
            {
                Log.WriteLog(typeof(BLAndroidLianSuoReport), se);
                iGetResult.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.SqlErrCode);
                iGetResult.errMsg = "数据库链接操作异常";
                iGetResult.sErrCodeMsg = se.Message;
            }
            catch (System.Exception ex)
            {
                Log.WriteLog(typeof(BLAndroidLianSuoReport), ex);
                iGetResult.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.Unknown);
                iGetResult.errMsg = "未知的异常错误";
                iGetResult.sErrCodeMsg = ex.Message;
            }
            finally
            {
                sReturn = Utility.JsonHelp.ToString(iGetResult);
            }

            return sReturn;
        }

        /// <summary>
        /// Same flow as the other report methods, delegating to SelLianSuoRukuSumReport_Cls.
        /// </summary>
        public string SelLianSuoRukuSumReport_Cls(string param)
        {
            var iGetResult = new Result();
            iGetResult.bResult = false;

            string sReturn = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLAndroidLianSuoReport), "连锁入库报表-按类别汇总报表:" + param);
                MILELOR.Mobile.Model.LianSuoReportParam iParam = JsonHelp.ToObject<LianSuoReportParam>(param);

                if (!string.IsNullOrEmpty(iParam.beginDate))
                {
                    if (!string.IsNullOrEmpty(iParam.endDate))
                    {
                        // Trimming allows padded date strings such as one with a trailing space,
                        // but only after the untrimmed emptiness test above.
                        if (Convert.ToDateTime(iParam.beginDate.Trim()) > Convert.ToDateTime(iParam.endDate.Trim()))
                        {
                            iGetResult.errMsg = "查询时间不合法，开始时间大于结束时间!";
                            sReturn = JsonHelp.ToString(iGetResult);
                            return sReturn;
                        }
                    }
                }

                // The same parameter object is passed on unchanged; nothing in this method fills
                // defaults or adjusts the dates.
                iGetResult = this.GetInstance().SelLianSuoRukuSumReport_Cls(iParam);
            }
            catch (System.Data.SqlClient.SqlException se)
            {
                Log.WriteLog(typeof(BLAndroidLianSuoReport), se);
                iGetResult.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.SqlErrCode);
                iGetResult.errMsg = "数据库链接操作异常";
                iGetResult.sErrCodeMsg = se.Message;
            }
            catch (System.Exception ex)
            {
                Log.WriteLog(typeof(BLAndroidLianSuoReport), ex);
                iGetResult.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.Unknown);
                iGetResult.errMsg = "未知的异常错误";
                iGetResult.sErrCodeMsg = ex.Message;
            }
            finally
            {
                sReturn = Utility.JsonHelp.ToString(iGetResult);
            }

            return sReturn;
        }

        /// <summary>
        /// Same flow as the other report methods, delegating to SelLianSuoChuKuSumReport_Item.
        /// </summary>
        public string SelLianSuoChuKuSumReport_Item(string param)
        {
            var iGetResult = new Result();
            iGetResult.bResult = false;

            string sReturn = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLAndroidLianSuoReport), "连锁出库报表-按商品总报表:" + param);
                MILELOR.Mobile.Model.LianSuoReportParam iParam = JsonHelp.ToObject<LianSuoReportParam>(param);

                if (!string.IsNullOrEmpty(iParam.beginDate))
                {
                    if (!string.IsNullOrEmpty(iParam.endDate))
                    {
                        // The rejection path returns a Result with bResult false and errMsg set
                        // but no sErrCode.
                        if (Convert.ToDateTime(iParam.beginDate.Trim()) > Convert.ToDateTime(iParam.endDate.Trim()))
                        {
                            iGetResult.errMsg = "查询时间不合法，开始时间大于结束时间!";
                            sReturn = JsonHelp.ToString(iGetResult);
                            return sReturn;
                        }
                    }
                }

                // Whatever the business object returns is serialized as is in the finally block
                // below.
                iGetResult = this.GetInstance().SelLianSuoChuKuSumReport_Item(iParam);
            }
            catch (System.Data.SqlClient.SqlException se)
            {
                Log.WriteLog(typeof(BLAndroidLianSuoReport), se);
                iGetResult.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.SqlErrCode);
                iGetResult.errMsg = "数据库链接操作异常";
                iGetResult.sErrCodeMsg = se.Message;
            }
            catch (System.Exception ex)
            {
                Log.WriteLog(typeof(BLAndroidLianSuoReport), ex);
                iGetResult.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.Unknown);
                iGetResult.errMsg = "未知的异常错误";
                iGetResult.sErrCodeMsg = ex.Message;
            }
            finally
            {
                sReturn = Utility.JsonHelp.ToString(iGetResult);
            }

            return sReturn;
        }

        /// <summary>
        /// Same flow as the other report methods, delegating to SelLianSuoChuKuSumReport_Cls.
        /// </summary>
        public string SelLianSuoChuKuSumReport_Cls(string param)
        {
            var iGetResult = new Result();
            iGetResult.bResult = false;

            string sReturn = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLAndroidLianSuoReport), "连锁出库报表-按类别汇总报表:" + param);
                MILELOR.Mobile.Model.LianSuoReportParam iParam = JsonHelp.ToObject<LianSuoReportParam>(param);

                if (!string.IsNullOrEmpty(iParam.beginDate))
                {
                    if (!string.IsNullOrEmpty(iParam.endDate))
                    {
                        // Only the relative order of the two dates is checked here; no limit on
                        // the span between them is applied in this method.
                        if (Convert.ToDateTime(iParam.beginDate.Trim()) > Convert.ToDateTime(iParam.endDate.Trim()))
                        {
                            iGetResult.errMsg = "查询时间不合法，开始时间大于结束时间!";
                            sReturn = JsonHelp.ToString(iGetResult);
                            return sReturn;
                        }
                    }
                }

                // A failure while creating the business object or during this call is reported
                // through the catch blocks below.
                iGetResult = this.GetInstance().SelLianSuoChuKuSumReport_Cls(iParam);
            }
            catch (System.Data.SqlClient.SqlException se)
            {
                Log.WriteLog(typeof(BLAndroidLianSuoReport), se);
                iGetResult.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.SqlErrCode);
                iGetResult.errMsg = "数据库链接操作异常";
                iGetResult.sErrCodeMsg = se.Message;
            }
            catch (System.Exception ex)
            {
                Log.WriteLog(typeof(BLAndroidLianSuoReport), ex);
                iGetResult.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.Unknown);
                iGetResult.errMsg = "未知的异常错误";
                iGetResult.sErrCodeMsg = ex.Message;
            }
            finally
            {
                sReturn = Utility.JsonHelp.ToString(iGetResult);
            }

            return sReturn;
        }

        /// <summary>
        /// Same flow as the other report methods, delegating to SelLianSuoChuKuSumReport_Sup.
        /// </summary>
        public string SelLianSuoChuKuSumReport_Sup(string param)
        {
            var iGetResult = new Result();
            iGetResult.bResult = false;

            string sReturn = string.Empty;
            try
            {
                // This debug label is identical to the one in SelLianSuoDetailReport_RuKu, so log
                // lines from the two methods read the same and can only be told apart by their
                // request text.
                Log.WriteDebug(typeof(BLAndroidLianSuoReport), "连锁报表-配送入库明细:" + param);
                MILELOR.Mobile.Model.LianSuoReportParam iParam = JsonHelp.ToObject<LianSuoReportParam>(param);

                if (!string.IsNullOrEmpty(iParam.beginDate))
                {
                    if (!string.IsNullOrEmpty(iParam.endDate))
                    {
                        if (Convert.ToDateTime(iParam.beginDate.Trim()) > Convert.ToDateTime(iParam.endDate.Trim()))
                        {
                            iGetResult.errMsg = "查询时间不合法，开始时间大于结束时间!";
                            sReturn = JsonHelp.ToString(iGetResult);
                            return sReturn;
                        }
                    }
                }

                // The business layer's Result replaces the initial failure object entirely.
                iGetResult = this.GetInstance().SelLianSuoChuKuSumReport_Sup(iParam);
            }
            catch (System.Data.SqlClient.SqlException se)
            {
                Log.WriteLog(typeof(BLAndroidLianSuoReport), se);
                iGetResult.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.SqlErrCode);
                iGetResult.errMsg = "数据库链接操作异常";
                iGetResult.sErrCodeMsg = se.Message;
            }
            catch (System.Exception ex)
            {
                Log.WriteLog(typeof(BLAndroidLianSuoReport), ex);
                iGetResult.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.Unknown);
                iGetResult.errMsg = "未知的异常错误";
                iGetResult.sErrCodeMsg = ex.Message;
            }
            finally
            {
                sReturn = Utility.JsonHelp.ToString(iGetResult);
            }

            return sReturn;
        }

        /// <summary>
        /// Same flow as the other report methods, delegating to SelLianSuoChuKuSumReport_Jg.
        /// </summary>
        public string SelLianSuoChuKuSumReport_Jg(string param)
        {
            var iGetResult = new Result();
            iGetResult.bResult = false;

            string sReturn = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLAndroidLianSuoReport), "连锁出库报表-按机构汇总报表:" + param);
                MILELOR.Mobile.Model.LianSuoReportParam iParam = JsonHelp.ToObject<LianSuoReportParam>(param);

                if (!string.IsNullOrEmpty(iParam.beginDate))
                {
                    if (!string.IsNullOrEmpty(iParam.endDate))
                    {
                        // A begin date after the end date stops the request here, with the same
                        // error message as the other report methods.
                        if (Convert.ToDateTime(iParam.beginDate.Trim()) > Convert.ToDateTime(iParam.endDate.Trim()))
                        {
                            iGetResult.errMsg = "查询时间不合法，开始时间大于结束时间!";
                            sReturn = JsonHelp.ToString(iGetResult);
                            return sReturn;
                        }
                    }
                }

                // No fields of the parsed parameter are changed before this call.
                iGetResult = this.GetInstance().SelLianSuoChuKuSumReport_Jg(iParam);
            }
            catch (System.Data.SqlClient.SqlException se)
            {
                Log.WriteLog(typeof(BLAndroidLianSuoReport), se);
                iGetResult.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.SqlErrCode);
                iGetResult.errMsg = "数据库链接操作异常";
                iGetResult.sErrCodeMsg = se.Message;
            }
            catch (System.Exception ex)
            {
                Log.WriteLog(typeof(BLAndroidLianSuoReport), ex);
                iGetResult.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.Unknown);
                iGetResult.errMsg = "未知的异常错误";
                iGetResult.sErrCodeMsg = ex.Message;
            }
            finally
            {
                sReturn = Utility.JsonHelp.ToString(iGetResult);
            }

            return sReturn;
        }

        /// <summary>
        /// Same flow as the other report methods, delegating to SelLianSuoChuKuSumReport_Ywy.
        /// </summary>
        public string SelLianSuoChuKuSumReport_Ywy(string param)
        {
            var iGetResult = new Result();
            iGetResult.bResult = false;

            string sReturn = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLAndroidLianSuoReport), "连锁出库报表-按业务员总报表:" + param);
                MILELOR.Mobile.Model.LianSuoReportParam iParam = JsonHelp.ToObject<LianSuoReportParam>(param);

                if (!string.IsNullOrEmpty(iParam.beginDate))
                {
                    if (!string.IsNullOrEmpty(iParam.endDate))
                    {
                        // The dates are converted only for this comparison; the original strings,
                        // untrimmed, stay in iParam for the business layer.
                        if (Convert.ToDateTime(iParam.beginDate.Trim()) > Convert.ToDateTime(iParam.endDate.Trim()))
                        {
                            iGetResult.errMsg = "查询时间不合法，开始时间大于结束时间!";
                            sReturn = JsonHelp.ToString(iGetResult);
                            return sReturn;
                        }
                    }
                }

                // If this throws, the initial Result with bResult false is what the catch blocks
                // complete.
                iGetResult = this.GetInstance().SelLianSuoChuKuSumReport_Ywy(iParam);
            }
            catch (System.Data.SqlClient.SqlException se)
            {
                Log.WriteLog(typeof(BLAndroidLianSuoReport), se);
                iGetResult.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.SqlErrCode);
                iGetResult.errMsg = "数据库链接操作异常";
                iGetResult.sErrCodeMsg = se.Message;
            }
            catch (System.Exception ex)
            {
                Log.WriteLog(typeof(BLAndroidLianSuoReport), ex);
                iGetResult.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.Unknown);
                iGetResult.errMsg = "未知的异常错误";
                iGetResult.sErrCodeMsg = ex.Message;
            }
            finally
            {
                sReturn = Utility.JsonHelp.ToString(iGetResult);
            }

            return sReturn;
        }

        /// <summary>
        /// Same flow as the other report methods, delegating to SelLianSuoYaoHuoDetailReport.
        /// </summary>
        public string SelLianSuoYaoHuoDetailReport(string param)
        {
            var iGetResult = new Result();
            iGetResult.bResult = false;

            string sReturn = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLAndroidLianSuoReport), "分店要货明细:" + param);
                MILELOR.Mobile.Model.LianSuoReportParam iParam = JsonHelp.ToObject<LianSuoReportParam>(param);

                if (!string.IsNullOrEmpty(iParam.beginDate))
                {
                    if (!string.IsNullOrEmpty(iParam.endDate))
                    {
                        // Either date can be left empty to skip the range check entirely.
                        if (Convert.ToDateTime(iParam.beginDate.Trim()) > Convert.ToDateTime(iParam.endDate.Trim()))
                        {
                            iGetResult.errMsg = "查询时间不合法，开始时间大于结束时间!";
                            sReturn = JsonHelp.ToString(iGetResult);
                            return sReturn;
                        }
                    }
                }

                // The returned Result becomes the response without further checks in this method.
                iGetResult = this.GetInstance().SelLianSuoYaoHuoDetailReport(iParam);
            }
            catch (System.Data.SqlClient.SqlException se)
            {
                Log.WriteLog(typeof(BLAndroidLianSuoReport), se);
                iGetResult.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.SqlErrCode);
                iGetResult.errMsg = "数据库链接操作异常";
                iGetResult.sErrCodeMsg = se.Message;
            }
            catch (System.Exception ex)
            {
                Log.WriteLog(typeof(BLAndroidLianSuoReport), ex);
                iGetResult.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.Unknown);
                iGetResult.errMsg = "未知的异常错误";
                iGetResult.sErrCodeMsg = ex.Message;
            }
            finally
            {
                sReturn = Utility.JsonHelp.ToString(iGetResult);
            }

            return sReturn;
        }

        /// <summary>
        /// Same flow as the other report methods, delegating to SelLianSuoZPDetailReport.
        /// </summary>
        public string SelLianSuoZPDetailReport(string param)
        {
            var iGetResult = new Result();
            iGetResult.bResult = false;

            string sReturn = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLAndroidLianSuoReport), "连锁报表-直配明细:" + param);
                MILELOR.Mobile.Model.LianSuoReportParam iParam = JsonHelp.ToObject<LianSuoReportParam>(param);

                if (!string.IsNullOrEmpty(iParam.beginDate))
                {
                    if (!string.IsNullOrEmpty(iParam.endDate))
                    {
                        // A reversed range returns early, and the finally block then serializes
                        // the same object a second time without changing the response.
                        if (Convert.ToDateTime(iParam.beginDate.Trim()) > Convert.ToDateTime(iParam.endDate.Trim()))
                        {
                            iGetResult.errMsg = "查询时间不合法，开始时间大于结束时间!";
                            sReturn = JsonHelp.ToString(iGetResult);
                            return sReturn;
                        }
                    }
                }

                // The response content on success depends entirely on this business method.
                iGetResult = this.GetInstance().SelLianSuoZPDetailReport(iParam);
            }
            catch (System.Data.SqlClient.SqlException se)
            {
                Log.WriteLog(typeof(BLAndroidLianSuoReport), se);
                iGetResult.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.SqlErrCode);
                iGetResult.errMsg = "数据库链接操作异常";
                iGetResult.sErrCodeMsg = se.Message;
            }
            catch (System.Exception ex)
            {
                Log.WriteLog(typeof(BLAndroidLianSuoReport), ex);
                iGetResult.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.Unknown);
                iGetResult.errMsg = "未知的异常错误";
                iGetResult.sErrCodeMsg = ex.Message;
            }
            finally
            {
                sReturn = Utility.JsonHelp.ToString(iGetResult);
            }

            return sReturn;
        }

        /// <summary>
        /// Same flow as the other report methods, delegating to SelLianSuoZPSumReport_JG.
        /// </summary>
        public string SelLianSuoZPSumReport_JG(string param)
        {
            var iGetResult = new Result();
            iGetResult.bResult = false;

            string sReturn = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLAndroidLianSuoReport), "连锁报表-直配汇总-安机构商品汇总:" + param);
                MILELOR.Mobile.Model.LianSuoReportParam iParam = JsonHelp.ToObject<LianSuoReportParam>(param);

                if (!string.IsNullOrEmpty(iParam.beginDate))
                {
                    if (!string.IsNullOrEmpty(iParam.endDate))
                    {
                        // The check runs in the same way as in the other report methods, so a
                        // change to the date rule has to be repeated in each one.
                        if (Convert.ToDateTime(iParam.beginDate.Trim()) > Convert.ToDateTime(iParam.endDate.Trim()))
                        {
                            iGetResult.errMsg = "查询时间不合法，开始时间大于结束时间!";
                            sReturn = JsonHelp.ToString(iGetResult);
                            return sReturn;
                        }
                    }
                }

                // Database errors raised here are reported with ErrorCode.SqlErrCode; all other
                // errors are reported as Unknown.
                iGetResult = this.GetInstance().SelLianSuoZPSumReport_JG(iParam);
            }
            catch (System.Data.SqlClient.SqlException se)
            {
                Log.WriteLog(typeof(BLAndroidLianSuoReport), se);
                iGetResult.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.SqlErrCode);
                iGetResult.errMsg = "数据库链接操作异常";
                iGetResult.sErrCodeMsg = se.Message;
            }
            catch (System.Exception ex)
            {
                Log.WriteLog(typeof(BLAndroidLianSuoReport), ex);
                iGetResult.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.Unknown);
                iGetResult.errMsg = "未知的异常错误";
                iGetResult.sErrCodeMsg = ex.Message;
            }
            finally
            {
                sReturn = Utility.JsonHelp.ToString(iGetResult);
            }

            return sReturn;
        }

        /// <summary>
        /// Same flow as the other report methods, delegating to SelLianSuoYaoHuoSumReport.
        /// </summary>
        public string SelLianSuoYaoHuoSumReport(string param)
        {
            var iGetResult = new Result();
            iGetResult.bResult = false;

            string sReturn = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLAndroidLianSuoReport), "连锁要货汇总:" + param);
                MILELOR.Mobile.Model.LianSuoReportParam iParam = JsonHelp.ToObject<LianSuoReportParam>(param);

                if (!string.IsNullOrEmpty(iParam.beginDate))
                {
                    if (!string.IsNullOrEmpty(iParam.endDate))
                    {
                        // Equal dates pass because the comparison uses a strict greater-than.
                        if (Convert.ToDateTime(iParam.beginDate.Trim()) > Convert.ToDateTime(iParam.endDate.Trim()))
                        {
                            iGetResult.errMsg = "查询时间不合法，开始时间大于结束时间!";
                            sReturn = JsonHelp.ToString(iGetResult);
                            return sReturn;
                        }
                    }
                }

                // The returned Result is passed to the client as is, after serialization in the
                // finally block.
                iGetResult = this.GetInstance().SelLianSuoYaoHuoSumReport(iParam);
            }
            catch (System.Data.SqlClient.SqlException se)
            {
                Log.WriteLog(typeof(BLAndroidLianSuoReport), se);
                iGetResult.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.SqlErrCode);
                iGetResult.errMsg = "数据库链接操作异常";
                iGetResult.sErrCodeMsg = se.Message;
            }
            catch (System.Exception ex)
            {
                Log.WriteLog(typeof(BLAndroidLianSuoReport), ex);
                iGetResult.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.Unknown);
                iGetResult.errMsg = "未知的异常错误";
                iGetResult.sErrCodeMsg = ex.Message;
            }
            finally
            {
                sReturn = Utility.JsonHelp.ToString(iGetResult);
            }

            return sReturn;
        }

        /// <summary>
        /// Each report method calls this inside its try block, so it runs once per request.
        /// </summary>
        public IAndroidLianSuoReport GetInstance()
        {
            // The object is created by name through BizCommand.Create and cast to
            // IAndroidLianSuoReport. If the created object does not implement that interface, the
            // explicit cast throws InvalidCastException. If Create yields null, the cast gives
            // null and the following method call throws NullReferenceException. Either way the
            // caller's general catch reports the failure as Unknown.
            return (IAndroidLianSuoReport)BizCommand.Create("BizAndroidLianSuoReport");
        }
    }
}
