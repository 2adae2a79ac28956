/*
 * Takes batches of purchasing-related documents uploaded from the mobile side, checks each
 * master/detail pair and hands the whole batch to a business object for saving, always answering
 * with a JSON-serialized Result. All eight public methods follow one pattern: build a failing
 * Result, reject the batch on the first invalid document, call the matching method on the object
 * that GetInstance creates by name, and turn any exception into error fields on the Result.
 * Validation is finished for every document before anything is passed on, so a rejected batch
 * never reaches the storage layer. The class keeps no state between calls except the errorEr
 * field, which some error handlers read.
 */
using MILELOR.DBUtility;
using MILELOR.Mobile.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace MILELOR.Mobile.BLL.Command
{
    /// <summary>
    /// 业务层
    /// </summary>
    public class BLCaiGouUpload
    {
        /// <summary>
        /// Read only by the general exception handlers of PiAdd, RoAdd, JaAdd, DMQZZAdd, TJBCAdd
        /// and LYBCAdd, which put the string form of its GetHashCode into errMsg.
        /// </summary>
        private ErrorCode errorEr;
        /// <summary>
        /// 采购计划上传
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public string JhAdd(List<jhHXUpdata> models)
        {
            // Result starts with bResult false, so every early validation return and every catch
            // reports failure unless the business object's own Result replaces it after a
            // successful call.
            Result result = new Result();
            result.bResult = false;
            // Early returns inside the try compute their JSON before the finally block runs, so
            // the finally block's assignment to returnStr does not change what those returns send
            // back; returnStr matters only when the try completes or a catch runs.
            string returnStr = string.Empty;
            List<CommandInfo> sqlStringList = new List<CommandInfo>();
            try
            {
                // Count is tested before models[0] is indexed, and || short-circuits, so an empty
                // list returns the "data cannot be empty" message without touching element zero;
                // only the first element's master and detail are inspected here.
                if (models == null || models.Count <= 0 || models[0].master == null || models[0].detail == null)
                {
                    result.errMsg = "采购计划单 数据不能为空";
                    return JsonHelp.ToString(result);
                }
                // Every document is checked before any is handed on, and the first failure ends
                // the call. For a batch of three where the second has a blank sheet_no, the caller
                // gets the "sheet number is empty" message and nothing is sent for saving.
                foreach (var item in models)
                {
                    // IsNullOrWhiteSpace rejects null, "" and strings of only spaces, so "   "
                    // counts as a missing sheet number.
                    if (string.IsNullOrWhiteSpace(item.master.sheet_no))
                    {
                        result.errMsg = "单号为空，请上传单号!";
                        return JsonHelp.ToString(result);
                    }
                    if (string.IsNullOrWhiteSpace(item.master.branch_no))
                    {
                        result.errMsg = "目标机构为空，请上传目标机构!";
                        return JsonHelp.ToString(result);
                    }
                    // This per-document check also covers the first element, and unlike the test
                    // before the loop it rejects an empty detail list. A first document with a
                    // non-null but empty detail list passes the earlier test and is stopped here,
                    // with its sheet_no quoted in the message.
                    if (item.detail == null || item.detail.Count <= 0)
                    {
                        result.errMsg = "采购计划单号[" + item.master.sheet_no + "] 与其关联的子表数据为空!";
                        return JsonHelp.ToString(result);
                    }
                }
                // The business object's Result replaces the local one entirely, so whatever it
                // reports, including bResult, becomes the response. If the call throws, result
                // stays the local object with bResult false and the catch blocks add the error
                // fields.
                result = GetInstance().JhAdd(models);
            }
            catch (SqlException SqlEx)
            {
                // The exception is logged first; the Result is then filled in and still returned
                // as JSON through the finally block, so the caller never sees the exception
                // itself.
                Log.WriteLog(typeof(BLPosInfo), SqlEx);
                // SqlException derives from Exception, so this handler must come before the
                // general one. In the reverse order the compiler rejects the more specific catch
                // as unreachable.
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.over_error_data_source.GetHashCode());
                // The exception's message is sent back to the caller
                // in sErrCodeMsg.
                result.sErrCodeMsg = SqlEx.Message;
                // The caller gets a fixed "database connection operation error" text in errMsg,
                // while the driver's own message goes in sErrCodeMsg.
                result.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosInfo), ex);
                // Any other failure gets the error_service code. This includes an
                // InvalidCastException from GetInstance, because the factory call happens inside
                // the try. In JhAdd and PoAdd, both errMsg and sErrCodeMsg carry the exception
                // message.
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.error_service.GetHashCode());
                result.errMsg = ex.Message;
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                // Runs after the try completes or a catch finishes, and serializes whichever
                // Result is current at that point: the business object's on success, the local one
                // with error fields on failure.
                returnStr = JsonHelp.ToString(result);
            }
            return returnStr;
        }
        /// <summary>
        /// 采购订货上传
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public string PoAdd(List<poUpdata> models)
        {
            // Same flow as JhAdd, applied to purchase-order uploads. Only the messages and the
            // business method called differ.
            Result result = new Result();
            result.bResult = false;
            string returnStr = string.Empty;
            List<CommandInfo> sqlStringList = new List<CommandInfo>();
            try
            {
                // Same empty-batch test as in JhAdd. Count is checked before element zero is read.
                if (models == null || models.Count <= 0 || models[0].master == null || models[0].detail == null)
                {
                    result.errMsg = "采购订货 数据不能为空";
                    return JsonHelp.ToString(result);
                }
                foreach (var item in models)
                {
                    if (string.IsNullOrWhiteSpace(item.master.sheet_no))
                    {
                        result.errMsg = "单号为空，请上传单号!";
                        return JsonHelp.ToString(result);
                    }
                    if (string.IsNullOrWhiteSpace(item.master.branch_no))
                    {
                        result.errMsg = "目标机构为空，请上传目标机构!";
                        return JsonHelp.ToString(result);
                    }
                    if (item.detail == null || item.detail.Count <= 0)
                    {
                        result.errMsg = "采购订货单号[" + item.master.sheet_no + "] 与其关联的子表数据为空!";
                        return JsonHelp.ToString(result);
                    }
                }
                // Returns the business object's Result for purchase orders; its content becomes
                // the response unchanged.
                result = GetInstance().PoAdd(models);
            }
            catch (SqlException SqlEx)
            {
                Log.WriteLog(typeof(BLPosInfo), SqlEx);
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.over_error_data_source.GetHashCode());
                result.sErrCodeMsg = SqlEx.Message;
                result.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosInfo), ex);
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.error_service.GetHashCode());
                result.errMsg = ex.Message;
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                returnStr = JsonHelp.ToString(result);
            }
            return returnStr;
        }
        /// <summary>
        /// 采购入库上传
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public string PiAdd(List<piUpdata> models)
        {
            // Same flow as JhAdd, applied to receiving/inspection uploads. The general exception
            // handler here fills errMsg differently.
            Result result = new Result();
            result.bResult = false;
            string returnStr = string.Empty;
            List<CommandInfo> sqlStringList = new List<CommandInfo>();
            try
            {
                if (models == null || models.Count <= 0 || models[0].master == null || models[0].detail == null)
                {
                    result.errMsg = "入库验收 数据不能为空";
                    return JsonHelp.ToString(result);
                }
                foreach (var item in models)
                {
                    if (string.IsNullOrWhiteSpace(item.master.sheet_no))
                    {
                        result.errMsg = "单号为空，请上传单号!";
                        return JsonHelp.ToString(result);
                    }
                    if (string.IsNullOrWhiteSpace(item.master.branch_no))
                    {
                        result.errMsg = "目标机构为空，请上传目标机构!";
                        return JsonHelp.ToString(result);
                    }
                    if (item.detail == null || item.detail.Count <= 0)
                    {
                        result.errMsg = "入库验收单号[" + item.master.sheet_no + "] 与其关联的子表数据为空!";
                        return JsonHelp.ToString(result);
                    }
                }
                // The receiving batch reaches this call only after every document has a sheet
                // number, a target branch and at least one detail row.
                result = GetInstance().PiAdd(models);
            }
            catch (SqlException SqlEx)
            {
                Log.WriteLog(typeof(BLPosInfo), SqlEx);
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.over_error_data_source.GetHashCode());
                result.sErrCodeMsg = SqlEx.Message;
                result.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosInfo), ex);
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.error_service.GetHashCode());
                // Here errMsg is taken from the errorEr field rather than from the exception. The
                // exception's message reaches the caller only through sErrCodeMsg.
                result.errMsg = errorEr.GetHashCode().ToString();
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                returnStr = JsonHelp.ToString(result);
            }
            return returnStr;
        }
        /// <summary>
        /// 采购退货上传
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public string RoAdd(List<roUpdata> models)
        {
            // Same flow as PiAdd, applied to purchase-return uploads. It has the same three
            // per-document checks and the same errMsg source in the general handler.
            Result result = new Result();
            result.bResult = false;
            string returnStr = string.Empty;
            List<CommandInfo> sqlStringList = new List<CommandInfo>();
            try
            {
                if (models == null || models.Count <= 0 || models[0].master == null || models[0].detail == null)
                {
                    result.errMsg = "采购退货上传数据不能为空";
                    return JsonHelp.ToString(result);
                }
                foreach (var item in models)
                {
                    if (string.IsNullOrWhiteSpace(item.master.sheet_no))
                    {
                        result.errMsg = "单号为空，请上传单号!";
                        return JsonHelp.ToString(result);
                    }
                    if (string.IsNullOrWhiteSpace(item.master.branch_no))
                    {
                        result.errMsg = "目标机构为空，请上传目标机构!";
                        return JsonHelp.ToString(result);
                    }
                    if (item.detail == null || item.detail.Count <= 0)
                    {
                        result.errMsg = "采购退货单号[" + item.master.sheet_no + "] 与其关联的子表数据为空!";
                        return JsonHelp.ToString(result);
                    }
                }
                // Called only after every return document has passed all three checks.
                result = GetInstance().RoAdd(models);
            }
            catch (SqlException SqlEx)
            {
                Log.WriteLog(typeof(BLPosInfo), SqlEx);
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.over_error_data_source.GetHashCode());
                result.sErrCodeMsg = SqlEx.Message;
                result.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosInfo), ex);
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.error_service.GetHashCode());
                // As in PiAdd, errMsg comes from errorEr and the exception text goes only to
                // sErrCodeMsg.
                result.errMsg = errorEr.GetHashCode().ToString();
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                returnStr = JsonHelp.ToString(result);
            }
            return returnStr;
        }
        /// <summary>
        /// 采购退货计划
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public string JaAdd(List<JaUpdata> models)
        {
            // Same flow as RoAdd, applied to purchase-return plan uploads.
            Result result = new Result();
            result.bResult = false;
            string returnStr = string.Empty;
            List<CommandInfo> sqlStringList = new List<CommandInfo>();
            try
            {
                if (models == null || models.Count <= 0 || models[0].master == null || models[0].detail == null)
                {
                    result.errMsg = "采购退货计划上传数据不能为空";
                    return JsonHelp.ToString(result);
                }
                foreach (var item in models)
                {
                    if (string.IsNullOrWhiteSpace(item.master.sheet_no))
                    {
                        result.errMsg = "单号为空，请上传单号!";
                        return JsonHelp.ToString(result);
                    }
                    if (string.IsNullOrWhiteSpace(item.master.branch_no))
                    {
                        result.errMsg = "目标机构为空，请上传目标机构!";
                        return JsonHelp.ToString(result);
                    }
                    if (item.detail == null || item.detail.Count <= 0)
                    {
                        result.errMsg = "采购退货计划单号[" + item.master.sheet_no + "] 与其关联的子表数据为空!";
                        return JsonHelp.ToString(result);
                    }
                }
                // Called only after every return-plan document has passed all three checks.
                result = GetInstance().JaAdd(models);
            }
            catch (SqlException SqlEx)
            {
                Log.WriteLog(typeof(BLPosInfo), SqlEx);
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.over_error_data_source.GetHashCode());
                result.sErrCodeMsg = SqlEx.Message;
                result.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosInfo), ex);
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.error_service.GetHashCode());
                result.errMsg = errorEr.GetHashCode().ToString();
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                returnStr = JsonHelp.ToString(result);
            }
            return returnStr;
        }
        /// <summary>
        /// DM期制作单上传
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public string DMQZZAdd(List<DMQZZUpdata> models)
        {
            // Same flow as the other uploads, but each document is checked only for a sheet number
            // and detail rows. A blank branch_no is not rejected here.
            Result result = new Result();
            result.bResult = false;
            string returnStr = string.Empty;
            List<CommandInfo> sqlStringList = new List<CommandInfo>();
            try
            {
                if (models == null || models.Count <= 0 || models[0].master == null || models[0].detail == null)
                {
                    result.errMsg = " DM期制作单上传数据不能为空";
                    return JsonHelp.ToString(result);
                }
                foreach (var item in models)
                {
                    // This loop has two checks instead of three, so a document that would fail the
                    // branch check in the purchasing uploads passes through to the business
                    // object.
                    if (string.IsNullOrWhiteSpace(item.master.sheet_no))
                    {
                        result.errMsg = "单号为空，请上传单号!";
                        return JsonHelp.ToString(result);
                    }
                    if (item.detail == null || item.detail.Count <= 0)
                    {
                        result.errMsg = " DM期制作单号[" + item.master.sheet_no + "] 与其关联的子表数据为空!";
                        return JsonHelp.ToString(result);
                    }
                }
                // Called only after every document has a sheet number and at least one detail row.
                result = GetInstance().DMQZZAdd(models);
            }
            catch (SqlException SqlEx)
            {
                Log.WriteLog(typeof(BLPosInfo), SqlEx);
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.over_error_data_source.GetHashCode());
                result.sErrCodeMsg = SqlEx.Message;
                result.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosInfo), ex);
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.error_service.GetHashCode());
                result.errMsg = errorEr.GetHashCode().ToString();
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                returnStr = JsonHelp.ToString(result);
            }
            return returnStr;
        }
        /// <summary>
        /// 购销特价补差单
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public string TJBCAdd(List<TJBCUpdata> models)
        {
            // Validates like DMQZZAdd, with sheet number and detail rows only and no branch check,
            // for purchase-sale special-price compensation documents.
            Result result = new Result();
            result.bResult = false;
            string returnStr = string.Empty;
            List<CommandInfo> sqlStringList = new List<CommandInfo>();
            try
            {
                if (models == null || models.Count <= 0 || models[0].master == null || models[0].detail == null)
                {
                    result.errMsg = "购销特价补差单上传数据不能为空";
                    return JsonHelp.ToString(result);
                }
                foreach (var item in models)
                {
                    if (string.IsNullOrWhiteSpace(item.master.sheet_no))
                    {
                        result.errMsg = "单号为空，请上传单号!";
                        return JsonHelp.ToString(result);
                    }
                    if (item.detail == null || item.detail.Count <= 0)
                    {
                        result.errMsg = "购销特价补差单号[" + item.master.sheet_no + "] 与其关联的子表数据为空!";
                        return JsonHelp.ToString(result);
                    }
                }
                // The batch goes to the business object's TJBCAdd method.
                result = GetInstance().TJBCAdd(models);
            }
            catch (SqlException SqlEx)
            {
                Log.WriteLog(typeof(BLPosInfo), SqlEx);
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.over_error_data_source.GetHashCode());
                result.sErrCodeMsg = SqlEx.Message;
                result.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosInfo), ex);
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.error_service.GetHashCode());
                result.errMsg = errorEr.GetHashCode().ToString();
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                returnStr = JsonHelp.ToString(result);
            }
            return returnStr;
        }
        /// <summary>
        /// 联营特价补差单
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public string LYBCAdd(List<TJBCUpdata> models)
        {
            // Takes the same TJBCUpdata type and runs the same two checks as TJBCAdd. The only
            // difference in handling is the business method called, which selects the
            // joint-operation variant.
            Result result = new Result();
            result.bResult = false;
            string returnStr = string.Empty;
            List<CommandInfo> sqlStringList = new List<CommandInfo>();
            try
            {
                if (models == null || models.Count <= 0 || models[0].master == null || models[0].detail == null)
                {
                    result.errMsg = " 联营特价补差单上传数据不能为空";
                    return JsonHelp.ToString(result);
                }
                foreach (var item in models)
                {
                    if (string.IsNullOrWhiteSpace(item.master.sheet_no))
                    {
                        result.errMsg = "单号为空，请上传单号!";
                        return JsonHelp.ToString(result);
                    }
                    if (item.detail == null || item.detail.Count <= 0)
                    {
                        result.errMsg = "联营特价补差单号[" + item.master.sheet_no + "] 与其关联的子表数据为空!";
                        return JsonHelp.ToString(result);
                    }
                }
                // Sends the same model type to LYBCAdd instead of TJBCAdd, so it is the method
                // chosen, not the data shape, that separates the two document kinds.
                result = GetInstance().LYBCAdd(models);
            }
            catch (SqlException SqlEx)
            {
                Log.WriteLog(typeof(BLPosInfo), SqlEx);
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.over_error_data_source.GetHashCode());
                result.sErrCodeMsg = SqlEx.Message;
                result.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosInfo), ex);
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.error_service.GetHashCode());
                result.errMsg = errorEr.GetHashCode().ToString();
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                returnStr = JsonHelp.ToString(result);
            }
            return returnStr;
        }
        private ICaiGouUpload GetInstance()
        {
            // A new object is requested from BizCommand.Create by the name "BizCaiGouUpload" on
            // every call, and this class keeps no cached instance. If the created object does not
            // implement ICaiGouUpload, the cast throws InvalidCastException. Every public method
            // calls this inside its try block, so its general handler reports that exception as an
            // error.
            return (ICaiGouUpload)BizCommand.Create("BizCaiGouUpload");
        }
    }
}
