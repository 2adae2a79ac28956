/*
 * Handles operator login, operator lookup and upkeep, and license and online-user checks against a
 * SQL Server database and a remote registration service. SerHostLogin runs a fixed chain of
 * checks, each returning early with an error result: client version against server config,
 * operator group, active status and branch, password, then branch existence. Only after all of
 * them pass does it build the session result, write a login log and attach dongle data. The four
 * registration methods share one protocol: decrypt the account and password from server config,
 * hash them with the caller's GUID, call one URL with a different Action, then parse a reply with
 * a "0:" or "1:" prefix and '^'-separated fields. The one piece of instance state is errorEr,
 * which each method sets just before copying its number into sErrCode.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using MILELOR.Utility;
using MILELOR.DBUtility;

using MILELOR.Mobile.Model;
using System.Net;
using System.Web;

namespace MILELOR.Mobile.BLL.ZM
{
    /// <summary>
    /// 登录业务逻辑
    /// </summary>
    public class BizUserInfo : IUserInfo
    {
        /// <summary>
        /// Each method assigns this just before turning it into sErrCode, so no method depends on a
        /// value left here by an earlier call.
        /// </summary>
        private ErrorCode errorEr;

        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted literal in the
        /// string.Format queries below, e.g. O'Neil becomes O''Neil; null is returned as null.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        #region 登录

        /// <summary>
        /// 登录平台
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override LoginUserResult SerHostLogin(LoginUserParam param)
        {
            // The catch blocks at the end only set errMsg on this object and return it, so on an
            // exception bResult keeps whatever value it had at that point.
            LoginUserResult loginUserResult = new LoginUserResult();
            try
            {
                // This reads the download config through GetServerDownCfg, not the GetServerCfg
                // used by the authorization methods; only varType matters for the checks below.
                Server server = BLUitils.GetServerDownCfg();
                var softId = string.IsNullOrWhiteSpace(server.softId) ? "" : EncryptUtil.Decrypt(server.softId);


                #region 服务端所设置产品版本与传输服务是否匹配
                // A blank server varType counts as "0". When the server says "1", the client must
                // send varType "1" and execYDJH "1"; e.g. varType "1" with execYDJH "0" fails the
                // second check.
                string svarType = string.IsNullOrWhiteSpace(server.varType) ? "0" : server.varType;
                if (svarType == "1")
                {
                    if (UtilityHandler.ToStringEx(param.varType) != svarType)
                    {
                        return new LoginUserResult() { bResult = false, tradeVer = "1", errMsg = "服务端匹配账号为经营助手，前端版本匹配失败，请检查前端版本 或 服务端企业账号信息 是否匹配！" };
                    }
                    if (param.execYDJH != "1")
                    {
                        return new LoginUserResult() { bResult = false, tradeVer = "1", errMsg = "服务端匹配账号为经营助手，前端验证失败，请检查前端版本 或 服务端企业账号信息 是否匹配！" };
                    }
                }
                // For a server value of "0", the client varType must be "0" or blank. A server
                // value other than "0" or "1" skips both checks.
                if (svarType == "0" || string.IsNullOrWhiteSpace(svarType))
                {
                    if (!(UtilityHandler.ToStringEx(param.varType) == "0" || string.IsNullOrWhiteSpace(UtilityHandler.ToStringEx(param.varType))))
                    {
                        return new LoginUserResult() { bResult = false, tradeVer = "1", errMsg = "服务端匹配账号为移动开单助手，前端版本匹配失败，请检查前端版本 或 服务端企业账号信息 是否匹配！" };
                    }
                }
                #endregion

                // Login continues only if the operator is in a group flagged is_cashier='1' or in
                // group type '1000'. The second query runs only when the first finds nothing, and
                // only two zero counts reject the login.
                if (UtilityHandler.ToIntEx(DbHelperSQL.GetSingle(string.Format("select  COUNT(*)   from bi_t_people_info a,sa_t_operator_group b where a.oper_type=b.oper_type and b.is_cashier='1' and a.oper_id='{0}' ", SqlText(param.sUserId)))) <= 0)
                {
                    if (UtilityHandler.ToIntEx(DbHelperSQL.GetSingle(string.Format("select  COUNT(*)   from bi_t_people_info a,sa_t_operator_group b where a.oper_type=b.oper_type and b.oper_type='1000' and a.oper_id='{0}' ", SqlText(param.sUserId)))) <= 0)
                    {
                        Log.WriteDebug(this.GetType(), "6 不是前台操作员");
                        return new LoginUserResult() { bResult = false, tradeVer = "1", errMsg = "不是前台操作员！" };
                    }
                }

                #region 获取操作员

                // This query also requires oper_status '1' and a branch of '*' or the requested
                // branch. A missing operator, an inactive one or one bound to another branch all
                // yield no row and share the "disabled" message below.
                StringBuilder strSqlOper = new StringBuilder();
                strSqlOper.Append("select a.oper_id,a.oper_name,a.branch_no,a.oper_pw,b.cashier_grant from bi_t_people_info a,sa_t_operator_group b    where  ");
                strSqlOper.Append(" a.oper_type=b.oper_type and (b.is_cashier='1' or b.oper_type='1000') and a.oper_id=@operId and   a.oper_status='1'   and  ( a.branch_no='*' or a.branch_no=@sBranch_no)  ");
                SqlParameter[] paraOper = new SqlParameter[]{
                                                         new SqlParameter("@operId",SqlDbType.VarChar,4),
                                                         new SqlParameter("@sBranch_no",SqlDbType.VarChar,6)
                };
                // The values go in as SQL parameters with declared VarChar lengths of 4 and 6,
                // matching the column sizes this query expects.
                paraOper[0].Value = param.sUserId;
                paraOper[1].Value = param.sBranch_no;
                DataTable dtOper = DbHelperSQL.QueryTable(strSqlOper.ToString(), paraOper);
                Log.WriteDebug(this.GetType(), "7 获取操作员");


                if (!(dtOper != null && dtOper.Rows != null && dtOper.Rows.Count > 0))
                {
                    Log.WriteDebug(this.GetType(), "该操作员已停用");
                    return new LoginUserResult() { bResult = false, tradeVer = "1", errMsg = "该操作员已停用！" };
                }


                // This repeats the branch rule in C#, where comparison is exact and
                // case-sensitive, so the stored branch_no must match sBranch_no character for
                // character unless it is '*'.
                if (UtilityHandler.ToStringEx(dtOper.Rows[0]["branch_no"]) != "*" && UtilityHandler.ToStringEx(dtOper.Rows[0]["branch_no"]) != param.sBranch_no)
                {
                    Log.WriteDebug(this.GetType(), "机构错误:" + UtilityHandler.ToStringEx(dtOper.Rows[0]["branch_no"]) + ";" + param.sBranch_no);
                    return new LoginUserResult() { bResult = false, tradeVer = "1", errMsg = "操作员所属机构错误！" };
                }

                // Two forms are accepted. First the supplied password, upper-cased, is compared
                // with the stored value. If that fails, the stored value is passed through
                // EncPassword and then DePwd, and the result is compared with the supplied
                // password as sent. A null supplied password is treated as "".
                string paramPwd = param.sUserPwd; //参数中的接收的密码
                string sOperPwd;  //数据库中的密码
                // An empty or whitespace stored password always rejects the login; the operator
                // has to be given a password in the back office first.
                if (!string.IsNullOrWhiteSpace(UtilityHandler.ToStringEx(dtOper.Rows[0]["oper_pw"])))
                {
                    sOperPwd = UtilityHandler.ToStringEx(dtOper.Rows[0]["oper_pw"]);
                    Log.WriteDebug(this.GetType(), "pwd: ******");
                    if (!((param.sUserPwd ?? "").ToUpper().Equals(sOperPwd)))
                    {

                        // This second form runs only when the direct upper-case comparison fails;
                        // both the encode and the decode step work on the stored value, not on the
                        // input.
                        string encpwd = EncryptUtil.EncPassword(sOperPwd);
                        Log.WriteDebug(this.GetType(), "ec: ******");
                        string depwd = HashEncode.DePwd(encpwd);
                        Log.WriteDebug(this.GetType(), "de: ****** ; w: ******");
                        if (!(param.sUserPwd ?? "").Equals(depwd))
                        {
                            return new LoginUserResult() { bResult = false, tradeVer = "1", errMsg = "密码错误！" };
                        }
                    }

                }
                else
                {
                    Log.WriteDebug(this.GetType(), "密码错误:未设置密码");
                    return new LoginUserResult() { bResult = false, tradeVer = "1", errMsg = "请先在后台设置操作员密码！" };
                }
                // The name is kept only for the login log written after success.
                string sOperName = UtilityHandler.ToStringEx(dtOper.Rows[0]["oper_name"]);
                #endregion

                #region 获取企业

                Log.WriteDebug(this.GetType(), "9 获取企业");
                // The company name is the first name row of sys_t_customer_i for branch '00'; it
                // goes into softName unchanged.
                string sSoftName = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select top 1 name from sys_t_customer_i  where branch_no='00' "));


                #endregion

                #region 获取机构

                Log.WriteDebug(this.GetType(), "10 获取机构");
                // The builder and parameter array from the operator query are reused here for the
                // branch lookup.
                strSqlOper = new StringBuilder();
                strSqlOper.Append("select  branch_no,branch_name from bi_t_branch_info  where   branch_no=@sBranch_no   ");

                paraOper = new SqlParameter[]{                         
                                                         new SqlParameter("@sBranch_no",SqlDbType.VarChar,6)
                                             };
                paraOper[0].Value = param.sBranch_no;
                DataTable dt = DbHelperSQL.QueryTable(strSqlOper.ToString(), paraOper);
                Log.WriteDebug(this.GetType(), "11 获取机构");
                // The operator check can pass with branch '*', so this is what guarantees the
                // requested branch actually exists in bi_t_branch_info.
                if (!(dt != null && dt.Rows != null && dt.Rows.Count > 0))
                {
                    Log.WriteDebug(this.GetType(), "获取机构失败，该机构不存在");
                    return new LoginUserResult() { bResult = false, tradeVer = "1", errMsg = "获取机构失败，该机构不存在！" };
                }


                #endregion




                // Admin status depends only on group type '1000'. A cashier in any other group
                // gets "0", even if it passed the first membership check.
                loginUserResult.isAdmin = "0"; //安卓收银用户登录为非管理员
                if (UtilityHandler.ToIntEx(DbHelperSQL.GetSingle(string.Format("select  COUNT(*)   from bi_t_people_info a,sa_t_operator_group b where a.oper_type=b.oper_type and b.oper_type='1000' and a.oper_id='{0}' ", SqlText(param.sUserId)))) > 0)
                {
                    loginUserResult.isAdmin = "1";  //安卓收银用户登录中1000为管理员
                }
                // The grant string comes from the operator's group row and is returned as sGrant.
                string cashier_grant = UtilityHandler.ToStringEx(dtOper.Rows[0]["cashier_grant"]);
                loginUserResult.operid = param.sUserId;
                // The returned sBranch_no is the trimmed value from the database, while
                // branchInfo.branch_no below keeps the request value as sent.
                loginUserResult.sBranch_no = UtilityHandler.ToStringEx(dt.Rows[0]["branch_no"]).Trim();
                // The soft id is fixed at -4 here, and the same "-4" is fed to GetKey with the
                // user and branch to form sKey.
                loginUserResult.softid = -4;
                loginUserResult.softName = sSoftName;
                loginUserResult.sGrant = cashier_grant;
                loginUserResult.tradeVer = "1";
                loginUserResult.dSerTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                loginUserResult.sKey = HashEncode.GetKey("-4", param.sUserId, param.sBranch_no);
                sys_t_branch_info branchInfo = new sys_t_branch_info();
                // This branch info is built here, not read from the database: a window from one
                // year before to one year after the current server time, status "1", version "1",
                // iDay 999. Only branch_name comes from the lookup.
                branchInfo.branch_end = DateTime.Now.AddYears(1).ToString("yyyy-MM-dd HH:mm:ss");
                branchInfo.branch_name = UtilityHandler.ToStringEx(dt.Rows[0]["branch_name"]);
                branchInfo.branch_no = param.sBranch_no;
                branchInfo.branch_start = DateTime.Now.AddYears(-1).ToString("yyyy-MM-dd HH:mm:ss");
                branchInfo.branch_status = "1";
                branchInfo.branch_ver = "1";
                branchInfo.iDay = 999;
                branchInfo.softid = -4;
                loginUserResult.branchInfo = branchInfo;

                // Success is marked before the log insert and the dongle lookup. An exception in
                // either of those reaches the catch blocks with bResult already true, and only
                // errMsg is replaced.
                loginUserResult.bResult = true;
                loginUserResult.errMsg = "登录成功！";

                new DataOperationBL().InsertOperatorLog(param, sOperName);  //安卓收银用户登录成功后 记录操作员登录日志

                String soDongle = String.Empty;
                // A failed dongle lookup does not undo the login; its message is only logged, and
                // dongle stays unset.
                Result resDongle = new BizAndroidCashierLogin().CheckServiceSiteReturn(out soDongle);
                if (resDongle.bResult)
                {
                    loginUserResult.dongle = soDongle;
                }
                else
                {
                    Log.WriteLog(this.GetType(), "登录成功,查询加密狗信息有提示：" + resDongle.errMsg);
                }
            }
            catch (SqlException ex)
            {
                // Any SqlException raised anywhere in the login is reported with the same
                // database-connection hint, whatever its cause.
                Log.WriteLog(this.GetType(), ex);
                loginUserResult.errMsg = "数据库信息错误，请检查数据库IP，端口，用户、密码是否设置正确";
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
                loginUserResult.errMsg = "数据错误";
            }
            return loginUserResult;
        }

        #endregion

        #region 操作员集合信息
        /// <summary>
        /// 操作员集合信息
        /// </summary>
        /// <returns></returns>
        public List<yd_sa_t_operator_i> GeOperInfo(string operId)
        {
            // Returns the ids of active cashier-group operators, optionally just one id. An empty
            // list means no match. Unlike the other methods, errors are logged and rethrown, so
            // the caller must handle exceptions.
            List<yd_sa_t_operator_i> operatorList = new List<yd_sa_t_operator_i>();

            try
            {
                StringBuilder strSql = new StringBuilder();

                strSql.Append("select a.oper_id from bi_t_people_info a,sa_t_operator_group b ");
                strSql.Append(" where a.oper_type=b.oper_type and b.is_cashier='1' and  a.oper_status='1'  ");
                // A blank operId adds no filter, so all active cashier operators are listed.
                if (!string.IsNullOrWhiteSpace(operId))
                    strSql.AppendFormat("  and a.oper_id='{0}' ", SqlText(operId));

                DataTable dt = DbHelperSQL.QueryTable(strSql.ToString());
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    yd_sa_t_operator_i modelOperator = null;
                    foreach (DataRow dr in dt.Rows)
                    {
                        modelOperator = new yd_sa_t_operator_i();
                        modelOperator.oper_id = UtilityHandler.ToStringEx(dr["oper_id"]);
                        operatorList.Add(modelOperator);
                    }
                }

            }
            catch (SqlException ex)
            {

                Log.WriteLog(this.GetType(), ex);
                throw;
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
                // After the exception is logged, this writes a further debug entry with just the
                // type; then the bare throw passes the exception up with its original stack.
                Log.WriteDebug(typeof(BizUserInfo));
                throw;
            }

            return operatorList;
        }

        public override int GetOperCount()
        {
            // Counts active operators in cashier-flagged groups; group '1000' members count only
            // if their group also has is_cashier='1'. Failures come back as -2 for SqlException
            // and -3 for anything else, so any negative value means the count failed.
            int result = 0;

            try
            {
                result = UtilityHandler.ToIntEx(DbHelperSQL.GetSingle(string.Format(@" select count(*)  from bi_t_people_info a,sa_t_operator_group b     where   a.oper_type=b.oper_type and b.is_cashier='1'  and   a.oper_status='1'   ")));
            }
            catch (SqlException ex)
            {
                Log.WriteLog(this.GetType(), ex);
                result = -2;
            }
            catch (Exception ex)
            {
                result = -3;
                Log.WriteLog(this.GetType(), ex);
                Log.WriteDebug(typeof(BizUserInfo));
            }



            return result;

        }



        #endregion

        #region 授权认证


        #region 授权验证注册信息

        /// <summary>
        /// 授权验证注册信息
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override ExeResult AuthorizationCheck(AuthorizationCheckParam param)
        {

            // The result starts as a failure, and status becomes true only at the end, after the
            // verification code matches; every other exit returns with status false.
            ExeResult result = new ExeResult();
            result.message = "验证失败！";
            result.status = false;
            try
            {
                Server server = BLUitils.GetServerCfg();

                string loginGuid = param.sGuid;
                // The account number and its password are stored encrypted in server config. A
                // blank registration URL, or either value blank after decryption, stops here
                // before any network call.
                string lno = EncryptUtil.Decrypt( server.softId);
                string lnopw = EncryptUtil.Decrypt(server.lgPwd);



                if (string.IsNullOrWhiteSpace(BLUitils.getRegURL) || string.IsNullOrWhiteSpace(lno) || string.IsNullOrWhiteSpace(lnopw))
                {
                    result.message = "注册授权验证信息没有填写，请于服务处填写信息";
                    return result;
                }

                string encrypt;


                // The request digest is MD5 of GUID, account, GUID; e.g. GUID "g1" and account "A"
                // hash the string "g1Ag1". The same digest is sent in the URL and later feeds the
                // reply check.
                encrypt = encrypt = EncryptUtil.Md5String(  string.Format("{0}{1}{0}", loginGuid, lno));

                Log.WriteDebug("loginGuid:" + loginGuid);
                Log.WriteDebug("lno:" + lno);
                Log.WriteDebug("encrypt:" + encrypt);


                // Action GetNoDog sends the account, password, login GUID, operator id, digest and
                // client IP as query-string values.
                string url = string.Format("{0}/Register/RegisterNoDogXML.aspx?Action=GetNoDog&lno={1}&lnopw={2}&lg={3}&oid={4}&encrypt={5}&ip={6}",
                    BLUitils.getRegURL, lno, lnopw, loginGuid, param.sUserId, encrypt, param.lgIp);



                // A failed request returns the helper's own message as the result message, with
                // status still false.
                ExeResult exeResult = BLUitils.GetHtmlVontentByUrl(url, 10000);

                if (!exeResult.status)
                {
                    result.message = exeResult.message;
                    return result;
                }

                // Reply format: "0:" carries a failure text, "1:" carries the payload. Checking
                // for content of length 2 or less first keeps Substring(0, 2) from throwing, and a
                // bare "1:" also fails there.
                string content = exeResult.message.Trim();

                if (string.IsNullOrWhiteSpace(content))
                {
                    result.message = "注册信息 验证失败！";
                    return result;
                }

                if (content.Length <= 2)
                {
                    result.message = "注册信息 验证失败！！";
                    return result;
                }
                // Only this exact expiry text is reworded to include the account number; any other
                // "0:" text is passed through unchanged.
                if (content.Substring(0, 2) == "0:")
                {
                    if (content == "0:【注册信息服务器验证失败】软件已过期!!")
                        result.message = "【注册信息服务器验证失败】注册账号【" + lno + "】软件已过期!!";
                    else result.message = content;
                    return result;
                }
                // A reply with neither prefix is treated as an error text and shown to the caller
                // as it is.
                if (content.Substring(0, 2) != "1:")
                {
                    result.message = content;
                    return result;
                }

                content = content.Substring(2);

                // The payload must split on '^' into at least five fields. Field 1 becomes
                // maxOnline and field 4 is the verification code; the other fields are not read
                // here.
                string[] arrayCnt = content.Split('^');
                if (arrayCnt == null || arrayCnt.Length < 5)
                {
                    result.message = "注册信息 验证失败！！！";
                    return result;
                }


                // The maxOnline field is converted with ToInt using 0 as its fallback argument.
                result.maxOnline = UtilityHandler.ToInt(arrayCnt[1], 0).Value;

                string vcode = UtilityHandler.GetEmpty(arrayCnt[4], "");


                // The expected code chains the two hashes: MD5 of GUID, request digest, GUID. With
                // GUID "g1" and digest "D", that is MD5("g1Dg1"). A mismatch fails even though the
                // reply said "1:".
                if (vcode != EncryptUtil.Md5String(string.Format("{0}{1}{0}", loginGuid, encrypt)))
                {
                    result.message = "注册信息验证失败，校验码错误！";
                    return result;
                }
                else
                {
                    result.message = "注册信息验证成功！";
                }


            }

            catch (SqlException ex)
            {
                // Each catch returns with status false and puts the exception text into the
                // message, with a prefix that tells database, network and other failures apart.
                Log.WriteLog(this.GetType(), ex);
                result.message = "请求验证失败，异常信息，" + ex.Message;
                return result;
            }
            catch (WebException wex)
            {
                Log.WriteLog(this.GetType(), wex);
                result.message = "请求验证失败，网络出现异常，异常信息，" + wex.Message;
                return result;

            }
            catch (Exception ex)
            {
                result.message = "注册信息验证过程中发生异常：" + ex.Message;
                Log.WriteLog(this.GetType(), ex);
                return result;

            }
            // This is reached only when the try block finishes without returning, which means the
            // code check passed.
            result.status = true;
            return result;
        }

        #endregion

        #region 授权验证注册信息

        /// <summary>
        /// 授权验证注册信息
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override ExeResult AuthorizationCheck2(AuthorizationCheckParam param)
        {

            // This follows the same steps as AuthorizationCheck but calls Action GetNoDogType with
            // tp=2, logs short or malformed replies, and also returns field 2 as a date.
            ExeResult result = new ExeResult();
            result.message = "验证失败！";
            result.status = false;
            try
            {
                Server server = BLUitils.GetServerCfg();

                string loginGuid = param.sGuid;
                string lno = EncryptUtil.Decrypt(server.softId);
                string lnopw = EncryptUtil.Decrypt(server.lgPwd);



                if (string.IsNullOrWhiteSpace(BLUitils.getRegURL) || string.IsNullOrWhiteSpace(lno) || string.IsNullOrWhiteSpace(lnopw))
                {
                    result.message = "注册授权验证信息没有填写，请于服务处填写信息";
                    return result;
                }

                string encrypt;

                // The digest is built exactly as in AuthorizationCheck, so both methods expect the
                // same verification code from the service.
                encrypt = encrypt = EncryptUtil.Md5String(string.Format("{0}{1}{0}", loginGuid, lno ));

                Log.WriteDebug("loginGuid:" + loginGuid);
                Log.WriteDebug("lno:" + lno);
                Log.WriteDebug("encrypt:" + encrypt);



                // Compared with GetNoDog, this adds tp=2 as the eighth query value.
                string url = string.Format("{0}/Register/RegisterNoDogXML.aspx?Action=GetNoDogType&lno={1}&lnopw={2}&lg={3}&oid={4}&encrypt={5}&ip={6}&tp={7}",
                    BLUitils.getRegURL, lno, lnopw, loginGuid, param.sUserId, encrypt, param.lgIp,"2");



                ExeResult exeResult = BLUitils.GetHtmlVontentByUrl(url, 10000);

                if (!exeResult.status)
                {
                    result.message = exeResult.message;
                    return result;
                }

                string content = exeResult.message.Trim();

                if (string.IsNullOrWhiteSpace(content))
                {
                    result.message = "注册信息 验证失败！";
                    return result;
                }

                if (content.Length <= 2)
                {
                    Log.WriteLog(this.GetType(), "注册信息 验证失败！！" + content);
                    result.message = "注册信息 验证失败！！";
                    return result;
                }
                if (content.Substring(0, 2) == "0:")
                {
                    if (content == "0:【注册信息服务器验证失败】软件已过期!!")
                        result.message = "【注册信息服务器验证失败】注册账号【" + lno + "】软件已过期!!";
                    else result.message = content;
                    return result;
                }
                if (content.Substring(0, 2) != "1:")
                {
                    result.message = content;
                    return result;
                }

                content = content.Substring(2);

                string[] arrayCnt = content.Split('^');
                if (arrayCnt == null || arrayCnt.Length < 5)
                {
                    Log.WriteLog(this.GetType(), "注册信息 验证失败！！！" + content);
                    result.message = "注册信息 验证失败！！！";
                    return result;
                }


                result.maxOnline = UtilityHandler.ToInt(arrayCnt[1], 0).Value;
                // Field 2 is parsed with the current culture and reformatted as yyyy-MM-dd. A
                // value that won't parse leaves time empty rather than failing the check.
                result.time = arrayCnt[2];
                try
                {
                    result.time = Convert.ToDateTime(result.time).ToString("yyyy-MM-dd");
                }
                catch (Exception)
                {
                    result.time = "";
                }
                
                string vcode = UtilityHandler.GetEmpty(arrayCnt[4], "");


                // Verification works as in AuthorizationCheck; the date is set before this check,
                // so a failed check can still return a time value.
                if (vcode != EncryptUtil.Md5String(string.Format("{0}{1}{0}", loginGuid,  encrypt)))
                {
                    result.message = "注册信息验证失败，校验码错误！";
                    return result;
                }
                else
                {
                    result.message = "注册信息验证成功！";
                }


            }

            catch (SqlException ex)
            {
                Log.WriteLog(this.GetType(), ex);
                result.message = "请求验证失败，异常信息，" + ex.Message;
                return result;
            }
            catch (WebException wex)
            {
                Log.WriteLog(this.GetType(), wex);
                result.message = "请求验证失败，网络出现异常，异常信息，" + wex.Message;
                return result;

            }
            catch (Exception ex)
            {
                result.message = "注册信息验证过程中发生异常：" + ex.Message;
                Log.WriteLog(this.GetType(), ex);
                return result;

            }
            result.status = true;
            return result;
        }

        #endregion

        #region 查询授权验证注册信息

        /// <summary>
        /// 授权验证注册信息
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result QueryAuthorization(QueryAuthorizationParam param)
        {

            // Lists the users online for the account through Action QueryNoDog. Failures carry an
            // ErrorCode number in sErrCode: Server_Not_IP for missing config, Reg_Exception for
            // everything else.
            Result result = new Result();
            result.errMsg = "验证失败！";
            result.bResult = false;
            try
            {
                Server server = BLUitils.GetServerCfg();

                string loginGuid = param.sGuid;
                string lno = EncryptUtil.Decrypt(server.softId);
                string lnopw = EncryptUtil.Decrypt(server.lgPwd);



                if (string.IsNullOrWhiteSpace(BLUitils.getRegURL) || string.IsNullOrWhiteSpace(lno) || string.IsNullOrWhiteSpace(lnopw))
                {
                    errorEr = ErrorCode.Server_Not_IP;  //4005
                    result.sErrCode = ((int)errorEr).ToString();
                    result.errMsg = "注册授权验证信息没有填写，请于服务处填写信息";
                    return result;
                }

                string encrypt;


                // This is the same GUID-account-GUID digest. Here the service is expected to echo
                // it back unchanged rather than a second hash.
                encrypt = encrypt = EncryptUtil.Md5String(string.Format("{0}{1}{0}", loginGuid, lno));

                Log.WriteDebug("loginGuid:" + loginGuid);
                Log.WriteDebug("lno:" + lno);
                Log.WriteDebug("encrypt:" + encrypt);


                // The query sends only account, password, GUID and digest; there is no operator id
                // or IP, unlike the check actions.
                string url = string.Format("{0}/Register/RegisterNoDogXML.aspx?Action=QueryNoDog&lno={1}&lnopw={2}&lg={3}&encrypt={4}",
                    BLUitils.getRegURL, lno, lnopw, loginGuid, encrypt);



                ExeResult exeResult = BLUitils.GetHtmlVontentByUrl(url, 10000);

                if (!exeResult.status)
                {
                    errorEr = ErrorCode.Reg_Exception;  //6301
                    result.sErrCode = ((int)errorEr).ToString();
                    result.errMsg = exeResult.message;
                    return result;
                }

                string content = exeResult.message.Trim();

                if (string.IsNullOrWhiteSpace(content))
                {
                    errorEr = ErrorCode.Reg_Exception;  //6301
                    result.sErrCode = ((int)errorEr).ToString();
                    result.errMsg = "注册信息 验证失败！";
                    return result;
                }

                if (content.Length <= 2)
                {
                    errorEr = ErrorCode.Reg_Exception;  //6301
                    result.sErrCode = ((int)errorEr).ToString();
                    Log.WriteLog(this.GetType(), "注册信息 验证失败！！" + content);
                    result.errMsg = "注册信息 验证失败！！";
                    return result;
                }
                if (content.Substring(0, 2) == "0:")
                {
                    // Here any "0:" reply containing the expiry text is reworded, not just an
                    // exact match as in the check methods.
                    if (content.Contains("0:【注册信息服务器验证失败】软件已过期"))
                        result.errMsg = "【注册信息服务器验证失败】注册账号【" + lno + "】软件已过期!!";
                    else result.errMsg = content;

                    errorEr = ErrorCode.Reg_Exception;  //6301
                    result.sErrCode = ((int)errorEr).ToString();
                    return result;
                }
                if (content.Substring(0, 2) != "1:")
                {
                    errorEr = ErrorCode.Reg_Exception;  //6301
                    result.sErrCode = ((int)errorEr).ToString();
                    result.errMsg = content;
                    return result;
                }

                content = content.Substring(2);

                string[] arrayCnt = content.Split('^');
                if (arrayCnt == null)
                {
                    Log.WriteLog(this.GetType(), "注册信息 验证失败！！！" + content);
                    result.errMsg = "注册信息 验证失败！！！";
                    errorEr = ErrorCode.Reg_Exception;  //6301
                    result.sErrCode = ((int)errorEr).ToString();
                    return result;
                }

                // Field 1 must equal the request digest itself. A payload without '^' has only one
                // field, so this index throws and the general catch reports the failure.
                string vcode = UtilityHandler.GetEmpty(arrayCnt[1], "");

                if (vcode != encrypt)
                {
                    result.errMsg = "注册信息验证失败，校验码错误！";
                    errorEr = ErrorCode.Reg_Exception;  //6301
                    result.sErrCode = ((int)errorEr).ToString();
                    return result;
                }
                else
                {
                    result.errMsg = "注册信息验证成功！";

                }

                // The no-online-users marker anywhere in the payload ends the call as a success,
                // with that text and no oResult.
                if (content.Contains("无在线用户"))
                {

                    result.errMsg = "无在线用户";
                    result.bResult = true;
                    return result;
                }


                // Field 2 is a JSON list of online entries. Only login_no, loginguid and oper_id
                // are copied into the result type, which is serialized back to JSON for oResult.
                string sonline = arrayCnt[2];

                List<sys_t_online> list = JsonHelp.ToObject<List<sys_t_online>>(sonline);
                List<sys_t_onlineResult> listR = new List<sys_t_onlineResult>();
                foreach (sys_t_online item in list)
                {
                    sys_t_onlineResult model = new sys_t_onlineResult() { login_no = item.login_no, loginguid = item.loginguid, oper_id = item.oper_id };
                    listR.Add(model);
                }

                result.oResult = JsonHelp.ToString(listR);
                result.bResult = true;

            }

            catch (SqlException ex)
            {
                Log.WriteLog(this.GetType(), ex);
                errorEr = ErrorCode.Reg_Exception;  //6301
                result.sErrCode = ((int)errorEr).ToString();
                result.errMsg = "请求验证失败，异常信息，" + ex.Message;
                return result;
            }
            catch (WebException wex)
            {
                errorEr = ErrorCode.Reg_Exception;  //6301
                result.sErrCode = ((int)errorEr).ToString();
                Log.WriteLog(this.GetType(), wex);
                result.errMsg = "请求验证失败，网络出现异常，异常信息，" + wex.Message;
                return result;

            }
            catch (Exception ex)
            {
                errorEr = ErrorCode.Reg_Exception;  //6301
                result.sErrCode = ((int)errorEr).ToString();
                result.errMsg = "注册信息验证过程中发生异常：" + ex.Message;
                Log.WriteLog(this.GetType(), ex);
                return result;

            }
            result.bResult = true;
            return result;
        }

        #endregion
        #region 启动在线用户

        /// <summary>
        /// 授权验证注册信息
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result ExecAuthorization(QueryAuthorizationParam param)
        {

            // Registers the current login as an online user through Action ExecNoDog. A full
            // service counts as a handled outcome: bResult is true, oResult is 0 and sErrCode
            // holds Reg_MaxOLOper, so callers must read sErrCode as well as bResult.
            Result result = new Result();
            result.errMsg = "验证失败！";
            result.bResult = false;
            try
            {
                Server server = BLUitils.GetServerCfg();

                string loginGuid = param.sGuid;
                string lno = EncryptUtil.Decrypt(server.softId);
                string lnopw = EncryptUtil.Decrypt(server.lgPwd);



                if (string.IsNullOrWhiteSpace(BLUitils.getRegURL) || string.IsNullOrWhiteSpace(lno) || string.IsNullOrWhiteSpace(lnopw))
                {
                    errorEr = ErrorCode.Server_Not_IP;  //4005
                    result.sErrCode = ((int)errorEr).ToString();
                    result.errMsg = "注册授权验证信息没有填写，请于服务处填写信息";
                    return result;
                }

                string encrypt;


                encrypt = encrypt = EncryptUtil.Md5String(string.Format("{0}{1}{0}", loginGuid, lno));

                Log.WriteDebug("loginGuid:" + loginGuid);
                Log.WriteDebug("lno:" + lno);
                Log.WriteDebug("encrypt:" + encrypt);


                string url = string.Format("{0}/Register/RegisterNoDogXML.aspx?Action=ExecNoDog&lno={1}&lnopw={2}&lg={3}&encrypt={4}",
                    BLUitils.getRegURL, lno, lnopw, loginGuid, encrypt);



                ExeResult exeResult = BLUitils.GetHtmlVontentByUrl(url, 10000);

                if (!exeResult.status)
                {
                    errorEr = ErrorCode.Reg_Exception;  //6301
                    result.sErrCode = ((int)errorEr).ToString();
                    result.errMsg = exeResult.message;
                    return result;
                }

                string content = exeResult.message.Trim();

                if (string.IsNullOrWhiteSpace(content))
                {
                    errorEr = ErrorCode.Reg_Exception;  //6301
                    result.sErrCode = ((int)errorEr).ToString();
                    result.errMsg = "注册信息 验证失败！";
                    return result;
                }

                if (content.Length <= 2)
                {
                    errorEr = ErrorCode.Reg_Exception;  //6301
                    result.sErrCode = ((int)errorEr).ToString();
                    Log.WriteLog(this.GetType(), "注册信息 验证失败！！" + content);
                    result.errMsg = "注册信息 验证失败！！";
                    return result;
                }
                if (content.Substring(0, 2) == "0:")
                {
                    if (content.Contains("0:【注册信息服务器验证失败】软件已过期"))
                        result.errMsg = "【注册信息服务器验证失败】注册账号【" + lno + "】软件已过期!!";
                    else {
                        // The max-online text is tested only after the expiry text did not match;
                        // any other "0:" reply falls through to Reg_Exception.
                        if (content.Contains("【注册信息服务器】对不起，目前已达到最大在线用户数"))
                        {
                            result.oResult = 0;
                            result.errMsg = content;

                            errorEr = ErrorCode.Reg_MaxOLOper;  //1000
                            result.sErrCode = ((int)errorEr).ToString();
                            result.bResult = true;
                            return result;
                        }
                       
                            result.errMsg = content;
                    }

                    errorEr = ErrorCode.Reg_Exception;  //6301
                    result.sErrCode = ((int)errorEr).ToString();
                    return result;
                }
                if (content.Substring(0, 2) != "1:")
                {
                    errorEr = ErrorCode.Reg_Exception;  //6301
                    result.sErrCode = ((int)errorEr).ToString();
                    result.errMsg = content;
                    return result;
                }

                content = content.Substring(2);

                string[] arrayCnt = content.Split('^');
                if (arrayCnt == null)
                {
                    Log.WriteLog(this.GetType(), "注册信息 验证失败！！！" + content);
                    result.errMsg = "注册信息 验证失败！！！";
                    errorEr = ErrorCode.Reg_Exception;  //6301
                    result.sErrCode = ((int)errorEr).ToString();
                    return result;
                }

                // In this reply the verification value is in field 2 and must equal the request
                // digest. Fewer than three fields make this index throw into the general catch.
                string vcode = UtilityHandler.GetEmpty(arrayCnt[2], "");

                if (vcode != encrypt)
                {
                    result.errMsg = "注册信息验证失败，校验码错误！";
                    errorEr = ErrorCode.Reg_Exception;  //6301
                    result.sErrCode = ((int)errorEr).ToString();
                    return result;
                }
                else
                {
                    result.errMsg = "注册信息验证成功！";

                }


                // On success, field 1 goes into oResult and field 0 replaces the "verified"
                // message set just above.
                string result1 = arrayCnt[1];

                result.oResult = result1;
                result.errMsg = arrayCnt[0];
                result.bResult = true;


            }

            catch (SqlException ex)
            {
                Log.WriteLog(this.GetType(), ex);
                errorEr = ErrorCode.Reg_Exception;  //6301
                result.sErrCode = ((int)errorEr).ToString();
                result.errMsg = "请求验证失败，异常信息，" + ex.Message;
                return result;
            }
            catch (WebException wex)
            {
                errorEr = ErrorCode.Reg_Exception;  //6301
                result.sErrCode = ((int)errorEr).ToString();
                Log.WriteLog(this.GetType(), wex);
                result.errMsg = "请求验证失败，网络出现异常，异常信息，" + wex.Message;
                return result;

            }
            catch (Exception ex)
            {
                errorEr = ErrorCode.Reg_Exception;  //6301
                result.sErrCode = ((int)errorEr).ToString();
                result.errMsg = "注册信息验证过程中发生异常：" + ex.Message;
                Log.WriteLog(this.GetType(), ex);
                return result;

            }
            result.bResult = true;
            return result;
        }

        #endregion
        #region 移除在线用户

        /// <summary>
        /// 授权验证注册信息
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result DelAuthorization(DelAuthorizationParam param)
        {

            // Removes an online user through Action DelNoDog, with operId as oid. Unlike Query and
            // Exec, this reply has no verification code check; a "1:" reply is accepted as it is.
            Result result = new Result();
            result.errMsg = "验证失败！";
            result.bResult = false;
            try
            {
                Server server = BLUitils.GetServerCfg();

                string loginGuid = param.sGuid;
                string lno = EncryptUtil.Decrypt(server.softId);
                string lnopw = EncryptUtil.Decrypt(server.lgPwd);



                if (string.IsNullOrWhiteSpace(BLUitils.getRegURL) || string.IsNullOrWhiteSpace(lno) || string.IsNullOrWhiteSpace(lnopw))
                {
                    errorEr = ErrorCode.Server_Not_IP;  //4005
                    result.sErrCode = ((int)errorEr).ToString();
                    result.errMsg = "注册授权验证信息没有填写，请于服务处填写信息";
                    return result;
                }

                string encrypt;


                encrypt = encrypt = EncryptUtil.Md5String(string.Format("{0}{1}{0}", loginGuid, lno));

                Log.WriteDebug("loginGuid:" + loginGuid);
                Log.WriteDebug("lno:" + lno);
                Log.WriteDebug("encrypt:" + encrypt);


                string url = string.Format("{0}/Register/RegisterNoDogXML.aspx?Action=DelNoDog&lno={1}&lnopw={2}&lg={3}&oid={4}&encrypt={5}",
                    BLUitils.getRegURL, lno, lnopw, loginGuid,param.operId, encrypt);



                ExeResult exeResult = BLUitils.GetHtmlVontentByUrl(url, 10000);

                if (!exeResult.status)
                {
                    errorEr = ErrorCode.Reg_Exception;  //6301
                    result.sErrCode = ((int)errorEr).ToString();
                    result.errMsg = exeResult.message;
                    return result;
                }

                string content = exeResult.message.Trim();

                if (string.IsNullOrWhiteSpace(content))
                {
                    errorEr = ErrorCode.Reg_Exception;  //6301
                    result.sErrCode = ((int)errorEr).ToString();
                    result.errMsg = "注册信息 验证失败！";
                    return result;
                }

                if (content.Length <= 2)
                {
                    errorEr = ErrorCode.Reg_Exception;  //6301
                    result.sErrCode = ((int)errorEr).ToString();
                    Log.WriteLog(this.GetType(), "注册信息 验证失败！！" + content);
                    result.errMsg = "注册信息 验证失败！！";
                    return result;
                }
                if (content.Substring(0, 2) == "0:")
                {
                    if (content.Contains("0:【注册信息服务器验证失败】软件已过期"))
                        result.errMsg = "【注册信息服务器验证失败】注册账号【" + lno + "】软件已过期!!";
                    else result.errMsg = content;

                    errorEr = ErrorCode.Reg_Exception;  //6301
                    result.sErrCode = ((int)errorEr).ToString();
                    return result;
                }
                if (content.Substring(0, 2) != "1:")
                {
                    result.errMsg = content;
                    errorEr = ErrorCode.Reg_Exception;  //6301
                    result.sErrCode = ((int)errorEr).ToString();
                    return result;
                }

                content = content.Substring(2);

                string[] arrayCnt = content.Split('^');
                if (arrayCnt == null)
                {
                    Log.WriteLog(this.GetType(), "注册信息 验证失败！！！" + content);
                    result.errMsg = "注册信息 验证失败！！！";
                    errorEr = ErrorCode.Reg_Exception;  //6301
                    result.sErrCode = ((int)errorEr).ToString();
                    return result;
                }

                // Field 1 of the payload is the service's message; it becomes errMsg on success. A
                // payload without '^' throws here and is reported by the general catch.
                string msg = arrayCnt[1];

                result.errMsg = msg;
                result.bResult = true;
            }

            catch (SqlException ex)
            {
                Log.WriteLog(this.GetType(), ex);
                errorEr = ErrorCode.Reg_Exception;  //6301
                result.sErrCode = ((int)errorEr).ToString();
                result.errMsg = "请求验证失败，异常信息，" + ex.Message;
                return result;
            }
            catch (WebException wex)
            {
                errorEr = ErrorCode.Reg_Exception;  //6301
                result.sErrCode = ((int)errorEr).ToString();
                Log.WriteLog(this.GetType(), wex);
                result.errMsg = "请求验证失败，网络出现异常，异常信息，" + wex.Message;
                return result;

            }
            catch (Exception ex)
            {
                errorEr = ErrorCode.Reg_Exception;  //6301
                result.sErrCode = ((int)errorEr).ToString();
                result.errMsg = "注册信息验证过程中发生异常：" + ex.Message;
                Log.WriteLog(this.GetType(), ex);
                return result;

            }
            result.bResult = true;
            return result;
        }

        #endregion
        #endregion

        #region 获取操作员信息
        /// <summary>
        /// Only requests with softid -4 are served. Otherwise the method returns bResult false with
        /// the company-id message.
        /// </summary>
        public override Result GetOperInfoList(GetOperInfoParam param)
        {
            Result result = new Result();
            result.bResult = false;
            if (param != null && param.softid == -4)
            {
                StringBuilder strSql = new StringBuilder();

                // The query starts from yd_sa_t_operator_i and left-joins name, status and grants.
                // An operator missing from bi_t_people_info or without a grant row still appears,
                // with those columns null. "where 1=1" lets each optional filter simply append
                // "and".
                strSql.Append("select a.oper_id,b.oper_name,a.oper_type,b.oper_status,c.only_id,c.grant_string from yd_sa_t_operator_i a left join bi_t_people_info b on a.oper_id=b.oper_id ");
                strSql.Append(" left join yd_sa_t_oper_grant c on a.oper_type=c.oper_type");
                strSql.Append(" where 1=1  ");
                if (!string.IsNullOrWhiteSpace(param.oper_id))
                {
                    strSql.AppendFormat("  and a.oper_id='{0}' ", SqlText(param.oper_id));
                }
                if (!string.IsNullOrWhiteSpace(param.oper_type))
                {
                    strSql.AppendFormat("  and a.oper_type='{0}' ", SqlText(param.oper_type));
                }
                Log.WriteDebug("获取操前台作员信息集合strSql:" + strSql.ToString());

                DataTable dt = DbHelperSQL.QueryTable(strSql.ToString());
                // An empty result is still a success: bResult true, errMsg "无数据", and no oResult.
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    result.oResult = JsonHelp.ToString(DataRowToOperModel(dt));

                    result.bResult = true;
                }
                else
                {
                    result.errMsg = "无数据";
                    result.bResult = true;
                }

            }
            else
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
            }

            return result;
        }
        /// <summary>
        /// Maps each row of a table holding these six columns to a model stamped with softid -4; an
        /// empty table yields an empty list.
        /// </summary>
        public List<yd_sa_t_operator_i> DataRowToOperModel(DataTable dts)
        {
            List<yd_sa_t_operator_i> operList = new List<yd_sa_t_operator_i>();

            yd_sa_t_operator_i model = null;
            foreach (DataRow row in dts.Rows)
            {
                model = new yd_sa_t_operator_i();
                model.softid = -4;
                model.oper_id = UtilityHandler.ToStringEx(row["oper_id"]);
                model.oper_type = UtilityHandler.ToStringEx(row["oper_type"]);
                model.oper_name = UtilityHandler.ToStringEx(row["oper_name"]);
                model.only_id = UtilityHandler.ToStringEx(row["only_id"]);
                model.grant_string = UtilityHandler.ToStringEx(row["grant_string"]);
                model.oper_status = UtilityHandler.ToStringEx(row["oper_status"]);
                operList.Add(model);

            }
            return operList;
        }
        #endregion

        #region 添加操作员
        /// <summary>
        /// For softid -4, each operator id not yet in yd_sa_t_operator_i is queued for insert with
        /// oper_type "0", whatever type the item carries. All queued inserts then run in one batch
        /// through ExecuteSqlTranByUp.
        /// </summary>
        public override Result InsertOperator(YdOperatorParam param)
        {
            Result result = new Result();

            result.bResult = false;
            List<CommandInfo> batchCommLst = new List<CommandInfo>();
            SqlParameter[] parameters1 = null;

            if (param.softid == -4)
            {
                foreach (yd_sa_t_operator_i item in param.operatorList)
                {
                    // Existence is checked against the table only, so the same new id appearing
                    // twice in one list is queued twice.
                    bool bexist = DbHelperSQL.GetCount("yd_sa_t_operator_i", string.Format(" oper_id='{0}' ", SqlText(item.oper_id))) > 0;

                    if (!bexist)
                    {
                        StringBuilder strSql = new StringBuilder();
                        strSql.Append("INSERT INTO yd_sa_t_operator_i ( oper_id,oper_type");
                        strSql.Append(")VALUES(@oper_id,@oper_type)");
                        parameters1 = new SqlParameter[]{
				new SqlParameter("@oper_id", SqlDbType.VarChar,4),
				new SqlParameter("@oper_type", SqlDbType.VarChar,4)};
                        parameters1[0].Value = item.oper_id;
                        parameters1[1].Value = "0";
                        CommandInfo cmd = new CommandInfo(strSql.ToString(), parameters1);
                        batchCommLst.Add(cmd);
                        Log.WriteDebug(this.GetType(), "新增操作员的默认权限组别类型 SQL语句：" + strSql.ToString());
                    }
                }


                if (batchCommLst != null && batchCommLst.Count > 0)
                {
                    // Success requires ExecuteSqlTranByUp to return a value that converts to a
                    // number above zero; otherwise the message is an upload failure with bResult
                    // false.
                    if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(batchCommLst)) > 0)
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
                    // When every id already exists, nothing is written. The call still succeeds,
                    // flagged with the Oper_ExistFront code.
                    result.bResult = true;
                    errorEr = ErrorCode.Oper_ExistFront;  //5001
                    result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
                }

                return result;
            }
            else
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
        }
        #endregion

        #region 删除操作员
        /// <summary>
        /// Operators are not removed here: an existing row has its oper_type reset to '0'. An id
        /// not in the table returns bResult true with no message.
        /// </summary>
        public override Result DeleteOper(GetOperInfoParam param)
        {
            Result result = new Result();

            result.bResult = false;
            if (param != null && param.softid == -4)
            {

                if (DbHelperSQL.GetCount("yd_sa_t_operator_i", string.Format(" oper_id='{0}' ", SqlText(param.oper_id))) > 0)
                {
                    StringBuilder strSql = new StringBuilder();
                    strSql.Append("update yd_sa_t_operator_i set ");
                    strSql.Append(" oper_type='0' ");
                    strSql.AppendFormat(" where oper_id='{0}' ", SqlText(param.oper_id));
                    Log.WriteDebug(this.GetType(), "修改操作员的权限组别类型 SQL语句：" + strSql.ToString());
                    // bResult follows the update's affected-row count, so zero rows changed is
                    // reported as a failed delete.
                    bool bresult = DbHelperSQL.ExecuteSql(strSql.ToString()) > 0 ? true : false;

                    if (bresult)
                    {
                        result.errMsg = "删除成功";

                    }
                    else
                    {
                        result.errMsg = "删除失败";

                    }

                    result.bResult = bresult;
                }
                else
                {
                    result.bResult = true;
                }
                return result;
            }
            else
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
        }
        #endregion

        #region 获取机构信息集合
        /// <summary>
        /// 获取机构信息集合
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectBranchList(RParam param)
        {
            // Returns the visible branches (display_flag '1') whose branch_no is exactly two
            // characters long, as a JSON list. The softid -4 gate comes first.
            Result result = new Result();

            if (!(param != null && param.softid == -4))
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select branch_name,branch_no from bi_t_branch_info  where  ");
            strSql.Append(" display_flag='1' and len(branch_no)=2  ");

            DataTable dt = DbHelperSQL.QueryTable(strSql.ToString());
            List<sys_t_branch_info> model = JsonHelp.DataTableChangeList<sys_t_branch_info>(dt);
            // No matching branch still returns bResult true, with Oper_ExistFront in sErrCode
            // instead of an oResult.
            if (model != null && model.Count > 0)
                result.oResult = JsonHelp.ToString(model);
            else
            {
                errorEr = ErrorCode.Oper_ExistFront;  //5001
                result.sErrCode = ((int)errorEr).ToString();
            }

            result.bResult = true;
            return result;
        }
        #endregion

        #region 获取加密狗信息
        /// <summary>
        /// Returns the dongle check's own Result; on success oResult holds the dongle string. On
        /// failure the message is logged with the same wording the login path uses.
        /// </summary>
        public override Result GetDongle()
        {
            string sdongle = string.Empty;
            Result mRes = new BizAndroidCashierLogin().CheckServiceSiteReturn(out sdongle);
            if (mRes.bResult)
            {
                mRes.oResult = sdongle;
            }
            else
            {
                Log.WriteLog(this.GetType(), "登录成功,查询加密狗信息有提示：" + mRes.errMsg);
            }
            return mRes;
        }
        #endregion
        #region 初始化
        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="id">key </param>
        /// <param name="type">加解密标识</param>
        /// <returns>返回日初始化</returns>
        public override Result CardAddlenReal(string id, string type)
        {
            // Returns the scalar from database function fn_card_addlen_real for the given id and
            // mode. type goes through int.Parse, so a non-numeric type throws FormatException out
            // of this method, as there is no catch. Any call that returns reports bResult true.
            Result mRes = new Result();
            string sqlstr = "select [dbo].fn_card_addlen_real('" + SqlText(id) + "'," + int.Parse(type) + ")";
            Log.WriteLog(this.GetType(),"获取加密解密key："+sqlstr);
            mRes.oResult = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(sqlstr));
            mRes.bResult = true;
            Log.WriteLog(this.GetType(), "获取加密解密key：" + mRes.bResult);
            return mRes;
        }
        #endregion
        #region 获取许可证信息
        public override Result ExecLicenseInfo(ExecLicenseParam param)
        {
            // The result starts as a failure with code 2006, and that is what a softid other than
            // -4 returns.
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "验证许可证信息失败";
            result.sErrCode = UtilityHandler.ToStringEx(2006);
            if (param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            else
            {
                try
                {
                    string sdongle = string.Empty;
                    // The dongle check result replaces the default. Only when it succeeds is the
                    // dongle string and company name passed to GetDosInfo, whose Result is
                    // returned as it is.
                    result = new BizAndroidCashierLogin().CheckServiceSiteReturn(out sdongle);
                    if (result.bResult)
                    {
                        result = new BLLicenseInfo().GetDosInfo(sdongle, param.comp_name);
                    }
                    else
                    {
                        Log.WriteLog(this.GetType(), "验证许可证文件信息提示：" + result.errMsg);
                        return result;
                    }
                }
                catch (Exception ex)
                {
                    // The log records both the request and whatever result was held when the
                    // exception hit; the caller then gets code 4004 and the exception text.
                    Log.WriteLog(this.GetType(), "验证许可证文件信息 异常 ,传输： " + JsonHelp.ToString(param) + " , 返回：" + JsonHelp.ToString(result));
                    result.bResult = false;
                    result.sErrCode = UtilityHandler.ToStringEx(4004);
                    result.errMsg = ex.Message;
                    return result;
                }
                return result;
            }
            
        }
        #endregion
        #region 登录成功保存调用接口操作员日志
        /// <summary>
        /// 登录成功保存调用接口操作员日志
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result ExecOperatorLog(QianTaiLoginParam param)
        {
            // This gate accepts iSoftid -7, unlike the -4 used by the other methods. On a valid
            // request the Result from DataOperationBL.ExecOperatorLog is returned as it is.
            Result result = new Result();

            try
            {
                if (!(param != null && param.iSoftid == -7))
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                result = new DataOperationBL().ExecOperatorLog(param.app_ver_type, param.comp_code, param.jh);
            }
            catch (SqlException ex)
            {
                result.bResult = false;

                // Log entries from both catches are filed under BLUserInfo, not this class.
                Log.WriteLog(typeof(BLUserInfo), ex);
                result.errMsg = "数据库信息验证错误，请检查数据库IP，端口，用户、密码是否设置正确,服务端是否升级";
            }
            catch (Exception ex)
            {
                // The general catch replaces only errMsg; bResult keeps whatever value the result
                // held when the exception was thrown.
                Log.WriteLog(typeof(BLUserInfo), ex);
                result.errMsg = "数据错误";
            }
            return result;


        }
        #endregion
    }
}
