/*
 * Validates user logins either against the POS server or against the local database. Login picks
 * the path from SysPara.Net. Online, it decodes the password with HashEncode.DePwd, calls LoginSvr
 * and then checks that the account's tradeVer matches SysPara.Trade. Offline, it calls LocalLogin,
 * which does its own DePwd. Both paths return a LoginUserResult whose bResult starts false with a
 * generic failure message.
 */
using System;
using System.Data;
using MILELOR.Printer.DAL;
using MILELOR.Printer.Model;
using MILELOR.Utility;
using Result = MILELOR.Printer.Model.Result;

namespace MILELOR.Printer.BLL
{
    /// <summary>
    /// 查询pos参数表
    /// </summary>
    public class BizSysOper
    {
        DalSysOper dalSysOper = new DalSysOper();

        /// <summary>
        /// 登录验证
        /// </summary>
        /// <param name="userInfo"></param>
        /// <returns></returns>
        public LoginUserResult Login(UserInfo userInfo)
        {
            LoginUserResult resultU = new LoginUserResult();

            if (SysPara.Net)
            {
                // DePwd overwrites userInfo.sUserPwd in place, so reusing the same UserInfo for a
                // second Login or LocalLogin call decodes the already decoded password again.
                userInfo.sUserPwd = HashEncode.DePwd(userInfo.sUserPwd);
                resultU = LoginSvr(userInfo);
                if (resultU.bResult)
                {
                    // A Business trade needs tradeVer "1" and a Food trade needs "2". For example,
                    // tradeVer "2" under Business turns a successful server login into a failure,
                    // while any other trade value skips both checks.
                    if (resultU.tradeVer != "1" && SysPara.Trade == PosTrade.Business)
                    {
                        resultU.bResult = false;
                        resultU.errMsg = "用户注册不是零售版本账号！";
                    }
                    if (resultU.tradeVer != "2" && SysPara.Trade == PosTrade.Food)
                    {
                        resultU.bResult = false;
                        resultU.errMsg = "用户注册不是快餐版本账号！";
                    }
                }



            }
            else
            {
                resultU = LocalLogin(userInfo);
            }

            return resultU;
        }

        /// <summary>
        /// 本地登录验证
        /// </summary>
        /// <param name="userinfo"></param>
        /// <returns></returns>
        public LoginUserResult LocalLogin(UserInfo userinfo)
        {
            userinfo.sUserPwd = HashEncode.DePwd(userinfo.sUserPwd);
            LoginUserResult result = new LoginUserResult();
            result.bResult = false;
            result.errMsg = "登录失败";
            DataTable _dt = null;
            try
            {
                _dt = dalSysOper.UserLogin(userinfo);

                if (_dt != null && _dt.Rows.Count > 0)
                {
                    // Only the first row is read, by column position: softid, branch number,
                    // operator id and grant string.
                    foreach (DataRow dr in _dt.Rows)
                    {
                        result.bResult = true;
                        result.softid = dr[0].ToIntEx();
                        result.sBranch_no = dr[1].ToStringEx();
                        result.operid = dr[2].ToStringEx();
                        result.sGrant = dr[3].ToStringEx();
                        break;
                    }
                }
                else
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
        /// 网络登录验证
        /// </summary>
        /// <param name="userInfo"></param>
        /// <returns></returns>
        public LoginUserResult LoginSvr(UserInfo userInfo)
        {
            var result = new LoginUserResult();

            result.bResult = false;
            result.errMsg = "登录失败";

            try
            {
                
                var json = JsonHelp.ToString(userInfo);
                // Login requests are encoded with a fixed key and sent with an empty session key,
                // unlike the Upload calls, which use SysPara.Key.
                var svrJosn = IOEDString.Request(json, "LOGINKEY");
                var md5 = HashEncode.GetMD5(svrJosn);

                Result _result = PosProxy.NetRequest(Condition.Login, svrJosn, md5, "");

                // A transport failure copies its error text and code; a successful transport whose
                // parsed answer is null leaves the generic failure message.
                if (!_result.bResult)
                {
                    result.errMsg = _result.errMsg;
                    result.sErrCode = _result.sErrCode;
                }
                else
                {
                    LoginUserResult loginResult = JsonHelp.ToObject<LoginUserResult>(_result.oResult.ToStringEx());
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


    }
}
