/*
 * Forwards point-of-sale member operations to a remote service as JSON over HTTP POST: a
 * connection test, token retrieval, custom SQL, member and card-type lookups, branch permission
 * flags, sales, payments, cancellations, refunds, top-ups and flow records. Connection settings
 * are held in three static properties, which Validate trims in place and checks before a token is
 * requested. Each business call gets a token through GetToken unless the caller passes one. It
 * wraps its own parameter object as a JSON string inside a Param envelope with an Action name and
 * posts it to Host + "/SrvRequest". It then parses the reply twice: first into RequestResult, then
 * its SrvRequestResult string into BaseResult. Every public method except Test reports through a
 * BizResult that starts with bResult false and a default errMsg, and logs exceptions instead of
 * throwing them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.ShopMall.Model.ParamModel;
using MILELOR.Cloud.POS.ShopMall.Model.ResultModel;
using MILELOR.Utility;
namespace MILELOR.Cloud.POS.ShopMall
{
    /// <summary>
    /// Holds no instance state. The three static properties are shared by all calls, so a change to
    /// any of them affects every later request, including one that reuses an earlier token.
    /// </summary>
    public static class ZDUnitiy
    {
        /// <summary>
        /// Base address of the remote service. Each request URL is this value with "/Test",
        /// "/GetRSAToken" or "/SrvRequest" appended, so a value ending in "/" gives a doubled
        /// slash. Validate replaces null with "" and trims the value in place.
        /// </summary>
        public static string Host
        {
            get;
            set;
        }
        /// <summary>
        /// Sent as SimpleCode in the GetToken request. Validate rejects a value that is empty after
        /// trimming, and stores the trimmed value back here.
        /// </summary>
        public static string TokenEncryptCode
        {
            get; set;
        }

        /// <summary>
        /// Copied into the DB field of every SrvRequest parameter object. Validate trims it, but a
        /// call that is given a token skips GetToken and so skips Validate, sending whatever value
        /// is stored at that moment.
        /// </summary>
        public static string DBName
        {
            get; set;
        }

        /// <summary>
        /// Returns true only when the service at Host + "/Test" echoes back the same text that was
        /// sent. A validation error is shown to the user in a message box and returns false. A null
        /// reply object and any caught exception also end in false, the initial value of
        /// IsTestConnect.
        /// </summary>
        public static bool Test()
        {
            bool IsTestConnect = false;

            try
            {
                // Validate normalizes all three settings before the request, so Host already holds
                // its trimmed value when it is concatenated below.
                string errInfo = Validate();
                if (!String.IsNullOrEmpty(errInfo) && errInfo.Trim() != "")
                {
                    MessageBoxEx.Show(errInfo, "", false);
                    return IsTestConnect;
                }
                if (Host == "")
                {
                    MessageBoxEx.Show("智鼎Windows服务为空", "", false);
                    return IsTestConnect;
                }
                string strUrl = Host + "/Test";
                Test param = new Test();
                // The fixed text "OK" is both the payload and the expected answer. The comparison
                // below checks against param.Testtxt, so changing this literal changes both sides
                // together.
                param.Testtxt = "OK";
                Log.WriteDebug("智鼎测试接口畅通字符串:" + param.Testtxt);
                string jsonParam = JsonHelp.ToString(param);
                
                // Unlike GetToken, this request's JSON is logged in full above, and the raw reply
                // text is logged below.
                string jsonResult = Post.SenderByJson(strUrl, jsonParam);
                Log.WriteDebug("智鼎测试接口畅通结果:" + jsonResult);
                TestResultModel result = JsonHelp.ToObject<TestResultModel>(jsonResult);
                // When deserialization yields null, result?.TestResult is null, and null never
                // equals "OK", so a missing reply counts as not connected instead of throwing.
                IsTestConnect = result?.TestResult == param.Testtxt;
                Log.WriteDebug("智鼎 TestResult:" + result?.TestResult);
                Log.WriteDebug(string.Format("智鼎 is Connection:{0}", IsTestConnect));
            }
            catch (Exception ex)
            {
                // Exceptions from serialization, the POST or parsing end here. The method then
                // returns whatever IsTestConnect held, which is false because the assignment above
                // had not run.
                Log.WriteLog(typeof(ZDUnitiy), ex);
            }

            return IsTestConnect;
        }

        /// <summary>
        /// Sets null settings to "" and trims the others in place, then returns the message for the
        /// first empty one, in the order Host, TokenEncryptCode, DBName. It returns "" when all
        /// three are set. Example: with Host "  " and DBName null, all three are normalized first,
        /// Host becomes "", and the Host message is returned without checking the other two.
        /// </summary>
        private static string Validate()
        {
            string errInfo = string.Empty;
            // Writing back to the static property means later requests use the trimmed value even
            // if they skip Validate.
            Host = String.IsNullOrEmpty(Host) ? "" : Host.Trim();
            TokenEncryptCode = String.IsNullOrEmpty(TokenEncryptCode) ? "" : TokenEncryptCode.Trim();
            DBName = String.IsNullOrEmpty(DBName) ? "" : DBName.Trim();
            if (Host == "")
            {
                errInfo = "智鼎Windows服务为空，请在后台设置后重启软件";
                return errInfo;
            }
            if (TokenEncryptCode == "")
            {
                errInfo = "智鼎Token加密串为空，请在后台设置后重启软件";
                return errInfo;
            }
            if (DBName == "")
            {
                errInfo = "智鼎账套数据库名为空，请在后台设置后重启软件";
                return errInfo;
            }
            // Reaching here means all three checks passed, and errInfo is still string.Empty,
            // which callers treat as valid.
            return errInfo;
        }

        /// <summary>
        /// Gets a session token by posting TokenEncryptCode as SimpleCode to Host + "/GetRSAToken".
        /// On success oResult holds BaseResult.data, the value that the other methods convert with
        /// ToStringEx and put into Param.Token. Validation failure returns the validation message
        /// in errMsg. Any other failure keeps the default token-failure message. On success errMsg
        /// is not cleared, so callers must test bResult and not errMsg.
        /// </summary>
        public static BizResult GetToken()
        {
            BizResult bizRes = new BizResult();
            bizRes.bResult = false;
            bizRes.errMsg = "获取Token失败";
            try
            {
                // Validation is the first step inside the try, so a failure here returns before
                // any network call and leaves oResult unset.
                string errInfo = Validate();
                if (!String.IsNullOrEmpty(errInfo) && errInfo.Trim() != "")
                {
                    bizRes.bResult = false;
                    bizRes.errMsg = errInfo;
                    return bizRes;
                }
                string strUrl = Host + "/GetRSAToken";
                RSAToken param = new RSAToken();
                param.SimpleCode = TokenEncryptCode;
                string jsonParam = JsonHelp.ToString(param);
                // Only the URL and whether a reply arrived are logged; neither the request body
                // with SimpleCode nor the token text goes to the debug log.
                Log.WriteDebug("智鼎获取Token参数:" + strUrl);
                string jsonResult = Post.SenderByJson(strUrl, jsonParam);
                Log.WriteDebug("智鼎获取Token结果:" + (String.IsNullOrEmpty(jsonResult) ? "" : "已返回"));
                // A null RequestResult skips the block below and returns the defaults: bResult
                // false and the token-failure message.
                RSATokenResult result = JsonHelp.ToObject<RSATokenResult>(jsonResult);
                if (result != null)
                {
                    // GetRSATokenResult is itself a JSON string, so it is deserialized a second
                    // time to reach bResult and data.
                    BaseResult baseResult = JsonHelp.ToObject<BaseResult>(result.GetRSATokenResult);
                    // The comparison with true handles a null baseResult without a separate check.
                    // A false or null result keeps the default message, and ErrID and ErrMsg from
                    // the reply are not copied here, unlike the SrvRequest methods.
                    if (baseResult?.bResult == true)
                    {
                        bizRes.bResult = true;
                        bizRes.oResult = baseResult.data;
                        Log.WriteDebug("智鼎 Token:已获取");
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(ZDUnitiy), ex);
            }

            return bizRes;
        }
        /// <summary>
        /// Sends caller-supplied SQL text under Action "_A_CustomSql" with bizType "SqlImplement",
        /// against DBName, with ReturnResults and JsonData set to true. On success oResult holds
        /// BaseResult.data exactly as returned, without the typed deserialization that the member
        /// lookups apply.
        /// </summary>
        public static BizResult GetCustomSql(string sql, string token = "")
        {
            BizResult bizRes = new BizResult();
            bizRes.bResult = false;
            bizRes.errMsg = "查询失败";
            try
            {
                // An empty or whitespace-only token triggers a GetToken round trip; passing a
                // token from an earlier GetToken avoids it. If token retrieval fails, its
                // BizResult is returned unchanged, so errMsg carries the validation or token
                // message instead of this method's default. This check and early return are
                // repeated in every SrvRequest method below.
                if (String.IsNullOrEmpty(token) || token.Trim() == "")
                {
                    BizResult getTokenBizResult = GetToken();
                    if (!getTokenBizResult.bResult)
                        return getTokenBizResult;
                    // ToStringEx turns the object in oResult into the string that is placed in
                    // Param.Token.
                    token = getTokenBizResult.oResult.ToStringEx();
                }
                // The URL is built from the current Host. When a token was passed in, Validate has
                // not run in this call, so Host is used exactly as stored.
                string strUrl = Host + "/SrvRequest";
                Param submitParam = new Param();
                CustomSqlParam customParam = new CustomSqlParam();
                customParam.parm = sql;
                customParam.ReturnResults = true;
                customParam.bizType = "SqlImplement";
                customParam.DB = DBName;
                customParam.JsonData = true;
                // The inner parameter object is serialized separately and stored as a string in
                // ParmJson. The envelope serialized below therefore carries JSON nested inside a
                // JSON string, mirroring the double parse of the reply.
                submitParam.ParmJson = JsonHelp.ToString(customParam);
                submitParam.Token = token;
                submitParam.Action = "_A_CustomSql";
                string jsonSubmitParam = JsonHelp.ToString(submitParam);
                // The whole envelope, including the SQL and the token, is written to the debug
                // log.
                Log.WriteDebug("智鼎执行SQL参数:" + jsonSubmitParam);
                string jsonResult = Post.SenderByJson(strUrl, jsonSubmitParam);
                Log.WriteDebug("智鼎执行SQL结果:" + jsonResult);
                RequestResult result = JsonHelp.ToObject<RequestResult>(jsonResult);
                if (result != null)
                {
                    // SrvRequestResult is a JSON string, parsed again into BaseResult. This second
                    // decode step is the same in every SrvRequest method.
                    BaseResult baseResult = JsonHelp.ToObject<BaseResult>(result.SrvRequestResult);
                    if (baseResult?.bResult == true)
                    {
                        bizRes.bResult = true;
                        bizRes.oResult = baseResult.data;
                    }
                    else if (baseResult == null)
                    {
                        // Reached when the outer reply parsed but its inner string did not yield a
                        // BaseResult; errMsg is replaced with an unknown-error message and
                        // sErrCode stays unset.
                        bizRes.bResult = false;
                        bizRes.errMsg = "查询发生未知错误";
                    }
                    else
                    {
                        bizRes.bResult = false;
                        // The service's ErrID is stored as text via ToStringEx, and its ErrMsg
                        // replaces the default message, so callers see the remote reason together
                        // with a code.
                        bizRes.sErrCode = baseResult.ErrID.ToStringEx();
                        bizRes.errMsg = baseResult.ErrMsg;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(ZDUnitiy), ex);
            }

            return bizRes;
        }
        /// <summary>
        /// Looks up members by card number with Action "_A_VipInfo" and bizType "GetVipInfo", and
        /// on success puts a List&lt;ZDVipInfo&gt; into oResult. GetWhereVipInfo and GetTelVipInfo
        /// send the same bizType and differ only in the parameter type and the field they fill.
        /// </summary>
        public static BizResult GetVipInfo(string vipNo, string token = "")
        {
            BizResult bizRes = new BizResult();
            bizRes.bResult = false;
            bizRes.errMsg = "查询失败";
            try
            {
                if (String.IsNullOrEmpty(token) || token.Trim() == "")
                {
                    BizResult getTokenBizResult = GetToken();
                    if (!getTokenBizResult.bResult)
                        return getTokenBizResult;
                    token = getTokenBizResult.oResult.ToStringEx();
                }
                string strUrl = Host + "/SrvRequest";
                Param submitParam = new Param();
                VipInfoParam customParam = new VipInfoParam();
                // Only VipNo is set among the lookup fields. The routing fields bizType, DB and
                // JsonData are set the same way in every SrvRequest method.
                customParam.VipNo = vipNo;
                customParam.bizType = "GetVipInfo";
                customParam.DB = DBName;
                customParam.JsonData = true;
                submitParam.ParmJson = JsonHelp.ToString(customParam);
                submitParam.Token = token;
                submitParam.Action = "_A_VipInfo";
                string jsonSubmitParam = JsonHelp.ToString(submitParam);
                Log.WriteDebug("智鼎会员卡号获取会员信息接口参数:" + jsonSubmitParam);
                string jsonResult = Post.SenderByJson(strUrl, jsonSubmitParam);
                Log.WriteDebug("智鼎会员卡号获取会员信息接口结果:" + jsonResult);
                RequestResult result = JsonHelp.ToObject<RequestResult>(jsonResult);
                if (result != null)
                {
                    BaseResult baseResult = JsonHelp.ToObject<BaseResult>(result.SrvRequestResult);
                    if (baseResult?.bResult == true)
                    {
                        // oResult is assigned before bResult, so if deserializing data throws, the
                        // catch leaves bResult false and the default message in place.
                        bizRes.oResult = JsonHelp.ToObject<List<ZDVipInfo>>(baseResult.data);
                        bizRes.bResult = true;
                    }
                    else if (baseResult == null)
                    {
                        bizRes.bResult = false;
                        bizRes.errMsg = "查询发生未知错误";
                    }
                    else
                    {
                        bizRes.bResult = false;
                        bizRes.sErrCode = baseResult.ErrID.ToStringEx();
                        bizRes.errMsg = baseResult.ErrMsg;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(ZDUnitiy), ex);
            }
            return bizRes;
        }

        /// <summary>
        /// Runs the same GetVipInfo request, but through VipInfoWhereParam with a Where condition
        /// in place of a card number. The condition text is passed through unchanged and appears in
        /// the debug log as part of the serialized envelope.
        /// </summary>
        public static BizResult GetWhereVipInfo(string where, string token = "")
        {
            BizResult bizRes = new BizResult();
            bizRes.bResult = false;
            bizRes.errMsg = "查询失败";
            try
            {
                if (String.IsNullOrEmpty(token) || token.Trim() == "")
                {
                    BizResult getTokenBizResult = GetToken();
                    if (!getTokenBizResult.bResult)
                        return getTokenBizResult;
                    token = getTokenBizResult.oResult.ToStringEx();
                }
                string strUrl = Host + "/SrvRequest";
                Param submitParam = new Param();
                VipInfoWhereParam customParam = new VipInfoWhereParam();
                customParam.Where = where;
                customParam.bizType = "GetVipInfo";
                customParam.DB = DBName;
                customParam.JsonData = true;
                submitParam.ParmJson = JsonHelp.ToString(customParam);
                submitParam.Token = token;
                submitParam.Action = "_A_VipInfo";
                string jsonSubmitParam = JsonHelp.ToString(submitParam);
                Log.WriteDebug("智鼎其他条件获取会员信息接口参数:" + jsonSubmitParam);
                string jsonResult = Post.SenderByJson(strUrl, jsonSubmitParam);
                Log.WriteDebug("智鼎其他条件获取会员信息接口结果:" + jsonResult);
                RequestResult result = JsonHelp.ToObject<RequestResult>(jsonResult);
                if (result != null)
                {
                    BaseResult baseResult = JsonHelp.ToObject<BaseResult>(result.SrvRequestResult);
                    if (baseResult?.bResult == true)
                    {
                        // Produces the same List<ZDVipInfo> shape as GetVipInfo, so callers can
                        // handle either lookup's result with the same code.
                        bizRes.oResult = JsonHelp.ToObject<List<ZDVipInfo>>(baseResult.data);
                        bizRes.bResult = true;
                    }
                    else if (baseResult == null)
                    {
                        bizRes.bResult = false;
                        bizRes.errMsg = "查询发生未知错误";
                    }
                    else
                    {
                        bizRes.bResult = false;
                        bizRes.sErrCode = baseResult.ErrID.ToStringEx();
                        bizRes.errMsg = baseResult.ErrMsg;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(ZDUnitiy), ex);
            }
            return bizRes;
        }

        /// <summary>
        /// Runs the same GetVipInfo request through VipInfoTelParam with a phone number in Tel, and
        /// returns a List&lt;ZDVipInfo&gt; on success.
        /// </summary>
        public static BizResult GetTelVipInfo(string tel, string token = "")
        {
            BizResult bizRes = new BizResult();
            bizRes.bResult = false;
            bizRes.errMsg = "查询失败";
            try
            {
                if (String.IsNullOrEmpty(token) || token.Trim() == "")
                {
                    BizResult getTokenBizResult = GetToken();
                    if (!getTokenBizResult.bResult)
                        return getTokenBizResult;
                    token = getTokenBizResult.oResult.ToStringEx();
                }
                string strUrl = Host + "/SrvRequest";
                Param submitParam = new Param();
                VipInfoTelParam customParam = new VipInfoTelParam();
                customParam.bizType = "GetVipInfo";
                customParam.DB = DBName;
                customParam.JsonData = true;
                // Tel is set after the routing fields here. Property order in this method does not
                // affect the request, since serialization happens only after all assignments.
                customParam.Tel = tel;
                submitParam.ParmJson = JsonHelp.ToString(customParam);
                submitParam.Token = token;
                submitParam.Action = "_A_VipInfo";
                string jsonSubmitParam = JsonHelp.ToString(submitParam);
                Log.WriteDebug("智鼎电话号码获取会员信息接口参数:" + jsonSubmitParam);
                string jsonResult = Post.SenderByJson(strUrl, jsonSubmitParam);
                Log.WriteDebug("智鼎电话号码获取会员信息接口结果:" + jsonResult);
                RequestResult result = JsonHelp.ToObject<RequestResult>(jsonResult);
                if (result != null)
                {
                    BaseResult baseResult = JsonHelp.ToObject<BaseResult>(result.SrvRequestResult);
                    if (baseResult?.bResult == true)
                    {
                        bizRes.oResult = JsonHelp.ToObject<List<ZDVipInfo>>(baseResult.data);
                        bizRes.bResult = true;
                    }
                    else if (baseResult == null)
                    {
                        bizRes.bResult = false;
                        bizRes.errMsg = "查询发生未知错误";
                    }
                    else
                    {
                        bizRes.bResult = false;
                        bizRes.sErrCode = baseResult.ErrID.ToStringEx();
                        bizRes.errMsg = baseResult.ErrMsg;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(ZDUnitiy), ex);
            }
            return bizRes;
        }

        /// <summary>
        /// Asks, with bizType "BranchCanIntegral", whether the member may earn points at this
        /// branch. It sends VipNo with SysPara.BranchNo as BranchJg. The reply is a list of
        /// BaseData rows, and only Column1 of the first row is read; oResult becomes a bool that is
        /// true only when that value, trimmed, equals "1". Example: " 1 " gives true; "0", "" or
        /// null give false.
        /// </summary>
        public static BizResult GetBranchCanIntegral(string vipNo, string token = "")
        {
            BizResult bizRes = new BizResult();
            bizRes.bResult = false;
            bizRes.errMsg = "查询失败";
            try
            {
                if (String.IsNullOrEmpty(token) || token.Trim() == "")
                {
                    BizResult getTokenBizResult = GetToken();
                    if (!getTokenBizResult.bResult)
                        return getTokenBizResult;
                    token = getTokenBizResult.oResult.ToStringEx();
                }
                string strUrl = Host + "/SrvRequest";
                Param submitParam = new Param();
                BranchCanIntegral customParam = new BranchCanIntegral();
                customParam.VipNo = vipNo;
                // SysPara.BranchNo is read when the call runs, so the global branch setting must
                // already be loaded. The sale, payment and flow methods below read SysPara.operId
                // the same way.
                customParam.BranchJg = SysPara.BranchNo;
                customParam.bizType = "BranchCanIntegral";
                customParam.DB = DBName;
                customParam.JsonData = true;
                submitParam.ParmJson = JsonHelp.ToString(customParam);
                submitParam.Token = token;
                submitParam.Action = "_A_VipInfo";
                string jsonSubmitParam = JsonHelp.ToString(submitParam);
                Log.WriteDebug("智鼎判断会员在当前机构是否可以积分参数:" + jsonSubmitParam);
                string jsonResult = Post.SenderByJson(strUrl, jsonSubmitParam);
                Log.WriteDebug("智鼎判断会员在当前机构是否可以积分结果:" + jsonResult);
                RequestResult result = JsonHelp.ToObject<RequestResult>(jsonResult);
                if (result != null)
                {
                    BaseResult baseResult = JsonHelp.ToObject<BaseResult>(result.SrvRequestResult);
                    if (baseResult?.bResult == true)
                    {
                        List<BaseData> dataes = JsonHelp.ToObject<List<BaseData>>(baseResult.data);
                        // A successful reply with no rows, or with data that deserializes to null,
                        // leaves bResult false, errMsg at its default and sErrCode unset. It
                        // therefore reports the same way as a reply that never arrived.
                        if (dataes?.Count > 0)
                        {
                            string column1 = dataes.FirstOrDefault().Column1;
                            // Null becomes "" before trimming, so the comparison below never
                            // throws and treats a missing value as false.
                            column1 = String.IsNullOrEmpty(column1) ? "" : column1.Trim();
                            // oResult holds a boxed bool here, not a list, so callers must cast it
                            // as bool when bResult is true.
                            bizRes.oResult = column1 == "1";
                            bizRes.bResult = true;
                        }
                    }
                    else if (baseResult == null)
                    {
                        bizRes.bResult = false;
                        bizRes.errMsg = "查询发生未知错误";
                    }
                    else
                    {
                        bizRes.bResult = false;
                        bizRes.sErrCode = baseResult.ErrID.ToStringEx();
                        bizRes.errMsg = baseResult.ErrMsg;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(ZDUnitiy), ex);
            }
            return bizRes;
        }
        /// <summary>
        /// Same request and decoding as GetBranchCanIntegral, reusing the BranchCanIntegral
        /// parameter type; only bizType differs ("BranchCanSpare"). oResult is again a bool that is
        /// true only for a first-row Column1 of "1".
        /// </summary>
        public static BizResult GetBranchCanSpare(string vipNo, string token = "")
        {
            BizResult bizRes = new BizResult();
            bizRes.bResult = false;
            bizRes.errMsg = "查询失败";
            try
            {
                if (String.IsNullOrEmpty(token) || token.Trim() == "")
                {
                    BizResult getTokenBizResult = GetToken();
                    if (!getTokenBizResult.bResult)
                        return getTokenBizResult;
                    token = getTokenBizResult.oResult.ToStringEx();
                }
                string strUrl = Host + "/SrvRequest";
                Param submitParam = new Param();
                BranchCanIntegral customParam = new BranchCanIntegral();
                customParam.VipNo = vipNo;
                customParam.BranchJg = SysPara.BranchNo;
                // The bizType string selects the check on the service; the parameter type is
                // shared, so this literal is the only difference from the points check.
                customParam.bizType = "BranchCanSpare";
                customParam.DB = DBName;
                customParam.JsonData = true;
                submitParam.ParmJson = JsonHelp.ToString(customParam);
                submitParam.Token = token;
                submitParam.Action = "_A_VipInfo";
                string jsonSubmitParam = JsonHelp.ToString(submitParam);
                Log.WriteDebug("智鼎会员是否允许使用储值参数:" + jsonSubmitParam);
                string jsonResult = Post.SenderByJson(strUrl, jsonSubmitParam);
                Log.WriteDebug("智鼎会员是否允许使用储值结果:" + jsonResult);
                RequestResult result = JsonHelp.ToObject<RequestResult>(jsonResult);
                if (result != null)
                {
                    BaseResult baseResult = JsonHelp.ToObject<BaseResult>(result.SrvRequestResult);
                    if (baseResult?.bResult == true)
                    {
                        List<BaseData> dataes = JsonHelp.ToObject<List<BaseData>>(baseResult.data);
                        // A successful reply without rows gives the same result as a failed one:
                        // bResult false and errMsg "查询失败".
                        if (dataes?.Count > 0)
                        {
                            string column1 = dataes.FirstOrDefault().Column1;
                            column1 = String.IsNullOrEmpty(column1) ? "" : column1.Trim();
                            bizRes.oResult = column1 == "1";
                            bizRes.bResult = true;
                        }
                    }
                    else if (baseResult == null)
                    {
                        bizRes.bResult = false;
                        bizRes.errMsg = "查询发生未知错误";
                    }
                    else
                    {
                        bizRes.bResult = false;
                        bizRes.sErrCode = baseResult.ErrID.ToStringEx();
                        bizRes.errMsg = baseResult.ErrMsg;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(ZDUnitiy), ex);
            }
            return bizRes;
        }
        /// <summary>
        /// Same request and flag decoding as GetBranchCanIntegral with bizType "BranchCanZK",
        /// sending VipNo and the branch from SysPara.BranchNo.
        /// </summary>
        public static BizResult GetBranchCanZK(string vipNo, string token = "")
        {
            BizResult bizRes = new BizResult();
            bizRes.bResult = false;
            bizRes.errMsg = "查询失败";
            try
            {
                if (String.IsNullOrEmpty(token) || token.Trim() == "")
                {
                    BizResult getTokenBizResult = GetToken();
                    if (!getTokenBizResult.bResult)
                        return getTokenBizResult;
                    token = getTokenBizResult.oResult.ToStringEx();
                }
                string strUrl = Host + "/SrvRequest";
                Param submitParam = new Param();
                BranchCanIntegral customParam = new BranchCanIntegral();
                customParam.VipNo = vipNo;
                customParam.BranchJg = SysPara.BranchNo;
                customParam.bizType = "BranchCanZK";
                customParam.DB = DBName;
                customParam.JsonData = true;
                submitParam.ParmJson = JsonHelp.ToString(customParam);
                submitParam.Token = token;
                submitParam.Action = "_A_VipInfo";
                string jsonSubmitParam = JsonHelp.ToString(submitParam);
                Log.WriteDebug("智鼎判断会员在当前机构是否允许使用折扣参数:" + jsonSubmitParam);
                string jsonResult = Post.SenderByJson(strUrl, jsonSubmitParam);
                Log.WriteDebug("智鼎判断会员在当前机构是否允许使用折扣结果:" + jsonResult);
                RequestResult result = JsonHelp.ToObject<RequestResult>(jsonResult);
                if (result != null)
                {
                    BaseResult baseResult = JsonHelp.ToObject<BaseResult>(result.SrvRequestResult);
                    if (baseResult?.bResult == true)
                    {
                        List<BaseData> dataes = JsonHelp.ToObject<List<BaseData>>(baseResult.data);
                        if (dataes?.Count > 0)
                        {
                            string column1 = dataes.FirstOrDefault().Column1;
                            column1 = String.IsNullOrEmpty(column1) ? "" : column1.Trim();
                            // True only for the trimmed text "1"; any other value, including
                            // "true" or "01", gives false.
                            bizRes.oResult = column1 == "1";
                            bizRes.bResult = true;
                        }
                    }
                    else if (baseResult == null)
                    {
                        bizRes.bResult = false;
                        bizRes.errMsg = "查询发生未知错误";
                    }
                    else
                    {
                        bizRes.bResult = false;
                        bizRes.sErrCode = baseResult.ErrID.ToStringEx();
                        bizRes.errMsg = baseResult.ErrMsg;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(ZDUnitiy), ex);
            }
            return bizRes;
        }
        /// <summary>
        /// Records a member sale: card number, sheet number, sheet amount, points and sale date,
        /// plus the branch and operator from SysPara and a fixed Memo. Success is reported only
        /// through bResult; nothing from the reply's data is kept in oResult.
        /// </summary>
        public static BizResult VipSaleSheet(string vipNo, string sheetNo, decimal sheetAmt, decimal integral,DateTime saleDate, string token = "")
        {
            BizResult bizRes = new BizResult();
            bizRes.bResult = false;
            bizRes.errMsg = "查询失败";
            try
            {
                if (String.IsNullOrEmpty(token) || token.Trim() == "")
                {
                    BizResult getTokenBizResult = GetToken();
                    if (!getTokenBizResult.bResult)
                        return getTokenBizResult;
                    token = getTokenBizResult.oResult.ToStringEx();
                }
                string strUrl = Host + "/SrvRequest";
                Param submitParam = new Param();
                VipSaleSheetParam customParam = new VipSaleSheetParam();
                customParam.VipNo = vipNo;
                customParam.BranchJg = SysPara.BranchNo;
                customParam.OperID = SysPara.operId;
                customParam.SheetNo = sheetNo;
                customParam.SheetAmt = sheetAmt;
                // The integral argument is sent as VipIntegral exactly as given; this method
                // derives no points from sheetAmt.
                customParam.VipIntegral = integral;
                customParam.Memo = "街市会员消费积分，累计消费额";
                customParam.sDateTime = saleDate;
                customParam.bizType = "VipSaleSheet";
                customParam.DB = DBName;
                customParam.JsonData = true;
                // The inner payload is serialized with JsonHelp.ToString even though it carries a
                // DateTime. GetVipPayAmt and AddVipFlow use JsonHelp.ToTimeString at this step, so
                // keep each method's choice when editing, since the two helpers are separate
                // calls.
                submitParam.ParmJson = JsonHelp.ToString(customParam);
                submitParam.Token = token;
                submitParam.Action = "_A_VipInfo";
                string jsonSubmitParam = JsonHelp.ToString(submitParam);
                Log.WriteDebug("智鼎会员消费积分，累计消费额参数:" + jsonSubmitParam);
                string jsonResult = Post.SenderByJson(strUrl, jsonSubmitParam);
                Log.WriteDebug("智鼎会员消费积分，累计消费额结果:" + jsonResult);
                RequestResult result = JsonHelp.ToObject<RequestResult>(jsonResult);
                if (result != null)
                {
                    BaseResult baseResult = JsonHelp.ToObject<BaseResult>(result.SrvRequestResult);
                    if (baseResult?.bResult == true)
                    {
                        // Only the flag is set on success. errMsg keeps the default "查询失败", so
                        // callers must read bResult.
                        bizRes.bResult = true;
                    }
                    else if (baseResult == null)
                    {
                        bizRes.bResult = false;
                        bizRes.errMsg = "查询发生未知错误";
                    }
                    else
                    {
                        bizRes.bResult = false;
                        bizRes.sErrCode = baseResult.ErrID.ToStringEx();
                        bizRes.errMsg = baseResult.ErrMsg;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(ZDUnitiy), ex);
            }
            return bizRes;
        }

        /// <summary>
        /// Submits a stored-value payment for a sheet with bizType "VipPayAmt", together with the
        /// branch, operator, sale date and a fixed Memo. Although named Get, it sends a change to
        /// the service and returns only success or failure. Its default message differs from the
        /// lookups. VipPosSalePay sends the same bizType with an extra PayGiveAmt field.
        /// </summary>
        public static BizResult GetVipPayAmt(string vipNo, string sheetNo, decimal payAmt, DateTime saleDate, string token = "")
        {
            BizResult bizRes = new BizResult();
            bizRes.bResult = false;
            bizRes.errMsg = "添加失败";
            try
            {
                if (String.IsNullOrEmpty(token) || token.Trim() == "")
                {
                    BizResult getTokenBizResult = GetToken();
                    if (!getTokenBizResult.bResult)
                        return getTokenBizResult;
                    token = getTokenBizResult.oResult.ToStringEx();
                }
                string strUrl = Host + "/SrvRequest";
                Param submitParam = new Param();
                VipPayAmtParam customParam = new VipPayAmtParam();
                customParam.VipNo = vipNo;
                customParam.BranchJg = SysPara.BranchNo;
                customParam.OperID = SysPara.operId;
                customParam.SheetNo = sheetNo;
                customParam.PayAmt = payAmt;
                customParam.Memo = "街市会员使用储值卡付款";
                customParam.sDateTime = saleDate;
                customParam.bizType = "VipPayAmt";
                customParam.DB = DBName;
                customParam.JsonData = true;
                // Serialized with JsonHelp.ToTimeString instead of ToString, unlike VipPosSalePay,
                // which sends the same bizType. The outer envelope below still uses ToString.
                submitParam.ParmJson = JsonHelp.ToTimeString(customParam);
                submitParam.Token = token;
                submitParam.Action = "_A_VipInfo";
                string jsonSubmitParam = JsonHelp.ToString(submitParam);
                Log.WriteDebug("智鼎会员使用储值卡付款参数:" + jsonSubmitParam);
                string jsonResult = Post.SenderByJson(strUrl, jsonSubmitParam);
                Log.WriteDebug("智鼎会员使用储值卡付款结果:" + jsonResult);
                RequestResult result = JsonHelp.ToObject<RequestResult>(jsonResult);
                if (result != null)
                {
                    BaseResult baseResult = JsonHelp.ToObject<BaseResult>(result.SrvRequestResult);
                    if (baseResult?.bResult == true)
                    {
                        // Nothing from data is kept; a payment is reported purely as success or
                        // failure through bResult.
                        bizRes.bResult = true;
                    }
                    else if (baseResult == null)
                    {
                        bizRes.bResult = false;
                        // This path and the later write calls use a shorter unknown-error message
                        // than the lookups. Callers that match on errMsg text must allow for both
                        // forms.
                        bizRes.errMsg = "发生未知错误";
                    }
                    else
                    {
                        bizRes.bResult = false;
                        bizRes.sErrCode = baseResult.ErrID.ToStringEx();
                        bizRes.errMsg = baseResult.ErrMsg;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(ZDUnitiy), ex);
            }
            return bizRes;
        }
        /// <summary>
        /// Searches members with bizType "SearchVip", sending card number, name, phone, birth date
        /// and a Where condition together. On success oResult holds a List&lt;ZDVipInfo&gt;. Every
        /// argument is copied as given, including null or empty ones, and none is checked here.
        /// </summary>
        public static BizResult GetSearchVip(string vipNo,string VipName,string Tel, string VipBirth, string Where, string token = "")
        {
            BizResult bizRes = new BizResult();
            bizRes.bResult = false;
            bizRes.errMsg = "查询失败";
            try
            {
                if (String.IsNullOrEmpty(token) || token.Trim() == "")
                {
                    BizResult getTokenBizResult = GetToken();
                    if (!getTokenBizResult.bResult)
                        return getTokenBizResult;
                    token = getTokenBizResult.oResult.ToStringEx();
                }
                string strUrl = Host + "/SrvRequest";
                Param submitParam = new Param();
                SearchVipParam customParam = new SearchVipParam();
               
                customParam.VipNo = vipNo;
                customParam.VipName = VipName;
                 customParam.Tel = Tel;
                 // VipBirth is passed as a string, so its format is whatever the caller supplies;
                 // no date parsing happens in this method.
                 customParam.VipBirth = VipBirth;
                customParam.Where = Where;
                customParam.bizType = "SearchVip";
                customParam.DB = DBName;
                customParam.JsonData = true;
                submitParam.ParmJson = JsonHelp.ToString(customParam);
                submitParam.Token = token;
                submitParam.Action = "_A_VipInfo";
                string jsonSubmitParam = JsonHelp.ToString(submitParam);
                Log.WriteDebug("智鼎会员查询列表:" + jsonSubmitParam);
                string jsonResult = Post.SenderByJson(strUrl, jsonSubmitParam);
                // The request and the reply are logged with the same prefix, so in the log they
                // can be told apart only by their content.
                Log.WriteDebug("智鼎会员查询列表:" + jsonResult);
                RequestResult result = JsonHelp.ToObject<RequestResult>(jsonResult);
                if (result != null)
                {
                    BaseResult baseResult = JsonHelp.ToObject<BaseResult>(result.SrvRequestResult);
                    if (baseResult?.bResult == true)
                    {
                        bizRes.oResult = JsonHelp.ToObject<List<ZDVipInfo>>(baseResult.data);
                        bizRes.bResult = true;
                    }
                    else if (baseResult == null)
                    {
                        bizRes.bResult = false;
                        bizRes.errMsg = "查询发生未知错误";
                    }
                    else
                    {
                        bizRes.bResult = false;
                        bizRes.sErrCode = baseResult.ErrID.ToStringEx();
                        bizRes.errMsg = baseResult.ErrMsg;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(ZDUnitiy), ex);
            }
            return bizRes;
        }
        /// <summary>
        /// Fetches card-type information for a type id with bizType "GetVipTypeInfo". On success
        /// oResult holds a List&lt;ZDVipTypeInfo&gt;, a different element type from the member
        /// lookups.
        /// </summary>
        public static BizResult GetVipTypeInfo(string Type_id, string token = "")
        {
            BizResult bizRes = new BizResult();
            bizRes.bResult = false;
            bizRes.errMsg = "查询失败";
            try
            {
                if (String.IsNullOrEmpty(token) || token.Trim() == "")
                {
                    BizResult getTokenBizResult = GetToken();
                    if (!getTokenBizResult.bResult)
                        return getTokenBizResult;
                    token = getTokenBizResult.oResult.ToStringEx();
                }
                string strUrl = Host + "/SrvRequest";
                Param submitParam = new Param();
                VipTypeInfoParam customParam = new VipTypeInfoParam();
                // The argument goes into Type_id of VipTypeInfoParam; GetWMVipTypeInfo sends the
                // same kind of value through another field.
                customParam.Type_id = Type_id;
                customParam.bizType = "GetVipTypeInfo";
                customParam.DB = DBName;
                customParam.JsonData = true;
                submitParam.ParmJson = JsonHelp.ToString(customParam);
                submitParam.Token = token;
                submitParam.Action = "_A_VipInfo";
                string jsonSubmitParam = JsonHelp.ToString(submitParam);
                Log.WriteDebug("智鼎根据会员卡号类别ID获取会员卡类别信息参数:" + jsonSubmitParam);
                string jsonResult = Post.SenderByJson(strUrl, jsonSubmitParam);
                Log.WriteDebug("智鼎根据会员卡号类别ID获取会员卡类别信息结果:" + jsonResult);
                RequestResult result = JsonHelp.ToObject<RequestResult>(jsonResult);
                if (result != null)
                {
                    BaseResult baseResult = JsonHelp.ToObject<BaseResult>(result.SrvRequestResult);
                    if (baseResult?.bResult == true)
                    {
                        bizRes.oResult = JsonHelp.ToObject<List<ZDVipTypeInfo>>(baseResult.data);
                        bizRes.bResult = true;
                    }
                    else if (baseResult == null)
                    {
                        bizRes.bResult = false;
                        bizRes.errMsg = "查询发生未知错误";
                    }
                    else
                    {
                        bizRes.bResult = false;
                        bizRes.sErrCode = baseResult.ErrID.ToStringEx();
                        bizRes.errMsg = baseResult.ErrMsg;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(ZDUnitiy), ex);
            }
            return bizRes;
        }
        /// <summary>
        /// Uses the same bizType "GetVipTypeInfo" and result type as GetVipTypeInfo, but sends the
        /// argument in the wmb_type field of WMVipTypeInfoParam instead of Type_id. The parameter
        /// type therefore decides which lookup key the service receives.
        /// </summary>
        public static BizResult GetWMVipTypeInfo(string Type_id, string token = "")
        {
            BizResult bizRes = new BizResult();
            bizRes.bResult = false;
            bizRes.errMsg = "查询失败";
            try
            {
                if (String.IsNullOrEmpty(token) || token.Trim() == "")
                {
                    BizResult getTokenBizResult = GetToken();
                    if (!getTokenBizResult.bResult)
                        return getTokenBizResult;
                    token = getTokenBizResult.oResult.ToStringEx();
                }
                string strUrl = Host + "/SrvRequest";
                Param submitParam = new Param();
                WMVipTypeInfoParam customParam = new WMVipTypeInfoParam();
                customParam.wmb_type = Type_id;
                customParam.bizType = "GetVipTypeInfo";
                customParam.DB = DBName;
                customParam.JsonData = true;
                submitParam.ParmJson = JsonHelp.ToString(customParam);
                submitParam.Token = token;
                submitParam.Action = "_A_VipInfo";
                string jsonSubmitParam = JsonHelp.ToString(submitParam);
                Log.WriteDebug("智鼎根据微盟会员卡类别编号获取会员卡类别信息参数:" + jsonSubmitParam);
                string jsonResult = Post.SenderByJson(strUrl, jsonSubmitParam);
                Log.WriteDebug("智鼎根据微盟会员卡类别编号获取会员卡类别信息结果:" + jsonResult);
                RequestResult result = JsonHelp.ToObject<RequestResult>(jsonResult);
                if (result != null)
                {
                    BaseResult baseResult = JsonHelp.ToObject<BaseResult>(result.SrvRequestResult);
                    if (baseResult?.bResult == true)
                    {
                        // Deserialized into the same List<ZDVipTypeInfo> as GetVipTypeInfo, so
                        // both lookups can feed the same caller code.
                        bizRes.oResult = JsonHelp.ToObject<List<ZDVipTypeInfo>>(baseResult.data);
                        bizRes.bResult = true;
                    }
                    else if (baseResult == null)
                    {
                        bizRes.bResult = false;
                        bizRes.errMsg = "查询发生未知错误";
                    }
                    else
                    {
                        bizRes.bResult = false;
                        bizRes.sErrCode = baseResult.ErrID.ToStringEx();
                        bizRes.errMsg = baseResult.ErrMsg;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(ZDUnitiy), ex);
            }
            return bizRes;
        }
        /// <summary>
        /// The only SrvRequest method here that posts with Action "_A_SheetNo". It sends SheetId,
        /// the branch from SysPara.BranchNo and a date under bizType "Select", and on success
        /// returns a List&lt;BaseSheetNO&gt; in oResult.
        /// </summary>
        public static BizResult GetSelectSheetNo(string SheetId, DateTime sDateTime, string token = "")
        {
            BizResult bizRes = new BizResult();
            bizRes.bResult = false;
            bizRes.errMsg = "查询失败";
            try
            {
                if (String.IsNullOrEmpty(token) || token.Trim() == "")
                {
                    BizResult getTokenBizResult = GetToken();
                    if (!getTokenBizResult.bResult)
                        return getTokenBizResult;
                    token = getTokenBizResult.oResult.ToStringEx();
                }
                string strUrl = Host + "/SrvRequest";
                Param submitParam = new Param();
                SelectSheetNOParam customParam = new SelectSheetNOParam();
                customParam.SheetId = SheetId;
                customParam.BranchJg = SysPara.BranchNo;
                // The caller's date goes into sDateTime unchanged and is serialized with
                // JsonHelp.ToString.
                customParam.sDateTime = sDateTime;
                customParam.bizType = "Select";
                customParam.DB = DBName;
                customParam.JsonData = true;
                submitParam.ParmJson = JsonHelp.ToString(customParam);
                submitParam.Token = token;
                // This Action string routes the request away from the member handlers that the
                // other methods target with "_A_VipInfo".
                submitParam.Action = "_A_SheetNo";
                string jsonSubmitParam = JsonHelp.ToString(submitParam);
                Log.WriteDebug("智鼎获取单号参数:" + jsonSubmitParam);
                string jsonResult = Post.SenderByJson(strUrl, jsonSubmitParam);
                Log.WriteDebug("智鼎获取单号结果:" + jsonResult);
                RequestResult result = JsonHelp.ToObject<RequestResult>(jsonResult);
                if (result != null)
                {
                    BaseResult baseResult = JsonHelp.ToObject<BaseResult>(result.SrvRequestResult);
                    if (baseResult?.bResult == true)
                    {
                        bizRes.oResult = JsonHelp.ToObject<List<BaseSheetNO>>(baseResult.data);
                        bizRes.bResult = true;
                    }
                    else if (baseResult == null)
                    {
                        bizRes.bResult = false;
                        bizRes.errMsg = "查询发生未知错误";
                    }
                    else
                    {
                        bizRes.bResult = false;
                        bizRes.sErrCode = baseResult.ErrID.ToStringEx();
                        bizRes.errMsg = baseResult.ErrMsg;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(ZDUnitiy), ex);
            }
            return bizRes;
        }
        /// <summary>
        /// Reads the points recorded for a sheet and member with bizType "GetVipSheetIntegral". On
        /// success oResult holds the raw List&lt;BaseData&gt; rows; unlike the branch checks, no
        /// column is interpreted here, so callers read the values themselves.
        /// </summary>
        public static BizResult GetVipSheetIntegral(string SheetNo, string VipNo, string token = "")
        {
            BizResult bizRes = new BizResult();
            bizRes.bResult = false;
            bizRes.errMsg = "查询失败";
            try
            {
                if (String.IsNullOrEmpty(token) || token.Trim() == "")
                {
                    BizResult getTokenBizResult = GetToken();
                    if (!getTokenBizResult.bResult)
                        return getTokenBizResult;
                    token = getTokenBizResult.oResult.ToStringEx();
                }
                string strUrl = Host + "/SrvRequest";
                Param submitParam = new Param();
                VipSheetIntegral customParam = new VipSheetIntegral();
                customParam.SheetNo = SheetNo;
                customParam.VipNo = VipNo;
                customParam.bizType = "GetVipSheetIntegral";
                customParam.DB = DBName;
                customParam.JsonData = true;
                submitParam.ParmJson = JsonHelp.ToString(customParam);
                submitParam.Token = token;
                submitParam.Action = "_A_VipInfo";
                string jsonSubmitParam = JsonHelp.ToString(submitParam);
                Log.WriteDebug("智鼎获取订单积分参数:" + jsonSubmitParam);
                string jsonResult = Post.SenderByJson(strUrl, jsonSubmitParam);
                Log.WriteDebug("智鼎获取订单积分结果:" + jsonResult);
                RequestResult result = JsonHelp.ToObject<RequestResult>(jsonResult);
                if (result != null)
                {
                    BaseResult baseResult = JsonHelp.ToObject<BaseResult>(result.SrvRequestResult);
                    if (baseResult?.bResult == true)
                    {
                        // A successful reply with no rows still sets bResult true with an empty or
                        // null list, unlike the branch checks, which require at least one row.
                        bizRes.oResult = JsonHelp.ToObject<List<BaseData>>(baseResult.data);
                        bizRes.bResult = true;
                    }
                    else if (baseResult == null)
                    {
                        bizRes.bResult = false;
                        bizRes.errMsg = "查询发生未知错误";
                    }
                    else
                    {
                        bizRes.bResult = false;
                        bizRes.sErrCode = baseResult.ErrID.ToStringEx();
                        bizRes.errMsg = baseResult.ErrMsg;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(ZDUnitiy), ex);
            }
            return bizRes;
        }
        /// <summary>
        /// Cancels a member sheet with bizType "VipCancelSheet", sending sheet number, card number,
        /// amount, points and date, with the branch, operator and a fixed Memo added. SheetAmt and
        /// VipIntegral are strings here rather than decimals, so their text format comes from the
        /// caller. Only success or failure is returned.
        /// </summary>
        public static BizResult GetVipCancelSheet(string SheetNo, string VipNo, string SheetAmt,string VipIntegral,DateTime sDateTime, string token = "")
        {
            BizResult bizRes = new BizResult();
            bizRes.bResult = false;
            bizRes.errMsg = "失败";
            try
            {
                if (String.IsNullOrEmpty(token) || token.Trim() == "")
                {
                    BizResult getTokenBizResult = GetToken();
                    if (!getTokenBizResult.bResult)
                        return getTokenBizResult;
                    token = getTokenBizResult.oResult.ToStringEx();
                }
                string strUrl = Host + "/SrvRequest";
                Param submitParam = new Param();
                VipCancelSheetParam customParam = new VipCancelSheetParam();
                customParam.SheetNo = SheetNo;
                customParam.VipNo = VipNo;
                customParam.BranchJg = SysPara.BranchNo;
                customParam.OperID = SysPara.operId;
                // These string values are copied without parsing, so an empty or non-numeric
                // string reaches the service as is.
                customParam.SheetAmt = SheetAmt;
                customParam.VipIntegral = VipIntegral;
                customParam.Memo = "街市作废单据";
                customParam.sDateTime = sDateTime;
                customParam.bizType = "VipCancelSheet";
                customParam.DB = DBName;
                customParam.JsonData = true;
                submitParam.ParmJson = JsonHelp.ToString(customParam);
                submitParam.Token = token;
                submitParam.Action = "_A_VipInfo";
                string jsonSubmitParam = JsonHelp.ToString(submitParam);
                Log.WriteDebug("智鼎作废单据参数:" + jsonSubmitParam);
                string jsonResult = Post.SenderByJson(strUrl, jsonSubmitParam);
                Log.WriteDebug("智鼎作废单据结果:" + jsonResult);
                RequestResult result = JsonHelp.ToObject<RequestResult>(jsonResult);
                if (result != null)
                {
                    BaseResult baseResult = JsonHelp.ToObject<BaseResult>(result.SrvRequestResult);
                    if (baseResult?.bResult == true)
                    {
                        // No reply data is kept for a cancellation; the caller learns only whether
                        // it was accepted.
                        bizRes.bResult = true;
                    }
                    else if (baseResult == null)
                    {
                        bizRes.bResult = false;
                        bizRes.errMsg = "发生未知错误";
                    }
                    else
                    {
                        bizRes.bResult = false;
                        bizRes.sErrCode = baseResult.ErrID.ToStringEx();
                        bizRes.errMsg = baseResult.ErrMsg;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(ZDUnitiy), ex);
            }
            return bizRes;
        }
        /// <summary>
        /// Sends bizType "VipDeleteSaleSheet" with sheet number, card number and PayAmt as a
        /// string, plus the branch, operator and a fixed Memo. Unlike GetVipCancelSheet it carries
        /// no date and no points. Only success or failure is returned.
        /// </summary>
        public static BizResult GetVipDeleteSaleSheet(string SheetNo, string VipNo,string PayAmt, string token = "")
        {
            BizResult bizRes = new BizResult();
            bizRes.bResult = false;
            bizRes.errMsg = "失败";
            try
            {
                if (String.IsNullOrEmpty(token) || token.Trim() == "")
                {
                    BizResult getTokenBizResult = GetToken();
                    if (!getTokenBizResult.bResult)
                        return getTokenBizResult;
                    token = getTokenBizResult.oResult.ToStringEx();
                }
                string strUrl = Host + "/SrvRequest";
                Param submitParam = new Param();
                VipDeleteSaleSheetParam customParam = new VipDeleteSaleSheetParam();
                customParam.SheetNo = SheetNo;
                customParam.VipNo = VipNo;
                customParam.BranchJg = SysPara.BranchNo;
                customParam.OperID = SysPara.operId;
                // PayAmt arrives as text and is sent as text; this method does no conversion or
                // range check.
                customParam.PayAmt = PayAmt;
                customParam.Memo = "街市作废小票，储值卡退款";
                customParam.bizType = "VipDeleteSaleSheet";
                customParam.DB = DBName;
                customParam.JsonData = true;
                submitParam.ParmJson = JsonHelp.ToString(customParam);
                submitParam.Token = token;
                submitParam.Action = "_A_VipInfo";
                string jsonSubmitParam = JsonHelp.ToString(submitParam);
                Log.WriteDebug("智鼎作废小票，储值卡退款参数:" + jsonSubmitParam);
                string jsonResult = Post.SenderByJson(strUrl, jsonSubmitParam);
                Log.WriteDebug("智鼎作废小票，储值卡退款结果:" + jsonResult);
                RequestResult result = JsonHelp.ToObject<RequestResult>(jsonResult);
                if (result != null)
                {
                    BaseResult baseResult = JsonHelp.ToObject<BaseResult>(result.SrvRequestResult);
                    if (baseResult?.bResult == true)
                    {
                        bizRes.bResult = true;
                    }
                    else if (baseResult == null)
                    {
                        bizRes.bResult = false;
                        bizRes.errMsg = "发生未知错误";
                    }
                    else
                    {
                        bizRes.bResult = false;
                        bizRes.sErrCode = baseResult.ErrID.ToStringEx();
                        bizRes.errMsg = baseResult.ErrMsg;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(ZDUnitiy), ex);
            }
            return bizRes;
        }
        /// <summary>
        /// Reads a member's points with bizType "GetVipIntegral", reusing VipInfoParam with only
        /// VipNo set. On success oResult holds the raw List&lt;BaseData&gt; rows.
        /// </summary>
        public static BizResult GetVipIntegral(string vipNo, string token = "")
        {
            BizResult bizRes = new BizResult();
            bizRes.bResult = false;
            bizRes.errMsg = "失败";
            try
            {
                if (String.IsNullOrEmpty(token) || token.Trim() == "")
                {
                    BizResult getTokenBizResult = GetToken();
                    if (!getTokenBizResult.bResult)
                        return getTokenBizResult;
                    token = getTokenBizResult.oResult.ToStringEx();
                }
                string strUrl = Host + "/SrvRequest";
                Param submitParam = new Param();
                VipInfoParam customParam = new VipInfoParam();
                customParam.VipNo = vipNo;
                // Only this literal distinguishes the request from GetVipInfo, GetVipSpareCash and
                // GetVipConstAmt, which all send VipInfoParam with the same Action.
                customParam.bizType = "GetVipIntegral";
                customParam.DB = DBName;
                customParam.JsonData = true;
                submitParam.ParmJson = JsonHelp.ToString(customParam);
                submitParam.Token = token;
                submitParam.Action = "_A_VipInfo";
                string jsonSubmitParam = JsonHelp.ToString(submitParam);
                Log.WriteDebug("智鼎获取会员积分:" + jsonSubmitParam);
                string jsonResult = Post.SenderByJson(strUrl, jsonSubmitParam);
                Log.WriteDebug("智鼎获取会员积分:" + jsonResult);
                RequestResult result = JsonHelp.ToObject<RequestResult>(jsonResult);
                if (result != null)
                {
                    BaseResult baseResult = JsonHelp.ToObject<BaseResult>(result.SrvRequestResult);
                    if (baseResult?.bResult == true)
                    {
                        // The data is deserialized as List<BaseData>, not List<ZDVipInfo>, so
                        // callers read generic columns rather than member fields.
                        bizRes.oResult = JsonHelp.ToObject<List<BaseData>>(baseResult.data);
                        bizRes.bResult = true;
                    }
                    else if (baseResult == null)
                    {
                        bizRes.bResult = false;
                        bizRes.errMsg = "发生未知错误";
                    }
                    else
                    {
                        bizRes.bResult = false;
                        bizRes.sErrCode = baseResult.ErrID.ToStringEx();
                        bizRes.errMsg = baseResult.ErrMsg;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(ZDUnitiy), ex);
            }
            return bizRes;
        }
        /// <summary>
        /// Reads a member's balance with bizType "GetVipSpareCash". It sends the same VipInfoParam
        /// shape as GetVipIntegral and returns raw List&lt;BaseData&gt; rows in oResult on success.
        /// </summary>
        public static BizResult GetVipSpareCash(string vipNo, string token = "")
        {
            BizResult bizRes = new BizResult();
            bizRes.bResult = false;
            bizRes.errMsg = "失败";
            try
            {
                if (String.IsNullOrEmpty(token) || token.Trim() == "")
                {
                    BizResult getTokenBizResult = GetToken();
                    if (!getTokenBizResult.bResult)
                        return getTokenBizResult;
                    token = getTokenBizResult.oResult.ToStringEx();
                }
                string strUrl = Host + "/SrvRequest";
                Param submitParam = new Param();
                VipInfoParam customParam = new VipInfoParam();
                customParam.VipNo = vipNo;
                customParam.bizType = "GetVipSpareCash";
                customParam.DB = DBName;
                customParam.JsonData = true;
                submitParam.ParmJson = JsonHelp.ToString(customParam);
                submitParam.Token = token;
                submitParam.Action = "_A_VipInfo";
                string jsonSubmitParam = JsonHelp.ToString(submitParam);
                Log.WriteDebug("智鼎获取会员余额:" + jsonSubmitParam);
                string jsonResult = Post.SenderByJson(strUrl, jsonSubmitParam);
                Log.WriteDebug("智鼎获取会员余额:" + jsonResult);
                RequestResult result = JsonHelp.ToObject<RequestResult>(jsonResult);
                if (result != null)
                {
                    BaseResult baseResult = JsonHelp.ToObject<BaseResult>(result.SrvRequestResult);
                    if (baseResult?.bResult == true)
                    {
                        // The result is left as rows; converting a column to a number is left to
                        // the caller.
                        bizRes.oResult = JsonHelp.ToObject<List<BaseData>>(baseResult.data);
                        bizRes.bResult = true;
                    }
                    else if (baseResult == null)
                    {
                        bizRes.bResult = false;
                        bizRes.errMsg = "发生未知错误";
                    }
                    else
                    {
                        bizRes.bResult = false;
                        bizRes.sErrCode = baseResult.ErrID.ToStringEx();
                        bizRes.errMsg = baseResult.ErrMsg;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(ZDUnitiy), ex);
            }
            return bizRes;
        }
        /// <summary>
        /// Reads a member's accumulated spending with bizType "GetVipConstAmt", with the same
        /// request shape and List&lt;BaseData&gt; result as the points and balance queries.
        /// </summary>
        public static BizResult GetVipConstAmt(string vipNo, string token = "")
        {
            BizResult bizRes = new BizResult();
            bizRes.bResult = false;
            bizRes.errMsg = "失败";
            try
            {
                if (String.IsNullOrEmpty(token) || token.Trim() == "")
                {
                    BizResult getTokenBizResult = GetToken();
                    if (!getTokenBizResult.bResult)
                        return getTokenBizResult;
                    token = getTokenBizResult.oResult.ToStringEx();
                }
                string strUrl = Host + "/SrvRequest";
                Param submitParam = new Param();
                VipInfoParam customParam = new VipInfoParam();
                customParam.VipNo = vipNo;
                customParam.bizType = "GetVipConstAmt";
                customParam.DB = DBName;
                customParam.JsonData = true;
                submitParam.ParmJson = JsonHelp.ToString(customParam);
                submitParam.Token = token;
                submitParam.Action = "_A_VipInfo";
                string jsonSubmitParam = JsonHelp.ToString(submitParam);
                Log.WriteDebug("智鼎获取会员累计消费参数:" + jsonSubmitParam);
                string jsonResult = Post.SenderByJson(strUrl, jsonSubmitParam);
                Log.WriteDebug("智鼎获取会员累计消费结果:" + jsonResult);
                RequestResult result = JsonHelp.ToObject<RequestResult>(jsonResult);
                if (result != null)
                {
                    BaseResult baseResult = JsonHelp.ToObject<BaseResult>(result.SrvRequestResult);
                    if (baseResult?.bResult == true)
                    {
                        // If data deserializes to null, bResult is still set true and oResult is
                        // null, so callers should check oResult before use.
                        bizRes.oResult = JsonHelp.ToObject<List<BaseData>>(baseResult.data);
                        bizRes.bResult = true;
                    }
                    else if (baseResult == null)
                    {
                        bizRes.bResult = false;
                        bizRes.errMsg = "发生未知错误";
                    }
                    else
                    {
                        bizRes.bResult = false;
                        bizRes.sErrCode = baseResult.ErrID.ToStringEx();
                        bizRes.errMsg = baseResult.ErrMsg;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(ZDUnitiy), ex);
            }
            return bizRes;
        }
        /// <summary>
        /// Tops up a member's stored value with bizType "VipFullAmt". It sends FullAmt, GiveAmt,
        /// SaleMan and PayWay, plus the operator, branch and a fixed Memo. Unlike the other write
        /// calls, it keeps the reply's data as List&lt;BaseData&gt; in oResult on success.
        /// </summary>
        public static BizResult GetVipFullAmt(string VipNo, decimal FullAmt,decimal GiveAmt,string SaleMan, string PayWay,string token = "")
        {
            BizResult bizRes = new BizResult();
            bizRes.bResult = false;
            bizRes.errMsg = "失败";
            try
            {
                if (String.IsNullOrEmpty(token) || token.Trim() == "")
                {
                    BizResult getTokenBizResult = GetToken();
                    if (!getTokenBizResult.bResult)
                        return getTokenBizResult;
                    token = getTokenBizResult.oResult.ToStringEx();
                }
                string strUrl = Host + "/SrvRequest";
                Param submitParam = new Param();
                VipFullAmtParam customParam = new VipFullAmtParam();
                customParam.VipNo = VipNo;
                customParam.OperID = SysPara.operId;
                customParam.BranchJg = SysPara.BranchNo;
                // FullAmt and GiveAmt are sent as separate decimals; this method neither adds them
                // nor checks their signs.
                customParam.FullAmt = FullAmt;
                customParam.GiveAmt = GiveAmt;
                customParam.Memo = "街市会员充值";
                customParam.SaleMan = SaleMan;
                customParam.PayWay = PayWay;
                customParam.bizType = "VipFullAmt";
                customParam.DB = DBName;
                customParam.JsonData = true;
                submitParam.ParmJson = JsonHelp.ToString(customParam);
                submitParam.Token = token;
                submitParam.Action = "_A_VipInfo";
                string jsonSubmitParam = JsonHelp.ToString(submitParam);
                Log.WriteDebug("智鼎会员充值参数:" + jsonSubmitParam);
                string jsonResult = Post.SenderByJson(strUrl, jsonSubmitParam);
                Log.WriteDebug("智鼎会员充值结果:" + jsonResult);
                RequestResult result = JsonHelp.ToObject<RequestResult>(jsonResult);
                if (result != null)
                {
                    BaseResult baseResult = JsonHelp.ToObject<BaseResult>(result.SrvRequestResult);
                    if (baseResult?.bResult == true)
                    {
                        // Keeping data here lets the caller read whatever rows the service returns
                        // for the top-up; the other write methods discard it.
                        bizRes.oResult = JsonHelp.ToObject<List<BaseData>>(baseResult.data);
                        bizRes.bResult = true;
                    }
                    else if (baseResult == null)
                    {
                        bizRes.bResult = false;
                        bizRes.errMsg = "发生未知错误";
                    }
                    else
                    {
                        bizRes.bResult = false;
                        bizRes.sErrCode = baseResult.ErrID.ToStringEx();
                        bizRes.errMsg = baseResult.ErrMsg;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(ZDUnitiy), ex);
            }
            return bizRes;
        }
        /// <summary>
        /// Sends a refund with bizType "VipRetSheet": card number, sheet number, sheet amount, paid
        /// amount and points as decimals, plus the operator, branch and a fixed Memo. Unlike
        /// GetVipCancelSheet it sends no date. Only success or failure is returned.
        /// </summary>
        public static BizResult GetVipRetSheet(string VipNo, string SheetNo, decimal SheetAmt, decimal PayAmt, decimal VipIntegral, string token = "")
        {
            BizResult bizRes = new BizResult();
            bizRes.bResult = false;
            bizRes.errMsg = "失败";
            try
            {
                if (String.IsNullOrEmpty(token) || token.Trim() == "")
                {
                    BizResult getTokenBizResult = GetToken();
                    if (!getTokenBizResult.bResult)
                        return getTokenBizResult;
                    token = getTokenBizResult.oResult.ToStringEx();
                }

                string strUrl = Host + "/SrvRequest";
                Param submitParam = new Param();
                VipRetSheetParam customParam = new VipRetSheetParam();
                customParam.VipNo = VipNo;
                customParam.OperID = SysPara.operId;
                customParam.BranchJg = SysPara.BranchNo;
                customParam.SheetNo = SheetNo;
                // SheetAmt, PayAmt and VipIntegral are passed exactly as given; none is computed
                // from the others here.
                customParam.SheetAmt = SheetAmt;
                customParam.PayAmt = PayAmt;
                customParam.VipIntegral = VipIntegral;
                customParam.Memo = "街市退款";
                customParam.bizType = "VipRetSheet";
                customParam.DB = DBName;
                customParam.JsonData = true;
                submitParam.ParmJson = JsonHelp.ToString(customParam);
                submitParam.Token = token;
                submitParam.Action = "_A_VipInfo";
                string jsonSubmitParam = JsonHelp.ToString(submitParam);
                Log.WriteDebug("智鼎储值卡退款参数:" + jsonSubmitParam);
                string jsonResult = Post.SenderByJson(strUrl, jsonSubmitParam);
                Log.WriteDebug("智鼎储值卡退款结果:" + jsonResult);
                RequestResult result = JsonHelp.ToObject<RequestResult>(jsonResult);
                if (result != null)
                {
                    BaseResult baseResult = JsonHelp.ToObject<BaseResult>(result.SrvRequestResult);
                    if (baseResult?.bResult == true)
                    {
                        bizRes.bResult = true;
                    }
                    else if (baseResult == null)
                    {
                        bizRes.bResult = false;
                        bizRes.errMsg = "发生未知错误";
                    }
                    else
                    {
                        bizRes.bResult = false;
                        bizRes.sErrCode = baseResult.ErrID.ToStringEx();
                        bizRes.errMsg = baseResult.ErrMsg;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(ZDUnitiy), ex);
            }
            return bizRes;
        }
        /// <summary>
        /// Adds a member flow record with bizType "AddVipFlow". It copies the caller's FlowId,
        /// date, operation type, money fields, sheet number, card type, sales person and gift
        /// amount, and adds the operator, branch and a fixed Memo. OldMoney, OperMoney and NewMoney
        /// are sent exactly as given; this method computes none of them from the others. Only
        /// success or failure is returned.
        /// </summary>
        public static BizResult AddVipFlow(int FlowId, DateTime OperDate,
            string VipNo,string OperType,decimal OldMoney, decimal OperMoney, decimal NewMoney, string MoneyType,string OperShow,string SheetNo,string CardType,string SaleMan, decimal GiveAmt,string token = "")
        {
            BizResult bizRes = new BizResult();
            bizRes.bResult = false;
            bizRes.errMsg = "失败";
            try
            {
                if (String.IsNullOrEmpty(token) || token.Trim() == "")
                {
                    BizResult getTokenBizResult = GetToken();
                    if (!getTokenBizResult.bResult)
                        return getTokenBizResult;
                    token = getTokenBizResult.oResult.ToStringEx();
                }
                string strUrl = Host + "/SrvRequest";
                Param submitParam = new Param();
                AddVipFlowParam customParam = new AddVipFlowParam();
                // FlowId comes from the caller; this method does not generate or check it.
                customParam.FlowId = FlowId;
                customParam.OperID = SysPara.operId;
                customParam.BranchJg = SysPara.BranchNo;
                customParam.OperDate = OperDate;
                customParam.VipNo = VipNo;
                customParam.OperType = OperType;
                customParam.OldMoney = OldMoney;
                customParam.OperMoney = OperMoney;
                customParam.NewMoney = NewMoney;
                customParam.MoneyType = MoneyType;
                customParam.OperShow = OperShow;
                customParam.Memo = "街市会员流水";
                customParam.SheetNo = SheetNo;
                customParam.CardType = CardType;
                customParam.SaleMan = SaleMan;
                customParam.GiveAmt = GiveAmt;
                customParam.bizType = "AddVipFlow";
                customParam.DB = DBName;
                customParam.JsonData = true;
                // Like GetVipPayAmt, this payload, which carries OperDate, is serialized with
                // JsonHelp.ToTimeString; the envelope below uses ToString.
                submitParam.ParmJson = JsonHelp.ToTimeString(customParam);
                submitParam.Token = token;
                submitParam.Action = "_A_VipInfo";
                string jsonSubmitParam = JsonHelp.ToString(submitParam);
                Log.WriteDebug("智鼎新增会员流水参数:" + jsonSubmitParam);
                string jsonResult = Post.SenderByJson(strUrl, jsonSubmitParam);
                Log.WriteDebug("智鼎新增会员流水结果:" + jsonResult);
                RequestResult result = JsonHelp.ToObject<RequestResult>(jsonResult);
                if (result != null)
                {
                    BaseResult baseResult = JsonHelp.ToObject<BaseResult>(result.SrvRequestResult);
                    if (baseResult?.bResult == true)
                    {
                        bizRes.bResult = true;
                    }
                    else if (baseResult == null)
                    {
                        bizRes.bResult = false;
                        bizRes.errMsg = "发生未知错误";
                    }
                    else
                    {
                        bizRes.bResult = false;
                        bizRes.sErrCode = baseResult.ErrID.ToStringEx();
                        bizRes.errMsg = baseResult.ErrMsg;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(ZDUnitiy), ex);
            }
            return bizRes;
        }

        /// <summary>
        /// Checks a member's card password with bizType "VipCheckPass", sending VipNo and the
        /// password as Pass. bResult true means the service's BaseResult reported success. A
        /// rejection carries the service's ErrID and ErrMsg, as with the other SrvRequest calls.
        /// </summary>
        public static BizResult VipCheckPass(string vipNo, string pwd, string token = "")
        {
            BizResult bizRes = new BizResult();
            bizRes.bResult = false;
            bizRes.errMsg = "查询失败";
            try
            {
                if (String.IsNullOrEmpty(token) || token.Trim() == "")
                {
                    BizResult getTokenBizResult = GetToken();
                    if (!getTokenBizResult.bResult)
                        return getTokenBizResult;
                    token = getTokenBizResult.oResult.ToStringEx();
                }
                string strUrl = Host + "/SrvRequest";
                Param submitParam = new Param();
                VipCheckPassParam customParam = new VipCheckPassParam();
                customParam.VipNo = vipNo;
                customParam.Pass = pwd;
                customParam.bizType = "VipCheckPass";
                customParam.DB = DBName;
                customParam.JsonData = true;
                submitParam.ParmJson = JsonHelp.ToString(customParam);
                submitParam.Token = token;
                submitParam.Action = "_A_VipInfo";
                string jsonSubmitParam = JsonHelp.ToString(submitParam);
                // Only the card number is logged here, so the serialized envelope that contains
                // Pass does not go to the debug log; the reply below is still logged in full.
                Log.WriteDebug("智鼎验证会员卡密码参数:" + vipNo);
                string jsonResult = Post.SenderByJson(strUrl, jsonSubmitParam);
                Log.WriteDebug("智鼎验证会员卡密码结果:" + jsonResult);
                RequestResult result = JsonHelp.ToObject<RequestResult>(jsonResult);
                if (result != null)
                {
                    BaseResult baseResult = JsonHelp.ToObject<BaseResult>(result.SrvRequestResult);
                    if (baseResult?.bResult == true)
                    {
                        // No data is kept; a successful check is reported only by bResult.
                        bizRes.bResult = true;
                    }
                    else if (baseResult == null)
                    {
                        bizRes.bResult = false;
                        bizRes.errMsg = "查询发生未知错误";
                    }
                    else
                    {
                        bizRes.bResult = false;
                        bizRes.sErrCode = baseResult.ErrID.ToStringEx();
                        bizRes.errMsg = baseResult.ErrMsg;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(ZDUnitiy), ex);
            }
            return bizRes;
        }

        /// <summary>
        /// Sends a stored-value payment under the same bizType "VipPayAmt" as GetVipPayAmt, adding
        /// PayGiveAmt beside PayAmt. It also sends the branch, operator, sale date and a fixed
        /// Memo, and returns only success or failure with the default "添加失败".
        /// </summary>
        public static BizResult VipPosSalePay(string vipNo, string sheetNo, decimal payAmt, decimal PayGiveAmt, DateTime saleDate, string token = "")
        {
            BizResult bizRes = new BizResult();
            bizRes.bResult = false;
            bizRes.errMsg = "添加失败";
            try
            {
                if (String.IsNullOrEmpty(token) || token.Trim() == "")
                {
                    BizResult getTokenBizResult = GetToken();
                    if (!getTokenBizResult.bResult)
                        return getTokenBizResult;
                    token = getTokenBizResult.oResult.ToStringEx();
                }
                string strUrl = Host + "/SrvRequest";
                Param submitParam = new Param();
                VipPosSalePayParam customParam = new VipPosSalePayParam();
                customParam.VipNo = vipNo;
                customParam.BranchJg = SysPara.BranchNo;
                customParam.OperID = SysPara.operId;
                customParam.SheetNo = sheetNo;
                customParam.PayAmt = payAmt;
                // PayGiveAmt is sent separately from payAmt; this method does not combine or
                // compare the two.
                customParam.PayGiveAmt = PayGiveAmt;
                customParam.Memo = "街市会员使用储值卡付款(包含赠送金额)";
                customParam.sDateTime = saleDate;
                customParam.bizType = "VipPayAmt";
                customParam.DB = DBName;
                customParam.JsonData = true;
                // Unlike GetVipPayAmt, this inner payload uses JsonHelp.ToString, so the same
                // bizType receives its parameters through a different serializer depending on
                // which method is called.
                submitParam.ParmJson = JsonHelp.ToString(customParam);
                submitParam.Token = token;
                submitParam.Action = "_A_VipInfo";
                string jsonSubmitParam = JsonHelp.ToString(submitParam);
                Log.WriteDebug("智鼎会员使用储值卡付款(包含赠送金额)参数:" + jsonSubmitParam);
                string jsonResult = Post.SenderByJson(strUrl, jsonSubmitParam);
                Log.WriteDebug("智鼎会员使用储值卡付款(包含赠送金额)结果:" + jsonResult);
                RequestResult result = JsonHelp.ToObject<RequestResult>(jsonResult);
                if (result != null)
                {
                    BaseResult baseResult = JsonHelp.ToObject<BaseResult>(result.SrvRequestResult);
                    if (baseResult?.bResult == true)
                    {
                        // Success sets only the flag; errMsg keeps "添加失败", so callers must rely on
                        // bResult here as well.
                        bizRes.bResult = true;
                    }
                    else if (baseResult == null)
                    {
                        bizRes.bResult = false;
                        bizRes.errMsg = "发生未知错误";
                    }
                    else
                    {
                        bizRes.bResult = false;
                        bizRes.sErrCode = baseResult.ErrID.ToStringEx();
                        bizRes.errMsg = baseResult.ErrMsg;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(ZDUnitiy), ex);
            }
            return bizRes;
        }
    }
}
