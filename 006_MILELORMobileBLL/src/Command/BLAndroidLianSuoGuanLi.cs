/*
 * Provides string-in, string-out query entry points for the mobile client covering several kinds
 * of distribution documents and their prices. Most public methods follow the same steps:
 * deserialize the JSON parameter with JsonHelp, check the fields they need, pass the typed request
 * to the IAndroidLianSuoGuanLi object from GetInstance, and serialize the returned Result back to
 * JSON. Every method starts from a Result whose bResult is false, so validation failures and
 * exceptions reach the caller as unsuccessful JSON results rather than as thrown exceptions.
 * Database exceptions get error code 2001 and any other exception gets 4004, and both keep the
 * exception message in sErrCodeMsg. The class holds no fields, so the methods share no state and
 * need no call order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MILELOR.Mobile.Model;
using MILELOR.Utility;

namespace MILELOR.Mobile.BLL.Command
{
    /// <summary>
    /// Holds no fields; every method builds its own Result and gets the business object per call
    /// through GetInstance.
    /// </summary>
    public class BLAndroidLianSuoGuanLi
    {

        #region 配送入库
        #region 要货申请---价格 查询
        /// <summary>
        /// 要货申请---价格 查询
        /// </summary>
        /// <param name="param">获取参数</param>
        /// <returns>返回结果集</returns>
        public string SelectBnPrice(string param)
        {
            // bResult starts false and stays false on every validation and exception path, because
            // result is only replaced by the business call at the end of the try block.
            Result result = new Result();
            result.bResult = false;
            string sRet = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLPosOrderInfo), "1、要货申请查询价格 = " + param);

                // The parameter must be a JSON array of requests, each with a master and a detail
                // list. If it deserializes to null, the foreach below throws
                // NullReferenceException, which the general catch reports as 4004. An empty array
                // passes every check and is handed to the business layer as it is.
                List<bnHXUpdata> requestData = JsonHelp.ToObject<List<bnHXUpdata>>(param);
                // Validation stops at the first failing item and returns its message, so nothing
                // is priced unless every item has a non-blank branch_no and at least one detail
                // row; an item with a null master throws and is reported as 4004.
                foreach (bnHXUpdata item in requestData)
                {
                    if (string.IsNullOrWhiteSpace(item.master.branch_no))
                    {
                        result.errMsg = "目标机构为空，请上传目标机构!";
                        // Returning from inside try still runs the finally block, which serializes
                        // result again into sRet, but the caller receives the string already
                        // computed by this return statement.
                        return JsonHelp.ToString(result);
                    }
                    if (item.detail == null || item.detail.Count <= 0)
                    {
                        result.errMsg = "要货申请单 与其关联的子表数据为空!";
                        return JsonHelp.ToString(result);
                    }
                }
                // GetInstance is called on every request, and the Result it returns becomes the
                // response with whatever bResult and messages the business layer set.
                result = GetInstance().SelectBnPrice(requestData);
            }
            catch (System.Data.SqlClient.SqlException sqlEx)
            {
                // The SqlException handler has to stay above the general Exception handler,
                // because C# rejects a catch for a derived exception type placed after a catch for
                // its base type.
                Log.WriteLog(typeof(BLPosOrderInfo), sqlEx);
                result.sErrCode = 2001.ToStringEx();
                // sErrCodeMsg carries the exception's message for
                // diagnosis, while errMsg holds the short text shown to the user.
                result.sErrCodeMsg = sqlEx.Message;
                result.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), ex);
                // errMsg receives the code text itself, so the user sees the numeric code while
                // the exception message goes only to sErrCodeMsg.
                result.sErrCode = 4004.ToStringEx();
                result.errMsg = 4004.ToString();
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                // Serializing in finally means the caller gets a JSON Result after a caught
                // exception as well; an exception thrown by the serialization itself would still
                // escape the method.
                sRet = JsonHelp.ToString(result);
            }
            return sRet;
        }
        #endregion

        /// <summary>
        /// 配送入库---主表
        /// </summary>
        /// <param name="param">获取参数</param>
        /// <returns>返回结果集</returns>
        public string SelectBnMaster(string param)
        {
            Result result = new Result();
            result.bResult = false;
            string sRet = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLPosOrderInfo), "要货申请  主表:" + param);
                // A JSON null leaves requestData null, and the property access below then throws
                // NullReferenceException, reported as 4004.
                PosOrderParam requestData = JsonHelp.ToObject<PosOrderParam>(param);
                // Dates are only adjusted when beginDate is present: an end date sent alone goes
                // on unchanged without a time, and a begin date sent alone gets only its
                // start-of-day suffix.
                if (!string.IsNullOrEmpty(requestData.beginDate))
                {
                    if (!string.IsNullOrEmpty(requestData.endDate))
                    {
                        // Convert.ToDateTime parses with the current culture and throws
                        // FormatException for text it cannot read, which ends up as error 4004.
                        // The test is strict, so equal begin and end values are accepted and cover
                        // that one whole day.
                        if (Convert.ToDateTime(requestData.beginDate.Trim()) > Convert.ToDateTime(requestData.endDate.Trim()))
                        {
                            result.errMsg = "查询时间不合法，开始时间大于结束时间!";
                            return JsonHelp.ToString(result);
                        }

                        // Worked example: a begin value D and an end value E become "D 00:00:00"
                        // and "E 23:59:59", so the range spans both whole days. The order check
                        // above runs on the trimmed values before these suffixes are added.
                        requestData.endDate = requestData.endDate.Trim() + " 23:59:59";
                    }
                    requestData.beginDate = requestData.beginDate.Trim() + " 00:00:00";
                }
                result = GetInstance().SelectBnMaster(requestData);
            }
            catch (System.Data.SqlClient.SqlException sqlEx)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), sqlEx);
                result.sErrCode = 2001.ToStringEx();
                result.sErrCodeMsg = sqlEx.Message;
                result.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), ex);
                result.sErrCode = 4004.ToStringEx();
                result.errMsg = 4004.ToString();
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                sRet = JsonHelp.ToString(result);
            }
            return sRet;
        }
        /// <summary>
        /// 配送入库---明细
        /// </summary>
        /// <param name="param">获取参数</param>
        /// <returns>返回结果集</returns>
        public string SelectBnDetail(string param)
        {
            Result result = new Result();
            result.bResult = false;
            string sRet = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLPosOrderInfo), "要货申请  明细:" + param);
                // Only sheetNo is checked; the other PosOrderParam fields reach the business layer
                // exactly as deserialized.
                PosOrderParam requestData = JsonHelp.ToObject<PosOrderParam>(param);
                // IsNullOrWhiteSpace also rejects a sheet number made only of spaces, not just
                // null or empty text.
                if (string.IsNullOrWhiteSpace(requestData.sheetNo))
                {
                    result.errMsg = "要货申请单号为空!";
                    return JsonHelp.ToString(result);
                }
                result = GetInstance().SelectBnDetail(requestData);
            }
            catch (System.Data.SqlClient.SqlException sqlEx)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), sqlEx);
                result.sErrCode = 2001.ToStringEx();
                result.sErrCodeMsg = sqlEx.Message;
                result.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), ex);
                result.sErrCode = 4004.ToStringEx();
                result.errMsg = 4004.ToString();
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                sRet = JsonHelp.ToString(result);
            }
            return sRet;
        }
        #endregion

        #region 配送出库
        #region 配送出库---明细
        /// <summary>
        /// 配送出库---明细
        /// </summary>
        /// <param name="param">获取参数</param>
        /// <returns>返回结果集</returns>
        public string SelectMoDetail(string param)
        {
            Result result = new Result();
            result.bResult = false;
            string sRet = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLPosOrderInfo), "配送出库  明细:" + param);
                PosOrderParam requestData = JsonHelp.ToObject<PosOrderParam>(param);
                // Same sheet-number guard as SelectBnDetail, with its own message; a JSON null
                // parameter throws on this property access and is reported as 4004.
                if (string.IsNullOrWhiteSpace(requestData.sheetNo))
                {
                    result.errMsg = "配送出库单号为空!";
                    return JsonHelp.ToString(result);
                }
                result = GetInstance().SelectMoDetail(requestData);
            }
            catch (System.Data.SqlClient.SqlException sqlEx)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), sqlEx);
                result.sErrCode = 2001.ToStringEx();
                result.sErrCodeMsg = sqlEx.Message;
                result.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), ex);
                result.sErrCode = 4004.ToStringEx();
                result.errMsg = 4004.ToString();
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                sRet = JsonHelp.ToString(result);
            }
            return sRet;
        }
        #endregion

        /// <summary>
        /// 配送出库---主表
        /// </summary>
        /// <param name="param">获取参数</param>
        /// <returns>返回结果集</returns>
        public string SelectMoMaster(string param)
        {
            Result result = new Result();
            result.bResult = false;
            string sRet = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLPosOrderInfo), "配送出库  主表:" + param);
                PosOrderParam requestData = JsonHelp.ToObject<PosOrderParam>(param);
                // Same date adjustment as SelectBnMaster and SelectIcMaster; the three copies have
                // to be changed together for the range rule to stay consistent.
                if (!string.IsNullOrEmpty(requestData.beginDate))
                {
                    if (!string.IsNullOrEmpty(requestData.endDate))
                    {
                        if (Convert.ToDateTime(requestData.beginDate.Trim()) > Convert.ToDateTime(requestData.endDate.Trim()))
                        {
                            result.errMsg = "查询时间不合法，开始时间大于结束时间!";
                            return JsonHelp.ToString(result);
                        }

                        requestData.endDate = requestData.endDate.Trim() + " 23:59:59";
                    }
                    requestData.beginDate = requestData.beginDate.Trim() + " 00:00:00";
                }
                result = GetInstance().SelectMoMaster(requestData);
            }
            catch (System.Data.SqlClient.SqlException sqlEx)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), sqlEx);
                result.sErrCode = 2001.ToStringEx();
                result.sErrCodeMsg = sqlEx.Message;
                result.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), ex);
                result.sErrCode = 4004.ToStringEx();
                result.errMsg = 4004.ToString();
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                sRet = JsonHelp.ToString(result);
            }
            return sRet;
        }


        #region 查询价格
        #region 配货商 价格 查询
        /// <summary>
        /// 查询 价格
        /// </summary>
        /// <param name="param">获取参数</param>
        /// <returns>返回结果集</returns>
        public string SelectMoPrice(string param)
        {
            Result result = new Result();
            result.bResult = false;
            string sRet = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLPosOrderInfo), "查询配送价格 = " + param);


                // Unlike SelectBnPrice, a null or empty list is rejected before the loop, so a
                // JSON null or an empty array returns the empty-data message instead of raising an
                // exception or going on to the business layer.
                List<moHXUpdata> requestData = JsonHelp.ToObject<List<moHXUpdata>>(param);
                if (requestData == null || requestData.Count <= 0)
                {
                    result.errMsg = "配送出库传入数据为空";
                    return JsonHelp.ToString(result);
                }

                Log.WriteDebug(typeof(BLLianSuoGuanLi), "数据量：" + requestData.Count());

                // As in SelectBnPrice, the first item with a blank branch_no or no detail rows
                // ends the request with its message, and a null master throws and is reported as
                // 4004.
                foreach (moHXUpdata item in requestData)
                {
                    if (string.IsNullOrWhiteSpace(item.master.branch_no))
                    {
                        result.errMsg = "配出仓库为空，请上传配出仓库!";
                        return JsonHelp.ToString(result);
                    }
                    if (item.detail == null || item.detail.Count <= 0)
                    {
                        result.errMsg = "配送出库单 与其关联的子表数据为空!";
                        return JsonHelp.ToString(result);
                    }
                }
                // Reached only when the list is non-empty and every item passed both checks.
                result = GetInstance().SelectMoPrice(requestData);
            }
            catch (System.Data.SqlClient.SqlException sqlEx)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), sqlEx);
                result.sErrCode = 2001.ToStringEx();
                result.sErrCodeMsg = sqlEx.Message;
                result.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), ex);
                result.sErrCode = 4004.ToStringEx();
                result.errMsg = 4004.ToString();
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                sRet = JsonHelp.ToString(result);
            }
            return sRet;

        }
        #endregion
        #endregion

        #endregion


        #region 线上配货
        #region 配送入库---明细
        /// <summary>
        /// 配送入库---明细
        /// </summary>
        /// <param name="param">获取参数</param>
        /// <returns>返回结果集</returns>
        public string SelectMiDetail(string param)
        {
            Result result = new Result();
            result.bResult = false;
            string sRet = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLPosOrderInfo), "配送入库明细:" + param);
            }
            catch (System.Data.SqlClient.SqlException sqlEx)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), sqlEx);
                result.sErrCode = 2001.ToStringEx();
                result.sErrCodeMsg = sqlEx.Message;
                result.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), ex);
                result.sErrCode = 4004.ToStringEx();
                result.errMsg = 4004.ToString();
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                sRet = JsonHelp.ToString(result);
            }
            return sRet;
        }
        #endregion

        /// <summary>
        /// 配送入库---主表
        /// </summary>
        /// <param name="param">获取参数</param>
        /// <returns>返回结果集</returns>
        public string SelectMiMaster(string param)
        {
            Result result = new Result();
            result.bResult = false;
            string sRet = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLPosOrderInfo), "配送入库  主表:" + param);
            }
            catch (System.Data.SqlClient.SqlException sqlEx)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), sqlEx);
                result.sErrCode = 2001.ToStringEx();
                result.sErrCodeMsg = sqlEx.Message;
                result.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), ex);
                result.sErrCode = 4004.ToStringEx();
                result.errMsg = 4004.ToString();
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                sRet = JsonHelp.ToString(result);
                // Besides serializing, this method writes the final JSON response to the debug
                // log.
                Log.WriteDebug("finally:" + sRet);
            }
            return sRet;
        }
        #endregion

        #region 直配单

        #region 直配单---明细

        /// <summary>
        /// 直配单---明细
        /// </summary>
        /// <param name="param">获取参数</param>
        /// <returns>返回结果集</returns>
        public string SelectIcDetail(string param)
        {
            Result result = new Result();
            result.bResult = false;
            string sRet = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLPosOrderInfo), "直配单  明细:" + param);
                PosOrderParam requestData = JsonHelp.ToObject<PosOrderParam>(param);
                if (string.IsNullOrWhiteSpace(requestData.sheetNo))
                {
                    result.errMsg = "直配单单号为空!";
                    return JsonHelp.ToString(result);
                }
                // The business call runs only after the sheet-number guard has passed.
                result = GetInstance().SelectIcDetail(requestData);
            }
            catch (System.Data.SqlClient.SqlException sqlEx)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), sqlEx);
                result.sErrCode = 2001.ToStringEx();
                result.sErrCodeMsg = sqlEx.Message;
                result.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), ex);
                result.sErrCode = 4004.ToStringEx();
                result.errMsg = 4004.ToString();
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                sRet = JsonHelp.ToString(result);
            }
            return sRet;
        }
        #endregion

        /// <summary>
        /// 直配单---主表
        /// </summary>
        /// <param name="param">获取参数</param>
        /// <returns>返回结果集</returns>
        public string SelectIcMaster(string param)
        {
            Result result = new Result();
            result.bResult = false;
            string sRet = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLPosOrderInfo), "直配单  主表:" + param);
                PosOrderParam requestData = JsonHelp.ToObject<PosOrderParam>(param);
                // The same begin/end normalization as the other master queries, with the order
                // check running before the time suffixes are added.
                if (!string.IsNullOrEmpty(requestData.beginDate))
                {
                    if (!string.IsNullOrEmpty(requestData.endDate))
                    {
                        if (Convert.ToDateTime(requestData.beginDate.Trim()) > Convert.ToDateTime(requestData.endDate.Trim()))
                        {
                            result.errMsg = "查询时间不合法，开始时间大于结束时间!";
                            return JsonHelp.ToString(result);
                        }

                        requestData.endDate = requestData.endDate.Trim() + " 23:59:59";
                    }
                    requestData.beginDate = requestData.beginDate.Trim() + " 00:00:00";
                }
                result = GetInstance().SelectIcMaster(requestData);
            }
            catch (System.Data.SqlClient.SqlException sqlEx)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), sqlEx);
                result.sErrCode = 2001.ToStringEx();
                result.sErrCodeMsg = sqlEx.Message;
                result.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), ex);
                result.sErrCode = 4004.ToStringEx();
                result.errMsg = 4004.ToString();
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                sRet = JsonHelp.ToString(result);
            }
            return sRet;
        }

        #region 配货商 价格 查询
        /// <summary>
        /// 配货商 价格 查询
        /// </summary>
        /// <param name="param">获取参数</param>
        /// <returns>返回结果集</returns>
        public string SelectIcPrice(string param)
        {
            Result result = new Result();
            result.bResult = false;
            string sRet = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLPosOrderInfo), "1、SelectIcPrice = " + param);

                // The parameter is a single itemPriceParam object, not a list. Only a null
                // deserialization result is rejected here, and none of its fields are checked
                // before GetInfoMaxPrice.
                itemPriceParam pdData = JsonHelp.ToObject<itemPriceParam>(param);
                if (pdData == null)
                {
                    Log.WriteDebug(typeof(BLPosOrderInfo), "pdData为空！！");
                    result.bResult = false;
                    result.errMsg = "传入数据为空";
                    return JsonHelp.ToString(result);
                }

                result = GetInstance().GetInfoMaxPrice(pdData);
            }
            catch (System.Data.SqlClient.SqlException sqlEx)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), sqlEx);
                result.sErrCode = 2001.ToStringEx();
                result.sErrCodeMsg = sqlEx.Message;
                result.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), ex);
                result.sErrCode = 4004.ToStringEx();
                result.errMsg = 4004.ToString();
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                sRet = JsonHelp.ToString(result);
            }
            return sRet;

        }
        #endregion

        #endregion

        /// <summary>
        /// Obtains the business object by name through BizCommand.Create and casts it to
        /// IAndroidLianSuoGuanLi. Every caller invokes it inside its try block, so a failed cast
        /// (InvalidCastException) or a null object (NullReferenceException on the following call)
        /// is reported to the client as error 4004.
        /// </summary>
        private IAndroidLianSuoGuanLi GetInstance()
        {
            return (IAndroidLianSuoGuanLi)BizCommand.Create("BizAndroidLianSuoGuanLi");
        }
    }
}
