/*
 * Checks batches of master/detail document uploads, hands each batch that passes to a backend
 * object that does the writing, and returns the outcome as a JSON string. Every public method has
 * the same shape. It rejects an empty or incomplete batch, then checks each element's master key
 * fields and detail list, writing a debug line per element in most methods. It then calls
 * GetInstance() and passes the whole list to the matching ILianSuoUpload method. Exceptions become
 * error codes on the Result instead of propagating, and the Result is serialized in a finally
 * block, so callers always receive JSON.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MILELOR.Utility;
using MILELOR.Mobile.Model;
using MILELOR.DBUtility;
using System.Data.SqlClient;

namespace MILELOR.Mobile.BLL.Command {
    /// <summary>
    /// Holds no per-call state. Each upload method builds its own Result and gets the backend
    /// through GetInstance on every call, so the methods do not depend on each other or on call
    /// order.
    /// </summary>
    public class BLLianSuoUpload {
        /// <summary>
        /// Only read, in the general-exception branch of each upload method.
        /// </summary>
        private ErrorCode errorEr;
        /// <summary>
        /// 要货申请上传
        /// </summary>
        /// <param name="models">要货主子表数据</param>
        /// <returns>返回上传是否成功</returns>
        public string BnAdd(List<bnUpdata> models) {
            // The Result starts as a failure. It reports success only if the backend's returned
            // Result says so, because every early return and both catch branches use this local
            // object.
            Result result = new Result();
            result.bResult = false;
            string jsonStr = string.Empty;
            List<CommandInfo> cmdList = new List<CommandInfo>();
            try {
                // Only the first element's master and detail are tested here, and only for null.
                // Short-circuit evaluation matters: Count is read only when models is non-null,
                // and models[0] only when Count is positive, so an empty list never reaches the
                // indexer.
                if (models == null || models.Count <= 0 || models[0].master == null || models[0].detail == null) {
                    result.errMsg = "要货申请上传数据不能为空";
                    jsonStr = JsonHelp.ToString(result);
                    // Returning inside try still runs the finally block, which serializes the same
                    // unchanged result again. The string returned is the one computed here,
                    // because the return value is fixed before finally runs.
                    return jsonStr;
                }
                // Checking stops at the first element that fails, and nothing is sent to the
                // backend, so a batch is accepted or rejected as a whole. Example: with three
                // orders where the second has a blank branch_no, the first is logged, the second
                // produces the target-branch message and the third is never examined.
                foreach (bnUpdata model in models) {
                    // IsNullOrWhiteSpace treats whitespace-only values as missing, so a sheet_no
                    // of "  " is rejected the same way as null or "".
                    if (string.IsNullOrWhiteSpace(model.master.sheet_no)) {
                        result.errMsg = "单号为空，请上传单号!";
                        jsonStr = JsonHelp.ToString(result);
                        return jsonStr;
                    }
                    if (string.IsNullOrWhiteSpace(model.master.branch_no)) {
                        result.errMsg = "目标机构为空，请上传目标机构!";
                        jsonStr = JsonHelp.ToString(result);
                        return jsonStr;
                    }
                    if (string.IsNullOrWhiteSpace(model.master.d_branch_no)) {
                        result.errMsg = "申请机构为空，请上传申请仓库!";
                        jsonStr = JsonHelp.ToString(result);
                        return jsonStr;
                    }
                    // This check runs for every element, including the first. The check above only
                    // rejected a null detail, so an empty detail list on element 0 is first caught
                    // here.
                    if (model.detail == null || model.detail.Count <= 0) {
                        // The message can embed sheet_no because the earlier check guarantees it
                        // is not blank at this point.
                        result.errMsg = "要货申请单号[" + model.master.sheet_no + "] 与其关联的子表数据为空!";
                        jsonStr = JsonHelp.ToString(result);
                        return jsonStr;
                    }
                    // The debug line is written as each element passes. Elements before a failing
                    // one are therefore logged even though the batch is then rejected.
                    Log.WriteDebug(typeof(BLLianSuoUpload), "[co_t_order_main表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);
                }
                // The backend's Result replaces the local one, so its bResult and messages become
                // the reply. The whole list is passed in a single call.
                result = GetInstance().BnAdd(models);
            } catch (SqlException sqlex) {
                Log.WriteLog(typeof(BLPosInfo), sqlex);
                result.sErrCode = UtilityHandler.ToStringEx(2001);
                result.sErrCodeMsg = sqlex.Message;
                result.errMsg = "数据库链接操作异常";
            } catch (Exception exption) {
                Log.WriteLog(typeof(BLPosInfo), exption);
                result.sErrCode = UtilityHandler.ToStringEx(4004);
                // errMsg carries the numeric value of errorEr, not the exception text. errorEr is
                // never assigned in this class, so it holds the enum's default value. The
                // exception's message goes to sErrCodeMsg instead.
                result.errMsg = ((int)errorEr).ToString();
                result.sErrCodeMsg = exption.Message;
            } finally {
                // Serializing in finally gives a JSON reply on every path that reaches it,
                // including after either catch branch has filled in the error fields.
                jsonStr = JsonHelp.ToString(result);
            }
            // Reached only when the try completes normally or a catch has run. The validation
            // returns inside the try return their own string earlier.
            return jsonStr;
        }
        /// <summary>
        /// 直配单上传
        /// </summary>
        /// <param name="models">直配单主子表数据</param>
        /// <returns>返回上传是否成功</returns>
        public string IcAdd(List<icUpdata> models) {
            Result result = new Result();
            result.bResult = false;
            string jsonStr = string.Empty;
            List<CommandInfo> cmdList = new List<CommandInfo>();
            try {
                // Same flow as BnAdd. For this document type, branch_no is the outgoing warehouse
                // and d_branch_no the receiving warehouse, as the messages below state.
                if (models == null || models.Count <= 0 || models[0].master == null || models[0].detail == null) {
                    result.errMsg = "直配单上传数据不能为空";
                    jsonStr = JsonHelp.ToString(result);
                    return jsonStr;
                }
                foreach (icUpdata model in models) {
                    if (string.IsNullOrWhiteSpace(model.master.sheet_no)) {
                        result.errMsg = "单号为空，请上传单号!";
                        jsonStr = JsonHelp.ToString(result);
                        return jsonStr;
                    }
                    if (string.IsNullOrWhiteSpace(model.master.branch_no)) {
                        result.errMsg = "配出仓库为空，请上传配出仓库!";
                        jsonStr = JsonHelp.ToString(result);
                        return jsonStr;
                    }
                    if (string.IsNullOrWhiteSpace(model.master.d_branch_no)) {
                        result.errMsg = "配入仓库为空，请上传配入仓库!";
                        jsonStr = JsonHelp.ToString(result);
                        return jsonStr;
                    }
                    if (model.detail == null || model.detail.Count <= 0) {
                        result.errMsg = "直配单单号[" + model.master.sheet_no + "] 与其关联的子表数据为空!";
                        jsonStr = JsonHelp.ToString(result);
                        return jsonStr;
                    }
                    // This debug line uses the same table label as MiAdd, MoAdd, TQAdd and BTAdd.
                    Log.WriteDebug(typeof(BLLianSuoUpload), "[ic_t_dist_inout_master表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);
                }
                // The validated list goes to the backend's IcAdd, and its Result becomes the
                // reply.
                result = GetInstance().IcAdd(models);
            } catch (SqlException sqlex) {
                Log.WriteLog(typeof(BLPosInfo), sqlex);
                result.sErrCode = UtilityHandler.ToStringEx(2001);
                result.sErrCodeMsg = sqlex.Message;
                result.errMsg = "数据库链接操作异常";
            } catch (Exception exption) {
                Log.WriteLog(typeof(BLPosInfo), exption);
                result.sErrCode = UtilityHandler.ToStringEx(4004);
                result.errMsg = ((int)errorEr).ToString();
                result.sErrCodeMsg = exption.Message;
            } finally {
                jsonStr = JsonHelp.ToString(result);
            }
            return jsonStr;
        }
        /// <summary>
        /// 配送入库上传
        /// </summary>
        /// <param name="models">配送入库主子表数据</param>
        /// <returns>返回上传是否成功</returns>
        public string MiAdd(List<miUpdata> models) {
            Result result = new Result();
            result.bResult = false;
            string jsonStr = string.Empty;
            List<CommandInfo> cmdList = new List<CommandInfo>();
            try {
                // The same up-front null tests as BnAdd apply. An element with an empty detail
                // list is only rejected in the loop.
                if (models == null || models.Count <= 0 || models[0].master == null || models[0].detail == null) {
                    result.errMsg = "配送入库上传数据不能为空";
                    jsonStr = JsonHelp.ToString(result);
                    return jsonStr;
                }
                foreach (miUpdata model in models) {
                    // Unlike the other methods, branch_no is checked before sheet_no here. An
                    // element missing both therefore gets the outgoing-branch message rather than
                    // the sheet-number message.
                    if (string.IsNullOrWhiteSpace(model.master.branch_no)) {
                        result.errMsg = "配出机构为空，请上传配出机构!";
                        jsonStr = JsonHelp.ToString(result);
                        return jsonStr;
                    }
                    if (string.IsNullOrWhiteSpace(model.master.sheet_no)) {
                        result.errMsg = "单号为空，请上传单号!";
                        jsonStr = JsonHelp.ToString(result);
                        return jsonStr;
                    }
                    if (string.IsNullOrWhiteSpace(model.master.d_branch_no)) {
                        result.errMsg = "配入仓库为空，请上传配入仓库!";
                        jsonStr = JsonHelp.ToString(result);
                        return jsonStr;
                    }
                    if (model.detail == null || model.detail.Count <= 0) {
                        result.errMsg = " 配送入库单号[" + model.master.sheet_no + "] 与其关联的子表数据为空!";
                        jsonStr = JsonHelp.ToString(result);
                        return jsonStr;
                    }
                    Log.WriteDebug(typeof(BLLianSuoUpload), "[ic_t_dist_inout_master表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);
                }
                // Only reached after every element has passed all four checks. The backend's MiAdd
                // receives the full list.
                result = GetInstance().MiAdd(models);
            } catch (SqlException sqlex) {
                Log.WriteLog(typeof(BLPosInfo), sqlex);
                result.sErrCode = UtilityHandler.ToStringEx(2001);
                result.sErrCodeMsg = sqlex.Message;
                result.errMsg = "数据库链接操作异常";
            } catch (Exception exption) {
                Log.WriteLog(typeof(BLPosInfo), exption);
                result.sErrCode = UtilityHandler.ToStringEx(4004);
                result.errMsg = ((int)errorEr).ToString();
                result.sErrCodeMsg = exption.Message;
            } finally {
                jsonStr = JsonHelp.ToString(result);
            }
            return jsonStr;
        }
        /// <summary>
        /// 配送出库的上传
        /// </summary>
        /// <param name="models">配送出库主子表数据</param>
        /// <returns>返回上传是否成功</returns>
        public string MoAdd(List<moUpdata> models) {
            Result result = new Result();
            result.bResult = false;
            string jsonStr = string.Empty;
            List<CommandInfo> cmdList = new List<CommandInfo>();
            try {
                // Same flow as BnAdd. Here branch_no is the outgoing warehouse and d_branch_no the
                // receiving branch.
                if (models == null || models.Count <= 0 || models[0].master == null || models[0].detail == null) {
                    result.errMsg = "配送出库上传数据不能为空";
                    jsonStr = JsonHelp.ToString(result);
                    return jsonStr;
                }
                foreach (moUpdata model in models) {
                    if (string.IsNullOrWhiteSpace(model.master.sheet_no)) {
                        result.errMsg = "单号为空，请上传单号!";
                        jsonStr = JsonHelp.ToString(result);
                        return jsonStr;
                    }
                    if (string.IsNullOrWhiteSpace(model.master.branch_no)) {
                        result.errMsg = "配出仓库为空，请上传配出仓库!";
                        jsonStr = JsonHelp.ToString(result);
                        return jsonStr;
                    }
                    if (string.IsNullOrWhiteSpace(model.master.d_branch_no)) {
                        result.errMsg = "配入机构为空，请上传配入机构!";
                        jsonStr = JsonHelp.ToString(result);
                        return jsonStr;
                    }
                    if (model.detail == null || model.detail.Count <= 0) {
                        result.errMsg = "配送出库单号[" + model.master.sheet_no + "] 与其关联的子表数据为空!";
                        jsonStr = JsonHelp.ToString(result);
                        return jsonStr;
                    }
                    Log.WriteDebug(typeof(BLLianSuoUpload), "[ic_t_dist_inout_master表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);
                }
                // The backend's MoAdd receives the full list. Any exception it throws is reported
                // through the catch branches below rather than propagated.
                result = GetInstance().MoAdd(models);
            } catch (SqlException sqlex) {
                Log.WriteLog(typeof(BLPosInfo), sqlex);
                result.sErrCode = UtilityHandler.ToStringEx(2001);
                result.sErrCodeMsg = sqlex.Message;
                result.errMsg = "数据库链接操作异常";
            } catch (Exception exption) {
                Log.WriteLog(typeof(BLPosInfo), exption);
                result.sErrCode = UtilityHandler.ToStringEx(4004);
                result.errMsg = ((int)errorEr).ToString();
                result.sErrCodeMsg = exption.Message;
            } finally {
                jsonStr = JsonHelp.ToString(result);
            }
            return jsonStr;
        }
        /// <summary>
        /// 发货通知上传
        /// </summary>
        /// <param name="models">发货通知主子表数据</param>
        /// <returns>返回上传是否成功</returns>
        public string FhAdd(List<fhUpdata> models) {
            Result result = new Result();
            result.bResult = false;
            string jsonStr = string.Empty;
            List<CommandInfo> cmdList = new List<CommandInfo>();
            try {
                if (models == null || models.Count <= 0 || models[0].master == null || models[0].detail == null) {
                    result.errMsg = "发货通知上传数据为0";
                    jsonStr = JsonHelp.ToString(result);
                    return jsonStr;
                }
                foreach (fhUpdata model in models) {
                    // Unlike most methods, the loop also guards against a null master. A later
                    // element without one returns a validation message instead of throwing into
                    // the general catch, because the null test short-circuits before softid is
                    // read.
                    if (model.master == null|| model.master.softid!=-5) {
                        result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                        jsonStr = JsonHelp.ToString(result);
                        return jsonStr;
                    }
                    if (string.IsNullOrWhiteSpace(model.master.sheet_no)) {
                        result.errMsg = "单号为空，请上传单号!";
                        jsonStr = JsonHelp.ToString(result);
                        return jsonStr;
                    }
                    if (string.IsNullOrWhiteSpace(model.master.branch_no)) {
                        result.errMsg = "发货仓库为空，请上传发货仓库!";
                        jsonStr = JsonHelp.ToString(result);
                        return jsonStr;
                    }
                    if (string.IsNullOrWhiteSpace(model.master.d_branch_no)) {
                        result.errMsg = "配入仓库为空，请上传配入仓库!";
                        jsonStr = JsonHelp.ToString(result);
                        return jsonStr;
                    }
                    if (model.detail == null || model.detail.Count <= 0) {
                        result.errMsg = "发货单号[" + model.master.sheet_no + "] 与其关联的子表数据为空!";
                        jsonStr = JsonHelp.ToString(result);
                        return jsonStr;
                    }
                    Log.WriteDebug(typeof(BLLianSuoUpload), "[tz_t_master表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);
                }
                // The backend method is named FHAdd, differing in case from this method's name.
                result = GetInstance().FHAdd(models);
            } catch (SqlException sqlex) {
                Log.WriteLog(typeof(BLPosInfo), sqlex);
                result.sErrCode = UtilityHandler.ToStringEx(2001);
                result.sErrCodeMsg = sqlex.Message;
                result.errMsg = "数据库链接操作异常";
            } catch (Exception exption) {
                Log.WriteLog(typeof(BLPosInfo), exption);
                result.sErrCode = UtilityHandler.ToStringEx(4004);
                result.errMsg = ((int)errorEr).ToString();
                result.sErrCodeMsg = exption.Message;
            } finally {
                jsonStr = JsonHelp.ToString(result);
            }
            return jsonStr;
        }
        /// <summary>
        /// 条码标签打印申请上传
        /// </summary>
        /// <param name="models">条码标签打印申请主子表数据</param>
        /// <returns>返回上传是否成功</returns>
        public string TmAdd(List<tmHXUpdata> models) {
            Result result = new Result();
            result.bResult = false;
            string jsonStr = string.Empty;
            List<CommandInfo> cmdList = new List<CommandInfo>();
            try {
                if (models == null || models.Count <= 0 || models[0].master == null || models[0].detail == null) {
                    result.errMsg = "条码标签打印申请上传数据为0";
                    jsonStr = JsonHelp.ToString(result);
                    return jsonStr;
                }
                foreach (tmHXUpdata model in models) {
                    // As in FhAdd, a null master on any element returns a validation message
                    // rather than reaching the general catch.
                    if (model.master == null) {
                        result.errMsg = "数据为空或不合法，请上传!";
                        jsonStr = JsonHelp.ToString(result);
                        return jsonStr;
                    }
                    if (string.IsNullOrWhiteSpace(model.master.sheet_no)) {
                        result.errMsg = "单号为空，请上传单号!";
                        jsonStr = JsonHelp.ToString(result);
                        return jsonStr;
                    }
                    // The roles differ from BnAdd's messages: here branch_no is the applying
                    // branch and d_branch_no the target branch.
                    if (string.IsNullOrWhiteSpace(model.master.branch_no)) {
                        result.errMsg = "申请机构为空，请上传!";
                        jsonStr = JsonHelp.ToString(result);
                        return jsonStr;
                    }
                    if (string.IsNullOrWhiteSpace(model.master.d_branch_no)) {
                        result.errMsg = "目标机构为空，请上传!";
                        jsonStr = JsonHelp.ToString(result);
                        return jsonStr;
                    }
                    if (model.detail == null || model.detail.Count <= 0) {
                        result.errMsg = "申请单号[" + model.master.sheet_no + "] 与其关联的子表数据为空!";
                        jsonStr = JsonHelp.ToString(result);
                        return jsonStr;
                    }
                    Log.WriteDebug(typeof(BLLianSuoUpload), "[ic_t_barcode_print_master表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);
                }
                // The backend's TmAdd receives the whole list, and its Result becomes the reply.
                result = GetInstance().TmAdd(models);
            } catch (SqlException sqlex) {
                Log.WriteLog(typeof(BLPosInfo), sqlex);
                result.sErrCode = UtilityHandler.ToStringEx(2001);
                result.sErrCodeMsg = sqlex.Message;
                result.errMsg = "数据库链接操作异常";
            } catch (Exception exption) {
                Log.WriteLog(typeof(BLPosInfo), exption);
                result.sErrCode = UtilityHandler.ToStringEx(4004);
                result.errMsg = ((int)errorEr).ToString();
                result.sErrCodeMsg = exption.Message;
            } finally {
                jsonStr = JsonHelp.ToString(result);
            }
            return jsonStr;
        }
        /// <summary>
        /// 配送拣货单上传
        /// </summary>
        /// <param name="models">配送拣货单主子表数据</param>
        /// <returns>返回上传是否成功</returns>
        public string LsAdd(List<lsUpdata> models) {
            Result result = new Result();
            result.bResult = false;
            string jsonStr = string.Empty;
            try {
                // This method has the same up-front tests as the others, and it is the only one
                // that declares no command list.
                if (models == null || models.Count <= 0 || models[0].master == null || models[0].detail == null) {
                    result.errMsg = "配送拣货单上传数据不能为空";
                    jsonStr = JsonHelp.ToString(result);
                    return jsonStr;
                }
                // Only sheet_no, branch_no and the detail list are required for picking sheets.
                // d_branch_no is not checked, and no debug line is written per element.
                foreach (lsUpdata model in models) {
                    if (string.IsNullOrWhiteSpace(model.master.sheet_no)) {
                        result.errMsg = "单号为空，请上传单号!";
                        jsonStr = JsonHelp.ToString(result);
                        return jsonStr;
                    }
                    if (string.IsNullOrWhiteSpace(model.master.branch_no)) {
                        result.errMsg = "目标机构为空，请上传目标机构!";
                        jsonStr = JsonHelp.ToString(result);
                        return jsonStr;
                    }
                    if (model.detail == null || model.detail.Count <= 0) {
                        result.errMsg = "配送拣货单单号[" + model.master.sheet_no + "] 与其关联的子表数据为空!";
                        jsonStr = JsonHelp.ToString(result);
                        return jsonStr;
                    }
                }
                // Without the per-element debug lines, failures for this document type show up
                // only through the exception logging below.
                result = GetInstance().LsAdd(models);
            } catch (SqlException sqlex) {
                Log.WriteLog(typeof(BLPosInfo), sqlex);
                result.sErrCode = UtilityHandler.ToStringEx(2001);
                result.sErrCodeMsg = sqlex.Message;
                result.errMsg = "数据库链接操作异常";
            } catch (Exception exption) {
                Log.WriteLog(typeof(BLPosInfo), exption);
                result.sErrCode = UtilityHandler.ToStringEx(4004);
                result.errMsg = ((int)errorEr).ToString();
                result.sErrCodeMsg = exption.Message;
            } finally {
                jsonStr = JsonHelp.ToString(result);
            }
            return jsonStr;
        }

        /// <summary>
        /// 退仓单上传
        /// </summary>
        /// <param name="models">直配单主子表数据</param>
        /// <returns>返回上传是否成功</returns>
        public string TQAdd(List<icUpdata> models) {
            Result result = new Result();
            result.bResult = false;
            string jsonStr = string.Empty;
            List<CommandInfo> cmdList = new List<CommandInfo>();
            try {
                // Takes the same icUpdata payload as IcAdd and checks the same fields, but with
                // messages for return sheets. It forwards to the backend's TQAdd, so the method
                // called, not the payload type, decides how the documents are handled.
                if (models == null || models.Count <= 0 || models[0].master == null || models[0].detail == null) {
                    result.errMsg = "退仓单上传数据不能为空";
                    jsonStr = JsonHelp.ToString(result);
                    return jsonStr;
                }
                foreach (icUpdata model in models) {
                    if (string.IsNullOrWhiteSpace(model.master.sheet_no)) {
                        result.errMsg = "单号为空，请上传单号!";
                        jsonStr = JsonHelp.ToString(result);
                        return jsonStr;
                    }
                    if (string.IsNullOrWhiteSpace(model.master.branch_no)) {
                        result.errMsg = "退货仓库为空，请上传退货仓库!";
                        jsonStr = JsonHelp.ToString(result);
                        return jsonStr;
                    }
                    if (string.IsNullOrWhiteSpace(model.master.d_branch_no)) {
                        result.errMsg = "接收仓库为空，请上传接收仓库!";
                        jsonStr = JsonHelp.ToString(result);
                        return jsonStr;
                    }
                    if (model.detail == null || model.detail.Count <= 0) {
                        result.errMsg = "退仓单单号[" + model.master.sheet_no + "] 与其关联的子表数据为空!";
                        jsonStr = JsonHelp.ToString(result);
                        return jsonStr;
                    }
                    Log.WriteDebug(typeof(BLLianSuoUpload), "[ic_t_dist_inout_master表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);
                }
                // The full list goes to the backend's TQAdd once every element has passed.
                result = GetInstance().TQAdd(models);
            } catch (SqlException sqlex) {
                Log.WriteLog(typeof(BLPosInfo), sqlex);
                result.sErrCode = UtilityHandler.ToStringEx(2001);
                result.sErrCodeMsg = sqlex.Message;
                result.errMsg = "数据库链接操作异常";
            } catch (Exception exption) {
                Log.WriteLog(typeof(BLPosInfo), exption);
                result.sErrCode = UtilityHandler.ToStringEx(4004);
                result.errMsg = ((int)errorEr).ToString();
                result.sErrCodeMsg = exption.Message;
            } finally {
                jsonStr = JsonHelp.ToString(result);
            }
            return jsonStr;
        }

        /// <summary>
        /// 配送退货单上传
        /// </summary>
        /// <param name="models">配送退货主子表数据</param>
        /// <returns>返回上传是否成功</returns>
        public string BTAdd(List<btUpdata> models) {
            Result result = new Result();
            result.bResult = false;
            string jsonStr = string.Empty;
            List<CommandInfo> cmdList = new List<CommandInfo>();
            try {
                // The empty-batch message and the missing-detail message below reuse the wording
                // of TQAdd even though this method handles a different document type.
                if (models == null || models.Count <= 0 || models[0].master == null || models[0].detail == null) {
                    result.errMsg = "退仓单上传数据不能为空";
                    jsonStr = JsonHelp.ToString(result);
                    return jsonStr;
                }
                foreach (btUpdata model in models) {
                    if (string.IsNullOrWhiteSpace(model.master.sheet_no)) {
                        result.errMsg = "单号为空，请上传单号!";
                        jsonStr = JsonHelp.ToString(result);
                        return jsonStr;
                    }
                    if (string.IsNullOrWhiteSpace(model.master.branch_no)) {
                        result.errMsg = "退货仓库为空，请上传退货仓库!";
                        jsonStr = JsonHelp.ToString(result);
                        return jsonStr;
                    }
                    // For this type the destination is sup_no rather than d_branch_no. d_branch_no
                    // is not checked at all.
                    if (string.IsNullOrWhiteSpace(model.master.sup_no)) {
                        result.errMsg = "目标机构为空，请上传目标机构!";
                        jsonStr = JsonHelp.ToString(result);
                        return jsonStr;
                    }
                    if (model.detail == null || model.detail.Count <= 0) {
                        result.errMsg = "退仓单单号[" + model.master.sheet_no + "] 与其关联的子表数据为空!";
                        jsonStr = JsonHelp.ToString(result);
                        return jsonStr;
                    }
                    Log.WriteDebug(typeof(BLLianSuoUpload), "[ic_t_dist_inout_master表] 企业ID：" + model.master.softid + ",单号：" + model.master.sheet_no);
                }
                // The backend's BTAdd receives the full list, and its Result becomes the reply.
                result = GetInstance().BTAdd(models);
            } catch (SqlException sqlex) {
                Log.WriteLog(typeof(BLPosInfo), sqlex);
                result.sErrCode = UtilityHandler.ToStringEx(2001);
                result.sErrCodeMsg = sqlex.Message;
                result.errMsg = "数据库链接操作异常";
            } catch (Exception exption) {
                Log.WriteLog(typeof(BLPosInfo), exption);
                result.sErrCode = UtilityHandler.ToStringEx(4004);
                result.errMsg = ((int)errorEr).ToString();
                result.sErrCodeMsg = exption.Message;
            } finally {
                jsonStr = JsonHelp.ToString(result);
            }
            return jsonStr;
        }

        /// <summary>
        /// Resolves the backend by the name BizLianSuoUpload on every call. The direct cast throws
        /// InvalidCastException if the created object does not implement ILianSuoUpload. Inside the
        /// upload methods that is caught and reported as 4004. If Create returns null, the cast
        /// succeeds and the following method call throws, which is handled the same way.
        /// </summary>
        private ILianSuoUpload GetInstance() {
            //联锁上传连接句柄
            return (ILianSuoUpload)BizCommand.Create("BizLianSuoUpload");
        }
    }
}
