/*
 * Checks JSON requests from a mobile client and relays them over HTTP to a remote licence handler,
 * then returns that handler's outcome as a JSON-serialized Result. The four public entry points
 * share one pattern. Each deserializes the parameter string, accepts only seven softid values and
 * requires certain fields to be non-blank, then builds a form body, posts it and maps the reply
 * onto Result. Each request sends a value made by passing softId, action, a regInfo payload, a key
 * and itemId, joined in that order, to HashEncode.DePwd. CheckServiceSite uses a fixed service key
 * and hands the returned token out in result.key. The other three use whatever key the caller
 * sends. No state is kept between calls.
 */
using MILELOR.DBUtility;
using MILELOR.Mobile.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;

namespace MILELOR.Mobile.BLL
{
    /// <summary>
    /// 站点授权验证
    /// </summary>
    public class SiteAuthBLL
    {
        /// <summary>
        /// 站点授权验证
        /// </summary>
        /// <param name="param">json字符串</param>
        /// <returns>登录信息</returns>
        public string CheckServiceSite(string param)
        {
            // Result starts as a failure, so every early return and every catch reports bResult
            // false unless the remote call succeeds.
            Result result = new Result();
            result.bResult = false;
            var resultjson = string.Empty;
            try
            {
                Log.WriteDebug(typeof(SiteAuthBLL), "2、获取token并进行登录验证");
                // The model must carry softid, yd_softid, pwd and item_id for the checks below to
                // pass.
                var paramModel = JsonHelp.ToObject<AuthorizationCheckParam>(param);
                // Only seven softid values pass: -2, -3, -31, -32, -4, -5 and -7. A null model
                // fails this same check.
                if (paramModel == null || (paramModel.softid != -2
                          && paramModel.softid != -3
                          && paramModel.softid != -31
                          && paramModel.softid != -32
                          && paramModel.softid != -4
                          && paramModel.softid != -5
                          && paramModel.softid != -7))
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    // The value built by this return statement is what the caller receives; the
                    // finally block still runs and reassigns resultjson, but that does not change
                    // the value already being returned.
                    return JsonHelp.ToString(result);
                }
                if (string.IsNullOrWhiteSpace(paramModel.yd_softid))
                {
                    result.errMsg = "伙伴平台-移动安卓企业ID 为空或不合法，请上传伙伴平台-移动安卓 企业ID!";
                    return JsonHelp.ToString(result);
                }
                if (string.IsNullOrWhiteSpace(paramModel.pwd))
                {
                    result.errMsg = "伙伴平台-移动安卓登录密码 为空或不合法，请上传伙伴平台-移动安卓 登录密码!";
                    return JsonHelp.ToString(result);
                }
                if (string.IsNullOrWhiteSpace(paramModel.item_id))
                {
                    result.errMsg = "伙伴平台-移动安卓产品ID 为空或不合法，请上传伙伴平台-移动安卓 产品ID!";
                    return JsonHelp.ToString(result);
                }
                // Replaces the local result entirely, so bResult, key, oResult and the error
                // fields come from CheckServiceSiteReturn.
                result = CheckServiceSiteReturn(paramModel);
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                // A SqlException maps to code 2001 with a fixed message; the exception text goes
                // into sErrCodeMsg.
                Log.WriteLog(typeof(SiteAuthBLL), ex);
                result.sErrCode = 2001.ToStringEx();
                result.sErrCodeMsg = ex.Message;
                result.errMsg = "获取token数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(SiteAuthBLL), ex);
                result.sErrCode = 4004.ToStringEx();
                // errMsg holds the code text "4004" itself, while the exception message goes into
                // sErrCodeMsg.
                result.errMsg = 4004.ToString();
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                // Serializes whatever result holds after success or after either catch, so those
                // paths all reach the caller as JSON.
                resultjson = JsonHelp.ToString(result);
            }
            return resultjson;
        }
        /// <summary>
        /// 站点授权验证返回值
        /// </summary>
        /// <param name="param">验证参数</param>
        /// <returns>登录信息</returns>
        private Result CheckServiceSiteReturn(AuthorizationCheckParam param)
        {
            Result result = new Result();
            result.bResult = false;
            try
            {
                // The endpoint, action and service key are fixed for token requests.
                string result_url = "http://licence.example:8099/YDLicence.ashx";
                string action = "server/gettokenlogin";
                string sKey = "YOUR_SERVICE_KEY";
                string pwd = param.pwd;
                // Joins yd_softid, action, password, service key and item_id with no separators;
                // for example, yd_softid "12", pwd "p" and item_id "5" give
                // "12server/gettokenloginp", then the key, then "5".
                var md5 = HashEncode.DePwd(param.yd_softid + action + pwd + sKey + param.item_id);
                // The password travels as regInfo and the service key as sKey, each URL-escaped;
                // the md5 value is appended unescaped.
                var sign_v = "action=" + action + "&softId=" + Uri.EscapeDataString(param.yd_softid) + "&itemId=" + Uri.EscapeDataString(param.item_id) + "&regInfo=" + Uri.EscapeDataString(pwd) + "&sKey=" + Uri.EscapeDataString(sKey) + "&md5=" + md5;
                // This debug line records only action, softId and itemId, leaving out regInfo,
                // sKey and md5.
                Log.WriteDebug(typeof(SiteAuthBLL), "获取token并进行登录验证sign_v:" + "action=" + action + "&softId=" + param.yd_softid + "&itemId=" + param.item_id);
                string search_result = Post.Sender(result_url, sign_v, int.MaxValue);
                Log.WriteDebug(typeof(SiteAuthBLL), "获取token并进行登录验证search_result:" + search_result);
                // If the reply deserializes to null, reading bResult throws and the general catch
                // below reports code 4004.
                var getTokenResult = JsonHelp.ToObject<GetTokenResult>(search_result);
                if (getTokenResult.bResult)
                {
                    var getTokenInfo = new GetTokenInfo();
                    // The reply's oResult becomes the returned key, and the reply's itemId is
                    // exposed as oResult.
                    getTokenInfo.key = getTokenResult.oResult.ToStringEx();
                    getTokenInfo.regSite = getTokenResult.itemId;
                    result.oResult = getTokenInfo.regSite;
                    result.key = getTokenInfo.key;
                    result.bResult = true;
                }
                else
                {
                    // A blank remote errMsg is replaced by a default prompt to register and buy a
                    // site on the partner platform.
                    result.errMsg = string.IsNullOrWhiteSpace(getTokenResult.errMsg) ? "请检查是否已经在[示例伙伴平台]注册并购买站点!" : getTokenResult.errMsg;
                    result.sErrCode = getTokenResult.sErrCode;
                    return result;
                }
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                // The three catches all use code 4004 and return at once, and each prefixes errMsg
                // with the operation name.
                Log.WriteLog(typeof(SiteAuthBLL), ex);
                result.sErrCode = 4004.ToStringEx();
                result.sErrCodeMsg = ex.Message;
                result.errMsg = "获取token并进行登录验证，异常信息，" + ex.Message;
                return result;
            }
            catch (System.Net.WebException NetEx)
            {
                Log.WriteLog(typeof(SiteAuthBLL), NetEx);
                result.sErrCode = 4004.ToStringEx();
                result.sErrCodeMsg = NetEx.Message;
                result.errMsg = "获取token并进行登录验证，网络出现异常，异常信息，" + NetEx.Message;
                return result;
            }
            catch (System.Exception ex)
            {
                // Unlike the other catches, this one logs a composed message string rather than
                // the exception object.
                result.sErrCode = 4004.ToStringEx();
                result.sErrCodeMsg = ex.Message;
                result.errMsg = "获取token并进行登录验证中发生异常：" + ex.Message;
                Log.WriteLog(typeof(SiteAuthBLL), "获取token并进行登录验证中发生异常: " + ex);
                return result;
            }
            // Reached only after a successful reply, because the failure branch and every catch
            // return earlier.
            return result;
        }

