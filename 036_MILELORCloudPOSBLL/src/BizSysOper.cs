/*
 * Handles operator sign-in and the per-machine Jh value for the POS client. Login sends
 * credentials to the server through LoginSvr when SysPara.Net is set, and otherwise to LocalLogin
 * against the local database. The online path then rejects any account whose tradeVer does not
 * match the running SysPara.Trade, and a successful server login stores branch details through
 * BizSysParam.SaveValue. Server calls share one pattern: serialize a model to JSON, encrypt it
 * with IOEDString.Request under an eight-character key, take the MD5 of the ciphertext and send
 * both through PosProxy.NetRequest. The Jh value is kept in a per-user registry key and mirrored
 * into a Config.ini file, and GetRegJhTerminal moves it from an older value name without the
 * branch number to a newer name that includes it.
 */
using System;
using System.Text;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Utility;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Data;
using System.Net.NetworkInformation;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Converters;
using System.IO;

namespace MILELOR.Cloud.POS.BLL
{
    /// <summary>
    /// Instance members work through dalSysOper and the instance fields. The registry, file and
    /// lookup helpers are static and read SysPara for softid, BranchNo, Trade, Jh and Key, so
    /// SysPara must be filled in before they are called.
    /// </summary>
    public class BizSysOper
    {
        /// <summary>
        /// Data-access object used by the instance methods for login and salesperson queries; the
        /// static methods call DalSysOper's static members instead.
        /// </summary>
        DalSysOper dalSysOper = new DalSysOper();
        string branchNo = string.Empty;
        /// <summary>
        /// 收钱吧登录地址
        /// </summary>
        string sqbLoginUrl = "http://203.0.113.10:8057/ShouQianBaNotice.ashx?";
        /// <summary>
        /// Subkey under HKEY_CURRENT_USER that every registry helper below opens; AddRegItem and
        /// AddRegInfo create it when isRegInfo reports it missing.
        /// </summary>
        private static string keyName = "Software\\EvteBex\\Cloudpos";

        /// <summary>
        /// Chooses the online or offline path from SysPara.Net. On both paths the password is
        /// passed through DePwd exactly once before it is used: here for the online path, and
        /// inside LocalLogin for the offline one. Callers should therefore hand in the password in
        /// the same form either way.
        /// </summary>
        public LoginUserResult Login(UserInfo userInfo)
        {
            LoginUserResult res = new LoginUserResult();
            // Online, the server decides the result; offline, only the local operator table is
            // consulted.
            if (SysPara.Net)
            {
                // DePwd's result is written back into the caller's UserInfo, so the object holds
                // the converted password after Login returns.
                userInfo.sUserPwd = MILELOR.Utility.HashEncode.DePwd(userInfo.sUserPwd);
                res = LoginSvr(userInfo);
                // The edition checks and the agent update run only when the server accepted the
                // credentials.
                if (res.bResult)
                {
                    // Each check pairs one SysPara.Trade value with the tradeVer the server must
                    // report for it. For example, a lyClothing build needs tradeVer "3", and any
                    // other code turns the server's success into a failure. SysPara.Trade has one
                    // value, so at most one check can fire, and editions not listed pass
                    // unchanged. The agent record is updated only if the login is still successful
                    // after these checks.
                    if (res.tradeVer != "1" && SysPara.Trade == PosTrade.lyRetail)
                    {
                        res.bResult = false;
                        res.errMsg = "用户注册不是零售版本账号！";
                    }
                    if (res.tradeVer != "2" && SysPara.Trade == PosTrade.lyCatering)
                    {
                        res.bResult = false;
                        res.errMsg = "用户注册不是快餐版本账号！";
                    }
                    if (res.tradeVer != "3" && SysPara.Trade == PosTrade.lyClothing)
                    {
                        res.bResult = false;
                        res.errMsg = "用户注册不是服装版本账号！";
                    }
                    if (res.tradeVer != "11" && SysPara.Trade == PosTrade.lyAgriculturalMeans)
                    {
                        res.bResult = false;
                        res.errMsg = "用户注册不是农资版本账号！";                    
                    }
                    if (res.tradeVer != "20" && SysPara.Trade == PosTrade.swolScale)
                    {
                        res.bResult = false;
                        res.errMsg = "用户注册不是水秤版本账号！";
                    }
                    //如果登录成功，则维护代理商
                    if (res.bResult)
                        BizSystem.InsertOrUpdateAgent(res.softid, res.agent_id, res.agent_name, res.mobile);
                }
            }
            else
            {
                // LocalLogin does not fill sKey. When SysPara.VipNet is on, the key is therefore
                // requested from the server through GetKey, even though SysPara.Net is off.
                res = LocalLogin(userInfo);
                //离线登录时获取秘钥
                if (SysPara.VipNet)
                {
                    res.sKey = GetKey(userInfo);
                }
            }
            return res;
        }

