/*
 * Each public Sel method is a JSON-in, JSON-out entry point for one purchase report query. It logs
 * the raw request, deserializes it to CaiGouReportParam and rejects a start date later than the
 * end date. Otherwise it hands the parameter to the same-named method of the IAndroidCaiGouReport
 * object built by GetInstance. Database errors and all other exceptions are logged and mapped to
 * error codes on the Result, and the finally block serializes whichever Result is current. The
 * parsing and query steps therefore never throw to the caller. The methods share no state; each
 * builds its own Result.
 */
namespace MILELOR.Mobile.BLL.Command
{
    using MILELOR.Mobile.Model;
    using MILELOR.Utility;
    using System;
    using System.Data.SqlClient;

    public class BLAndroidCaiGouReport
    {
        /// <summary>
        /// Resolves the backend through BizCommand.Create by the name string and casts it. If the
        /// created object does not implement IAndroidCaiGouReport, the cast throws
        /// InvalidCastException, which each caller's general catch turns into ERR_UNKNOWN. It runs
        /// afresh on every request.
        /// </summary>
        public IAndroidCaiGouReport GetInstance()
        {
            return (IAndroidCaiGouReport) BizCommand.Create("BizAndroidCaiGouReport");
        }

        /// <summary>
        /// Serves the not-approved detail query by delegating to the backend's
        /// SelCaiGouDetailNotApproveReport.
        /// </summary>
        public string SelCaiGouDetailNotApproveReport(string param)
        {
            Result oResult = new Result();
            // Starts as a failure, so any path that never reaches the backend reports bResult
            // false.
            oResult.bResult = false;
            string json = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLAndroidCaiGouReport), "采购报表-明细未审核:" + param);
                // If deserialization yields null, reading beginDate throws NullReferenceException
                // and the request ends in the general catch with ERR_UNKNOWN.
                CaiGouReportParam objModelParam = JsonHelp.ToObject<CaiGouReportParam>(param);
                // The range is checked only when both dates are non-empty, and only a strictly
                // later start is rejected: equal dates pass, and a missing end date skips the
                // check entirely.
                if ((!string.IsNullOrEmpty(objModelParam.beginDate) && !string.IsNullOrEmpty(objModelParam.endDate)) && (Convert.ToDateTime(objModelParam.beginDate.Trim()) > Convert.ToDateTime(objModelParam.endDate.Trim())))
                {
                    oResult.errMsg = "查询时间不合法，开始时间大于结束时间!";
                    // The return value is taken before the finally block runs; the finally block
                    // reserializes the same Result, so the output is unchanged.
                    json = JsonHelp.ToString(oResult);
                    return json;
                }
                else
                {
                    oResult = this.GetInstance().SelCaiGouDetailNotApproveReport(objModelParam);
                }
            }
            catch (SqlException exception)
            {
                // This catch must stay above the general one, because SqlException derives from
                // Exception and C# rejects a catch clause that an earlier one already covers.
                Log.WriteLog(typeof(BLAndroidCaiGouReport), exception);
                oResult.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.ERR_SQL_OPERATION);
                // The exception's message is placed in the response
                // sent to the client.
                oResult.sErrCodeMsg = exception.Message;
                oResult.errMsg = "数据库链接操作异常";
            }
            catch (Exception exception2)
            {
                Log.WriteLog(typeof(BLAndroidCaiGouReport), exception2);
                // Any non-SQL failure, such as a bad date string, bad JSON or a failed backend
                // cast, is reported as ERR_UNKNOWN with the raw exception text.
                oResult.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.ERR_UNKNOWN);
                oResult.errMsg = "未知的异常错误";
                oResult.sErrCodeMsg = exception2.Message;
            }
            finally
            {
                // Serialization here sits outside any catch, so an exception thrown by
                // JsonHelp.ToString reaches the caller.
                json = JsonHelp.ToString(oResult);
            }
            return json;
        }

        /// <summary>
        /// Approved-detail query, delegating to SelCaiGouDetailReport.
        /// </summary>
        public string SelCaiGouDetailReport(string param)
        {
            Result oResult = new Result();
            oResult.bResult = false;
            string json = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLAndroidCaiGouReport), "采购报表-已审核明细:" + param);
                CaiGouReportParam objModelParam = JsonHelp.ToObject<CaiGouReportParam>(param);
                // A date of only spaces is not empty, so it passes the emptiness test, trims to an
                // empty string and makes Convert.ToDateTime throw FormatException. That request
                // lands in the general catch rather than getting the range message.
                if ((!string.IsNullOrEmpty(objModelParam.beginDate) && !string.IsNullOrEmpty(objModelParam.endDate)) && (Convert.ToDateTime(objModelParam.beginDate.Trim()) > Convert.ToDateTime(objModelParam.endDate.Trim())))
                {
                    oResult.errMsg = "查询时间不合法，开始时间大于结束时间!";
                    json = JsonHelp.ToString(oResult);
                    return json;
                }
                else
                {
                    // If the backend throws, this assignment never completes, so the initial
                    // failure Result is the one that gets the error codes and is serialized.
                    oResult = this.GetInstance().SelCaiGouDetailReport(objModelParam);
                }
            }
            catch (SqlException exception)
            {
                // For a database error the response carries ERR_SQL_OPERATION as a string, plus
                // the exception message in sErrCodeMsg.
                Log.WriteLog(typeof(BLAndroidCaiGouReport), exception);
                oResult.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.ERR_SQL_OPERATION);
                oResult.sErrCodeMsg = exception.Message;
                oResult.errMsg = "数据库链接操作异常";
            }
            catch (Exception exception2)
            {
                Log.WriteLog(typeof(BLAndroidCaiGouReport), exception2);
                oResult.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.ERR_UNKNOWN);
                oResult.errMsg = "未知的异常错误";
                oResult.sErrCodeMsg = exception2.Message;
            }
            finally
            {
                json = JsonHelp.ToString(oResult);
            }
            return json;
        }

        /// <summary>
        /// Historical purchase price query, delegating to SelCaiGouReport_LiShiJinJia; the whole
        /// request string is written to the debug log before parsing, so malformed input is still
        /// recorded.
        /// </summary>
        public string SelCaiGouReport_LiShiJinJia(string param)
        {
            Result oResult = new Result();
            oResult.bResult = false;
            string json = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLAndroidCaiGouReport), "采购报表-历史进价查询:" + param);
                CaiGouReportParam objModelParam = JsonHelp.ToObject<CaiGouReportParam>(param);
                // Convert.ToDateTime parses under the current culture, so the same date text can
                // compare differently on servers with different regional settings.
                if ((!string.IsNullOrEmpty(objModelParam.beginDate) && !string.IsNullOrEmpty(objModelParam.endDate)) && (Convert.ToDateTime(objModelParam.beginDate.Trim()) > Convert.ToDateTime(objModelParam.endDate.Trim())))
                {
                    oResult.errMsg = "查询时间不合法，开始时间大于结束时间!";
                    json = JsonHelp.ToString(oResult);
                    return json;
                }
                else
                {
                    oResult = this.GetInstance().SelCaiGouReport_LiShiJinJia(objModelParam);
                }
            }
            catch (SqlException exception)
            {
                Log.WriteLog(typeof(BLAndroidCaiGouReport), exception);
                oResult.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.ERR_SQL_OPERATION);
                oResult.sErrCodeMsg = exception.Message;
                oResult.errMsg = "数据库链接操作异常";
            }
            catch (Exception exception2)
            {
                Log.WriteLog(typeof(BLAndroidCaiGouReport), exception2);
                oResult.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.ERR_UNKNOWN);
                oResult.errMsg = "未知的异常错误";
                oResult.sErrCodeMsg = exception2.Message;
            }
            finally
            {
                // Whether the backend returned a result or an error was recorded, this is the
                // single point where the response text is produced.
                json = JsonHelp.ToString(oResult);
            }
            return json;
        }

        /// <summary>
        /// Query logged under the by-product label, delegating to SelCaiGouRiReport_Item.
        /// </summary>
        public string SelCaiGouRiReport_Item(string param)
        {
            Result oResult = new Result();
            oResult.bResult = false;
            string json = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLAndroidCaiGouReport), "采购报表-按商品查询:" + param);
                CaiGouReportParam objModelParam = JsonHelp.ToObject<CaiGouReportParam>(param);
                // For a start one day after the end, the response has bResult false and only
                // errMsg set, with no error code. This is what distinguishes validation failures
                // from exceptions.
                if ((!string.IsNullOrEmpty(objModelParam.beginDate) && !string.IsNullOrEmpty(objModelParam.endDate)) && (Convert.ToDateTime(objModelParam.beginDate.Trim()) > Convert.ToDateTime(objModelParam.endDate.Trim())))
                {
                    oResult.errMsg = "查询时间不合法，开始时间大于结束时间!";
                    json = JsonHelp.ToString(oResult);
                    return json;
                }
                else
                {
                    // The backend receives the original, untrimmed date strings; only the
                    // comparison here trims them.
                    oResult = this.GetInstance().SelCaiGouRiReport_Item(objModelParam);
                }
            }
            catch (SqlException exception)
            {
                Log.WriteLog(typeof(BLAndroidCaiGouReport), exception);
                oResult.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.ERR_SQL_OPERATION);
                oResult.sErrCodeMsg = exception.Message;
                oResult.errMsg = "数据库链接操作异常";
            }
            catch (Exception exception2)
            {
                Log.WriteLog(typeof(BLAndroidCaiGouReport), exception2);
                oResult.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.ERR_UNKNOWN);
                oResult.errMsg = "未知的异常错误";
                oResult.sErrCodeMsg = exception2.Message;
            }
            finally
            {
                json = JsonHelp.ToString(oResult);
            }
            return json;
        }

        /// <summary>
        /// By-organization query via SelCaiGouRiReport_JG. Its validation and error mapping match
        /// the other Sel methods line for line, so a change to one usually has to be repeated in
        /// all nine.
        /// </summary>
        public string SelCaiGouRiReport_JG(string param)
        {
            Result oResult = new Result();
            oResult.bResult = false;
            string json = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLAndroidCaiGouReport), "采购报表-按机构查询:" + param);
                CaiGouReportParam objModelParam = JsonHelp.ToObject<CaiGouReportParam>(param);
                if ((!string.IsNullOrEmpty(objModelParam.beginDate) && !string.IsNullOrEmpty(objModelParam.endDate)) && (Convert.ToDateTime(objModelParam.beginDate.Trim()) > Convert.ToDateTime(objModelParam.endDate.Trim())))
                {
                    oResult.errMsg = "查询时间不合法，开始时间大于结束时间!";
                    json = JsonHelp.ToString(oResult);
                    return json;
                }
                else
                {
                    // A Result returned by the backend passes through untouched, so its own
                    // bResult and messages decide what the client sees.
                    oResult = this.GetInstance().SelCaiGouRiReport_JG(objModelParam);
                }
            }
            catch (SqlException exception)
            {
                Log.WriteLog(typeof(BLAndroidCaiGouReport), exception);
                oResult.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.ERR_SQL_OPERATION);
                oResult.sErrCodeMsg = exception.Message;
                oResult.errMsg = "数据库链接操作异常";
            }
            catch (Exception exception2)
            {
                Log.WriteLog(typeof(BLAndroidCaiGouReport), exception2);
                oResult.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.ERR_UNKNOWN);
                oResult.errMsg = "未知的异常错误";
                oResult.sErrCodeMsg = exception2.Message;
            }
            finally
            {
                json = JsonHelp.ToString(oResult);
            }
            return json;
        }

        /// <summary>
        /// By-supplier query via SelCaiGouRiReport_Sup.
        /// </summary>
        public string SelCaiGouRiReport_Sup(string param)
        {
            Result oResult = new Result();
            oResult.bResult = false;
            string json = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLAndroidCaiGouReport), "采购报表-按货商查询:" + param);
                CaiGouReportParam objModelParam = JsonHelp.ToObject<CaiGouReportParam>(param);
                if ((!string.IsNullOrEmpty(objModelParam.beginDate) && !string.IsNullOrEmpty(objModelParam.endDate)) && (Convert.ToDateTime(objModelParam.beginDate.Trim()) > Convert.ToDateTime(objModelParam.endDate.Trim())))
                {
                    oResult.errMsg = "查询时间不合法，开始时间大于结束时间!";
                    json = JsonHelp.ToString(oResult);
                    return json;
                }
                else
                {
                    oResult = this.GetInstance().SelCaiGouRiReport_Sup(objModelParam);
                }
            }
            catch (SqlException exception)
            {
                // Logging comes first so the full exception, not just its message, is kept
                // server-side while only the message goes back in the response.
                Log.WriteLog(typeof(BLAndroidCaiGouReport), exception);
                oResult.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.ERR_SQL_OPERATION);
                oResult.sErrCodeMsg = exception.Message;
                oResult.errMsg = "数据库链接操作异常";
            }
            catch (Exception exception2)
            {
                Log.WriteLog(typeof(BLAndroidCaiGouReport), exception2);
                oResult.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.ERR_UNKNOWN);
                oResult.errMsg = "未知的异常错误";
                oResult.sErrCodeMsg = exception2.Message;
            }
            finally
            {
                json = JsonHelp.ToString(oResult);
            }
            return json;
        }

        /// <summary>
        /// Product summary query via SelCaiGouSumReport_Item.
        /// </summary>
        public string SelCaiGouSumReport_Item(string param)
        {
            Result oResult = new Result();
            oResult.bResult = false;
            string json = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLAndroidCaiGouReport), "采购报表-按商品总报表:" + param);
                CaiGouReportParam objModelParam = JsonHelp.ToObject<CaiGouReportParam>(param);
                // Convert.ToDateTime also reads a time part, so a start at noon and an end in the
                // morning of the same day count as a reversed range and are rejected.
                if ((!string.IsNullOrEmpty(objModelParam.beginDate) && !string.IsNullOrEmpty(objModelParam.endDate)) && (Convert.ToDateTime(objModelParam.beginDate.Trim()) > Convert.ToDateTime(objModelParam.endDate.Trim())))
                {
                    oResult.errMsg = "查询时间不合法，开始时间大于结束时间!";
                    json = JsonHelp.ToString(oResult);
                    return json;
                }
                else
                {
                    // Any exception the backend raises, whatever its type, is caught below and
                    // none propagates.
                    oResult = this.GetInstance().SelCaiGouSumReport_Item(objModelParam);
                }
            }
            catch (SqlException exception)
            {
                Log.WriteLog(typeof(BLAndroidCaiGouReport), exception);
                oResult.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.ERR_SQL_OPERATION);
                oResult.sErrCodeMsg = exception.Message;
                oResult.errMsg = "数据库链接操作异常";
            }
            catch (Exception exception2)
            {
                Log.WriteLog(typeof(BLAndroidCaiGouReport), exception2);
                oResult.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.ERR_UNKNOWN);
                oResult.errMsg = "未知的异常错误";
                oResult.sErrCodeMsg = exception2.Message;
            }
            finally
            {
                json = JsonHelp.ToString(oResult);
            }
            return json;
        }

        /// <summary>
        /// Organization summary query via SelCaiGouSumReport_JG; beginDate and endDate are the only
        /// fields examined here, and all other fields reach the backend unchecked.
        /// </summary>
        public string SelCaiGouSumReport_JG(string param)
        {
            Result oResult = new Result();
            oResult.bResult = false;
            string json = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLAndroidCaiGouReport), "采购报表-按机构汇总报表:" + param);
                CaiGouReportParam objModelParam = JsonHelp.ToObject<CaiGouReportParam>(param);
                if ((!string.IsNullOrEmpty(objModelParam.beginDate) && !string.IsNullOrEmpty(objModelParam.endDate)) && (Convert.ToDateTime(objModelParam.beginDate.Trim()) > Convert.ToDateTime(objModelParam.endDate.Trim())))
                {
                    oResult.errMsg = "查询时间不合法，开始时间大于结束时间!";
                    json = JsonHelp.ToString(oResult);
                    return json;
                }
                else
                {
                    oResult = this.GetInstance().SelCaiGouSumReport_JG(objModelParam);
                }
            }
            catch (SqlException exception)
            {
                Log.WriteLog(typeof(BLAndroidCaiGouReport), exception);
                // sErrCode is built from the enum's integer value through
                // UtilityHandler.ToStringEx.
                oResult.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.ERR_SQL_OPERATION);
                oResult.sErrCodeMsg = exception.Message;
                oResult.errMsg = "数据库链接操作异常";
            }
            catch (Exception exception2)
            {
                Log.WriteLog(typeof(BLAndroidCaiGouReport), exception2);
                oResult.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.ERR_UNKNOWN);
                oResult.errMsg = "未知的异常错误";
                oResult.sErrCodeMsg = exception2.Message;
            }
            finally
            {
                json = JsonHelp.ToString(oResult);
            }
            return json;
        }

        /// <summary>
        /// Supplier summary query via SelCaiGouSumReport_Sup.
        /// </summary>
        public string SelCaiGouSumReport_Sup(string param)
        {
            Result oResult = new Result();
            oResult.bResult = false;
            string json = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLAndroidCaiGouReport), "采购报表-按货商总报表:" + param);
                CaiGouReportParam objModelParam = JsonHelp.ToObject<CaiGouReportParam>(param);
                if ((!string.IsNullOrEmpty(objModelParam.beginDate) && !string.IsNullOrEmpty(objModelParam.endDate)) && (Convert.ToDateTime(objModelParam.beginDate.Trim()) > Convert.ToDateTime(objModelParam.endDate.Trim())))
                {
                    oResult.errMsg = "查询时间不合法，开始时间大于结束时间!";
                    json = JsonHelp.ToString(oResult);
                    return json;
                }
                else
                {
                    oResult = this.GetInstance().SelCaiGouSumReport_Sup(objModelParam);
                }
            }
            catch (SqlException exception)
            {
                Log.WriteLog(typeof(BLAndroidCaiGouReport), exception);
                oResult.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.ERR_SQL_OPERATION);
                oResult.sErrCodeMsg = exception.Message;
                oResult.errMsg = "数据库链接操作异常";
            }
            catch (Exception exception2)
            {
                Log.WriteLog(typeof(BLAndroidCaiGouReport), exception2);
                oResult.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.ERR_UNKNOWN);
                // The generic errMsg is a fixed string; the specific cause appears only in
                // sErrCodeMsg and in the log.
                oResult.errMsg = "未知的异常错误";
                oResult.sErrCodeMsg = exception2.Message;
            }
            finally
            {
                json = JsonHelp.ToString(oResult);
            }
            return json;
        }
    }
}
