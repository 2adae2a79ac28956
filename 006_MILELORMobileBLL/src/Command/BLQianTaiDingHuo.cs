/*
 * Wraps the IQianTaiDingHuo backend for uploading, querying and updating order data, sale flows
 * and sale returns. PosAdd takes an already deserialized list of posUpdata. The other methods take
 * a JSON string and parse it into PosOrderParam or ApproveParam. They reject missing keys or a
 * begin date later than the end date with an error Result, then delegate to the backend from
 * GetInstance. Each method serializes its Result in finally, and caught exceptions become error
 * codes with the exception text in sErrCodeMsg. Date ranges are widened to whole days, but no
 * default range is filled in when a date is missing.
 */
using System;
using System.Data.SqlClient;
using MILELOR.DBUtility;
using MILELOR.Utility;
using MILELOR.Mobile.Model;
using System.Collections.Generic;

namespace MILELOR.Mobile.BLL.Command
{
    public class BLQianTaiDingHuo
    {
        /// <summary>
        /// Validates the whole batch before the single backend call, so one bad element rejects the
        /// upload and nothing is passed on. bResult is assigned only after the backend returns.
        /// </summary>
        public string PosAdd(List<MILELOR.Mobile.Model.posUpdata>  models)
        {
            Result r = new Result();
            MILELOR.Mobile.Model.SaveReturnResult reR = new MILELOR.Mobile.Model.SaveReturnResult();
            reR.boolReturn = false;
            String res=string.Empty;
            try
            {
                // This guard looks only at the first element's master and detail. The loop below
                // checks every element, including the first one again, and gives more specific
                // messages.
                if (models == null ||models.Count<=0 || models[0].master == null || models[0].detail == null)
                {
                    r.errMsg = "前台订货上传数据不能为空";
                    res = JsonHelp.ToString(r);
                    return res;
                }
                foreach (MILELOR.Mobile.Model.posUpdata pos in models)
                {
                    // Checks run in the order flow_no, branch_no, detail, and the first failure
                    // returns. For example, if the second of three elements has a blank branch_no,
                    // validation stops there and the third element is never examined.
                    if (pos.master == null || string.IsNullOrWhiteSpace(pos.master.flow_no))
                    {
                        r.errMsg = "单号为空，请上传单号!";
                        return JsonHelp.ToString(r);
                    }
                    if (string.IsNullOrWhiteSpace(pos.master.branch_no))
                    {
                        r.errMsg = "目标机构为空，请上传目标机构!";
                        return JsonHelp.ToString(r);
                    }
                    if (pos.detail == null || pos.detail.Count <= 0)
                    {
                        r.errMsg = "订货单号[" + pos.master.flow_no + "] 与其关联的子表数据为空!";
                        return JsonHelp.ToString(r);
                    }
                }
                // The backend's SaveReturnResult is mapped onto Result. boolReturn becomes bResult
                // and errmessage is copied in both cases, but the success code is set only when
                // boolReturn is true.
                reR = GetInstance().PosAdd(models);
                if (reR.boolReturn)
                {
                    r.bResult = true;
                    r.errMsg = reR.errmessage;
                    r.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.success);
                }
                else
                {
                    r.bResult = false;
                    r.errMsg = reR.errmessage; ;
                }
            }
            catch (SqlException sqlex)
            {
                // SqlException is caught before the general Exception so database failures get the
                // inter_error code and a fixed message.
                Log.WriteLog(typeof(BLQianTaiDingHuo), sqlex);

                r.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.inter_error);
                r.sErrCodeMsg = sqlex.Message;
                r.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLQianTaiDingHuo), ex);
                r.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.exception);
                // errMsg receives the numeric ErrorCode.exception value as text, the same value
                // sErrCode holds. The other general catches in this class do the same.
                r.errMsg = ((int)ErrorCode.exception).ToString();
                r.sErrCodeMsg = ex.Message;
            }
                finally
            {
                res = JsonHelp.ToString(r);
            }
            return res;
        }
        public string SelectPosMaster(string param)
        {
            Result r = new Result();
            r.bResult = false;
            string res = string.Empty;
            try
             {
                 // The dates are normalized only when beginDate is present. Without it, both dates
                 // go to the backend unchanged, including an endDate that is neither trimmed nor
                 // suffixed.
                 Log.WriteDebug("查询订货信息主表:" + param);
                 PosOrderParam posParam = JsonHelp.ToObject<PosOrderParam>(param);
                 if (!string.IsNullOrEmpty(posParam.beginDate))
                 {
                     if (!string.IsNullOrEmpty(posParam.endDate))
                     {
                         // Convert.ToDateTime throws FormatException on an unparseable date. The
                         // general catch then reports it as ErrorCode.exception.
                         if (Convert.ToDateTime(posParam.beginDate.Trim()) > Convert.ToDateTime(posParam.endDate.Trim()))
                         {
                             r.errMsg = "查询时间不合法，开始时间大于结束时间!";
                             return JsonHelp.ToString(r);
                         }
                         // The suffixes are added after the comparison, so the comparison sees the
                         // caller's plain dates. A same-day begin and end then span midnight to
                         // 23:59:59 of that day.
                         posParam.endDate = posParam.endDate.Trim() + " 23:59:59";
                     }
                     posParam.beginDate = posParam.beginDate.Trim() + " 00:00:00";
                 }
                r = GetInstance().SelectPosMaster(posParam);
                // A null oResult counts as a successful empty answer. bResult becomes true and
                // both errMsg and sErrCode carry the ErrorCode.zero value, which lets callers tell
                // "no data" apart from a failure.
                if (r.oResult == null)
                {
                    r.bResult = true;
                    r.errMsg = UtilityHandler.ToStringEx((int)ErrorCode.zero);
                    r.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.zero);
                }
            }
            catch (SqlException sqlex)
            {
                Log.WriteLog(typeof(BLQianTaiDingHuo), sqlex);
                r.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.inter_error);
                // For database errors errMsg carries the inter_error code value, not a text
                // message.
                r.errMsg = UtilityHandler.ToStringEx((int)ErrorCode.inter_error);
                r.sErrCodeMsg = sqlex.Message;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLQianTaiDingHuo), ex);
                r.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.exception);
                r.errMsg =((int)ErrorCode.exception).ToString();
                r.sErrCodeMsg = ex.Message;
            }
            finally
            {
                res = JsonHelp.ToString(r);
            }
            return res;
        }
        public string SelectPosSale(string param)
        {
            Result r = new Result();
            r.bResult = false;
            string res = string.Empty;
            try
            {
                Log.WriteDebug(typeof(BLQianTaiDingHuo), "综合调价单查询明细表 明细:" + param);
                PosOrderParam posParam = JsonHelp.ToObject<PosOrderParam>(param);
                // sheetNo is required, and a whitespace-only value is rejected too. The
                // null-oResult handling below mirrors SelectPosMaster.
                if (string.IsNullOrWhiteSpace(posParam.sheetNo))
                {
                    r.errMsg = "单号 不能为空！";
                    return JsonHelp.ToString(r);
                }
                r = GetInstance().SelectPosSale(posParam);
                if (r.oResult == null)
                {
                    r.bResult = true;
                    r.errMsg = UtilityHandler.ToStringEx((int)ErrorCode.zero);
                    r.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.zero);
                }
            }
            catch (SqlException sqlex)
            {
                Log.WriteLog(typeof(BLQianTaiDingHuo), sqlex);
                r.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.inter_error);
                r.errMsg = UtilityHandler.ToStringEx((int)ErrorCode.inter_error);
                r.sErrCodeMsg = sqlex.Message;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLQianTaiDingHuo), ex);
                r.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.exception);
                r.errMsg = ((int)ErrorCode.exception).ToString();
                r.sErrCodeMsg = ex.Message;
            }
            finally
            {
                res = JsonHelp.ToString(r);
            }
            return res;
        }
        public string UpdatePos(string param)
        {
            Result r = new Result();
            r.bResult = false;
            string res = string.Empty;
            try
            {
                Log.WriteDebug("修改订货信息UpdatePos:" + param);
                // This method takes ApproveParam rather than PosOrderParam and requires both
                // sheet_no and type. It has no SqlException catch, so database errors fall into
                // the general catch and are reported with ErrorCode.exception.
                ApproveParam posParam = JsonHelp.ToObject<ApproveParam>(param);
                if (string.IsNullOrWhiteSpace(posParam.sheet_no))
                {
                    r.errMsg = "单号为空，请上传单号!";
                    return JsonHelp.ToString(r);
                }
                if (string.IsNullOrWhiteSpace(posParam.type))
                {
                    r.errMsg = "请上传单据类型!";
                    return JsonHelp.ToString(r);
                }
                r = GetInstance().UpPosMaster(posParam);
                // On success, errMsg and sErrCode both get the success code. On failure, the
                // backend's Result is returned as it came back.
                if (r.bResult)
                {
                    r.errMsg = UtilityHandler.ToStringEx((int)ErrorCode.success);
                    r.sErrCode = UtilityHandler.ToStringEx((int)(ErrorCode.success));
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLQianTaiDingHuo), ex);
                r.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.exception);
                r.errMsg = ((int)ErrorCode.exception).ToString();
                r.sErrCodeMsg = ex.Message;
            }
            finally
            {
                res = JsonHelp.ToString(r);
            }
            return res;
        }
        /// <summary>
        /// 查询需要同步的销售流水单
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SelectPosSaleFlow(string param)
        {
            Result r = new Result();
            r.bResult = false;
            string res = string.Empty;
            try
            {
                Log.WriteDebug("查询订货信息主表:" + param);
                // Same date handling as SelectPosMaster, but with no null-oResult branch. An empty
                // result is serialized exactly as the backend returned it, with bResult as the
                // backend set it.
                PosOrderParam posParam = JsonHelp.ToObject<PosOrderParam>(param);
                if (!string.IsNullOrEmpty(posParam.beginDate))
                {
                    if (!string.IsNullOrEmpty(posParam.endDate))
                    {
                        if (Convert.ToDateTime(posParam.beginDate.Trim()) > Convert.ToDateTime(posParam.endDate.Trim()))
                        {
                            r.errMsg = "查询时间不合法，开始时间大于结束时间!";
                            return JsonHelp.ToString(r);
                        }
                        posParam.endDate = posParam.endDate.Trim() + " 23:59:59";
                    }
                    posParam.beginDate = posParam.beginDate.Trim() + " 00:00:00";
                }
                r = GetInstance().SelectPosSaleFlow(posParam);
            }
            catch (SqlException sqlex)
            {
                Log.WriteLog(typeof(BLQianTaiDingHuo), sqlex);
                r.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.inter_error);
                r.sErrCodeMsg = sqlex.Message;
                r.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLQianTaiDingHuo), ex);               
                r.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.exception);
                r.errMsg =((int)ErrorCode.exception).ToString();
                r.sErrCodeMsg = ex.Message;
            }
            finally
            {
                res = JsonHelp.ToString(r);
            }
            return res;
        }
        /// <summary>
        /// 查询需要销售退货的明细数据传入总店
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SelectRetPosSaleFlow(string param)
        {
            Result r = new Result();
            r.bResult = false;
            string res = string.Empty;
            try
            {
                Log.WriteDebug("查询订货信息主表:" + param);
                PosOrderParam posParam = JsonHelp.ToObject<PosOrderParam>(param);
                // Only sheetNo is checked here. Any date fields in the request reach the backend
                // untouched.
                if (string.IsNullOrWhiteSpace(posParam.sheetNo))
                {
                    r.errMsg = "单号不能为空!";
                    return JsonHelp.ToString(r);
                }
                r = GetInstance().SelectRetPosSaleFlow(posParam);
            }
            catch (SqlException sqlex)
            {
                Log.WriteLog(typeof(BLQianTaiDingHuo), sqlex);
                r.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.inter_error);
                r.sErrCodeMsg = sqlex.Message;
                r.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLQianTaiDingHuo), ex);
                r.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.exception);
                r.errMsg = ((int)ErrorCode.exception).ToString();
                r.sErrCodeMsg = ex.Message;
            }
            finally
            {
                res = JsonHelp.ToString(r);
            }
            return res;
        }
        /// <summary>
        /// 回传总部已退单号
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string ExecSaleRetflow(string param)
        {
            Result r = new Result();
            r.bResult = false;
            string res = string.Empty;
            try
            {
                Log.WriteDebug("是否已经销售退货:" + param);
                PosOrderParam posParam = JsonHelp.ToObject<PosOrderParam>(param);
                // This uses the same sheetNo-only check as SelectRetPosSaleFlow. The outcome
                // depends entirely on the backend's Result, which is serialized directly.
                if (string.IsNullOrWhiteSpace(posParam.sheetNo))
                {
                    r.errMsg = "单号不能为空!";
                    return JsonHelp.ToString(r);
                }
                r = GetInstance().ExecSaleRetflow(posParam);
            }
            catch (SqlException sqlex)
            {
                Log.WriteLog(typeof(BLQianTaiDingHuo), sqlex);
                r.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.inter_error);
                r.sErrCodeMsg = sqlex.Message;
                r.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLQianTaiDingHuo), ex);
                r.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.exception);
                r.errMsg = ((int)ErrorCode.exception).ToString();
                r.sErrCodeMsg = ex.Message;
            }
            finally
            {
                res = JsonHelp.ToString(r);
            }
            return res;
        }
        private IQianTaiDingHuo GetInstance()
        {
           // The backend is looked up by name on each call. The explicit cast throws
           // InvalidCastException if the created object does not implement IQianTaiDingHuo, and
           // each caller's general catch reports that.
           return (IQianTaiDingHuo)BizCommand.Create("BizQianTaiDingHuo");
        }
    }
}
