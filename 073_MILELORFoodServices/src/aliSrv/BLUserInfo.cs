/*
 * Serves a login request and a set of static request handlers, each taking a RequestParam with
 * Json, Md5 and key text and returning a JSON-serialized result object. Login hashes the request
 * text, compares the hash with the client's Md5, decrypts the payload, loads the operator by soft
 * id and user id, checks the password and issues a key built by HashEncode.GetKey. The static
 * handlers share one path: BLUitil.ChkRequestData validates the request and returns JSON text in
 * oResult, which is parsed into a parameter model and handed to a business class (BizSysJh,
 * RuKuYanShouDan or CaiGouDingHuoDan). The branch POS count path first asks the licence server
 * named by the licenceSrv app setting for a token, then posts a signed query for the count. Each
 * request handler catches exceptions in its body, logs them and records an error code in the
 * result it serializes.
 */
using System;
using System.Text;
using System.Security.Cryptography;

using MILELOR.Food.BLL;
using MILELOR.Food.BLL.System;
using MILELOR.Food.Model;
using MILELOR.Utility;

namespace MILELOR.Food.Services.aliSrv
{
    /// <summary>
    /// Holds no fields, so no state is shared between calls. ServiceLogin is the only instance
    /// method; every other member is static.
    /// </summary>
    public class BLUserInfo
    {
        /// <summary>
        /// Returns a serialized LoginUserResult. Steps run in a fixed order: hash and compare Md5,
        /// decrypt, parse LoginUserParam, load the operator, compare the password, then fill sKey
        /// and server time. A hash mismatch skips every later step.
        /// </summary>
        public string ServiceLogin(RequestParam reqParam)
        {
            // These defaults stand until a branch overrides them. A request whose Md5 does not
            // match leaves bResult false, errMsg 登录失败 and sErrCode empty, unless the empty-Json
            // check below has already set 1001.
            LoginUserResult rRet = new LoginUserResult();
            rRet.errMsg = "登录失败";
            string sRet = string.Empty;
            rRet.bResult = false;

            string md5val = string.Empty;
            string dejson = string.Empty;
            string jsonStr = string.Empty;
            ErrorCode rCode;

            sys_operParam sp = new sys_operParam();

            Log.WriteDebug(typeof(BLUserInfo), "登录开始=====================");
            try
            {
                // Only records ErrorCode1001; execution carries on. An empty string still goes
                // through hashing. A null Json throws at the Replace below, and the catch then
                // keeps this 1001 because sErrCode is no longer empty.
                if (string.IsNullOrEmpty(reqParam.Json))
                {
                    rCode = ErrorCode.ErrorCode1001;
                    rRet.sErrCode = Utils.ToStringEx((int)rCode);
                }

                // The hash is taken over the Json with every '-' turned into '+'. For example,
                // 'ab-c' is hashed as 'ab+c'. The decrypt step below receives the unaltered
                // reqParam.Json, so only the hash sees the substitution.
                jsonStr = reqParam.Json.Replace("-", "+");
                Log.WriteDebug(typeof(BLUserInfo), "第一步：requestjson = " + jsonStr + " ; reqParam.Json = " + reqParam.Json);
                md5val = HashEncode.GetMD5(jsonStr);
                Log.WriteDebug(typeof(BLUserInfo), "第二步：md5val = " + md5val + " ; reqParam.Md5 = " + reqParam.Md5);
                // Plain string equality is case-sensitive, so the client's Md5 must use the same
                // letter case that GetMD5 produces.
                if (md5val == reqParam.Md5)
                {
                    try
                    {
                        // Decrypts the original request text with a fixed key string. Any
                        // exception from the decryptor is turned into ErrorCode1002 in the catch
                        // below.
                        dejson = IOEDString.Out(reqParam.Json, "YOUR_JSON_KEY");
                        Log.WriteDebug(typeof(BLUserInfo), "第三步：dejson 已解密");
                    }
                    catch
                    {
                        rCode = ErrorCode.ErrorCode1002;
                        rRet.sErrCode = Utils.ToStringEx((int)rCode);
                        Log.WriteDebug(typeof(BLUserInfo), "第四步：解密Json错误");
                        // Rethrown so that the outer catch logs it. Because sErrCode already holds
                        // 1002, the outer catch does not replace it with 1004.
                        throw new Exception("解密Json错误");
                    }

                    // The decrypted text must deserialize to LoginUserParam. Its iSoftid, sUserId
                    // and sUserPwd drive the operator lookup and the password check.
                    LoginUserParam luparam = JsonHelp.ToObject<LoginUserParam>(dejson);
                    Log.WriteDebug(typeof(BLUserInfo), "第五步：调用 AliSrvProxy.WebRequestQuery，softid=" + luparam.iSoftid.ToString() + "; userId=" + luparam.sUserId);
                    BizSysOper bizSoftCPU = new BizSysOper();
                    // Looks up one operator by soft id and user id. A null result is reported with
                    // code 1005, the same code used for a wrong password.
                    sys_operParam gParam = bizSoftCPU.GetModel(Utils.ToIntEx(luparam.iSoftid), luparam.sUserId);
                    Log.WriteDebug(typeof(BLUserInfo), "第六步：调用 AliSrvProxy.WebRequestQuery 返回数据量：" + (gParam != null ? 1 : 0));
                    if (gParam != null)
                    {
                        string pwd = string.Empty;
                        pwd = gParam.oper_pw;
                        // These fields are filled before the password is checked. If the check
                        // fails, the whole object is replaced and none of these values reach the
                        // client.
                        rRet.bResult = true;
                        rRet.softid = gParam.softid;
                        rRet.operid = gParam.oper_id;
                        rRet.sBranch_no = gParam.branch_no;
                        rRet.sGrant = gParam.sGrant;
                        rRet.sGrantValue = gParam.sGrantValue;
                        // Ordinal string comparison of the stored oper_pw against the submitted
                        // sUserPwd; no hashing is applied on this side.
                        if (pwd != luparam.sUserPwd)
                        {
                            // The fresh object drops the softid, operid, branch and grant values
                            // set above, and only errMsg and code 1005 are filled. The return
                            // inside try still runs the finally block, which writes the
                            // end-of-login log line.
                            rRet = new LoginUserResult();
                            Log.WriteDebug(typeof(BLUserInfo), "第七步：密码错误： userId = " + luparam.sUserId);
                            rRet.errMsg = "密码错误!";
                            rCode = ErrorCode.ErrorCode1005;
                            rRet.sErrCode = Utils.ToStringEx((int)rCode);
                            return JsonHelp.ToString(rRet);
                        }

                        Log.WriteDebug(typeof(BLUserInfo), "第八步：返回key之前");
                        // The returned key is derived from softid, operator id and branch number
                        // in that argument order.
                        string sKey = HashEncode.GetKey(rRet.softid.ToString(), rRet.operid, rRet.sBranch_no);
                        Log.WriteDebug(typeof(BLUserInfo), "第九步：返回key");

                        rRet.sKey = sKey;
                        // The server's current time from DateTimeEx.GetNowLongDate travels with
                        // the key.
                        rRet.dSerTime = DateTimeEx.GetNowLongDate;
                        // ErrorCode1000 is the code for a successful login; it is set only on this
                        // path.
                        rCode = ErrorCode.ErrorCode1000;
                        rRet.sErrCode = Utils.ToStringEx((int)rCode);
                        rRet.bResult = true;
                        rRet.errMsg = "登录成功";
                    }
                    else
                    {
                        // Unknown user and wrong password share code 1005, but each has its own
                        // errMsg text.
                        rRet.errMsg = "用户名或密码错误";
                        rRet.sErrCode = Utils.ToStringEx((int)ErrorCode.ErrorCode1005);
                    }
                }

            }
            catch (Exception ex)
            {
                // Keeps a code already set by an earlier step (1001 or 1002). Only for any other
                // exception does it fall back to ErrorCode1004. bResult and errMsg keep whatever
                // values they had when the exception was thrown.
                if (string.IsNullOrEmpty(rRet.sErrCode))
                {
                    rCode = ErrorCode.ErrorCode1004;
                    rRet.sErrCode = Utils.ToStringEx((int)rCode);
                }

                Log.WriteLog(typeof(BLUserInfo), ex);
            }
            finally
            {
                Log.WriteDebug(typeof(BLUserInfo), "登录结束=====================");
                // Runs on every path that reaches it, including the exception path, so sRet holds
                // the serialized rRet when control reaches the return below.
                sRet = JsonHelp.ToString(rRet);
            }
            return sRet;
        }

