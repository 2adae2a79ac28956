/*
 * Exposes the Android cashier login and advertising-screen requests as string-in, string-out entry
 * points. Most public methods parse a JSON request into a model, reject blank required fields, and
 * pass the model to an IAndroidCashierLogin implementation obtained through GetInstance. They then
 * serialize the returned Result back to JSON. The class has no fields, so nothing is shared
 * between calls and no call order is enforced; the numbered debug prefixes 2 to 5 only label the
 * service-site, machine-number check, download and refresh steps. Exceptions thrown inside the try
 * blocks are logged and turned into a failed Result carrying an error code and the exception
 * message. GetWXAddr answers from server configuration instead of the backend, and SelectPicInfo
 * first unwraps and checks a request envelope.
 */
using System;
using System.Security.Cryptography;
using MILELOR.Mobile.Model;
using MILELOR.Utility;

namespace MILELOR.Mobile.BLL.Command
{
    /// <summary>
    /// Android 收银系统登陆
    /// </summary>
    public class BLAndroidCashierLogin
    {
        /// <summary>
        /// 测试连接是否改变链接参数
        /// </summary>
        /// <param name="param">GetTestChangeParam</param>
        /// <returns>
        /// Result
        /// </returns>
        public string GetTestChange(string param)
        {
            Result result = new Result();
            // This errMsg is only a placeholder: a validation failure, the backend result or one
            // of the catch blocks replaces it before the JSON is produced.
            result.errMsg = "测试连接初始化";
            #region 会话结果
            string sResult = string.Empty;

            // Starting from false means an exception thrown before the backend returns leaves the
            // request marked as failed, because none of the catch blocks sets bResult.
            result.bResult = false;
            String saveJson = "";
            string dataVer = string.Empty;
            string userName = string.Empty;
            #endregion
            // Deserialization, validation and the backend call all sit inside this try, so a
            // failure in any of them comes back to the caller as a serialized Result rather than
            // as an exception.
            try
            {
                Log.WriteDebug(typeof(BLAndroidCashierLogin), "测试连接是否改变链接参数:" + param);

                //反序列化
                GetTestChangeParam model = JsonHelp.ToObject<GetTestChangeParam>(param);

                //验证
                if (string.IsNullOrWhiteSpace(model.sysVarId))
                {
                    // A null, empty or whitespace-only sysVarId stops here without contacting the
                    // backend. The returned JSON is computed before the finally block runs, so the
                    // assignment to sResult in finally does not change what this return sends.
                    result.errMsg = "系统参数为空";
                    result.bResult = false;
                    return JsonHelp.ToString(result);
                }

                //获取值
                result = GetInstance().GetTestChange(model);
            }
            catch (System.Net.WebException webEx)
            {
                // A network failure gets only a user-facing errMsg here. Because the backend
                // assignment never completed, sErrCode and sErrCodeMsg keep whatever the locally
                // created Result held.
                Log.WriteLog(typeof(BLUserInfo), webEx);
                result.errMsg = "请求验证失败，请检查网络连接是否正常";
            }
            catch (Exception ex)
            {
                // An error code that is already present is kept, and Err_20010000 is filled in
                // only when none is set. errMsg is then given the code text itself rather than a
                // message, so both fields carry the same string.
                if (string.IsNullOrEmpty(result.sErrCode))
                {
                    result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.Err_20010000).ToString();
                }
                result.errMsg = result.sErrCode;
                Log.WriteLog(typeof(BLUserInfo), ex);
            }
            finally 
            {
                // Runs on every exit from the try, including after either catch, so the caught
                // paths return the Result as the catch block modified it.
                sResult = JsonHelp.ToString(result);
            }
            return sResult;

        }

