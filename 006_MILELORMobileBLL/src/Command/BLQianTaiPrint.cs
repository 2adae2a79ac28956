/*
 * Accepts front-desk requests for barcode label printing, member stored-value consumption notices
 * and server-side print reprints. Each request is checked and then handed to an IQianTaiPrint
 * implementation created by name through BizCommand, and the reply is always a Result serialized
 * to JSON. Every public method has the same shape: build a Result, return it serialized as soon as
 * a check fails, and otherwise replace it with the business object's Result. A SqlException maps
 * to code 2001 and any other exception to 4004; both are logged, and the finally block serializes
 * whatever Result is current.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MILELOR.Mobile.Model;
using System.Data.SqlClient;
using MILELOR.Utility;
using MILELOR.Mobile.Model.DBModel;

namespace MILELOR.Mobile.BLL.Command
{
    public class BLQianTaiPrint
    {
        /// <summary>
        /// 错误代码
        /// </summary>
        private ErrorCode errorEr;

        /// <summary>
        /// 新增条码标签打印
        /// </summary>
        /// <param name="models"></param>
        public string YdkdPrintAdd(List<ydkdPrintUpdata> models)
        {
            Result rRet = new Result();
            SaveReturnResult returnResult = new SaveReturnResult();
            returnResult.boolReturn = false;
            string strJson = string.Empty;

            try
            {
                #region 数据验证
                // Only the first entry is null-checked for master and detail here, but the loop
                // below reads master on every entry, so a later entry with a null master throws
                // and ends in the general catch with code 4004.
                if (models == null || models.Count <= 0 || models[0].master == null || models[0].detail == null)
                {
                    rRet.errMsg = "条码标签打印上传数据不能为空";
                    strJson = JsonHelp.ToString(rRet);
                    return strJson;
                }

                //数据验证
                foreach (ydkdPrintUpdata model in models)
                {
                    if (string.IsNullOrWhiteSpace(model.master.sheet_no))
                    {
                        rRet.errMsg = "单号为空，请上传单号!";
                        return JsonHelp.ToString(rRet);
                    }

                    if (string.IsNullOrWhiteSpace(model.master.branch_no))
                    {
                        rRet.errMsg = "目标机构为空，请上传目标机构!";
                        return JsonHelp.ToString(rRet);
                    }

                    // Repeats the detail check for each entry, since the guard above covered only
                    // the first, and the message names the offending sheet_no.
                    if (model.detail == null || model.detail.Count <= 0)
                    {
                        rRet.errMsg = "条码标签打印单号[" + model.master.sheet_no + "] 与其关联的子表数据为空!";
                        return JsonHelp.ToString(rRet);
                    }
                }

                #endregion
                // Reached only after every entry passes; the returned Result replaces rRet
                // entirely, so nothing set during validation survives.
                rRet = GetInstance().YdkdPrintAdd(models);
            }
            catch (SqlException ex)
            {
                Log.WriteLog(typeof(BLPosInfo), ex);
                rRet.sErrCode = UtilityHandler.ToStringEx(2001);
                rRet.sErrCodeMsg = ex.Message;
                rRet.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosInfo), ex);
                rRet.sErrCode = UtilityHandler.ToStringEx(4004);
                rRet.errMsg = ((int)errorEr).ToString();
                rRet.sErrCodeMsg = ex.Message;
            }
            finally
            {
                // Runs on every path; on the early returns the return value has already been
                // evaluated, so this reassignment does not change what those paths return.
                strJson = JsonHelp.ToString(rRet);
            }

            return strJson;
        }
        
        /// <summary>
        /// 会员储值消费通知
        /// </summary>
        /// <param name="dejson"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public string VipSaleMsg(string dejson,string key)
        {
            Result rRet = new Result();
            rRet.bResult = false;
            string strJson = string.Empty;
            try
            {
                // The raw JSON is logged before parsing, so the request is recorded even if
                // deserialization throws.
                Log.WriteInfo(typeof(BLVipInfo), "会员储值消费通知:" + dejson);
                
                // The deserialized object is not checked, so a null or incomplete param is passed
                // to the business layer together with key as received.
                VipSaleMsgParam param = JsonHelp.ToObject<VipSaleMsgParam>(dejson);
                rRet =  GetInstance().VipSaleMsg(param,key);

            }
            catch (SqlException ex)
            {
                Log.WriteLog(typeof(BLVipInfo), ex);
                // Unlike the other handlers, this database catch puts the exception text into
                // errMsg instead of a fixed message.
                rRet.errMsg = ex.Message;
                rRet.sErrCode = UtilityHandler.ToStringEx(2001);
                rRet.sErrCodeMsg = ex.Message;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLVipInfo), ex);
                rRet.sErrCode = UtilityHandler.ToStringEx(4004);
                rRet.errMsg =  4004.ToString();
                rRet.sErrCodeMsg = ex.Message;
            }
            finally
            {
                strJson = JsonHelp.ToString(rRet);
            }
            return strJson;
        }

        /// <summary>
        /// 单据设置服务端打印重打
        /// </summary>
        /// <param name="models"></param>
        /// <returns></returns>
        public string SetPrintReprint(string models)
        {
            Result rRet = new Result();
            SaveReturnResult returnResult = new SaveReturnResult();
            returnResult.boolReturn = false;
            string strJson = string.Empty;

            try
            {
                #region 数据验证

                //json 转换模型
                MILELOR.Utility.Log.WriteInfo(typeof(BLVipInfo), "前台设置服务端打印状态重打:" + models);
                MILELOR.Mobile.Model.ydkdPrintParam param = JsonHelp.ToObject<MILELOR.Mobile.Model.ydkdPrintParam>(models);
                // Rejects JSON that deserializes to null as well as a missing or blank sheet_no;
                // no other field is checked before the business call.
                if (param == null || string.IsNullOrWhiteSpace(param.sheet_no))
                {
                    rRet.errMsg = "单号不能为空";
                    strJson = JsonHelp.ToString(rRet);
                    return strJson;
                }
                #endregion

                rRet = GetInstance().SetPrintReprint(param);
            }
            catch (SqlException ex)
            {
                Log.WriteLog(typeof(BLPosInfo), ex);
                rRet.sErrCode = UtilityHandler.ToStringEx(2001);
                rRet.sErrCodeMsg = ex.Message;
                rRet.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLPosInfo), ex);
                rRet.sErrCode = UtilityHandler.ToStringEx(4004);
                rRet.errMsg = ((int)errorEr).ToString();
                rRet.sErrCodeMsg = ex.Message;
            }
            finally
            {
                strJson = JsonHelp.ToString(rRet);
            }

            return strJson;
        }
        

        #region ===============私有方法==========

        
        /// <summary>
        /// 获取工厂
        /// </summary>
        /// <returns></returns>
        private IQianTaiPrint GetInstance()
        {
            // The implementation is looked up by the name "BizQianTaiPrint" on every call, and the
            // cast throws InvalidCastException if the created object is not an IQianTaiPrint;
            // callers make this call inside their try, so it is reported as 4004.
            return (IQianTaiPrint)BizCommand.Create("BizQianTaiPrint");
        }

        #endregion
    }
}
