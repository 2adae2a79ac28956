/*
 * Operator account services for the POS client: password changes, login, waiter lookup, initial
 * data setup, and waiter and menu-type lists. Each request is a sys_operParam or pos_menu_type
 * tagged with a BizType and sent through a service proxy, AliSrvProxy when SysParam.IsCloudModel
 * is set and PosProxy otherwise, except where a method fixes one proxy. Session values from
 * SysParam such as softId, operId and BranchNo fill most requests, so they must be set before
 * these calls. Static helpers read and write the jh number and terminal under one current-user
 * registry key, creating it when absent.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using MILELOR.Food.Model;
using MILELOR.Utility;
using System.Windows.Forms;
using MILELOR.Food.POS.Device;
using System.Net;
using System.Net.Sockets;
using MILELOR.Food.POS.Pay;
using Microsoft.Win32;


namespace MILELOR.Food.POS.BLL
{
    public class BizSysOper
    {
        private string branchNo = string.Empty;

        /// <summary>
        /// Subkey path under HKEY_CURRENT_USER that every registry helper here opens or creates;
        /// the values stored in it are JhNo, Path and Terminal.
        /// </summary>
        private static string keyName = "Software\\EvteBex\\CloudFood";


        /// <summary>
        /// 修改密码（cs端云端修改）
        /// </summary>
        /// <param name="oldpass"></param>
        /// <param name="newpass"></param>
        /// <returns></returns>
        public  BizResult AliChangedPass(string oldpass, string newpass)
        {
            // This method always sends to the cloud proxy regardless of SysParam.IsCloudModel; if
            // the request throws, this preset object is the one that gets the failure flags.
            BizResult pwd = new BizResult();

            try
            {
                sys_operParam paramInfo = new sys_operParam();
                paramInfo.softid = SysParam.softId;
                paramInfo.oper_id = SysParam.operId;
                paramInfo.oper_newpw = newpass;//新密码
                paramInfo.oper_pw = oldpass;  //使用此字段做旧密码
                paramInfo.bizType = BizType.OperUpdataPass;
                pwd = SrvProxy.AliSrvProxy.WebRequest(pubQueryModel.WCF_ExecSql_Model, paramInfo);
            }
            catch (Exception ex)
            {
                // pwd is replaced only when WebRequest returns, so after an exception the original
                // instance is still here to be flagged.
                pwd.bResult = false;
                pwd.errMsg = ex.Message;
                Log.WriteLog(typeof(BizSysOper), ex); ;
            }

            return pwd;
        }

        /// <summary>
        /// 修改密码（cs端本地修改）
        /// </summary>
        /// <param name="oldpass"></param>
        /// <param name="newpass"></param>
        /// <returns></returns>
        public BizResult LocalChangedPass(string oldpass, string newpass)
        {
            // Same request layout as AliChangedPass, but always sent to the local PosProxy.
            BizResult pwd = new BizResult();

            try
            {
                sys_operParam paramInfo = new sys_operParam();
                paramInfo.softid = SysParam.softId;
                paramInfo.oper_id = SysParam.operId;
                paramInfo.oper_newpw = newpass;//新密码
                paramInfo.oper_pw = oldpass;  //使用此字段做旧密码
                paramInfo.bizType = BizType.OperUpdataPass;
                pwd = SrvProxy.PosProxy.WebRequest(pubQueryModel.WCF_ExecSql_Model, paramInfo);
            }
            catch (Exception ex)
            {
                pwd.bResult = false;
                pwd.errMsg = ex.Message;
                Log.WriteLog(typeof(BizSysOper), ex); ;
            }

            return pwd;
        }

        /// <summary>
        /// 修改密码(传入旧密码，新密码)（swe使用）
        /// </summary>
        /// <param name="oldpass"></param>
        /// <param name="newpass"></param>
        /// <returns></returns>
        public BizResult ChangedPass(string oldpass, string newpass)
        {
            BizResult pwd = new BizResult();

            try
            {
                sys_operParam paramInfo = new sys_operParam();
                paramInfo.softid = SysParam.softId;
                paramInfo.oper_id = SysParam.operId;
                // This method lays out the passwords differently from AliChangedPass and
                // LocalChangedPass: old in oper_py and new in oper_pw, with oper_newpw left unset.
                paramInfo.oper_py = oldpass;//旧密码
                paramInfo.oper_pw = newpass;  //使用此字段做新密码
                paramInfo.bizType = BizType.OperUpdataPass;
                // The proxy follows the deployment mode, so the same call serves cloud and local
                // setups.
                if (SysParam.IsCloudModel)
                {
                    pwd = SrvProxy.AliSrvProxy.WebRequest(pubQueryModel.WCF_ExecSql_Model, paramInfo);
                }
                else
                {
                    pwd = SrvProxy.PosProxy.WebRequest(pubQueryModel.WCF_ExecSql_Model, paramInfo);
                }
            }
            catch (Exception ex)
            {
                pwd.bResult = false;
                pwd.errMsg = ex.Message;
                Log.WriteLog(typeof(BizSysOper), ex); ;
            }

            return pwd;
        }

        /// <summary>
        /// 登录
        /// </summary>
        /// <param name="userInfo"></param>
        /// <returns></returns>
        public LoginUserResult Login(LoginUserParam userInfo)
        {
            LoginUserResult result = new LoginUserResult();

            //密码传进来是加密的，在这要转换回来
            userInfo.sUserPwd = HashEncode.DePwd(userInfo.sUserPwd);

            // Decoding comes first because both login paths compare the plain password with the
            // stored one. The decoded value replaces the caller's field, so passing the same
            // object in again would decode it a second time. Cloud mode and online local mode
            // (SysParam.Net) validate against the server; only offline local mode uses LocalLogin,
            // which then queries PosProxy because cloud mode is off on that path.
            if (SysParam.IsCloudModel) //云端模式 
            {
                result = LoginSvr(userInfo);
            }
            else
            {
                if (SysParam.Net)
                {
                    result = LoginSvr(userInfo);
                }
                else
                {

                    result = LocalLogin(userInfo);
                }
            }


            return result;
        }

        /// <summary>
        /// 登录(使用服务端账户密码进行验证)
        /// </summary>
        /// <param name="userinfo">账户信息</param>
        /// <param name="verifyUser">1001登录特殊验证</param>
        /// <returns></returns>
        public LoginUserResult LoginSvr(LoginUserParam userInfo, string verifyUser = "")
        {
            // Starts as a failure with a generic message. Only the record loop below sets bResult
            // true, and errMsg is never cleared, so a successful login still carries this message
            // and only bResult tells success apart.
            LoginUserResult result = new LoginUserResult();
            result.bResult = false;
            result.errMsg = "登录失败";

            sys_operParam param = new sys_operParam();

            try
            {
                param.bizType = BizType.OperLogin;
                param.branch_no = userInfo.sBranch_no;
                param.softid = Utils.ToIntEx(userInfo.iSoftid);
                param.oper_id = userInfo.sUserId;
                param.oper_pw = userInfo.sUserPwd;
                param.iPageSize = -1;

                // Always queries the cloud proxy, even when called in local mode with the network
                // available.
                PageQueryResult<sys_operParam> resultLocal = SrvProxy.AliSrvProxy.WebRequestQuery<sys_operParam>(pubQueryModel.WCF_ExecSql_Model, param);
                if (resultLocal != null && resultLocal.bResult == true)
                {
                    List<sys_operParam> retParm = resultLocal.LstResult;

                    if (retParm != null && retParm.Count > 0)
                    {
                        // Only the first record is used; the break leaves any further matches
                        // unread.
                        foreach (sys_operParam item in retParm)
                        {
                            // bResult becomes true as soon as a record exists; the branch and
                            // password checks below turn it back to false.
                            result.bResult = true;
                            result.softid = item.softid;
                            result.operid = item.oper_id;
                            result.sBranch_no = item.branch_no;
                            result.sGrant = item.sGrant;
                            result.sGrantValue = item.sGrantValue;

                            result.branch_addr = item.branch_addr;
                            result.branch_name = item.branch_name;
                            // The stored password is copied into the result, and the check below
                            // compares against it.
                            result.oper_pw = item.oper_pw;
                            result.branch_tel = item.branch_tel;
                            result.oper_name = item.oper_name;
                            result.menu_no = item.menu_no;
                            result.MenuType = item.menu_type;

                            break;
                        }

                        //不是同一分支，不可登录, 1001收银不受此限制
                        if (param.branch_no != result.sBranch_no && !verifyUser.Equals("1001") && !SysParam.IsCloudModel)
                        {
                            // Reached when the requested branch differs from the operator's
                            // branch; the check is skipped when verifyUser is "1001" or cloud mode
                            // is on.
                            result.errMsg = "操作员不属于机构" + param.branch_no;
                            result.bResult = false;
                            Log.WriteDebug(typeof(BizSysOper), result.errMsg); ;
                            return result;
                        }

                        //判断密码是否正确
                        if (userInfo.sUserPwd != result.oper_pw)
                        {
                            // The comparison is a plain string match against the stored oper_pw,
                            // so a direct caller must pass the already decoded password, as Login
                            // does.
                            result.errMsg = "密码错误";
                            result.bResult = false;
                            Log.WriteDebug(typeof(BizSysOper), result.errMsg); ;
                            return result;
                        }




                    }
                    else
                    {
                        // An empty or null record list is reported with the DBNoRecord code, the
                        // same code used below when the query itself fails.
                        result.errMsg = "无数据记录";
                        result.bResult = false;
                        result.sErrCode = Utils.ToStringEx((int)ErrorCodes.DBNoRecord);
                        Log.WriteDebug(typeof(BizSysOper), retParm); ;
                        return result;
                    }
                }
                else
                {
                    // The service's own message is passed through as errMsg.
                    result.errMsg = resultLocal.errMsg;
                    result.bResult = false;
                    result.sErrCode = Utils.ToStringEx((int)ErrorCodes.DBNoRecord);
                    Log.WriteDebug(typeof(BizSysOper), resultLocal); ;
                    return result;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are only logged; the result as built so far is returned.
                Log.WriteLog(typeof(BizSysOper), ex);
            }
            return result;
        }

        /// <summary>
        /// 登录(使用本地账户密码进行验证)
        /// </summary>
        /// <param name="userinfo">账户信息</param>
        /// <param name="verifyUser">1001登录特殊验证</param>
        /// <returns></returns>
        public LoginUserResult LocalLogin(LoginUserParam userinfo, string verifyUser = "")
        {
            LoginUserResult result = new LoginUserResult();
            result.bResult = false;
            result.errMsg = "登录失败";


            sys_operParam param = new sys_operParam();

            try
            {
                param.bizType = BizType.OperLogin;
                param.branch_no = userinfo.sBranch_no;
                param.softid = Utils.ToIntEx(userinfo.iSoftid);
                param.oper_id = userinfo.sUserId;
                param.oper_pw = userinfo.sUserPwd;
                param.iPageSize = -1;
                PageQueryResult<sys_operParam> resultLocal = null;

                // Unlike LoginSvr, the proxy here follows the mode; the branch check below also
                // has no cloud-mode exemption, only the "1001" one.
                if (SysParam.IsCloudModel)
                {
                    resultLocal = SrvProxy.AliSrvProxy.WebRequestQuery<sys_operParam>(pubQueryModel.WCF_ExecSql_Model, param);
                }
                else
                {
                    resultLocal = SrvProxy.PosProxy.WebRequestQuery<sys_operParam>(pubQueryModel.WCF_ExecSql_Model, param);
                }

                if (resultLocal != null && resultLocal.bResult == true)
                {
                    List<sys_operParam> retParm = resultLocal.LstResult;

                    if (retParm != null && retParm.Count > 0)
                    {
                        foreach (sys_operParam item in retParm)
                        {
                            // Same first-record copy as in LoginSvr.
                            result.bResult = true;
                            result.softid = item.softid;
                            result.operid = item.oper_id;
                            result.sBranch_no = item.branch_no;
                            result.sGrant = item.sGrant;
                            result.sGrantValue = item.sGrantValue;

                            result.branch_addr = item.branch_addr;
                            result.branch_name = item.branch_name;
                            result.oper_pw = item.oper_pw;
                            result.branch_tel = item.branch_tel;
                            result.oper_name = item.oper_name;
                            result.menu_no = item.menu_no;
                            result.MenuType = item.menu_type;

                            break;
                        }

                        //不是同一分支，不可登录, 1001收银不受此限制
                        if (param.branch_no != result.sBranch_no && !verifyUser.Equals("1001"))
                        {
                            result.errMsg = "操作员不属于机构" + param.branch_no;
                            result.bResult = false;
                            Log.WriteDebug(typeof(BizSysOper), result.errMsg); ;
                            return result;
                        }

                        //判断密码是否正确
                        if (userinfo.sUserPwd != result.oper_pw)
                        {
                            result.errMsg = "密码错误";
                            result.bResult = false;
                            Log.WriteDebug(typeof(BizSysOper), result.errMsg); ;
                            return result;
                        }

                    }
                    else
                    {
                        result.errMsg = "无数据记录";
                        result.bResult = false;
                        result.sErrCode = Utils.ToStringEx((int)ErrorCodes.DBNoRecord);
                        Log.WriteDebug(typeof(BizSysOper), retParm); ;
                        return result;
                    }
                }
                else
                {
                    result.errMsg = resultLocal.errMsg;
                    result.bResult = false;
                    result.sErrCode = Utils.ToStringEx((int)ErrorCodes.DBNoRecord);
                    Log.WriteDebug(typeof(BizSysOper), resultLocal); ;
                    return result;
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizSysOper), ex);
            }
            return result;

        }

        /// <summary>
        /// 获取服务员所属门店
        /// </summary>
        /// <param name="saleMan"></param>
        /// <returns></returns>
        public sys_operParam GetSaleMan(string saleMan)
        {
            // Stays null when the request throws; otherwise it holds whatever object the proxy
            // returns.
            sys_operParam paramInfo = null;

            sys_operParam param = new sys_operParam();

            try
            {
                // OperGetBranch query by operator id within the current softid; branch_no is not
                // sent.
                param.bizType = BizType.OperGetBranch;
                param.softid = SysParam.softId;
                param.oper_id = saleMan;
                param.iPageSize = -1;

                if (SysParam.IsCloudModel)
                {
                    paramInfo = SrvProxy.AliSrvProxy.WebRequestObj<sys_operParam>(pubQueryModel.WCF_ExecSql_Model, param);
                }
                else
                   paramInfo = SrvProxy.PosProxy.WebRequestObj<sys_operParam>(pubQueryModel.WCF_ExecSql_Model, param);

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizSysOper), ex); ;
            }

            return paramInfo;

        }
        /// <summary>
        /// 获取服务员名称
        /// </summary>
        /// <param name="saleMan"></param>
        /// <returns></returns>
        public string GetSaleManName(string saleMan)
        {
            // A null lookup, including one after a logged exception, yields an empty name.
            sys_operParam paramInfo = GetSaleMan(saleMan);

            if (paramInfo != null)
                return paramInfo.oper_name;
            else
                return string.Empty;
        }



        /// <summary>
        ///  获取注册表内容保存终端编号
        /// </summary>
        /// <returns></returns>
        public static string GetRegTerminal()
        {
            string Terminal = string.Empty;
            try
            {
                RegistryKey local = Registry.CurrentUser;
                string sinfo = string.Empty;
                // Opened read-only; a missing key gives null and leaves the result empty, and the
                // using block closes the handle once the Terminal value is read.
                RegistryKey pConfigRegKey = local.OpenSubKey(keyName, false);
                if (pConfigRegKey != null)
                    using (pConfigRegKey)
                        Terminal = Utils.ToStringEx(pConfigRegKey.GetValue("Terminal"));
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(BizSysOper), e); ;
            }

            return Terminal;
        }

        /// <summary>
        ///  获取注册表内容保存机构
        /// </summary>
        /// <returns></returns>
        public static string GetRegJh()
        {
            string sRegJh = string.Empty;
            try
            {
                RegistryKey local = Registry.CurrentUser;
                string sinfo = string.Empty;
                // Same read-only pattern as GetRegTerminal, reading the JhNo value instead.
                RegistryKey pConfigRegKey = local.OpenSubKey(keyName, false);
                if (pConfigRegKey != null)
                    using (pConfigRegKey)
                        sRegJh = Utils.ToStringEx(pConfigRegKey.GetValue("JhNo"));

            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(BizSysOper), e);
            }

            return sRegJh;
        }




        /// <summary>
        /// 保存注册表中的内容,写入注册表需要当前程序的路径和机构
        /// </summary>		
        public static bool AddRegInfo(string JhNo, string Terminal)
        {
            try
            {
                RegistryKey local = Registry.CurrentUser;
                string sRulePath = string.Empty;
                // The running executable's path is stored under Path, alongside the two given
                // values.
                sRulePath = Application.ExecutablePath;
                // Opened for writing first; isRegInfo then checks separately, and when it reports
                // the key absent, any handle is closed and the key is created with CreateSubKey.
                RegistryKey rule = local.OpenSubKey(keyName, true);
                if (!isRegInfo())
                {
                    if (rule != null)
                        rule.Close();
                    rule = local.CreateSubKey(keyName);
                }
                try
                {
                    // All three values are written as strings, replacing any existing ones, and
                    // the finally closes the key even if a write fails.
                    rule.SetValue("JhNo", JhNo, RegistryValueKind.String);
                    rule.SetValue("Path", sRulePath, RegistryValueKind.String);
                    rule.SetValue("Terminal", Terminal, RegistryValueKind.String);
                }
                finally
                {
                    rule.Close();
                }

            }
            catch
            {
                // Any failure while opening, creating or writing becomes false, with nothing
                // logged.
                return false;
            }
            return true;
        }

        /// <summary>
        /// 判断当前的注册表中是否存在该程序的信息
        /// </summary>
        /// <returns></returns>
        private static bool isRegInfo()
        {
            try
            {
                RegistryKey local = Registry.CurrentUser;
                // Opened with write access, so a key that exists but cannot be opened for writing
                // also ends in the catch and counts as absent.
                RegistryKey myReg = local.OpenSubKey(keyName, true);
                
                if (myReg == null)
                    return false;

                // The handle is closed at once; only existence is reported.
                myReg.Close();
                return true;
            }
            catch
            {
                return false;
            }
        }


        /// <summary>
        /// 初始化资料
        /// </summary>
        /// <returns></returns>
        public BizResult InsertMenu(int softid, string branchNo, string JhNo)
        {
            BizResult result = new BizResult();
            sys_operParam param = new sys_operParam();

            try
            {
                // Asks the service to seed data for the given softid, branch and jh number; the
                // proxy follows the deployment mode.
                param.bizType = BizType.OperInitData;
                param.branch_no = branchNo;
                param.softid = softid;
                param.jh_no = JhNo;

                if (SysParam.IsCloudModel)
                {
                    result = SrvProxy.AliSrvProxy.WebRequest(pubQueryModel.WCF_ExecSql_Model, param);
                }
                else
                    result = SrvProxy.PosProxy.WebRequest(pubQueryModel.WCF_ExecSql_Model, param);
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizSysOper), ex); ;
            }

            return result;
        }

        /// <summary>
        /// 获取服务员列表资料
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public List<sys_operParam> GetSaleManLst(sys_operParam param)
        {
            PageQueryResult<sys_operParam> result = new PageQueryResult<sys_operParam>();
            List<sys_operParam> lst = new List<sys_operParam>();
            try
            {
                // Overwrites softid, bizType and branch_no on the caller's object with session
                // values, so only the caller's other fields shape the query.
                param.softid = SysParam.softId;
                param.bizType = BizType.OperGetSale;
                param.branch_no = SysParam.BranchNo;

                if (SysParam.IsCloudModel)
                {
                    result = SrvProxy.AliSrvProxy.WebRequestQuery<sys_operParam>(pubQueryModel.WCF_ExecSql_Model, param);
                }
                else
                    result = SrvProxy.PosProxy.WebRequestQuery<sys_operParam>(pubQueryModel.WCF_ExecSql_Model, param);

                // A null response leaves the empty list; otherwise LstResult is returned as it is.
                if (result != null)
                    lst = result.LstResult;
            }

            catch (Exception ex)
            {
                // The exception is written both to the file log and through BizLog, and the caller
                // only sees the list as it stood.
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizDesk), ex);
                BizLog.WriteLog(typeof(BizDesk), ex, null);
            }
            return lst;
        }


        /// <summary>
        /// 获取机构号
        /// </summary>
        /// <returns></returns>
        public static string GetJh()
        {
            string jh = string.Empty;

            try
            {
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizSysOper), ex); ;
            }

            return jh;

        }


        /// <summary>
        /// 读取菜单类别
        /// </summary>
        /// <returns></returns>
        public List<pos_menu_type> GetMenuTypeAll()
        {
            PageQueryResult<pos_menu_type> result = new PageQueryResult<pos_menu_type>();

            List<pos_menu_type> dMenuType = new List<pos_menu_type>();

            try
            {
                pos_menu_type param = new pos_menu_type();
                param.bizType = BizType.OperCommon;
                param.softid = SysParam.softId;
                // The session branch goes in branch_jg.
                param.branch_jg = SysParam.BranchNo; //传入机构号

                // In cloud mode the query goes through BizMenuType.GetPageLst instead of a proxy;
                // locally it uses the POS_PosMenuType_Model query model rather than
                // WCF_ExecSql_Model.
                if (SysParam.IsCloudModel)
                {
                    result = BizMenuType.GetPageLst(param);
                }
                else
                {
                    result = SrvProxy.PosProxy.WebRequestQuery<pos_menu_type>(pubQueryModel.POS_PosMenuType_Model, param);
                }

                // A null result keeps the empty list; on exception the list stays empty too, since
                // dMenuType is replaced only after a non-null result.
                if (result != null)
                    dMenuType = result.LstResult;

            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizDesk), ex);
                BizLog.WriteLog(typeof(BizDesk), ex, null);
            }

            return dMenuType;

        }
    }
}
