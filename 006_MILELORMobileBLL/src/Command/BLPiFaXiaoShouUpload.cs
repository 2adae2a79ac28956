/*
 * Accepts batches of wholesale documents uploaded from mobile clients, checks that each is
 * complete, and passes the batch to an IPiFaXiaoShouUpload service looked up by name, returning
 * its Result as JSON. Five of the six methods take a list of master/detail uploads and validate
 * every element before any service call. One incomplete element therefore rejects the whole batch,
 * and nothing is handed on. SoQuickSet instead parses a JSON string into QuickSetParam and checks
 * two of its fields. Every method reports failures the same way: SqlException yields DB_ERROR with
 * the exception message, any other exception yields IN_SERVER, and a finally block serializes r.
 */
using System;
using System.Data.SqlClient;
using MILELOR.Utility;
using System.Collections.Generic;
using MILELOR.Mobile.Model;
using MILELOR.DBUtility;

//boll端每一个方法
//1:先取对象，2:再调用API方法
namespace MILELOR.Mobile.BLL.Command
{
    /// <summary>
    /// 批发销售单据上传控制类
    /// </summary>
    public class BLPiFaXiaoShouUpload
    {
        /// <summary>
        /// Read only by the general catch blocks, which convert its integer value to text and place
        /// it in errMsg.
        /// </summary>
        private ErrorCode errorEr;

        #region 批发销售 上传
        /// <summary>
        /// 批发销售单 上传
        /// </summary>
        /// <param name="models"></param>
        public string SoAdd(List<soUpdata> models)
        {
            Result r = new Result();
            SaveReturnResult sr = new SaveReturnResult();
            sr.boolReturn = false;//默认赋为失败
            string vstring = string.Empty;
            List<CommandInfo> list = new List<CommandInfo>();
            try
            {
                // The up-front check covers the list itself and only its first element, so an
                // empty list, or a first element without master or detail, returns here with the
                // empty-data message.
                if (models == null || models.Count <= 0 || models[0].master == null || models[0].detail == null)
                {
                    r.errMsg = "批发上传数据不能为空";
                    vstring = MILELOR.Utility.JsonHelp.ToString(r);
                    return vstring;
                }

                // Each element is checked in the order sheet_no, branch_no, detail, and the first
                // failure returns its message; for example, with three elements where the second
                // has a blank branch_no, the result carries the target-branch message and the
                // service is never called.
                foreach (soUpdata item in models)
                {
                    if (string.IsNullOrWhiteSpace(item.master.sheet_no))
                    {
                        r.errMsg = "单号为空，请上传单号!";
                        // Returning inside try still runs the finally block, which serializes r
                        // again into vstring, but the string produced on this line is the one the
                        // caller receives.
                        return MILELOR.Utility.JsonHelp.ToString(r);
                    }
                    if (string.IsNullOrWhiteSpace(item.master.branch_no))
                    {
                        r.errMsg = "目标机构为空，请上传目标机构!";
                        return MILELOR.Utility.JsonHelp.ToString(r);
                    }
                    if (item.detail == null || item.detail.Count <= 0)
                    {
                        r.errMsg = "批发单号[" + item.master.sheet_no + "] 与其关联的子表数据为空!";
                        return MILELOR.Utility.JsonHelp.ToString(r);
                    }

                }
                // Reached only when every element passed; the service's Result replaces r
                // entirely, including its flag and messages.
                r = GetInstance().SoAdd(models);
            }
            catch (SqlException sqlex)
            {
                // A database failure is reported as DB_ERROR, with the exception's own text in
                // sErrCodeMsg and a fixed connection message in errMsg.
                Log.WriteLog(typeof(BLPosInfo), sqlex);
                r.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.DB_ERROR);
                r.sErrCodeMsg = sqlex.Message;
                r.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                //主表操作作为事务的捕获
                Log.WriteLog(typeof(BLPosInfo), ex);
                r.sErrCode = MILELOR.Utility.UtilityHandler.ToStringEx((int)ErrorCode.IN_SERVER);
                // errMsg holds the numeric value of errorEr as text, while the exception's message
                // goes to sErrCodeMsg.
                r.errMsg = ((int)errorEr).ToString();
                r.sErrCodeMsg = ex.Message;
            }
            finally
            {
                vstring = MILELOR.Utility.JsonHelp.ToString(r);
            }
            return vstring;
        }
        #endregion 批发销售 上传