        /// <summary>
        /// Starts from a failed result with a generic message, so an exception, which is only
        /// logged, still yields a failure. The server's oResult holds its own JSON LoginUserResult.
        /// That object replaces userRes only when it reports success and carries BranchInfo.
        /// </summary>
        public LoginUserResult LoginSvr(UserInfo userInfo)
        {
            LoginUserResult userRes = new LoginUserResult();
            userRes.bResult = false;
            userRes.errMsg = "登录失败";
            try
            {
                // The UserInfo, with the password already passed through DePwd by Login, is
                // serialized as the plaintext of the request.
                string json = JsonHelp.ToString<UserInfo>(userInfo);

                // Login encrypts with a fixed literal key and passes an empty key to NetRequest.
                // The calls made after login use the first eight characters of SysPara.Key
                // instead. The MD5 is taken over the encrypted string, not the plain JSON.
                string strReqData = IOEDString.Request(json, "XXXXXXXX");
                string md5 = HashEncode.GetMD5(strReqData);
                Result res = new Result();
                if (SysPara.Trade == PosTrade.swolScale)
                {
                    // The swolScale edition logs in through Condition.scale_login; every other
                    // edition uses Condition.UserLogin with the same payload.
                    res = PosProxy.NetRequest(Condition.scale_login, strReqData, md5, "");
                }
                else
                {
                    res = PosProxy.NetRequest(Condition.UserLogin, strReqData, md5, "");
                }
                if (!res.bResult)
                {
                    // Transport or server-level failure: the message and code are copied so the
                    // caller sees the server's reason instead of the default text.
                    userRes.errMsg = res.errMsg;
                    userRes.sErrCode = res.sErrCode;
                }
                else
                {
                    // oResult holds a nested JSON document; ToStringEx turns it into text before
                    // it is parsed as LoginUserResult.
                    LoginUserResult res1 = JsonHelp.ToObject<LoginUserResult>(res.oResult.ToStringEx());
                    if (res1 != null && res1.bResult && res1.BranchInfo != null)//用户名密码正确，门店正常
                    {
                        //网络登录成功保存门店信息至本地
                        BizSysParam.SaveValue(new Sys_systemParam() { is_disp = "1", softid = res1.softid, sys_value = res1.softName, sys_id = SysParamID.agent_name.ToStringEx() });//代理商
                        // Together with the line above, these calls store the agent name, branch
                        // name, branch edition, branch end date and server time as displayed
                        // system parameters keyed by the returned softid. The end date is read
                        // through .Value and formatted as yyyy-MM-dd.
                        BizSysParam.SaveValue(new Sys_systemParam() { is_disp = "1", softid = res1.softid, sys_value = res1.BranchInfo.branch_name, sys_id = SysParamID.branchName.ToStringEx() });//门店名称
                        BizSysParam.SaveValue(new Sys_systemParam() { is_disp = "1", softid = res1.softid, sys_value = res1.BranchInfo.branch_ver, sys_id = SysParamID.branchVipTrade.ToStringEx() });//门店行业版本
                        BizSysParam.SaveValue(new Sys_systemParam() { is_disp = "1", softid = res1.softid, sys_value = res1.BranchInfo.branch_end.Value.ToString("yyyy-MM-dd"), sys_id = SysParamID.branch_end_Date.ToStringEx() });//门店到期日
                        BizSysParam.SaveValue(new Sys_systemParam() { is_disp = "1", softid = res1.softid, sys_value = res1.dSerTime, sys_id = SysParamID.dSerTime.ToStringEx() });//服务器时间
                        // Only at this point does userRes become the server's object, including
                        // the tradeVer, softid, agent_id, agent_name and mobile fields that Login
                        // reads next.
                        userRes = res1;
                    }
                    else
                    {
                        userRes.errMsg = res1.errMsg;
                        userRes.sErrCode = res1.sErrCode;
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, so the caller receives the initial 登录失败
                // result.
                Log.WriteLog(typeof(BizSysOper), ex);
            }
            return userRes;
        }

        /// <summary>
        /// Sends the same encrypted login payload as LoginSvr, but to Condition.GetUserKey. It
        /// returns only sKey, and only from a successful reply that includes BranchInfo. A failure
        /// or exception gives an empty string, and no system parameters are written.
        /// </summary>
        public string GetKey(UserInfo userInfo)
        {
            string result = string.Empty;
            try
            {
                string json = JsonHelp.ToString<UserInfo>(userInfo);

                string strReqData = IOEDString.Request(json, "XXXXXXXX");
                string md5 = HashEncode.GetMD5(strReqData);
                Result res = PosProxy.NetRequest(Condition.GetUserKey, strReqData, md5, "");
                if (res.bResult)
                {
                    LoginUserResult res1 = JsonHelp.ToObject<LoginUserResult>(res.oResult.ToStringEx());
                    // This is the same acceptance test as LoginSvr, so a reply without BranchInfo
                    // yields no key even when bResult is true.
                    if (res1 != null && res1.bResult && res1.BranchInfo != null)//用户名密码正确，门店正常
                    {
                        result = res1.sKey;
                    }
                 
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizSysOper), ex);
            }
            return result;
        }

        /// <summary>
        /// Queries the local database with the converted password and copies the first matching row
        /// into the result. A null or empty table gives 用户名或密码错误 with the ErrCodeEnum.UserError
        /// code, and a database exception leaves the generic failure.
        /// </summary>
        public LoginUserResult LocalLogin(UserInfo userinfo)
        {
            userinfo.sUserPwd = MILELOR.Utility.HashEncode.DePwd(userinfo.sUserPwd);
            LoginUserResult ret = new LoginUserResult();
            ret.bResult = false;
            ret.errMsg = "登录失败";
            DataTable dtLogin = null;
            try
            {
                //userinfo.sUserPwd 已经被 HashEncode.DePwd(userinfo.sUserPwd);解密过了，不用再加密了
                dtLogin = dalSysOper.UserLogin(userinfo);
                // A null table and a table with zero rows are handled the same way: both are
                // treated as a wrong user name or password.
                if (dtLogin != null && dtLogin.Rows.Count > 0)
                {
                    // The loop reads only the first row and then breaks, so any further matching
                    // rows have no effect on the result.
                    foreach (DataRow dr in dtLogin.Rows)
                    {
                        ret.bResult = true;
                        // Utils.ToIntEx and ToStringEx read each column into the result's typed
                        // fields.
                        ret.softid = Utils.ToIntEx(dr["softid"]);
                        ret.sBranch_no = Utils.ToStringEx(dr["branch_no"]);
                        ret.operid = Utils.ToStringEx(dr["oper_id"]);
                        ret.sGrant = Utils.ToStringEx(dr["menu_grant"]);
                        ret.sGrantValue = Utils.ToStringEx(dr["pos_grant_val"]);
                        break;
                    }

                    // Operator id "1001" gets its menu grants from DalCommon.GetDefaultGrant in
                    // place of the stored menu_grant; pos_grant_val still comes from the row.
                    if (userinfo.sUserId == "1001")
                    {
                        ret.sGrant = DalCommon.GetDefaultGrant();
                    }
                }
                else
                {
                    ret.errMsg = "用户名或密码错误";
                    ret.sErrCode = Utils.ToStringEx(ErrCodeEnum.UserError);
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizSysOper), ex);
            }
            return ret; 
        }