        /// <summary>
        /// 获取机号绑定终端列表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public static string GetJhLst(RequestParam param)
        {
            // ChkRequestData checks Json, Md5 and key together. On success its oResult holds JSON
            // text, which is parsed as sys_jhParam and queried through BizSysJh.GetPageLst. The
            // list comes back serialized as a JSON string inside oResult, so it is nested inside
            // the outer serialized result.
            BizResult rRet = new BizResult();
            rRet.bResult = false;
            rRet.errMsg = "获取失败";
            string sRet;
            try
            {
                //1-验证参数
                BizResult cRet = BLUitil.ChkRequestData(param.Json, param.Md5, param.key);
                if (cRet.bResult)
                {
                    //2-解析参数
                    BizSysJh bModel = new BizSysJh();

                    string jsonm = Utils.ToStringEx(cRet.oResult);
                    Log.WriteDebug(typeof(BLUserInfo), "第1步：jhparam = " + jsonm);
                    var modelJh = JsonHelp.ToObject<sys_jhParam>(jsonm);
                    // Overwrites whatever iPageSize the client sent with -1 before the query runs.
                    modelJh.iPageSize = -1;
                    Log.WriteDebug(typeof(BLUserInfo), "第2步：jhparam返回sys_jhParam");
                    //3-业务处理
                    var rModel = bModel.GetPageLst(modelJh); ;
                    Log.WriteDebug(typeof(BLUserInfo), "第3步：GetPageLst 返回 sRet");
                    //4-业务结果
                    if (rModel != null && rModel.LstResult != null && rModel.LstResult.Count > 0)
                    {
                        rRet.oResult = JsonHelp.ToString(rModel.LstResult);
                        rRet.bResult = true;
                        rRet.errMsg = "获取成功";
                    }
                    else
                    {
                        rRet.bResult = true;
                        rRet.errMsg = "获取成功,暂无数据";
                    }
                }
                else
                {
                    // On a validation failure, ChkRequestData's message and code are passed
                    // through unchanged.
                    rRet.errMsg = cRet.errMsg;
                    rRet.sErrCode = cRet.sErrCode;
                }
            }
            catch (Exception ex)
            {
                // Any exception leaves bResult false and errMsg at its default, and adds
                // ErrorCode4004.
                Log.WriteLog(typeof(BLUserInfo), ex);
                rRet.sErrCode = Utils.ToStringEx((int)ErrorCode.ErrorCode4004);
            }

            sRet = JsonHelp.ToString(rRet);
            return sRet;
        }

