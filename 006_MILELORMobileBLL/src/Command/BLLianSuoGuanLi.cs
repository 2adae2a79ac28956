/*
 * Validates and normalizes JSON query requests from a mobile client for distribution documents:
 * requisitions, outbound and inbound deliveries, direct deliveries, returns and return requests.
 * Each request is forwarded to the matching method of an interface that GetInstance resolves by
 * name. Every public method has the same shape: it creates a failing Result, deserializes the
 * input, rejects bad input with a message, otherwise calls the interface, and serializes the
 * Result to a JSON string. Master queries widen an optional date range to whole days, and detail
 * queries require a sheet number. The list-based price queries require documents that each name a
 * branch and carry detail rows. Any exception is turned into a Result with the generic exception
 * code and the exception's message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MILELOR.Mobile.Model;
using MILELOR.Utility;

namespace MILELOR.Mobile.BLL.Command
{
    public class BLLianSuoGuanLi
    {
        #region 配送管理 select
        /// <summary>
        /// 要货申请查询价格
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SelectBnMasterAndDetail(string param)
        {
            // Starts as a failure, so early returns and caught exceptions report bResult false.
            // Only a Result returned by the interface can carry success.
            Result dbResult = new Result();
            dbResult.bResult = false;
            string jsonRes = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLPosOrderInfo), "1、要货申请查询价格 = " + param);
                //解析条形码包，还原json/自动做验空处理
                MILELOR.Mobile.Model.PosUpDataParam pdData = JsonHelp.ToObject<MILELOR.Mobile.Model.PosUpDataParam>(param);
                // A null here means the text could not be read as a PosUpDataParam. Its updata
                // field is itself JSON text, which is parsed a second time below.
                if (pdData == null)
                {
                    Log.WriteDebug(typeof(BLPosOrderInfo), "pdData为空！！");
                    dbResult.errMsg = "要货申请传入数据为空";
                    return JsonHelp.ToString(dbResult);
                }
                Log.WriteDebug(typeof(BLPosOrderInfo), "2、要货申请1:" + pdData.updata);
                // This empty list is replaced straight away by the deserialized value, which may
                // be null.
                List<bnUpdata> Lbn = new List<bnUpdata>();
                // If updata does not deserialize to a list, the request is rejected with a
                // validation message.
                Lbn = MILELOR.Utility.JsonHelp.ToObject<List<bnUpdata>>(pdData.updata);
                if (Lbn == null)
                {
                    dbResult.errMsg = "要货申请传入数据为空";
                    return JsonHelp.ToString(dbResult);
                }

                // Stops at the first document that fails a check, so the message describes only
                // that one. An empty list passes through the loop untouched and is still sent to
                // the interface.
                foreach (bnUpdata bn in Lbn)
                {
                    // A branch_no that is only whitespace is treated as missing, the same as null
                    // or empty.
                    if (string.IsNullOrWhiteSpace(bn.master.branch_no))
                    {
                        dbResult.errMsg = "目标机构为空，请上传目标机构!";
                        return JsonHelp.ToString(dbResult);
                    }
                    // A null detail list and an empty one are rejected with the same message.
                    if (bn.detail == null || bn.detail.Count <= 0)
                    {
                        dbResult.errMsg = "要货申请单 与其关联的子表数据为空!";
                        return JsonHelp.ToString(dbResult);
                    }
                }
                // The interface's Result replaces the default failing Result entirely, including
                // bResult and any messages.
                dbResult = GetInstance().SelectBnMasterAndDetail(Lbn);
            }
            catch (Exception exp)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), exp);
                // On any exception the Result carries the generic exception code, the enum name as
                // errMsg, and the exception's message in sErrCodeMsg.
                dbResult.sErrCode = UtilityHandler.ToStringEx(ErrorCode.Exception);
                dbResult.errMsg = ErrorCode.Exception.ToString();
                dbResult.sErrCodeMsg = exp.Message;
            }
            finally
            {
                // This also runs on the early returns, but there the returned string has already
                // been computed from the same Result. So the value assigned here is what the
                // method returns only on the normal path and the catch path.
                jsonRes = JsonHelp.ToString(dbResult);
            }
            return jsonRes;
        }

        /// <summary>
        /// Queries requisition master records for an optional date window. The request is read as a
        /// PosOrderParam, and any filters other than the dates are passed through unchanged.
        /// </summary>
        public string SelectBnMaster(string param)
        {
            Result dbResult = new Result();
            dbResult.bResult = false;
            string jsonRes = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLPosOrderInfo), "要货申请  主表:" + param);
                //解析条形码包，还原json/自动做验空处理
                PosOrderParam req = JsonHelp.ToObject<PosOrderParam>(param);
                // The two dates are compared as calendar values before any time suffix is added,
                // so equal dates pass the strict test. The end date is widened only when a begin
                // date is also given. An end date on its own reaches the interface unchanged.
                if (!string.IsNullOrEmpty(req.beginDate))
                {
                    if (!string.IsNullOrEmpty(req.endDate))
                    {
                        // Convert.ToDateTime throws on text it cannot parse. The catch below then
                        // turns that into the generic exception Result rather than a validation
                        // message.
                        if (Convert.ToDateTime(req.beginDate.Trim()) > Convert.ToDateTime(req.endDate.Trim()))
                        {
                            dbResult.errMsg = "查询时间不合法，开始时间大于结束时间!";
                            return JsonHelp.ToString(dbResult);
                        }
                        // For example, a begin of day D and an end of day D become "D 00:00:00"
                        // and "D 23:59:59", so a one-day query covers that whole day.
                        req.endDate = req.endDate.Trim() + " 23:59:59";
                    }
                    req.beginDate = req.beginDate.Trim() + " 00:00:00";
                }
                // The request goes on with its date fields rewritten in place.
                dbResult = GetInstance().SelectBnMaster(req);
            }
            catch (Exception exp)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), exp);
                dbResult.sErrCode = UtilityHandler.ToStringEx(ErrorCode.Exception);
                dbResult.errMsg = ErrorCode.Exception.ToString();
                dbResult.sErrCodeMsg = exp.Message;
            }
            finally
            {
                jsonRes = JsonHelp.ToString(dbResult);
            }
            return jsonRes;
        }

        /// <summary>
        /// Fetches the detail rows of one requisition sheet. A sheetNo that is null, empty or only
        /// whitespace is rejected; any other value is passed on as given, without trimming.
        /// </summary>
        public string SelectBnDetail(string param)
        {
            Result dbResult = new Result();
            dbResult.bResult = false;
            string jsonRes = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLPosOrderInfo), "要货申请  明细:" + param);
                //解析条形码包，还原json/自动做验空处理
                PosOrderParam req = JsonHelp.ToObject<PosOrderParam>(param);
                if (string.IsNullOrWhiteSpace(req.sheetNo))
                {
                    dbResult.errMsg = "要货申请单号为空!";
                    return JsonHelp.ToString(dbResult);
                }
                dbResult = GetInstance().SelectBnDetail(req);
            }
            catch (Exception exp)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), exp);
                dbResult.sErrCode = UtilityHandler.ToStringEx(ErrorCode.Exception);
                dbResult.errMsg = ErrorCode.Exception.ToString();
                dbResult.sErrCodeMsg = exp.Message;
            }
            finally
            {
                jsonRes = JsonHelp.ToString(dbResult);
            }
            return jsonRes;
        }

        /// <summary>
        /// Fetches the detail rows of one outbound delivery sheet, with the same sheet-number rule
        /// as SelectBnDetail.
        /// </summary>
        public string SelectMoDetail(string param)
        {
            Result dbResult = new Result();
            dbResult.bResult = false;
            string jsonRes = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLPosOrderInfo), "配送出库  明细:" + param);
                //解析条形码包，还原json/自动做验空处理
                PosOrderParam req = JsonHelp.ToObject<PosOrderParam>(param);
                if (string.IsNullOrWhiteSpace(req.sheetNo))
                {
                    dbResult.errMsg = "配送出库单号为空!";
                    return JsonHelp.ToString(dbResult);
                }
                dbResult = GetInstance().SelectMoDetail(req);
            }
            catch (Exception exp)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), exp);
                dbResult.sErrCode = UtilityHandler.ToStringEx(ErrorCode.Exception);
                dbResult.errMsg = ErrorCode.Exception.ToString();
                dbResult.sErrCodeMsg = exp.Message;
            }
            finally
            {
                jsonRes = JsonHelp.ToString(dbResult);
            }
            return jsonRes;
        }

        /// <summary>
        /// Queries outbound delivery masters. It uses the same date-window rules as SelectBnMaster:
        /// a strict begin-after-end rejection, end widened only alongside a begin date, and
        /// whole-day suffixes.
        /// </summary>
        public string SelectMoMaster(string param)
        {
            Result dbResult = new Result();
            dbResult.bResult = false;
            string jsonRes = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLPosOrderInfo), "配送出库  主表:" + param);
                //解析条形码包，还原json/自动做验空处理
                PosOrderParam req = JsonHelp.ToObject<PosOrderParam>(param);
                if (!string.IsNullOrEmpty(req.beginDate))
                {
                    if (!string.IsNullOrEmpty(req.endDate))
                    {
                        if (Convert.ToDateTime(req.beginDate.Trim()) > Convert.ToDateTime(req.endDate.Trim()))
                        {
                            dbResult.errMsg = "查询时间不合法，开始时间大于结束时间!";
                            return JsonHelp.ToString(dbResult);
                        }
                        req.endDate = req.endDate.Trim() + " 23:59:59";
                    }
                    // The begin date is widened whether or not an end date was supplied.
                    req.beginDate = req.beginDate.Trim() + " 00:00:00";
                }
                dbResult = GetInstance().SelectMoMaster(req);
            }
            catch (Exception exp)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), exp);
                dbResult.sErrCode = UtilityHandler.ToStringEx(ErrorCode.Exception);
                dbResult.errMsg = ErrorCode.Exception.ToString();
                dbResult.sErrCodeMsg = exp.Message;
            }
            finally
            {
                jsonRes = JsonHelp.ToString(dbResult);
            }
            return jsonRes;
        }

        /// <summary>
        /// Prices a list of outbound delivery documents. The outer request wraps the list as JSON
        /// text in updata, so the input is parsed in two stages.
        /// </summary>
        public string SelectMoMasterAndDetail(string param)
        {
            Result dbResult = new Result();
            dbResult.bResult = false;
            string jsonRes = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLPosOrderInfo), "查询配送价格 = " + param);
                //解析条形码包，还原json/自动做验空处理
                MILELOR.Mobile.Model.PosUpDataParam pdData = JsonHelp.ToObject<MILELOR.Mobile.Model.PosUpDataParam>(param);
                if (pdData == null)
                {
                    Log.WriteDebug(typeof(BLPosOrderInfo), "pdData为空！！");
                    dbResult.errMsg = "传入数据为空";
                    return JsonHelp.ToString(dbResult);
                }

                Log.WriteDebug(typeof(BLPosOrderInfo), "2、配送出库价格1:" + pdData.updata);
                List<moUpdata> LiuMo = new List<moUpdata>();
                LiuMo = MILELOR.Utility.JsonHelp.ToObject<List<moUpdata>>(pdData.updata);
                // Unlike the requisition path, an empty list is rejected here as well as an
                // undeserializable one, with a message instead of failing in the loop.
                if (LiuMo == null || LiuMo.Count <= 0)
                {
                    dbResult.errMsg = "配送出库传入数据为空";
                    return JsonHelp.ToString(dbResult);
                }
                // The logged value is the number of documents, not the number of detail rows.
                Log.WriteDebug(typeof(BLLianSuoGuanLi), "数据量：" + LiuMo.Count());
                // Each document must name a target branch and carry at least one detail row. The
                // first failure ends the request with its own message.
                foreach (moUpdata liuMo in LiuMo)
                {
                    if (string.IsNullOrWhiteSpace(liuMo.master.branch_no))
                    {
                        dbResult.errMsg = "目标机构为空，请上传目标机构!";
                        return JsonHelp.ToString(dbResult);
                    }
                    if (liuMo.detail == null || liuMo.detail.Count <= 0)
                    {
                        dbResult.errMsg = "配送出库单 与其关联的子表数据为空!";
                        return JsonHelp.ToString(dbResult);
                    }
                }
                // Reached only when the list is non-empty and every document passed the loop.
                dbResult = GetInstance().SelectMoMasterAndDetail(LiuMo);
            }
            catch (Exception exp)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), exp);
                dbResult.sErrCode = UtilityHandler.ToStringEx(ErrorCode.Exception);
                dbResult.errMsg = ErrorCode.Exception.ToString();
                dbResult.sErrCodeMsg = exp.Message;
            }
            finally
            {
                jsonRes = JsonHelp.ToString(dbResult);
            }
            return jsonRes;
        }

        /// <summary>
        /// Fetches the detail rows of one inbound delivery sheet. Unlike the other detail queries,
        /// it logs the raw request at info level.
        /// </summary>
        public string SelectMiDetail(string param)
        {
            Result dbResult = new Result();
            dbResult.bResult = false;
            string jsonRes = string.Empty;
            try
            {
                Log.WriteInfo(typeof(BLPosOrderInfo), "配送入库明细:" + param);
                //解析条形码包，还原json/自动做验空处理
                PosOrderParam req = JsonHelp.ToObject<PosOrderParam>(param);
                // Same sheet-number rule as the other detail queries: blank or whitespace is
                // rejected, and the value is otherwise passed on untrimmed.
                if (string.IsNullOrWhiteSpace(req.sheetNo))
                {
                    dbResult.errMsg = "配送入库单号为空!";
                    return JsonHelp.ToString(dbResult);
                }
                dbResult = GetInstance().SelectMiDetail(req);
            }
            catch (Exception exp)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), exp);
                dbResult.sErrCode = UtilityHandler.ToStringEx(ErrorCode.Exception);
                dbResult.errMsg = ErrorCode.Exception.ToString();
                dbResult.sErrCodeMsg = exp.Message;
            }
            finally
            {
                jsonRes = JsonHelp.ToString(dbResult);
            }
            return jsonRes;
        }
        /// <summary>
        /// Queries inbound delivery masters with the same date-window normalization as
        /// SelectBnMaster, and logs the request at info level.
        /// </summary>
        public string SelectMiMaster(string param)
        {
            Result dbResult = new Result();
            dbResult.bResult = false;
            string jsonRes = string.Empty;
            try
            {
                Log.WriteInfo(typeof(BLPosOrderInfo), "配送入库  主表:" + param);
                //解析条形码包，还原json/自动做验空处理
                PosOrderParam req = JsonHelp.ToObject<PosOrderParam>(param);
                if (!string.IsNullOrEmpty(req.beginDate))
                {
                    if (!string.IsNullOrEmpty(req.endDate))
                    {
                        if (Convert.ToDateTime(req.beginDate.Trim()) > Convert.ToDateTime(req.endDate.Trim()))
                        {
                            dbResult.errMsg = "查询时间不合法，开始时间大于结束时间!";
                            return JsonHelp.ToString(dbResult);
                        }
                        req.endDate = req.endDate.Trim() + " 23:59:59";
                    }
                    req.beginDate = req.beginDate.Trim() + " 00:00:00";
                }
                dbResult = GetInstance().SelectMiMaster(req);
            }
            catch (Exception exp)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), exp);
                dbResult.sErrCode = UtilityHandler.ToStringEx(ErrorCode.Exception);
                dbResult.errMsg = ErrorCode.Exception.ToString();
                dbResult.sErrCodeMsg = exp.Message;
            }
            finally
            {
                jsonRes = JsonHelp.ToString(dbResult);
                // Logs the serialized response on every path through this method, including the
                // catch path and the early return for a reversed date range.
                Log.WriteDebug("finally:" + jsonRes);
            }
            return jsonRes;
        }

        /// <summary>
        /// 直配明细
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SelectIcDetail(string param)
        {
            // Fetches the detail rows of one direct-delivery sheet. Only a blank sheetNo is
            // rejected before the request is forwarded.
            Result dbResult = new Result();
            dbResult.bResult = false;
            string jsonRes = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLPosOrderInfo), "直配单  明细:" + param);
                //解析条形码包，还原json/自动做验空处理
                PosOrderParam req = JsonHelp.ToObject<PosOrderParam>(param);
                if (string.IsNullOrWhiteSpace(req.sheetNo))
                {
                    dbResult.errMsg = "直配单单号为空!";
                    return JsonHelp.ToString(dbResult);
                }
                dbResult = GetInstance().SelectIcDetail(req);
            }
            catch (Exception exp)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), exp);
                dbResult.sErrCode = UtilityHandler.ToStringEx(ErrorCode.Exception);
                dbResult.errMsg = ErrorCode.Exception.ToString();
                dbResult.sErrCodeMsg = exp.Message;
            }
            finally
            {
                jsonRes = JsonHelp.ToString(dbResult);
            }
            return jsonRes;
        }

        /// <summary>
        /// Queries direct-delivery masters with the same date-window normalization as
        /// SelectBnMaster.
        /// </summary>
        public string SelectIcMaster(string param)
        {
            Result dbResult = new Result();
            dbResult.bResult = false;
            string jsonRes = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLPosOrderInfo), "直配单  主表:" + param);
                //解析条形码包，还原json/自动做验空处理
                PosOrderParam req = JsonHelp.ToObject<PosOrderParam>(param);
                // With no begin date, neither date is touched, and both reach the interface
                // exactly as sent.
                if (!string.IsNullOrEmpty(req.beginDate))
                {
                    if (!string.IsNullOrEmpty(req.endDate))
                    {
                        if (Convert.ToDateTime(req.beginDate.Trim()) > Convert.ToDateTime(req.endDate.Trim()))
                        {
                            dbResult.errMsg = "查询时间不合法，开始时间大于结束时间!";
                            return JsonHelp.ToString(dbResult);
                        }
                        req.endDate = req.endDate.Trim() + " 23:59:59";
                    }
                    req.beginDate = req.beginDate.Trim() + " 00:00:00";
                }
                dbResult = GetInstance().SelectIcMaster(req);
            }
            catch (Exception exp)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), exp);
                dbResult.sErrCode = UtilityHandler.ToStringEx(ErrorCode.Exception);
                dbResult.errMsg = ErrorCode.Exception.ToString();
                dbResult.sErrCodeMsg = exp.Message;
            }
            finally
            {
                jsonRes = JsonHelp.ToString(dbResult);
            }
            return jsonRes;
        }
        /// <summary>
        /// Fetches the detail rows of one return-to-warehouse sheet, with the same sheet-number
        /// rule as the other detail queries.
        /// </summary>
        public string SelectTQDetail(string param)
        {
            Result dbResult = new Result();
            dbResult.bResult = false;
            string jsonRes = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLPosOrderInfo), "退仓单  明细:" + param);
                //解析条形码包，还原json/自动做验空处理
                PosOrderParam req = JsonHelp.ToObject<PosOrderParam>(param);
                if (string.IsNullOrWhiteSpace(req.sheetNo))
                {
                    dbResult.errMsg = "退仓单单号为空!";
                    return JsonHelp.ToString(dbResult);
                }
                dbResult = GetInstance().SelectTQDetail(req);
            }
            catch (Exception exp)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), exp);
                dbResult.sErrCode = UtilityHandler.ToStringEx(ErrorCode.Exception);
                dbResult.errMsg = ErrorCode.Exception.ToString();
                dbResult.sErrCodeMsg = exp.Message;
            }
            finally
            {
                jsonRes = JsonHelp.ToString(dbResult);
            }
            return jsonRes;
        }

        /// <summary>
        /// Queries return-to-warehouse masters with the same date-window normalization as
        /// SelectBnMaster.
        /// </summary>
        public string SelectTQMaster(string param)
        {
            Result dbResult = new Result();
            dbResult.bResult = false;
            string jsonRes = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLPosOrderInfo), "退仓单  主表:" + param);
                //解析条形码包，还原json/自动做验空处理
                PosOrderParam req = JsonHelp.ToObject<PosOrderParam>(param);
                if (!string.IsNullOrEmpty(req.beginDate))
                {
                    if (!string.IsNullOrEmpty(req.endDate))
                    {
                        if (Convert.ToDateTime(req.beginDate.Trim()) > Convert.ToDateTime(req.endDate.Trim()))
                        {
                            dbResult.errMsg = "查询时间不合法，开始时间大于结束时间!";
                            return JsonHelp.ToString(dbResult);
                        }
                        req.endDate = req.endDate.Trim() + " 23:59:59";
                    }
                    req.beginDate = req.beginDate.Trim() + " 00:00:00";
                }
                dbResult = GetInstance().SelectTQMaster(req);
            }
            catch (Exception exp)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), exp);
                dbResult.sErrCode = UtilityHandler.ToStringEx(ErrorCode.Exception);
                dbResult.errMsg = ErrorCode.Exception.ToString();
                dbResult.sErrCodeMsg = exp.Message;
            }
            finally
            {
                jsonRes = JsonHelp.ToString(dbResult);
            }
            return jsonRes;
        }
        /// <summary>
        /// Fetches the detail rows of one return request sheet, with the same sheet-number rule as
        /// the other detail queries.
        /// </summary>
        public string SelectBTDetail(string param)
        {
            Result dbResult = new Result();
            dbResult.bResult = false;
            string jsonRes = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLPosOrderInfo), "退仓申请单  明细:" + param);
                //解析条形码包，还原json/自动做验空处理
                PosOrderParam req = JsonHelp.ToObject<PosOrderParam>(param);
                if (string.IsNullOrWhiteSpace(req.sheetNo))
                {
                    dbResult.errMsg = "退仓申请单单号为空!";
                    return JsonHelp.ToString(dbResult);
                }
                dbResult = GetInstance().SelectBTDetail(req);
            }
            catch (Exception exp)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), exp);
                dbResult.sErrCode = UtilityHandler.ToStringEx(ErrorCode.Exception);
                dbResult.errMsg = ErrorCode.Exception.ToString();
                dbResult.sErrCodeMsg = exp.Message;
            }
            finally
            {
                jsonRes = JsonHelp.ToString(dbResult);
            }
            return jsonRes;
        }
        /// <summary>
        /// Queries return request masters with the same date-window normalization as
        /// SelectBnMaster.
        /// </summary>
        public string SelectBTMaster(string param)
        {
            Result dbResult = new Result();
            dbResult.bResult = false;
            string jsonRes = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLPosOrderInfo), "退仓申请单  主表:" + param);
                //解析条形码包，还原json/自动做验空处理
                PosOrderParam req = JsonHelp.ToObject<PosOrderParam>(param);
                if (!string.IsNullOrEmpty(req.beginDate))
                {
                    if (!string.IsNullOrEmpty(req.endDate))
                    {
                        if (Convert.ToDateTime(req.beginDate.Trim()) > Convert.ToDateTime(req.endDate.Trim()))
                        {
                            dbResult.errMsg = "查询时间不合法，开始时间大于结束时间!";
                            return JsonHelp.ToString(dbResult);
                        }
                        req.endDate = req.endDate.Trim() + " 23:59:59";
                    }
                    req.beginDate = req.beginDate.Trim() + " 00:00:00";
                }
                dbResult = GetInstance().SelectBTMaster(req);
            }
            catch (Exception exp)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), exp);
                dbResult.sErrCode = UtilityHandler.ToStringEx(ErrorCode.Exception);
                dbResult.errMsg = ErrorCode.Exception.ToString();
                dbResult.sErrCodeMsg = exp.Message;
            }
            finally
            {
                jsonRes = JsonHelp.ToString(dbResult);
            }
            return jsonRes;
        }

        /// <summary>
        /// Reads the whole request as an itemPriceParam and forwards it to GetInfoMaxPrice. It does
        /// not check any of its fields, so only text that cannot be parsed into an object is
        /// rejected here.
        /// </summary>
        public string SelectIcPrice(string param)
        {
            Result dbResult = new Result();
            dbResult.bResult = false;
            string jsonRes = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLPosOrderInfo), "1、SelectIcPrice = " + param);
                //解析条形码包，还原json/自动做验空处理
                itemPriceParam PriceData = JsonHelp.ToObject<itemPriceParam>(param);
                if (PriceData == null)
                {
                    Log.WriteDebug(typeof(BLPosOrderInfo), "pdData为空！！");
                    dbResult.bResult = false;
                    dbResult.errMsg = "传入数据为空";
                    return JsonHelp.ToString(dbResult);
                }

                dbResult = GetInstance().GetInfoMaxPrice(PriceData);
            }
            catch (Exception exp)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), exp);
                dbResult.sErrCode = UtilityHandler.ToStringEx(ErrorCode.Exception);
                dbResult.errMsg = ErrorCode.Exception.ToString();
                dbResult.sErrCodeMsg = exp.Message;
            }
            finally
            {
                jsonRes = JsonHelp.ToString(dbResult);
            }
            return jsonRes;
        }

        /// <summary>
        /// 直配单配出查询价格
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SelectZpMasterAndDetail(string param)
        {
            // Prices a list of direct-delivery documents. As in SelectMoMasterAndDetail, the list
            // arrives as JSON text inside updata and is parsed a second time.
            Result dbResult = new Result();
            dbResult.bResult = false;
            string jsonRes = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLPosOrderInfo), "直配单配出价格查询 = " + param);
                //解析条形码包，还原json/自动做验空处理
                PosUpDataParam pdData = JsonHelp.ToObject<PosUpDataParam>(param);
                if (pdData == null)
                {
                    Log.WriteDebug(typeof(BLPosOrderInfo), "pdData为空！！");
                    dbResult.errMsg = "传入数据为空";
                    return JsonHelp.ToString(dbResult);
                }

                Log.WriteDebug(typeof(BLPosOrderInfo), "2、直配单配出价格查询1:" + pdData.updata);
                List<icUpdata> ic = new List<icUpdata>();
                ic = MILELOR.Utility.JsonHelp.ToObject<List<icUpdata>>(pdData.updata);
                // Both a list that could not be parsed and an empty list are rejected before the
                // loop.
                if (ic == null || ic.Count <= 0)
                {
                    dbResult.errMsg = "配送出库传入数据为空";
                    return JsonHelp.ToString(dbResult);
                }
                Log.WriteDebug(typeof(BLLianSuoGuanLi), "数据量：" + ic.Count());
                // Each document needs an outgoing branch (branch_no), an incoming branch
                // (d_branch_no) and at least one detail row. The checks run in that order, so the
                // first missing item sets the message.
                foreach (icUpdata i in ic)
                {
                    if (string.IsNullOrWhiteSpace(i.master.branch_no))
                    {
                        dbResult.errMsg = "配出仓库为空，请传入配出仓库!";
                        return JsonHelp.ToString(dbResult);
                    }
                    if (string.IsNullOrWhiteSpace(i.master.d_branch_no))
                    {
                        dbResult.errMsg = "配入仓库为空，请传入配入仓库!";
                        return JsonHelp.ToString(dbResult);
                    }
                    if (i.detail == null || i.detail.Count <= 0)
                    {
                        dbResult.errMsg = "直配单 与其关联的子表数据为空!";
                        return JsonHelp.ToString(dbResult);
                    }
                }
                // Only a fully validated list reaches the interface.
                dbResult = GetInstance().SelectZpMasterAndDetail(ic);
            }
            catch (Exception exp)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), exp);
                dbResult.sErrCode = UtilityHandler.ToStringEx(ErrorCode.Exception);
                dbResult.errMsg = ErrorCode.Exception.ToString();
                dbResult.sErrCodeMsg = exp.Message;
            }
            finally
            {
                jsonRes = JsonHelp.ToString(dbResult);
            }
            return jsonRes;
        }
        #endregion


        #region 实例化接口
        /// <summary>
        /// 实例化接口层
        /// </summary>
        /// <returns>接口层</returns>
        private ILianSuoGuanLi GetInstance()
        {
            // Resolves the implementation registered under this name through BizCommand and casts
            // it to ILianSuoGuanLi. Every caller invokes this inside its try, so a failed lookup
            // or cast comes back as the generic exception Result.
            return (ILianSuoGuanLi)BizCommand.Create("BizLianSuoGuanLi");
        }
        #endregion
    }
}
