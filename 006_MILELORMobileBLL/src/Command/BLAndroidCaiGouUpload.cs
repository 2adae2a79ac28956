using MILELOR.Mobile.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace MILELOR.Mobile.BLL.Command
{
    /// <summary>
    /// 安卓前端 采购单据上传（订货、入库、退货），CashierPosOrder 的 po / pi / ro 命令调用。
    /// Written for the build: the first commit has its business component (BizAndroidCaiGouUpload,
    /// IAndroidCaiGouUpload) but not this command class; it follows BLCaiGouUpload.
    /// </summary>
    public class BLAndroidCaiGouUpload
    {
        private ErrorCode errorEr;
        /// <summary>
        /// 采购订货上传
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public string PoAdd(List<poHXUpdata> models)
        {
            Result result = new Result();
            result.bResult = false;
            string returnStr = string.Empty;
            try
            {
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
        /// 采购入库上传
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public string PiAdd(List<piHXUpdata> models)
        {
            Result result = new Result();
            result.bResult = false;
            string returnStr = string.Empty;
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
        public string RoAdd(List<roHXUpdata> models)
        {
            Result result = new Result();
            result.bResult = false;
            string returnStr = string.Empty;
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
                result.errMsg = errorEr.GetHashCode().ToString();
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                returnStr = JsonHelp.ToString(result);
            }
            return returnStr;
        }
        private IAndroidCaiGouUpload GetInstance()
        {
            return (IAndroidCaiGouUpload)BizCommand.Create("BizAndroidCaiGouUpload");
        }
    }
}