        /// <summary>
        /// 保存机号绑定的终端编号
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public static string SaveJh(RequestParam param)
        {
            // Saving is a two-step check-then-write. BizSysJh.GetJhState is asked first, and
            // Update runs only when it does not report '1'.
            BizResult rRet = new BizResult();
            rRet.bResult = false;
            rRet.errMsg = "获取失败";
            string sRet;
            try
            {
                //1-验证参数
                BizResult cRet = BLUitil.ChkRequestData(param.Json, param.Md5, param.key);
                if (cRet.bResult)
                {
                    //2-解析参数
                    BizSysJh bModel = new BizSysJh();

                    string jsonm = Utils.ToStringEx(cRet.oResult);
                    Log.WriteDebug(typeof(BLUserInfo), "第1步：jhparam = " + jsonm);
                    var modelJh = JsonHelp.ToObject<sys_jhParam>(jsonm);
                    Log.WriteDebug(typeof(BLUserInfo), "第2步：jhparam返回sys_jhParam");
                    //3-业务逻辑

                    //获取机号绑定终端
                    BizResult ret = bModel.GetJhState(modelJh);
                    Log.WriteDebug(typeof(BLUserInfo), "第3步：GetPageLst 返回 result");
                    // An oResult of '1' from GetJhState means jh_no is already bound, and the
                    // request is refused without writing. Any other value, a null ret or a null
                    // oResult falls through to Update.
                    if (ret != null && ret.oResult != null && ret.oResult.ToString() == "1")
                    {
                        rRet.bResult = false;
                        rRet.errMsg = string.Format("机号[{0}]已经被绑定，重选择新的机号绑定", modelJh.jh_no);
                    }
                    else
                    {
                        // rRet is replaced by Update's own BizResult, so its sErrCode comes from
                        // the business layer. On success, oResult is overwritten with the
                        // submitted jh_terminal.
                        rRet = bModel.Update(modelJh);
                        Log.WriteDebug(typeof(BLUserInfo), "第4步：Update 返回 rRet");
                        if (rRet.bResult)
                        {
                            rRet.errMsg = "获取成功";
                            rRet.oResult = modelJh.jh_terminal;
                        }
                        else
                            rRet.errMsg = "获取绑定失败";
                    }
                }
                else
                {
                    rRet.errMsg = cRet.errMsg;
                    rRet.sErrCode = cRet.sErrCode;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLUitil), ex);
                // On an exception, any result already returned by Update keeps its bResult and
                // errMsg, and only the code becomes 4004.
                rRet.sErrCode = Utils.ToStringEx((int)ErrorCode.ErrorCode4004);
            }

            sRet = JsonHelp.ToString(rRet);
            return sRet;
        }

