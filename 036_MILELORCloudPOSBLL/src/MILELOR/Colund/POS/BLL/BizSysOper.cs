/*
 * Handles POS sign-in and related terminal housekeeping. Login checks credentials against the
 * server when SysPara.Net is set, and against the local database otherwise. Every server call
 * follows the same pattern: serialize a model to JSON, transform it with IOEDString.Request under
 * a key, MD5 the result as the sign, send it through PosProxy.NetRequest, then parse the returned
 * oResult as JSON. Failures are logged and the caller gets a default failure value, an empty
 * string or false, instead of an exception. The exception is AddLoginTime, which has no catch. The
 * registry methods share the static keyName under HKEY_CURRENT_USER and name their value by the
 * current trade plus "JhNo".
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using Microsoft.Win32;
using System;
using System.Data;
using System.Windows.Forms;
namespace MILELOR.Colund.POS.BLL
{
    /// <summary>
    /// 系统管理
    /// </summary>
    public class BizSysOper
    {
        #region 登录
        /// <summary>
        /// 用户登录
        /// </summary>
        /// <param name="userInfo"></param>
        /// <returns></returns>
        public LoginUserResult Login(UserInfo userInfo)
        {
            LoginUserResult loginResult = new LoginUserResult();
            if (MILELOR.Cloud.POS.Model.SysPara.Net)
            {
                // Only the network path applies DePwd here, because LocalLogin applies the same
                // call itself. Both paths overwrite sUserPwd on the caller's UserInfo object.
                userInfo.sUserPwd = HashEncode.DePwd(userInfo.sUserPwd);
                loginResult = LoginSvr(userInfo);
                if (loginResult.bResult)
                {
                    // A successful server login is overturned only when the returned tradeVer
                    // differs from "16" and the local trade is PosTrade.xptt. Other trades accept
                    // any tradeVer.
                    if (loginResult.tradeVer != "16")
                    {
                        if (SysPara.Trade == PosTrade.xptt)
                        {
                            loginResult.bResult = false;
                            loginResult.errMsg = "用户注册不是街市版本账号！";
                        }
                    }
                }
            }
            else
            {
                loginResult = LocalLogin(userInfo);
                // The key is fetched only when SysPara.VipNet is set. GetKey returns an empty
                // string on any failure, so sKey can be empty even after a successful local login.
                if (SysPara.VipNet)
                {
                    //取VIPKEY
                    loginResult.sKey = GetKey(userInfo);
                }
            }
            return loginResult;
        }

        public LoginUserResult LoginSvr(UserInfo userInfo)
        {
            // The result starts as a failure with a generic message, so the catch path and any
            // response that is not accepted both return failure without further assignments.
            LoginUserResult loginResult = new LoginUserResult();
            loginResult.bResult = false;
            loginResult.errMsg = "登录失败";
            try
            {
                string strJson = JsonHelp.ToString<UserInfo>(userInfo);
                // This call and GetKey pass a fixed literal to IOEDString.Request. Calls made
                // after login instead use the first eight characters of SysPara.Key and also pass
                // the full key to NetRequest.
                string str2 = IOEDString.Request(strJson, "CHANGEME");
                string sign = HashEncode.GetMD5(str2);
                Result result = PosProxy.NetRequest(Condition.UserCheck, str2, sign);
                if (!result.bResult)
                {
                    loginResult.errMsg = result.errMsg;
                    loginResult.sErrCode = result.sErrCode;
                }
                else
                {
                    // The response is nested. The outer Result's bResult reports whether the
                    // request went through, and its oResult holds a JSON LoginUserResult whose own
                    // bResult reports the login outcome.
                    LoginUserResult svrResult = JsonHelp.ToObject<LoginUserResult>(result.oResult.ToStringEx());
                    // BranchInfo must be non-null because its fields are read below. If branch_end
                    // has no value, .Value throws. The catch logs it and the method returns the
                    // initial failure, but parameters already saved above stay saved.
                    if ((svrResult != null) && svrResult.bResult && (svrResult.BranchInfo != null))
                    {
                        // Five system parameters are stored before the result is accepted, each
                        // with is_disp "1" and the server's softid. They are keyed by sys_id 1009,
                        // 1010, 1011, 1013 and 1014.
                        MILELOR.Cloud.POS.BLL.BizSysParam.SaveValue(new MILELOR.Cloud.POS.Model.Sys_systemParam
                        {
                            is_disp = "1",
                            softid = svrResult.softid,
                            sys_value = svrResult.softName,
                            sys_id = 1009.ToStringEx()
                        });
                        MILELOR.Cloud.POS.BLL.BizSysParam.SaveValue(new MILELOR.Cloud.POS.Model.Sys_systemParam
                        {
                            is_disp = "1",
                            softid = svrResult.softid,
                            sys_value = svrResult.BranchInfo.branch_name,
                            sys_id = 1010.ToStringEx()
                        });
                        MILELOR.Cloud.POS.BLL.BizSysParam.SaveValue(new MILELOR.Cloud.POS.Model.Sys_systemParam
                        {
                            is_disp = "1",
                            softid = svrResult.softid,
                            sys_value = svrResult.BranchInfo.branch_ver,
                            sys_id = 1011.ToStringEx()
                        });
                        MILELOR.Cloud.POS.BLL.BizSysParam.SaveValue(new MILELOR.Cloud.POS.Model.Sys_systemParam
                        {
                            is_disp = "1",
                            softid = svrResult.softid,
                            sys_value = svrResult.BranchInfo.branch_end.Value.ToString("yyyy-MM-dd"),
                            sys_id = 1013.ToStringEx()
                        });
                        MILELOR.Cloud.POS.BLL.BizSysParam.SaveValue(new MILELOR.Cloud.POS.Model.Sys_systemParam
                        {
                            is_disp = "1",
                            softid = svrResult.softid,
                            sys_value = svrResult.dSerTime,
                            sys_id = 1014.ToStringEx()
                        });
                        // On success the server's object is returned whole, so every field the
                        // caller reads, such as tradeVer and the grants, comes from the server.
                        loginResult = svrResult;
                    }
                    else
                    {
                        // When the server rejects the login or omits BranchInfo, only the message
                        // and code are copied, and bResult stays false.
                        loginResult.errMsg = svrResult.errMsg;
                        loginResult.sErrCode = svrResult.sErrCode;
                    }
                }
            }
            catch (Exception exception)
            {
                Log.WriteLog(typeof(BizSysOper), exception);
            }
            return loginResult;
        }

        public string GetKey(UserInfo userInfo)
        {
            string str = string.Empty;
            try
            {
                string strJson = JsonHelp.ToString<UserInfo>(userInfo);
                string str2 = IOEDString.Request(strJson, "CHANGEME");
                string sign = HashEncode.GetMD5(str2);
                Result result = PosProxy.NetRequest(Condition.GetKey, str2, sign);
                if (result.bResult)
                {
                    LoginUserResult loginResult = JsonHelp.ToObject<LoginUserResult>(result.oResult.ToStringEx());
                    // This uses the same acceptance test as LoginSvr, so BranchInfo must be
                    // present even though only sKey is read.
                    if ((loginResult != null) && loginResult.bResult && (loginResult.BranchInfo != null))
                    {
                        str = loginResult.sKey;
                    }

                }

            }
            catch (Exception exception)
            {
                Log.WriteLog(typeof(BizSysOper), exception);
            }
            return str;
        }

        /// <summary>
        /// 本地登录
        /// </summary>
        /// <param name="userinfo"></param>
        /// <returns></returns>
        public LoginUserResult LocalLogin(UserInfo userinfo)
        {
            userinfo.sUserPwd = HashEncode.DePwd(userinfo.sUserPwd);
            LoginUserResult result = new LoginUserResult();
            result.bResult = false;
            result.errMsg = "登录失败";
            DataTable operData = null;
            try
            {
                operData = dalSysOper.UserLogin(userinfo);
                // A null table and an empty table are treated alike, as a wrong user name or
                // password.
                if ((operData != null) && (operData.Rows.Count > 0))
                {
                    // Only the first row is read, since the loop breaks after filling the result.
                    foreach (DataRow dr in operData.Rows)
                    {
                        result.bResult = true;
                        result.softid = dr["softid"].ToIntEx();
                        result.sBranch_no = dr["branch_no"].ToStringEx();
                        result.operid = dr["oper_id"].ToStringEx();
                        result.sGrant = dr["menu_grant"].ToStringEx();
                        result.sGrantValue = dr["pos_grant_val"].ToStringEx();
                        break;
                    }

                    // For user id "1001", the row's menu_grant is replaced by
                    // DalCommon.GetDefaultGrant(), while pos_grant_val still comes from the row.
                    if (userinfo.sUserId == "1001")
                    {
                        result.sGrant = DalCommon.GetDefaultGrant();
                    }

                }
                else
                {
                    // Error code 1005 marks a credential mismatch. An exception instead leaves the
                    // generic "登录失败" message with no code.
                    result.errMsg = "用户名或密码错误";
                    result.sErrCode = 1005.ToStringEx();
                }
            }
            catch (Exception exception)
            {
                Log.WriteLog(typeof(BizSysOper), exception);
            }

            return result;
        }
        #endregion
        /// <summary>
        /// 查询员工
        /// </summary>
        /// <param name="saleMan"></param>
        /// <returns></returns>
        public string GetSaleMan(string saleMan)
        {
            // The query is scoped to the current SysPara softid and branch. Here sUserPwd carries
            // the softid as text rather than a password.
            return dalSysOper.GetSaleMan(new UserInfo
            {
                iSoftid = new int?(SysPara.softid),
                sBranch_no = SysPara.BranchNo,
                sUserId = saleMan,
                sUserPwd = SysPara.softid.ToStringEx()
            });
        }

        /// <summary>
        /// 查员工
        /// </summary>
        /// <param name="userInfo"></param>
        /// <returns></returns>
        public DataTable GetSaleManLst(UserInfo userInfo)
        {
            // The list and its total both hand the same UserInfo filter straight to DalSysOper.
            return dalSysOper.GetSaleManLst(userInfo);
        }

        public int GetSaleManLstTotal(UserInfo userInfo)
        {
            return dalSysOper.GetSaleManLstTotal(userInfo);
        }

        //GetSystemInt
        public Result GetSystemInt()
        {
            return PosProxy.GetSysVer();
        }

        /// <summary>
        /// 获取机号信息
        /// </summary>
        /// <returns></returns>
        public string GetSvrJhNo()
        {
            // jh_terminal is the MD5 of the CPU ID followed by the disk ID. jh_terminal2 appends
            // the computer name before hashing, so renaming the machine changes only jh_terminal2.
            HardwareEx hardware = new HardwareEx();
            Result netResult = new Result();
            sys_jhParam jhParam = new sys_jhParam();
            try
            {
                jhParam.branch_no = SysPara.BranchNo;
                jhParam.softid = new int?(SysPara.softid);
                jhParam.jh_name = hardware.GetComputerName();
                jhParam.jh_address = hardware.GetIPAddress();
                jhParam.jh_terminal2 = HashEncode.GetMD5(hardware.GetCpuID() + hardware.GetDiskId() + hardware.GetComputerName());
                jhParam.jh_terminal = HashEncode.GetMD5(hardware.GetCpuID() + hardware.GetDiskId());
                Log.WriteDebug("CPU序列号：" + hardware.GetCpuID());
                Log.WriteDebug("硬盘序列号：" + hardware.GetDiskId());
                Log.WriteDebug("得出Md5：" + hardware.GetDiskId());
                string strJson = JsonHelp.ToString<sys_jhParam>(jhParam);
                // Substring(0, 8) throws when SysPara.Key is shorter than eight characters. The
                // catch logs it and the method returns an empty string or whatever the default
                // Result yields.
                string str2 = IOEDString.Request(strJson, SysPara.Key.Substring(0, 8));
                string sign = HashEncode.GetMD5(str2);
                Result result2 = PosProxy.NetRequest(Condition.GetMachineNo, str2, sign, SysPara.Key);
                Log.WriteDebug("服务端获取机号失败");
                // The outer oResult is parsed into an inner Result, and the string returned is
                // that inner Result's oResult. A null parse result gives an empty string.
                netResult = JsonHelp.ToObject<Result>(result2.oResult.ToStringEx());
            }
            catch (Exception exception)
            {
                Log.WriteLog(typeof(BizSysOper), exception);
            }
            return netResult == null ? string.Empty : netResult.oResult.ToStringEx();
        }
        public static void AddLoginTime()
        {
            int lastTime = 0;
            Sys_systemParam spm = new Sys_systemParam();
            // The login counter is stored as text under sys_id 1005. A missing or empty value
            // counts as 0, so the first call saves "1", and a stored "7" becomes "8". A
            // non-numeric stored value makes int.Parse throw to the caller.
            string value = MILELOR.Cloud.POS.BLL.BizSysParam.GetValue(1005.ToString());
            if (!string.IsNullOrEmpty(value))
            {
                lastTime = int.Parse(value);
            }
            spm.softid = SysPara.softid;
            spm.is_disp = "1";
            spm.sys_value = (lastTime + 1).ToStringEx();
            spm.sys_id = 1005.ToStringEx();
            MILELOR.Cloud.POS.BLL.BizSysParam.SaveValue(spm);
        }

        public static string GetSaleManName(string sale_no)
        {
            string saleManName = string.Empty;
            // A null or empty sale_no skips the database lookup and returns an empty string.
            if (!string.IsNullOrEmpty(sale_no))
            {
                saleManName = DalSysOper.GetOperName(SysPara.softid, sale_no);
            }
            return saleManName;
        }

        /// <summary>
        /// 获取最大流水号
        /// </summary>
        /// <returns></returns>
        public static bool GetMaxSheetNo()
        {
            // True means the server answered successfully, whether or not a local row was added.
            // Any failure, including an exception, gives false.
            bool flag = false;
            try
            {
                pos_t_sheetno sheetNo = new pos_t_sheetno();
                sheetNo.softid = SysPara.softid;
                sheetNo.branch_no = SysPara.BranchNo;
                sheetNo.jh_no = SysPara.Jh;
                sheetNo.oper_date = DateTimeEx.GetNowDate;
                string strJson = JsonHelp.ToString<pos_t_sheetno>(sheetNo);
                string str2 = IOEDString.Request(strJson, SysPara.Key.Substring(0, 8));
                string sign = HashEncode.GetMD5(str2);
                Result result = PosProxy.NetRequest(Condition.MaxSheetNo, str2, sign, SysPara.Key);
                if ((result != null) && result.bResult)
                {
                    Result result2 = JsonHelp.ToObject<Result>(result.oResult.ToStringEx());
                    if (result2.bResult)
                    {
                        // The server's maximum flow id is compared with the local one for the same
                        // softid, branch, machine and date. A new row is added only when the
                        // server's is higher. For example, server 120 against local 95 adds a row
                        // with flow_id 120, while server 80 against local 95 adds nothing and
                        // still returns true.
                        int num = result2.oResult.ToIntEx();
                        int num2 = new DalSheetNo().GetFlowId(SysPara.softid, sheetNo.branch_no, sheetNo.jh_no, sheetNo.oper_date).ToIntEx();
                        if (num > num2)
                        {
                            sheetNo.flow_id = num;
                            new DalSheetNo().Add(sheetNo);
                        }
                        flag = true;
                    }
                }
            }
            catch (Exception exception)
            {
                Log.WriteLog(typeof(BizSysOper), exception);
            }
            return flag;
        }

        /// <summary>
        /// 获取注册的机器号
        /// </summary>
        /// <returns></returns>
        public static string GetRegJhTerminal()
        {
            string str = string.Empty;
            try
            {
                RegistryKey keyLocal = Registry.CurrentUser;// 获得了CurrentUser
                string strRegKey = string.Empty;
                using (RegistryKey regKey = keyLocal.OpenSubKey(BizSysOper.keyName, true))
                {
                    // The value name is the trade text plus "JhNo", so each trade keeps its own
                    // terminal number under the same key.
                    str = regKey.GetValue(SysPara.Trade.ToStringEx() + "JhNo").ToStringEx();
                }
            }
            catch (Exception exception)
            {
                Log.WriteLog(typeof(BizSysOper), exception);
            }
            return str;
        }

        /// <summary>
        /// 公共方法：删除注册表
        /// </summary>
        public static void DelRegJhTerminal()
        {
            try
            {
                RegistryKey keyLocal = Registry.CurrentUser;// 获得了CurrentUser
                string strRegKey = string.Empty;
                using (RegistryKey regKey = keyLocal.OpenSubKey(BizSysOper.keyName, true))
                {
                    // DeleteValue throws when the value is absent. That case, and a missing key,
                    // end in the catch and are only logged.
                    regKey.DeleteValue(SysPara.Trade.ToStringEx() + "JhNo");
                }
            }
            catch (Exception exception)
            {
                Log.WriteLog(typeof(BizSysOper), exception);
            }
        }

        /// <summary>
        /// 公共方法：注册key
        /// </summary>
        public static bool AddRegInfo(string JhNo)
        {
            RegistryKey keyLocal = Registry.CurrentUser;// 获得了CurrentUser
            string strRegKey = string.Empty;
            strRegKey = Application.ExecutablePath;
            RegistryKey regKey = null;
            try
            {
                // The key is opened first. If isRegInfo reports it missing, it is created and
                // reopened, so regKey is non-null before SetValue.
                regKey = keyLocal.OpenSubKey(BizSysOper.keyName, true);// 打开一个已经存在的子键
                if (!isRegInfo())// 子键不存在
                {
                    keyLocal.CreateSubKey(keyName).Close();// 正在创建子键
                    regKey = keyLocal.OpenSubKey(BizSysOper.keyName, true);// 打开一个已经存在的子键
                }
                // The number is written as a string value. Any exception returns false, and the
                // finally block closes the key on every path.
                regKey.SetValue(SysPara.Trade.ToStringEx() + "JhNo", JhNo, RegistryValueKind.String);
                regKey.Close();// 关闭指定的键

            }
            catch
            {
                return false;// 注册不成功
            }
            finally
            {
                if (regKey != null) regKey.Close();
            }
            return true;// 已经注册成功
        }

        /// <summary>
        ///  判断是否已注册
        /// </summary>
        /// <returns></returns>
        private static bool isRegInfo()
        {
            try
            {
                RegistryKey keyLocal = Registry.CurrentUser;// 获得了CurrentUser
                // The key is opened writable only to test whether it exists. A null return means
                // it is absent, and the handle is closed straight away.
                RegistryKey regKey = keyLocal.OpenSubKey(BizSysOper.keyName, true);// 打开一个已经存在的子键
                if (regKey == null) return false;
                regKey.Close();
                return true;

            }
            catch
            {
                return false;// 未注册
            }
        }

        /// <summary>
        /// 上传终端版本
        /// </summary>
        /// <returns></returns>
        public Result UploadLogPosver()
        {
            // On an exception this fresh Result is returned. A server-side failure is logged but
            // the server's Result is still returned, so callers must check bResult.
            Result result = new Result();
            try
            {
                log_posver ls_posver = new log_posver();
                ls_posver.softid = SysPara.softid;
                ls_posver.branch_no = SysPara.BranchNo;
                ls_posver.jh_no = SysPara.Jh;
                // item_ver and ItemId both hold SysPara.Trade converted to an int. current_ver is
                // the locally installed version from BizUpdateApp.
                ls_posver.item_ver = SysPara.Trade.ToIntEx();
                ls_posver.current_ver = BizUpdateApp.BizGetLocalVer();
                ls_posver.oper_id = SysPara.operId;
                ls_posver.pos_from = "PC";
                ls_posver.ItemId = SysPara.Trade.ToIntEx();

                string strJson = JsonHelp.ToString<log_posver>(ls_posver);
                string concal = IOEDString.Request(strJson, SysPara.Key.Substring(0, 8));
                string sign = HashEncode.GetMD5(concal);
                result = PosProxy.NetRequest(Condition.UploadPosver, concal, sign, SysPara.Key);
                if (!result.bResult)
                {
                    Log.WriteLog(typeof(BizSysOper), "终端版本前端日志上传失败!" + result.errMsg);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizSysOper), ex); ;
            }
            return result;
        }
        /// <summary>
        /// This data-access object belongs to each instance. The static methods instead use
        /// DalSysOper.GetOperName or create a new DalSheetNo for each call.
        /// </summary>
        private DalSysOper dalSysOper = new DalSysOper();
        private string branchNo = string.Empty;
        /// <summary>
        /// This subkey of HKEY_CURRENT_USER is shared by GetRegJhTerminal, DelRegJhTerminal,
        /// AddRegInfo and isRegInfo.
        /// </summary>
        private static string keyName = @"Software\EvteBex\Cloudpos";

    }
}
