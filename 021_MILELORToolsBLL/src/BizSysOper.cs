/*
 * Authenticates operators either through a remote service or against the local database, chosen by
 * SysPara.Net. Both paths return a LoginUserResult that starts as a failure with a default message
 * and is marked successful only on a positive answer. It also looks up salesperson details and
 * names by number. Exceptions are logged and the default failed result is returned.
 */
namespace MILELOR.Tools.BLL
{
    using MILELOR.Tools.DAL;
    using MILELOR.Tools.Model;
    using MILELOR.Utility;
    using System;
    using System.Data;

    public class BizSysOper
    {
        private DalSysOper dalSysOper = new DalSysOper();

        public LoginUserResult Login(UserInfo userInfo)
        {
            var result = new LoginUserResult();
            // Both branches pass the password through HashEncode.DePwd once, the network branch
            // here and the local one inside LocalLogin, so the caller's UserInfo is changed in
            // place.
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

        public LoginUserResult LocalLogin(UserInfo userinfo)
        {
            //无网络登录
            userinfo.sUserPwd = HashEncode.DePwd(userinfo.sUserPwd);
            LoginUserResult result = new LoginUserResult
            {
                bResult = false,
                errMsg = "登录失败"
            };
            DataTable dtUser = null;
            try
            {
                dtUser = dalSysOper.UserLogin(userinfo);
                if (dtUser != null && dtUser.Rows.Count > 0)
                {
                    // Only the first row is used, since the loop breaks after reading it. Its
                    // columns are read by position as soft id, branch number, operator id and
                    // grant.
                    foreach (DataRow row in dtUser.Rows)
                    {
                        result.bResult = true;
                        result.softid = row[0].ToIntEx();
                        result.sBranch_no = row[1].ToStringEx(false);
                        result.operid = row[2].ToStringEx(false);
                        result.sGrant = row[3].ToStringEx(false);
                        break;
                    }
                }
                else
                {
                    result.errMsg = "用户名或密码错误";
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(BizSysOper), e);
            }
            return result;
        }

        public LoginUserResult LoginSvr(UserInfo userInfo)
        {
            var result = new LoginUserResult
            {
                bResult = false,
                errMsg = "登录失败"
            };
            try
            {
                // The user info is serialised to JSON and transformed by IOEDString.Request with a
                // fixed key, and the MD5 of the transformed text is sent alongside it.
                string json = JsonHelp.ToString(userInfo);
                string enData = IOEDString.Request(json, "<encryption-key>");
                string md5 = HashEncode.GetMD5(enData);
                Result ret = PosProxy.NetRequest(Condition.Login, enData, md5, "");
                if (!ret.bResult)
                {
                    result.errMsg = ret.errMsg;
                    result.sErrCode = ret.sErrCode;
                }
                else
                {
                    LoginUserResult resultJson = JsonHelp.ToObject<LoginUserResult>(ret.oResult.ToStringEx(false));
                    // A successful response replaces the default result wholesale, and a failed
                    // one only copies its message and code. A null response keeps the default
                    // message.
                    if (resultJson != null && resultJson.bResult)
                    {
                        result = resultJson;
                    }
                    else if (resultJson != null)
                    {
                        result.errMsg = resultJson.errMsg;
                        result.sErrCode = resultJson.sErrCode;
                    }
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(BizSysOper), e);
            }
            return result;
        }

        public static sys_operResult GetSaleManInfo(string sale_no)
        {
            sys_operResult result = null;
            // A null or empty number skips the lookup and returns null; GetSaleManName likewise
            // returns an empty string.
            if (!string.IsNullOrEmpty(sale_no))
            {
                result = DalSysOper.GetOperInfo(SysPara.softid, sale_no);
            }
            return result;
        }

        /// <summary>
        /// 取得业务员
        /// </summary>
        /// <param name="sale_no"></param>
        /// <returns></returns>
        public static string GetSaleManName(string sale_no)
        {
            string saleMan = string.Empty;
            if (!string.IsNullOrEmpty(sale_no))
            {
                saleMan = DalSysOper.GetOperName(SysPara.softid, sale_no);
            }
            return saleMan;
        }
    }
}