        /// <summary>
        /// 收钱吧登录
        /// </summary>
        /// <param name="merchant_id"></param>
        /// <param name="client_id"></param>
        /// <param name="user_id"></param>
        /// <returns></returns>
        public LoginUserResult LoginSQB(string merchant_id, string client_id, string user_id)
        {
            // Applies the same edition checks as Login to the partner login. When SysPara.Net is
            // off nothing is attempted and the default failure is returned. Unlike Login, this
            // path does not update the agent record.
            LoginUserResult ret = new LoginUserResult();
            ret.bResult = false;
            ret.errMsg = "登录失败";
            if (SysPara.Net)
            {
                // ret is replaced by the server result, so the defaults above only reach the
                // caller in offline mode.
                ret = LoginSvrSQB(merchant_id, client_id, user_id);
                if (ret.bResult)
                {
                    // These are the same tradeVer codes as in Login: "1" for lyRetail, "2" for
                    // lyCatering, "3" for lyClothing, "11" for lyAgriculturalMeans and "20" for
                    // swolScale.
                    if (ret.tradeVer != "1" && SysPara.Trade == PosTrade.lyRetail)
                    {
                        ret.bResult = false;
                        ret.errMsg = "用户注册不是零售版本账号！";
                    }
                    if (ret.tradeVer != "2" && SysPara.Trade == PosTrade.lyCatering)
                    {
                        ret.bResult = false;
                        ret.errMsg = "用户注册不是快餐版本账号！";
                    }
                    if (ret.tradeVer != "3" && SysPara.Trade == PosTrade.lyClothing)
                    {
                        ret.bResult = false;
                        ret.errMsg = "用户注册不是服装版本账号！";
                    }
                    if (ret.tradeVer != "11" && SysPara.Trade == PosTrade.lyAgriculturalMeans)
                    {
                        ret.bResult = false;
                        ret.errMsg = "用户注册不是农资版本账号！";
                    }
                    if (ret.tradeVer != "20" && SysPara.Trade == PosTrade.swolScale)//水秤版登录增加行业版本检查
                    {
                        ret.bResult = false;
                        ret.errMsg = "用户注册不是水秤版本账号！";
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// 收钱吧网络登录
        /// </summary>
        /// <param name="merchant_id"></param>
        /// <param name="client_id"></param>
        /// <param name="user_id"></param>
        /// <returns></returns>
        public LoginUserResult LoginSvrSQB(string merchant_id, string client_id, string user_id)
        {
            // Builds a JSON object from the three ids, passes it through Utils.DelKongGe and
            // encrypts it with the fixed key. A second JSON wrapper holding the ciphertext and its
            // MD5 is then posted to sqbLoginUrl through Utils.Http rather than PosProxy. A reply
            // that succeeds with BranchInfo is stored the same way as in LoginSvr.
            LoginUserResult userRes = new LoginUserResult();
            userRes.bResult = false;
            userRes.errMsg = "登录失败";
            try
            {
                // The action is carried in the query string, while the credentials travel in the
                // posted body.
                string urls = sqbLoginUrl + "action=login";

                // The property names and their order form the plaintext that is encrypted and
                // hashed, so changing either one changes both the json and md5 fields sent.
                JObject json = new JObject(
                    new JProperty("external_merchant_id", merchant_id),
                new JProperty("client_id", client_id),
                new JProperty("external_user_id", user_id));


                // DelKongGe runs on the serialized text before encryption, so both the encrypted
                // body and its MD5 reflect the processed text.
                string jsonstr  = Utils.DelKongGe(Utils.ToStringEx(json));

                string strReqData = IOEDString.Request(jsonstr, "XXXXXXXX");
                string md5 = HashEncode.GetMD5(strReqData);

                JObject postdata = new JObject(
                    new JProperty("json", strReqData),
                new JProperty("md5", md5));
                // The debug log records the plaintext request rather than the encrypted body.
                Log.WriteDebug("收钱吧登录入参：" + Utils.ToStringEx(json));

                string jsonstr1  = Utils.DelKongGe(Utils.ToStringEx(postdata));

                // An empty or whitespace reply skips parsing entirely and returns the default 登录失败
                // result.
                string res = Utils.Http(jsonstr1, urls);
                Log.WriteDebug("收钱吧登录回参：" + res);

                if (!string.IsNullOrWhiteSpace(res))
                {
                    LoginUserResult res1 = JsonHelp.ToObject<LoginUserResult>(Utils.ToStringEx(res));

                    // A reply with bResult false passes its message and error code through to the
                    // caller.
                    if (!res1.bResult)
                    {
                        userRes.errMsg = res1.errMsg;
                        userRes.sErrCode = res1.sErrCode;
                    }
                    else
                    {
                        // Success here performs the same five parameter writes as LoginSvr, keyed
                        // by the softid from the reply.
                        if (res1 != null && res1.bResult && res1.BranchInfo != null)//用户名密码正确，门店正常
                        {
                            //网络登录成功保存门店信息至本地
                            BizSysParam.SaveValue(new Sys_systemParam() { is_disp = "1", softid = res1.softid, sys_value = res1.softName, sys_id = SysParamID.agent_name.ToStringEx() });//代理商
                            BizSysParam.SaveValue(new Sys_systemParam() { is_disp = "1", softid = res1.softid, sys_value = res1.BranchInfo.branch_name, sys_id = SysParamID.branchName.ToStringEx() });//门店名称
                            BizSysParam.SaveValue(new Sys_systemParam() { is_disp = "1", softid = res1.softid, sys_value = res1.BranchInfo.branch_ver, sys_id = SysParamID.branchVipTrade.ToStringEx() });//门店行业版本
                            BizSysParam.SaveValue(new Sys_systemParam() { is_disp = "1", softid = res1.softid, sys_value = res1.BranchInfo.branch_end.Value.ToString("yyyy-MM-dd"), sys_id = SysParamID.branch_end_Date.ToStringEx() });//门店到期日
                            BizSysParam.SaveValue(new Sys_systemParam() { is_disp = "1", softid = res1.softid, sys_value = res1.dSerTime, sys_id = SysParamID.dSerTime.ToStringEx() });//服务器时间
                            userRes = res1;
                        }
                        else
                        {
                            userRes.errMsg = res1.errMsg;
                            userRes.sErrCode = res1.sErrCode;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizSysOper), ex);
            }
            return userRes;
        }


        /// <summary>
        /// Looks up one salesperson for the current softid and branch. The sUserPwd field carries
        /// the softid as text, so softid 1024 is sent as "1024".
        /// </summary>
        public string GetSaleMan(string saleMan)
        {
            return dalSysOper.GetSaleMan(new UserInfo { iSoftid = SysPara.softid, sBranch_no = SysPara.BranchNo, sUserId = saleMan, sUserPwd =Utils.ToStringEx(SysPara.softid) });
        }

        /// <summary>
        /// Straight pass-through; all query criteria come from userInfo. GetSaleManLstTotal takes
        /// the same object, so a page and its count match only when both calls get the same
        /// criteria.
        /// </summary>
        public DataTable GetSaleManLst(UserInfo userInfo)
        {
            return dalSysOper.GetSaleManLst(userInfo);
        }

        /// <summary>
        /// 导购员列表
        /// </summary>
        /// <param name="userInfo"></param>
        /// <returns></returns>
        public DataTable GetAllLst(UserInfo userInfo)
        {
            // Pass-through to DalSysOper.GetAllLst; GetAllLstTotal returns the matching count for
            // the same criteria.
            return dalSysOper.GetAllLst(userInfo);
        }

        public int GetSaleManLstTotal(UserInfo userInfo)
        {
            return dalSysOper.GetSaleManLstTotal(userInfo);
        }

        /// <summary>
        /// 获取导购员总数
        /// </summary>
        /// <param name="userInfo"></param>
        /// <returns></returns>
        public int GetAllLstTotal(UserInfo userInfo)
        {
            return dalSysOper.GetAllLstTotal(userInfo);
        }

        /// <summary>
        /// Returns the PosProxy result unchanged, without parsing it here.
        /// </summary>
        public Result GetSystemInt()
        {
            return PosProxy.GetSysVer();
        }
        /// <summary>
        /// 供盘点使用
        /// 服务器获取机号
        /// </summary>
        /// <returns></returns>
        public string GetSvrJhNo()
        {
            // Identifies this machine to the server with two MD5 fingerprints and encrypts the
            // request with the first eight characters of SysPara.Key. If the key is shorter than
            // eight characters, Substring throws; the catch logs it and the method falls through
            // to the return.
            HardwareEx CaherX1 = new HardwareEx();
            Result jsonStr1 = new Result();
            sys_jhParam reqsys = new sys_jhParam();

            try
            {
                reqsys.branch_no = SysPara.BranchNo;
                reqsys.softid = SysPara.softid;
                reqsys.jh_name = CaherX1.GetComputerName();
                reqsys.jh_address = CaherX1.GetIPAddress();
                // For example, CPU id "A", disk id "B" and computer name "C" give jh_terminal2 =
                // MD5("ABC") and jh_terminal = MD5("AB").
                reqsys.jh_terminal2 = HashEncode.GetMD5(CaherX1.GetCpuID() + CaherX1.GetDiskId() + CaherX1.GetComputerName());
                reqsys.jh_terminal = HashEncode.GetMD5(CaherX1.GetCpuID() + CaherX1.GetDiskId());
                Log.WriteDebug("CPU序列号：" + CaherX1.GetCpuID());
                Log.WriteDebug("硬盘序列号：" + CaherX1.GetDiskId());
                Log.WriteDebug("得出Md5：" + CaherX1.GetDiskId());
                string json = JsonHelp.ToString<sys_jhParam>(reqsys);
                // Requests made after login use the session key: its first eight characters
                // encrypt the payload, and the full key is passed to NetRequest.
                string strReqData = IOEDString.Request(json,SysPara.Key.Substring(0,8));
                string md5 = HashEncode.GetMD5(strReqData);

                Result res = PosProxy.NetRequest(Condition.getLoginJh, strReqData, md5, SysPara.Key);
                // A failed request is only logged. Parsing still runs on its oResult, so the
                // returned text depends on what the failure result carries.
                if (!res.bResult)
                {
                    Log.WriteDebug("服务端获取机号失败");
                }
                // oResult wraps a nested Result whose own oResult holds the machine number text.
                jsonStr1 = JsonHelp.ToObject<Result>(res.oResult.ToStringEx());
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizSysOper), ex);
            }
            // Returns the nested oResult as text, or an empty string when parsing produced null.
            return jsonStr1 == null ? string.Empty : jsonStr1.oResult.ToStringEx();
        }
        /// <summary>
        /// 增加登录次数
        /// </summary>
        public static void AddLoginTime()
        {
            // Reads the loginTimes counter from system parameters, adds one and writes it back. A
            // null or empty stored value starts the count at 0, so the first call stores "1".
            int Num = 0;
            Sys_systemParam sys_systemParam = new Sys_systemParam();
            string value = BizSysParam.GetValue(SysParamID.loginTimes.ToString());
            if (!string.IsNullOrEmpty(value))
            {
                // int.Parse throws on a non-numeric stored value, and this method has no catch for
                // it.
                Num = int.Parse(value);
            }
            sys_systemParam.softid = SysPara.softid;
            sys_systemParam.is_disp = "1";
            sys_systemParam.sys_value = (Num + 1).ToStringEx();
            sys_systemParam.sys_id = SysParamID.loginTimes.ToStringEx();
            BizSysParam.SaveValue(sys_systemParam);
        }

        /// <summary>
        /// A null or empty sale_no returns an empty string without querying; otherwise the name
        /// comes from DalSysOper.GetOperName for the current softid.
        /// </summary>
        public static string GetSaleManName(string sale_no)
        {
            string result = string.Empty;
            if (!string.IsNullOrEmpty(sale_no))
            {
                result = DalSysOper.GetOperName(SysPara.softid, sale_no);
            }

            return result;
        }

        /// <summary>
        /// Uses the same guard as GetSaleManName, but returns null rather than an empty value when
        /// sale_no is null or empty.
        /// </summary>
        public static sys_operResult GetSaleManInfo(string sale_no)
        {
            sys_operResult result = null;
            if (!string.IsNullOrEmpty(sale_no))
            {
                result = DalSysOper.GetOperInfo(SysPara.softid, sale_no);
            }

            return result;
        }
        /// <summary>
        /// 供盘点重新获取本地流水号
        /// </summary>
        /// <returns></returns>
        public static bool GetMaxSheetNo()
        {
            // Asks the server for its highest flow number for this softid, branch, Jh and
            // DateTimeEx.GetNowDate, and writes it locally only when it is larger. Returns true
            // whenever the nested server result succeeds, even if nothing was written; a failed
            // request or an exception returns false.
            bool res = false;

            try
            {
                pos_t_sheetno flow = new pos_t_sheetno();
                flow.softid = SysPara.softid;
                flow.branch_no = SysPara.BranchNo;
                flow.jh_no = SysPara.Jh;
                flow.oper_date = DateTimeEx.GetNowDate;
                string json = JsonHelp.ToString<pos_t_sheetno>(flow);
                string strReqData = IOEDString.Request(json,SysPara.Key.Substring(0,8));
                string md5 = HashEncode.GetMD5(strReqData);

                Result netres = PosProxy.NetRequest(Condition.MaxSheetNo, strReqData, md5,SysPara.Key);
                // Both the outer transport result and the nested result must report success before
                // any local change is made.
                if (netres != null && netres.bResult)
                {
                    // oResult holds a nested Result whose oResult is the server's flow number.
                    Result aaa = JsonHelp.ToObject<Result>(netres.oResult.ToStringEx());
                    if (aaa.bResult)
                    {
                        int flow_id = Utils.ToIntEx(aaa.oResult);//获取网络
                        DalSheetNo PosT_Sheetno = new DalSheetNo();
                        int flow_id_loc = Utils.ToIntEx(PosT_Sheetno.GetFlowId(SysPara.softid, flow.branch_no, flow.jh_no, flow.oper_date));//获取本机
                        // The local counter only moves forward here. For example, a server value
                        // of 57 with a local value of 42 stores 57, while a server value of 40
                        // with a local value of 42 leaves the local row alone.
                        if (flow_id > flow_id_loc)//获取网络中的流水数大于POS本机中的流水数
                        {
                            flow.flow_id = flow_id;
                            PosT_Sheetno.Add(flow);
                        }
                        res = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizSysOper), ex);
            }
            return res;
        }

        /// <summary>
        /// Returns true when a value with exactly this name exists under keyName. A missing key or
        /// any registry error gives false.
        /// </summary>
        public static bool Exist(string name)
        {
            bool result = false;
            try
            {
                RegistryKey local = Registry.CurrentUser;
                RegistryKey key = local.OpenSubKey(keyName);
                if (key != null)
                {
                    string[] itemnames = key.GetValueNames();
                    if (itemnames != null && itemnames.Length > 0)
                    {
                        foreach (string tmp in itemnames)
                        {
                            // This is an ordinary case-sensitive string comparison, whereas the
                            // registry treats value names without regard to case.
                            if (tmp == name)
                            {
                                result = true;
                                break;
                            }
                        }
                    }
                    key.Close();
                }
                local.Close();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizSysOper), ex);
            }

            return result;
        }

        /// <summary>
        /// Looks up the Jh terminal that BizSysJh holds for this softid, branch and Jh. If
        /// hasRegValue finds it among the old-format registry values, it is written under the
        /// branch-specific name. hasRegValue deletes every old-format value it examines, so when no
        /// match is found those values are gone and nothing is written back.
        /// </summary>
        public static void RepRegJh()
        {
            try
            {
                BizSysJh bizSysJh = new BizSysJh();

                string jhTerminal = bizSysJh.GetJhTerminal(
                        SysPara.softid, SysPara.BranchNo, SysPara.Jh);
                //注册CloudPos注册表信息
                RegistryKey local = Registry.CurrentUser;
                string oldkeyname = string.Empty;
                // Must run before the write below, because hasRegValue removes the old-format
                // names as it scans them.
                bool bhas = hasRegValue(jhTerminal);
                if (bhas)
                {

                    //更换门店后机号格式
                    string regName = string.Format("{0}{1}{2}JhNo"
                        , Utils.ToStringEx(SysPara.Trade)
                        , SysPara.softid
                        , SysPara.BranchNo);
                    // The name joins the Trade text, softid, BranchNo and "JhNo". For example,
                    // Trade text T, softid 1024 and branch 0001 give "T10240001JhNo".
                    using (RegistryKey rekey = local.OpenSubKey(keyName, true))
                        rekey.SetValue(regName, jhTerminal, RegistryValueKind.String);
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizSysOper), ex);
            }
        }