        /// <summary>
        /// 获取机号绑定的终端编号
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public static string GetJhTerminal(RequestParam param)
        {
            // Verifies a terminal against the one stored for softid, branch_no and jh_no. bResult
            // is true only when the submitted jh_terminal equals the stored value exactly.
            BizResult rRet = new BizResult();
            rRet.bResult = false;
            rRet.errMsg = "验证失败";
            string sRet;
            try
            {
                //1-验证参数
                BizResult cRet = BLUitil.ChkRequestData(param.Json, param.Md5, param.key);
                // When ChkRequestData fails, this handler keeps errMsg 验证失败 and copies no error
                // code, unlike the other handlers in this class.
                if (cRet.bResult)
                {
                    //2-解析参数
                    BizSysJh bModel = new BizSysJh();

                    string jsonm = Utils.ToStringEx(cRet.oResult);
                    Log.WriteDebug(typeof(BLUserInfo), "第1步：jhparam = " + jsonm);
                    var modelJh = JsonHelp.ToObject<sys_jhParam>(jsonm);
                    Log.WriteDebug(typeof(BLUserInfo), "第2步：jhparam返回sys_jhParam");
                    //3-业务逻辑

                    //获取机号绑定终端

                    BizResult ret = bModel.GetJhTerminal(modelJh.softid, modelJh.branch_no, modelJh.jh_no);
                    // When the lookup reports failure, rRet keeps its defaults (false, 验证失败),
                    // which look the same as a mismatch. A null ret throws here and ends with
                    // ErrorCode4004.
                    if (ret.bResult)
                    {
                        string sTerminal = Utils.ToStringEx(ret.oResult);
                        // Case-sensitive ordinal comparison. For example, a stored 'T01' and a
                        // submitted 't01' do not match.
                        if (modelJh.jh_terminal == sTerminal)
                        {
                            rRet.bResult = true;
                            rRet.errMsg = "验证成功";
                        }
                        else
                        {
                            rRet.bResult = false;
                            rRet.errMsg = "验证失败";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLUserInfo), ex);
                rRet.sErrCode = Utils.ToStringEx((int)ErrorCode.ErrorCode4004);
            }

            sRet = JsonHelp.ToString(rRet);
            return sRet;
        }

        /// <summary>
        /// 保存机号绑定的终端编号
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public static string UpdateBindJh(RequestParam param)
        {
            // Changes a binding through BizSysJh.UpdateBindJh. It does not ask GetJhState first,
            // as SaveJh does. On success, the submitted jh_terminal is echoed in oResult.
            BizResult rRet = new BizResult();
            rRet.bResult = false;
            rRet.errMsg = "获取失败";
            string sRet;
            try
            {
                //1-验证参数
                BizResult cRet = BLUitil.ChkRequestData(param.Json, param.Md5, param.key);
                if (cRet.bResult)
                {
                    //2-解析参数
                    BizSysJh bModel = new BizSysJh();

                    string jsonm = Utils.ToStringEx(cRet.oResult);
                    Log.WriteDebug(typeof(BLUserInfo), "第1步：jhparam = " + jsonm);
                    var modelJh = JsonHelp.ToObject<sys_jhParam>(jsonm);

                    rRet = bModel.UpdateBindJh(modelJh);
                    Log.WriteDebug(typeof(BLUserInfo), "第4步：Update 返回 rRet");
                    // bResult comes straight from the business layer; only errMsg and oResult are
                    // set here.
                    if (rRet.bResult)
                    {
                        rRet.errMsg = "修改绑定机号成功";
                        rRet.oResult = modelJh.jh_terminal;
                    }
                    else
                        rRet.errMsg = "修改绑定机号失败";
                }
                else
                {
                    rRet.errMsg = cRet.errMsg;
                    rRet.sErrCode = cRet.sErrCode;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLUitil), ex);
                rRet.sErrCode = Utils.ToStringEx((int)ErrorCode.ErrorCode4004);
            }

            sRet = JsonHelp.ToString(rRet);
            return sRet;
        }

