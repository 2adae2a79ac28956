/*
 * Authenticates a cashier against either the server or the local database, depending on
 * SysPara.Net, and looks up cashier names. On both Login paths the password is decoded with
 * HashEncode.DePwd once: Login decodes it before calling LoginSvr, while LocalLogin decodes it
 * itself. Each check starts from a failure result and overwrites it only on success. Exceptions
 * are logged rather than thrown.
 */
using System;
using System.Data;
using MILELOR.Import.Model;
using MILELOR.Import.DAL;
using MILELOR.Utility;

namespace MILELOR.Import.BLL
{
    public class BizSysOper
    {
        DalSysOper dalSysOper = new DalSysOper();

        public LoginUserResult Login(UserInfo userInfo)
        {
            LoginUserResult result = new LoginUserResult();
            // SysPara.Net is the online flag that PosProxy sets from the outcome of its service
            // calls.
            if (SysPara.Net)
            {
                userInfo.sUserPwd = HashEncode.DePwd(userInfo.sUserPwd);
                result = LoginSvr(userInfo);
            }
            else
            {
                result = LocalLogin(userInfo);
            }
            return result;
        }

        /// <summary>
        /// 本地用户登录验证
        /// </summary>
        /// <param name="userinfo"></param>
        /// <returns></returns>
        public LoginUserResult LocalLogin(UserInfo userinfo)
        {
            // The decoded password is written back into the caller's UserInfo object.
            userinfo.sUserPwd = HashEncode.DePwd(userinfo.sUserPwd);
            LoginUserResult result = new LoginUserResult();
            result.bResult = false;
            result.errMsg = "登录失败";

            DataTable dt = null;
            try
            {
                dt = dalSysOper.UserLogin(userinfo);
                // Only the first row is read, by column position: softid, branch number, operator
                // id and grant string. A null or empty table gives the wrong-credentials message.
                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow item in dt.Rows)
                    {
                        result.bResult = true;
                        result.softid = item[0].ToIntEx();
                        result.sBranch_no = item[1].ToStringEx();
                        result.operid = item[2].ToStringEx();
                        result.sGrant = item[3].ToStringEx();

                        break;
                    }
                }
                else  //登录失败
                {
                    result.errMsg = "用户名或密码错误";
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizSysOper), ex);
            }

            return result;
        }

        /// <summary>
        /// 账户登录验证
        /// </summary>
        /// <param name="userInfo"></param>
        /// <returns></returns>
        public LoginUserResult LoginSvr(UserInfo userInfo)
        {
            LoginUserResult result = new LoginUserResult();
            result.bResult = false;
            result.errMsg = "登录失败";
            try
            {
                // The request is the UserInfo as JSON, encrypted with a fixed key string. It is
                // sent with the MD5 of the encrypted text and an empty key argument.
                string json = JsonHelp.ToString<UserInfo>(userInfo);
                string jsonEncrypt = IOEDString.Request(json, "CHANGEME");
                string md5 = HashEncode.GetMD5(jsonEncrypt);

                Result svrResult = PosProxy.NetRequest(Condition.Login, jsonEncrypt, md5, string.Empty);

                // A transport failure copies PosProxy's message and code into the login result.
                if (!svrResult.bResult)
                {
                    result.errMsg = svrResult.errMsg;
                    result.sErrCode = svrResult.sErrCode;
                }
                else
                {
                    // The reply is itself a serialized LoginUserResult. On success it replaces the
                    // whole result, and on rejection only its message and code are taken; a null
                    // parse keeps the generic failure.
                    LoginUserResult loginResult = JsonHelp.ToObject<LoginUserResult>(svrResult.oResult.ToStringEx());
                    if (loginResult != null && loginResult.bResult)
                    {
                        result = loginResult;
                    }
                    else if (loginResult != null)
                    {
                        result.errMsg = loginResult.errMsg;
                        result.sErrCode = loginResult.sErrCode;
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
        /// 根据工号获取收银员姓名
        /// </summary>
        /// <param name="sale_no"></param>
        /// <returns></returns>
        public static string GetSaleManName(string sale_no)
        {
            string sale_name = string.Empty;
            // A null or empty number returns an empty name without a database call.
            if (!string.IsNullOrEmpty(sale_no))
            {
                sale_name = DalSysOper.GetOperName(SysPara.softid, sale_no);
            } 
            
            return sale_name;
        }
    }
}
