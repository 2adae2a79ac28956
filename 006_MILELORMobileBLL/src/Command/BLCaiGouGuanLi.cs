/*
 * Converts JSON requests from the handheld into calls on a procurement data service, and converts
 * the Result that comes back into JSON. Every public method follows the same path: log the raw
 * input, deserialize it with JsonHelp, check required fields or date ranges, call the matching
 * method on the ICaiGouGuanLi object from GetInstance, and serialize whatever Result it holds at
 * the end. Three batch methods take an envelope whose updata member carries a second JSON list of
 * master/detail pairs. The others take a single PosOrderParam. No state is shared between calls,
 * and exceptions raised inside the try blocks are caught and reported in the returned JSON.
 */
using System;
using System.Collections.Generic;
using System.IO;
using MILELOR.DBUtility;
using MILELOR.Mobile.Model;
using MILELOR.Utility;
using System.Data.SqlClient;

namespace MILELOR.Mobile.BLL.Command
{
    /// <summary>
    /// 采购管理业务实体类
    /// </summary>
    public class BLCaiGouGuanLi
    {
        #region 采购订单查询

        /// <summary>
        /// 根据手持传入参数获取采购订货数据，采购订货单主表与其关联的子表数据
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SelectPoMasterAndDetail(string param)
        {
            // The Result starts with bResult false. Only a Result returned by the data layer can
            // replace it, so every validation exit and every caught exception reports failure.
            Result rlt = new Result();
            rlt.bResult = false;
            ErrorCode errCode = new ErrorCode();
            // ret is assigned only in finally. When control leaves the try normally or through a
            // catch, it holds the serialized rlt.
            string ret = string.Empty;
            try
            {
                // The whole raw request is written to the debug log before any parsing, so a
                // request that later fails deserialization or validation is still on record.
                Log.WriteDebug(typeof(BLPosOrderInfo), "1、采购订货查询价格 = " + param);

                // Parsing happens in two steps. This call reads only the outer envelope, and its
                // updata member is itself a JSON string that is deserialized separately below.
                PosUpDataParam paramModel = JsonHelp.ToObject<PosUpDataParam>(param);
                // A null envelope ends the call early with only errMsg set. sErrCode stays at
                // whatever a new Result holds.
                if (paramModel == null)
                {
                    rlt.errMsg = "采购订货传入数据为空";
                    // A return inside try still runs finally, which serializes rlt again into ret.
                    // The caller receives the value computed on this line, and both carry the same
                    // content.
                    return JsonHelp.ToString(rlt);
                }

                List<poUpdata> updataModel = new List<poUpdata>();
                // The empty list built on the previous line is replaced here, so the null check
                // that follows is the real guard against a missing list.
                updataModel = JsonHelp.ToObject<List<poUpdata>>(paramModel.updata);//获取有效数据
                // A null list and a list with no entries both produce the same message. Count
                // cannot be negative, so the test only matches zero.
                if (updataModel == null || updataModel.Count <= 0)
                {
                    rlt.errMsg = "采购订货数据为0";
                    return JsonHelp.ToString(rlt);
                }
                // Every entry is checked before the data layer is called, so one bad entry rejects
                // the whole batch. For example, with three entries where the second lacks
                // branch_no, the loop stops at the second and nothing is queried, not even the
                // first.
                foreach (poUpdata item in updataModel)
                {
                    // master is read without its own null check. An entry with no master throws
                    // NullReferenceException, which the generic catch reports as Unknow_er.
                    if (string.IsNullOrWhiteSpace(item.master.branch_no))
                    {
                        rlt.errMsg = "目标机构为空，请上传目标机构!";
                        return JsonHelp.ToString(rlt);
                    }

                    // Each master must bring at least one detail row. A null detail list and an
                    // empty one are treated alike.
                    if (item.detail == null || item.detail.Count <= 0)
                    {
                        rlt.errMsg = "采购订货单 与其关联的子表数据为空!";
                        return JsonHelp.ToString(rlt);
                    }
                }

                // This assignment is the only way bResult can become true. The Result is exactly
                // what the data layer built, and it is serialized unchanged in finally.
                rlt = GetInstance().SelectPoMasterAndDetail(updataModel);
            }
            catch (SqlException sqlex)
            {
                // SqlException is caught before the general Exception. The reverse order would not
                // compile, because the general clause would already cover it.
                Log.WriteLog(typeof(BLPosOrderInfo), sqlex);
                // The JSON carries the enum's integer value as text, not its name, so Sql_er and
                // Unknow_er appear as numbers.
                rlt.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.Sql_er);
                // errMsg is a fixed text for display, while sErrCodeMsg below carries the
                // exception's own message.
                rlt.errMsg = "数据库链接操作异常";
                rlt.sErrCodeMsg = sqlex.Message;
            }
            catch (Exception ex)
            {
                // Any other failure ends here, including NullReferenceException from missing
                // members, FormatException from dates and a failed cast in GetInstance. rlt is
                // still the initial object, so bResult stays false.
                Log.WriteLog(typeof(BLPosOrderInfo), ex);
                rlt.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.Unknow_er);
                rlt.errMsg = "未知的异常错误";
                rlt.sErrCodeMsg = ex.Message;
            }
            finally
            {
                //回传参数
                ret = JsonHelp.ToString(rlt);
            }
            // Reached only after a catch or a normal completion. ret then holds the JSON built in
            // finally.
            return ret;

        }
        #endregion


        #region 采购入库验收查询

        /// <summary>
        /// 根据手持传入参数获取采购入库验收数据，采购入库验收单主表与其关联的子表数据
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SelectPiMasterAndDetail(string param)
        {
            // Same flow as SelectPoMasterAndDetail, but the entries are deserialized as piUpdata
            // and passed to the data layer's SelectPiMasterAndDetail.
            Result rlt = new Result();
            rlt.bResult = false;
            ErrorCode errCode = new ErrorCode();
            string ret = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLPosOrderInfo), "1、采购入库验收查询查询价格 = " + param);

                // The envelope type is shared with the order batch. Only the element type of the
                // inner list differs between the three batch methods.
                PosUpDataParam paramModel = JsonHelp.ToObject<PosUpDataParam>(param);
                if (paramModel == null)
                {
                    rlt.errMsg = "采购入库验收传入数据为空";
                    return JsonHelp.ToString(rlt);
                }
                // A second debug entry logs the inner updata string on its own. It is written only
                // after the envelope has parsed to a non-null object.
                Log.WriteDebug(typeof(BLPosOrderInfo), "2、采购1:" + paramModel.updata);
                List<piUpdata> updataModel = new List<piUpdata>();
                // updata must be a JSON array of piUpdata entries. A null result falls into the
                // zero-count message below.
                updataModel = JsonHelp.ToObject<List<piUpdata>>(paramModel.updata);//获取有效数据
                if (updataModel == null || updataModel.Count <= 0)
                {
                    rlt.errMsg = "采购入库验收数据为0";
                    return JsonHelp.ToString(rlt);
                }
                // As with orders, the whole list is validated before any query, and the first
                // entry missing branch_no or detail rows aborts the batch.
                foreach (piUpdata item in updataModel)
                {
                    if (string.IsNullOrWhiteSpace(item.master.branch_no))
                    {
                        rlt.errMsg = "目标机构为空，请上传目标机构!";
                        return JsonHelp.ToString(rlt);
                    }

                    if (item.detail == null || item.detail.Count <= 0)
                    {
                        rlt.errMsg = "采购入库验收单 与其关联的子表数据为空!";
                        return JsonHelp.ToString(rlt);
                    }
                }

                // rlt is replaced only when every entry has passed the loop above.
                rlt = GetInstance().SelectPiMasterAndDetail(updataModel);
            }
            catch (SqlException sqlex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), sqlex);
                rlt.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.Sql_er);
                rlt.errMsg = "数据库链接操作异常";
                rlt.sErrCodeMsg = sqlex.Message;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), ex);
                rlt.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.Unknow_er);
                rlt.errMsg = "未知的异常错误";
                rlt.sErrCodeMsg = ex.Message;
            }
            finally
            {
                //回传参数
                ret = JsonHelp.ToString(rlt);
            }
            return ret;

        }
        #endregion


        #region 采购退货查询

        /// <summary>
        /// 根据手持传入参数获取采购退货数据，采购退货主表与其关联的子表数据
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SelectRoMasterAndDetail(string param)
        {
            // Return batch: the same envelope, inner list and per-entry checks as the other two
            // batch methods, typed as roUpdata.
            Result rlt = new Result();
            rlt.bResult = false;
            ErrorCode errCode = new ErrorCode();
            string ret = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLPosOrderInfo), "1、采购退货查询价格 = " + param);

                PosUpDataParam paramModel = JsonHelp.ToObject<PosUpDataParam>(param);
                if (paramModel == null)
                {
                    // This null-envelope message is generic, unlike the order and receipt
                    // versions, which name the document type.
                    rlt.errMsg = "传入数据为空";
                    return JsonHelp.ToString(rlt);
                }

                List<roUpdata> updataModel = new List<roUpdata>();
                // Entries are roUpdata. The same zero-count rule applies, and it covers a null
                // list too.
                updataModel = JsonHelp.ToObject<List<roUpdata>>(paramModel.updata);//获取有效数据
                if (updataModel == null || updataModel.Count <= 0)
                {
                    rlt.errMsg = "采购退货数据为0";
                    return JsonHelp.ToString(rlt);
                }
                foreach (roUpdata item in updataModel)
                {
                    // Every return entry needs a target branch, and a whitespace-only branch_no
                    // counts as missing.
                    if (string.IsNullOrWhiteSpace(item.master.branch_no))
                    {
                        rlt.errMsg = "目标机构为空，请上传目标机构!";
                        return JsonHelp.ToString(rlt);
                    }

                    if (item.detail == null || item.detail.Count <= 0)
                    {
                        rlt.errMsg = "采购退货单 与其关联的子表数据为空!";
                        return JsonHelp.ToString(rlt);
                    }
                }

                // The data layer receives the full validated list in one call, not one call per
                // entry.
                rlt = GetInstance().SelectRoMasterAndDetail(updataModel);
            }
            catch (SqlException sqlex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), sqlex);
                rlt.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.Sql_er);
                rlt.errMsg = "数据库链接操作异常";
                rlt.sErrCodeMsg = sqlex.Message;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), ex);
                rlt.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.Unknow_er);
                rlt.errMsg = "未知的异常错误";
                rlt.sErrCodeMsg = ex.Message;
            }
            finally
            {
                //回传参数
                ret = JsonHelp.ToString(rlt);
            }
            return ret;

        }
        #endregion

        #region 采购订单查询
        /// <summary>
        /// 采购订单  明细
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SelectPoDetail(string param)
        {
            // Single-document detail lookup, keyed only by sheetNo from a PosOrderParam.
            Result rlt = new Result();
            rlt.bResult = false;
            ErrorCode errCode = new ErrorCode();
            string ret = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLPosOrderInfo), "采购订货  明细:" + param);
                // There is no null check on the parsed model here. If the JSON yields null,
                // reading sheetNo throws and the generic handler returns Unknow_er.
                PosOrderParam model = JsonHelp.ToObject<PosOrderParam>(param);
                // A blank or whitespace-only order number is rejected before any query is made.
                if (string.IsNullOrWhiteSpace(model.sheetNo))
                {
                    rlt.errMsg = "采购订货单号为空";
                    return JsonHelp.ToString(rlt);
                }
                // The model is passed as parsed. sheetNo is not trimmed here, so surrounding
                // spaces reach the data layer.
                rlt = GetInstance().SelectPoDetail(model);
            }
            catch (SqlException sqlex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), sqlex);
                rlt.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.Sql_er);
                rlt.errMsg = "数据库链接操作异常";
                rlt.sErrCodeMsg = sqlex.Message;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), ex);
                rlt.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.Unknow_er);
                rlt.errMsg = "未知的异常错误";
                rlt.sErrCodeMsg = ex.Message;
            }
            finally
            {
                //回传参数
                ret = JsonHelp.ToString(rlt);
            }
            return ret;

        }
        /// <summary>
        /// 采购订单  主表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SelectPoMaster(string param)
        {
            // Master-list query over an optional date range. The range is normalized to whole days
            // before the model is handed on.
            Result rlt = new Result();
            rlt.bResult = false;
            ErrorCode errCode = new ErrorCode();
            string ret = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLPosOrderInfo), "采购订货 主表:" + param);
                // The same PosOrderParam type serves both master and detail queries. Here only
                // beginDate and endDate are examined, and the other fields pass through untouched.
                PosOrderParam model = JsonHelp.ToObject<PosOrderParam>(param);
                //开始结束时间处理
                if (!string.IsNullOrEmpty(model.beginDate))
                {
                    // The order check and end-of-day suffix run only when both bounds are present.
                    // With an end date but no begin date, neither string is changed and no check
                    // runs.
                    if (!string.IsNullOrEmpty(model.endDate))
                    {
                        // Convert.ToDateTime parses with the current culture, and an unparsable
                        // string throws FormatException into the Unknow_er branch. The test is
                        // strict, so a range where begin and end fall on the same day is accepted.
                        if ((Convert.ToDateTime(model.beginDate.Trim()) > Convert.ToDateTime(model.endDate.Trim())))
                        {
                            rlt.errMsg = "查询时间不合法，开始时间大于结束时间!";
                            // ret is set and returned at once. finally then rebuilds the same JSON
                            // into ret, which has no effect on the value returned.
                            ret = JsonHelp.ToString(rlt);
                            return ret;
                        }
                        //结束日期设置 时分秒为23:59:59
                        model.endDate = model.endDate.Trim() + " 23:59:59";
                    }
                    //开始日期设置 时分秒为 00:00:00
                    model.beginDate = model.beginDate.Trim() + " 00:00:00";
                }


                // Worked case: with begin D1 and end D2, where D1 is not after D2, the data layer
                // receives "D1 00:00:00" and "D2 23:59:59", so both whole days are included. A
                // begin date alone becomes "D1 00:00:00" and endDate is left as sent.
                rlt = GetInstance().SelectPoMaster(model);
            }
            catch (SqlException sqlex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), sqlex);
                rlt.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.Sql_er);
                rlt.errMsg = "数据库链接操作异常";
                rlt.sErrCodeMsg = sqlex.Message;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), ex);
                rlt.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.Unknow_er);
                rlt.errMsg = "未知的异常错误";
                rlt.sErrCodeMsg = ex.Message;
            }
            finally
            {
                //回传参数
                ret = JsonHelp.ToString(rlt);
            }
            return ret;

        }
        #endregion

        #region 采购入库验收查询
        /// <summary>
        /// 采购入库验收查询  明细
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SelectPiDetail(string param)
        {
            // Receipt detail lookup. It differs from SelectPoDetail only in the message and the
            // data-layer method called.
            Result rlt = new Result();
            rlt.bResult = false;
            ErrorCode errCode = new ErrorCode();
            string ret = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLPosOrderInfo), "采购入库验收查询  明细:" + param);
                PosOrderParam model = JsonHelp.ToObject<PosOrderParam>(param);
                // A receipt number that is missing or only whitespace stops the request before the
                // data service is created.
                if (string.IsNullOrWhiteSpace(model.sheetNo))
                {
                    rlt.errMsg = "采购入库验收单号为空";
                    return JsonHelp.ToString(rlt);
                }
                // GetInstance is called inside the try, so a failure to obtain the service is
                // caught like any query error.
                rlt = GetInstance().SelectPiDetail(model);
            }
            catch (SqlException sqlex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), sqlex);
                rlt.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.Sql_er);
                rlt.errMsg = "数据库链接操作异常";
                rlt.sErrCodeMsg = sqlex.Message;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), ex);
                rlt.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.Unknow_er);
                rlt.errMsg = "未知的异常错误";
                rlt.sErrCodeMsg = ex.Message;
            }
            finally
            {
                //回传参数
                ret = JsonHelp.ToString(rlt);
            }
            return ret;

        }
        /// <summary>
        /// 采购入库验收查询  主表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SelectPiMaster(string param)
        {
            // Receipt master query with the same day-boundary normalization as SelectPoMaster.
            Result rlt = new Result();
            rlt.bResult = false;
            ErrorCode errCode = new ErrorCode();
            string ret = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLPosOrderInfo), "采购入库验收查询  主表:" + param);
                PosOrderParam model = JsonHelp.ToObject<PosOrderParam>(param);
                //开始结束时间处理
                if (!string.IsNullOrEmpty(model.beginDate))
                {
                    // The end bound is only examined when a begin bound exists, so an end date
                    // sent alone is never validated or extended.
                    if (!string.IsNullOrEmpty(model.endDate))
                    {
                        // Both strings are trimmed before parsing, so padded dates still parse.
                        // Only the appended forms are stored back into the model.
                        if ((Convert.ToDateTime(model.beginDate.Trim()) > Convert.ToDateTime(model.endDate.Trim())))
                        {
                            rlt.errMsg = "查询时间不合法，开始时间大于结束时间!";
                            ret = JsonHelp.ToString(rlt);
                            return ret;
                        }
                        //结束日期设置 时分秒为23:59:59
                        model.endDate = model.endDate.Trim() + " 23:59:59";
                    }
                    //开始日期设置 时分秒为 00:00:00
                    model.beginDate = model.beginDate.Trim() + " 00:00:00";
                }

                // By this point any supplied begin date ends in " 00:00:00", and the end date ends
                // in " 23:59:59" if both were given.
                rlt = GetInstance().SelectPiMaster(model);
            }
            catch (SqlException sqlex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), sqlex);
                rlt.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.Sql_er);
                rlt.errMsg = "数据库链接操作异常";
                rlt.sErrCodeMsg = sqlex.Message;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), ex);
                rlt.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.Unknow_er);
                rlt.errMsg = "未知的异常错误";
                rlt.sErrCodeMsg = ex.Message;
            }
            finally
            {
                //回传参数
                ret = JsonHelp.ToString(rlt);
            }
            return ret;

        }
        #endregion


        #region 采购退货查询
        /// <summary>
        /// 采购退货查询  明细
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SelectRoDetail(string param)
        {
            // Return detail lookup, keyed by sheetNo with the same blank check as the other detail
            // methods.
            Result rlt = new Result();
            rlt.bResult = false;
            ErrorCode errCode = new ErrorCode();
            string ret = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLPosOrderInfo), "采购退货查询  明细:" + param);
                PosOrderParam model = JsonHelp.ToObject<PosOrderParam>(param);
                // The check rejects null, empty and whitespace-only numbers alike.
                if (string.IsNullOrWhiteSpace(model.sheetNo))
                {
                    rlt.errMsg = "采购退货单号为空";
                    return JsonHelp.ToString(rlt);
                }
                // rlt comes from the data layer unchanged, including its bResult and any message
                // it set.
                rlt = GetInstance().SelectRoDetail(model);
            }
            catch (SqlException sqlex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), sqlex);
                rlt.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.Sql_er);
                rlt.errMsg = "数据库链接操作异常";
                rlt.sErrCodeMsg = sqlex.Message;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), ex);
                rlt.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.Unknow_er);
                rlt.errMsg = "未知的异常错误";
                rlt.sErrCodeMsg = ex.Message;
            }
            finally
            {
                //回传参数
                ret = JsonHelp.ToString(rlt);
            }
            return ret;

        }
        /// <summary>
        /// 采购退货查询  主表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SelectRoMaster(string param)
        {
            // Return master query. The date handling matches SelectPoMaster step for step.
            Result rlt = new Result();
            rlt.bResult = false;
            ErrorCode errCode = new ErrorCode();
            string ret = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLPosOrderInfo), "采购退货查询  主表:" + param);
                PosOrderParam model = JsonHelp.ToObject<PosOrderParam>(param);
                //开始结束时间处理
                if (!string.IsNullOrEmpty(model.beginDate))
                {
                    // When begin is present and end is empty, the range is open-ended: only the
                    // begin time suffix is added.
                    if (!string.IsNullOrEmpty(model.endDate))
                    {
                        // An inverted range returns a failure without touching the database, and
                        // bResult stays false.
                        if ((Convert.ToDateTime(model.beginDate.Trim()) > Convert.ToDateTime(model.endDate.Trim())))
                        {
                            rlt.errMsg = "查询时间不合法，开始时间大于结束时间!";
                            ret = JsonHelp.ToString(rlt);
                            return ret;
                        }
                        //结束日期设置 时分秒为23:59:59
                        model.endDate = model.endDate.Trim() + " 23:59:59";
                    }
                    //开始日期设置 时分秒为 00:00:00
                    model.beginDate = model.beginDate.Trim() + " 00:00:00";
                }


                // Receives the normalized model. All other filter fields are passed through
                // exactly as deserialized.
                rlt = GetInstance().SelectRoMaster(model);
            }
            catch (SqlException sqlex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), sqlex);
                rlt.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.Sql_er);
                rlt.errMsg = "数据库链接操作异常";
                rlt.sErrCodeMsg = sqlex.Message;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), ex);
                rlt.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.Unknow_er);
                rlt.errMsg = "未知的异常错误";
                rlt.sErrCodeMsg = ex.Message;
            }
            finally
            {
                //回传参数
                ret = JsonHelp.ToString(rlt);
            }
            return ret;

        }
        #endregion


        #region 采购计划单查询
        /// <summary>
        /// 采购计划单查询  查询明细
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SelectJhDetail(string param)
        {
            // Purchase plan detail lookup, requiring a plan number in sheetNo.
            Result rlt = new Result();
            rlt.bResult = false;
            ErrorCode errCode = new ErrorCode();
            string ret = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLPosOrderInfo), "采购计划单查询明细表:" + param);
                PosOrderParam model = JsonHelp.ToObject<PosOrderParam>(param);
                // Validation here covers only the sheet number. Any other fields in the model are
                // left to the data layer.
                if (string.IsNullOrWhiteSpace(model.sheetNo))
                {
                    rlt.errMsg = "采购计划单单号为空";
                    return JsonHelp.ToString(rlt);
                }
                // Reached only with a non-blank sheetNo.
                rlt = GetInstance().SelectJhDetail(model);
            }
            catch (SqlException sqlex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), sqlex);
                rlt.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.Sql_er);
                rlt.errMsg = "数据库链接操作异常";
                rlt.sErrCodeMsg = sqlex.Message;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), ex);
                rlt.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.Unknow_er);
                rlt.errMsg = "未知的异常错误";
                rlt.sErrCodeMsg = ex.Message;
            }
            finally
            {
                //回传参数
                ret = JsonHelp.ToString(rlt);
            }
            return ret;

        }
        /// <summary>
        /// 采购计划单查询  主表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SelectJhMaster(string param)
        {
            // Purchase plan master query with optional whole-day date bounds.
            Result rlt = new Result();
            rlt.bResult = false;
            ErrorCode errCode = new ErrorCode();
            string ret = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLPosOrderInfo), "采购计划单 主表:" + param);
                PosOrderParam model = JsonHelp.ToObject<PosOrderParam>(param);
                //开始结束时间处理
                if (!string.IsNullOrEmpty(model.beginDate))
                {
                    // Both bounds must be non-empty for the comparison to run. An empty string and
                    // a null are treated the same way.
                    if (!string.IsNullOrEmpty(model.endDate))
                    {
                        // If either bound cannot be parsed as a date, the request ends in the
                        // generic handler with the exception text in sErrCodeMsg.
                        if ((Convert.ToDateTime(model.beginDate.Trim()) > Convert.ToDateTime(model.endDate.Trim())))
                        {
                            rlt.errMsg = "查询时间不合法，开始时间大于结束时间!";
                            ret = JsonHelp.ToString(rlt);
                            return ret;
                        }
                        //结束日期设置 时分秒为23:59:59
                        model.endDate = model.endDate.Trim() + " 23:59:59";
                    }
                    //开始日期设置 时分秒为 00:00:00
                    model.beginDate = model.beginDate.Trim() + " 00:00:00";
                }


                // The model now carries either the original empty bounds or the time-suffixed
                // strings.
                rlt = GetInstance().SelectJhMaster(model);
            }
            catch (SqlException sqlex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), sqlex);
                rlt.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.Sql_er);
                rlt.errMsg = "数据库链接操作异常";
                rlt.sErrCodeMsg = sqlex.Message;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), ex);
                rlt.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.Unknow_er);
                rlt.errMsg = "未知的异常错误";
                rlt.sErrCodeMsg = ex.Message;
            }
            finally
            {
                //回传参数
                ret = JsonHelp.ToString(rlt);
            }
            return ret;

        }
        #endregion

        #region 采购退货计划查询
        /// <summary>
        /// 采购退货计划查询  查询明细
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SelectPlanDetail(string param)
        {
            // Return-plan detail lookup. A blank plan number is refused before any query.
            Result rlt = new Result();
            rlt.bResult = false;
            ErrorCode errCode = new ErrorCode();
            string ret = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLPosOrderInfo), "采购退货计划查询明细表:" + param);
                PosOrderParam model = JsonHelp.ToObject<PosOrderParam>(param);
                // Whitespace-only input counts as blank.
                if (string.IsNullOrWhiteSpace(model.sheetNo))
                {
                    rlt.errMsg = "采购退货计划单号为空";
                    return JsonHelp.ToString(rlt);
                }
                // The query is made only after the number check has passed.
                rlt = GetInstance().SelectPlanDetail(model);
            }
            catch (SqlException sqlex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), sqlex);
                rlt.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.Sql_er);
                rlt.errMsg = "数据库链接操作异常";
                rlt.sErrCodeMsg = sqlex.Message;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), ex);
                rlt.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.Unknow_er);
                rlt.errMsg = "未知的异常错误";
                rlt.sErrCodeMsg = ex.Message;
            }
            finally
            {
                //回传参数
                ret = JsonHelp.ToString(rlt);
            }
            return ret;
        }
        /// <summary>
        /// 采购退货计划查询  主表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SelectPlanMaster(string param)
        {
            // Return-plan master query. The begin/end normalization is the same as in the other
            // master queries.
            Result rlt = new Result();
            rlt.bResult = false;
            ErrorCode errCode = new ErrorCode();
            string ret = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLPosOrderInfo), "采购退货计划查询  主表:" + param);
                PosOrderParam model = JsonHelp.ToObject<PosOrderParam>(param);
                //开始结束时间处理
                if (!string.IsNullOrEmpty(model.beginDate))
                {
                    // The order check and end suffix need both bounds. Begin alone receives only
                    // its midnight suffix.
                    if (!string.IsNullOrEmpty(model.endDate))
                    {
                        // The comparison is strict, so a one-day range passes and expands to the
                        // full day.
                        if ((Convert.ToDateTime(model.beginDate.Trim()) > Convert.ToDateTime(model.endDate.Trim())))
                        {
                            rlt.errMsg = "查询时间不合法，开始时间大于结束时间!";
                            ret = JsonHelp.ToString(rlt);
                            return ret;
                        }
                        //结束日期设置 时分秒为23:59:59
                        model.endDate = model.endDate.Trim() + " 23:59:59";
                    }
                    //开始日期设置 时分秒为 00:00:00
                    model.beginDate = model.beginDate.Trim() + " 00:00:00";
                }
                // Reached with a valid or absent range. An inverted range returned earlier.
                rlt = GetInstance().SelectPlanMaster(model);
            }
            catch (SqlException sqlex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), sqlex);
                rlt.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.Sql_er);
                rlt.errMsg = "数据库链接操作异常";
                rlt.sErrCodeMsg = sqlex.Message;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), ex);
                rlt.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.Unknow_er);
                rlt.errMsg = "未知的异常错误";
                rlt.sErrCodeMsg = ex.Message;
            }
            finally
            {
                //回传参数
                ret = JsonHelp.ToString(rlt);
            }
            return ret;
        }
        #endregion

        #region 采购返利返点商品管理

        #region 查询dm档期
        /// <summary>
        /// 查询dm档期
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SelectDMperiods(string param)
        {
            // Period list lookup with no required fields.
            Result rlt = new Result();
            rlt.bResult = false;
            ErrorCode errCode = new ErrorCode();
            string ret = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLPosOrderInfo), "查询dm档期:" + param);
                // The parsed model is not checked at all. Any filtering, or handling of a null
                // model, is left to the data layer's SelectDMperiods.
                PosOrderParam model = JsonHelp.ToObject<PosOrderParam>(param);
                // A null model goes straight through; whether it fails depends on the data layer,
                // and any exception is caught below.
                rlt = GetInstance().SelectDMperiods(model);
            }
            catch (SqlException sqlex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), sqlex);
                rlt.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.Sql_er);
                rlt.errMsg = "数据库链接操作异常";
                rlt.sErrCodeMsg = sqlex.Message;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), ex);
                rlt.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.Unknow_er);
                rlt.errMsg = "未知的异常错误";
                rlt.sErrCodeMsg = ex.Message;
            }
            finally
            {
                //回传参数
                ret = JsonHelp.ToString(rlt);
            }
            return ret;

        }
        #endregion

        #region dm期制作单查询
        /// <summary>
        /// dm期制作单查询  主表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SelectDMQZZMaster(string param)
        {
            // Master query for the period production documents, with the shared whole-day date
            // normalization.
            Result rlt = new Result();
            rlt.bResult = false;
            ErrorCode errCode = new ErrorCode();
            string ret = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLPosOrderInfo), "dm期制作单查询主表:" + param);
                PosOrderParam model = JsonHelp.ToObject<PosOrderParam>(param);
                //开始结束时间处理
                if (!string.IsNullOrEmpty(model.beginDate))
                {
                    // The inclusive expansion applies only when both dates are supplied, as in
                    // SelectPoMaster.
                    if (!string.IsNullOrEmpty(model.endDate))
                    {
                        // Parsing uses trimmed copies, so leading or trailing spaces in the input
                        // do not cause a FormatException.
                        if ((Convert.ToDateTime(model.beginDate.Trim()) > Convert.ToDateTime(model.endDate.Trim())))
                        {
                            rlt.errMsg = "查询时间不合法，开始时间大于结束时间!";
                            ret = JsonHelp.ToString(rlt);
                            return ret;
                        }
                        //结束日期设置 时分秒为23:59:59
                        model.endDate = model.endDate.Trim() + " 23:59:59";
                    }
                    //开始日期设置 时分秒为 00:00:00
                    model.beginDate = model.beginDate.Trim() + " 00:00:00";
                }


                // The time-suffixed strings are what the data layer filters on.
                rlt = GetInstance().SelectDMQZZMaster(model);
            }
            catch (SqlException sqlex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), sqlex);
                rlt.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.Sql_er);
                rlt.errMsg = "数据库链接操作异常";
                rlt.sErrCodeMsg = sqlex.Message;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), ex);
                rlt.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.Unknow_er);
                rlt.errMsg = "未知的异常错误";
                rlt.sErrCodeMsg = ex.Message;
            }
            finally
            {
                //回传参数
                ret = JsonHelp.ToString(rlt);
            }
            return ret;

        }
        /// <summary>
        /// dm期制作单查询  查询明细
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SelectDMQZZDetail(string param)
        {
            // Detail query for the period production documents. Unlike the other detail methods,
            // it does not require sheetNo.
            Result rlt = new Result();
            rlt.bResult = false;
            ErrorCode errCode = new ErrorCode();
            string ret = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLPosOrderInfo), "dm期制作单明细表:" + param);
                // Without a sheetNo check, an empty or null model reaches the data layer as
                // parsed.
                PosOrderParam model = JsonHelp.ToObject<PosOrderParam>(param);
                // The data layer alone decides how missing keys are handled. Exceptions it raises
                // are mapped to Sql_er or Unknow_er below.
                rlt = GetInstance().SelectDMQZZDetail(model);
            }
            catch (SqlException sqlex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), sqlex);
                rlt.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.Sql_er);
                rlt.errMsg = "数据库链接操作异常";
                rlt.sErrCodeMsg = sqlex.Message;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), ex);
                rlt.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.Unknow_er);
                rlt.errMsg = "未知的异常错误";
                rlt.sErrCodeMsg = ex.Message;
            }
            finally
            {
                //回传参数
                ret = JsonHelp.ToString(rlt);
            }
            return ret;
        }
        #endregion
        #endregion

        #region 购销特价补差查询
        /// <summary>
        /// 采购查询商户是否存在购销特价补差单
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SelectTJBCBySup(string param)
        {
            // Checks whether a supplier has price-difference documents. No fields are validated
            // here.
            Result rlt = new Result();
            rlt.bResult = false;
            ErrorCode errCode = new ErrorCode();
            string ret = string.Empty;
            try
            {

                // The whole request is logged before parsing, as in every other method.
                Log.WriteDebug(typeof(BLPosOrderInfo), "采购查询商户是否存在购销特价补差单:" + param);
                PosOrderParam model = JsonHelp.ToObject<PosOrderParam>(param);
                // The data layer decides what counts as existing. This method only wraps its
                // Result in JSON.
                rlt = GetInstance().SelectTJBCBySup(model);
            }
            catch (SqlException sqlex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), sqlex);
                rlt.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.Sql_er);
                rlt.errMsg = "数据库链接操作异常";
                rlt.sErrCodeMsg = sqlex.Message;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), ex);
                rlt.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.Unknow_er);
                rlt.errMsg = "未知的异常错误";
                rlt.sErrCodeMsg = ex.Message;
            }
            finally
            {
                //回传参数
                ret = JsonHelp.ToString(rlt);
            }
            return ret;
        }

        /// <summary>
        /// 采购购销特价补差单查询  主表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SelectTJBCMaster(string param)
        {
            // Master query for the price-difference documents, using the same range rules as the
            // other master queries.
            Result rlt = new Result();
            rlt.bResult = false;
            ErrorCode errCode = new ErrorCode();
            string ret = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLPosOrderInfo), "采购购销特价补差单查询主表:" + param);
                PosOrderParam model = JsonHelp.ToObject<PosOrderParam>(param);
                //开始结束时间处理
                if (!string.IsNullOrEmpty(model.beginDate))
                {
                    // A missing end date leaves the range open. A missing begin date skips all
                    // date handling.
                    if (!string.IsNullOrEmpty(model.endDate))
                    {
                        // When begin is after end, the request fails early with a fixed message
                        // and no error code.
                        if ((Convert.ToDateTime(model.beginDate.Trim()) > Convert.ToDateTime(model.endDate.Trim())))
                        {
                            rlt.errMsg = "查询时间不合法，开始时间大于结束时间!";
                            ret = JsonHelp.ToString(rlt);
                            return ret;
                        }
                        //结束日期设置 时分秒为23:59:59
                        model.endDate = model.endDate.Trim() + " 23:59:59";
                    }
                    //开始日期设置 时分秒为 00:00:00
                    model.beginDate = model.beginDate.Trim() + " 00:00:00";
                }


                // Reached with the dates normalized as in SelectPoMaster.
                rlt = GetInstance().SelectTJBCMaster(model);
            }
            catch (SqlException sqlex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), sqlex);
                rlt.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.Sql_er);
                rlt.errMsg = "数据库链接操作异常";
                rlt.sErrCodeMsg = sqlex.Message;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), ex);
                rlt.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.Unknow_er);
                rlt.errMsg = "未知的异常错误";
                rlt.sErrCodeMsg = ex.Message;
            }
            finally
            {
                //回传参数
                ret = JsonHelp.ToString(rlt);
            }
            return ret;
        }

        /// <summary>
        /// 采购购销特价补差单查询  查询明细
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SelectTJBCDetail(string param)
        {
            // Detail query for the price-difference documents, with no sheetNo requirement.
            Result rlt = new Result();
            rlt.bResult = false;
            ErrorCode errCode = new ErrorCode();
            string ret = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLPosOrderInfo), "采购购销特价补差单查询明细表:" + param);
                // The model is not checked after parsing.
                PosOrderParam model = JsonHelp.ToObject<PosOrderParam>(param);
                // Any key validation is left to the data layer's SelectTJBCDetail.
                rlt = GetInstance().SelectTJBCDetail(model);
            }
            catch (SqlException sqlex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), sqlex);
                rlt.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.Sql_er);
                rlt.errMsg = "数据库链接操作异常";
                rlt.sErrCodeMsg = sqlex.Message;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), ex);
                rlt.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.Unknow_er);
                rlt.errMsg = "未知的异常错误";
                rlt.sErrCodeMsg = ex.Message;
            }
            finally
            {
                //回传参数
                ret = JsonHelp.ToString(rlt);
            }
            return ret;
        }


        /// <summary>
        /// 查询购销特价补差单入库单信息
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SelectCGRKDetail(string param)
        {
            // Looks up receipt information linked to the price-difference documents, with the
            // parsed model passed through unchecked.
            Result rlt = new Result();
            rlt.bResult = false;
            ErrorCode errCode = new ErrorCode();
            string ret = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLPosOrderInfo), "查询购销特价补差单入库单信息:" + param);
                // A null result from parsing is passed along. Any exception it leads to is caught
                // below.
                PosOrderParam model = JsonHelp.ToObject<PosOrderParam>(param);
                // The Result returned by the data layer, whether success or failure, becomes the
                // JSON response.
                rlt = GetInstance().SelectCGRKDetail(model);
            }
            catch (SqlException sqlex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), sqlex);
                rlt.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.Sql_er);
                rlt.errMsg = "数据库链接操作异常";
                rlt.sErrCodeMsg = sqlex.Message;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), ex);
                rlt.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.Unknow_er);
                rlt.errMsg = "未知的异常错误";
                rlt.sErrCodeMsg = ex.Message;
            }
            finally
            {
                //回传参数
                ret = JsonHelp.ToString(rlt);
            }
            return ret;

        }
        #endregion

        #region 签合同是否是签的该商品
        /// <summary>
        /// 采购判断是否是签的合同商品
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SelectPactItem(string param)
        {
            // Checks whether an item falls under a supplier's contract at a branch. Three keys are
            // required, and an optional date range is checked.
            Result rlt = new Result();
            rlt.bResult = false;
            ErrorCode errCode = new ErrorCode();
            string ret = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLPosOrderInfo), "采购判断是否是签的合同商品:" + param);
                PosOrderParam model = JsonHelp.ToObject<PosOrderParam>(param);
                // The required keys are checked in a fixed order (supplier, branch, item), and
                // only the first one missing is reported. For example, if both sup_no and item_no
                // are blank, only the supplier message is returned.
                if (string.IsNullOrWhiteSpace(model.sup_no))
                {
                    rlt.errMsg = "货商为空，请选择对应货商!";
                    return JsonHelp.ToString(rlt);
                }

                // Note the field is branchNo here, while the batch entries use branch_no on their
                // masters.
                if (string.IsNullOrWhiteSpace(model.branchNo))
                {
                    rlt.errMsg = "机构为空，请选择对应机构!";
                    return JsonHelp.ToString(rlt);
                }

                // All three keys must be non-blank before the dates are looked at.
                if (string.IsNullOrWhiteSpace(model.item_no))
                {
                    rlt.errMsg = "商品编号为空，请选择对应商品!";
                    return JsonHelp.ToString(rlt);
                }

                //开始结束时间处理
                if (!string.IsNullOrEmpty(model.beginDate))
                {
                    // Unlike the master queries, the dates are only order-checked here. No
                    // 00:00:00 or 23:59:59 suffix is added, so the strings reach the data layer
                    // exactly as sent.
                    if (!string.IsNullOrEmpty(model.endDate))
                    {
                        // Only trimmed copies are parsed for the comparison, and model.beginDate
                        // and model.endDate keep their original text.
                        if ((Convert.ToDateTime(model.beginDate.Trim()) > Convert.ToDateTime(model.endDate.Trim())))
                        {
                            rlt.errMsg = "查询时间不合法，开始时间大于结束时间!";
                            ret = JsonHelp.ToString(rlt);
                            return ret;
                        }
                    }
                }
                // Reached with all three keys present and the range either absent, one-sided or in
                // order.
                rlt = GetInstance().SelectPactItem(model);
            }
            catch (SqlException sqlex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), sqlex);
                rlt.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.Sql_er);
                rlt.errMsg = "数据库链接操作异常";
                rlt.sErrCodeMsg = sqlex.Message;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), ex);
                rlt.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.Unknow_er);
                rlt.errMsg = "未知的异常错误";
                rlt.sErrCodeMsg = ex.Message;
            }
            finally
            {
                //回传参数
                ret = JsonHelp.ToString(rlt);
            }
            return ret;
        }
        #endregion

        #region 联营特价补差查询
        /// <summary>
        /// 采购-联营特价补差单查询  主表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SelectLYTJBCMaster(string param)
        {
            // Master query for the joint-operation price-difference documents, with the shared
            // whole-day date normalization.
            Result rlt = new Result();
            rlt.bResult = false;
            ErrorCode errCode = new ErrorCode();
            string ret = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLPosOrderInfo), "采购-联营特价补差单查询主表:" + param);
                PosOrderParam model = JsonHelp.ToObject<PosOrderParam>(param);
                //开始结束时间处理
                if (!string.IsNullOrEmpty(model.beginDate))
                {
                    // The end bound is checked and extended only together with a begin bound.
                    if (!string.IsNullOrEmpty(model.endDate))
                    {
                        // Equal days are allowed. Only a begin date later than the end date is
                        // refused.
                        if ((Convert.ToDateTime(model.beginDate.Trim()) > Convert.ToDateTime(model.endDate.Trim())))
                        {
                            rlt.errMsg = "查询时间不合法，开始时间大于结束时间!";
                            ret = JsonHelp.ToString(rlt);
                            return ret;
                        }
                        //结束日期设置 时分秒为23:59:59
                        model.endDate = model.endDate.Trim() + " 23:59:59";
                    }
                    //开始日期设置 时分秒为 00:00:00
                    model.beginDate = model.beginDate.Trim() + " 00:00:00";
                }


                // Receives " 00:00:00" and " 23:59:59" suffixed bounds when both dates were given.
                rlt = GetInstance().SelectLYTJBCMaster(model);
            }
            catch (SqlException sqlex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), sqlex);
                rlt.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.Sql_er);
                rlt.errMsg = "数据库链接操作异常";
                rlt.sErrCodeMsg = sqlex.Message;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), ex);
                rlt.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.Unknow_er);
                rlt.errMsg = "未知的异常错误";
                rlt.sErrCodeMsg = ex.Message;
            }
            finally
            {
                //回传参数
                ret = JsonHelp.ToString(rlt);
            }
            return ret;
        }

        /// <summary>
        /// 采购-联营特价补差单查询  查询明细
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SelectLYTJBCDetail(string param)
        {
            // Detail query for the joint-operation price-difference documents. No field is
            // required.
            Result rlt = new Result();
            rlt.bResult = false;
            ErrorCode errCode = new ErrorCode();
            string ret = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLPosOrderInfo), "采购-联营特价补差单查询明细表:" + param);
                // The model is handed on without checks.
                PosOrderParam model = JsonHelp.ToObject<PosOrderParam>(param);
                // Key validation, if any, happens in the data layer's SelectLYTJBCDetail.
                rlt = GetInstance().SelectLYTJBCDetail(model);
            }
            catch (SqlException sqlex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), sqlex);
                rlt.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.Sql_er);
                rlt.errMsg = "数据库链接操作异常";
                rlt.sErrCodeMsg = sqlex.Message;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), ex);
                rlt.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.Unknow_er);
                rlt.errMsg = "未知的异常错误";
                rlt.sErrCodeMsg = ex.Message;
            }
            finally
            {
                //回传参数
                ret = JsonHelp.ToString(rlt);
            }
            return ret;
        }
        #endregion

        /// <summary>
        /// 获取采购管理业务实体    
        /// </summary>   
        private ICaiGouGuanLi GetInstance()
        {
            // Resolves the data service through BizCommand.Create by the name string and casts it
            // to ICaiGouGuanLi. Every caller invokes this inside its try, so a failed creation or
            // an InvalidCastException is reported as Unknow_er. A null from Create passes the cast
            // and then fails at the method call with NullReferenceException, which the same
            // handler catches.
            return (ICaiGouGuanLi)BizCommand.Create("BizCaiGouGuanLi");
        }


    }
}