        /// <summary>
        /// 查询机构集合
        /// </summary>
        /// <param name="param">RParam</param>
        /// <returns>
        /// Result
        /// </returns>
        public string SelectBranchList(string param)
        {
            // No field of the RParam model is checked before the backend call, so the deserialized
            // request reaches SelectBranchList exactly as the client sent it.
            Result result = new Result();
            #region 会话结果
            result.bResult = false;
            string sResult = string.Empty;

            #endregion
            try
            {
                Log.WriteDebug(typeof(BLAndroidCashierLogin), "查询机构集合:" + param);

                //反序列化
                RParam model = JsonHelp.ToObject<RParam>(param);

                //参数
                result = GetInstance().SelectBranchList(model);
            }
            catch (System.Data.SqlClient.SqlException sqldbex)
            {
                // The SqlException clause has to stay before the general Exception clause, because
                // C# rejects a catch for a derived type placed after a catch for its base type.
                Log.WriteLog(typeof(BLAndroidCashierLogin), sqldbex);
                // Database failures map to Err_20010102 plus a fixed errMsg that names the
                // operation, so the client can tell a database fault from the general failure
                // handled below.
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.Err_20010102);
                // sErrCodeMsg receives the exception's message and
                // that text is serialized back to the client.
                result.sErrCodeMsg = sqldbex.Message;
                result.errMsg = "查询机构集合数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLAndroidCashierLogin), ex);
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.Err_20000004);
                // Casting the enum to int and calling ToString gives its underlying integer as
                // decimal text. In this branch errMsg therefore holds a number, unlike the
                // descriptive text of the SQL branch, while sErrCode holds the ToStringEx form of
                // the same member.
                result.errMsg = ((int)ErrorCode.Err_20000004).ToString();
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                sResult = JsonHelp.ToString(result);
            }
            return sResult;

        }

        /// <summary>
        /// 检查服务端站点
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string CheckServiceSite(string param)
        {
            // The AuthorizationCheckParam is passed to the backend CheckServiceSite without local
            // checks, so whatever that call reports about the site becomes the reply.
            Result result = new Result();
            #region 会话结果
            result.bResult = false;
            string sResult = string.Empty;

            #endregion
            try
            {
                // The 2、 prefix numbers this log line as a step in the login sequence. Nothing
                // here verifies that an earlier step has run.
                Log.WriteDebug(typeof(BLAndroidCashierLogin), "2、检查服务端站点:" + param);

                //反序列化
                AuthorizationCheckParam model = JsonHelp.ToObject<AuthorizationCheckParam>(param);

                //参数
                result = GetInstance().CheckServiceSite(model);
            }
            catch (System.Data.SqlClient.SqlException sqldbex)
            {
                Log.WriteLog(typeof(BLAndroidCashierLogin), sqldbex);
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.Err_20010102);
                result.sErrCodeMsg = sqldbex.Message;
                result.errMsg = "检查服务端站点数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLAndroidCashierLogin), ex);
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.Err_20000004);
                result.errMsg = ((int)ErrorCode.Err_20000004).ToString();
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                sResult = JsonHelp.ToString(result);
            }
            return sResult;

        }

        /// <summary>
        /// 检查机号选择
        /// </summary>
        /// <param name="param">jhParam</param>
        /// <returns>
        /// Result
        /// </returns>
        public string CheckJH(string param)
        {
            // CheckJH, SelectJH and UpdateJH all read the same jhParam shape and differ only in
            // which backend method receives it and in their log and error texts.
            Result result = new Result();
            #region 会话结果
            result.bResult = false;
            string sResult = string.Empty;

            #endregion
            try
            {
                // No jhParam field is validated here, so any check of the chosen machine number
                // happens inside the backend CheckJH call.
                Log.WriteDebug(typeof(BLAndroidCashierLogin), "3、检查机号选择:" + param);

                //反序列化
                jhParam model = JsonHelp.ToObject<jhParam>(param);

                //参数
                result = GetInstance().CheckJH(model);
            }
            catch (System.Data.SqlClient.SqlException sqldbex)
            {
                Log.WriteLog(typeof(BLAndroidCashierLogin), sqldbex);
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.Err_20010102);
                // Only the exception's Message is copied into the reply; the full exception,
                // including its stack, goes only to the log written above.
                result.sErrCodeMsg = sqldbex.Message;
                result.errMsg = "检查机号选择数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLAndroidCashierLogin), ex);
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.Err_20000004);
                result.errMsg = ((int)ErrorCode.Err_20000004).ToString();
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                sResult = JsonHelp.ToString(result);
            }
            return sResult;

        }

        /// <summary>
        /// 下载机号：
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string SelectJH(string param)
        {
            Result result = new Result();
            #region 会话结果
            result.bResult = false;
            string sResult = string.Empty;

            #endregion
            try
            {
                // The 4、 prefix follows the check step in the numbered log sequence, but this
                // method accepts the request whether or not CheckJH was called first.
                Log.WriteDebug(typeof(BLAndroidCashierLogin), "4、获取机号:" + param);

                //反序列化
                jhParam model = JsonHelp.ToObject<jhParam>(param);

                //参数
                result = GetInstance().SelectJH(model);
            }
            catch (System.Data.SqlClient.SqlException sqldbex)
            {
                Log.WriteLog(typeof(BLAndroidCashierLogin), sqldbex);
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.Err_20010102);
                result.sErrCodeMsg = sqldbex.Message;
                // Apart from this errMsg text, the error mapping matches the other handlers:
                // Err_20010102 for database errors and Err_20000004 for everything else.
                result.errMsg = "获取机号数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLAndroidCashierLogin), ex);
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.Err_20000004);
                result.errMsg = ((int)ErrorCode.Err_20000004).ToString();
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                sResult = JsonHelp.ToString(result);
            }
            return sResult;

        }

        /// <summary>
        /// 刷新机号：
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string UpdateJH(string param)
        {
            Result result = new Result();
            #region 会话结果
            result.bResult = false;
            string sResult = string.Empty;

            #endregion
            try
            {
                // Refresh uses the same unvalidated jhParam as download; only the backend UpdateJH
                // call distinguishes the two.
                Log.WriteDebug(typeof(BLAndroidCashierLogin), "5、刷新机号:" + param);

                //反序列化
                jhParam model = JsonHelp.ToObject<jhParam>(param);

                //参数
                result = GetInstance().UpdateJH(model);
            }
            catch (System.Data.SqlClient.SqlException sqldbex)
            {
                Log.WriteLog(typeof(BLAndroidCashierLogin), sqldbex);
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.Err_20010102);
                result.sErrCodeMsg = sqldbex.Message;
                result.errMsg = "刷新机号数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLAndroidCashierLogin), ex);
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.Err_20000004);
                result.errMsg = ((int)ErrorCode.Err_20000004).ToString();
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                sResult = JsonHelp.ToString(result);
            }
            return sResult;

        }
        /// <summary>
        ///Android 收银系统 -2 营业员
        /// </summary>
        /// <param name="param">QianTaiLoginParam</param>
        /// <returns>
        /// LoginUserResult
        /// </returns>
        public string QianTaiLogin(string param)
        {
            // The variable is typed LoginUserResult so the backend QianTaiLogin return value can
            // be assigned to it, and the catch blocks fill the same error fields that Result
            // offers.
            LoginUserResult result = new LoginUserResult();
            result.errMsg = "登录失败";
            #region 会话结果
            string sResult = string.Empty;
            result.bResult = false;
            String saveJson = "";
            string dataVer = string.Empty;
            #endregion
            try
            {
                // Only the request length is logged, so the login payload itself stays out of the
                // debug log; a null param is logged as length 0 instead of throwing.
                Log.WriteDebug(typeof(BLUserInfo), "3 dejson length=" + (param == null ? 0 : param.Length));
                #region 获取json
                QianTaiLoginParam user = JsonHelp.ToObject<QianTaiLoginParam>(param);


                // A request that deserializes to null is rejected before iSoftid is read, which
                // keeps the version comparison below from dereferencing null.
                if (user == null)
                {
                    result.errMsg = "请输入操作员信息！";
                    Log.WriteDebug(typeof(BLUserInfo), "4 请输入操作员信息");
                    return JsonHelp.ToString(result);
                }
                // The client's iSoftid must equal BizCommand.SoftID(). A client that sends any
                // other value gets the version-mismatch message, and the backend login is not
                // attempted.
                if (user.iSoftid != BizCommand.SoftID())
                {
                    result.errMsg = "当前登录版本不一致！";
                    Log.WriteDebug(typeof(BLUserInfo), "5 当前登录版本不一致");
                    return JsonHelp.ToString(result);
                }

                result = GetInstance().QianTaiLogin(user);
                #endregion

            }
            catch (System.Net.WebException webEx)
            {
                // Unlike GetTestChange, a network failure here also records Err_20010102 and the
                // exception's message, so the client gets a code as well as the text.
                Log.WriteLog(typeof(BLUserInfo), webEx);
                result.errMsg = "请求验证失败，请检查网络连接是否正常";
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.Err_20010102);
                result.sErrCodeMsg = webEx.Message;
            }
            catch (System.Data.SqlClient.SqlException sqldbex)
            {
                Log.WriteLog(typeof(BLAndroidCashierLogin), sqldbex);
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.Err_20010102);
                // Login errors report only ex.Message, so no stack trace is returned.
                result.sErrCodeMsg = sqldbex.Message;
                result.errMsg = "收银系统登录数据库链接操作异常";
            }
            catch (Exception ex)
            {
                // Any code already on the result is kept; otherwise Err_20010000 is used. errMsg
                // receives a fixed login-failure text rather than the code, unlike the general
                // catch in GetTestChange.
                if (string.IsNullOrEmpty(result.sErrCode))
                {
                    result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.Err_20010000);
                }
                result.sErrCodeMsg = ex.Message;
                result.errMsg = "收银系统登录异常";
                Log.WriteLog(typeof(BLUserInfo), ex);
            }
            finally
            {
                sResult = JsonHelp.ToString(result);
            }
            return sResult;

        }

        /// <summary>
        /// 传图片
        /// </summary>
        /// <param name="param">imageParam</param>
        /// <returns>
        /// Result
        /// </returns>
        public string UpdatePic(string param)
        {
            // The imageParam JSON goes to the backend UpdatePic without local checks, so the
            // backend decides how incomplete image requests are handled.
            Result result = new Result();
            #region 会话结果
            result.bResult = false;
            String sResult = string.Empty;

            #endregion
            try
            {
                // The whole request text is written to the debug log, so the size of each log
                // entry follows the size of the uploaded request.
                Log.WriteDebug(typeof(BLAndroidCashierLogin), "下载图片:" + param);

                //反序列化
                imageParam model = JsonHelp.ToObject<imageParam>(param);

                //参数
                result = GetInstance().UpdatePic(model);
            }
            catch (System.Data.SqlClient.SqlException sqldbex)
            {
                Log.WriteLog(typeof(BLAndroidCashierLogin), sqldbex);
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.Err_20010102);
                result.sErrCodeMsg = sqldbex.Message;
                result.errMsg = "下载图片数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLAndroidCashierLogin), ex);
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.Err_20000004);
                result.errMsg = ((int)ErrorCode.Err_20000004).ToString();
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                sResult = JsonHelp.ToString(result);
            }
            return sResult;

        }

        /// <summary>
        /// 查询指定图片
        /// </summary>
        /// <param name="param">RequestParam</param>
        /// <returns>
        /// Result
        /// </returns>
        public string SelectPicInfo(RequestParam param)
        {
            // This method takes the request envelope itself instead of a JSON string, and its
            // payload must pass a check before anything is deserialized.
            Result result = new Result();
            #region 会话结果
            result.bResult = false;
            String sResult = string.Empty;

            #endregion
            try
            {
                // BLUitils.ChkRequestData receives the envelope's Json, Md5 and key parts
                // together; only a Result with bResult true lets the lookup proceed.
                Result checkRes = BLUitils.ChkRequestData(param.Json, param.Md5, param.key);
                if (checkRes.bResult)
                {
                    // On success the checked payload is in checkRes.oResult, and its ToString()
                    // text is the JSON that becomes the selImageParam for SelPicInfo.
                    string str = checkRes.oResult.ToString();
                    Log.WriteDebug(typeof(BLAndroidCashierLogin), "查询指定图片:" + str);
                    //反序列化
                    selImageParam model = JsonHelp.ToObject<selImageParam>(str);

                    //参数
                    result = GetInstance().SelPicInfo(model);
                }
                else
                {
                    // A failed check returns the checker's own Result unchanged, so its error
                    // fields reach the client as the checker set them and the backend is not
                    // called.
                    result = checkRes;
                }
            }
            catch (System.Data.SqlClient.SqlException sqldbex)
            {
                Log.WriteLog(typeof(BLAndroidCashierLogin), sqldbex);
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.Err_20010102);
                result.sErrCodeMsg = sqldbex.Message;
                result.errMsg = "查询指定图片数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLAndroidCashierLogin), ex);
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.Err_20000004);
                result.errMsg = ((int)ErrorCode.Err_20000004).ToString();
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                sResult = JsonHelp.ToString(result);
            }
            return sResult;

        }

        /// <summary>
        /// 删除指定图片
        /// </summary>
        /// <param name="jsonPic">delImageParam</param>
        /// <returns>
        /// Result
        /// </returns>
        public string DelPicInfo(string jsonPic)
        {
            Result result = new Result();

            #region 会话结果
            result.bResult = false;
            String sResult = string.Empty;
            #endregion
            try
            {
                Log.WriteDebug(typeof(BLAndroidCashierLogin), "删除指定图片:" + jsonPic);

                //反序列化
                delImageParam model = JsonHelp.ToObject<delImageParam>(jsonPic);
                // item_no is checked before flow_id, so a request missing both reports only the
                // missing image ID. Both must be non-blank before DelPicInfo is called.
                if (string.IsNullOrWhiteSpace(model.item_no))
                {
                    result.errMsg = "请输入图片ID！";
                    return JsonHelp.ToString(result);
                }
                if (string.IsNullOrWhiteSpace(model.flow_id))
                {
                    result.errMsg = "请输入图片序号！";
                    return JsonHelp.ToString(result);
                }
                result = GetInstance().DelPicInfo(model);
            }
            catch (System.Data.SqlClient.SqlException sqldbex)
            {
                Log.WriteLog(typeof(BLAndroidCashierLogin), sqldbex);
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.Err_20010102);
                result.sErrCodeMsg = sqldbex.Message;
                result.errMsg = "删除指定图片数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLAndroidCashierLogin), ex);
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.Err_20000004);
                result.errMsg = ((int)ErrorCode.Err_20000004).ToString();
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                sResult = JsonHelp.ToString(result);
            }
            return sResult;

        }





        /// <summary>
        /// 广告图片登录
        /// </summary>
        /// <param name="param">GGParam</param>
        /// <returns>
        /// Result
        /// </returns>
        public string GGLogin(string param)
        {
            Result result = new Result();
            #region 会话结果
            result.bResult = false;
            string sResult = string.Empty;

            #endregion
            try
            {
                //反序列化
                GGParam model = JsonHelp.ToObject<GGParam>(param);
                // The log line carries only cust_id and leaves cust_pw out of the debug log; the
                // null test inside this expression keeps the logging call itself from throwing.
                Log.WriteDebug(typeof(BLAndroidCashierLogin), "广告图片登录:" + (model == null ? string.Empty : model.cust_id));
                if (string.IsNullOrWhiteSpace(model.cust_id))
                {
                    result.errMsg = "客户账户为空或不合法，请上传客户账户!";
                    return JsonHelp.ToString(result);
                }
                // Only the presence of cust_pw is checked here. No local comparison is made, so
                // whether the account and password match is settled by the backend GGLogin call.
                if (string.IsNullOrWhiteSpace(model.cust_pw))
                {
                    result.errMsg = "客户密码为空或不合法，请上传客户密码!";
                    return JsonHelp.ToString(result);
                }

                //参数
                result = GetInstance().GGLogin(model);
            }
            catch (System.Data.SqlClient.SqlException sqldbex)
            {
                Log.WriteLog(typeof(BLAndroidCashierLogin), sqldbex);
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.Err_20010102);
                result.sErrCodeMsg = sqldbex.Message;
                result.errMsg = "广告图片登录数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLAndroidCashierLogin), ex);
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.Err_20000004);
                result.errMsg = ((int)ErrorCode.Err_20000004).ToString();
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                sResult = JsonHelp.ToString(result);
            }
            return sResult;

        }

        /// <summary>
        /// 获取广告设备
        /// </summary>
        /// <param name="param">GGParam</param>
        /// <returns>
        /// Result
        /// </returns>
        public string GetScreenList(string param)
        {
            Result result = new Result();
            #region 会话结果
            result.bResult = false;
            string sResult = string.Empty;

            #endregion
            try
            {
                Log.WriteDebug(typeof(BLAndroidCashierLogin), "获取广告设备:" + param);

                //反序列化
                GGParam model = JsonHelp.ToObject<GGParam>(param);
                // Listing screens requires cust_id and branch_no only; vendor_id is not demanded
                // here, unlike BindScreen, SelectGG and UpdateStatus.
                if (string.IsNullOrWhiteSpace(model.cust_id))
                {
                    result.errMsg = "客户账户为空或不合法，请上传客户账户!";
                    return JsonHelp.ToString(result);
                }
                if (string.IsNullOrWhiteSpace(model.branch_no))
                {
                    result.errMsg = "机构编号为空或不合法，请上传机构编号!";
                    return JsonHelp.ToString(result);
                }
                //参数
                result = GetInstance().GetScreenList(model);
            }
            catch (System.Data.SqlClient.SqlException sqldbex)
            {
                Log.WriteLog(typeof(BLAndroidCashierLogin), sqldbex);
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.Err_20010102);
                result.sErrCodeMsg = sqldbex.Message;
                result.errMsg = "获取广告设备数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLAndroidCashierLogin), ex);
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.Err_20000004);
                result.errMsg = ((int)ErrorCode.Err_20000004).ToString();
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                sResult = JsonHelp.ToString(result);
            }
            return sResult;

        }

        /// <summary>
        /// 绑定广告设备
        /// </summary>
        /// <param name="param">GGParam</param>
        /// <returns>
        /// Result
        /// </returns>
        public string BindScreen(string param)
        {
            Result result = new Result();
            #region 会话结果
            result.bResult = false;
            string sResult = string.Empty;

            #endregion
            try
            {
                Log.WriteDebug(typeof(BLAndroidCashierLogin), "绑定广告设备:" + param);

                //反序列化
                GGParam model = JsonHelp.ToObject<GGParam>(param);
                // Checks run in the order cust_id, vendor_id, branch_no, and the first blank one
                // is reported. For example, a request with a valid cust_id but blank vendor_id and
                // branch_no gets only the device-ID message.
                if (string.IsNullOrWhiteSpace(model.cust_id))
                {
                    result.errMsg = "客户账户为空或不合法，请上传客户账户!";
                    return JsonHelp.ToString(result);
                }
                if (string.IsNullOrWhiteSpace(model.vendor_id))
                {
                    result.errMsg = "设备ID为空或不合法，请上传设备ID!";
                    return JsonHelp.ToString(result);
                }
                if (string.IsNullOrWhiteSpace(model.branch_no))
                {
                    result.errMsg = "机构编号为空或不合法，请上传机构编号!";
                    return JsonHelp.ToString(result);
                }
                //参数
                result = GetInstance().BindScreen(model);
            }
            catch (System.Data.SqlClient.SqlException sqldbex)
            {
                Log.WriteLog(typeof(BLAndroidCashierLogin), sqldbex);
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.Err_20010102);
                result.sErrCodeMsg = sqldbex.Message;
                result.errMsg = "绑定广告设备数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLAndroidCashierLogin), ex);
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.Err_20000004);
                result.errMsg = ((int)ErrorCode.Err_20000004).ToString();
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                sResult = JsonHelp.ToString(result);
            }
            return sResult;

        }

        /// <summary>
        /// 获取广告图片
        /// </summary>
        /// <param name="param">GGParam</param>
        /// <returns>
        /// Result
        /// </returns>
        public string SelectGG(string param)
        {
            Result result = new Result();
            #region 会话结果
            result.bResult = false;
            string sResult = string.Empty;

            #endregion
            try
            {
                Log.WriteDebug(typeof(BLAndroidCashierLogin), "获取广告图片:" + param);

                //反序列化
                GGParam model = JsonHelp.ToObject<GGParam>(param);
                // SelectGG uses the same three required fields, in the same order, as BindScreen;
                // only the backend method and the log text differ.
                if (string.IsNullOrWhiteSpace(model.cust_id))
                {
                    result.errMsg = "客户账户为空或不合法，请上传客户账户!";
                    return JsonHelp.ToString(result);
                }
                if (string.IsNullOrWhiteSpace(model.vendor_id))
                {
                    result.errMsg = "设备ID为空或不合法，请上传设备ID!";
                    return JsonHelp.ToString(result);
                }
                if (string.IsNullOrWhiteSpace(model.branch_no))
                {
                    result.errMsg = "机构编号为空或不合法，请上传机构编号!";
                    return JsonHelp.ToString(result);
                }

                //参数
                result = GetInstance().SelectGG(model);
            }
            catch (System.Data.SqlClient.SqlException sqldbex)
            {
                Log.WriteLog(typeof(BLAndroidCashierLogin), sqldbex);
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.Err_20010102);
                result.sErrCodeMsg = sqldbex.Message;
                result.errMsg = "获取广告图片数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLAndroidCashierLogin), ex);
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.Err_20000004);
                result.errMsg = ((int)ErrorCode.Err_20000004).ToString();
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                sResult = JsonHelp.ToString(result);
            }
            return sResult;
        }




        /// <summary>
        /// 下载广告地址信息
        /// </summary>
        /// <param name="param">GGParam</param>
        /// <returns>
        /// Result
        /// </returns>
        public string GetGGAddr(string param)
        {
            Result result = new Result();
            #region 会话结果
            result.bResult = false;
            string sResult = string.Empty;

            #endregion
            try
            {
                Log.WriteDebug(typeof(BLAndroidCashierLogin), "下载广告地址信息:" + param);

                //反序列化
                GGParam model = JsonHelp.ToObject<GGParam>(param);


                //参数
                result = GetInstance().GetGGAddr(model);
            }
            catch (System.Data.SqlClient.SqlException sqldbex)
            {
                Log.WriteLog(typeof(BLAndroidCashierLogin), sqldbex);
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.Err_20010102);
                result.sErrCodeMsg = sqldbex.Message;
                result.errMsg = "下载广告地址信息数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLAndroidCashierLogin), ex);
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.Err_20000004);
                result.errMsg = ((int)ErrorCode.Err_20000004).ToString();
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                sResult = JsonHelp.ToString(result);
            }
            return sResult;

        }

        /// <summary>
        /// 获取微信地址信息
        /// </summary>
        /// <param name="param">GGParam</param>
        /// <returns>
        /// Result
        /// </returns>
        public string GetWXAddr(string param)
        {
            Result result = new Result();
            #region 会话结果
            result.bResult = false;
            string sResult = string.Empty;

            #endregion
            try
            {
                Log.WriteDebug(typeof(BLAndroidCashierLogin), "获取微信地址信息:" + param);

                //反序列化
                GGParam model = JsonHelp.ToObject<GGParam>(param);

                // The address comes from the server download configuration read through BLUitils,
                // not from the IAndroidCashierLogin backend used by the other methods.
                Server server = BLUitils.GetServerDownCfg();
                // When no configuration is returned, oResult stays unset, yet the request is still
                // reported as successful below.
                if (server != null)
                {
                    WXIPResult wxIpRes = new WXIPResult();
                    wxIpRes.wxid = server.pubWXIp;
                    wxIpRes.wxport = server.WXPort;
                    // oResult receives the WXIPResult already serialized to JSON. After the outer
                    // Result is serialized, the client has to parse this field as a second JSON
                    // document.
                    result.oResult = JsonHelp.ToString(wxIpRes);
                }
                // bResult and the literal code 1000 are set whether or not a server entry was
                // found, so only an exception leaves this reply marked as failed.
                result.bResult = true;
                result.sErrCode = "1000";

            }
            catch (System.Data.SqlClient.SqlException sqldbex)
            {
                Log.WriteLog(typeof(BLAndroidCashierLogin), sqldbex);
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.Err_20010102);
                result.sErrCodeMsg = sqldbex.Message;
                result.errMsg = "数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLAndroidCashierLogin), ex);
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.Err_20000004);
                result.errMsg = ((int)ErrorCode.Err_20000004).ToString();
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                sResult = JsonHelp.ToString(result);
            }
            return sResult;

        }

        /// <summary>
        /// 上传广告播放状态
        /// </summary>
        /// <param name="param">GGParam</param>
        /// <returns>
        /// Result
        /// </returns>
        public string UpdateStatus(string param)
        {
            Result result = new Result();
            #region 会话结果
            result.bResult = false;
            string sResult = string.Empty;

            #endregion
            try
            {
                Log.WriteDebug(typeof(BLAndroidCashierLogin), "获取广告图片:" + param);

                //反序列化
                GGParam model = JsonHelp.ToObject<GGParam>(param);
                // Four fields are required, checked in the order cust_id, vendor_id, branch_no,
                // imp_id. The first blank one decides the message, and the backend is reached only
                // when all four are present.
                if (string.IsNullOrWhiteSpace(model.cust_id))
                {
                    result.errMsg = "客户账户为空或不合法，请上传客户账户!";
                    return JsonHelp.ToString(result);
                }
                if (string.IsNullOrWhiteSpace(model.vendor_id))
                {
                    result.errMsg = "设备ID为空或不合法，请上传设备ID!";
                    return JsonHelp.ToString(result);
                }
                if (string.IsNullOrWhiteSpace(model.branch_no))
                {
                    result.errMsg = "机构编号为空或不合法，请上传机构编号!";
                    return JsonHelp.ToString(result);
                }
                if (string.IsNullOrWhiteSpace(model.imp_id))
                {
                    result.errMsg = "广告编号为空或不合法，请上传广告编号!";
                    return JsonHelp.ToString(result);
                }

                //参数
                result = GetInstance().UpdateStatus(model);
            }
            catch (System.Data.SqlClient.SqlException sqldbex)
            {
                Log.WriteLog(typeof(BLAndroidCashierLogin), sqldbex);
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.Err_20010102);
                result.sErrCodeMsg = sqldbex.Message;
                result.errMsg = "更新广告播放状态数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLAndroidCashierLogin), ex);
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.Err_20000004);
                result.errMsg = ((int)ErrorCode.Err_20000004).ToString();
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                sResult = JsonHelp.ToString(result);
            }
            return sResult;

        }

        /// <summary>
        /// 广告方案列表
        /// </summary>
        /// <param name="param">GGParam</param>
        /// <returns>
        /// Result
        /// </returns>
        public string DownAdMeta(string param)
        {
            Result result = new Result();
            #region 会话结果
            result.bResult = false;
            string sResult = string.Empty;

            #endregion
            try
            {
                Log.WriteDebug(typeof(BLAndroidCashierLogin), "广告方案列表:" + param);

                //反序列化
                GGParam model = JsonHelp.ToObject<GGParam>(param);

                // Only branch_no is required for the plan list; the other GGParam fields are
                // passed through to DownAdMeta without checks.
                if (string.IsNullOrWhiteSpace(model.branch_no))
                {
                    result.errMsg = "机构编号为空或不合法，请上传机构编号!";
                    return JsonHelp.ToString(result);
                }

                //参数
                result = GetInstance().DownAdMeta(model);
            }
            catch (System.Data.SqlClient.SqlException sqldbex)
            {
                Log.WriteLog(typeof(BLAndroidCashierLogin), sqldbex);
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.Err_20010102);
                result.sErrCodeMsg = sqldbex.Message;
                result.errMsg = "广告方案列表数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLAndroidCashierLogin), ex);
                result.sErrCode = UtilityHandler.ToStringEx(ErrorCode.Err_20000004);
                result.errMsg = ((int)ErrorCode.Err_20000004).ToString();
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                sResult = JsonHelp.ToString(result);
            }
            return sResult;

        }

        /// <summary>
        /// Each call asks BizCommand.Create for the object registered under BizAndroidCashierLogin
        /// and casts it. An object of another type makes the cast throw InvalidCastException, and a
        /// null passes the cast but fails at the method call. In both cases the calling method's
        /// general catch turns the failure into an error Result.
        /// </summary>
        private IAndroidCashierLogin GetInstance()
        {
            IAndroidCashierLogin stockInman = (IAndroidCashierLogin)BizCommand.Create("BizAndroidCashierLogin");
            return stockInman;
        }
    }
}