        public static string GetBranchPosNum(RequestParam param)
        {
            // Returns the POS count for a branch as a serialized Result whose oResult defaults to
            // 0. The request must name a non-blank branch_no. The count comes from
            // GetBranchPosQty, whose Result replaces rRet entirely, including its message and
            // code.
            sys_t_branch_infos_numResult fResult = new sys_t_branch_infos_numResult();
            Result rRet = new Result();
            rRet.bResult = false;
            rRet.oResult = 0;
            rRet.errMsg = "获取失败";
            string sRet;
            try
            {
                //1-验证参数
                BizResult cRet = BLUitil.ChkRequestData(param.Json, param.Md5, param.key);
                if (cRet.bResult)
                {
                    //2-解析参数
                    BizSysJh bModel = new BizSysJh();

                    string jsonm = Utils.ToStringEx(cRet.oResult);
                    Log.WriteDebug(typeof(BLUserInfo), "第1步：jhparam = " + jsonm);
                    var modelJh = JsonHelp.ToObject<sys_jhParam>(jsonm);

                    //3.验证网点数是否符合
                    if (string.IsNullOrWhiteSpace(modelJh.branch_no))
                    {
                        rRet.errMsg = "企业或机构不能为空";
                        return JsonHelp.ToString(rRet);
                    }
                    rRet = BLUserInfo.GetBranchPosQty(modelJh);
                }
                else
                {
                    rRet.errMsg = cRet.errMsg;
                    rRet.sErrCode = cRet.sErrCode;
                }
            }
            catch (System.Net.WebException wex)
            {
                // Uses the same mapping as GetBranchPosQty: a WebException gives 6003 and
                // 无法连接验证服务器, and any other exception gives 6004.
                rRet.errMsg = "无法连接验证服务器!!";
                rRet.sErrCode = Utils.ToStringEx(6003);
                Log.WriteLog(typeof(BLUserInfo), wex);
            }
            catch (Exception ex)
            {
                rRet.errMsg = "连接验证服务器异常!!";
                rRet.sErrCode = Utils.ToStringEx(6004);
                Log.WriteLog(typeof(BLUserInfo), ex);
            }
            sRet = JsonHelp.ToString(rRet);
            return sRet;
        }

        public static Result GetBranchPosQty(sys_jhParam jhparam)
        {
            // Makes two round trips to the licence server. GetToken supplies a token and an
            // itemId, then a POST with action server/getbranchinfoposnum returns the branch
            // record. oResult stays 0 on every failure path, including a null reply, which throws
            // and is mapped to 6004.
            var txtBranch = new Result()
            {
                bResult = false,
                oResult = 0,
                errMsg = "获取失败"
            };

            try
            {
                //1.获取服务器token
                var rsltk = GetToken(Utils.ToStringEx(jhparam.softid), "0");
                // A failed token request returns at once with the token's error message and no
                // sErrCode.
                if (!rsltk.bResult)
                {
                    txtBranch.errMsg = rsltk.errMsg;
                    return txtBranch;
                }

                System.Net.WebClient wc = new System.Net.WebClient();
                // All parameters travel in the query string, and the POST body is an empty byte
                // array.
                wc.QueryString.Add("softId", Utils.ToStringEx(jhparam.softid));
                wc.QueryString.Add("action", "server/getbranchinfoposnum");
                wc.QueryString.Add("sKey", Utils.ToStringEx(rsltk.oResult));
                wc.QueryString.Add("branchNo", jhparam.branch_no);
                wc.QueryString.Add("itemId", rsltk.itemId);
                wc.QueryString.Add("md5", HashEncode.DePwd(Utils.ToStringEx(jhparam.softid) + "server/getbranchinfoposnum" + jhparam.branch_no + Utils.ToStringEx(rsltk.oResult) + rsltk.itemId));
                //发送数据
                string htmlGbk = Encoding.UTF8.GetString(wc.UploadData(new Uri(BLUserInfo.GetCloudSrv), "POST", Encoding.UTF8.GetBytes("")));
                var rnum = JsonHelp.ToObject<sys_t_branch_infos_numResult>(htmlGbk);
                Log.WriteDebug(typeof(BLUserInfo), "第2步：站点 返回 rRet");
                if (rnum.bResult)
                {
                    txtBranch.errMsg = "获取机构授权信息成功";
                    txtBranch.bResult = true;
                    // A successful reply without branchInfo yields a count of 0 rather than an
                    // error.
                    txtBranch.oResult = (rnum.branchInfo == null ? 0 : rnum.branchInfo.pos_num);
                }
                else
                    txtBranch.errMsg = "获取机构授权信息失败";
            }
            catch (System.Net.WebException wex)
            {
                txtBranch.errMsg = "无法连接验证服务器!!";
                txtBranch.sErrCode = Utils.ToStringEx(6003);
                Log.WriteLog(typeof(BLUserInfo), wex);
            }
            catch (Exception ex)
            {
                txtBranch.errMsg = "连接验证服务器异常!!";
                txtBranch.sErrCode = Utils.ToStringEx(6004);
                Log.WriteLog(typeof(BLUserInfo), ex);
            }
            return txtBranch;
        }

        /// <summary>
        /// Fixed licence key. GetToken sends it as sKey and also appends it last in the signature
        /// string.
        /// </summary>
        public static string GetSKey()
        {
            return "YOUR_LICENCE_SKEY";
        }

