/*
 * Validates batches of stock documents sent by the mobile client and passes each batch to a
 * business object that BizCommand supplies under the name "BizStockUpload", cast to IStockUpload.
 * Each upload method first checks the list, then checks every document's master fields and detail
 * rows. It stops at the first problem and returns a message in a Result. If every check passes, it
 * hands the whole list on unchanged and keeps the Result that comes back. SelectOOprice differs
 * because it takes a JSON string and unpacks the list itself. Caught exceptions are logged and
 * mapped to code 2001 for SqlException and 4004 for anything else, and every path answers with the
 * Result serialized to JSON.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MILELOR.Mobile.Model;
using System.Data.SqlClient;
using MILELOR.Utility;

namespace MILELOR.Mobile.BLL.Command
{
    public class BLStockUpload
    {
        /// <summary>
        /// Read only by the general-exception handlers, which turn its integer value into text for
        /// errMsg.
        /// </summary>
        private ErrorCode errorEr;

        /// <summary>
        /// 库存调拨单新增上传
        /// </summary>
        /// <param name="models"></param>
        /// <returns>是否成功</returns>
        public string KcdbAdd(List<kcUpdata> models)
        {
            // Starts empty. A validation failure fills only errMsg, while a successful pass
            // replaces the whole object with the one returned by the business layer.
            Result result = new Result();
            SaveReturnResult srr = new SaveReturnResult();
            srr.boolReturn = false;
            string mString = string.Empty;
            try
            {
                // Only the first document's master and detail are tested here, so a null list, an
                // empty list or a first document missing either part gets the generic empty-data
                // message. Later documents are handled by the loop below.
                if (models == null || models.Count <= 0 || models[0].master == null || models[0].detail == null)
                {
                    result.errMsg = "库存调拨单上传数据不能为空";
                    mString = JsonHelp.ToString(result);
                    return mString;
                }
                // Every document is checked before anything is handed on, so one bad entry rejects
                // the whole batch. For example, with two documents where the second has a blank
                // d_branch_no, the loop returns the d_branch_no message and the business call
                // never runs. The checks run in the order sheet_no, branch_no, d_branch_no,
                // detail, and only the first failure is reported.
                foreach (kcUpdata km in models)
                {
                    // master is tested again because the guard above covers only models[0].
                    // Without this test, a later document with a null master would throw on the
                    // next line and come back as a 4004 error instead of a message.
                    if (km.master == null || string.IsNullOrWhiteSpace(km.master.sheet_no))
                    {
                        result.errMsg = "单号为空，请上传单号!";
                        return JsonHelp.ToString(result);
                    }
                    if (string.IsNullOrWhiteSpace(km.master.branch_no))
                    {
                        result.errMsg = "调出仓库为空，请上传调出仓库!";
                        return JsonHelp.ToString(result);
                    }
                    if (string.IsNullOrWhiteSpace(km.master.d_branch_no))
                    {
                        result.errMsg = "调入仓库为空，请上传调入仓库!";
                        return JsonHelp.ToString(result);
                    }
                    if (km.detail == null || km.detail.Count <= 0)
                    {
                        // The failing sheet_no is put into the message so the caller can tell
                        // which document had no detail rows.
                        result.errMsg = "库存调拨单单号[" + km.master.sheet_no + "] 与其关联的子表数据为空!";
                        return JsonHelp.ToString(result);
                    }
                }
                // The list goes on exactly as received. If the object from GetInstance does not
                // implement IStockUpload, the cast throws InvalidCastException, which lands in the
                // general handler below.
                result = GetInstance().KcdbAdd(models);
            }
            catch (SqlException ex)
            {
                // This handler must come before the general one, because C# rejects a catch clause
                // placed after one that already catches its base type.
                Log.WriteLog(typeof(BLPosInfo), ex);
                result.sErrCode = UtilityHandler.ToStringEx(2001);
                // The exception's message goes back to the caller in
                // sErrCodeMsg. errMsg holds only a short message.
                result.sErrCodeMsg = ex.Message;
                result.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosInfo), ex);
                // Any other exception gets code 4004. errMsg is set to errorEr's integer value as
                // text, and the exception's message goes to sErrCodeMsg.
                result.sErrCode = UtilityHandler.ToStringEx(4004);
                result.errMsg = ((int)errorEr).ToString();
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                // Runs on every exit, including the early validation returns. On those returns the
                // value has already been built from the same result, so the caller gets the same
                // JSON either way.
                mString = JsonHelp.ToString(result);
            }
            // Reached after success or a caught exception, and returns the JSON built in the
            // finally block.
            return mString;
        }

        /// <summary>
        /// 平价调拨单新增上传
        /// </summary>
        /// <param name="models"></param>
        /// <returns>是否成功</returns>
        public string PjdbAdd(List<kcUpdata> models)
        {
            // Follows the same steps as KcdbAdd: guard the first document, check every document,
            // then delegate to the business object's PjdbAdd.
            Result result = new Result();
            SaveReturnResult srr = new SaveReturnResult();
            srr.boolReturn = false;
            string mString = string.Empty;
            try
            {
                if (models == null || models.Count <= 0 || models[0].master == null || models[0].detail == null) 
                {
                    result.errMsg = "平价调拨单上传数据不能为空";
                    mString = JsonHelp.ToString(result);
                    return mString;
                }
                // Both branch_no and d_branch_no are required here, and a single failing document
                // stops the whole batch before anything is passed on.
                foreach (kcUpdata km in models)
                {
                    if (km.master == null || string.IsNullOrWhiteSpace(km.master.sheet_no))
                    {
                        result.errMsg = "单号为空，请上传单号!";
                        return JsonHelp.ToString(result);
                    }

                    if (string.IsNullOrWhiteSpace(km.master.branch_no)) 
                    {
                        result.errMsg = "调出仓库为空，请上传调出仓库!";
                        return JsonHelp.ToString(result);
                    }
                    if (string.IsNullOrWhiteSpace(km.master.d_branch_no))
                    {
                        result.errMsg = "调入仓库为空，请上传调入仓库!";
                        return JsonHelp.ToString(result);
                    }

                    if (km.detail == null || km.detail.Count <= 0)
                    {
                        result.errMsg = "平价调拨单单号[" + km.master.sheet_no + "] 与其关联的子表数据为空!";
                        return JsonHelp.ToString(result);
                    }
                }
                
                // The result returned by the business layer replaces the local one. Any exception
                // thrown inside it is caught below and recorded on the fresh local result instead.
                result = GetInstance().PjdbAdd(models);
            }
            catch (SqlException ex)
            {
                Log.WriteLog(typeof(BLPosInfo), ex);
                result.sErrCode = UtilityHandler.ToStringEx(2001);
                result.sErrCodeMsg = ex.Message;
                result.errMsg = "数据库链接操作异常";

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosInfo), ex);
                result.sErrCode = UtilityHandler.ToStringEx(4004);
                result.errMsg = ((int)errorEr).ToString();
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                mString = JsonHelp.ToString(result);
            }
            return mString;
        }

        /// <summary>
        /// 其他出入库单新增上传
        /// </summary>
        /// <param name="models"></param>
        /// <returns>是否成功</returns>
        public string QtcrkAdd(List<kcUpdata> models)
        {
            Result result = new Result();
            SaveReturnResult srr = new SaveReturnResult();
            srr.boolReturn = false;
            string mString = string.Empty;
            try
            {
                // The guard is the same as in the other uploads, and only the message text
                // differs.
                if (models == null || models.Count <= 0 || models[0].master == null || models[0].detail == null) 
                {
                    result.errMsg = "其他出入库单上传数据不能为空";
                    mString = JsonHelp.ToString(result);
                    return mString;
                }
                // This document type needs only branch_no, and there is no d_branch_no check. A
                // document still needs a sheet_no and at least one detail row.
                foreach (kcUpdata km in models)
                {
                    if (km.master == null || string.IsNullOrWhiteSpace(km.master.sheet_no))
                    {
                        result.errMsg = "单号为空，请上传单号!";
                        return JsonHelp.ToString(result);
                    }
                    if (string.IsNullOrWhiteSpace(km.master.branch_no))
                    {
                        result.errMsg = "仓库为空，请上传仓库!";
                        return JsonHelp.ToString(result);
                    }

                    if (km.detail == null || km.detail.Count <= 0)
                    {
                        result.errMsg = "其他出入库单单号[" + km.master.sheet_no + "] 与其关联的子表数据为空!";
                        return JsonHelp.ToString(result);
                    }
                }
                
                // The list is passed on as received once every document has passed.
                result = GetInstance().QtcrkAdd(models);
            }
            catch (SqlException ex)
            {
                Log.WriteLog(typeof(BLPosInfo), ex);
                result.sErrCode = UtilityHandler.ToStringEx(2001);
                result.sErrCodeMsg = ex.Message;
                result.errMsg = "数据库链接操作异常";

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosInfo), ex);
                result.sErrCode = UtilityHandler.ToStringEx(4004);
                result.errMsg = ((int)errorEr).ToString();
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                mString = JsonHelp.ToString(result);
            }
            return mString;
        }

        /// <summary>
        /// 综合调价单上传
        /// </summary>
        /// <param name="models"></param>
        /// <returns>是否成功</returns>
        public string PmAdd(List<pmUpdata> models)
        {
            Result result = new Result();
            SaveReturnResult srr = new SaveReturnResult();
            srr.boolReturn = false;
            string mString = string.Empty;
            try
            {
                if (models == null || models.Count <= 0 || models[0].master == null || models[0].detail == null)
                {
                    result.errMsg = "数据不能为空";
                    mString = JsonHelp.ToString(result);
                    return mString;
                }
                // Each document must have sheet_no, branch_no and at least one detail row. The
                // first failure returns at once.
                foreach (pmUpdata pm in models)
                {
                    // master is checked for null here as well. The guard above covers only
                    // the first document.
                    if (pm.master == null || string.IsNullOrWhiteSpace(pm.master.sheet_no))
                    {
                        result.errMsg = "单号为空，请上传单号!";
                        return JsonHelp.ToString(result);
                    }

                    if (string.IsNullOrWhiteSpace(pm.master.branch_no))
                    {
                        result.errMsg = "目标机构为空，请上传目标机构!";
                        return JsonHelp.ToString(result);
                    }

                    if (pm.detail == null || pm.detail.Count <= 0)
                    {
                        result.errMsg = "综合调价单号[" + pm.master.sheet_no + "] 与其关联的子表数据为空!";
                        return JsonHelp.ToString(result);
                    }
                }

                // The business object's PmAdd receives the validated list unchanged, and its
                // Result becomes the answer.
                result = GetInstance().PmAdd(models);
            }
            catch (SqlException ex)
            {
                Log.WriteLog(typeof(BLPosInfo), ex);
                result.sErrCode = UtilityHandler.ToStringEx(2001);
                result.sErrCodeMsg = ex.Message;
                result.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosInfo), ex);
                result.sErrCode = UtilityHandler.ToStringEx(4004);
                result.errMsg = ((int)errorEr).ToString();
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                mString = JsonHelp.ToString(result);
            }
            return mString;
        }

        /// <summary>
        ///成本变更单上传
        /// </summary>
        /// <param name="models"></param>
        /// <returns>是否成功</returns>
        public string CostChangesAdd(List<tcUpdata> models)
        {
            Result result = new Result();
            SaveReturnResult srr = new SaveReturnResult();
            srr.boolReturn = false;
            string mString = string.Empty;
            try
            {
                if (models == null || models.Count <= 0 || models[0].master == null || models[0].detail == null)
                {
                    result.errMsg = "数据不能为空";
                    mString = JsonHelp.ToString(result);
                    return mString;
                }
                // The checks are the same as in PmAdd: sheet_no, then branch_no, then detail rows,
                // each failure reported with its own message.
                foreach (tcUpdata tc in models)
                {
                    if (tc.master == null || string.IsNullOrWhiteSpace(tc.master.sheet_no))
                    {
                        result.errMsg = "单号为空，请上传单号!";
                        return JsonHelp.ToString(result);
                    }

                    if (string.IsNullOrWhiteSpace(tc.master.branch_no))
                    {
                        result.errMsg = "目标机构为空，请上传目标机构!";
                        return JsonHelp.ToString(result);
                    }

                    if (tc.detail == null || tc.detail.Count <= 0)
                    {
                        result.errMsg = "成本变更单号[" + tc.master.sheet_no + "] 与其关联的子表数据为空!";
                        return JsonHelp.ToString(result);
                    }
                }

                // The whole list is passed on as received.
                result = GetInstance().CostChangesAdd(models);
            }
            catch (SqlException ex)
            {
                Log.WriteLog(typeof(BLPosInfo), ex);
                result.sErrCode = UtilityHandler.ToStringEx(2001);
                result.sErrCodeMsg = ex.Message;
                result.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosInfo), ex);
                result.sErrCode = UtilityHandler.ToStringEx(4004);
                result.errMsg = ((int)errorEr).ToString();
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                mString = JsonHelp.ToString(result);
            }
            return mString;
        }

        /// <summary>
        ///获取其他出入库单价格
        /// </summary>
        /// <param name="param"></param>
        /// <returns>是否成功</returns>
        public string SelectOOprice(string param)
        {
            Result result = new Result();
            // The failure flag is set explicitly so that a validation failure returns bResult
            // false together with its message.
            result.bResult = false;
            string mString = string.Empty;
            try
            {
                // The raw request text is logged at debug level before parsing, so rejected
                // requests can still be traced.
                Log.WriteDebug(typeof(BLPosOrderInfo),"其他出入库单 价格查询 = " + param);
                // The request is a JSON wrapper whose updata property holds the document list as a
                // second JSON string, so parsing happens twice. A wrapper that deserializes to
                // null is rejected before updata is read.
                PosUpDataParam postupdata = JsonHelp.ToObject<PosUpDataParam>(param);
                if (postupdata == null)
                {
                    Log.WriteDebug(typeof(BLPosOrderInfo), "pdData为空！！");
                    result.errMsg = "其他出入库单上传数据不能为空";
                    return JsonHelp.ToString(result);

                }
                // The empty list created here is replaced straight away by the deserialized one.
                List<kcUpdata> models = new List<kcUpdata>();
                models = JsonHelp.ToObject<List<kcUpdata>>(postupdata.updata);
                // A missing or empty updata list is rejected with the same message as a missing
                // wrapper.
                if (models == null || models.Count <= 0)
                {
                    result.errMsg = "其他出入库单上传数据不能为空";
                    return JsonHelp.ToString(result);
                }
                // No sheet_no is required for this lookup. Each document needs only a master with
                // branch_no and at least one detail row.
                foreach (kcUpdata km in models)
                {
                    if (km.master == null || string.IsNullOrWhiteSpace(km.master.branch_no))
                    {
                        result.errMsg = "目标机构为空，请上传目标机构!";
                        return JsonHelp.ToString(result);
                    }

                    if (km.detail == null || km.detail.Count <= 0)
                    {
                        result.errMsg = "采购订货单 与其关联的子表数据为空!";
                        return JsonHelp.ToString(result);
                    }
                }
                // The business layer computes the prices for the validated list, and its Result is
                // returned as JSON.
                result = GetInstance().SelectOOprice(models);
            }
            catch (SqlException ex)
            {
                Log.WriteLog(typeof(BLPosInfo), ex);
                result.sErrCode = UtilityHandler.ToStringEx(2001);
                result.sErrCodeMsg = ex.Message;
                result.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                // Unlike the other handlers, this one logs under BLPosOrderInfo, and errMsg gets
                // the literal text "4004" rather than the value of errorEr.
                Log.WriteLog(typeof(BLPosOrderInfo), ex);
                result.sErrCode = UtilityHandler.ToStringEx(4004);
                result.errMsg = 4004.ToString();
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                mString = JsonHelp.ToString(result);
            }
            return mString;
        }

        /// <summary>
        /// 快速盘点单上传
        /// </summary>
        /// <param name="models"></param>
        /// <returns>是否成功</returns>
        public string QuickInventoryAdd(List<QuickInventoryUpdata> models)
        {
            Result result = new Result();
            // bResult is set to false here as well, so every early return reports failure.
            result.bResult = false;
            string mString = string.Empty;
            try
            {
                if (models == null || models.Count <= 0 || models[0].master == null || models[0].detail == null)
                {
                    result.errMsg = "快速盘点上传数据不能为空";
                    mString = JsonHelp.ToString(result);
                    return mString;
                }
                // master is checked for null for documents after the first as well. Each document
                // needs a warehouse, a sheet number and at least one detail row.
                foreach (QuickInventoryUpdata km in models)
                {
                    // branch_no is checked before sheet_no, so a document missing both gets the
                    // warehouse message.
                    if (km.master == null || string.IsNullOrWhiteSpace(km.master.branch_no))
                    {
                        result.errMsg = "仓库为空，请上传仓库!";
                        return JsonHelp.ToString(result);
                    }
                    if (string.IsNullOrWhiteSpace(km.master.sheet_no))
                    {
                        result.errMsg = "单号为空，请上传单号!";
                        return JsonHelp.ToString(result);
                    }

                    if (km.detail == null || km.detail.Count <= 0)
                    {
                        result.errMsg = "快速盘点单号[" + km.master.sheet_no + "] 与其关联的子表数据为空!";
                        return JsonHelp.ToString(result);
                    }
                }
                // The batch reaches the business object only when every document has passed all
                // three checks.
                result = GetInstance().QuickInventoryAdd(models);
            }
            catch (SqlException ex)
            {
                Log.WriteLog(typeof(BLPosInfo), ex);
                result.sErrCode = UtilityHandler.ToStringEx(2001);
                result.sErrCodeMsg = ex.Message;
                result.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosInfo), ex);
                result.sErrCode = UtilityHandler.ToStringEx(4004);
                result.errMsg = ((int)errorEr).ToString();
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                mString = JsonHelp.ToString(result);
            }
            return mString;
        }

        private IStockUpload GetInstance()
        {
            // The business object is requested again on every upload call, and nothing is cached
            // in this class. If Create returns null, the cast yields null and the method call that
            // follows throws NullReferenceException, which the caller's general handler maps to
            // code 4004.
            return (IStockUpload)BizCommand.Create("BizStockUpload");
        }
    }
}
