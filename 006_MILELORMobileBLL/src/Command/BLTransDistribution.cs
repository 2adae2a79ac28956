/*
 * Turns JSON request strings into calls on a business object that reports whether the server
 * database has the transfer-scale tool installed, lists the data waiting to be sent down, and
 * sends selected items down. Each public method follows the same path: log the raw input,
 * deserialize it into its request model, call the matching method on the object from GetInstance,
 * and serialize the returned Model.Result back to JSON. Exceptions are caught, not rethrown, so
 * the caller always gets a JSON result. SQL errors carry code A2001, and any other error carries
 * A4004.
 */
using System;
using System.Data.SqlClient;

namespace MILELOR.Mobile.BLL.Command
{
    /// <summary>
    /// 公共接口
    /// </summary>
    public class BLTransDistribution
    {
        /// <summary>
        /// errorEr is never assigned in this class.
        /// </summary>
        private Model.ErrorCode errorEr;

        #region 传称中心数据下发
        /// <summary>
        /// 传称中心数据下发
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string CheckSclAppTrans(string param)
        {
            // The model starts with bResult false, so if the business call throws, the result
            // returned is this failure object with only the error fields added by a catch block.
            Model.Result model = new Model.Result();
            model.bResult = false;
            string result = string.Empty;
            try
            {
                Utility.Log.WriteInfo(typeof(BLTransDistribution), "判断服务器数据库是否安装传称工具:" + param);
                Model.AppTransParam reqmodel = Utility.JsonHelp.ToObject<Model.AppTransParam>(param);
                // On success the business object's result replaces the local model entirely, so
                // its bResult, messages and payload are what gets serialized.
                model = GetInstance().CheckSclAppTrans(reqmodel);
            }
            catch (SqlException ex)
            {
                Utility.Log.WriteLog(typeof(BLAndroidCuXiao), ex);
                // SqlException must be caught before Exception; in the reverse order the general
                // handler would take database errors and they would lose the A2001 code and the
                // fixed database message.
                model.sErrCode = Utility.UtilityHandler.ToStringEx((int)Model.ErrorCode.A2001);
                // The exception's message is sent back to the client in
                // sErrCodeMsg.
                model.sErrCodeMsg = ex.Message;
                model.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Utility.Log.WriteLog(typeof(BLAndroidCuXiao), ex);
                // Any other failure, including a cast failure in GetInstance or a deserialization
                // error, gets code A4004 with the exception message in both message fields.
                model.sErrCode = Utility.UtilityHandler.ToStringEx((int)Model.ErrorCode.A4004);
                model.errMsg = ex.Message;
                model.sErrCodeMsg = ex.Message;
            }
            finally
            {
                // The finally block serializes whatever model holds at that point, so a JSON
                // string is produced on the success path and on both error paths.
                result = Utility.JsonHelp.ToString(model);
            }

            return result;
        }

        /// <summary>
        /// 获取传称下发数据
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string GetSclTransList(string param)
        {
            Model.Result model = new Model.Result();
            model.bResult = false;
            string result = string.Empty;
            try
            {
                Utility.Log.WriteInfo(typeof(BLTransDistribution), "查询下发列表:" + param);
                Model.GetSclTransListReqModel reqmodel = Utility.JsonHelp.ToObject<Model.GetSclTransListReqModel>(param);
                // The list request is handled the same way as the check above: the business result
                // replaces model, and exceptions fall to the two catch blocks below.
                model = GetInstance().GetSclTransList(reqmodel);
            }
            catch (SqlException ex)
            {
                Utility.Log.WriteLog(typeof(BLAndroidCuXiao), ex);
                model.sErrCode = Utility.UtilityHandler.ToStringEx((int)Model.ErrorCode.A2001);
                model.sErrCodeMsg = ex.Message;
                model.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Utility.Log.WriteLog(typeof(BLAndroidCuXiao), ex);
                model.sErrCode = Utility.UtilityHandler.ToStringEx((int)Model.ErrorCode.A4004);
                model.errMsg = ex.Message;
                model.sErrCodeMsg = ex.Message;
            }
            finally
            {
                result = Utility.JsonHelp.ToString(model);
            }

            return result;
        }

        /// <summary>
        /// 传称中心数据下发
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SclDistJson(string param)
        {
            Model.Result model = new Model.Result();
            model.bResult = false;
            string result = string.Empty;
            try
            {
                Utility.Log.WriteInfo(typeof(BLTransDistribution), "下发数据:" + param);

                Model.TransDistributionJsonReq reqmodel = Utility.JsonHelp.ToObject<Model.TransDistributionJsonReq>(param);
                // The three checks run in order: items present, then machine number, then sheet
                // number. The first that fails returns at once with bResult false and only errMsg
                // set, without calling the business object.
                if (reqmodel.items_json == null
                    || reqmodel.items_json.items == null
                    || reqmodel.items_json.items.Count == 0)
                {
                    model.errMsg = "请选择下发数据";
                    return Utility.JsonHelp.ToString(model);
                }
                if (string.IsNullOrWhiteSpace(reqmodel.jh))
                {
                    model.errMsg = "机号不能为空，请上传机号";
                    return Utility.JsonHelp.ToString(model);
                }
                if (string.IsNullOrWhiteSpace(reqmodel.sheet_no))
                {
                    model.errMsg = "单号不能为空，请上传单号";
                    return Utility.JsonHelp.ToString(model);
                }

                // GetInstance is called only after all three checks pass.
                model = GetInstance().SclDistJson(reqmodel);
            }
            catch (SqlException ex)
            {
                Utility.Log.WriteLog(typeof(BLAndroidCuXiao), ex);
                model.sErrCode = Utility.UtilityHandler.ToStringEx((int)Model.ErrorCode.A2001);
                model.sErrCodeMsg = ex.Message;
                model.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Utility.Log.WriteLog(typeof(BLAndroidCuXiao), ex);
                model.sErrCode = Utility.UtilityHandler.ToStringEx((int)Model.ErrorCode.A4004);
                model.errMsg = ex.Message;
                model.sErrCodeMsg = ex.Message;
            }
            finally
            {
                result = Utility.JsonHelp.ToString(model);
            }

            return result;
        }

        /// <summary>
        /// 传称中心数据下发
        /// </summary>
        /// <returns></returns>
        private ITransDistribution GetInstance()
        {
            // The object is looked up by the name "BizTransDistribution" on every call. If the
            // returned object does not implement ITransDistribution, the cast throws
            // InvalidCastException, which the callers' general catch turns into an A4004 result.
            return (ITransDistribution)BizCommand.Create("BizTransDistribution");
        }

        #endregion
    }
}
