/*
 * Entry points for supply-chain purchase orders. They take JSON text or deserialized models, check
 * the input, hand the work to the implementation resolved by GetInstance, and return the Result as
 * JSON text. Each method starts from a Result with bResult false, so every early rejection returns
 * a failed result whose errMsg says what is missing. Database exceptions are reported with the
 * e_mssqlexception code and other exceptions with unknownError, with the exception text kept in
 * sErrCodeMsg. The finally block serializes whatever Result holds at that point.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using MILELOR.Mobile.Model;
using MILELOR.DBUtility;

namespace MILELOR.Mobile.BLL.Command
{
    public class BLGYLCaiGouGuanLi
    {
        private ErrorCode errorEr;

        /// <summary>
        /// 获得供应链采购订货 明细信息
        /// </summary>
        public string SelectPeDetail(string param)
        {
            Result res = new Result { bResult = false };

            string strRes = string.Empty;
            try
            {
                Utility.Log.WriteDebug(typeof(BLPosOrderInfo), "供应链采购订货  明细:" + param);
                CGItemOrderParam mode = Utility.JsonHelp.ToObject<CGItemOrderParam>(param);
                // Only the order number is required for a detail lookup; a null or whitespace
                // value is rejected before the back end is called.
                if (string.IsNullOrWhiteSpace(mode.sheetNo))
                {
                    res.errMsg = "供应链采购订货单号为空";
                    return Utility.JsonHelp.ToString(res);
                }


                // The returned Result replaces the default one, so its bResult and messages reach
                // the caller unchanged.
                res = GetInstance().SelectPeDetail(mode);
            }
            catch (SqlException sex)
            {
                Utility.Log.WriteLog(typeof(BLPosOrderInfo), sex);
                res.sErrCode = Utility.UtilityHandler.ToStringEx(ErrorCode.e_mssqlexception);
                res.errMsg = "数据库链接操作异常";
                res.sErrCodeMsg = sex.Message;
            }

            catch (Exception ex) {
                Utility.Log.WriteLog(typeof(BLPosOrderInfo), ex);
                res.sErrCode = Utility.UtilityHandler.ToStringEx(ErrorCode.unknownError);
                res.errMsg = "未知的异常错误";
                res.sErrCodeMsg = ex.Message;
            }
            finally
            {
                // This runs on every path, the early return included, and serializes whatever res
                // holds at that moment.
                strRes = Utility.JsonHelp.ToString(res);
            }
            return strRes;   
        }
        /// <summary>
        /// 查询供应链采购订货  主表
        /// </summary>
        public string SelectPeMaster(string param)
        {
            Result res = new Result { bResult = false };

            string strRes = string.Empty;
            try
            {
                Utility.Log.WriteDebug(typeof(BLPosOrderInfo), "供应链采购订货 主表:" + param);
              
                CGItemOrderParam mode = Utility.JsonHelp.ToObject<CGItemOrderParam>(param);

                // Dates are optional. With no begin date both strings pass through untouched, and
                // with only a begin date the end date is not extended.
                if (!string.IsNullOrEmpty(mode.beginDate))
                {
                    if (!string.IsNullOrEmpty(mode.endDate))
                    {
                        // Both values are parsed with Convert.ToDateTime; text that does not parse
                        // throws FormatException and is reported as an unknown error.
                        if (Convert.ToDateTime(mode.beginDate.Trim()) > Convert.ToDateTime(mode.endDate.Trim()))
                        {
                            res.errMsg = "查询时间不合法，开始时间大于结束时间!";
                            strRes = Utility.JsonHelp.ToString(res);
                            return strRes;
                        }
                        else
                        {
                            // The end date is widened to the last second of its day so that orders
                            // from that day are included. Begin and end on the same day give the
                            // range 00:00:00 to 23:59:59 of that day.
                            mode.endDate = mode.endDate.Trim() + " 23:59:59";
                        }
                    }
                    // This runs whether or not an end date was given.
                    mode.beginDate = mode.beginDate.Trim() + " 00:00:00";
                }
                
                   
             
                res = GetInstance().SelectPeMaster(mode);
            }
            catch (SqlException sex)
            {
                Utility.Log.WriteLog(typeof(BLPosOrderInfo), sex);
                res.sErrCode = Utility.UtilityHandler.ToStringEx(ErrorCode.e_mssqlexception);
                res.errMsg = "数据库链接操作异常";
                res.sErrCodeMsg = sex.Message;
            }

            catch (Exception ex)
            {
                Utility.Log.WriteLog(typeof(BLPosOrderInfo), ex);
                res.sErrCode = Utility.UtilityHandler.ToStringEx(ErrorCode.unknownError);
                res.errMsg = "未知的异常错误";
                res.sErrCodeMsg = ex.Message;
            }
            finally
            {
                strRes = Utility.JsonHelp.ToString(res);
            }
            return strRes;   
        }
        /// <summary>
        /// 新增 供应链采购订货
        /// </summary>
        public string PeAdd(List<peUpdata> models)
        {
            Result res = new Result { bResult = false };
            string strRes = string.Empty;
            try
            {
                // Only the first list element is checked and saved. An empty list passes the null
                // test and then fails at models[0], and that exception is reported as an unknown
                // error.
                if (models == null || models[0].master == null || models[0].detail == null) {
                    res.errMsg = "供应链采购订货 数据不能为空";
                    return Utility.JsonHelp.ToString(res);
                }
   
              

                // The order number is checked before the branch, so a request missing both reports
                // only the number.
                if (string.IsNullOrWhiteSpace(models[0].master.sheet_no))
                {
                    res.errMsg = "单号为空，请上传单号!";
                    return Utility.JsonHelp.ToString(res);
                }
                else if (string.IsNullOrWhiteSpace(models[0].master.branch_no))
                {
                    res.errMsg = "目标机构为空，请上传目标机构!";
                    return Utility.JsonHelp.ToString(res);
                }
               

                // A detail list that is present but empty is also rejected, and the message names
                // the order number.
                if (models[0].detail == null || models[0].detail.Count <= 0)
                {
                    res.errMsg = "供应链采购订货单号[" + models[0].master.sheet_no + "] 与其关联的子表数据为空!";
                    return Utility.JsonHelp.ToString(res);
                }

                // Any further elements in models are ignored.
                res = GetInstance().PeAdd(models[0]);
            }
            catch (SqlException sex)
            {
                Utility.Log.WriteLog(typeof(BLPosInfo), sex);
                res.sErrCode = Utility.UtilityHandler.ToStringEx(ErrorCode.e_mssqlexception);
                res.sErrCodeMsg = sex.Message;
                res.errMsg = "数据库链接操作异常";
            }

            catch (Exception ex)
            {
                Utility.Log.WriteLog(typeof(BLPosInfo), ex);
                res.sErrCode = Utility.UtilityHandler.ToStringEx(ErrorCode.unknownError);
                res.errMsg = "未知的异常错误";
                res.sErrCodeMsg = ex.Message;
            }
            finally
            {
                strRes = Utility.JsonHelp.ToString(res);
            }
            return strRes;
        }
        
         private IGYLCaiGouGuanLi GetInstance()
        {
            // Resolves the implementation by name through BizCommand.Create. An object that does
            // not implement IGYLCaiGouGuanLi makes the cast throw InvalidCastException, which the
            // callers report as an unknown error.
            return (IGYLCaiGouGuanLi)BizCommand.Create("BizGYLCaiGouGuanLi");
        }
    }
}
