/*
 * Turns JSON request strings from the mobile side into typed parameter objects, checks the fields
 * each request needs, and passes valid requests to a business object reached through
 * IPosOrderInfo. The reply is that object's Result serialized back to JSON. Most public methods
 * follow one pattern: start from a Result whose bResult is false, deserialize with
 * JsonHelp.ToObject, and return early with an errMsg when a required field is blank. When every
 * check passes, the method calls GetInstance() and then the interface method of the same name.
 * Exceptions raised while handling the request are logged and turned into an error Result, so the
 * caller gets a JSON error reply instead of an exception. No state is kept between calls, because
 * each request builds its own Result and fetches its own business object.
 */
using System;
using MILELOR.Utility;
using MILELOR.Mobile.Model;

namespace MILELOR.Mobile.BLL.Command
{
    /// <summary>
    /// POS库
    /// </summary>
    public class BLPosOrderInfo
    {
        /// <summary>
        /// 查询前台销售价格
        /// </summary>
        public string SelectPosAmt(string param)
        {
            Result result = new Result();
            result.bResult = false;
            string JsonRetu = string.Empty;
            try
            {
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), ex);
                result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.INTERNALERROR);
                result.errMsg = ErrorCode.INTERNALERROR.ToString();
                // The JSON reply carries the exception's message, not its stack trace.
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                // Serializing in finally means the reply string is built on both the normal path
                // and the exception path, after the catch has filled in the error fields.
                JsonRetu = JsonHelp.ToString(result);
            }
            return JsonRetu;
        }

        /// <summary>
        /// 查询前台销售价格
        /// </summary>
        public string SelectSale(string param)
        {
            // The Result starts as a failure, so every early return below sends bResult false with
            // only errMsg set. sErrCode keeps whatever default Result gives it, which lets callers
            // tell a validation rejection (no code) from a caught exception (INTERNALERROR code).
            Result result = new Result();
            result.bResult = false;
            string JsonRetu = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLPosOrderInfo), "前台销售查询价格 = " + param);
                // The request is wrapped twice. The outer PosUpDataParam is parsed first, and its
                // updata member holds a second JSON string that is parsed into biUpdata below.
                // Both parse results are checked for null, since either level can come back empty.
                PosUpDataParam posUpDataParam = JsonHelp.ToObject<PosUpDataParam>(param);
                if (posUpDataParam == null)
                {
                    result.errMsg = "传入数据为空";
                    // The string built in this return statement is what the caller receives. The
                    // finally block still runs and serializes result again into JsonRetu, but that
                    // second string is discarded because the return value was already taken.
                    return JsonHelp.ToString(result);
                }
                biUpdata biData = new biUpdata();
                biData = JsonHelp.ToObject<biUpdata>(posUpDataParam.updata);
                // Logging the re-serialized inner object, not the raw updata text, shows what the
                // parser actually understood from the payload.
                Log.WriteDebug(typeof(BLPosOrderInfo), "2、前台销售1:" + JsonHelp.ToString(biData));
                // An inner payload that does not parse to an object and one that lacks item_id get
                // the same message. The item is checked before the branch, so a request missing
                // both reports the item problem first.
                if (biData == null || string.IsNullOrWhiteSpace(biData.item_id))
                {
                    result.errMsg = "前台销售数据为0";
                    return JsonHelp.ToString(result);
                }
                // branchNo is required only after the item passes. A request with an item but a
                // blank branch is stopped here and never reaches the business object.
                if (string.IsNullOrWhiteSpace(biData.branchNo))
                {
                    result.errMsg = "目标机构为空，请上传目标机构!";
                    return JsonHelp.ToString(result);
                }
                // Only a fully validated biData reaches the business object. Its Result replaces
                // the local one whole, so on this path bResult, errMsg and any data all come from
                // that call.
                result = GetInstance().SelectSale(biData);
            }
            catch (Exception ex)
            {
                // Exceptions from either parse, from GetInstance or from the business call all end
                // here with the INTERNALERROR code. The assignment on the last try line never
                // completed, so result is still the local object with bResult false.
                Log.WriteLog(typeof(BLPosOrderInfo), ex);
                result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.INTERNALERROR);
                result.errMsg = ErrorCode.INTERNALERROR.ToString();
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                JsonRetu = JsonHelp.ToString(result);
            }
            return JsonRetu;
        }

        /// <summary>
        /// 单据审核
        /// </summary>
        public string ApproveSheet(string param)
        {
            Result result = new Result();
            result.bResult = false;
            string JsonRetu = string.Empty;
            try
            {
                Log.WriteDebug("单据审核 json:" + param);
                // Only sheet_no is checked here. Any other ApproveParam members go to the business
                // approve call exactly as the client sent them.
                ApproveParam searcher = JsonHelp.ToObject<ApproveParam>(param);
                if (string.IsNullOrWhiteSpace(searcher.sheet_no))
                {
                    result.errMsg = "单据编号 不能为空！";
                    return JsonHelp.ToString(result);
                }
                // Approval happens entirely inside the business object. This layer adds nothing
                // beyond the non-blank sheet number check.
                result = GetInstance().ApproveSheet(searcher);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), ex);
                result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.INTERNALERROR);
                result.errMsg = ErrorCode.INTERNALERROR.ToString();
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                JsonRetu = JsonHelp.ToString(result);
            }
            return JsonRetu;
        }

        /// <summary>
        /// 盘点 明细
        /// </summary>
        public string SelectPdDetail(string param)
        {
            Result result = new Result();
            result.bResult = false;
            string JsonRetu = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLPosOrderInfo), "盘点 明细:" + param);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), ex);
                result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.INTERNALERROR);
                result.errMsg = ErrorCode.INTERNALERROR.ToString();
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                JsonRetu = JsonHelp.ToString(result);
            }
            return JsonRetu;
        }

        /// <summary>
        /// 盘点 主表
        /// </summary>
        public string SelectPdMaster(string param)
        {
            Result result = new Result();
            result.bResult = false;
            string JsonRetu = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLPosOrderInfo), "盘点  主表:" + param);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), ex);
                result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.INTERNALERROR);
                result.errMsg = ErrorCode.INTERNALERROR.ToString();
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                JsonRetu = JsonHelp.ToString(result);
                Log.WriteDebug("finally:" + JsonRetu);
            }
            return JsonRetu;
        }

        /// <summary>
        /// 拣货单(配送)查询 明细
        /// </summary>
        public string SelectLsLhDetail(string param)
        {
            Result result = new Result();
            result.bResult = false;
            string JsonRetu = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLPosOrderInfo), "拣货单(配送)查询 明细:" + param);
                // The delivery pick-list detail request names its sheet through sheetNo. The lock
                // and approval requests below use sheet_no instead, so the JSON key differs per
                // request type.
                PosOrderParam searcher = JsonHelp.ToObject<PosOrderParam>(param);
                if (string.IsNullOrWhiteSpace(searcher.sheetNo))
                {
                    result.errMsg = "单号 不能为空！";
                    return JsonHelp.ToString(result);
                }
                // searcher reaches the business object unchanged. The sheet number is passed as
                // sent, with no trimming, even though the blank check ignored surrounding
                // whitespace.
                result = GetInstance().SelectLsLhDetail(searcher);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), ex);
                result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.INTERNALERROR);
                result.errMsg = ErrorCode.INTERNALERROR.ToString();
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                JsonRetu = JsonHelp.ToString(result);
            }
            return JsonRetu;
        }
        /// <summary>
        /// 拣货单(配送)查询 主表
        /// </summary>
        public string SelectLsLhMaster(string param)
        {
            Result result = new Result();
            result.bResult = false;
            string JsonRetu = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLPosOrderInfo), "拣货单(配送)查询  主表:" + param);
                PosOrderParam searcher = JsonHelp.ToObject<PosOrderParam>(param);
                // The date range is normalized only when beginDate is non-empty. An endDate sent
                // without a beginDate skips this whole block and reaches the business object
                // untrimmed and without a time part.
                if (!string.IsNullOrEmpty(searcher.beginDate))
                {
                    if (!string.IsNullOrEmpty(searcher.endDate))
                    {
                        // The comparison parses the trimmed strings before any time suffix is
                        // added, and only a strictly later start is rejected, so a range that
                        // starts and ends on the same day passes. Text that Convert.ToDateTime
                        // cannot parse throws a FormatException, which the catch reports as
                        // INTERNALERROR.
                        if (Convert.ToDateTime(searcher.beginDate.Trim()) > Convert.ToDateTime(searcher.endDate.Trim()))
                        {
                            result.errMsg = "查询时间不合法，开始时间大于结束时间!";
                            return JsonHelp.ToString(result);
                        }
                        // Appending 23:59:59 makes the end day inclusive. An end of the form
                        // yyyy-MM-dd becomes yyyy-MM-dd 23:59:59, so records from anywhere in that
                        // last day still fall inside the range.
                        searcher.endDate = searcher.endDate.Trim() + " 23:59:59";
                    }

                    // The start becomes the first second of its day. This runs after the end is
                    // handled, so the comparison above has already used the bare day strings.
                    searcher.beginDate = searcher.beginDate.Trim() + " 00:00:00";
                }
                // By this point both dates, when both were sent, are full timestamps that cover
                // whole days from the start of the first day to the end of the last.
                result = GetInstance().SelectLsLhMaster(searcher);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), ex);
                result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.INTERNALERROR);
                result.errMsg = ErrorCode.INTERNALERROR.ToString();
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                JsonRetu = JsonHelp.ToString(result);
            }
            return JsonRetu;
        }

        /// <summary>
        /// 拣货单(批发)查询 明细
        /// </summary>
        public string SelectPfLhDetail(string param)
        {
            Result result = new Result();
            result.bResult = false;
            string JsonRetu = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLPosOrderInfo), "拣货单(批发)查询  明细:" + param);
                // The wholesale pick-list detail uses the same PosOrderParam and the same sheetNo
                // rule as the delivery detail. Only the business method called differs.
                PosOrderParam searcher = JsonHelp.ToObject<PosOrderParam>(param);
                if (string.IsNullOrWhiteSpace(searcher.sheetNo))
                {
                    result.errMsg = "单号 不能为空！";
                    return JsonHelp.ToString(result);
                }
                result = GetInstance().SelectPfLhDetail(searcher);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), ex);
                result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.INTERNALERROR);
                result.errMsg = ErrorCode.INTERNALERROR.ToString();
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                JsonRetu = JsonHelp.ToString(result);
            }
            return JsonRetu;
        }
        /// <summary>
        /// 拣货单(批发)查询 主表
        /// </summary>
        public string SelectPfLhMaster(string param)
        {
            Result result = new Result();
            result.bResult = false;
            string JsonRetu = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLPosOrderInfo), "拣货单(批发)查询  主表:" + param);
                PosOrderParam searcher = JsonHelp.ToObject<PosOrderParam>(param);
                // The wholesale master query applies the same date rules as the delivery master.
                // The range is checked on bare days, then widened to run from 00:00:00 on the
                // first day to 23:59:59 on the last, and only when beginDate is present.
                if (!string.IsNullOrEmpty(searcher.beginDate))
                {
                    if (!string.IsNullOrEmpty(searcher.endDate))
                    {
                        if (Convert.ToDateTime(searcher.beginDate.Trim()) > Convert.ToDateTime(searcher.endDate.Trim()))
                        {
                            result.errMsg = "查询时间不合法，开始时间大于结束时间!";
                            return JsonHelp.ToString(result);
                        }
                        searcher.endDate = searcher.endDate.Trim() + " 23:59:59";
                    }

                    searcher.beginDate = searcher.beginDate.Trim() + " 00:00:00";
                }
                // The adjusted searcher, with its padded timestamps, is what the wholesale master
                // query receives.
                result = GetInstance().SelectPfLhMaster(searcher);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), ex);
                result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.INTERNALERROR);
                result.errMsg = ErrorCode.INTERNALERROR.ToString();
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                JsonRetu = JsonHelp.ToString(result);
            }
            return JsonRetu;
        }

        /// <summary>
        /// 批发获取商品生产日期
        /// </summary>
        public string SelectPfItemDate(string param)
        {
            Result result = new Result();
            result.bResult = false;
            string JsonRetu = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLPosOrderInfo), "批发获取商品生产日期:" + param);
                PfItemDateParam searcher = JsonHelp.ToObject<PfItemDateParam>(param);
                // The production-date lookup needs only a non-blank item_id. Any other
                // PfItemDateParam members are passed through without checks.
                if (string.IsNullOrWhiteSpace(searcher.item_id))
                {
                    result.errMsg = "商品编号 不能为空！";
                    return JsonHelp.ToString(result);
                }
                result = GetInstance().SelectPfItemDate(searcher);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), ex);
                result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.INTERNALERROR);
                result.errMsg = ErrorCode.INTERNALERROR.ToString();
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                JsonRetu = JsonHelp.ToString(result);
            }
            return JsonRetu;
        }

        /// <summary>
        /// 查询客户价格表
        /// </summary>
        public string SelectCustPrice(string param)
        {
            Result result = new Result();
            result.bResult = false;
            string JsonRetu = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLPosOrderInfo), "1、查询客户价格表 = " + param);
                // Unlike SelectSale, the customer price request is parsed in a single step.
                // cust_no sits directly on the top-level object, so there is no inner JSON string
                // to unpack.
                biCustUpdataParam posUpDataParam = JsonHelp.ToObject<biCustUpdataParam>(param);
                if (posUpDataParam == null)
                {
                    result.errMsg = "传入数据为空";
                    return JsonHelp.ToString(result);
                }
                // The null check must come before this one, because reading cust_no from a null
                // object would throw and be reported as an internal error instead of this message.
                if (string.IsNullOrWhiteSpace(posUpDataParam.cust_no))
                {
                    result.errMsg = "客户ID为空";
                    return JsonHelp.ToString(result);
                }
                result = GetInstance().SelectCustPrice(posUpDataParam);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), ex);
                result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.INTERNALERROR);
                result.errMsg = ErrorCode.INTERNALERROR.ToString();
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                JsonRetu = JsonHelp.ToString(result);
            }
            return JsonRetu;
        }


        /// <summary>
        /// 查询拣货单据锁定
        /// </summary>
        public string SelectOrderLock(string param)
        {
            Result result = new Result();
            result.bResult = false;
            string JsonRetu = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLPosOrderInfo), "查询拣货单据锁定 = " + param);
                PosOrderLockParam posUpDataParam = JsonHelp.ToObject<PosOrderLockParam>(param);
                // The lock read, insert, update and delete methods all apply the same three checks
                // in the same order: the object, then sheet_no, then branch_no. Every lock
                // operation therefore needs both the sheet and the target branch.
                if (posUpDataParam == null)
                {
                    result.bResult = false;
                    result.errMsg = "传入数据为空";
                    return JsonHelp.ToString(result);
                }
                if (string.IsNullOrWhiteSpace(posUpDataParam.sheet_no))
                {
                    result.errMsg = "传入单号为空";
                    return JsonHelp.ToString(result);
                }
                if (string.IsNullOrWhiteSpace(posUpDataParam.branch_no))
                {
                    result.errMsg = "目标机构为空，请上传目标机构!";
                    return JsonHelp.ToString(result);
                }
                // The lock lookup receives the parsed object as is. Whether a lock exists is
                // decided by the business object, not here.
                result = GetInstance().SelectOrderLock(posUpDataParam);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), ex);
                result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.INTERNALERROR);
                result.errMsg = ErrorCode.INTERNALERROR.ToString();
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                JsonRetu = JsonHelp.ToString(result);
            }
            return JsonRetu;
        }

        /// <summary>
        /// 新增拣货单据锁定
        /// </summary>
        public string InsertOrderLock(string param)
        {
            Result result = new Result();
            result.bResult = false;
            string JsonRetu = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLPosOrderInfo), "新增拣货单据锁定 = " + param);
                // Inserting a lock uses the same PosOrderLockParam and the same rules as reading
                // one. The first blank field is the one reported.
                PosOrderLockParam posUpDataParam = JsonHelp.ToObject<PosOrderLockParam>(param);
                if (posUpDataParam == null)
                {
                    result.bResult = false;
                    result.errMsg = "传入数据为空";
                    return JsonHelp.ToString(result);
                }
                if (string.IsNullOrWhiteSpace(posUpDataParam.sheet_no))
                {
                    result.errMsg = "传入单号为空";
                    return JsonHelp.ToString(result);
                }
                if (string.IsNullOrWhiteSpace(posUpDataParam.branch_no))
                {
                    result.errMsg = "目标机构为空，请上传目标机构!";
                    return JsonHelp.ToString(result);
                }
                // Creating the lock record is left entirely to the business object's
                // InsertOrderLock.
                result = GetInstance().InsertOrderLock(posUpDataParam);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), ex);
                result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.INTERNALERROR);
                result.errMsg = ErrorCode.INTERNALERROR.ToString();
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                JsonRetu = JsonHelp.ToString(result);
            }
            return JsonRetu;
        }

        /// <summary>
        /// 修改拣货单据锁定
        /// </summary>
        public string UpdateOrderLock(string param)
        {
            Result result = new Result();
            result.bResult = false;
            string JsonRetu = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLPosOrderInfo), "修改拣货单据锁定 = " + param);
                // Updating a lock repeats the read and insert checks. A request is rejected at the
                // first of the three that fails.
                PosOrderLockParam posUpDataParam = JsonHelp.ToObject<PosOrderLockParam>(param);
                if (posUpDataParam == null)
                {
                    result.bResult = false;
                    result.errMsg = "传入数据为空";
                    return JsonHelp.ToString(result);
                }
                if (string.IsNullOrWhiteSpace(posUpDataParam.sheet_no))
                {
                    result.errMsg = "传入单号为空";
                    return JsonHelp.ToString(result);
                }
                if (string.IsNullOrWhiteSpace(posUpDataParam.branch_no))
                {
                    result.errMsg = "目标机构为空，请上传目标机构!";
                    return JsonHelp.ToString(result);
                }
                result = GetInstance().UpdateOrderLock(posUpDataParam);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), ex);
                result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.INTERNALERROR);
                result.errMsg = ErrorCode.INTERNALERROR.ToString();
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                JsonRetu = JsonHelp.ToString(result);
            }
            return JsonRetu;
        }

        /// <summary>
        /// 删除拣货单据锁定
        /// </summary>
        public string DeleteOrderLock(string param)
        {
            Result result = new Result();
            result.bResult = false;
            string JsonRetu = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLPosOrderInfo), "删除拣货单据锁定 = " + param);
                // Deleting a lock also needs both sheet_no and branch_no, so a lock cannot be
                // removed by sheet number alone through this method.
                PosOrderLockParam posUpDataParam = JsonHelp.ToObject<PosOrderLockParam>(param);
                if (posUpDataParam == null)
                {
                    result.bResult = false;
                    result.errMsg = "传入数据为空";
                    return JsonHelp.ToString(result);
                }
                if (string.IsNullOrWhiteSpace(posUpDataParam.sheet_no))
                {
                    result.errMsg = "传入单号为空";
                    return JsonHelp.ToString(result);
                }
                if (string.IsNullOrWhiteSpace(posUpDataParam.branch_no))
                {
                    result.errMsg = "目标机构为空，请上传目标机构!";
                    return JsonHelp.ToString(result);
                }
                result = GetInstance().DeleteOrderLock(posUpDataParam);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), ex);
                result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.INTERNALERROR);
                result.errMsg = ErrorCode.INTERNALERROR.ToString();
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                JsonRetu = JsonHelp.ToString(result);
            }
            return JsonRetu;
        }

        /// <summary>
        /// 前台销售查询
        /// </summary>
        public string SelQianTaiSaleSumReport_Item(string param)
        {
            Result result = new Result();
            result.bResult = false;
            string JsonRetu = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLPosOrderInfo), "前台销售查询-商品销售汇总 :" + param);
                QianTaiSelParam posUpDataParam = JsonHelp.ToObject<QianTaiSelParam>(param);
                // The front-desk sales summary only checks that the start is not later than the
                // end. No time suffixes are added, so the dates reach the business object trimmed
                // only for the comparison, and otherwise exactly as sent.
                if (!string.IsNullOrEmpty(posUpDataParam.beginDate))
                {
                    if (!string.IsNullOrEmpty(posUpDataParam.endDate))
                    {
                        if (Convert.ToDateTime(posUpDataParam.beginDate.Trim()) > Convert.ToDateTime(posUpDataParam.endDate.Trim()))
                        {
                            result.errMsg = "查询时间不合法，开始时间大于结束时间!";
                            // The early reply is stored in JsonRetu before returning. The finally
                            // block then overwrites the variable, but the returned value was
                            // captured first, so the caller still gets this rejection.
                            JsonRetu = JsonHelp.ToString(result);
                            return JsonRetu;
                        }
                    }
                }
                // The whole QianTaiSelParam goes to the report query, including any members this
                // method does not look at.
                result = GetInstance().SelQianTaiSaleSumReport_Item(posUpDataParam);
            }
            catch (System.Data.SqlClient.SqlException sqlexce)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), sqlexce);
                result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.DBERROR);
                result.errMsg = "数据库链接操作异常";
                result.sErrCodeMsg = sqlexce.Message;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), ex);
                result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.INTERNALERROR);
                result.errMsg = "未知的异常错误";
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                JsonRetu = JsonHelp.ToString(result);
            }
            return JsonRetu;
        }

        /// <summary>
        /// 单据审核批量
        /// </summary>
        public string ApproveSheetAll(string param)
        {
            Result result = new Result();
            result.bResult = false;
            string JsonRetu = string.Empty;
            try
            {
                Log.WriteDebug("单据审核 json:" + param);
                ApproveParam searcher = JsonHelp.ToObject<ApproveParam>(param);
                // Batch approval uses the same ApproveParam and the same non-blank sheet_no rule
                // as single approval. Only the business method called is different.
                if (string.IsNullOrWhiteSpace(searcher.sheet_no))
                {
                    result.errMsg = "单据编号 不能为空！";
                    return JsonHelp.ToString(result);
                }
                result = GetInstance().ApproveSheetAll(searcher);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), ex);
                result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.INTERNALERROR);
                result.errMsg = ErrorCode.INTERNALERROR.ToString();
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                JsonRetu = JsonHelp.ToString(result);
            }
            return JsonRetu;
        }

        /// <summary>
        /// 获取签名图片
        /// </summary>
        public string SelSignature(string param)
        {
            Result result = new Result();
            result.bResult = false;
            string JsonRetu = string.Empty;
            try
            {
                Log.WriteDebug("单据审核 json:" + param);
                ApproveParam searcher = JsonHelp.ToObject<ApproveParam>(param);
                // Fetching a signature image reuses ApproveParam and needs only sheet_no. The
                // image data, if any, comes back inside the Result from the business object.
                if (string.IsNullOrWhiteSpace(searcher.sheet_no))
                {
                    result.errMsg = "单据编号 不能为空！";
                    return JsonHelp.ToString(result);
                }
                result = GetInstance().SelSignature(searcher);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), ex);
                result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.INTERNALERROR);
                result.errMsg = ErrorCode.INTERNALERROR.ToString();
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                JsonRetu = JsonHelp.ToString(result);
            }
            return JsonRetu;
        }


        /// <summary>
        /// 单据拣货
        /// </summary>
        public string PickSheet(string param)
        {
            Result result = new Result();
            result.bResult = false;
            string JsonRetu = string.Empty;
            try
            {
                // This is the only method that logs its request through WriteInfo rather than
                // WriteDebug.
                Log.WriteInfo(typeof(BLPosOrderInfo), "单据拣货 json:" + param);
                PickParam searcher = JsonHelp.ToObject<PickParam>(param);
                // Picking needs three fields, checked in this order: sheet_no, startpick_flag,
                // then type. The reply names only the first one that is blank, so a client missing
                // several fields learns of them one request at a time.
                if (string.IsNullOrWhiteSpace(searcher.sheet_no))
                {
                    result.errMsg = "单据编号 不能为空！";
                    return JsonHelp.ToString(result);
                }
                if (string.IsNullOrWhiteSpace(searcher.startpick_flag))
                {
                    result.errMsg = "拣货方式 不能为空！";
                    return JsonHelp.ToString(result);
                }
                if (string.IsNullOrWhiteSpace(searcher.type))
                {
                    result.errMsg = "拣货类型 不能为空！";
                    return JsonHelp.ToString(result);
                }
                // Only when all three fields are present is the pick request handed to the
                // business object.
                result = GetInstance().PickSheet(searcher);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), ex);
                result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.INTERNALERROR);
                result.errMsg = ErrorCode.INTERNALERROR.ToString();
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                JsonRetu = JsonHelp.ToString(result);
            }
            return JsonRetu;
        }


        /// <summary>
        /// 检验单据是否执行
        /// </summary>
        public string ExecSheetAll(string param)
        {
            Result result = new Result();
            result.bResult = false;
            string JsonRetu = string.Empty;
            try
            {
                Log.WriteDebug("是否存在单据 json:" + param);
                ApproveParam searcher = JsonHelp.ToObject<ApproveParam>(param);
                // Checking whether a sheet has been executed needs both sheet_no and type. The
                // sheet number is checked first, so a request with neither reports the sheet
                // number.
                if (string.IsNullOrWhiteSpace(searcher.sheet_no))
                {
                    result.errMsg = "单据编号 不能为空！";
                    return JsonHelp.ToString(result);
                }
                if (string.IsNullOrWhiteSpace(searcher.type))
                {
                    result.errMsg = "单据类型 不能为空！";
                    return JsonHelp.ToString(result);
                }
                // The business object decides whether the sheet has been executed and reports that
                // in the returned Result.
                result = GetInstance().ExecSheetAll(searcher);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosOrderInfo), ex);
                result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.INTERNALERROR);
                result.errMsg = ErrorCode.INTERNALERROR.ToString();
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                JsonRetu = JsonHelp.ToString(result);
            }
            return JsonRetu;
        }

        /// <summary>
        /// 获取Manager对象
        /// </summary>
        private IPosOrderInfo GetInstance()
        {
            // Each call asks BizCommand.Create for the business object by the name BizPosOrderInfo
            // and casts it to IPosOrderInfo. If the object does not implement the interface, the
            // cast throws InvalidCastException. A null passes the cast and fails with a
            // NullReferenceException at the method call. Every caller invokes this inside its try,
            // so either failure becomes an INTERNALERROR reply, and requests rejected by
            // validation never fetch the object at all.
            return (IPosOrderInfo)BizCommand.Create("BizPosOrderInfo");
        }

    }
}