        /// <summary>
        /// Scans every value under keyName whose name starts with the Trade text, softid and
        /// "JhNo", which is the format without a branch. Reports whether any of them equals value,
        /// and deletes each one it examines whether it matched or not. A missing key makes rekey
        /// null, so the loop throws, the catch logs it, and false is returned.
        /// </summary>
        private static bool hasRegValue(string value)
        {
            bool result = false;
            try
            {
                RegistryKey local = Registry.CurrentUser;
                string oldkeyname = string.Empty;
                RegistryKey rekey = local.OpenSubKey(keyName, true);
                foreach (string tmp in rekey.GetValueNames())
                {
                    //更换门店后机号格式
                    if (tmp.StartsWith(string.Format("{0}{1}JhNo"
                        , Utils.ToStringEx(SysPara.Trade)
                        , SysPara.softid)))
                    {
                        string regValue = Utils.ToStringEx(rekey.GetValue(tmp));
                        if (regValue == value)
                        {
                            result = true;
                        }
                        // GetValueNames returns an array built before the loop, so deleting values
                        // during the scan does not disturb the enumeration.
                        rekey.DeleteValue(tmp);
                    }
                }
                rekey.Close();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizSysOper), ex);
            }
            return result;
        }

        /// <summary>
        /// Exact, case-sensitive lookup of a value name under keyName. An empty key, a missing key
        /// or any exception gives false.
        /// </summary>
        private static bool HasRegItem(string name)
        {
            bool result = false;
            try
            {
                RegistryKey local = Registry.CurrentUser;
                string oldkeyname = string.Empty;
                RegistryKey rekey = local.OpenSubKey(keyName, true);
                string[] itemnames =rekey.GetValueNames();
                if (itemnames != null && itemnames.Length > 0)
                {
                    // Array.IndexOf returns -1 when the name is absent, so any index of 0 or more
                    // means the name was found.
                    result = Array.IndexOf(itemnames, name) > -1;
                }
                rekey.Close();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizSysOper), ex);
            }
            return result;
        }

        /// <summary>
        /// Opens keyName read-only and returns the value as text. A missing key throws inside the
        /// try, and the empty default is returned.
        /// </summary>
        public static string GetRegValue(string itemName)
        {
            string res = string.Empty;
            try
            {
                RegistryKey local = Registry.CurrentUser;
                string oldkeyname = string.Empty;
                using (RegistryKey rekey = local.OpenSubKey(keyName, false))
                    res = Utils.ToStringEx(rekey.GetValue(itemName));
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizSysOper), ex);
            }
            return res;
        }

        /// <summary>
        /// Deletes one value under keyName. RegistryKey.DeleteValue throws when the value does not
        /// exist; the catch logs it, so a missing value ends quietly.
        /// </summary>
        public static void DelRegItem(string itemName)
        {
            try
            {
                RegistryKey local = Registry.CurrentUser;
                string oldkeyname = string.Empty;
                RegistryKey rekey = local.OpenSubKey(keyName, true);
                rekey.DeleteValue(itemName);
                rekey.Close();

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizSysOper), ex);
            }
        }

        /// <summary>
        /// Writes a string value under keyName, creating the key when isRegInfo reports it missing,
        /// and disposes the key after the write.
        /// </summary>
        private static void AddRegItem(string itemName, string value)
        {
            try
            {
                RegistryKey local = Registry.CurrentUser;
                string oldkeyname = string.Empty;
                oldkeyname = Application.ExecutablePath;
                // CreateSubKey also opens an existing key, so this choice matters only when the
                // key cannot be opened for writing.
                RegistryKey rekey = isRegInfo() ? local.OpenSubKey(keyName, true) : local.CreateSubKey(keyName);
                using (rekey)
                    rekey.SetValue(itemName, value, RegistryValueKind.String);
            }


            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizSysOper), ex);
            }
        }

        /// <summary>
        /// Resolves the Jh terminal for the current Trade, softid and BranchNo, migrating from the
        /// older name that lacks BranchNo. When both names exist, the new value wins unless it is
        /// blank; in that case the old value is copied over. The old name is deleted either way.
        /// When only the old name exists, its value moves to the new name. If the registry yields
        /// nothing, the Config.ini copy is used.
        /// </summary>
        public static string GetRegJhTerminal()
        {
            string jhTerminal = string.Empty;
            try
            {
                //更换门店后机号格式
                string oldRegName = string.Format("{0}{1}JhNo", Utils.ToStringEx(SysPara.Trade), SysPara.softid);
                // For example, with Trade text T, softid 1024 and branch 0001, the old name is
                // "T1024JhNo" and the new name is "T10240001JhNo".
                string newRegName = string.Format("{0}{1}{2}JhNo", Utils.ToStringEx(SysPara.Trade), SysPara.softid, SysPara.BranchNo);
                if (HasRegItem(newRegName))
                {
                    jhTerminal = GetRegValue(newRegName);
                    if (HasRegItem(oldRegName))
                    {
                        string tmp = GetRegValue(oldRegName);
                        if (Utils.ToStringEx(jhTerminal, true) == "")
                        {
                            jhTerminal = tmp;
                            AddRegItem(newRegName, tmp);
                        }
                        DelRegItem(oldRegName);
                    }
                }
                else
                {
                    if (HasRegItem(oldRegName))
                    {
                        jhTerminal = GetRegValue(oldRegName);
                        AddRegItem(newRegName, jhTerminal);
                        DelRegItem(oldRegName);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizSysOper), ex);
            }
            finally
            {
                // This runs in finally, so the Config.ini fallback also applies after a registry
                // exception.
                if (Utils.ToStringEx(jhTerminal, true) == "")
                {
                    jhTerminal = GetConfigTerminal();
                }
            }
            return jhTerminal;
        }

        /// <summary>
        /// Builds the path roaming AppData, then the fixed folder, then the Trade text, then
        /// softid, then Config.ini, creating each missing directory on the way. It then reads JhNo
        /// from the section named by BranchNo, defaulting to empty.
        /// </summary>
        private static string GetConfigTerminal()
        {
            string jhTerminal = string.Empty;
            try
            {
                // This path must match the one AddAppDataInfo builds; otherwise this fallback
                // reads a different file from the one that was written.
                string path = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "FensaDex");
                if (!System.IO.Directory.Exists(path))
                {
                    System.IO.Directory.CreateDirectory(path);
                }
                path = System.IO.Path.Combine(path, Utils.ToStringEx(SysPara.Trade));
                if (!System.IO.Directory.Exists(path))
                {
                    System.IO.Directory.CreateDirectory(path);
                }
                path = System.IO.Path.Combine(path, Utils.ToStringEx(SysPara.softid));
                if (!System.IO.Directory.Exists(path))
                {
                    System.IO.Directory.CreateDirectory(path);
                }
                path = System.IO.Path.Combine(path, "Config.ini");
                IniFile iniFile = new IniFile(path);
                // The section is the branch number, so each branch under the same softid keeps its
                // own JhNo.
                jhTerminal = iniFile.IniReadValue(SysPara.BranchNo,
                                      "JhNo", "");
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizSysOper), ex);
            }
            return jhTerminal;
        }
        

        /// <summary>
        /// 删除注册中的机号
        /// </summary>
        public static void DelRegJhTerminal()
        {
            // Deletes only the old-format name (Trade text, softid and "JhNo", without a branch).
            // The branch-specific name written by AddRegInfo is left in place. A missing value or
            // key is logged and ignored.
            try
            {
                RegistryKey local = Registry.CurrentUser;
                string oldkeyname = string.Empty;
                using (RegistryKey rekey = local.OpenSubKey(keyName, true))
                    //更换门店后机号格式
                    rekey.DeleteValue(Utils.ToStringEx(SysPara.Trade) + SysPara.softid.ToString() + "JhNo");
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizSysOper), ex);
            }
        }
        /// <summary>
        /// Writes JhNo into the BranchNo section of the same Config.ini that GetConfigTerminal
        /// reads, creating the folders as needed. Any exception returns false without logging.
        /// </summary>
        public static bool AddAppDataInfo(string JhNo)
        {
            try
            {
                string path = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "FensaDex");
                if (!System.IO.Directory.Exists(path))
                {
                    System.IO.Directory.CreateDirectory(path);
                }
                path = System.IO.Path.Combine(path, Utils.ToStringEx(SysPara.Trade));
                if (!System.IO.Directory.Exists(path))
                {
                    System.IO.Directory.CreateDirectory(path);
                }
                path = System.IO.Path.Combine(path, Utils.ToStringEx(SysPara.softid));
                if (!System.IO.Directory.Exists(path))
                {
                    System.IO.Directory.CreateDirectory(path);
                }
                path = System.IO.Path.Combine(path, "Config.ini");
                IniFile iniFile = new IniFile(path);
                // Writing to the branch section keeps the file in step with the branch-specific
                // registry name used by AddRegInfo.
                iniFile.IniWriteValue(SysPara.BranchNo, "JhNo", JhNo);
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Writes the Jh number to Config.ini first and then to the registry under the
        /// branch-specific name. The Config.ini result is ignored, so true means only that the
        /// registry write did not throw.
        /// </summary>
        public static bool AddRegInfo(string JhNo)
        {
            try
            {
                AddAppDataInfo(JhNo);
                RegistryKey local = Registry.CurrentUser;
                // Uses the same open-or-create choice as AddRegItem.
                RegistryKey rekey = isRegInfo() ? local.OpenSubKey(keyName, true) : local.CreateSubKey(keyName);
                string regName = string.Format("{0}{1}{2}JhNo"
                        , Utils.ToStringEx(SysPara.Trade)
                        , SysPara.softid
                        , SysPara.BranchNo);
                using (rekey)
                    rekey.SetValue(regName, JhNo, RegistryValueKind.String);
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 判断是否存在注册表信息
        /// </summary>
        /// <returns></returns>
        private static bool isRegInfo()
        {
            // Reports whether keyName can be opened for writing. An exception counts as absent,
            // which makes callers fall back to CreateSubKey.
            try
            {
                RegistryKey local = Registry.CurrentUser;
                RegistryKey rekey = local.OpenSubKey(keyName, true);
                if (rekey == null)
                    return false;
                rekey.Close();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 上传终端日志信息
        /// </summary>
        /// <returns></returns>
        public Result UploadLogPosver()
        {
            // Uploads this terminal's version, softid, branch, Jh and operator, but only when
            // SysPara.Key is longer than eight characters. Otherwise the new, unsent Result is
            // returned. A failed upload is logged with the server's message and returned to the
            // caller.
            Result res = new Result();
            try
            {
                if (Utils.ToStringEx(SysPara.Key, true).Length > 8)
                {
                    log_posver logObj = new log_posver();
                    logObj.softid = SysPara.softid;
                    logObj.branch_no = SysPara.BranchNo;
                    logObj.jh_no = SysPara.Jh;
                    // item_ver and ItemId both carry the Trade value converted to an integer, and
                    // pos_from is fixed to "PC".
                    logObj.item_ver = Utils.ToIntEx(SysPara.Trade); ;
                    logObj.current_ver = BizUpdateApp.BizGetLocalVer();
                    logObj.oper_id = SysPara.operId;
                    logObj.pos_from = "PC";
                    logObj.ItemId = Utils.ToIntEx(SysPara.Trade);
                    string json = JsonHelp.ToString<log_posver>(logObj);
                    // The length check above guarantees that Substring(0, 8) has enough characters
                    // here.
                    string strReqData = IOEDString.Request(json, SysPara.Key.Substring(0, 8));
                    string md5 = HashEncode.GetMD5(strReqData);
                    res = PosProxy.NetRequest(Condition.UploadLogPosver, strReqData, md5,SysPara.Key);
                    if (!res.bResult)
                    {
                        Log.WriteLog(typeof(BizSysOper), "终端版本前端日志上传失败!" + res.errMsg);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizSysOper), ex);
            }
            return res;
        }

        /// <summary>
        /// Asks the server to validate this machine through Condition.ValidatePosXh8. There is no
        /// catch, so a BranchNo shorter than four characters, a Key shorter than eight or a failing
        /// call throws to the caller. A failed request returns the outer Result; a successful one
        /// returns the nested Result parsed from oResult.
        /// </summary>
        public static Result GetSrvJh()
        {
            HardwareEx CaherX1 = new HardwareEx();
            sys_jhParam req = new sys_jhParam();
            req.softid = SysPara.softid;
            // Only the first four characters of the branch are sent, so "00010002" is sent as
            // "0001".
            req.branch_no = SysPara.BranchNo.Substring(0, 4);
            req.jh_no = CaherX1.GetDiskId();
            req.jh_name = CaherX1.GetComputerName();
            req.jh_address = CaherX1.GetIPAddress();
            // Unlike GetSvrJhNo, jh_no here is the raw disk id, and jh_terminal includes the
            // computer name.
            req.jh_terminal = HashEncode.GetMD5(CaherX1.GetCpuID() + CaherX1.GetDiskId() + CaherX1.GetComputerName());
            string key = SysPara.Key;
            string json = JsonHelp.ToString<sys_jhParam>(req);
            string strReqData = IOEDString.Request(json, key.Substring(0,8));
            string md5 = HashEncode.GetMD5(strReqData);

            Result res = PosProxy.NetRequest(Condition.ValidatePosXh8, strReqData, md5, key);
            if (!res.bResult)
            {
                return res;
            }
            return JsonHelp.ToObject<Result>(res.oResult.ToStringEx());
        }
       
        /// <summary>
        /// 1-验证相互通是否授权
        /// </summary>
        /// <returns></returns>
        public bool GetAutForSFVip()
        {
            // Queries the module authorization endpoint with softid and an empty module_no. When
            // the reply parses to an AutResponse with oResult, the raw reply text is split on '|'
            // and then each piece on ','. A piece whose first field is empty and whose second
            // field is "0" sets the result and SysPara.IsAutSFVip to true. The flag is only ever
            // set to true here, never cleared.
            bool res = false;
            try
            {
                AutRequest postdata = new AutRequest();
                postdata.json = new RequestJson
                {
                    softid = SysPara.softid.ToString(),
                    module_no = ""
                };
                string json = JsonHelp.ToString(postdata.json);
                // The signature is Utils.SignMD5 over a fixed prefix followed by the JSON, using
                // UTF-8.
                string md5 = Utils.SignMD5("SALT_PLACEHOLDER" + json, "UTF-8");
                postdata.md5 = md5;
                // The JSON and its signature are appended to the query string as they are, with no
                // URL encoding.
                string url = "http://data.posvendor.example/ModuleValidate.ashx?json=" + json + "&md5=" + md5; //授权服务器地址
                string reqres = Utils.GetContent(url , System.Text.Encoding.UTF8);
                AutResponse aut = JsonHelp.ToObject<AutResponse>(reqres);
                if (aut != null && aut.oResult != null)
                {
                    // The split runs on the raw reply string, not on the parsed AutResponse.
                    string[] modules = reqres.Split('|');
                    for (int i = 0; i < modules.Length; i++)
                    {
                        if (modules[i].Split(',')[0] == "")
                        {
                            if (modules[i].Split(',')[1] == "0")
                            {
                                res = true;
                                SysPara.IsAutSFVip = true;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {

                Log.WriteLog(typeof(BizSysOper), ex);
            }
            return res;
        }

        public void GetLGSoftId()
        {
            try
            {
                // Skips the request entirely when BizCommon.NetPing fails for the host, so the
                // flags keep their earlier values.
                if(!BizCommon.NetPing("www.shopsync.example"))
                {
                    return;
                }
                // The lookup is keyed by SysPara.softid alone.
                string url = "https://www.shopsync.example/sync/syncOrder/getCompanyWithSoftId?softId=" + SysPara.softid;
                string reqres = Utils.GetContent(url, System.Text.Encoding.UTF8);

                Log.WriteDebug(typeof(BizSysOper), "获取来购企业id回参:" + reqres);

                ResponseGetLGSoftId GetLGSoftIdres = JsonHelp.ToObject<ResponseGetLGSoftId>(reqres);

                // Only status "200" changes state, setting IsLGVip and storing data as
                // LGCompanyId; any other status leaves both unchanged.
                if (GetLGSoftIdres.status == "200")
                {
                    SysPara.IsLGVip = true;
                    SysPara.LGCompanyId = GetLGSoftIdres.data;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizSysOper), ex);
            }
        }

        /// <summary>
        /// 获取对应代理商微信服务商配置
        /// </summary>
        public void GetWxServerConfig()
        {
            // Fetches the payment configuration for the current softid and stores WxAPPID, WxKEY,
            // WxMCHID and WxSSLCERT_PASSWORD as displayed system parameters. An empty oResult
            // returns early, so previously stored values are kept rather than overwritten with
            // blanks.
            try
            {
                Result res = new Result();
                string url = string.Format("http://www.posvendor.example:8099/Interface.ashx?action={0}&softid={1}", "server/getpayserviceconfig", SysPara.softid);
                string reqres = Utils.GetContent(url, System.Text.Encoding.UTF8);

                res = JsonHelp.ToObject<Result>(reqres);

                // The debug line records only whether the call succeeded, not the configuration
                // values.
                Log.WriteDebug(typeof(BizSysOper), "获取对应代理商微信服务商配置:" + (res != null && res.bResult));

                if (res.bResult)
                {
                    if (string.IsNullOrWhiteSpace(Utils.ToStringEx(res.oResult)))//没有参数配置，不更新
                        return;

                    // oResult holds a nested JSON document parsed into WxServerConfigResult. A
                    // null parse result writes nothing.
                    WxServerConfigResult modeRes = JsonHelp.ToObject<WxServerConfigResult>(Utils.ToStringEx(res.oResult));
                    if (modeRes != null)
                    {
                        BizSysParam.SaveValue(new Sys_systemParam() { is_disp = "1", softid = SysPara.softid, sys_value = modeRes.WxAPPID, sys_id = Utils.ToStringEx("WxAPPID") });
                        BizSysParam.SaveValue(new Sys_systemParam() { is_disp = "1", softid = SysPara.softid, sys_value = modeRes.WxKEY, sys_id = Utils.ToStringEx("WxKEY") });
                        BizSysParam.SaveValue(new Sys_systemParam() { is_disp = "1", softid = SysPara.softid, sys_value = modeRes.WxMCHID, sys_id = Utils.ToStringEx("WxMCHID") });
                        BizSysParam.SaveValue(new Sys_systemParam() { is_disp = "1", softid = SysPara.softid, sys_value = modeRes.WxSSLCERT_PASSWORD, sys_id = Utils.ToStringEx("WxSSLCERT_PASSWORD") });
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizSysOper), ex);
            }
        }

    }
}
