/*
 * Implements the operator-facing business logic of a mobile ordering and cashier service on top of
 * a local SQL Server database and a remote registration server. SerHostLogin checks the client's
 * version type against server configuration, then checks the operator's group, status, branch and
 * password, and builds a login result with branch, company, key and dongle data. The authorization
 * methods decrypt the registration account and password from server configuration and call the
 * registration server with an MD5 check value. They then parse its reply, which starts with "0:"
 * for failure or "1:" for success and carries fields separated by '^'. The remaining methods list,
 * add and demote cashier records, list branches, and pass through dongle, license and card-key
 * lookups; most of them reject any request whose softid is not a fixed value. The only state the
 * methods share is the errorEr field.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Net;
using System.Text;
using MILELOR.DBUtility;
using MILELOR.Mobile.Model;
using MILELOR.Utility;
using System.Data;


namespace MILELOR.Mobile.BLL.ELNELIX
{
    /// <summary>
    /// Each public operation returns a result object instead of throwing for expected failures.
    /// Only GeOperInfo rethrows. A few methods, such as InsertOperator and CardAddlenReal, have no
    /// try block, so errors raised inside them reach the caller.
    /// </summary>
    public class BizUserInfo : IUserInfo
    {
        /// <summary>
        /// Holds the ErrorCode a method last chose. Every method assigns it immediately before
        /// converting it to the integer string stored in sErrCode, so no method depends on a value
        /// another call left behind.
        /// </summary>
        private ErrorCode errorEr;

        /// <summary>
        /// 主机登录获取校验码、序列号
        /// </summary>
        /// <param name="param">用户登录参数</param>
        /// <returns>登录结果</returns>
        public override LoginUserResult SerHostLogin(LoginUserParam param)
        {
            // The result is filled in stages. Any early return builds a fresh failure object with
            // tradeVer "1", and only the full success path populates this instance before the
            // final return.
            LoginUserResult loginResult = new LoginUserResult();

            // A SqlException and any other exception are handled separately below, and each
            // replaces errMsg. If one is thrown after bResult was set to true, for example while
            // the login log is written or the dongle is checked, bResult stays true and only the
            // message changes.
            try
            {
                // Reads the server's download configuration. A blank varType is treated as "0", so
                // a server with no type configured behaves as the "0" case below.
                Server res = BLUitils.GetServerDownCfg();
                string key = string.IsNullOrWhiteSpace(res.softId) ? "" : EncryptUtil.Decrypt(res.softId);
                string varType = string.IsNullOrWhiteSpace(res.varType) ? "0" : res.varType;//从此字段获取服务端 数据库前缀类型（yd_,yd1000_,webpos_）的账号，确认是否支持出现

                // When the server type is "1", the client must send varType "1" and execYDJH "1".
                // Failing either check returns a mismatch error before the database is touched.
                if (varType == "1")//yd1000_ 服务端账号,为经营助手账号
                {
                    //11.11 前端头 版本类型 不同时 禁止登录，并返回错误信息到前端
                    if( Utility.UtilityHandler.ToStringEx(param.varType)  != varType)
                    {
                        // Compares the client's varType after it passes through ToStringEx, so a
                        // null client value does not match "1" and is rejected here.
                        return new LoginUserResult() { bResult = false, tradeVer = "1", errMsg = "服务端匹配账号为经营助手，前端版本匹配失败，请检查前端版本 或 服务端企业账号信息 是否匹配！" };
                    }
                    if (param.execYDJH != "1")
                    {
                        return new LoginUserResult() { bResult = false, tradeVer = "1", errMsg = "服务端匹配账号为经营助手，前端验证失败，请检查前端版本 或 服务端企业账号信息 是否匹配！" };
                    }


                }
                // When the server type is "0", the client varType must be "0" or blank. For any
                // other server type, such as "2", neither block runs and the client type is not
                // checked.
                if(varType == "0" || string.IsNullOrWhiteSpace(varType))        // yd_ 为移动开单助手  ; "" 默认为0
                {
                    // 11.11 前端头 版本类型 不同时，禁止登录，并返回错误信息到前端
                    if (Utility.UtilityHandler.ToStringEx(param.varType) == "0" ||  string.IsNullOrWhiteSpace(Utility.UtilityHandler.ToStringEx(param.varType)))  
                    {
                       //放行
                    }
                    else  //api端发送的类型不为移动开单助手  且非空 ，属性不匹配，返回登录失败信息
                    {
                         // Reached when the server is type "0" and the client sent a non-blank
                         // value other than "0", for example "1".
                         return new LoginUserResult() { bResult = false, tradeVer = "1", errMsg = "服务端匹配账号为移动开单助手，前端版本匹配失败，请检查前端版本 或 服务端企业账号信息 是否匹配！" };
                    }                   
                }

                // Single quotes are doubled so the operator id can sit inside the SQL string
                // literals built with string.Format below. A null id becomes an empty string.
                string sUserId = (param.sUserId ?? "").Replace("'", "''");
                // The first gate requires the operator to belong to a group marked is_cashier =
                // '1'. If that count is zero, the operator can still pass by belonging to group
                // '1000'.
                int iCount1 = UtilityHandler.ToIntEx(DbHelperSQL.GetSingle(string.Format("select COUNT(*)  from bi_t_people_info a,sa_t_operator_group b where a.oper_type=b.oper_type and b.is_cashier='1' and a.oper_id='{0}' ", sUserId)));
                if (iCount1 < 1)
                {
                    // Operators in group '1000' pass even when their group is not flagged as a
                    // cashier group. The same count is repeated further down to set isAdmin.
                    int iCount2 = UtilityHandler.ToIntEx(DbHelperSQL.GetSingle(string.Format("select  COUNT(*)   from bi_t_people_info a,sa_t_operator_group b where a.oper_type=b.oper_type and b.oper_type='1000' and a.oper_id='{0}' ", sUserId)));
                    // Only when both counts are zero is the login refused as "not a front-desk
                    // operator".
                    if (iCount2 <= 0)
                    {
                        Utility.Log.WriteDebug(typeof(BizUserInfo), "6 不是前台操作员");
                        return new LoginUserResult() { bResult = false, tradeVer = "1", errMsg = "不是前台操作员！" };
                    }
                }

                //修改操作员表示
                StringBuilder strSql = new StringBuilder();
                // This query adds two conditions the counts above did not check: oper_status must
                // be '1', and the operator's branch_no must be '*' or the requested branch. An
                // operator who passed the group check can therefore still be refused here with the
                // "disabled" message.
                strSql.Append("select a.oper_id,a.oper_name,a.branch_no,a.oper_pw,b.cashier_grant from bi_t_people_info a,sa_t_operator_group b  where  ");
                strSql.Append(" a.oper_type=b.oper_type and (b.is_cashier='1' or b.oper_type='1000') and a.oper_id=@operId and   a.oper_status='1'   and " + //增加 权限组别 为前台权限组和 超级管理员企业
                               " ( a.branch_no='*' or a.branch_no=@sBranch_no)  ");

                // This query is parameterized with fixed sizes of 4 characters for the operator id
                // and 6 for the branch number. It uses the raw param.sUserId rather than the
                // quote-doubled copy.
                SqlParameter[] parameters = {
					        new SqlParameter("@operId", SqlDbType.VarChar,4),
                            new SqlParameter("@sBranch_no", SqlDbType.VarChar,6)};
                parameters[0].Value = param.sUserId;
                parameters[1].Value = param.sBranch_no;

                DataTable dt = DbHelperSQL.QueryTable(strSql.ToString(), parameters);
                Utility.Log.WriteDebug(typeof(BizUserInfo), "7 获取操作员");
                // An empty table covers a disabled operator, an unknown operator id and a branch
                // mismatch alike. All of them are reported as "operator disabled".
                if (dt == null || dt.Rows == null || dt.Rows.Count <= 0)
                {
                    Utility.Log.WriteDebug(typeof(BizUserInfo), "该操作员已停用");
                    return new LoginUserResult() { bResult = false, tradeVer = "1", errMsg = "该操作员已停用！" };
                }

                // Re-checks the returned row's branch. It passes only when branch_no is the
                // wildcard '*' or equals the requested branch exactly.
                if (UtilityHandler.ToStringEx(dt.Rows[0]["branch_no"]) != "*" && UtilityHandler.ToStringEx(dt.Rows[0]["branch_no"]) != param.sBranch_no)
                {
                    Utility.Log.WriteDebug(typeof(BizUserInfo), "机构错误:" + UtilityHandler.ToStringEx(dt.Rows[0]["branch_no"]) + ";" + param.sBranch_no);
                    return new LoginUserResult() { bResult = false, tradeVer = "1", errMsg = "操作员所属机构错误！" };
                }
                // A blank stored password does not mean "no password required". It is refused
                // further down with a prompt to set a password in the back office.
                if (!string.IsNullOrWhiteSpace(UtilityHandler.ToStringEx(dt.Rows[0]["oper_pw"])))
                {
                    string pwd = UtilityHandler.ToStringEx(dt.Rows[0]["oper_pw"]);
                    // The first acceptance path compares the client password, upper-cased, with
                    // the stored value as is. For example, input "abc" matches a stored "ABC".
                    if (!(param.sUserPwd ?? "").ToUpper().Equals(pwd))
                    {
                        // The second acceptance path passes the stored value through EncPassword
                        // and then DePwd, and compares the untouched client input with that
                        // output. Login fails only when both comparisons fail.
                        string ec = EncryptUtil.EncPassword(pwd);
                        string de = HashEncode.DePwd(ec);
                        if (!(param.sUserPwd ?? "").Equals(de))
                        {
                            return new LoginUserResult() { bResult = false, tradeVer = "1", errMsg = "密码错误！" };
                        }
                    }


                }
                else
                {

                    Utility.Log.WriteDebug(typeof(BizUserInfo), "密码错误:未设置密码");
                    return new LoginUserResult() { bResult = false, tradeVer = "1", errMsg = "请先在后台设置操作员密码！" };
                }
                // The operator name is kept for the login log written after success.
                string operName = UtilityHandler.ToStringEx(dt.Rows[0]["oper_name"]);
                Utility.Log.WriteDebug(typeof(BizUserInfo), "9 获取企业");
                // The company name comes from the first sys_t_customer_i row with branch_no '00',
                // independent of the requested branch. An empty result gives an empty softName
                // rather than a failure.
                string companyName = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select top 1 name from sys_t_customer_i  where branch_no='00' "));
                Utility.Log.WriteDebug(typeof(BizUserInfo), "10 获取机构");
                strSql = new StringBuilder();
                // Looks up the requested branch itself. The operator row may carry '*', so the
                // branch name has to come from bi_t_branch_info.
                strSql.Append("select  branch_no,branch_name from bi_t_branch_info  where   branch_no=@sBranch_no   ");

                parameters = new SqlParameter[1] { 
                 new SqlParameter("@sBranch_no", SqlDbType.VarChar,6), };
                parameters[0].Value = param.sBranch_no;
                DataTable dtBrach = DbHelperSQL.QueryTable(strSql.ToString(), parameters);
                Utility.Log.WriteDebug(typeof(BizUserInfo), "11 获取机构");
                // A missing branch stops the login even after the password has been accepted.
                if (dtBrach == null || dtBrach.Rows == null || dtBrach.Rows.Count <= 0)
                {
                    Utility.Log.WriteDebug(typeof(BizUserInfo), "获取机构失败，该机构不存在");
                    return new LoginUserResult() { bResult = false, tradeVer = "1", errMsg = "获取机构失败，该机构不存在！" };
                }

                #region 判断用户是否是超级用户

                // isAdmin starts at "0" and becomes "1" only when the operator belongs to group
                // '1000'. A cashier-group operator outside '1000' stays "0".
                loginResult.isAdmin = "0";
                int iAdmin = UtilityHandler.ToIntEx(DbHelperSQL.GetSingle(string.Format("select  COUNT(*)   from bi_t_people_info a,sa_t_operator_group b where a.oper_type=b.oper_type and b.oper_type='1000' and a.oper_id='{0}' ", sUserId)));
                if (iAdmin> 0)
                {
                    loginResult.isAdmin = "1";
                }
                #endregion

                // cashier_grant comes from the operator's group row and is returned unchanged as
                // sGrant.
                string sGrant = UtilityHandler.ToStringEx(dt.Rows[0]["cashier_grant"]);
                loginResult.operid = param.sUserId;
                loginResult.sBranch_no = UtilityHandler.ToStringEx(dtBrach.Rows[0]["branch_no"]);
                // softid is fixed at -5 in the login result and in branchInfo. Other methods in
                // this class reject requests whose softid differs from -5, the value returned
                // here.
                loginResult.softid = -5;
                loginResult.softName = companyName;
                loginResult.sGrant = sGrant;
                loginResult.tradeVer = "1";
                // dSerTime is the server's local time, formatted as yyyy-MM-dd HH:mm:ss.
                loginResult.dSerTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                // The session key is derived from the fixed "-5", the operator id and the
                // requested branch number, so it changes when any of these changes.
                loginResult.sKey = HashEncode.GetKey("-5", param.sUserId, param.sBranch_no);
                loginResult.branchInfo = new sys_t_branch_info();
                // The branch validity window is synthesized, not read from the database. It spans
                // from one year before the current server time to one year after it, with iDay
                // fixed at 999 and status and version at "1".
                loginResult.branchInfo.branch_end = DateTime.Now.AddYears(1).ToString("yyyy-MM-dd HH:mm:ss");
                loginResult.branchInfo.branch_name = UtilityHandler.ToStringEx(dtBrach.Rows[0]["branch_name"]); ;
                loginResult.branchInfo.branch_no = param.sBranch_no;
                loginResult.branchInfo.branch_start = DateTime.Now.AddYears(-1).ToString("yyyy-MM-dd HH:mm:ss");
                loginResult.branchInfo.branch_status = "1";
                loginResult.branchInfo.branch_ver = "1";
                loginResult.branchInfo.iDay = 999;
                loginResult.branchInfo.softid = -5;


                // Success is recorded before the login log insert and the dongle lookup. A failed
                // dongle lookup therefore does not undo the login.
                loginResult.bResult = true;
                loginResult.errMsg = "登录成功！";
                //插入登录日志
                new DataOperationBL().InsertOperatorLog(param, operName);

                /*2012年12月22日 增加收银员登录返回加密狗信息*/
                string dongleStr = string.Empty;
                // The dongle string is attached only when the check succeeds. Otherwise its
                // message is logged and the login still returns success without dongle data.
                Result result = new BizAndroidCashierLogin().CheckServiceSiteReturn(out dongleStr);
                if (result.bResult)
                {
                    loginResult.dongle = dongleStr;
                }
                else
                {
                    Log.WriteLog(typeof(BizUserInfo), "登录成功,查询加密狗信息有提示：" + result.errMsg);
                }
            }
            catch (SqlException ex)
            {
                // Database errors get a message pointing at connection settings. The SqlException
                // clause must stay ahead of the general Exception clause, or it would never be
                // reached.
                Log.WriteLog(typeof(BizUserInfo), ex);
                loginResult.errMsg = "数据库信息错误，请检查数据库IP，端口，用户、密码是否设置正确";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizUserInfo), ex);
                loginResult.errMsg = "数据错误";
            }
            return loginResult;
        }

        /// <summary>
        /// 获取服务端配置文件获取操作员信息
        /// </summary>
        /// <param name="operId">操作员编号</param>
        /// <returns>操作员信息</returns>
        public List<yd_sa_t_operator_i> GeOperInfo(string operId)
        {
            // Returns an empty list when no row matches, and an exception when the query fails.
            List<yd_sa_t_operator_i> operList = new List<yd_sa_t_operator_i>();
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select a.oper_id from bi_t_people_info a,sa_t_operator_group b ");
                strSql.Append(" where a.oper_type=b.oper_type and b.is_cashier='1' and  a.oper_status='1'  ");
                // A blank operId lists every active cashier-group operator. Otherwise the
                // quote-doubled id limits the result to that operator. Group '1000' is not
                // included here unless it is also flagged as a cashier group.
                if (!string.IsNullOrWhiteSpace(operId))
                    strSql.AppendFormat("  and a.oper_id='{0}' ", operId.Replace("'", "''"));
                // Only oper_id is read from each row; every other field of the returned models
                // keeps its default.
                DataTable dt = DbHelperSQL.QueryTable(strSql.ToString());
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    yd_sa_t_operator_i info = null;
                    foreach (DataRow row in dt.Rows)
                    {
                        info = new yd_sa_t_operator_i();
                        info.oper_id = UtilityHandler.ToStringEx(row["oper_id"]);
                        operList.Add(info);
                    }
                }

            }
            catch (SqlException ex)
            {
                Log.WriteLog(typeof(BizUserInfo), ex);
                // Both catch clauses log and then rethrow, so callers see the original exception.
                // The second clause also writes a debug entry first.
                throw;
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(BizUserInfo), e);
                Log.WriteDebug(typeof(BizUserInfo));
                throw;
            }
            return operList;
        }

        ///获取收银员档案授权-得到删除的标识
        public override int GetOperCount()
        {
            // Returns the number of active operators in cashier-flagged groups. It returns -2 on a
            // database error and -3 on any other error, so a negative value is never a real count.
            int iCount = 0;
            try
            {
                // string.Format has no placeholders here and passes the fixed query text through
                // unchanged.
                iCount = UtilityHandler.ToIntEx(DbHelperSQL.GetSingle(
               string.Format(" select count(*)  from bi_t_people_info a,sa_t_operator_group b" +
                    "     where   a.oper_type=b.oper_type and b.is_cashier='1'  and   a.oper_status='1'   "
               )));
            }
            catch (SqlException ex)
            {
                Log.WriteLog(typeof(BizUserInfo), ex);
                iCount = -2;//数据库错误
            }
            catch (Exception e)
            {
                iCount = -3;//系统错误
                Log.WriteLog(typeof(BizUserInfo), e);
                Log.WriteDebug(typeof(BizUserInfo));
            }
            return iCount;
        }

        /// <summary>
        /// 授权验证
        /// </summary>
        /// <param name="param">授权验证参数</param>
        /// <returns>授权验证结果</returns>
        public override ExeResult AuthorizationCheck(AuthorizationCheckParam param)
        {
            // The result starts as a failure, and status becomes true only by reaching the end of
            // the try block. Every early return leaves it false with a specific message.
            ExeResult exeResult = new ExeResult();
            exeResult.message = "验证失败！";
            exeResult.status = false;
            try
            {
                /*数据库配置读取*/
                Server setConfig = BLUitils.GetServerCfg();
                #region 授权参数获取
                // The registration account and password are stored encrypted in server
                // configuration and decrypted on each call. They are sent in clear in the request
                // URL built below.
                string loginGuid = param.sGuid;
                string lno = EncryptUtil.Decrypt(setConfig.softId);
                string lnopw = EncryptUtil.Decrypt(setConfig.lgPwd);
                #endregion

                // Without a registration URL, account and password, there is nothing to call. The
                // method returns before any network request.
                if (string.IsNullOrWhiteSpace(BLUitils.getRegURL) ||
                    string.IsNullOrWhiteSpace(lno) || string.IsNullOrWhiteSpace(lnopw))
                {

                    exeResult.message = "注册授权验证信息没有填写，请于服务处填写信息";
                    return exeResult;
                }

                #region 加密原文格式
                string encrypt;
                // The check value is the MD5 of the login GUID, the account and the GUID again.
                // For GUID "g" and account "L", it hashes "gLg".
                encrypt = encrypt = EncryptUtil.Md5String(string.Format("{0}{1}{0}", loginGuid, lno));
                Log.WriteDebug("loginGuid:" + loginGuid);
                Log.WriteDebug("lno:" + lno);
                Log.WriteDebug("encrypt:" + encrypt);
                #endregion

                // The GetNoDog action sends the account, password, login GUID, operator id, check
                // value and client IP as query parameters. The values are inserted as they are,
                // without URL encoding.
                string requestUri = string.Format("{0}/Register/RegisterNoDogXML.aspx?Action=GetNoDog&lno={1}&lnopw={2}&lg={3}&oid={4}&encrypt={5}&ip={6}", BLUitils.getRegURL, lno, lnopw, loginGuid, param.sUserId, encrypt, param.lgIp);

                // A transport failure from the helper is reported with the helper's own message,
                // before the reply is parsed.
                ExeResult exeResult1 = BLUitils.GetHtmlVontentByUrl(requestUri, 10 * 1000);
                if (!exeResult1.status)
                {
                    exeResult.message = exeResult1.message;
                    return exeResult;
                }
                else
                {
                    string desResult = exeResult1.message.Trim();
                    if (string.IsNullOrWhiteSpace(desResult))
                    {
                        exeResult.message = "注册信息 验证失败！";
                        return exeResult;
                    }
                    else
                    {
                        // Replies of two characters or fewer, such as a bare "1:", cannot carry
                        // fields and are rejected with the double-exclamation failure.
                        if (desResult.Length > 2)
                        {
                            // A "0:" reply is a refusal. The exact expiry text is rewritten to
                            // include the account number, and any other refusal text is returned
                            // verbatim.
                            if (desResult.Substring(0, 2) == "0:")
                            {
                                // This is an exact string comparison, so an expiry reply with
                                // extra trailing text passes through unchanged. The Query, Exec
                                // and Del methods below use Contains instead.
                                if (desResult == "0:【注册信息服务器验证失败】软件已过期!!")
                                    exeResult.message = "【注册信息服务器验证失败】注册账号【" + lno + "】软件已过期!!";
                                else
                                    exeResult.message = desResult;
                                return exeResult;
                            }
                            else
                            {
                                // Anything that starts with neither "0:" nor "1:" is treated as a
                                // server message and returned as the error.
                                if (desResult.Substring(0, 2) != "1:")
                                {
                                    exeResult.message = desResult;
                                    return exeResult;
                                }

                                // Strips the "1:" prefix, then splits on '^'. For "1:a^3^b^c^X",
                                // temp becomes ["a","3","b","c","X"].
                                desResult = desResult.Substring(2);
                                string[] temp = desResult.Split(new char[] { '^' });
                                // At least five fields are needed because fields 1 and 4 are read.
                                // Split never returns null, so only the length test can trigger
                                // here.
                                if (temp == null || temp.Length < 5)
                                {
                                    exeResult.message = "注册信息 验证失败！！！";
                                    return exeResult;
                                }
                                // Field 1 is the maximum online count, converted with 0 as the
                                // fallback. In the example above, maxOnline becomes 3.
                                exeResult.maxOnline = UtilityHandler.ToInt(temp[1], 0).Value;

                                string temp3 = UtilityHandler.GetEmpty(temp[4], "");

                                // Field 4 must equal a second MD5, taken over the GUID, the first
                                // check value and the GUID again. The reply is therefore tied to
                                // this login GUID and account.
                                if (temp3 != EncryptUtil.Md5String(string.Format("{0}{1}{0}", loginGuid, encrypt)))
                                {
                                    exeResult.message = "注册信息验证失败，校验码错误！";
                                    return exeResult;
                                }
                                exeResult.message = "注册信息验证成功！";
                            }
                        }
                        else
                        {
                            exeResult.message = "注册信息 验证失败！！";
                            return exeResult;
                        }

                    }
                }
            }
            catch (SqlException ex)
            {
                Log.WriteLog(typeof(BizUserInfo), ex);
                exeResult.message = "请求验证失败，异常信息，" + ex.Message;
                return exeResult;
            }
            catch (WebException webe)
            {
                Log.WriteLog(typeof(BizUserInfo), webe);
                exeResult.message = "请求验证失败，网络出现异常，异常信息，" + webe.Message;
                Log.WriteLog(typeof(BizUserInfo), webe);
                return exeResult;
            }
            catch (Exception e)
            {
                exeResult.message = "注册信息验证过程中发生异常：" + e.Message;
                Log.WriteLog(typeof(BizUserInfo), e);
                return exeResult;
            }
            // Only a reply that passed every check reaches this line and sets status to true.
            exeResult.status = true;
            return exeResult;
        }

        /// <summary>
        /// 授权验证2
        /// </summary>
        /// <param name="param">授权验证参数</param>
        /// <returns>授权验证结果</returns>
        public override ExeResult AuthorizationCheck2(AuthorizationCheckParam param)
        {
            // Follows the same flow as AuthorizationCheck. It differs in the action, the extra tp
            // parameter, the expiry date it returns, and the logging of malformed replies.
            ExeResult exeResult = new ExeResult();
            exeResult.message = "验证失败！";
            exeResult.status = false;
            try
            {
                /*数据库配置读取*/
                Server setConfig = BLUitils.GetServerCfg();
                #region 授权参数获取
                string loginGuid = param.sGuid;
                string lno = EncryptUtil.Decrypt(setConfig.softId);
                string lnopw = EncryptUtil.Decrypt(setConfig.lgPwd);
                #endregion

                if (string.IsNullOrWhiteSpace(BLUitils.getRegURL) ||
                    string.IsNullOrWhiteSpace(lno) || string.IsNullOrWhiteSpace(lnopw))
                {

                    exeResult.message = "注册授权验证信息没有填写，请于服务处填写信息";
                    return exeResult;
                }

                #region 加密原文格式
                string encrypt;
                encrypt = encrypt = EncryptUtil.Md5String(string.Format("{0}{1}{0}", loginGuid, lno));
                Log.WriteDebug("loginGuid:" + loginGuid);
                Log.WriteDebug("lno:" + lno);
                Log.WriteDebug("encrypt:" + encrypt);
                #endregion

                // 到期时间，  刷新在线用户
                string requestUri = string.Format("{0}/Register/RegisterNoDogXML.aspx?Action=GetNoDogType&lno={1}&lnopw={2}&lg={3}&oid={4}&encrypt={5}&ip={6}&tp={7}", BLUitils.getRegURL, lno, lnopw, loginGuid, param.sUserId, encrypt, param.lgIp, "2");

                // Uses the GetNoDogType action with tp fixed to "2". The reply layout is the same
                // as GetNoDog, except that field 2 is read as a date.
                ExeResult exeResult1 = BLUitils.GetHtmlVontentByUrl(requestUri, 10 * 1000);
                if (!exeResult1.status)
                {
                    exeResult.message = exeResult1.message;
                    return exeResult;
                }
                else
                {
                    string desResult = exeResult1.message.Trim();
                    if (string.IsNullOrWhiteSpace(desResult))
                    {
                        exeResult.message = "注册信息 验证失败！";
                        return exeResult;
                    }
                    else
                    {
                        if (desResult.Length > 2)
                        {
                            if (desResult.Substring(0, 2) == "0:")
                            {
                                if (desResult == "0:【注册信息服务器验证失败】软件已过期!!")
                                    exeResult.message = "【注册信息服务器验证失败】注册账号【" + lno + "】软件已过期!!";
                                else
                                    exeResult.message = desResult;
                                return exeResult;
                            }
                            else
                            {
                                if (desResult.Substring(0, 2) != "1:")
                                {
                                    exeResult.message = desResult;
                                    return exeResult;
                                }

                                desResult = desResult.Substring(2);
                                string[] temp = desResult.Split(new char[] { '^' });
                                if (temp == null || temp.Length < 5)
                                {
                                    Log.WriteLog(typeof(BizUserInfo), "注册信息 验证失败！！！" + desResult);
                                    exeResult.message = "注册信息 验证失败！！！";
                                    return exeResult;
                                }
                                exeResult.maxOnline = UtilityHandler.ToInt(temp[1], 0).Value;
                                // Field 2 holds the expiry time. It is normalized to yyyy-MM-dd,
                                // for example "2/3/2030 0:00" becomes "2030-02-03" under a culture
                                // that parses it that way.
                                exeResult.time = temp[2];
                                try
                                {
                                    exeResult.time = Convert.ToDateTime(exeResult.time).ToString("yyyy-MM-dd");
                                }
                                catch (Exception)
                                {
                                    // An unparseable date does not fail the check. It becomes an
                                    // empty time string, and validation continues with the
                                    // checksum.
                                    exeResult.time = "";
                                }

                                string temp3 = UtilityHandler.GetEmpty(temp[4], "");

                                // The checksum rule is identical to AuthorizationCheck: field 4
                                // against the MD5 of GUID, first check value, GUID.
                                if (temp3 != EncryptUtil.Md5String(string.Format("{0}{1}{0}", loginGuid, encrypt)))
                                {
                                    exeResult.message = "注册信息验证失败，校验码错误！";
                                    return exeResult;
                                }
                                exeResult.message = "注册信息验证成功！";
                            }
                        }
                        else
                        {
                            Log.WriteLog(typeof(BizUserInfo), "注册信息 验证失败！！" + desResult);
                            exeResult.message = "注册信息 验证失败！！";
                            return exeResult;
                        }


                    }
                }
            }
            catch (SqlException ex)
            {
                Log.WriteLog(typeof(BizUserInfo), ex);
                exeResult.message = "请求验证失败，异常信息，" + ex.Message;
                return exeResult;
            }
            catch (WebException webe)
            {
                Log.WriteLog(typeof(BizUserInfo), webe);
                exeResult.message = "请求验证失败，网络出现异常，异常信息，" + webe.Message;
                return exeResult;
            }
            catch (Exception e)
            {
                exeResult.message = "注册信息验证过程中发生异常：" + e.Message;
                Log.WriteLog(typeof(BizUserInfo), e);
                return exeResult;
            }
            exeResult.status = true;
            return exeResult;
        }

        #region GDC_Server_Com 公用方法
        /// <summary>
        /// 查询授权（新）
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result QueryAuthorization(QueryAuthorizationParam param)
        {
            // Failures here also set sErrCode. Only missing configuration gets its own code; every
            // other failure uses the same network or service code.
            Result result = new Result();
            result.errMsg = "验证失败！";
            result.bResult = false;
            try
            {
                /*数据库配置读取*/
                Server setConfig = BLUitils.GetServerCfg();

                #region 授权参数获取
                string loginGuid = param.sGuid;//登录Guid
                string lno = EncryptUtil.Decrypt(setConfig.softId);//注册账户:加密
                string lnopw = EncryptUtil.Decrypt(setConfig.lgPwd);//注册密码:加密
                #endregion

                // Missing configuration is the one case reported with the 授权未找到对应验证软件用户 code.
                if (string.IsNullOrWhiteSpace(BLUitils.getRegURL) ||
                    string.IsNullOrWhiteSpace(lno) ||
                    string.IsNullOrWhiteSpace(lnopw))
                {
                    errorEr = ErrorCode.授权未找到对应验证软件用户;
                    result.sErrCode = ((int)errorEr).ToString();
                    result.errMsg = "注册授权验证信息没有填写，请于服务处填写信息";//授权未找到对应验证软件用户并且注册用户登录密码错误
                    return result;
                }

                #region 加密原文格式
                string encrypt;
                encrypt = encrypt = EncryptUtil.Md5String(string.Format("{0}{1}{0}", loginGuid, lno));
                Log.WriteDebug("loginGuid:" + loginGuid);
                Log.WriteDebug("lno:" + lno);
                Log.WriteDebug("encrypt:" + encrypt);
                #endregion


                // The QueryNoDog action sends no operator id or IP, only the account, password,
                // GUID and check value.
                string requestUri = string.Format("{0}/Register/RegisterNoDogXML.aspx?Action=QueryNoDog&lno={1}&lnopw={2}&lg={3}&encrypt={4}", BLUitils.getRegURL, lno, lnopw, loginGuid, encrypt);

                string desResult = string.Empty;

                ExeResult exeResult = BLUitils.GetHtmlVontentByUrl(requestUri, 10 * 1000);
                if (!exeResult.status)
                {
                    errorEr = ErrorCode.未知错误原因网络请求失败上传服务地址服务未打开;
                    result.sErrCode = ((int)errorEr).ToString();
                    result.errMsg = exeResult.message;
                    return result;
                }
                else
                {
                    desResult = exeResult.message.Trim();
                    if (string.IsNullOrWhiteSpace(desResult))
                    {
                        result.errMsg = "注册信息 验证失败！";
                        errorEr = ErrorCode.未知错误原因网络请求失败上传服务地址服务未打开;
                        result.sErrCode = ((int)errorEr).ToString();
                        return result;
                    }
                    else
                    {
                        if (desResult.Length > 2)
                        {
                            if (desResult.Substring(0, 2) == "0:")
                            {
                                // Uses Contains, so any "0:" reply holding the expiry text is
                                // rewritten with the account number, even if more text follows.
                                if (desResult.Contains("0:【注册信息服务器验证失败】软件已过期"))
                                    result.errMsg = "【注册信息服务器验证失败】注册账号【" + lno + "】软件已过期!!";
                                else
                                    result.errMsg = desResult;
                                errorEr = ErrorCode.未知错误原因网络请求失败上传服务地址服务未打开; ;
                                result.sErrCode = ((int)errorEr).ToString();
                                return result;
                            }
                            else
                            {
                                if (desResult.Substring(0, 2) != "1:")
                                {
                                    result.errMsg = desResult;
                                    errorEr = ErrorCode.未知错误原因网络请求失败上传服务地址服务未打开;
                                    result.sErrCode = ((int)errorEr).ToString();
                                    return result;
                                }
                                desResult = desResult.Substring(2);
                                string[] temp = desResult.Split(new char[] { '^' });
                                // Split never yields null, so this branch does not run. A reply
                                // with fewer than two fields throws on the index below and is
                                // reported by the general catch.
                                if (temp == null)
                                {
                                    result.errMsg = "注册信息 验证失败！！！";
                                    errorEr = ErrorCode.未知错误原因网络请求失败上传服务地址服务未打开;
                                    result.sErrCode = ((int)errorEr).ToString();
                                    Log.WriteLog(typeof(BizUserInfo), "注册信息 验证失败！！！" + desResult);
                                    return result;
                                }
                                // For this action the server echoes the first check value itself
                                // in field 1. There is no second hash as in AuthorizationCheck.
                                string temp3 = UtilityHandler.GetEmpty(temp[1], "");


                                if (temp3 != encrypt)
                                {

                                    result.errMsg = "注册信息验证失败，校验码错误！";
                                    errorEr = ErrorCode.未知错误原因网络请求失败上传服务地址服务未打开;
                                    result.sErrCode = ((int)errorEr).ToString();
                                    return result;
                                }
                                result.errMsg = "注册信息验证成功！";

                                // The "no online users" marker is tested on the whole reply after
                                // the prefix. When present, the call succeeds with that text and
                                // no user list, and field 2 is not read.
                                if (desResult.Contains("无在线用户"))
                                {
                                    result.errMsg = "无在线用户";
                                    result.bResult = true;
                                    return result;
                                }
                                // Field 2 is a JSON array of online sessions. A reply with fewer
                                // than three fields throws here, and the general catch turns that
                                // into an error.
                                string strUserName = temp[2];//已登陆用户集合
                                List<sys_t_online> res = JsonHelp.ToObject<List<sys_t_online>>(strUserName);
                                List<sys_t_onlineResult> res1 = new List<sys_t_onlineResult>();

                                // Each session is copied to a result model with only login_no,
                                // loginguid and oper_id, so other fields in the server's JSON are
                                // not passed to the caller.
                                foreach (var item in res)
                                {
                                    sys_t_onlineResult sysTOnlineResult = new sys_t_onlineResult()
                                    {
                                        login_no = item.login_no,
                                        loginguid = item.loginguid,
                                        oper_id = item.oper_id
                                    };
                                    res1.Add(sysTOnlineResult);
                                }
                                // The list goes back as a JSON string in oResult, not as an
                                // object.
                                result.oResult = JsonHelp.ToString<List<sys_t_onlineResult>>(res1);

                                result.bResult = true;
                            }
                        }
                        else
                        {
                            result.errMsg = "注册信息 验证失败！！";
                            errorEr = ErrorCode.未知错误原因网络请求失败上传服务地址服务未打开;
                            result.sErrCode = ((int)errorEr).ToString();
                            Log.WriteLog(typeof(BizUserInfo), "注册信息 验证失败！！" + desResult);
                            return result;
                        }
                    }
                }
            }
            catch (SqlException ex)
            {
                Log.WriteLog(typeof(BizUserInfo), ex);
                errorEr = ErrorCode.未知错误原因网络请求失败上传服务地址服务未打开;
                result.sErrCode = ((int)errorEr).ToString();
                result.errMsg = "请求验证失败，异常信息，" + ex.Message;
                return result;
            }
            catch (WebException webe)
            {
                Log.WriteLog(typeof(BizUserInfo), webe);
                errorEr = ErrorCode.未知错误原因网络请求失败上传服务地址服务未打开;
                result.sErrCode = ((int)errorEr).ToString();
                result.errMsg = "请求验证失败，网络出现异常，异常信息，" + webe.Message;
                return result;
            }
            catch (Exception e)
            {
                result.errMsg = "注册信息验证过程中发生异常：" + e.Message;
                errorEr = ErrorCode.未知错误原因网络请求失败上传服务地址服务未打开;
                result.sErrCode = ((int)errorEr).ToString();
                Log.WriteLog(typeof(BizUserInfo), e);
                return result;
            }
            // Reached only after the user list has been serialized, and it repeats the true
            // already set there.
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// 执行授权
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result ExecAuthorization(QueryAuthorizationParam param)
        {
            // The ExecNoDog flow has the same preamble and checks as QueryAuthorization. On
            // success it returns the server's flag and message instead of a user list.
            Result result = new Result();
            result.errMsg = "验证失败！";
            result.bResult = false;
            try
            {
                /*数据库配置读取*/
                Server setConfig = BLUitils.GetServerCfg();

                #region 授权参数获取
                string loginGuid = param.sGuid;//登录Guid
                string lno = EncryptUtil.Decrypt(setConfig.softId);//注册账户:加密
                string lnopw = EncryptUtil.Decrypt(setConfig.lgPwd);//注册密码:加密
                #endregion

                if (string.IsNullOrWhiteSpace(BLUitils.getRegURL) || string.IsNullOrWhiteSpace(lno) || string.IsNullOrWhiteSpace(lnopw))
                {
                    errorEr = ErrorCode.授权未找到对应验证软件用户;
                    result.sErrCode = ((int)errorEr).ToString();
                    result.errMsg = "注册授权验证信息没有填写，请于服务处填写信息";//授权未找到对应验证软件用户并且注册用户登录密码错误
                    return result;
                }

                #region 加密原文格式
                string encrypt;
                encrypt = encrypt = EncryptUtil.Md5String(string.Format("{0}{1}{0}", loginGuid, lno));
                Log.WriteDebug("loginGuid:" + loginGuid);
                Log.WriteDebug("lno:" + lno);
                Log.WriteDebug("encrypt:" + encrypt);
                #endregion


                // The request carries no operator id, so the server acts on the account and login
                // GUID alone.
                string requestUri = string.Format("{0}/Register/RegisterNoDogXML.aspx?Action=ExecNoDog&lno={1}&lnopw={2}&lg={3}&encrypt={4}", BLUitils.getRegURL, lno, lnopw, loginGuid, encrypt);

                string desResult = string.Empty;

                ExeResult exeResult = BLUitils.GetHtmlVontentByUrl(requestUri, 10 * 1000);
                if (!exeResult.status)
                {
                    errorEr = ErrorCode.未知错误原因网络请求失败上传服务地址服务未打开;
                    result.sErrCode = ((int)errorEr).ToString();
                    result.errMsg = exeResult.message;
                    return result;
                }
                else
                {
                    desResult = exeResult.message.Trim();
                    if (string.IsNullOrWhiteSpace(desResult))
                    {
                        errorEr = ErrorCode.未知错误原因网络请求失败上传服务地址服务未打开;
                        result.sErrCode = ((int)errorEr).ToString();
                        result.errMsg = "注册信息 验证失败！";
                        return result;
                    }
                    else
                    {
                        if (desResult.Length > 2)
                        {
                            if (desResult.Substring(0, 2) == "0:")
                            {
                                if (desResult.Contains("0:【注册信息服务器验证失败】软件已过期"))
                                    result.errMsg = "【注册信息服务器验证失败】注册账号【" + lno + "】软件已过期!!";
                                else
                                {
                                    // Hitting the online-user limit counts as a handled outcome.
                                    // bResult is true, oResult is 0, and the 执行授权不需要执行返回提示信息 code
                                    // tells the caller to show the server's text.
                                    if (desResult.Contains("【注册信息服务器】对不起，目前已达到最大在线用户数"))
                                    {
                                        // oResult is the integer 0 here, while the success path
                                        // below stores the field's string, so callers see
                                        // different types for this value.
                                        result.oResult = 0;//是否实际执行授权
                                        result.errMsg = desResult;
                                        errorEr = ErrorCode.执行授权不需要执行返回提示信息;
                                        result.sErrCode = ((int)errorEr).ToString();
                                        result.bResult = true;
                                        return result;
                                    }
                                    result.errMsg = desResult;
                                }
                                errorEr = ErrorCode.未知错误原因网络请求失败上传服务地址服务未打开;
                                result.sErrCode = ((int)errorEr).ToString();
                                return result;
                            }
                            else
                            {
                                if (desResult.Substring(0, 2) != "1:")
                                {
                                    result.errMsg = desResult;
                                    errorEr = ErrorCode.未知错误原因网络请求失败上传服务地址服务未打开;
                                    result.sErrCode = ((int)errorEr).ToString();
                                    return result;
                                }
                                desResult = desResult.Substring(2);
                                string[] temp = desResult.Split(new char[] { '^' });
                                if (temp == null)
                                {
                                    result.errMsg = "注册信息 验证失败！！！";
                                    errorEr = ErrorCode.未知错误原因网络请求失败上传服务地址服务未打开;
                                    result.sErrCode = ((int)errorEr).ToString();
                                    Log.WriteLog(typeof(BizUserInfo), "注册信息 验证失败！！！" + desResult);
                                    return result;
                                }
                                // Here the echoed check value sits in field 2, not field 1 as in
                                // QueryAuthorization. With fewer than three fields, the index
                                // throws into the general catch.
                                string temp3 = UtilityHandler.GetEmpty(temp[2], "");

                                if (temp3 != encrypt)
                                {
                                    result.errMsg = "注册信息验证失败，校验码错误！";
                                    errorEr = ErrorCode.未知错误原因网络请求失败上传服务地址服务未打开;
                                    result.sErrCode = ((int)errorEr).ToString();
                                    return result;
                                }
                                result.errMsg = "注册信息验证成功！";
                                // Field 1 is returned as the flag, as a string, that tells whether
                                // authorization was actually carried out.
                                string val = temp[1];
                                result.oResult = val;//是否实际执行授权
                                // Field 0, the server's description of the login limit, replaces
                                // the success text just set. For "1:Limit on, 1 seat^1^<check>",
                                // errMsg becomes "Limit on, 1 seat" and oResult becomes "1".
                                result.errMsg = temp[0];//"登录限制：已启用，台数：1";
                                result.bResult = true;
                            }
                        }
                        else
                        {
                            result.errMsg = "注册信息 验证失败！！";
                            errorEr = ErrorCode.未知错误原因网络请求失败上传服务地址服务未打开;
                            result.sErrCode = ((int)errorEr).ToString();
                            Log.WriteLog(typeof(BizUserInfo), "注册信息 验证失败！！" + desResult);
                            return result;
                        }
                    }
                }
            }
            catch (SqlException ex)
            {
                Log.WriteLog(typeof(BizUserInfo), ex);
                errorEr = ErrorCode.未知错误原因网络请求失败上传服务地址服务未打开;
                result.sErrCode = ((int)errorEr).ToString();
                result.errMsg = "请求验证失败，异常信息，" + ex.Message;
                return result;
            }
            catch (WebException webe)
            {
                Log.WriteLog(typeof(BizUserInfo), webe);
                result.errMsg = "请求验证失败，网络出现异常，异常信息，" + webe.Message;
                errorEr = ErrorCode.未知错误原因网络请求失败上传服务地址服务未打开;
                result.sErrCode = ((int)errorEr).ToString();
                return result;
            }
            catch (Exception e)
            {
                result.errMsg = "注册信息验证过程中发生异常：" + e.Message;
                errorEr = ErrorCode.未知错误原因网络请求失败上传服务地址服务未打开;
                result.sErrCode = ((int)errorEr).ToString();
                Log.WriteLog(typeof(BizUserInfo), e);
                return result;
            }
            result.bResult = true;
            return result;
        }



        /// <summary>
        /// 删除授权
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result DelAuthorization(DelAuthorizationParam param)
        {
            // Asks the registration server to remove an operator's authorization for this login
            // GUID. Unlike Query and Exec, the reply is not checked against the MD5 value.
            Result result = new Result();
            result.errMsg = "验证失败！";
            result.bResult = false;
            try
            {
                /*数据库配置读取*/
                Server setConfig = BLUitils.GetServerCfg();

                #region 授权参数获取
                string loginGuid = param.sGuid;//登录Guid
                string lno = EncryptUtil.Decrypt(setConfig.softId);//注册账户:加密
                string lnopw = EncryptUtil.Decrypt(setConfig.lgPwd);//注册密码:加密
                #endregion

                if (string.IsNullOrWhiteSpace(BLUitils.getRegURL) || string.IsNullOrWhiteSpace(lno) || string.IsNullOrWhiteSpace(lnopw))
                {
                    errorEr = ErrorCode.授权未找到对应验证软件用户;
                    result.sErrCode = ((int)errorEr).ToString();
                    result.errMsg = "注册授权验证信息没有填写，请于服务处填写信息";//授权未找到对应验证软件用户并且注册用户登录密码错误
                    return result;
                }

                #region 加密原文格式
                string encrypt;
                encrypt = encrypt = EncryptUtil.Md5String(string.Format("{0}{1}{0}", loginGuid, lno));
                Log.WriteDebug("loginGuid:" + loginGuid);
                Log.WriteDebug("lno:" + lno);
                Log.WriteDebug("encrypt:" + encrypt);
                #endregion

                // DelNoDog is the one authorization call in this group that sends an operator id,
                // taken from param.operId.
                string requestUri = string.Format("{0}/Register/RegisterNoDogXML.aspx?Action=DelNoDog&lno={1}&lnopw={2}&lg={3}&oid={4}&encrypt={5}", BLUitils.getRegURL, lno, lnopw, loginGuid, param.operId, encrypt);

                string desResult = string.Empty;

                ExeResult exeResult = BLUitils.GetHtmlVontentByUrl(requestUri, 10 * 1000);
                if (!exeResult.status)
                {
                    errorEr = ErrorCode.未知错误原因网络请求失败上传服务地址服务未打开;
                    result.sErrCode = ((int)errorEr).ToString();
                    result.errMsg = exeResult.message;
                    return result;
                }
                else
                {
                    desResult = exeResult.message.Trim();
                    if (string.IsNullOrWhiteSpace(desResult))
                    {
                        errorEr = ErrorCode.未知错误原因网络请求失败上传服务地址服务未打开;
                        result.sErrCode = ((int)errorEr).ToString();
                        result.errMsg = "注册信息 验证失败！";
                        return result;
                    }
                    else
                    {
                        if (desResult.Length > 2)
                        {
                            // An expiry reply is rewritten with the account number. Every "0:"
                            // reply fails with the general network or service code.
                            if (desResult.Substring(0, 2) == "0:")
                            {
                                if (desResult.Contains("0:【注册信息服务器验证失败】软件已过期"))
                                    result.errMsg = "【注册信息服务器验证失败】注册账号【" + lno + "】软件已过期!!";
                                else
                                    result.errMsg = desResult;
                                errorEr = ErrorCode.未知错误原因网络请求失败上传服务地址服务未打开;
                                result.sErrCode = ((int)errorEr).ToString();
                                return result;
                            }
                            else
                            {
                                if (desResult.Substring(0, 2) != "1:")
                                {
                                    result.errMsg = desResult;
                                    errorEr = ErrorCode.未知错误原因网络请求失败上传服务地址服务未打开;
                                    ;
                                    result.sErrCode = ((int)errorEr).ToString();
                                    return result;
                                }
                                desResult = desResult.Substring(2);
                                string[] temp = desResult.Split(new char[] { '^' });
                                if (temp == null)
                                {
                                    result.errMsg = "注册信息 验证失败！！！";
                                    errorEr = ErrorCode.未知错误原因网络请求失败上传服务地址服务未打开;
                                    result.sErrCode = ((int)errorEr).ToString();
                                    Log.WriteLog(typeof(BizUserInfo), "注册信息 验证失败！！！" + desResult);
                                    return result;
                                }
                                // Field 1 is returned in errMsg, not in oResult. A reply with no
                                // '^' makes temp[1] throw, which the general catch reports.
                                string val = temp[1];//删除操作员是否实际被删除 0:未实际删除  1:已实际删除
                                result.errMsg = val;
                                result.bResult = true;
                            }
                        }
                        else
                        {
                            result.errMsg = "注册信息 验证失败！！";
                            errorEr = ErrorCode.未知错误原因网络请求失败上传服务地址服务未打开;
                            result.sErrCode = ((int)errorEr).ToString();
                            Log.WriteLog(typeof(BizUserInfo), "注册信息 验证失败！！" + desResult);
                            return result;
                        }
                    }
                }
            }
            catch (SqlException ex)
            {
                Log.WriteLog(typeof(BizUserInfo), ex);
                errorEr = ErrorCode.未知错误原因网络请求失败上传服务地址服务未打开;
                result.sErrCode = ((int)errorEr).ToString();
                result.errMsg = "请求验证失败，异常信息，" + ex.Message;
                return result;
            }
            catch (WebException webe)
            {
                Log.WriteLog(typeof(BizUserInfo), webe);
                errorEr = ErrorCode.未知错误原因网络请求失败上传服务地址服务未打开;
                result.sErrCode = ((int)errorEr).ToString();
                result.errMsg = "请求验证失败，网络出现异常，异常信息，" + webe.Message;
                return result;
            }
            catch (Exception e)
            {
                errorEr = ErrorCode.未知错误原因网络请求失败上传服务地址服务未打开;
                result.sErrCode = ((int)errorEr).ToString();
                result.errMsg = "注册信息验证过程中发生异常：" + e.Message;
                Log.WriteLog(typeof(BizUserInfo), e);
                return result;
            }
            result.bResult = true;
            return result;
        }

        #endregion



        #region 收银员档案同步

        ///获取收银员信息列表
        public override Result GetOperInfoList(GetOperInfoParam param)
        {
            // Works on yd_sa_t_operator_i, the operator records this service adds and demotes, and
            // not on the login tables.
            Result retult = new Result();
            retult.bResult = false;
            // A null parameter or any softid other than -5 is refused before any query.
            if (param == null || param.softid != -5)
            {
                retult.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return retult;
            }
            StringBuilder strSql = new StringBuilder();
            // Left joins keep operators with no matching person or grant row. Their name, status,
            // only_id and grant_string then come back empty through ToStringEx.
            strSql.Append("select a.oper_id,b.oper_name,a.oper_type,b.oper_status,c.only_id,c.grant_string from yd_sa_t_operator_i a left join bi_t_people_info b on a.oper_id=b.oper_id ");
            // Grants are joined by oper_type. An operator demoted to type "0" gets whatever grant
            // row exists for type "0".
            strSql.Append(" left join  yd_sa_t_oper_grant c on a.oper_type=c.oper_type");//根据 收银权限类型获取 收银权限集合
            strSql.Append(" where 1=1 ");
            // Filters are optional and combine with AND after the "where 1=1" anchor. With neither
            // filter set, every record is returned.
            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                strSql.AppendFormat(" and a.oper_id='{0}' ", param.oper_id.Replace("'", "''"));
            }
            if (!string.IsNullOrWhiteSpace(param.oper_type))
            {
                strSql.AppendFormat(" and a.oper_type='{0}' ", param.oper_type.Replace("'", "''"));
            }
            Log.WriteDebug("获取操前台作员信息集合strSql:" + strSql.ToString());
            DataTable dts = DbHelperSQL.QueryTable(strSql.ToString());
            // No rows is a successful call with the message "无数据" and no oResult, not an error.
            if (dts == null || dts.Rows == null || dts.Rows.Count <= 0)
            {
                retult.errMsg = "无数据";
                retult.bResult = true;
                return retult;
            }
            // The records are returned as a JSON string in oResult.
            retult.oResult = JsonHelp.ToString(DataRowToOperModel(dts));
            retult.bResult = true;
            return retult;
        }

        /// <summary>
        /// DataRow 转换操作员实体对象
        /// </summary>
        /// <param name="dts"></param>
        public List<yd_sa_t_operator_i> DataRowToOperModel(DataTable dts)
        {
            // The table must have the oper_id, oper_type, oper_name, only_id, grant_string and
            // oper_status columns, and a missing one throws. A null table throws as well.
            List<yd_sa_t_operator_i> modelList = new List<yd_sa_t_operator_i>();
            yd_sa_t_operator_i model = null;
            foreach (DataRow row in dts.Rows)
            {
                model = new yd_sa_t_operator_i();
                // softid is fixed at -5 for every record; no softid value is read from the row.
                model.softid = -5;//企业标识先不要
                model.oper_id = UtilityHandler.ToStringEx(row["oper_id"]);
                model.oper_type = UtilityHandler.ToStringEx(row["oper_type"]);
                model.oper_name = UtilityHandler.ToStringEx(row["oper_name"]);
                model.only_id = UtilityHandler.ToStringEx(row["only_id"]);
                model.grant_string = UtilityHandler.ToStringEx(row["grant_string"]);
                model.oper_status = UtilityHandler.ToStringEx(row["oper_status"]);
                modelList.Add(model);
            }
            return modelList;
        }
        ///上传收银员信息
        public override Result InsertOperator(YdOperatorParam param)
        {
            // Inserts happen together or not at all, because they are collected first and executed
            // in one transaction call.
            Result result = new Result();
            result.bResult = false;
            List<CommandInfo> cmdInfoList = new List<CommandInfo>();
            // A new parameter array is built on every loop pass, because each queued command keeps
            // its own array until the batch runs.
            SqlParameter[] parameters = null;
            //企业号获取
            if (param.softid != -5)
            {
                // Any softid other than -5 is refused before the list is read. A null param or
                // operatorList is not checked and throws.
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            //BI_T_PEOPLE_INFO 将收银标记改成会员标准
            foreach (yd_sa_t_operator_i model in param.operatorList)
            {
                // Operators already present are skipped, not updated. Re-sending the same list is
                // therefore harmless, and an existing record's type is never changed here.
                if (DbHelperSQL.GetCount("yd_sa_t_operator_i", string.Format(" oper_id='{0}' ", (model.oper_id ?? "").Replace("'", "''"))) > 0)
                {
                    continue;
                }//否则 就新增 权限组别类型为会员的 
                StringBuilder strSql = new StringBuilder();
                strSql.Append("INSERT INTO yd_sa_t_operator_i ( oper_id,oper_type");
                strSql.Append(")VALUES(@oper_id,@oper_type)");
                parameters = new SqlParameter[]{
					new SqlParameter("@oper_id", SqlDbType.VarChar,4),
					new SqlParameter("@oper_type", SqlDbType.VarChar,4)};
                parameters[0].Value = model.oper_id;
                // New records always get oper_type "0", whatever type the caller sent in the
                // model.
                parameters[1].Value = "0";
                // Only the SQL and parameters are queued here. Nothing reaches the database until
                // the whole list has been scanned.
                cmdInfoList.Add(new CommandInfo(strSql.ToString(), parameters));
                Log.WriteDebug(typeof(BizUserInfo), "新增操作员的默认权限组别类型 SQL语句：" + strSql.ToString());
            }
            //执行增加收银方式
            if (cmdInfoList != null && cmdInfoList.Count > 0)
            {
                // The batch succeeds only if the returned count is above zero. Zero or an
                // unparseable value is reported as "上传失败！".
                int iRes = UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(cmdInfoList));
                if (iRes > 0)
                {
                    result.errMsg = "上传成功！";
                    result.bResult = true;
                }
                else
                {
                    result.errMsg = "上传失败！";
                }
            }
            else
            {
                // When nothing needed inserting, because the list was empty or every operator
                // already existed, the call succeeds with the 授权某某授权类型不支持 code and no message.
                result.bResult = true;
                errorEr = ErrorCode.授权某某授权类型不支持;
                result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
            }
            return result;
        }

        ///删除操作员（修改权限类型为会员标准）- 删除前台操作员 权限类型 ，按操作员号
        public override Result DeleteOper(GetOperInfoParam param)
        {
            // The record is demoted, not deleted: its oper_type is set to "0", the type
            // InsertOperator gives new records.
            Result result = new Result();
            result.bResult = false;
            // A null parameter or a softid other than -5 is refused.
            if (param == null || param.softid != -5)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            // The id has its quotes doubled once and is reused for both the existence check and
            // the update.
            string operId = (param.oper_id ?? "").Replace("'", "''");
            // Only an existing record is updated. An unknown id skips to the end and returns
            // success with no message.
            if (DbHelperSQL.GetCount("yd_sa_t_operator_i", string.Format(" oper_id='{0}' ", operId)) > 0)
            {
                //修改操作员权限类型
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update yd_sa_t_operator_i set ");
                strSql.Append(" oper_type='0' ");
                strSql.AppendFormat(" where oper_id='{0}' ", operId);
                Log.WriteDebug(typeof(BizUserInfo), "修改操作员的权限组别类型 SQL语句：" + strSql.ToString());
                int iRows = DbHelperSQL.ExecuteSql(strSql.ToString());
                // Success means at least one row changed; zero affected rows is reported as
                // "删除失败".
                Boolean res = iRows > 0 ? true : false;
                if (res)
                {
                    result.errMsg = "删除成功";
                }
                else
                {
                    result.errMsg = "删除失败";
                }
                result.bResult = res;
                return result;
            }
            // Reached only for an id with no record, which counts as already removed.
            result.bResult = true;
            return result;
        }

        #endregion
        #region 设置查询机构
        /// <summary>
        /// 设置查询机构
        /// </summary>
        /// <param name="param"></param>
        public override Result SelectBranchList(RParam param)
        {
            // bResult is never set to false here. An invalid request returns with the Result's
            // default value and an error message.
            Result result = new Result();
            #region 1-判断企业号-验证Guid
            if (param == null || param.softid != -5)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            #endregion

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select branch_name,branch_no from bi_t_branch_info  where  ");
            // Only visible branches with two-character numbers are listed. A branch_no such as
            // "01" qualifies, while "0101" does not.
            strSql.Append(" display_flag='1' and len(branch_no)=2  ");
            DataTable dts = DbHelperSQL.QueryTable(strSql.ToString());
            // The DataTable is converted to branch models by matching its columns, so only
            // branch_name and branch_no are filled.
            List<sys_t_branch_info> modelList = JsonHelp.DataTableChangeList<sys_t_branch_info>(dts);
            // An empty list still returns bResult true, without oResult and with the 授权某某授权类型不支持
            // code.
            if (modelList != null && modelList.Count > 0)
                result.oResult = JsonHelp.ToString(modelList);
            else
            {
                errorEr = ErrorCode.授权某某授权类型不支持;
                result.sErrCode = ((int)errorEr).ToString();
            }
            result.bResult = true;
            return result;
        }
        #endregion

        /// <summary>
        /// 手机开单加密狗获取
        /// </summary>
        /// <returns></returns>
        public override Result GetDongle()
        {
            string dongle = string.Empty;
            // The dongle check's own Result is returned. On success its oResult is replaced by the
            // dongle string.
            Result result = new BizAndroidCashierLogin().CheckServiceSiteReturn(out dongle);
            if (result.bResult)
            {
                result.oResult = dongle;
            }
            else
            {
                // A failed check is only logged. The caller receives the check's result, including
                // its error message, unchanged.
                Log.WriteLog(typeof(BizUserInfo), "登录成功,查询加密狗信息有提示：" + result.errMsg);
            }
            return result;
        }

        /// <summary>
        /// 获取加密解密key
        /// </summary>
        /// <param name="id"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public override Result CardAddlenReal(string id, string type)
        {
            Result result = new Result();
            // Calls the scalar SQL function fn_card_addlen_real with the id and type as quoted
            // literals. Null inputs become empty strings, and single quotes are doubled.
            string strSql = "select [dbo].fn_card_addlen_real('" + (id ?? "").Replace("'", "''") + "','" + (type ?? "").Replace("'", "''") + "')";
            Log.WriteLog(typeof(BizUserInfo), "获取加密解密key：" + strSql);
            result.oResult = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(strSql));
            // bResult is set to true whatever the function returns, including an empty value.
            // Database errors are not caught and reach the caller.
            result.bResult = true;
            Log.WriteLog(typeof(BizUserInfo), "获取加密解密key：" + result.bResult);
            return result;
        }

        #region 增加许可证时间戳 获取许可证数据
        /// <summary>
        /// 获取检测时间戳，获取许可证数据-检测后再跳转到首页
        /// </summary>
        /// <param name="param">请求参数</param>
        /// <returns>返回请求结果</returns>
        public override Result ExecLicenseInfo(ExecLicenseParam param)
        {
            // Defaults to a license-check failure, so the early softid return carries the
            // 调用现有api的licenseinfint验证许可证_验证失败 code.
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "验证许可证信息失败";
            result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.调用现有api的licenseinfint验证许可证_验证失败);
            // Requires softid -8, not the -5 used elsewhere in this class. This check sits outside
            // the try block, so a null param throws to the caller.
            if (param.softid != -8)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            try
            {
                string dongle = string.Empty;
                // The result is replaced by the dongle check's own result, so the preset failure
                // message and code do not survive past this line.
                result = new BizAndroidCashierLogin().CheckServiceSiteReturn(out dongle);
                if (result.bResult)
                {
                    // With a valid dongle, the license data lookup's result, keyed by the dongle
                    // and the company name, becomes the method's result.
                    result = new BLLicenseInfo().GetDosInfo(dongle, param.comp_name);
                }
                else
                {
                    Log.WriteLog(typeof(BizUserInfo), "验证许可证文件信息提示：" + result.errMsg);
                    // A failed dongle check is logged and returned as the dongle check produced
                    // it.
                    return result;
                }
            }
            catch (Exception ex)
            {
                // The log records the request and the result held at the moment of failure as
                // JSON. The returned error then carries the exception message and the
                // 搜索某某服务器没有找到服务返回状态码200 code.
                Log.WriteLog(GetType(), "验证许可证文件信息 异常 ,传输： " + JsonHelp.ToString<ExecLicenseParam>(param) + " , 返回：" + JsonHelp.ToString<Result>(result));
                result.bResult = false;
                result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.搜索某某服务器没有找到服务返回状态码200);
                result.errMsg = ex.Message;
                return result;
            }

            return result;
        }
        #endregion

        /// <summary>
        /// 登录日志上传
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result ExecOperatorLog(QianTaiLoginParam param)
        {
            // Validation and the actual write are both inside the try block, so a null param leads
            // to the softid message rather than an exception.
            Result result = new Result();
            try
            {
                // This method checks iSoftid, not softid, and requires -5.
                if (param == null || param.iSoftid != -5)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                // Writing the log is delegated entirely; its result, including any error text, is
                // returned unchanged.
                result = new DataOperationBL().ExecOperatorLog(param.app_ver_type, param.comp_code, param.jh);
            }
            catch (SqlException ex)
            {
                // A database error forces bResult false and gives a message about connection
                // settings or a server upgrade.
                result.bResult = false;
                Log.WriteLog(typeof(BLUserInfo), ex);
                result.errMsg = "数据库信息验证错误，请检查数据库IP，端口，用户、密码是否设置正确,服务端是否升级";
            }
            catch (Exception e)
            {
                // A non-database error changes only the message and leaves bResult as the freshly
                // created Result or the delegate left it.
                Log.WriteLog(typeof(BLUserInfo), e);
                result.errMsg = "数据错误";
            }
            return result;
        }
    }
}