        #region 批发订货 上传
        /// <summary>
        /// 批发订货单 上传
        /// </summary>
        /// <param name="models"></param>
        public string SsAdd(List<ssUpdata> models)
        {
            Result r = new Result();
            SaveReturnResult sr = new SaveReturnResult();
            // Unlike SoAdd, this method sets r.bResult to false explicitly before validating.
            r.bResult = false;//默认赋为失败
            string vstring = string.Empty;
            List<CommandInfo> list = new List<CommandInfo>();
            try
            {
                // Same validation sequence as SoAdd, applied to ssUpdata elements; only the
                // messages differ.
                if (models == null || models.Count <= 0 || models[0].master == null || models[0].detail == null)
                {
                    r.errMsg = "批发订货 上传数据不能为空";
                    vstring = MILELOR.Utility.JsonHelp.ToString(r);
                    return vstring;
                }

                foreach (ssUpdata item in models)
                {
                    if (string.IsNullOrWhiteSpace(item.master.sheet_no))
                    {
                        r.errMsg = "单号为空，请上传单号!";
                        return MILELOR.Utility.JsonHelp.ToString(r);
                    }
                    if (string.IsNullOrWhiteSpace(item.master.branch_no))
                    {
                        r.errMsg = "目标机构为空，请上传目标机构!";
                        return MILELOR.Utility.JsonHelp.ToString(r);
                    }
                    if (item.detail == null || item.detail.Count <= 0)
                    {
                        r.errMsg = "批发订货单号[" + item.master.sheet_no + "] 与其关联的子表数据为空!";
                        return MILELOR.Utility.JsonHelp.ToString(r);
                    }
                }
                // The whole validated list of orders goes to the service in one call.
                r = GetInstance().SsAdd(models);
            }
            catch (SqlException sqlex)
            {
                Log.WriteLog(typeof(BLPosInfo), sqlex);
                r.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.DB_ERROR);
                r.sErrCodeMsg = sqlex.Message;
                r.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                //主表操作作为事务的捕获
                Log.WriteLog(typeof(BLPosInfo), ex);
                r.sErrCode = MILELOR.Utility.UtilityHandler.ToStringEx((int)ErrorCode.IN_SERVER);
                r.errMsg = ((int)errorEr).ToString();
                r.sErrCodeMsg = ex.Message;
            }
            finally
            {
                vstring = MILELOR.Utility.JsonHelp.ToString(r);
            }
            return vstring;
        }
        #endregion 批发订货 上传

        #region 批发客户退货 上传
        /// <summary>
        /// 批发客户退货 上传
        /// </summary>
        /// <param name="models"></param>
        public string RiAdd(List<riUpdata> models)
        {
            Result r = new Result();
            SaveReturnResult sr = new SaveReturnResult();
            sr.boolReturn = false;//默认赋为失败
            string vstring = string.Empty;
            List<CommandInfo> list = new List<CommandInfo>();
            try
            {
                #region 参数验证
                // Same list-then-element checks as SoAdd, here for customer return uploads.
                if (models == null || models.Count <= 0 || models[0].master == null || models[0].detail == null)
                {
                    r.errMsg = "客户退货数据不能为空";
                    vstring = MILELOR.Utility.JsonHelp.ToString(r);
                    return vstring;
                }

                foreach (riUpdata item in models)
                {
                    if (string.IsNullOrWhiteSpace(item.master.sheet_no))
                    {
                        r.errMsg = "单号为空，请上传单号!";
                        return MILELOR.Utility.JsonHelp.ToString(r);
                    }
                    if (string.IsNullOrWhiteSpace(item.master.branch_no))
                    {
                        r.errMsg = "目标机构为空，请上传目标机构!";
                        return MILELOR.Utility.JsonHelp.ToString(r);
                    }
                    if (item.detail == null || item.detail.Count <= 0)
                    {
                        r.errMsg = "客户退货单号[" + item.master.sheet_no + "] 与其关联的子表数据为空!";
                        return MILELOR.Utility.JsonHelp.ToString(r);
                    }

                }
                #endregion 参数验证

                // The service receives the full list only after every return passed the sheet_no,
                // branch_no and detail checks.
                r = GetInstance().RiAdd(models);
            }
            catch (SqlException sqlex)
            {
                Log.WriteLog(typeof(BLPosInfo), sqlex);
                r.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.DB_ERROR);
                r.sErrCodeMsg = sqlex.Message;
                r.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                //主表操作作为事务的捕获
                Log.WriteLog(typeof(BLPosInfo), ex);
                r.sErrCode = MILELOR.Utility.UtilityHandler.ToStringEx((int)ErrorCode.IN_SERVER);
                r.errMsg = ((int)errorEr).ToString();
                r.sErrCodeMsg = ex.Message;
            }
            finally
            {
                vstring = MILELOR.Utility.JsonHelp.ToString(r);
            }
            return vstring;
        }
        #endregion 批发客户退货 上传

        #region 批发指定客户不卖商品 上传
        /// <summary>
        /// 批发指定客户不卖商品 上传
        /// </summary>
        /// <param name="models"></param>
        public string PfCustNotSaleAdd(List<custNotSaleUpdata> models)
        {
            Result r = new Result();
            SaveReturnResult sr = new SaveReturnResult();
            sr.boolReturn = false;//默认赋为失败
            string vstring = string.Empty;
            List<CommandInfo> list = new List<CommandInfo>();
            try
            {
                #region 参数验证
                // These uploads have no master checks: only the list, the first element's detail,
                // and then every element's detail count are examined.
                if (models == null || models.Count <= 0 || models[0].detail == null)
                {
                    r.errMsg = "批发指定不给客户销售商品数据不能为空";
                    vstring = MILELOR.Utility.JsonHelp.ToString(r);
                    return vstring;
                }
                foreach (custNotSaleUpdata item in models)
                {
                    // An element whose detail list is null or empty rejects the batch with a
                    // single message that does not name the element.
                    if (item.detail == null || item.detail.Count <= 0)
                    {
                        r.errMsg = "批发指定不给客户销售商品数据为空!";
                        return MILELOR.Utility.JsonHelp.ToString(r);
                    }
                }
                #endregion 参数验证

                // The validated list is passed as a whole to the service's PfCustNotSaleAdd.
                r = GetInstance().PfCustNotSaleAdd(models);
            }
            catch (SqlException sqlex)
            {
                Log.WriteLog(typeof(BLPosInfo), sqlex);
                r.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.DB_ERROR);
                r.sErrCodeMsg = sqlex.Message;
                r.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                //主表操作作为事务的捕获
                Log.WriteLog(typeof(BLPosInfo), ex);
                r.sErrCode = MILELOR.Utility.UtilityHandler.ToStringEx((int)ErrorCode.IN_SERVER);
                r.errMsg = ((int)errorEr).ToString();
                r.sErrCodeMsg = ex.Message;
            }
            finally
            {
                vstring = MILELOR.Utility.JsonHelp.ToString(r);
            }
            return vstring;
        }
        #endregion 批发指定客户不卖商品 上传

        #region 上传批发销售单的信息,完成的动作，标示此单已完成,可以销毁此单据

        /// <summary>
        /// 上传批发销售单的信息,完成的动作，标示此单已完成,可以销毁此单据
        /// 注意：此接口目前只包含两个功能：结算与结算并打印
        /// </summary>
        /// <param name="sojs"></param>
        /// <returns></returns>
        public string SoQuickSet(string sojs)
        {
            Result r = new Result();
            SaveReturnResult sr = new SaveReturnResult();
            sr.boolReturn = false;//默认赋为失败
            string vstring = string.Empty;
            try
            {
                // The new instance is replaced at once by the deserialized object, so the null
                // test below is what guards the field checks.
                QuickSetParam sheetpara = new QuickSetParam();
                sheetpara = MILELOR.Utility.JsonHelp.ToObject<QuickSetParam>(sojs);
                // sheet_no is checked first and pay_way second; each missing value returns
                // PARAM_IS_NULL with its own message, and only a parameter that has both reaches
                // the service.
                if (sheetpara == null || string.IsNullOrWhiteSpace(sheetpara.sheet_no))
                {
                    r.errMsg = "单号不能为空";
                    r.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.PARAM_IS_NULL);
                    vstring = MILELOR.Utility.JsonHelp.ToString(r);
                    return vstring;
                }
                if (sheetpara == null || string.IsNullOrWhiteSpace(sheetpara.pay_way))
                {
                    r.errMsg = "付款类型不能为空";
                    r.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.PARAM_IS_NULL);
                    vstring = MILELOR.Utility.JsonHelp.ToString(r);
                    return vstring;
                }
                // The parsed QuickSetParam object, not the raw JSON string, is what the service
                // receives.
                r = GetInstance().SoQuickSet(sheetpara);
            }
            catch (SqlException sqlex)
            {
                Log.WriteLog(typeof(BLPosInfo), sqlex);
                r.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.DB_ERROR);
                r.sErrCodeMsg = sqlex.Message;
                r.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                //主表操作作为事务的捕获
                Log.WriteLog(typeof(BLPosInfo), ex);
                r.sErrCode = MILELOR.Utility.UtilityHandler.ToStringEx((int)ErrorCode.IN_SERVER);
                r.errMsg = ((int)errorEr).ToString();
                r.sErrCodeMsg = ex.Message;
            }
            finally
            {
                vstring = MILELOR.Utility.JsonHelp.ToString(r);
            }
            return vstring;
        }
        #endregion

        #region 批发 拣货单上传

        /// <summary>
        /// 批发拣货单上传
        /// </summary>
        /// <param name="models"></param>
        public string PfAdd(List<pfUpdata> models)
        {
            Result r = new Result();
            r.bResult = false;//默认赋为失败
            string vstring = string.Empty;
            try
            {
                // Same validation sequence as SoAdd, applied to pick-list uploads.
                if (models == null || models.Count <= 0 || models[0].master == null || models[0].detail == null)
                {
                    r.errMsg = "批发拣货单数据不能为空";
                    vstring = MILELOR.Utility.JsonHelp.ToString(r);
                    return vstring;
                }

                foreach (pfUpdata item in models)
                {
                    if (string.IsNullOrWhiteSpace(item.master.sheet_no))
                    {
                        r.errMsg = "单号为空，请上传单号!";
                        return MILELOR.Utility.JsonHelp.ToString(r);
                    }
                    if (string.IsNullOrWhiteSpace(item.master.branch_no))
                    {
                        r.errMsg = "目标机构为空，请上传目标机构!";
                        return MILELOR.Utility.JsonHelp.ToString(r);
                    }
                    if (item.detail == null || item.detail.Count <= 0)
                    {
                        r.errMsg = "批发拣货单单号[" + item.master.sheet_no + "] 与其关联的子表数据为空!";
                        return MILELOR.Utility.JsonHelp.ToString(r);
                    }
                }
                // Reached only after every pick list passed its checks; the service result becomes
                // the response.
                r = GetInstance().PfAdd(models);
            }
            catch (SqlException sqlex)
            {
                Log.WriteLog(typeof(BLPosInfo), sqlex);
                r.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.DB_ERROR);
                r.sErrCodeMsg = sqlex.Message;
                r.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                //主表操作作为事务的捕获
                Log.WriteLog(typeof(BLPosInfo), ex);
                r.sErrCode = MILELOR.Utility.UtilityHandler.ToStringEx((int)ErrorCode.IN_SERVER);
                r.errMsg = ((int)errorEr).ToString();
                r.sErrCodeMsg = ex.Message;
            }
            finally
            {
                vstring = MILELOR.Utility.JsonHelp.ToString(r);
            }
            return vstring;
        }
        #endregion 批发拣货单上传

        #region 获取实例
        /// <summary>
        /// 获取销售实例
        /// </summary>
        /// <returns></returns>
        private IPiFaXiaoShouUpload GetInstance()
        {
            // Resolves the service through BizCommand by name on every call; the cast throws
            // InvalidCastException if the created object does not implement IPiFaXiaoShouUpload,
            // and because this runs inside each caller's try, the failure is reported as
            // IN_SERVER.
            return (IPiFaXiaoShouUpload)BizCommand.Create("BizPiFaXiaoShouUpload");
        }
        #endregion
    }
}
