/*
 * Exposes stock and stock-document queries as string-in, string-out entry points that take and
 * return JSON. Each public method deserializes its JSON argument into a parameter object,
 * sometimes validates or rewrites it, and passes it to the IStock implementation that GetInstance
 * resolves on every call. Most methods return the Result from IStock unchanged. One builds its own
 * Result from a typed list. The Result is serialized back to JSON in a finally block, so a
 * SqlException or any other caught exception still produces a Result-shaped reply carrying an
 * error code and the exception message. The class has no fields, so calls share no state here.
 */
using System;
using System.Collections.Generic;
using MILELOR.Mobile.Model;
using MILELOR.Utility;
using System.Data.SqlClient;

namespace MILELOR.Mobile.BLL.Command
{
    /// <summary>
    /// Holds no fields. Every method builds its own Result and asks GetInstance for the IStock to
    /// delegate to, so nothing carries over from one call to the next.
    /// </summary>
    public class BLStock
    {
        /// <summary>
        /// 库存查询（商品库存查询）
        /// </summary>
        /// <param name="dejson"></param>
        /// <returns></returns>
        public string Select(string dejson)
        {
            // The Result starts out as a failure (bResult false, errMsg "失败"). If the IStock call
            // throws, the reply still reports failure. The whole object is replaced only when the
            // IStock call returns normally.
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "失败";
            string sReturn = string.Empty;
            try
            {
                // The raw JSON is logged before it is parsed, so input that later fails to
                // deserialize or query is still recorded.
                Log.WriteDebug("json:" + dejson);
                ///解析json
                jxc_stockParam selparam = JsonHelp.ToObject<jxc_stockParam>(dejson);
                // Parsing and the query share one try block. An exception from JsonHelp.ToObject
                // or from IStock, or a NullReferenceException when GetInstance yields null, is
                // caught below and never escapes.
                result = this.GetInstance().Select(selparam);
            }
            catch (SqlException SQLException)
            {
                // This handler must come before the general Exception handler. SqlException
                // derives from Exception, and C# does not compile a specific catch placed after a
                // broader one.
                Log.WriteLog(typeof(BLStock), SQLException);
                // sErrCodeMsg carries the exception's message back to the
                // client.
                result.sErrCode = ((int)ErrorCode.SERVERERROR).ToString();
                result.sErrCodeMsg = SQLException.Message;
                // Database failures get a fixed text in errMsg, and sErrCode holds SERVERERROR as
                // a numeric string.
                result.errMsg = "数据库链接操作异常";
            }
            catch (Exception e)
            {
                // Any non-SQL failure ends up here. Both sErrCode and errMsg hold the
                // OtherErrorCode number as text, and the exception message goes in sErrCodeMsg.
                Log.WriteLog(typeof(BLStock), e);
                result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.OtherErrorCode);
                result.errMsg = ((int)ErrorCode.OtherErrorCode).ToString();
                result.sErrCodeMsg = e.Message;
            }
            finally
            {
                // Serializing in finally means it runs after success or after either catch. This
                // method has no early return, so sReturn is the value handed back.
                sReturn = JsonHelp.ToString(result);
            }
            return sReturn;
        }