        /// <summary>
        /// 检查机号选择
        /// </summary>
        /// <param name="param">json字符串</param>
        /// <returns>登录信息</returns>
        public string CheckJH(string param)
        {
            Result result = new Result();
            result.bResult = false;
            var resultjson = string.Empty;
            try
            {
                Log.WriteDebug(typeof(SiteAuthBLL), "3、检查机号选择:" + param);
                // This request also requires host_id and jh; branch_no and key are not checked.
                var paramModel = JsonHelp.ToObject<jhParam>(param);
                if (paramModel == null || (paramModel.softid != -2
                                        && paramModel.softid != -3
                                        && paramModel.softid != -31
                                        && paramModel.softid != -32
                                        && paramModel.softid != -4
                                        && paramModel.softid != -5
                                        && paramModel.softid != -7))
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return JsonHelp.ToString(result);
                }
                if (string.IsNullOrWhiteSpace(paramModel.yd_softid))
                {
                    result.errMsg = "伙伴平台-移动安卓企业ID 为空或不合法，请上传伙伴平台-移动安卓 企业ID!";
                    return JsonHelp.ToString(result);
                }
                if (string.IsNullOrWhiteSpace(paramModel.item_id))
                {
                    result.errMsg = "伙伴平台-移动安卓产品ID 为空或不合法，请上传伙伴平台-移动安卓 产品ID!";
                    return JsonHelp.ToString(result);
                }
                if (string.IsNullOrWhiteSpace(paramModel.host_id))
                {
                    result.errMsg = "设备序列号 为空或不合法，请上传 设备序列号!";
                    return JsonHelp.ToString(result);
                }
                if (string.IsNullOrWhiteSpace(paramModel.jh))
                {
                    // The jh check returns this message when jh is blank.
                    result.errMsg = "机号 为空或不合法，请上传 设备序列号!";
                    return JsonHelp.ToString(result);
                }
                // host_id is passed as the device serial number, and the caller's key is passed
                // unchecked as the signing key.
                result = CheckJHRetrun(paramModel.jh, paramModel.branch_no, paramModel.yd_softid, paramModel.host_id, paramModel.item_id, paramModel.key);
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                Log.WriteLog(typeof(SiteAuthBLL), ex);
                result.sErrCode = 2001.ToStringEx();
                result.sErrCodeMsg = ex.Message;
                result.errMsg = "检查机号选择数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(SiteAuthBLL), ex);
                result.sErrCode = 4004.ToStringEx();
                result.errMsg = 4004.ToString();
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                resultjson = JsonHelp.ToString(result);
            }
            return resultjson;
        }
        /// <summary>
        /// 检查机号选择返回值
        /// </summary>
        /// <param name="jh">机号</param>
        /// <param name="branch_no">登陆机构</param>
        /// <param name="yd_softid">企业ID(伙伴平台)</param>
        /// <param name="devbind_num">设备序列号</param>
        /// <param name="item_id">产品ID</param>
        /// <param name="key">key</param>
        /// <returns>登录信息</returns>       
        private Result CheckJHRetrun(string jh, string branch_no, string yd_softid, string devbind_num, string item_id, string key)
        {
            // There is no try/catch here, so network, parsing and null-reply failures rise to
            // CheckJH, whose catches turn them into code 2001 or 4004.
            Result result = new Result();
            result.bResult = false;
            var sys_t_ydjh = new sys_t_ydjh();
            // The record sent as regInfo holds softid and item_id converted through ToIntEx, plus
            // jh_no and devbind_num as strings.
            sys_t_ydjh.softid = yd_softid.ToIntEx();
            sys_t_ydjh.item_id = item_id.ToIntEx();
            sys_t_ydjh.jh_no = jh;
            sys_t_ydjh.devbind_num = devbind_num;
            string result_url = "http://licence.example:8099/YDLicence.ashx";
            string action = "server/execydjh";
            var param = JsonHelp.ToString(sys_t_ydjh);
            // The serialized record takes the place the password has in token requests, and the
            // caller's key replaces the fixed service key. A null key adds nothing to the joined
            // text, since C# string concatenation treats null as empty.
            var md5 = HashEncode.DePwd(yd_softid + action + param + key + item_id);
            // The ?? guards only shield Uri.EscapeDataString, which throws ArgumentNullException
            // on null input.
            var sign_v = "action=" + action + "&softId=" + Uri.EscapeDataString(yd_softid ?? string.Empty) + "&itemId=" + Uri.EscapeDataString(item_id ?? string.Empty) + "&regInfo=" + Uri.EscapeDataString(param ?? string.Empty) + "&sKey=" + Uri.EscapeDataString(key ?? string.Empty) + "&md5=" + md5;
            // The whole body, including sKey and md5, is written to the debug log here.
            Log.WriteDebug(typeof(SiteAuthBLL), "检查机号选择sign_v:" + sign_v);
            string search_result = Post.Sender(result_url, sign_v, int.MaxValue);
            Log.WriteDebug(typeof(SiteAuthBLL), "检查机号选择search_result:" + search_result);
            var ydjhResult = JsonHelp.ToObject<ydjhResult>(search_result);
            // Only bResult, errMsg and sErrCode are copied; oResult and key stay unset.
            result.bResult = ydjhResult.bResult;
            result.errMsg = ydjhResult.errMsg;
            result.sErrCode = ydjhResult.sErrCode;
            return result;
        }

        /// <summary>
        /// 获取机号
        /// </summary>
        /// <param name="param">json字符串</param>
        /// <returns>登录信息</returns>
        public string SelectJH(string param)
        {
            Result result = new Result();
            result.bResult = false;
            var resultjson = string.Empty;
            try
            {
                Log.WriteDebug(typeof(SiteAuthBLL), "4、获取机号:" + param);
                // Only softid, yd_softid and item_id are checked here; jh may be null and goes
                // into the query record as it is.
                var paramModel = JsonHelp.ToObject<jhParam>(param);
                if (paramModel == null || (paramModel.softid != -2
                                        && paramModel.softid != -3
                                        && paramModel.softid != -31
                                        && paramModel.softid != -32
                                        && paramModel.softid != -4
                                        && paramModel.softid != -5
                                        && paramModel.softid != -7))
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return JsonHelp.ToString(result);
                }
                if (string.IsNullOrWhiteSpace(paramModel.yd_softid))
                {
                    result.errMsg = "伙伴平台-移动安卓企业ID 为空或不合法，请上传伙伴平台-移动安卓 企业ID!";
                    return JsonHelp.ToString(result);
                }
                if (string.IsNullOrWhiteSpace(paramModel.item_id))
                {
                    result.errMsg = "伙伴平台-移动安卓产品ID 为空或不合法，请上传伙伴平台-移动安卓 产品ID!";
                    return JsonHelp.ToString(result);
                }
                // devbind_num is left unset, so the query record carries only softid, item_id and
                // jh_no.
                sys_t_ydjh sys_t_ydjh = new sys_t_ydjh();
                sys_t_ydjh.softid = paramModel.yd_softid.ToIntEx();
                sys_t_ydjh.item_id = paramModel.item_id.ToIntEx();
                sys_t_ydjh.jh_no = paramModel.jh;
                string result_url = "http://licence.example:8099/YDLicence.ashx";
                string action = "server/getydjh";
                var param1 = JsonHelp.ToString(sys_t_ydjh);
                // Signed the same way as CheckJHRetrun, using the caller's key and this record's
                // JSON.
                var md5 = HashEncode.DePwd(paramModel.yd_softid + action + param1 + paramModel.key + paramModel.item_id);
                var sign_v = "action=" + action + "&softId=" + Uri.EscapeDataString(paramModel.yd_softid ?? string.Empty) + "&itemId=" + Uri.EscapeDataString(paramModel.item_id ?? string.Empty) + "&regInfo=" + Uri.EscapeDataString(param1 ?? string.Empty) + "&sKey=" + Uri.EscapeDataString(paramModel.key ?? string.Empty) + "&md5=" + md5;
                Log.WriteDebug(typeof(SiteAuthBLL), "获取机号sign_v:" + sign_v);
                string search_result = Post.Sender(result_url, sign_v, int.MaxValue);
                Log.WriteDebug(typeof(SiteAuthBLL), "获取机号search_result:" + search_result);
                var ydjhResult = JsonHelp.ToObject<ydjhResult>(search_result);
                if (ydjhResult.bResult)
                {
                    // A successful reply with a null or empty list leaves oResult unset rather
                    // than returning an empty array.
                    if (ydjhResult.ydjhList != null && ydjhResult.ydjhList.Count > 0)
                    {
                        var netsetupList = new List<netsetup>();
                        netsetup netsetup = null;
                        // Each returned entry maps jh_no to jh and status to reg_flag, keeping the
                        // reply's order.
                        foreach (var item in ydjhResult.ydjhList)
                        {
                            netsetup = new netsetup();
                            netsetup.jh = item.jh_no;
                            netsetup.reg_flag = item.status;
                            netsetupList.Add(netsetup);
                        }
                        // oResult holds the list as a JSON string already, so the final
                        // serialization nests it as a string value.
                        result.oResult = JsonHelp.ToString(netsetupList);
                    }
                }
                // These status fields are copied whether the reply succeeded or not.
                result.bResult = ydjhResult.bResult;
                result.errMsg = ydjhResult.errMsg;
                result.sErrCode = ydjhResult.sErrCode;
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                Log.WriteLog(typeof(SiteAuthBLL), ex);
                result.sErrCode = 2001.ToStringEx();
                result.sErrCodeMsg = ex.Message;
                result.errMsg = "获取机号数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(SiteAuthBLL), ex);
                result.sErrCode = 4004.ToStringEx();
                result.errMsg = 4004.ToString();
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                resultjson = JsonHelp.ToString(result);
            }
            return resultjson;
        }

        /// <summary>
        /// 刷新机号
        /// </summary>
        /// <param name="param">json字符串</param>
        /// <returns>登录信息</returns>
        public string UpdateJH(string param)
        {
            Result result = new Result();
            result.bResult = false;
            var resultjson = string.Empty;
            try
            {
                Log.WriteDebug(typeof(SiteAuthBLL), "5、刷新机号:" + param);
                // Validation matches SelectJH; host_id, jh and reg_flag are not checked before
                // use.
                var paramModel = JsonHelp.ToObject<jhParam>(param);
                if (paramModel == null || (paramModel.softid != -2
                                        && paramModel.softid != -3
                                        && paramModel.softid != -31
                                        && paramModel.softid != -32
                                        && paramModel.softid != -4
                                        && paramModel.softid != -5
                                        && paramModel.softid != -7))
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return JsonHelp.ToString(result);
                }
                if (string.IsNullOrWhiteSpace(paramModel.yd_softid))
                {
                    result.errMsg = "伙伴平台-移动安卓企业ID 为空或不合法，请上传伙伴平台-移动安卓 企业ID!";
                    return JsonHelp.ToString(result);
                }
                if (string.IsNullOrWhiteSpace(paramModel.item_id))
                {
                    result.errMsg = "伙伴平台-移动安卓产品ID 为空或不合法，请上传伙伴平台-移动安卓 产品ID!";
                    return JsonHelp.ToString(result);
                }

                sys_t_ydjh sys_t_ydjh = new sys_t_ydjh();
                sys_t_ydjh.softid = paramModel.yd_softid.ToIntEx();
                sys_t_ydjh.item_id = paramModel.item_id.ToIntEx();
                sys_t_ydjh.jh_no = paramModel.jh;
                string action = "server/bindydjh";
                // reg_flag must equal exactly "1" to bind; any other value, null included,
                // unbinds.
                if (paramModel.reg_flag == "1")
                {
                    action = "server/bindydjh";
                    // Only binding sends the device serial and an optional next-check time; an
                    // unbind record carries softid, item_id and jh_no only.
                    sys_t_ydjh.devbind_num = paramModel.host_id;
                    if (!string.IsNullOrWhiteSpace(paramModel.nextcheck_date))
                    {
                        // nextcheck_date is read as a day count added to the local clock; "30"
                        // gives the current local time plus 30 days, formatted as yyyy-MM-dd
                        // HH:mm:ss.
                        var nextdate = System.DateTime.Now.AddDays(paramModel.nextcheck_date.ToIntEx());
                        sys_t_ydjh.nextcheck_date = nextdate.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                }
                else
                {
                    action = "server/untieydjh";
                }
                string result_url = "http://licence.example:8099/YDLicence.ashx";
                var param1 = JsonHelp.ToString(sys_t_ydjh);
                // The chosen action is part of the signed text, so bind and unbind produce
                // different values for the same record.
                var md5 = HashEncode.DePwd(paramModel.yd_softid + action + param1 + paramModel.key + paramModel.item_id);
                var sign_v = "action=" + action + "&softId=" + Uri.EscapeDataString(paramModel.yd_softid ?? string.Empty) + "&itemId=" + Uri.EscapeDataString(paramModel.item_id ?? string.Empty) + "&regInfo=" + Uri.EscapeDataString(param1 ?? string.Empty) + "&sKey=" + Uri.EscapeDataString(paramModel.key ?? string.Empty) + "&md5=" + md5;
                Log.WriteDebug(typeof(SiteAuthBLL), "刷新机号(绑定机号、解绑机号)sign_v:" + sign_v);
                string search_result = Post.Sender(result_url, sign_v, int.MaxValue);
                Log.WriteDebug(typeof(SiteAuthBLL), "刷新机号(绑定机号、解绑机号)search_result:" + search_result);
                var ydjhResult = JsonHelp.ToObject<ydjhResult>(search_result);
                // As in CheckJHRetrun, only bResult, errMsg and sErrCode are passed back.
                result.bResult = ydjhResult.bResult;
                result.errMsg = ydjhResult.errMsg;
                result.sErrCode = ydjhResult.sErrCode;
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                Log.WriteLog(typeof(SiteAuthBLL), ex);
                result.sErrCode = 2001.ToStringEx();
                result.sErrCodeMsg = ex.Message;
                result.errMsg = "刷新机号数据库链接操作异常";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(SiteAuthBLL), ex);
                // Unexpected failures use code 4004 with the code text as errMsg, matching the
                // other entry points.
                result.sErrCode = 4004.ToStringEx();
                result.errMsg = 4004.ToString();
                result.sErrCodeMsg = ex.Message;
            }
            finally
            {
                resultjson = JsonHelp.ToString(result);
            }
            return resultjson;
        }

        #region 引用方式
        /// <summary>
        /// Creates an object through BizCommand under the name "BizSiteAuth"; the as cast yields
        /// null when that object does not implement ISiteAuth.
        /// </summary>
        public ISiteAuth GetInstance()
        {
            return BizCommand.Create("BizSiteAuth") as ISiteAuth;
        }
        #endregion
    }
}