        /// <summary>
        /// Asks the licence server for a token for softId; isfast is forwarded as given and is part
        /// of the signature. On success, the parsed GettokenResult replaces rRet entirely, so
        /// bResult, errMsg, oResult (the token GetBranchPosQty sends as sKey) and itemId all come
        /// from the reply.
        /// </summary>
        public static GettokenResult GetToken(string softId, string isfast)
        {
            GettokenResult rRet = new GettokenResult();
            //授权返回结果初始化
            rRet.bResult = false;
            try
            {
                //授权的返回结果
                string htmlGbk = string.Empty;
                //实例化一个新的 WebClient
                System.Net.WebClient DownloadString = new System.Net.WebClient();
                //签名:softId,action,sKey,md5
                DownloadString.QueryString.Add("softId", softId);
                DownloadString.QueryString.Add("isfast", isfast);
                DownloadString.QueryString.Add("action", "server/getToken");
                DownloadString.QueryString.Add("sKey", GetSKey());
                // The signature input is softId + 'server/getToken' + isfast + sKey. For example,
                // softId 12 and isfast 0 give '12server/getToken0' followed by the key.
                DownloadString.QueryString.Add("md5", HashEncode.DePwd(Utils.ToStringEx(softId) + "server/getToken" + isfast + GetSKey()));

                //发送数据
                htmlGbk = Encoding.UTF8.GetString(DownloadString.UploadData(new Uri(GetCloudSrv), "POST", Encoding.UTF8.GetBytes("")));
                // If the request or the parsing throws, rRet keeps bResult false and only errMsg
                // is set, with no error code.
                rRet = JsonHelp.ToObject<GettokenResult>(htmlGbk);
            }
            catch (System.Net.WebException wex)
            {
                rRet.errMsg = "无法连接验证服务器";
                Log.WriteLog(typeof(BLUserInfo), wex);
            }
            catch (Exception ex)
            {
                rRet.errMsg = "连接验证服务器异常";
                Log.WriteLog(typeof(BLUserInfo), ex);
            }
            return rRet;
        }

        /// <summary>
        /// 远程连接云服务器
        /// </summary>
        public static string GetCloudSrv
        {
            get
            {
                // The setting is read on every access. ConfigurationManager returns null when
                // licenceSrv is absent, and callers pass the value straight to new Uri.
                return System.Configuration.ConfigurationManager.AppSettings["licenceSrv"];
            }
        }

        /// <summary>
        /// 获取入库验收单
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public static string GetPiMaster(RequestParam param)
        {
            // Follows the same validate, parse, query, serialize steps as GetJhLst, with
            // pi_masterParam and RuKuYanShouDan.GetMaster. iPageSize is forced to -1, and an empty
            // result still reports success with no oResult.
            BizResult rRet = new BizResult();
            rRet.bResult = false;
            rRet.errMsg = "获取失败";
            string sRet;
            try
            {
                //1-验证参数
                BizResult cRet = BLUitil.ChkRequestData(param.Json, param.Md5, param.key);
                if (cRet.bResult)
                {
                    //2-解析参数
                    RuKuYanShouDan bModel = new RuKuYanShouDan();

                    string jsonm = Utils.ToStringEx(cRet.oResult);
                    Log.WriteDebug(typeof(BLUserInfo), "第1步：pmparam = " + jsonm);
                    var modelJh = JsonHelp.ToObject<pi_masterParam>(jsonm);
                    modelJh.iPageSize = -1;
                    Log.WriteDebug(typeof(BLUserInfo), "第2步：param返回pi_masterParam");
                    //3-业务处理
                    var rModel = bModel.GetMaster(modelJh); ;
                    Log.WriteDebug(typeof(BLUserInfo), "第3步：GetPageLst 返回 sRet");
                    //4-业务结果
                    if (rModel != null && rModel.LstResult != null && rModel.LstResult.Count > 0)
                    {
                        rRet.oResult = JsonHelp.ToString(rModel.LstResult);
                        rRet.bResult = true;
                        rRet.errMsg = "获取成功";
                    }
                    else
                    {
                        rRet.bResult = true;
                        rRet.errMsg = "获取成功,暂无数据";
                    }
                }
                else
                {
                    rRet.errMsg = cRet.errMsg;
                    rRet.sErrCode = cRet.sErrCode;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLUserInfo), ex);
                rRet.sErrCode = Utils.ToStringEx((int)ErrorCode.ErrorCode4004);
            }