        /// <summary>
        /// 实时库存查询（商品库存查询）
        /// </summary>
        /// <param name="dejson"></param>
        /// <returns></returns>
        public string SelectShiShiStock(string dejson)
        {
            // Same shape as Select and also takes jxc_stockParam. The only difference is that it
            // calls SelectShiShiStock on IStock, so the two replies can differ only through that
            // implementation.
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "失败";
            string sReturn = string.Empty;
            try
            {
                Log.WriteDebug("json:" + dejson);
                ///解析json
                jxc_stockParam selparam = JsonHelp.ToObject<jxc_stockParam>(dejson);
                // On success the Result from IStock is returned as is. This layer adds no bResult
                // or error code of its own.
                result = this.GetInstance().SelectShiShiStock(selparam);
            }
            catch (SqlException SQLException)
            {
                Log.WriteLog(typeof(BLStock), SQLException);
                result.sErrCode = ((int)ErrorCode.SERVERERROR).ToString();
                result.sErrCodeMsg = SQLException.Message;
                result.errMsg = "数据库链接操作异常";
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(BLStock), e);
                result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.OtherErrorCode);
                result.errMsg = ((int)ErrorCode.OtherErrorCode).ToString();
                result.sErrCodeMsg = e.Message;
            }
            finally
            {
                sReturn = JsonHelp.ToString(result);
            }
            return sReturn;
        }

        /// <summary>
        /// 库存汇总（库存查询与汇总）
        /// </summary>
        /// <param name="dejson"></param>
        /// <returns></returns>
        public string SelectStockNum(string dejson)
        {
            // Unlike Select, this method does not log the incoming JSON. A failing request shows
            // up only through the exception log.
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "失败";
            string sReturn = string.Empty;
            try
            {
                ///解析json
                jxc_stockParam selparam = JsonHelp.ToObject<jxc_stockParam>(dejson);
                // Maps to IStock.GetStockQty even though this method is named SelectStockNum. The
                // parameter type is the same jxc_stockParam used by Select.
                result = this.GetInstance().GetStockQty(selparam);
            }
            catch (SqlException SQLException)
            {
                Log.WriteLog(typeof(BLStock), SQLException);
                result.sErrCode = ((int)ErrorCode.SERVERERROR).ToString();
                // Database failures here report "数据库异常". Select and SelectShiShiStock use
                // "数据库链接操作异常", so clients that match on errMsg text see both wordings.
                result.errMsg = "数据库异常";
                result.sErrCodeMsg = SQLException.Message;
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(BLStock), e);
                result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.OtherErrorCode);
                result.errMsg = ((int)ErrorCode.OtherErrorCode).ToString();
                result.sErrCodeMsg = e.Message;
            }
            finally
            {
                sReturn = JsonHelp.ToString(result);
            }
            return sReturn;
        }


        /// <summary>
        /// Takes selStockParam rather than jxc_stockParam and otherwise follows the Select pattern:
        /// preset failure Result, delegate, serialize in finally.
        /// </summary>
        public string SelectSupStockSum(string dejson)
        {
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "失败";
            string sReturn = string.Empty;
            try
            {
                // The debug line puts a label naming the searchable keys in front of the raw JSON.
                // The JSON is not inspected here, so the keys are checked, if at all, behind
                // IStock.
                Log.WriteDebug("查询商品库存-货商库存汇总 检索关键字（商品货号、商品名称、条码、辅助条码）json:" + dejson);
                ///解析json
                selStockParam selparam = JsonHelp.ToObject<selStockParam>(dejson);
                // No field of selparam is validated before delegation. A null parse result reaches
                // IStock as null.
                result = this.GetInstance().SelectSupStockSum(selparam);
            }
            catch (SqlException SQLException)
            {
                Log.WriteLog(typeof(BLStock), SQLException);
                result.sErrCode = ((int)ErrorCode.SERVERERROR).ToString();
                result.errMsg = "数据库异常";
                result.sErrCodeMsg = SQLException.Message;
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(BLStock), e);
                result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.OtherErrorCode);
                result.errMsg = ((int)ErrorCode.OtherErrorCode).ToString();
                result.sErrCodeMsg = e.Message;
            }
            finally
            {
                sReturn = JsonHelp.ToString(result);
            }
            return sReturn;
        }

        /// <summary>
        /// Parses into QianTaiSelReportParam and passes it on untouched. Like the other report
        /// queries, a SqlException is turned into SERVERERROR with the "数据库异常" text.
        /// </summary>
        public string SelQianTaiSaleStockSumReport(string dejson)
        {
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "失败";
            string sReturn = string.Empty;
            try
            {
                Log.WriteDebug("前台销售汇总商品库存-库存/销售数量查询 json:" + dejson);
                ///解析json
                QianTaiSelReportParam selparam = JsonHelp.ToObject<QianTaiSelReportParam>(dejson);
                // Whatever Result IStock returns, including its bResult and errMsg, becomes the
                // reply.
                result = this.GetInstance().SelQianTaiSaleStockSumReport(selparam);
            }
            catch (SqlException SQLException)
            {
                Log.WriteLog(typeof(BLStock), SQLException);
                result.sErrCode = ((int)ErrorCode.SERVERERROR).ToString();
                result.errMsg = "数据库异常";
                result.sErrCodeMsg = SQLException.Message;
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(BLStock), e);
                result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.OtherErrorCode);
                result.errMsg = ((int)ErrorCode.OtherErrorCode).ToString();
                result.sErrCodeMsg = e.Message;
            }
            finally
            {
                sReturn = JsonHelp.ToString(result);
            }
            return sReturn;
        }

        #region 库存调拨单
        /// <summary>
        /// 库存调拨单明细
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SelectKcdbDetail(string param)
        {
            // errMsg is not preset here, unlike the stock queries above. Each early-return branch
            // has to set its own message, and a thrown exception fills it in the catch blocks.
            Result result = new Result();
            result.bResult = false;
            string sReturn = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLStock), "库存调拨单 明细:" + param);
                PosOrderParam selparam = JsonHelp.ToObject<PosOrderParam>(param);
                // IsNullOrWhiteSpace rejects null, empty and all-space sheet numbers before any
                // IStock call. If selparam itself is null, this property access throws a
                // NullReferenceException that the general catch reports as OtherErrorCode.
                if (string.IsNullOrWhiteSpace(selparam.sheetNo))
                {
                    result.errMsg = "单号 不能为空！";
                    // The early return serializes the Result here. The finally block still runs
                    // and overwrites sReturn, but the method already returns the string computed
                    // on this line.
                    return JsonHelp.ToString(result);
                }

                // Reached only with a non-blank sheetNo. The detail lookup is keyed on it.
                result = this.GetInstance().SelectKcdbDetail(selparam);
            }
            catch (SqlException SQLException)
            {
                Log.WriteLog(typeof(BLPosInfo), SQLException);
                result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.SERVERERROR);
                result.sErrCodeMsg = SQLException.Message;
                result.errMsg = "数据库链接操作异常";
            }
            catch (Exception e)//其他异常
            {
                Log.WriteLog(typeof(BLStock), e);
                result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.OtherErrorCode);
                result.errMsg = ((int)ErrorCode.OtherErrorCode).ToString();
                result.sErrCodeMsg = e.Message;
            }
            finally
            {
                sReturn = JsonHelp.ToString(result);
            }
            return sReturn;
        }

        /// <summary>
        /// 库存调拨单查询
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SelectKcdbMaster(string param)
        {
            // Handles the master list of stock transfer documents. The only preparation is
            // normalizing the optional date range before delegation.
            Result result = new Result();
            result.bResult = false;
            string sReturn = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLStock), "库存调拨单  主表:" + param);
                PosOrderParam selparam = JsonHelp.ToObject<PosOrderParam>(param);

                // Dates are rewritten only when beginDate is present. With both set, a value of
                // the form yyyy-MM-dd becomes yyyy-MM-dd 00:00:00 for the start and yyyy-MM-dd
                // 23:59:59 for the end, so the end day is covered in full. An endDate sent without
                // beginDate goes to IStock unchanged.
                if (!string.IsNullOrEmpty(selparam.beginDate))//开始时间
                {
                    if (!string.IsNullOrEmpty(selparam.endDate))//结束时间不为空，就要比较，否则，不比较
                    {
                        // Convert.ToDateTime parses with the current culture. Unparseable text
                        // throws a FormatException that the general catch reports. The test is a
                        // strict greater-than, so equal start and end days pass and cover that
                        // single day.
                        if (Convert.ToDateTime(selparam.beginDate.Trim()) > Convert.ToDateTime(selparam.endDate.Trim()))//开始时间大于结束时间
                        {
                            result.errMsg = "查询时间不合法，开始时间大于结束时间!";
                            return JsonHelp.ToString(result);
                        }
                        else
                            selparam.endDate = selparam.endDate.Trim() + " 23:59:59";
                    }

                    // The midnight suffix is added after the comparison, which therefore works on
                    // the bare trimmed values. It is also added when endDate is empty, leaving the
                    // range open-ended.
                    selparam.beginDate = selparam.beginDate.Trim() + " 00:00:00";
                }

                // Receives selparam with the rewritten date strings. Every other field is passed
                // exactly as deserialized.
                result = this.GetInstance().SelectKcdbMaster(selparam);
            }
            catch (SqlException SQLException)
            {
                Log.WriteLog(typeof(BLPosInfo), SQLException);
                result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.SERVERERROR);
                result.sErrCodeMsg = SQLException.Message;
                result.errMsg = "数据库链接操作异常";
            }
            catch (Exception e)//其他异常
            {
                Log.WriteLog(typeof(BLStock), e);
                result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.OtherErrorCode);
                result.errMsg = ((int)ErrorCode.OtherErrorCode).ToString();
                result.sErrCodeMsg = e.Message;
            }
            finally
            {
                sReturn = JsonHelp.ToString(result);
            }
            return sReturn;
        }
        #endregion

        #region 平价调拨单

        /// <summary>
        /// 平价调拨单明细
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SelectPjdbDetail(string param)
        {
            // Same flow as SelectKcdbDetail: reject a blank sheetNo, otherwise delegate the whole
            // PosOrderParam to the matching IStock detail query.
            Result result = new Result();
            result.bResult = false;
            string sReturn = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLStock), "平价调拨单 明细:" + param);
                PosOrderParam selparam = JsonHelp.ToObject<PosOrderParam>(param);
                // A whitespace-only sheet number counts as missing and returns the "单号 不能为空！"
                // message with bResult false.
                if (string.IsNullOrWhiteSpace(selparam.sheetNo))
                {
                    result.errMsg = "单号 不能为空！";
                    return JsonHelp.ToString(result);
                }

                // IStock receives the untrimmed selparam. Only the blankness of sheetNo was
                // checked here.
                result = this.GetInstance().SelectPjdbDetail(selparam);
            }
            catch (SqlException SQLException)
            {
                Log.WriteLog(typeof(BLPosInfo), SQLException);
                result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.SERVERERROR);
                result.sErrCodeMsg = SQLException.Message;
                result.errMsg = "数据库链接操作异常";
            }
            catch (Exception e)//其他异常
            {
                Log.WriteLog(typeof(BLStock), e);
                result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.OtherErrorCode);
                result.errMsg = ((int)ErrorCode.OtherErrorCode).ToString();
                result.sErrCodeMsg = e.Message;
            }
            finally
            {
                sReturn = JsonHelp.ToString(result);
            }
            return sReturn;
        }

        /// <summary>
        /// 平价调拨单查询
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SelectPjdbMaster(string param)
        {
            // Same date normalization as SelectKcdbMaster, applied before calling the master query
            // on IStock.
            Result result = new Result();
            result.bResult = false;
            string sReturn = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLStock), "平价调拨单  主表:" + param);
                PosOrderParam selparam = JsonHelp.ToObject<PosOrderParam>(param);

                if (!string.IsNullOrEmpty(selparam.beginDate))//开始时间
                {
                    if (!string.IsNullOrEmpty(selparam.endDate))//结束时间不为空，就要比较，否则，不比较
                    {
                        // If start is later than end, the method stops with bResult false and an
                        // explanatory errMsg. No IStock call is made.
                        if (Convert.ToDateTime(selparam.beginDate.Trim()) > Convert.ToDateTime(selparam.endDate.Trim()))//开始时间大于结束时间
                        {
                            result.errMsg = "查询时间不合法，开始时间大于结束时间!";
                            return JsonHelp.ToString(result);
                        }
                        else
                            selparam.endDate = selparam.endDate.Trim() + " 23:59:59";
                    }

                    // Start always gets the 00:00:00 suffix when present, whether or not an end
                    // date was supplied.
                    selparam.beginDate = selparam.beginDate.Trim() + " 00:00:00";
                }

                result = this.GetInstance().SelectPjdbMaster(selparam);
            }
            catch (SqlException SQLException)
            {
                Log.WriteLog(typeof(BLPosInfo), SQLException);
                result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.SERVERERROR);
                result.sErrCodeMsg = SQLException.Message;
                result.errMsg = "数据库链接操作异常";
            }
            catch (Exception e)//其他异常
            {
                Log.WriteLog(typeof(BLStock), e);
                result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.OtherErrorCode);
                result.errMsg = ((int)ErrorCode.OtherErrorCode).ToString();
                result.sErrCodeMsg = e.Message;
            }
            finally
            {
                sReturn = JsonHelp.ToString(result);
            }
            return sReturn;
        }
        #endregion

        #region 其他出入库单

        /// <summary>
        /// Uses only the softid field of the parsed PosOrderParam. It is converted to a string with
        /// UtilityHandler.ToStringEx, and that string is the sole argument to IStock.
        /// </summary>
        public string SelectQtcrkTrans(string param)
        {
            Result result = new Result();
            result.bResult = false;
            string sReturn = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLStock), "其他出入库单 明细:" + param);
                PosOrderParam selparam = JsonHelp.ToObject<PosOrderParam>(param);
                // No field is validated first. A missing softid is passed on as whatever
                // ToStringEx returns for it, and a null selparam throws here into the general
                // catch.
                result = this.GetInstance().SelectQtcrkTrans(UtilityHandler.ToStringEx(selparam.softid));
            }
            catch (SqlException SQLException)
            {
                Log.WriteLog(typeof(BLPosInfo), SQLException);
                result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.SERVERERROR);
                result.sErrCodeMsg = SQLException.Message;
                result.errMsg = "数据库链接操作异常";
            }
            catch (Exception e)//其他异常
            {
                Log.WriteLog(typeof(BLStock), e);
                result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.OtherErrorCode);
                result.errMsg = ((int)ErrorCode.OtherErrorCode).ToString();
                result.sErrCodeMsg = e.Message;
            }
            finally
            {
                sReturn = JsonHelp.ToString(result);
            }
            return sReturn;
        }
        /// <summary>
        /// 其他出入库单明细
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SelectQtcrkDetail(string param)
        {
            // Unlike the other detail queries, this method builds the Result itself. IStock
            // returns a SelReturnResult holding a typed list instead of a ready Result.
            Result result = new Result();
            result.bResult = false;
            string sReturn = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLStock), "其他出入库单 明细:" + param);
                PosOrderParam selparam = JsonHelp.ToObject<PosOrderParam>(param);
                // Blank sheet numbers are rejected before the query, as in the other detail
                // lookups.
                if (string.IsNullOrWhiteSpace(selparam.sheetNo))
                {
                    result.errMsg = "单号 不能为空！";
                    return JsonHelp.ToString(result);
                }

                // The typed list result separates the call succeeding (boolReturn) from whether
                // any rows came back (tResult).
                SelReturnResult<List<ic_t_inout_store_detail>> selResult = this.GetInstance().SelectQtcrkDetail(selparam);
                // boolReturn false means IStock reported a failure without throwing. Its
                // errmessage is copied below and sErrCode stays unset.
                if (selResult.boolReturn)
                {
                    // A null list and an empty list are treated the same way: success with no
                    // rows.
                    if (selResult.tResult == null || selResult.tResult.Count == 0)
                    {
                        result.bResult = true;
                        // An empty result still counts as success (bResult true). The SelEmpty
                        // code goes in both errMsg and sErrCode, and oResult is left unset.
                        result.errMsg = UtilityHandler.ToStringEx((int)ErrorCode.SelEmpty);
                        result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.SelEmpty);
                    }
                    else
                    {
                        result.errMsg = UtilityHandler.ToStringEx((int)ErrorCode.SelOk);
                        result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.SelOk);
                        // oResult receives the rows already serialized to a JSON string, not the
                        // list object, before the whole Result is serialized again in finally.
                        result.oResult = JsonHelp.ToString(selResult.tResult);
                        result.bResult = true;
                    }
                }
                else
                {
                    // bResult is set to false explicitly even though it was initialized to false,
                    // so this branch does not depend on earlier assignments.
                    result.bResult = false;
                    result.errMsg = selResult.errmessage;
                }
            }
            catch (SqlException SQLException)
            {
                Log.WriteLog(typeof(BLPosInfo), SQLException);
                result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.SERVERERROR);
                result.sErrCodeMsg = SQLException.Message;
                result.errMsg = "数据库链接操作异常";
            }
            catch (Exception e)//其他异常
            {
                Log.WriteLog(typeof(BLStock), e);
                result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.OtherErrorCode);
                result.errMsg = ((int)ErrorCode.OtherErrorCode).ToString();
                result.sErrCodeMsg = e.Message;
            }
            finally
            {
                sReturn = JsonHelp.ToString(result);
            }
            return sReturn;
        }

        /// <summary>
        /// 其他出入库单查询
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SelectQtcrkMaster(string param)
        {
            // Master query for the other in/out documents. It uses the same begin/end date rule as
            // the transfer masters.
            Result result = new Result();
            result.bResult = false;
            string sReturn = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLStock), "其他出入库单  主表:" + param);
                PosOrderParam selparam = JsonHelp.ToObject<PosOrderParam>(param);

                // The rewrite happens only when beginDate is set. An end date on its own reaches
                // IStock without the 23:59:59 suffix.
                if (!string.IsNullOrEmpty(selparam.beginDate))//开始时间
                {
                    if (!string.IsNullOrEmpty(selparam.endDate))//结束时间不为空，就要比较，否则，不比较
                    {
                        // A start later than the end returns immediately with the validation
                        // message. A parse failure in either date goes to the general catch.
                        if (Convert.ToDateTime(selparam.beginDate.Trim()) > Convert.ToDateTime(selparam.endDate.Trim()))//开始时间大于结束时间
                        {
                            result.errMsg = "查询时间不合法，开始时间大于结束时间!";
                            return JsonHelp.ToString(result);
                        }
                        else
                            selparam.endDate = selparam.endDate.Trim() + " 23:59:59";
                    }

                    // The start date gets its 00:00:00 suffix only after the comparison has used
                    // the bare trimmed values.
                    selparam.beginDate = selparam.beginDate.Trim() + " 00:00:00";
                }

                result = this.GetInstance().SelectQtcrkMaster(selparam);
            }
            catch (SqlException SQLException)
            {
                Log.WriteLog(typeof(BLPosInfo), SQLException);
                result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.SERVERERROR);
                result.sErrCodeMsg = SQLException.Message;
                result.errMsg = "数据库链接操作异常";
            }
            catch (Exception e)//其他异常
            {
                Log.WriteLog(typeof(BLStock), e);
                result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.OtherErrorCode);
                result.errMsg = ((int)ErrorCode.OtherErrorCode).ToString();
                result.sErrCodeMsg = e.Message;
            }
            finally
            {
                sReturn = JsonHelp.ToString(result);
            }
            return sReturn;
        }
        #endregion

        #region 综合调价单
        /// <summary>
        /// 综合调价单查询明细表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SelectPmDetail(string param)
        {
            // Detail lookup for the combined price adjustment document. It requires a non-blank
            // sheetNo and then returns IStock's Result unchanged.
            Result result = new Result();
            result.bResult = false;
            string sReturn = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLStock), "综合调价单查询明细表 明细:" + param);
                PosOrderParam selparam = JsonHelp.ToObject<PosOrderParam>(param);
                // The sheet number check runs on the deserialized object. A null object throws
                // here and is reported as OtherErrorCode.
                if (string.IsNullOrWhiteSpace(selparam.sheetNo))
                {
                    result.errMsg = "单号 不能为空！";
                    return JsonHelp.ToString(result);
                }

                // The whole PosOrderParam is forwarded, not just sheetNo, so IStock can read any
                // other field it needs.
                result = this.GetInstance().SelectPmDetail(selparam);
            }
            catch (SqlException SQLException)
            {
                Log.WriteLog(typeof(BLStock), SQLException);
                result.sErrCode = ((int)ErrorCode.SERVERERROR).ToString();
                result.sErrCodeMsg = SQLException.Message;
                result.errMsg = "数据库链接操作异常";
            }
            catch (Exception e)//其他异常
            {
                Log.WriteLog(typeof(BLStock), e);
                result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.OtherErrorCode);
                result.errMsg = ((int)ErrorCode.OtherErrorCode).ToString();
                result.sErrCodeMsg = e.Message;
            }
            finally
            {
                sReturn = JsonHelp.ToString(result);
            }
            return sReturn;
        }

        /// <summary>
        /// 综合调价单查询
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SelectPmMaster(string param)
        {
            // Master query for price adjustment documents. The same date bound rewriting happens
            // before delegation.
            Result result = new Result();
            result.bResult = false;
            string sReturn = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLStock), "综合调价单查询主表  主表:" + param);
                PosOrderParam selparam = JsonHelp.ToObject<PosOrderParam>(param);

                // With both dates present, the start is checked against the end first. Only when
                // the range is valid do the end-of-day and start-of-day suffixes get appended.
                if (!string.IsNullOrEmpty(selparam.beginDate))//开始时间
                {
                    if (!string.IsNullOrEmpty(selparam.endDate))//结束时间不为空，就要比较，否则，不比较
                    {
                        if (Convert.ToDateTime(selparam.beginDate.Trim()) > Convert.ToDateTime(selparam.endDate.Trim()))//开始时间大于结束时间
                        {
                            result.errMsg = "查询时间不合法，开始时间大于结束时间!";
                            return JsonHelp.ToString(result);
                        }
                        else
                            selparam.endDate = selparam.endDate.Trim() + " 23:59:59";
                    }

                    selparam.beginDate = selparam.beginDate.Trim() + " 00:00:00";
                }

                // Reached with either no dates, a start-only range, or a validated start/end
                // range.
                result = this.GetInstance().SelectPmMaster(selparam);
            }
            catch (SqlException SQLException)
            {
                Log.WriteLog(typeof(BLStock), SQLException);
                result.sErrCode = ((int)ErrorCode.SERVERERROR).ToString();
                result.sErrCodeMsg = SQLException.Message;
                result.errMsg = "数据库链接操作异常";
            }
            catch (Exception e)//其他异常
            {
                Log.WriteLog(typeof(BLStock), e);
                result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.OtherErrorCode);
                result.errMsg = ((int)ErrorCode.OtherErrorCode).ToString();
                result.sErrCodeMsg = e.Message;
            }
            finally
            {
                sReturn = JsonHelp.ToString(result);
            }
            return sReturn;
        }
        #endregion

        public string SelectKcdbMasterAndDetail(string param)
        {
            // Checks a batch of transfer documents, each with a master and detail rows, before
            // handing the entire list to IStock in one call.
            Result result = new Result();
            result.bResult = false;
            string sReturn = string.Empty;

            try
            {
                // The raw payload is logged under the BLPosOrderInfo type with a label for the
                // transfer price query.
                Log.WriteDebug(typeof(BLPosOrderInfo), "1、库存调拨单(异价调拨单)价格查询 = " + param);

                // The payload is parsed twice. First the outer PosUpDataParam, then its updata
                // field, which is itself a JSON string holding the document list.
                PosUpDataParam pdData = JsonHelp.ToObject<PosUpDataParam>(param);
                // A null outer object is logged and rejected before updata is read, which would
                // otherwise throw a NullReferenceException.
                if (pdData == null)
                {
                    Log.WriteDebug(typeof(BLPosOrderInfo), "pdData为空！！");
                    result.errMsg = "库存调拨单传入数据为空";
                    return JsonHelp.ToString(result);
                }
                List<kcUpdata> lstupdata = new List<kcUpdata>();
                // The list assigned just above is replaced by the parse result, so the null and
                // count checks below apply to what was actually parsed.
                lstupdata = JsonHelp.ToObject<List<kcUpdata>>(pdData.updata);
                // A null or empty document list is rejected with the same message as a null outer
                // payload.
                if (lstupdata == null || lstupdata.Count <= 0)
                {
                    result.errMsg = "库存调拨单传入数据为空";
                    return JsonHelp.ToString(result);
                }
                // Every document is checked before the IStock call, so a single bad entry rejects
                // the whole batch and nothing is passed on. The loop stops at the first failing
                // entry.
                foreach (kcUpdata update in lstupdata)
                {
                    // Each document needs a non-blank target branch number in its master. If
                    // master itself is null, this access throws and the general catch reports
                    // OtherErrorCode.
                    if (string.IsNullOrWhiteSpace(update.master.branch_no))
                    {
                        result.errMsg = "目标机构为空，请上传目标机构!";
                        return JsonHelp.ToString(result);
                    }

                    // Each document must also carry at least one detail row. A master without
                    // details rejects the batch.
                    if (update.detail == null || update.detail.Count <= 0)
                    {
                        result.errMsg = "库存调拨单 与其关联的子表数据为空!";
                        return JsonHelp.ToString(result);
                    }
                }

                // Only a list in which every entry has a branch number and at least one detail row
                // reaches IStock.
                result = this.GetInstance().SelectKcdbMasterAndDetail(lstupdata);
            }
            catch (SqlException SQLException)
            {
                Log.WriteLog(typeof(BLPosInfo), SQLException);
                result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.SERVERERROR);
                result.sErrCodeMsg = SQLException.Message;
                result.errMsg = "数据库链接操作异常";
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), e);
                result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.OtherErrorCode);
                result.errMsg = ((int)ErrorCode.OtherErrorCode).ToString();
                result.sErrCodeMsg = e.Message;
            }
            finally
            {
                sReturn = JsonHelp.ToString(result);
            }
            return sReturn;
        }

        /// <summary>
        /// 库存类（库存查询）
        /// </summary>
        /// <param name="dejson"></param>
        /// <returns></returns>
        public string SelectStock(string dejson)
        {
            // Takes selStockParam, like SelectSupStockSum, and delegates to IStock.SelectStock
            // with no field checks.
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "失败";
            string sReturn = string.Empty;
            try
            {
                // The log label marks this as the real-time stock query, although
                // IStock.SelectStock, not SelectShiShiStock, is called.
                Log.WriteDebug("实时库存查询json:" + dejson);
                ///解析json
                selStockParam selparam = JsonHelp.ToObject<selStockParam>(dejson);
                result = this.GetInstance().SelectStock(selparam);
            }
            catch (SqlException SQLException)
            {
                Log.WriteLog(typeof(BLStock), SQLException);
                result.sErrCode = ((int)ErrorCode.SERVERERROR).ToString();
                result.sErrCodeMsg = SQLException.Message;
                result.errMsg = "数据库链接操作异常";
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(BLStock), e);
                result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.OtherErrorCode);
                result.errMsg = ((int)ErrorCode.OtherErrorCode).ToString();
                result.sErrCodeMsg = e.Message;
            }
            finally
            {
                sReturn = JsonHelp.ToString(result);
            }
            return sReturn;
        }

        /// <summary>
        /// （商品库存汇总）
        /// </summary>
        /// <param name="dejson"></param>
        /// <returns></returns>
        public string SelectStockSum(string dejson)
        {
            // Stock summary by product. It parses selStockParam and returns the IStock Result
            // unchanged.
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "失败";
            string sReturn = string.Empty;
            try
            {
                Log.WriteDebug("商品库存汇总json:" + dejson);
                ///解析json
                selStockParam selparam = JsonHelp.ToObject<selStockParam>(dejson);
                // The preset failure Result is kept only if this call throws. Otherwise IStock's
                // Result is the reply.
                result = this.GetInstance().SelectStockSum(selparam);
            }
            catch (SqlException SQLException)
            {
                Log.WriteLog(typeof(BLStock), SQLException);
                result.sErrCode = ((int)ErrorCode.SERVERERROR).ToString();
                result.sErrCodeMsg = SQLException.Message;
                result.errMsg = "数据库链接操作异常";
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(BLStock), e);
                result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.OtherErrorCode);
                result.errMsg = ((int)ErrorCode.OtherErrorCode).ToString();
                result.sErrCodeMsg = e.Message;
            }
            finally
            {
                sReturn = JsonHelp.ToString(result);
            }
            return sReturn;
        }

        /// <summary>
        /// 实时库存查询
        /// </summary>
        /// <param name="dejson"></param>
        /// <returns></returns>
        public string SelShiShiStockList(string dejson)
        {
            // Parses ssStockParam, the type also used by SelStockList, and does not log the
            // incoming JSON.
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "失败";
            string sReturn = string.Empty;
            try
            {
                ///解析json
                ssStockParam selparam = JsonHelp.ToObject<ssStockParam>(dejson);
                // No validation or rewriting here. What IStock.SelShiShiStockList returns is what
                // the client gets.
                result = this.GetInstance().SelShiShiStockList(selparam);
            }
            catch (SqlException SQLException)
            {
                Log.WriteLog(typeof(BLStock), SQLException);
                result.sErrCode = ((int)ErrorCode.SERVERERROR).ToString();
                result.sErrCodeMsg = SQLException.Message;
                result.errMsg = "数据库链接操作异常";
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(BLStock), e);
                result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.OtherErrorCode);
                result.errMsg = ((int)ErrorCode.OtherErrorCode).ToString();
                result.sErrCodeMsg = e.Message;
            }
            finally
            {
                sReturn = JsonHelp.ToString(result);
            }
            return sReturn;
        }

        /// <summary>
        /// 库存查询
        /// </summary>
        /// <param name="dejson"></param>
        /// <returns></returns>
        public string SelStockList(string dejson)
        {
            // Shares ssStockParam with SelShiShiStockList but calls a different IStock method.
            // Changing that parameter type affects both entry points.
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "失败";
            string sReturn = string.Empty;
            try
            {
                ///解析json
                ssStockParam selparam = JsonHelp.ToObject<ssStockParam>(dejson);
                // Delegates directly. Any empty-result handling is left to IStock, unlike
                // SelectQtcrkDetail, which builds its own Result.
                result = this.GetInstance().SelStockList(selparam);
            }
            catch (SqlException SQLException)
            {
                Log.WriteLog(typeof(BLStock), SQLException);
                result.sErrCode = ((int)ErrorCode.SERVERERROR).ToString();
                result.sErrCodeMsg = SQLException.Message;
                result.errMsg = "数据库链接操作异常";
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(BLStock), e);
                result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.OtherErrorCode);
                result.errMsg = ((int)ErrorCode.OtherErrorCode).ToString();
                result.sErrCodeMsg = e.Message;
            }
            finally
            {
                sReturn = JsonHelp.ToString(result);
            }
            return sReturn;
        }

        /// <summary>
        /// 批次接口
        /// </summary>
        /// <param name="dejson"></param>
        /// <returns></returns>
        public string GetBatch(string dejson)
        {
            // Batch lookup. Parses batchParam and passes it to IStock.GetBatch without checks and
            // without logging the input.
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "失败";
            string sReturn = string.Empty;
            try
            {
                ///解析json
                batchParam selparam = JsonHelp.ToObject<batchParam>(dejson);
                // A null batchParam is passed through to IStock as is. Only exceptions are
                // translated here.
                result = this.GetInstance().GetBatch(selparam);
            }
            catch (SqlException SQLException)
            {
                Log.WriteLog(typeof(BLStock), SQLException);
                result.sErrCode = ((int)ErrorCode.SERVERERROR).ToString();
                result.sErrCodeMsg = SQLException.Message;
                result.errMsg = "数据库链接操作异常";
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(BLStock), e);
                result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.OtherErrorCode);
                result.errMsg = ((int)ErrorCode.OtherErrorCode).ToString();
                result.sErrCodeMsg = e.Message;
            }
            finally
            {
                sReturn = JsonHelp.ToString(result);
            }
            return sReturn;
        }


        #region 2016-10-25成本变更明细查询
        /// <summary>
        /// 成本变更单查询明细表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SelectCostChangesDetail(string param)
        {
            // Detail lookup for cost change documents. Like the other detail queries, it needs a
            // non-blank sheetNo.
            Result result = new Result();
            result.bResult = false;
            string sReturn = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLStock), "成本变更单查询明细表 明细:" + param);
                PosOrderParam selparam = JsonHelp.ToObject<PosOrderParam>(param);
                // The blank check comes before GetInstance, so a rejected request never resolves
                // IStock.
                if (string.IsNullOrWhiteSpace(selparam.sheetNo))
                {
                    result.errMsg = "单号 不能为空！";
                    return JsonHelp.ToString(result);
                }

                // On success the IStock Result is returned unchanged.
                result = this.GetInstance().SelectCostChangesDetail(selparam);
            }
            catch (SqlException SQLException)
            {
                Log.WriteLog(typeof(BLStock), SQLException);
                result.sErrCode = ((int)ErrorCode.SERVERERROR).ToString();
                result.sErrCodeMsg = SQLException.Message;
                result.errMsg = "数据库链接操作异常";
            }
            catch (Exception e)//其他异常
            {
                Log.WriteLog(typeof(BLStock), e);
                result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.OtherErrorCode);
                result.errMsg = ((int)ErrorCode.OtherErrorCode).ToString();
                result.sErrCodeMsg = e.Message;
            }
            finally
            {
                sReturn = JsonHelp.ToString(result);
            }
            return sReturn;
        }

        /// <summary>
        /// 成本变更单查询主表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SelectCostChangesMaster(string param)
        {
            // Master query for cost change documents. It uses the same date range normalization as
            // the transfer and price adjustment masters.
            Result result = new Result();
            result.bResult = false;
            string sReturn = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLStock), "成本变更单查询主表:" + param);
                PosOrderParam selparam = JsonHelp.ToObject<PosOrderParam>(param);

                // When only beginDate is set, just the start gets its midnight suffix. When both
                // are set and valid, the end also gets 23:59:59.
                if (!string.IsNullOrEmpty(selparam.beginDate))//开始时间
                {
                    if (!string.IsNullOrEmpty(selparam.endDate))//结束时间不为空，就要比较，否则，不比较
                    {
                        if (Convert.ToDateTime(selparam.beginDate.Trim()) > Convert.ToDateTime(selparam.endDate.Trim()))//开始时间大于结束时间
                        {
                            result.errMsg = "查询时间不合法，开始时间大于结束时间!";
                            return JsonHelp.ToString(result);
                        }
                        else
                            selparam.endDate = selparam.endDate.Trim() + " 23:59:59";
                    }

                    selparam.beginDate = selparam.beginDate.Trim() + " 00:00:00";
                }

                // Receives selparam with whichever date strings were rewritten above.
                result = this.GetInstance().SelectCostChangesMaster(selparam);
            }
            catch (SqlException SQLException)
            {
                Log.WriteLog(typeof(BLStock), SQLException);
                result.sErrCode = ((int)ErrorCode.SERVERERROR).ToString();
                result.sErrCodeMsg = SQLException.Message;
                result.errMsg = "数据库链接操作异常";
            }
            catch (Exception e)//其他异常
            {
                Log.WriteLog(typeof(BLStock), e);
                result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.OtherErrorCode);
                result.errMsg = ((int)ErrorCode.OtherErrorCode).ToString();
                result.sErrCodeMsg = e.Message;
            }
            finally
            {
                sReturn = JsonHelp.ToString(result);
            }
            return sReturn;
        }
        #endregion

        /// <summary>
        /// 查询入库单
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SelectRuKu(string param)
        {
            // Receipt document query. Unlike the master queries, it does no date normalization,
            // and unlike the detail queries it does not require a sheetNo. The parsed
            // PosOrderParam goes to IStock as is.
            Result result = new Result();
            result.bResult = false;
            string sReturn = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLStock), "查询入库批次:" + param);
                PosOrderParam selparam = JsonHelp.ToObject<PosOrderParam>(param);

                // Date strings reach IStock without the start-of-day or end-of-day suffixes the
                // master queries add.
                result = this.GetInstance().SelectRuKu(selparam);
            }
            catch (SqlException SQLException)
            {
                Log.WriteLog(typeof(BLStock), SQLException);
                result.sErrCode = ((int)ErrorCode.SERVERERROR).ToString();
                result.sErrCodeMsg = SQLException.Message;
                result.errMsg = "数据库链接操作异常";
            }
            catch (Exception e)//其他异常
            {
                Log.WriteLog(typeof(BLStock), e);
                result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.OtherErrorCode);
                result.errMsg = ((int)ErrorCode.OtherErrorCode).ToString();
                result.sErrCodeMsg = e.Message;
            }
            finally
            {
                sReturn = JsonHelp.ToString(result);
            }
            return sReturn;
        }

        #region 前台快速盘点单查询

        /// <summary>
        /// 前台快速盘点单查询主表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SelectPCMaster(string param)
        {
            // Master query for front-desk quick stocktake documents. It follows the same begin/end
            // rule but writes the bounds with milliseconds.
            Result result = new Result();
            result.bResult = false;
            string sReturn = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLStock), "前台快速盘点单查询主表:" + param);
                PosOrderParam selparam = JsonHelp.ToObject<PosOrderParam>(param);

                // As in the other masters, nothing is rewritten unless beginDate is present.
                if (!string.IsNullOrEmpty(selparam.beginDate))//开始时间
                {
                    if (!string.IsNullOrEmpty(selparam.endDate))//结束时间不为空，就要比较，否则，不比较
                    {
                        // A start later than the end is rejected. Equal days pass because the
                        // comparison is strict.
                        if (Convert.ToDateTime(selparam.beginDate.Trim()) > Convert.ToDateTime(selparam.endDate.Trim()))//开始时间大于结束时间
                        {
                            result.errMsg = "查询时间不合法，开始时间大于结束时间!";
                            return JsonHelp.ToString(result);
                        }
                        else
                            selparam.endDate = selparam.endDate.Trim() + " 23:59:59.996";
                    }

                    // Both bounds here carry a millisecond part (.000 for the start, .996 for the
                    // end), unlike the other masters, which stop at seconds.
                    selparam.beginDate = selparam.beginDate.Trim() + " 00:00:00.000";
                }

                result = this.GetInstance().SelectPCMaster(selparam);
            }
            catch (SqlException SQLException)
            {
                Log.WriteLog(typeof(BLStock), SQLException);
                result.sErrCode = ((int)ErrorCode.SERVERERROR).ToString();
                result.sErrCodeMsg = SQLException.Message;
                result.errMsg = "数据库链接操作异常";
            }
            catch (Exception e)//其他异常
            {
                Log.WriteLog(typeof(BLStock), e);
                result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.OtherErrorCode);
                result.errMsg = ((int)ErrorCode.OtherErrorCode).ToString();
                result.sErrCodeMsg = e.Message;
            }
            finally
            {
                sReturn = JsonHelp.ToString(result);
            }
            return sReturn;
        }


        /// <summary>
        /// 前台快速盘点单查询子表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SelectPCDetail(string param)
        {
            // Detail lookup for quick stocktake documents. Unlike the other detail queries, it
            // does not check sheetNo before delegating.
            Result result = new Result();
            result.bResult = false;
            string sReturn = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLStock), "前台快速盘点单查询主表:" + param);
                PosOrderParam selparam = JsonHelp.ToObject<PosOrderParam>(param);

                // The parsed PosOrderParam is passed on unchanged, including a blank or missing
                // sheet number.
                result = this.GetInstance().SelectPCDetail(selparam);
            }
            catch (SqlException SQLException)
            {
                Log.WriteLog(typeof(BLStock), SQLException);
                result.sErrCode = ((int)ErrorCode.SERVERERROR).ToString();
                result.sErrCodeMsg = SQLException.Message;
                result.errMsg = "数据库链接操作异常";
            }
            catch (Exception e)//其他异常
            {
                Log.WriteLog(typeof(BLStock), e);
                result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.OtherErrorCode);
                result.errMsg = ((int)ErrorCode.OtherErrorCode).ToString();
                result.sErrCodeMsg = e.Message;
            }
            finally
            {
                sReturn = JsonHelp.ToString(result);
            }
            return sReturn;
        }

        #endregion

        /// <summary>
        /// 取得接口实例
        /// </summary>
        /// <returns></returns>
        private IStock GetInstance()
        {
            // BizCommand.Create is called on every invocation and nothing is cached here. The `as`
            // cast yields null instead of throwing when the created object is not an IStock. The
            // caller's next method call then throws a NullReferenceException, which each public
            // method reports through its general catch as OtherErrorCode.
            return BizCommand.Create("BizStock") as IStock;
        }
    }
}
