/*
 * Validates five kinds of document batches uploaded by the Android client, passes each valid batch
 * to a business object resolved by name, and returns the outcome as a JSON-serialized Result.
 * Every public method takes the same path: reject a null or empty batch, check each model's master
 * fields and detail list in a fixed order, stop at the first failure, log each model that passes,
 * and then hand the whole list over through GetInstance. A SqlException maps to error code 2001
 * and any other exception to 4004. The finally block serializes the Result on every path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MILELOR.Mobile.Model;
using MILELOR.Mobile.BLL.Command;
using MILELOR.Mobile.BLL;
using MILELOR.Utility;

namespace MILELOR.Mobile.BLL.Command
{
    /// <summary>
    /// The class keeps no state between calls apart from errorEr, so the public methods do not
    /// depend on each other and can be called in any order.
    /// </summary>
    public class BLAndroidLianSuoUpload
    {
        private ErrorCode errorEr;

        /// <summary>
        /// 要货申请上传
        /// </summary>
        /// <returns></returns>
        public string BnAdd(List<bnHXUpdata> models)
        {
            // bResult starts false, so every return before the backend call reports failure; only
            // a Result returned by the backend can carry success.
            Result jsonResult = new Result();
            jsonResult.bResult = false;
            string reStatus = string.Empty;
            try
            {
                // Only the first element's master and detail are null-checked here. A null or
                // empty list returns this message without reaching the backend.
                if (models == null || models.Count <= 0
                      || models[0].master == null || models[0].detail == null)
                {
                    jsonResult.errMsg = "要货申请上传数据不能为空";
                    reStatus = JsonHelp.ToString<Result>(jsonResult);
                    // The return value is captured before finally runs; finally then reserializes
                    // the same unchanged jsonResult, so the returned text matches.
                    return reStatus;
                }

                // Each model is checked in the order sheet_no, branch_no, sup_no, then detail, and
                // the first failure returns at once. For example, in a batch of three where the
                // second lacks branch_no, the first is logged, the second returns the warehouse
                // message, the third is never checked and the backend is not called. A later
                // element whose master is null throws NullReferenceException at the sheet_no
                // access and ends in the general catch with code 4004.
                foreach (var model in models)
                {
                    if (string.IsNullOrWhiteSpace(model.master.sheet_no))
                    {
                        jsonResult.errMsg = "单号为空，请上传单号!";
                        reStatus = JsonHelp.ToString<Result>(jsonResult);
                        return reStatus;
                    }

                    if (string.IsNullOrWhiteSpace(model.master.branch_no))
                    {
                        jsonResult.errMsg = "申请仓库为空，请上传申请仓库!";
                        reStatus = JsonHelp.ToString<Result>(jsonResult);
                        return reStatus;
                    }

                    if (string.IsNullOrWhiteSpace(model.master.sup_no))
                    {
                        jsonResult.errMsg = "目标机构为空，请上传目标机构!";
                        reStatus = JsonHelp.ToString<Result>(jsonResult);
                        return reStatus;
                    }


                    // models[0].detail was already tested for null above, but later elements reach
                    // their first detail check here.
                    if (model.detail == null || model.detail.Count <= 0)
                    {
                        jsonResult.errMsg = "要货申请单号[" + model.master.sheet_no + "] 与其关联的子表数据为空!";
                        reStatus = JsonHelp.ToString<Result>(jsonResult);
                        return reStatus;
                    }
                    // The debug entry is written only after every check for this model passes, so
                    // earlier models in a failing batch are still logged.
                    Log.WriteDebug(typeof(BLLianSuoUpload), "[co_t_order_main表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);
                }

             
                // The whole validated list goes to the backend in one call. Its Result replaces
                // the local one, so its bResult and messages are what get serialized.
                jsonResult = GetInstance().BnAdd(models);
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                Log.WriteLog(typeof(BLPosInfo), ex);
                // Code 2001 marks SQL failures. The raw exception text goes in sErrCodeMsg, while
                // errMsg gets a fixed message.
                jsonResult.sErrCode = (2001).ToStringEx();
                jsonResult.sErrCodeMsg = ex.Message;
                jsonResult.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosInfo), ex);
                // Code 4004 covers every other exception, including a NullReferenceException from
                // a later element with a null master and an InvalidCastException from GetInstance.
                jsonResult.sErrCode = (4004).ToStringEx();
                jsonResult.errMsg = ((int)errorEr).ToString();
                jsonResult.sErrCodeMsg = ex.Message;
            }
            finally
            {
                // finally runs on early returns, on success and after either catch, so the caller
                // always receives a serialized Result.
                reStatus = JsonHelp.ToString<Result>(jsonResult);
            }

            return reStatus;
        }

        /// <summary>
        /// 直配单上传
        /// </summary>
        /// <returns></returns>
        public string IcAdd(List<icHXUpdata> models)
        {
            Result jsonResult = new Result();
            jsonResult.bResult = false;
            string reStatus = string.Empty;
            try
            {
                // The same first-element guard as BnAdd applies here, with its own empty-data
                // message.
                if (models == null || models.Count <= 0
                   || models[0].master == null || models[0].detail == null)
                {
                    jsonResult.errMsg = "直配单上传数据不能为空";
                    reStatus = JsonHelp.ToString<Result>(jsonResult);
                    return reStatus;
                }

                // The check order is sheet_no, branch_no, d_branch_no, then detail. IcAdd differs
                // from BnAdd in requiring d_branch_no instead of sup_no.
                foreach (var model in models)
                {
                    if (string.IsNullOrWhiteSpace(model.master.sheet_no))
                    {
                        jsonResult.errMsg = "单号为空，请上传单号!";
                        reStatus = JsonHelp.ToString<Result>(jsonResult);
                        return reStatus;
                    }

                    if (string.IsNullOrWhiteSpace(model.master.branch_no))
                    {
                        jsonResult.errMsg = "配出仓库为空，请上传配出仓库!";
                        reStatus = JsonHelp.ToString<Result>(jsonResult);
                        return reStatus;
                    }

                    if (string.IsNullOrWhiteSpace(model.master.d_branch_no))
                    {
                        jsonResult.errMsg = "配入仓库为空，请上传配入仓库!";
                        reStatus = JsonHelp.ToString<Result>(jsonResult);
                        return reStatus;
                    }


                    // This is the first detail check for every element after the first.
                    if (model.detail == null || model.detail.Count <= 0)
                    {
                        jsonResult.errMsg = "直配单单号[" + model.master.sheet_no + "] 与其关联的子表数据为空!";
                        reStatus = JsonHelp.ToString<Result>(jsonResult);
                        return reStatus;
                    }
                    Log.WriteDebug(typeof(BLLianSuoUpload), "[ic_t_dist_inout_master表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);
                }

            
                // The backend's Result replaces the local one unchanged.
                jsonResult = GetInstance().IcAdd(models);
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                Log.WriteLog(typeof(BLPosInfo), ex);
                jsonResult.sErrCode = (2001).ToStringEx();
                jsonResult.sErrCodeMsg = ex.Message;
                jsonResult.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosInfo), ex);
                jsonResult.sErrCode = (4004).ToStringEx();
                jsonResult.errMsg = ((int)errorEr).ToString();
                jsonResult.sErrCodeMsg = ex.Message;
            }
            finally
            {
                reStatus = JsonHelp.ToString<Result>(jsonResult);
            }

            return reStatus;
        }

        /// <summary>
        /// 配送入库单上传
        /// </summary>
        /// <returns></returns>
        public string MiAdd(List<miHXUpdata> models)
        {
            Result jsonResult = new Result();
            jsonResult.bResult = false;
            string reStatus = string.Empty;
            try
            {
                // The same first-element guard applies here; later elements rely on the loop
                // checks.
                if (models == null || models.Count <= 0
                    || models[0].master == null || models[0].detail == null)
                {
                    jsonResult.errMsg = "配送入库上传数据不能为空";
                    reStatus = JsonHelp.ToString<Result>(jsonResult);
                    return reStatus;
                }

                foreach (var model in models)
                {
                    // Unlike the other methods, branch_no is checked before sheet_no. A model
                    // missing both therefore gets the branch message rather than the sheet-number
                    // message.
                    if (string.IsNullOrWhiteSpace(model.master.branch_no))
                    {
                        jsonResult.errMsg = "配出机构为空，请上传配出机构!";
                        reStatus = JsonHelp.ToString<Result>(jsonResult);
                        return reStatus;
                    }

                    if (string.IsNullOrWhiteSpace(model.master.sheet_no))
                    {
                        jsonResult.errMsg = "单号为空，请上传单号!";
                        reStatus = JsonHelp.ToString<Result>(jsonResult);
                        return reStatus;
                    }

                    // d_branch_no is required here, as in IcAdd and MoAdd.
                    if (string.IsNullOrWhiteSpace(model.master.d_branch_no))
                    {
                        jsonResult.errMsg = "配入仓库为空，请上传配入仓库!";
                        reStatus = JsonHelp.ToString<Result>(jsonResult);
                        return reStatus;
                    }


                    // The message is built from sheet_no, which is already known to be non-blank
                    // at this point.
                    if (model.detail == null || model.detail.Count <= 0)
                    {
                        jsonResult.errMsg = " 配送入库单号[" + model.master.sheet_no + "] 与其关联的子表数据为空!";
                        reStatus = JsonHelp.ToString<Result>(jsonResult);
                        return reStatus;
                    }
                    Log.WriteDebug(typeof(BLLianSuoUpload), "[ic_t_dist_inout_master表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);
                }
                // Nothing is sent unless every model in the list passed all four checks.
                jsonResult = GetInstance().MiAdd(models);
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                Log.WriteLog(typeof(BLPosInfo), ex);
                jsonResult.sErrCode = (2001).ToStringEx();
                jsonResult.sErrCodeMsg = ex.Message;
                jsonResult.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosInfo), ex);
                jsonResult.sErrCode = (4004).ToStringEx();
                jsonResult.errMsg = ((int)errorEr).ToString();
                jsonResult.sErrCodeMsg = ex.Message;
            }
            finally
            {
                reStatus = JsonHelp.ToString<Result>(jsonResult);
            }

            return reStatus;
        }

        /// <summary>
        /// 配送出库单上传
        /// </summary>
        /// <returns></returns>
        public string MoAdd(List<moHXUpdata> models)
        {
            Result jsonResult = new Result();
            jsonResult.bResult = false;
            string reStatus = string.Empty;
            try
            {
                // The same first-element guard as the other methods applies here.
                if (models == null || models.Count <= 0
                    || models[0].master == null || models[0].detail == null)
                {
                    jsonResult.errMsg = "配送出库上传数据不能为空";
                    reStatus = JsonHelp.ToString<Result>(jsonResult);
                    return reStatus;
                }

                // MoAdd checks fields in the same order as IcAdd: sheet_no, branch_no,
                // d_branch_no, then detail.
                foreach (var model in models)
                {
                    if (string.IsNullOrWhiteSpace(model.master.sheet_no))
                    {
                        jsonResult.errMsg = "单号为空，请上传单号!";
                        reStatus = JsonHelp.ToString<Result>(jsonResult);
                        return reStatus;
                    }

                    if (string.IsNullOrWhiteSpace(model.master.branch_no))
                    {
                        jsonResult.errMsg = "配出仓库为空，请上传配出仓库!";
                        reStatus = JsonHelp.ToString<Result>(jsonResult);
                        return reStatus;
                    }

                    if (string.IsNullOrWhiteSpace(model.master.d_branch_no))
                    {
                        jsonResult.errMsg = "配入机构为空，请上传配入机构!";
                        reStatus = JsonHelp.ToString<Result>(jsonResult);
                        return reStatus;
                    }

                    if (model.detail == null || model.detail.Count <= 0)
                    {
                        jsonResult.errMsg = "配送出库单号[" + model.master.sheet_no + "] 与其关联的子表数据为空!";
                        reStatus = JsonHelp.ToString<Result>(jsonResult);
                        return reStatus;
                    }
                    Log.WriteDebug(typeof(BLLianSuoUpload), "[ic_t_dist_inout_master表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);
                }

                // The backend's Result is serialized as returned, success or failure.
                jsonResult = GetInstance().MoAdd(models);
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                Log.WriteLog(typeof(BLPosInfo), ex);
                jsonResult.sErrCode = (2001).ToStringEx();
                jsonResult.sErrCodeMsg = ex.Message;
                jsonResult.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosInfo), ex);
                jsonResult.sErrCode = (4004).ToStringEx();
                jsonResult.errMsg = ((int)errorEr).ToString();
                jsonResult.sErrCodeMsg = ex.Message;
            }
            finally
            {
                reStatus = JsonHelp.ToString<Result>(jsonResult);
            }
            return reStatus;
        }

        /// <summary>
        /// 发货通知上传
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public string FhAdd(List<fhHXUpdata> models)
        {
            Result jsonResult = new Result();
            jsonResult.bResult = false;
            string reStatus = string.Empty;
            try
            {
                // For an empty or null batch FhAdd returns a different message from the other
                // methods, but it also never reaches the backend.
                if (models == null || models.Count <= 0
                    || models[0].master == null || models[0].detail == null)
                {
                    jsonResult.errMsg = "发货通知上传数据为0";
                    reStatus = JsonHelp.ToString<Result>(jsonResult);
                    return reStatus;
                }

                foreach (var model in models)
                {
                    // This null-master test runs for every element, so in FhAdd a later null
                    // master returns this message instead of throwing. softid must equal exactly
                    // -5; any other value, including zero, is rejected before the sheet number is
                    // looked at.
                    if (model.master == null || model.master.softid != -5)
                    {
                        jsonResult.errMsg = "企业ID为空或不合法，请上传企业ID!";
                        reStatus = JsonHelp.ToString<Result>(jsonResult);
                        return reStatus;
                    }

                    if (string.IsNullOrWhiteSpace(model.master.sheet_no))
                    {
                        jsonResult.errMsg = "单号为空，请上传单号!";
                        reStatus = JsonHelp.ToString<Result>(jsonResult);
                        return reStatus;
                    }

                    // branch_no is checked after the softid and sheet_no checks pass.
                    if (string.IsNullOrWhiteSpace(model.master.branch_no))
                    {
                        jsonResult.errMsg = "发货仓库为空，请上传发货仓库!";
                        reStatus = JsonHelp.ToString<Result>(jsonResult);
                        return reStatus;
                    }


                    if (string.IsNullOrWhiteSpace(model.master.sup_no))
                    {
                        jsonResult.errMsg = "配入仓库为空，请上传配入仓库!";
                        reStatus = JsonHelp.ToString<Result>(jsonResult);
                        return reStatus;
                    }

                    // As elsewhere, a null or empty detail list on any element stops the whole
                    // batch.
                    if (model.detail == null || model.detail.Count <= 0)
                    {
                        jsonResult.errMsg = "发货单号[" + model.master.sheet_no + "] 与其关联的子表数据为空!";
                        reStatus = JsonHelp.ToString<Result>(jsonResult);
                        return reStatus;
                    }
                    Log.WriteDebug(typeof(BLLianSuoUpload), "[tz_t_master表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);
                }
                // The validated list goes to the backend's FHAdd method, and its Result replaces
                // the local one.
                jsonResult = GetInstance().FHAdd(models);
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                Log.WriteLog(typeof(BLPosInfo), ex);
                jsonResult.sErrCode = (2001).ToStringEx();
                jsonResult.sErrCodeMsg = ex.Message;
                jsonResult.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosInfo), ex);
                jsonResult.sErrCode = (4004).ToStringEx();
                jsonResult.errMsg = ((int)errorEr).ToString();
                jsonResult.sErrCodeMsg = ex.Message;
            }
            finally
            {
                reStatus = JsonHelp.ToString<Result>(jsonResult);
            }
            return reStatus;
        }

        /// <summary>
        /// The business object is resolved by name on each call and cast to IAndroidLianSuoUpload.
        /// Each public method calls this inside its try block, so a failed creation or cast reaches
        /// the general catch as code 4004.
        /// </summary>
        private IAndroidLianSuoUpload GetInstance()
        {
            // The string key must match a name that BizCommand.Create can resolve, and the
            // returned object must implement IAndroidLianSuoUpload or the cast throws.
            return (IAndroidLianSuoUpload)BizCommand.Create("BizAndroidLianSuoUpload");
        }
    }
}