            sRet = JsonHelp.ToString(rRet);
            return sRet;
        }

        /// <summary>
        /// 入库验收单明细
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public static string GetPiDetail(RequestParam param)
        {
            // Same flow as GetPiMaster, but it parses pi_detailParam and calls
            // RuKuYanShouDan.GetDetail.
            BizResult rRet = new BizResult();
            rRet.bResult = false;
            rRet.errMsg = "获取失败";
            string sRet;
            try
            {
                //1-验证参数
                BizResult cRet = BLUitil.ChkRequestData(param.Json, param.Md5, param.key);
                if (cRet.bResult)
                {
                    //2-解析参数
                    RuKuYanShouDan bModel = new RuKuYanShouDan();

                    string jsonm = Utils.ToStringEx(cRet.oResult);
                    Log.WriteDebug(typeof(BLUserInfo), "第1步：pdparam = " + jsonm);
                    var modelJh = JsonHelp.ToObject<pi_detailParam>(jsonm);
                    modelJh.iPageSize = -1;
                    Log.WriteDebug(typeof(BLUserInfo), "第2步：param返回pi_masterParam");
                    //3-业务处理
                    var rModel = bModel.GetDetail(modelJh); ;
                    Log.WriteDebug(typeof(BLUserInfo), "第3步：GetPageLst 返回 sRet");
                    //4-业务结果
                    if (rModel != null && rModel.LstResult != null && rModel.LstResult.Count > 0)
                    {
                        rRet.oResult = JsonHelp.ToString(rModel.LstResult);
                        rRet.bResult = true;
                        rRet.errMsg = "获取成功";
                    }
                    else
                    {
                        rRet.bResult = true;
                        rRet.errMsg = "获取成功,暂无数据";
                    }
                }
                else
                {
                    rRet.errMsg = cRet.errMsg;
                    rRet.sErrCode = cRet.sErrCode;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLUserInfo), ex);
                rRet.sErrCode = Utils.ToStringEx((int)ErrorCode.ErrorCode4004);
            }

            sRet = JsonHelp.ToString(rRet);
            return sRet;
        }

        /// <summary>
        /// 保存入库验收单
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public static string SavePi(RequestParam param)
        {
            // Saves through RuKuYanShouDan.SavePi. The SaveReturnResult maps onto BizResult:
            // boolReturn becomes bResult, message becomes errMsg and message2 becomes sErrCode, so
            // the code field carries whatever message2 holds.
            BizResult rRet = new BizResult();
            rRet.bResult = false;
            rRet.errMsg = "获取失败";
            string sRet;
            try
            {
                //1-验证参数
                BizResult cRet = BLUitil.ChkRequestData(param.Json, param.Md5, param.key);
                if (cRet.bResult)
                {
                    //2-解析参数
                    RuKuYanShouDan bModel = new RuKuYanShouDan();

                    string jsonm = Utils.ToStringEx(cRet.oResult);
                    Log.WriteDebug(typeof(BLUserInfo), "第1步：pmparam = " + jsonm);
                    var modelJh = JsonHelp.ToObject<pi_masterParam>(jsonm);
                    modelJh.iPageSize = -1;
                    Log.WriteDebug(typeof(BLUserInfo), "第2步：param返回pi_masterParam");
                    //3-业务处理
                    SaveReturnResult rstModel = bModel.SavePi(modelJh); ;
                    // Both branches copy the same two fields; they differ only in the bResult
                    // value.
                    if (rstModel.boolReturn)
                    {
                        rRet.bResult = true;
                        rRet.errMsg = rstModel.message;
                        rRet.sErrCode = rstModel.message2;
                    }
                    else
                    {
                        rRet.bResult = false;
                        rRet.errMsg = rstModel.message;
                        rRet.sErrCode = rstModel.message2;
                    }
                }
                else
                {
                    // On a validation failure only errMsg is copied here, and sErrCode from
                    // ChkRequestData is not passed on.
                    rRet.errMsg = cRet.errMsg;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLUserInfo), ex);
                rRet.sErrCode = Utils.ToStringEx((int)ErrorCode.ErrorCode4004);
            }

            sRet = JsonHelp.ToString(rRet);
            return sRet;
        }

        /// <summary>
        /// 获取采购订货单
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public static string GetPoMaster(RequestParam param)
        {
            // Same flow as GetPiMaster, but it parses po_masterParam and queries
            // CaiGouDingHuoDan.GetMaster.
            BizResult rRet = new BizResult();
            rRet.bResult = false;
            rRet.errMsg = "获取失败";
            string sRet;
            try
            {
                //1-验证参数
                BizResult cRet = BLUitil.ChkRequestData(param.Json, param.Md5, param.key);
                if (cRet.bResult)
                {
                    //2-解析参数
                    CaiGouDingHuoDan bModel = new CaiGouDingHuoDan();

                    string jsonm = Utils.ToStringEx(cRet.oResult);
                    Log.WriteDebug(typeof(BLUserInfo), "第1步：pmparam = " + jsonm);
                    var modelJh = JsonHelp.ToObject<po_masterParam>(jsonm);
                    modelJh.iPageSize = -1;
                    Log.WriteDebug(typeof(BLUserInfo), "第2步：param返回po_masterParam");
                    //3-业务处理
                    var rModel = bModel.GetMaster(modelJh); ;
                    Log.WriteDebug(typeof(BLUserInfo), "第3步：GetPageLst 返回 sRet");
                    //4-业务结果
                    if (rModel != null && rModel.LstResult != null && rModel.LstResult.Count > 0)
                    {
                        rRet.oResult = JsonHelp.ToString(rModel.LstResult);
                        rRet.bResult = true;
                        rRet.errMsg = "获取成功";
                    }
                    else
                    {
                        rRet.bResult = true;
                        rRet.errMsg = "获取成功,暂无数据";
                    }
                }
                else
                {
                    rRet.errMsg = cRet.errMsg;
                    rRet.sErrCode = cRet.sErrCode;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLUserInfo), ex);
                rRet.sErrCode = Utils.ToStringEx((int)ErrorCode.ErrorCode4004);
            }

            sRet = JsonHelp.ToString(rRet);
            return sRet;
        }

        /// <summary>
        /// 采购订货单明细
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public static string GetPoDetail(RequestParam param)
        {
            // Same flow as GetPoMaster, but it parses po_detailParam and calls
            // CaiGouDingHuoDan.GetDetail. An empty list is still reported as success.
            BizResult rRet = new BizResult();
            rRet.bResult = false;
            rRet.errMsg = "获取失败";
            string sRet;
            try
            {
                //1-验证参数
                BizResult cRet = BLUitil.ChkRequestData(param.Json, param.Md5, param.key);
                if (cRet.bResult)
                {
                    //2-解析参数
                    CaiGouDingHuoDan bModel = new CaiGouDingHuoDan();

                    string jsonm = Utils.ToStringEx(cRet.oResult);
                    Log.WriteDebug(typeof(BLUserInfo), "第1步：pdparam = " + jsonm);
                    var modelJh = JsonHelp.ToObject<po_detailParam>(jsonm);
                    modelJh.iPageSize = -1;
                    Log.WriteDebug(typeof(BLUserInfo), "第2步：param返回po_masterParam");
                    //3-业务处理
                    var rModel = bModel.GetDetail(modelJh); ;
                    Log.WriteDebug(typeof(BLUserInfo), "第3步：GetPageLst 返回 sRet");
                    //4-业务结果
                    if (rModel != null && rModel.LstResult != null && rModel.LstResult.Count > 0)
                    {
                        rRet.oResult = JsonHelp.ToString(rModel.LstResult);
                        rRet.bResult = true;
                        rRet.errMsg = "获取成功";
                    }
                    else
                    {
                        rRet.bResult = true;
                        rRet.errMsg = "获取成功,暂无数据";
                    }
                }
                else
                {
                    rRet.errMsg = cRet.errMsg;
                    rRet.sErrCode = cRet.sErrCode;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLUserInfo), ex);
                rRet.sErrCode = Utils.ToStringEx((int)ErrorCode.ErrorCode4004);
            }

            sRet = JsonHelp.ToString(rRet);
            return sRet;
        }

        /// <summary>
        /// 保存采购订货单
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public static string SavePo(RequestParam param)
        {
            // Saves through CaiGouDingHuoDan.SavePo with the same SaveReturnResult-to-BizResult
            // mapping as SavePi, message2 included as sErrCode.
            BizResult rRet = new BizResult();
            rRet.bResult = false;
            rRet.errMsg = "获取失败";
            string sRet;
            try
            {
                //1-验证参数
                BizResult cRet = BLUitil.ChkRequestData(param.Json, param.Md5, param.key);
                if (cRet.bResult)
                {
                    //2-解析参数
                    CaiGouDingHuoDan bModel = new CaiGouDingHuoDan();

                    string jsonm = Utils.ToStringEx(cRet.oResult);
                    Log.WriteDebug(typeof(BLUserInfo), "第1步：pmparam = " + jsonm);
                    var modelJh = JsonHelp.ToObject<po_masterParam>(jsonm);
                    modelJh.iPageSize = -1;
                    Log.WriteDebug(typeof(BLUserInfo), "第2步：param返回po_masterParam");
                    //3-业务处理
                    SaveReturnResult rstModel = bModel.SavePo(modelJh); ;
                    if (rstModel.boolReturn)
                    {
                        rRet.bResult = true;
                        rRet.errMsg = rstModel.message;
                        rRet.sErrCode = rstModel.message2;
                    }
                    else
                    {
                        rRet.bResult = false;
                        rRet.errMsg = rstModel.message;
                        rRet.sErrCode = rstModel.message2;
                    }
                }
                else
                {
                    // As in SavePi, only the validation message is passed on, without its error
                    // code.
                    rRet.errMsg = cRet.errMsg;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLUserInfo), ex);
                rRet.sErrCode = Utils.ToStringEx((int)ErrorCode.ErrorCode4004);
            }

            sRet = JsonHelp.ToString(rRet);
            return sRet;
        }
    }
}
