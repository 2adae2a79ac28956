/*
 * Handles operator login and registration-server authorization for the mobile back end. It reads
 * and writes SQL Server tables through DbHelperSQL and calls a remote registration page over HTTP
 * through BLUitils. SerHostLogin checks the operator, branch and password in several queries, then
 * returns softid -3; GetOperInfoList, DeleteOper, InsertOperator, SelectBranchList and
 * ExecOperatorLog each require that value back, while ExecLicenseInfo requires -8. The four
 * authorization methods share one pattern: decrypt the registration number and password from the
 * server config, hash the login GUID with that number, send a GET with an Action name, and parse a
 * reply that starts with "0:" or "1:" and carries '^'-separated fields. GetDongleInfo reads system
 * settings and feeds login, GetDongle and ExecLicenseInfo, and the errorEr field is the one value
 * held on the instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MILELOR.DBUtility;
using System.Data;
using System.Data.SqlClient;
using MILELOR.Mobile.Model;
using MILELOR.Utility;


namespace MILELOR.Mobile.BLL.BRATERA
{
    /// <summary>
    /// Apart from errorEr, this class holds no state between calls. Every database access goes
    /// through the static DbHelperSQL helpers, and every remote call goes through
    /// BLUitils.GetHtmlVontentByUrl.
    /// </summary>
    public class BizUserInfo : IUserInfo
    {

        /// <summary>
        /// Each method writes this field just before turning it into the string form of the int
        /// code in sErrCode. No method reads it at any other point, so its value between calls
        /// carries no meaning.
        /// </summary>
        MILELOR.Mobile.Model.ErrorCode errorEr;

        /// <summary>
        /// Doubles every single quote so a value can be placed inside a '...' literal in SQL built
        /// with string.Format or AppendFormat. For example, O'Brien becomes O''Brien. Null stays
        /// null, and string.Format renders a null argument as empty text, so a null id ends up as
        /// oper_id=''.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 用户登录
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override LoginUserResult SerHostLogin(LoginUserParam param)
        {
            // The catch blocks below change only errMsg on this object. Whatever fields were
            // already set before an exception stay in the returned result.
            LoginUserResult result = new LoginUserResult();
            try
            {
                // First gate: counts operator rows with this id and type 3000 or 1000, without
                // looking at status. If there are none, the caller gets the
                // not-a-front-desk-operator message and no further queries run.
                if (MILELOR.Utility.UtilityHandler.ToIntEx(MILELOR.DBUtility.DbHelperSQL.GetSingle(string.Format("select  COUNT(*) from sa_t_operator_i where oper_id='{0}' and oper_type in('3000','1000') ", EscapeSql(param.sUserId))))<=0)
                {
                    Log.WriteDebug(typeof(BizUserInfo), "6 不是前台操作员");
                    return new LoginUserResult() { bResult = false, tradeVer = "1", errMsg = "不是前台操作员！" };
                }
                // This query repeats the id and type filter and adds oper_status='1'. An operator
                // who passed the count above but is missing here is therefore reported as
                // disabled. The join brings in the branch name, although only branch_no, oper_pw
                // and oper_name are read from this row later.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select a.oper_id,a.oper_name,a.oper_type,a.oper_status,a.oper_pw,a.branch_no,b.branch_name from sa_t_operator_i a left join bi_t_branch_info b on a.branch_no=b.branch_no where ");
                strSql.Append(" a.oper_id=@operId and a.oper_type in('1000','3000')  and a.oper_status='1'  ");
                // The parameter is declared VarChar of size 4. ADO.NET trims a longer string value
                // to the declared size before sending it, so only the first four characters of
                // sUserId take part in this lookup.
                SqlParameter[] parameters = 
				{
					
					new SqlParameter("@operId", SqlDbType.VarChar,4),
				};
                parameters[0].Value = param.sUserId;
                var dt = DbHelperSQL.QueryTable(strSql.ToString(), parameters);
                Log.WriteDebug(typeof(BizUserInfo), "7 获取操作员");
                if (dt == null || dt.Rows == null || dt.Rows.Count <= 0)
                {
                    Log.WriteDebug(typeof(BizUserInfo), "该操作员已停用");
                    return new LoginUserResult() { bResult = false, tradeVer = "1", errMsg = "该操作员已停用！" };
                }
                // A branch_no of "*" on the operator row lets that operator sign in to any branch,
                // but only if the client supplied a branch number. For example, row "*" with an
                // empty sBranch_no is rejected here, while row "*" with "05" passes on to the
                // branch lookup further down.
                if (UtilityHandler.ToStringEx(dt.Rows[0]["branch_no"]) == "*")
                {
                    if (string.IsNullOrWhiteSpace(param.sBranch_no))
                    {
                        Log.WriteDebug(typeof(BizUserInfo), "机构错误:" + UtilityHandler.ToStringEx(dt.Rows[0]["branch_no"]) + ";" + param.sBranch_no);
                        return new LoginUserResult() { bResult = false, tradeVer = "1", errMsg = "请输入机构编码！" };
                    }
                }
                // An operator tied to one branch must log in to exactly that branch, compared as
                // strings. Row "01" with sBranch_no "01" passes. Row "01" with "02", or with an
                // empty or null branch, is rejected with the wrong-branch message.
                if (UtilityHandler.ToStringEx (dt.Rows[0]["branch_no"]) !="*" &&UtilityHandler.ToStringEx (dt.Rows[0]["branch_no"])!=param.sBranch_no)
                {
                    Log.WriteDebug(typeof(BizUserInfo), "该操作员没有权限:" + UtilityHandler.ToStringEx(dt.Rows[0]["branch_no"]) + ";" + param.sBranch_no);
                    return new LoginUserResult() { bResult = false, tradeVer = "1", errMsg = "操作员所属机构错误！" };
                
                }
                Log.WriteDebug(typeof(BizUserInfo), "8 对比密码");
                // An empty or blank stored password stops the login in the else branch below. If a
                // password is stored, two forms of input are accepted. The first is the stored
                // value itself, compared without regard to case, with a null input treated as "".
                // The second is the MD5 produced by HashEncode.GetMD5 over EncryptUtil.EncPassword
                // of the stored value, compared with exact case.
                if (!string.IsNullOrWhiteSpace(UtilityHandler.ToStringEx(dt.Rows[0]["oper_pw"])))
                {
                    string pwd = UtilityHandler.ToStringEx(dt.Rows[0]["oper_pw"]);
                    if (!(param.sUserPwd ?? "").ToUpper().Equals(pwd.ToUpper()))
                    {
                        // This fallback runs only when the plain comparison above failed. It
                        // derives the expected hash from the stored password on every attempt, so
                        // nothing hashed is read from the database.
                        var s_ec = EncryptUtil.EncPassword(pwd);
                        var s_de = HashEncode.GetMD5(s_ec);
                        if (!(param.sUserPwd ?? "").Equals(s_de))
                        {
                            return new LoginUserResult() { bResult = false, tradeVer = "1", errMsg = "密码错误！" };
                        }
                    }
                }
                else
                {
                    Log.WriteDebug(typeof(BizUserInfo), "密码错误:未设置密码");
                    return new LoginUserResult() { bResult = false, tradeVer = "1", errMsg = "请先在后台设置操作员密码！" };
                }


                // The operator name is kept here for the login record written by InsertOperatorLog
                // once the checks have passed.
                var operName = UtilityHandler.ToStringEx(dt.Rows[0]["oper_name"]);
                Log.WriteDebug(typeof(BizUserInfo), "9 获取企业");
                // Takes the application name from the first sys_t_customer_i row whose branch_no
                // is '00'. This query does not depend on the requested branch.
                string appName = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select top 1 name from sys_t_customer_i  where branch_no='00' "));


                Log.WriteDebug(typeof(BizUserInfo), "10 获取机构");
                // Looks up the branch the client asked for, using a VarChar(6) parameter. For an
                // operator with branch "*", this is the first check that the supplied branch
                // actually exists. For a fixed-branch operator it confirms the matching row.
                strSql = new StringBuilder();
                strSql.Append("select  branch_no,branch_name from bi_t_branch_info  where   branch_no=@sBranch_no   ");
                parameters = new SqlParameter[] { new SqlParameter("@sBranch_no", SqlDbType.VarChar, 6) };
                parameters[0].Value = param.sBranch_no;
                var dtBranch = DbHelperSQL.QueryTable(strSql.ToString(), parameters);
                Log.WriteDebug(typeof(BizUserInfo), "11 获取机构");
                if (dtBranch == null || dtBranch.Rows == null || dtBranch.Rows.Count <= 0)
                {
                    Log.WriteDebug(typeof(BizUserInfo), "获取机构失败，该机构不存在");
                    return new LoginUserResult() { bResult = false, tradeVer = "1", errMsg = "获取机构失败，该机构不存在！" };
                }

                // isAdmin defaults to "0". It is set to "1" only when a row exists for this id
                // with operator type 1000, again without checking status.
                result.isAdmin = "0";
                if (UtilityHandler.ToIntEx(DbHelperSQL.GetSingle(string.Format("select  COUNT(*) from sa_t_operator_i where oper_id='{0}' and oper_type in('1000') ", EscapeSql(param.sUserId)))) > 0)
                {
                    result.isAdmin = "1";
                }

                // The cashier permission string comes from pos_t_cashier for an active cashier
                // with the same id. It is copied into sGrant as returned, with no check on whether
                // a row was found.
                string sGrant = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(string.Format("select cashier_grant from pos_t_cashier where cashier_id='{0}' and cashier_status='1' ", EscapeSql(param.sUserId))));

                result.operid = param.sUserId;
                result.sBranch_no = param.sBranch_no;
                // softid is fixed at -3. Other methods in this class compare the client's softid
                // against this same value before doing any work.
                result.softid = -3;
                result.softName = appName;
                result.sGrant = sGrant;
                result.tradeVer = "1";
                result.dSerTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                // The session key is built by HashEncode.GetKey from the literal "-3", the user id
                // and the branch number. The same three inputs give the same key.
                result.sKey = HashEncode.GetKey("-3", param.sUserId, param.sBranch_no);
                Log.WriteDebug(typeof(BizUserInfo), "10 获取企业1");
                // The branch validity window is built from the current time: one year back to one
                // year ahead. iDay, status and version are fixed values, and only the name comes
                // from the branch row read above.
                result.branchInfo = new sys_t_branch_info()
                {
                    branch_end = DateTime.Now.AddYears(1).ToString("yyyy-MM-dd HH:mm:ss"),
                    branch_name = UtilityHandler.ToStringEx(dtBranch.Rows[0]["branch_name"]),
                    branch_no = param.sBranch_no,
                    branch_start = DateTime.Now.AddYears(-1).ToString("yyyy-MM-dd HH:mm:ss"),
                    branch_status = "1",
                    branch_ver = "1",
                    iDay = 999,
                    softid = -3

                };
                // Success is recorded before the login log insert and the dongle lookup. Those two
                // steps run only after every check above has passed.
                result.bResult = true;
                result.errMsg = "登录成功！";
                Log.WriteDebug(typeof(BizUserInfo), "11 成功");
                //更新登录操作人员表记录
                DataOperationBL bl = new DataOperationBL();
                // Writes a login record through DataOperationBL, using the login parameters and
                // the operator name read earlier.
                bl.InsertOperatorLog(param, operName);

                // The dongle value is optional for login. When GetDongleInfo reports failure, the
                // message is logged and the login still returns success without a dongle value.
                Result tmp = GetDongleInfo();
                if (tmp.bResult)
                {
                    result.dongle = UtilityHandler.ToStringEx(tmp.oResult);
                }
                else
                {
                    Log.WriteLog(typeof(BizUserInfo),"登录成功,查询加密狗信息有提示："+ tmp.errMsg);
                }
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                // A SqlException gets a message pointing at the database connection settings. Any
                // other exception falls to the next block with a generic data-error message.
                Log.WriteLog(typeof(BizUserInfo), ex);
                result.errMsg = "数据库信息错误，请检查数据库IP，端口，用户、密码是否设置正确";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizUserInfo), ex);
                result.errMsg = "数据错误";
            }
            return result;
        }

        /// <summary>
        /// Reads five sys_t_system settings (regpos through regpos4), one scalar query each. Both
        /// branches return the regpos3 value as oResult with bResult true. Exceptions from the
        /// queries are not caught here and pass up to the caller: SerHostLogin and ExecLicenseInfo
        /// catch them, while GetDongle does not.
        /// </summary>
        public Result GetDongleInfo()
        {
            Result result = new Result();
            result.bResult = false;
            string key = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id ='regpos'"));
            string license = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id ='regpos1'"));
            string cost = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id ='regpos2'"));
            string scale = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id ='regpos3'"));
            string publicCode = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id ='regpos4'"));

            // The branch depends on whether regpos is blank, but the result built on each side is
            // the same. Callers see no difference between the two cases.
            if (string.IsNullOrWhiteSpace(key))
            {
                result.oResult = scale;
                result.bResult = true;
                return result;
            }
            else
            {
                result.oResult = scale;
                result.bResult = true;
                return result;
            }
        }

        /// <summary>
        /// Returns active type-3000 operators, each model carrying only oper_id. With a non-blank
        /// operId the list narrows to that one id. When nothing matches, the list is empty rather
        /// than null.
        /// </summary>
        public List<yd_sa_t_operator_i> GeOperInfo(string operId)
        {
            List<yd_sa_t_operator_i> listOperModel = new List<yd_sa_t_operator_i>();
            try
            {

                StringBuilder strSql = new StringBuilder();
                strSql.Append("select oper_id from sa_t_operator_i ");
                strSql.Append(" where oper_type='3000' and oper_status='1'  ");
                // The id is escaped and placed directly into the SQL text. A blank or null operId
                // adds no filter, so all active type-3000 operators are returned.
                if (!string.IsNullOrWhiteSpace(operId)) strSql.AppendFormat(" and oper_id='{0}'", EscapeSql(operId));

                var dt = DbHelperSQL.QueryTable(strSql.ToString());

                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    yd_sa_t_operator_i operModel = null;
                    foreach (DataRow r in dt.Rows)
                    {
                        operModel = new yd_sa_t_operator_i();
                        
                        operModel.oper_id = UtilityHandler.ToStringEx(r["oper_id"]);
                       
                        listOperModel.Add(operModel);
                    }
                }


            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                // Both catch blocks log the exception and rethrow it with throw;, which keeps the
                // original stack trace. Callers must therefore handle database and other failures
                // themselves.
                Log.WriteLog(typeof(BizUserInfo), ex);
                throw;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizUserInfo), ex);
                Log.WriteDebug(typeof(BizUserInfo));
                throw;
            }
            return listOperModel;
        }
        /// <summary>
        /// 获取操作员人数
        /// </summary>
        /// <returns></returns>
        public override int GetOperCount()
        {
            int operCount = 0;
            try
            {
                operCount = UtilityHandler.ToIntEx(DbHelperSQL.GetSingle(string.Format("select  COUNT(*) from sa_t_operator_i where oper_type='3000' ")));


            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                Log.WriteLog(typeof(BizUserInfo), ex);
                operCount = -2;
            }
            catch (Exception ex)
            {
                operCount = -3;
                Log.WriteLog(typeof(BizUserInfo), ex);
                Log.WriteDebug(typeof(BizUserInfo));
            }
            return operCount;
        }

        /// <summary>
        /// The result starts as a failure and status becomes true only by reaching the end of the
        /// try block. Every rejection returns early with its own message. Exceptions are turned
        /// into messages by type: database, network, or anything else.
        /// </summary>
        public override ExeResult AuthorizationCheck(AuthorizationCheckParam param)
        {
            ExeResult result = new ExeResult();
            result.message = "验证失败！";
            result.status = false;
            try
            {
                Log.WriteDebug(typeof(BizUserInfo), "1 验证");
                // The registration number and its password are stored encrypted in the server
                // config and decrypted on every call. All three of these values and the
                // registration URL must be non-blank before any request is sent.
                var server = BLUitils.GetServerCfg();
                string guid = param.sGuid;
                string l_no = MILELOR.Utility.EncryptUtil.Decrypt(server.softId);
                string l_no_pwd = MILELOR.Utility.EncryptUtil.Decrypt(server.lgPwd);
                Log.WriteDebug(typeof(BizUserInfo), "2 验证 lno=" + l_no);
                if (string.IsNullOrWhiteSpace(BLUitils.getRegURL) || string.IsNullOrWhiteSpace(l_no) || string.IsNullOrWhiteSpace(l_no_pwd))
                {
                    result.message = "注册授权验证信息没有填写，请于服务处填写信息";
                    Log.WriteDebug(typeof(BizUserInfo), "2.1 注册授权验证信息没有填写，请于服务处填写信息");
                    return result;
                }

                string encrypt;
                // The request hash is the MD5 string of the GUID, the registration number and the
                // GUID again. For example, guid "g" and number "L" hash the text "gLg". The
                // reply's checksum is later compared against a second hash built from this value.
                encrypt = EncryptUtil.Md5String(string.Format("{0}{1}{0}", guid, l_no));
                Log.WriteDebug(typeof(BizUserInfo), "3 验证 encrypt=" + encrypt + "; loginGuid=" + guid);
                // Values are placed into the query string exactly as they are, through
                // string.Format. The timeout value 10000 is passed to BLUitils.GetHtmlVontentByUrl
                // unchanged.
                string url = string.Format("{0}/Register/RegisterNoDogXML.aspx?Action=GetNoDog&lno={1}&lnopw={2}&lg={3}&oid={4}&encrypt={5}&ip={6}",
                    BLUitils.getRegURL, l_no, l_no_pwd, guid, param.sUserId, encrypt, param.lgIp);
                // The logged URL has the registration password replaced with *** by plain text
                // substitution.
                Log.WriteDebug(typeof(BizUserInfo), "4 验证 url=" + url.Replace(l_no_pwd, "***"));
                ExeResult exe = BLUitils.GetHtmlVontentByUrl(url, 10000);
                Log.WriteDebug(typeof(BizUserInfo), "5 返回 request_ret=" + JsonHelp.ToString(exe));
                // A failed HTTP call returns the helper's own message to the caller unchanged.
                if (!exe.status)
                {
                    result.message = exe.message;
                    return result;
                }
                // The reply body is trimmed before parsing, so leading and trailing whitespace or
                // newlines do not affect the prefix checks below.
                string re_content = exe.message.Trim();
                if (string.IsNullOrWhiteSpace(re_content))
                {
                    result.message = "注册信息 验证失败！";
                    return result;
                }
                else
                {
                    // Anything of two characters or fewer cannot hold a prefix plus data, so it is
                    // rejected with its own failure message.
                    if (!(re_content.Length > 2))
                    {
                        result.message = "注册信息 验证失败！！";
                        return result;
                    }
                    else
                    {
                        // A reply starting with "0:" is a refusal from the server. One exact
                        // expired-software text is rewritten to include the registration number.
                        // Any other refusal text is passed to the caller as it is.
                        if (re_content.Substring(0, 2) == "0:")
                        {
                            if (re_content == "0:【注册信息服务器验证失败】软件已过期!!")
                                result.message = "【注册信息服务器验证失败】注册账号【" + l_no + "】软件已过期!!";
                            else
                                result.message = re_content;
                            return result;
                        }
                        else
                        {
                            // Any prefix other than "0:" or "1:" is treated as an unknown reply,
                            // and the text is returned as the failure message.
                            if (re_content.Substring(0, 2) != "1:")
                            {
                                result.message = re_content;
                                return result;
                            }
                            else
                            {
                                // After the "1:" prefix is removed, the remainder must split on
                                // '^' into at least five fields. For example, "1:a^5^b^c^X" gives
                                // maxOnline 5 from field 1 and checksum X from field 4.
                                re_content = re_content.Substring(2);
                                var re_content_split = re_content.Split('^');
                                if (re_content_split == null || re_content_split.Length < 5)
                                {
                                    result.message = "注册信息 验证失败！！！";
                                    return result;
                                }
                                // If field 1 is not a number, ToInt falls back to 0, so maxOnline
                                // becomes 0 instead of the method failing.
                                result.maxOnline = UtilityHandler.ToInt(re_content_split[1], 0).Value;
                                string recontentEc = UtilityHandler.GetEmpty(re_content_split[4], "");
                                // Field 4 must equal the MD5 string of the GUID, the request hash
                                // and the GUID again. A reply whose checksum does not match is
                                // rejected even though it started with "1:".
                                if (recontentEc != EncryptUtil.Md5String(string.Format("{0}{1}{0}", guid, encrypt)))
                                {
                                    result.message = "注册信息验证失败，校验码错误！";
                                    return result;
                                }
                                result.message = "注册信息验证成功！";
                            }
                        }
                    }
                }

            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                Log.WriteLog(typeof(BizUserInfo), ex);
                result.message = "请求验证失败，异常信息，"+ex.Message;
                return result;
            }
            catch (System.Net.WebException wex)
            {
                Log.WriteLog(typeof(BizUserInfo), wex);
                result.message = "请求验证失败，网络出现异常，异常信息，" + wex.Message;
                return result;
            }
            catch (Exception ex)
            {
                result.message = "注册信息验证过程中发生异常：" + ex.Message;
                Log.WriteLog(typeof(BizUserInfo), ex);
                return result;
            }
            // Only the path that passed the checksum reaches this line. That is the one place
            // status becomes true.
            result.status = true;
            return result;
        }

        /// <summary>
        /// 授权验证
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override ExeResult AuthorizationCheck2(AuthorizationCheckParam param)
        {
            ExeResult result = new ExeResult();
            result.message = "验证失败！";
            result.status = false;
            try
            {
                var server = BLUitils.GetServerCfg();
                string guid = param.sGuid;
                string l_no = MILELOR.Utility.EncryptUtil.Decrypt(server.softId);
                string l_no_pwd = MILELOR.Utility.EncryptUtil.Decrypt(server.lgPwd);
                if (string.IsNullOrWhiteSpace(BLUitils.getRegURL) || string.IsNullOrWhiteSpace(l_no) || string.IsNullOrWhiteSpace(l_no_pwd))
                {
                    result.message = "注册授权验证信息没有填写，请于服务处填写信息";
                    return result;
                }
                string encrypt;
                encrypt = EncryptUtil.Md5String(string.Format("{0}{1}{0}", guid, l_no));
                Log.WriteDebug("loginGuid:" + guid);
                Log.WriteDebug("lno:" + l_no);
                Log.WriteDebug("encrypt:" + encrypt);
                string url = string.Format("{0}/Register/RegisterNoDogXML.aspx?Action=GetNoDogType&lno={1}&lnopw={2}&lg={3}&oid={4}&encrypt={5}&ip={6}&tp={7}",
                   BLUitils.getRegURL, l_no, l_no_pwd, guid, param.sUserId, encrypt, param.lgIp,"2");
                ExeResult exe = BLUitils.GetHtmlVontentByUrl(url, 10000);
                if (!exe.status)
                {
                    result.message = exe.message;
                    return result;
                }
                string re_content = exe.message.Trim();
                if (string.IsNullOrWhiteSpace(re_content))
                {
                    result.message = "注册信息 验证失败！";
                    return result;
                }
                else
                {
                    if (!(re_content.Length > 2))
                    {
                        // Unlike AuthorizationCheck, the short-reply and too-few-fields cases here
                        // also log the raw reply text, which helps diagnose server-side format
                        // changes.
                        Log.WriteLog(typeof(BizUserInfo), "注册信息 验证失败！！" + re_content);
                        result.message = "注册信息 验证失败！！";
                        return result;
                    }
                    else
                    {
                        if (re_content.Substring(0, 2) == "0:")
                        {
                            if (re_content == "0:【注册信息服务器验证失败】软件已过期!!")
                                result.message = "【注册信息服务器验证失败】注册账号【" + l_no + "】软件已过期!!";
                            else
                                result.message = re_content;
                            return result;
                        }
                        else
                        {
                            if (re_content.Substring(0, 2) != "1:")
                            {
                                result.message = re_content;
                                return result;
                            }
                            else
                            {
                                re_content = re_content.Substring(2);
                                var re_content_split = re_content.Split('^');
                                if (re_content_split == null || re_content_split.Length < 5)
                                {
                                    Log.WriteLog(typeof(BizUserInfo), "注册信息 验证失败！！！" + re_content);
                                    result.message = "注册信息 验证失败！！！";
                                    return result;
                                }
                                result.maxOnline = UtilityHandler.ToInt(re_content_split[1], 0).Value;
                                // Field 2 is converted with Convert.ToDateTime under the current
                                // culture and reformatted as yyyy-MM-dd. For example, "2030/1/5
                                // 0:00:00" becomes 2030-01-05. Text that cannot be parsed leaves
                                // time as an empty string, and the method does not fail.
                                result.time = re_content_split[2];
                                try { result.time = System.Convert.ToDateTime(result.time).ToString("yyyy-MM-dd"); }
                                catch (Exception) { result.time = ""; }
                                string recontentEc = UtilityHandler.GetEmpty(re_content_split[4], "");
                                // The checksum rule is the same as in AuthorizationCheck: field 4
                                // must equal MD5(guid + request hash + guid).
                                if (recontentEc != EncryptUtil.Md5String(string.Format("{0}{1}{0}", guid, encrypt)))
                                {
                                    result.message = "注册信息验证失败，校验码错误！";
                                    return result;
                                }
                                result.message = "注册信息验证成功！";
                            }
                        }
                    }
                }

            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                Log.WriteLog(typeof(BizUserInfo), ex);
                result.message = "请求验证失败，异常信息，" + ex.Message;
                return result;
            }
            catch (System.Net.WebException wex)
            {
                Log.WriteLog(typeof(BizUserInfo), wex);
                result.message = "请求验证失败，网络出现异常，异常信息，" + wex.Message;
                return result;
            }
            catch (Exception ex)
            {
                result.message = "注册信息验证过程中发生异常：" + ex.Message;
                Log.WriteLog(typeof(BizUserInfo), ex);
                return result;
            }
            result.status = true;
            return result;
        }

        /// <summary>
        /// 查询授权
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result QueryAuthorization(QueryAuthorizationParam param)
        {
            Result res = new Result();
            res.errMsg = "验证失败！";
            res.bResult = false;
            try
            {
                var server = BLUitils.GetServerCfg();
                string guid = param.sGuid;
                string l_no = MILELOR.Utility.EncryptUtil.Decrypt(server.softId);
                string l_no_pwd = MILELOR.Utility.EncryptUtil.Decrypt(server.lgPwd);
                if (string.IsNullOrWhiteSpace(BLUitils.getRegURL) || string.IsNullOrWhiteSpace(l_no) || string.IsNullOrWhiteSpace(l_no_pwd))
                {
                    // The enum value is cast to int and then turned into a string, because
                    // sErrCode carries the numeric code as text.
                    errorEr = MILELOR.Mobile.Model.ErrorCode.LNO_NOT_SET;
                    res.sErrCode = ((int)errorEr).ToString();
                    res.errMsg = "注册授权验证信息没有填写，请于服务处填写信息";
                    return res;
                }
                string encrypt;
                    encrypt = EncryptUtil.Md5String(string.Format("{0}{1}{0}", guid, l_no));
                Log.WriteDebug("loginGuid:" + guid);
                Log.WriteDebug("lno:" + l_no);
                Log.WriteDebug("encrypt:" + encrypt);
                string url = string.Format("{0}/Register/RegisterNoDogXML.aspx?Action=QueryNoDog&lno={1}&lnopw={2}&lg={3}&encrypt={4}",
                    BLUitils.getRegURL, l_no, l_no_pwd, guid, encrypt);
                ExeResult exe = BLUitils.GetHtmlVontentByUrl(url, 10000);
                if (!exe.status)
                {

                    errorEr = MILELOR.Mobile.Model.ErrorCode.DATABASE_ACCESS_THE_STATUS_TRUE_FAILED;
                    res.sErrCode = ((int)errorEr).ToString();
                    res.errMsg = exe.message;
                    return res;
                }
                string re_content = exe.message.Trim();
                if (string.IsNullOrWhiteSpace(re_content))
                {
                    errorEr = MILELOR.Mobile.Model.ErrorCode.DATABASE_ACCESS_THE_STATUS_TRUE_FAILED;
                    res.sErrCode = ((int)errorEr).ToString();
                    res.errMsg = "注册信息 验证失败！";
                    return res;
                }
                else
                {
                    if (!(re_content.Length > 2))
                    {
                        errorEr = MILELOR.Mobile.Model.ErrorCode.DATABASE_ACCESS_THE_STATUS_TRUE_FAILED;
                        res.sErrCode = ((int)errorEr).ToString();
                        Log.WriteLog(typeof(BizUserInfo), "注册信息 验证失败！！" + re_content);
                        res.errMsg = "注册信息 验证失败！！";
                        return res;
                    }
                    else
                    {
                        if (re_content.Substring(0, 2) == "0:")
                        {
                            // Here the expired-software text is matched with Contains instead of
                            // equality. A refusal that adds text after it is still rewritten to
                            // include the registration number.
                            if (re_content.Contains("0:【注册信息服务器验证失败】软件已过期"))
                                res.errMsg = "【注册信息服务器验证失败】注册账号【" + l_no + "】软件已过期!!";
                            else
                                res.errMsg = re_content;
                            errorEr = MILELOR.Mobile.Model.ErrorCode.DATABASE_ACCESS_THE_STATUS_TRUE_FAILED;
                            res.sErrCode = ((int)errorEr).ToString();
                            return res;
                        }
                        else
                        {
                            if (re_content.Substring(0, 2) != "1:")
                            {
                                res.errMsg = re_content;
                                errorEr = MILELOR.Mobile.Model.ErrorCode.DATABASE_ACCESS_THE_STATUS_TRUE_FAILED;
                                res.sErrCode = ((int)errorEr).ToString();
                                return res;
                            }
                            else
                            {
                                // In this reply format, field 1 holds the checksum and field 2
                                // holds the online-user JSON.
                                re_content = re_content.Substring(2);
                                var re_content_split = re_content.Split('^');
                                if (re_content_split == null)
                                {
                                    Log.WriteLog(typeof(BizUserInfo), "注册信息 验证失败！！！" + re_content);
                                    res.errMsg = "注册信息 验证失败！！！";
                                    errorEr = MILELOR.Mobile.Model.ErrorCode.DATABASE_ACCESS_THE_STATUS_TRUE_FAILED;
                                    res.sErrCode = ((int)errorEr).ToString();
                                    return res;
                                }
                                string recontentEc = UtilityHandler.GetEmpty(re_content_split[1], "");
                                // The checksum for this action is the request hash itself, not the
                                // second MD5 used by the two AuthorizationCheck methods. For
                                // example, the reply must echo MD5("gLg") exactly.
                                if (recontentEc != encrypt)
                                {
                                    res.errMsg = "注册信息验证失败，校验码错误！";
                                    errorEr = MILELOR.Mobile.Model.ErrorCode.DATABASE_ACCESS_THE_STATUS_TRUE_FAILED;
                                    res.sErrCode = ((int)errorEr).ToString();
                                    return res;
                                }
                                res.errMsg = "注册信息验证成功！";
                                // The no-online-users marker is searched in the whole remainder
                                // after "1:", not in one field. When it is found, success is
                                // returned with that message and no oResult.
                                if (re_content.Contains("无在线用户"))
                                {
                                    res.errMsg = "无在线用户";
                                    res.bResult = true;
                                    return res;
                                }
                                // Field 2 is parsed as a JSON array of sys_t_online. Each entry is
                                // reduced to login_no, loginguid and oper_id, and the reduced list
                                // is serialized back to JSON in oResult.
                                string onlineJson = re_content_split[2];
                                var onlineModelList = JsonHelp.ToObject<List<sys_t_online>>(onlineJson);
                                List<sys_t_onlineResult> list = new List<sys_t_onlineResult>();
                                sys_t_onlineResult resu;
                                foreach (var mode in onlineModelList)
                                {
                                    resu = new sys_t_onlineResult()
                                    {
                                        login_no = mode.login_no,
                                        loginguid = mode.loginguid,
                                        oper_id = mode.oper_id
                                    };
                                    list.Add(resu);
                                }
                                res.oResult = JsonHelp.ToString(list);
                                res.bResult = true;
                            }
                        }
                    }
                }

            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                Log.WriteLog(typeof(BizUserInfo), ex);
                errorEr = MILELOR.Mobile.Model.ErrorCode.DATABASE_ACCESS_THE_STATUS_TRUE_FAILED;
                res.sErrCode = ((int)errorEr).ToString();
                res.errMsg = "请求验证失败，异常信息，" + ex.Message;
                return res;
            }
            catch (System.Net.WebException wex)
            {
                errorEr = MILELOR.Mobile.Model.ErrorCode.DATABASE_ACCESS_THE_STATUS_TRUE_FAILED;
                res.sErrCode = ((int)errorEr).ToString();
                Log.WriteLog(typeof(BizUserInfo), wex);
                res.errMsg = "请求验证失败，网络出现异常，异常信息，" + wex.Message;
                return res;
            }
            catch (Exception ex)
            {
                errorEr = MILELOR.Mobile.Model.ErrorCode.DATABASE_ACCESS_THE_STATUS_TRUE_FAILED;
                res.sErrCode = ((int)errorEr).ToString();
                res.errMsg = "注册信息验证过程中发生异常：" + ex.Message;
                Log.WriteLog(typeof(BizUserInfo), ex);
                return res;
            }
            // Reached after the online list has been built. bResult is already true at this point,
            // and assigning it again changes nothing.
            res.bResult = true;
            return res;
        }


        //执行授权
        public override Result ExecAuthorization(QueryAuthorizationParam param)
        {
            Result res = new Result();
            res.errMsg = "验证失败！";
            res.bResult = false;
            try
            {
                var server = BLUitils.GetServerCfg();
                string guid = param.sGuid;
                string l_no = MILELOR.Utility.EncryptUtil.Decrypt(server.softId);
                string l_no_pwd = MILELOR.Utility.EncryptUtil.Decrypt(server.lgPwd);


                if (string.IsNullOrWhiteSpace(BLUitils.getRegURL) || string.IsNullOrWhiteSpace(l_no) || string.IsNullOrWhiteSpace(l_no_pwd))
                {
                    errorEr = MILELOR.Mobile.Model.ErrorCode.LNO_NOT_SET;
                    res.sErrCode = ((int)errorEr).ToString();
                    res.errMsg = "注册授权验证信息没有填写，请于服务处填写信息";
                    return res;
                }
                string encrypt = EncryptUtil.Md5String(string.Format("{0}{1}{0}", guid, l_no));
                Log.WriteDebug("loginGuid:" + guid);
                Log.WriteDebug("lno:" + l_no);
                Log.WriteDebug("encrypt:" + encrypt);
                string url = string.Format("{0}/Register/RegisterNoDogXML.aspx?Action=ExecNoDog&lno={1}&lnopw={2}&lg={3}&encrypt={4}",
                    BLUitils.getRegURL, l_no, l_no_pwd, guid, encrypt);
                ExeResult exe = BLUitils.GetHtmlVontentByUrl(url, 10000);
                if (!exe.status)
                {
                    errorEr = MILELOR.Mobile.Model.ErrorCode.DATABASE_ACCESS_THE_STATUS_TRUE_FAILED;
                    res.sErrCode = ((int)errorEr).ToString();
                    res.errMsg = exe.message;
                    return res;
                }
                string re_content = exe.message.Trim();
                if (string.IsNullOrWhiteSpace(re_content))
                {
                    errorEr = MILELOR.Mobile.Model.ErrorCode.DATABASE_ACCESS_THE_STATUS_TRUE_FAILED;
                    res.sErrCode = ((int)errorEr).ToString();
                    res.errMsg = "注册信息 验证失败！";
                    return res;
                }
                else
                {
                    if (!(re_content.Length > 2))
                    {
                        errorEr = MILELOR.Mobile.Model.ErrorCode.DATABASE_ACCESS_THE_STATUS_TRUE_FAILED;
                        res.sErrCode = ((int)errorEr).ToString();
                        Log.WriteLog(typeof(BizUserInfo), "注册信息 验证失败！！" + re_content);
                        res.errMsg = "注册信息 验证失败！！";
                        return res;
                    }
                    else
                    {
                        if (re_content.Substring(0, 2) == "0:")
                        {
                            if (re_content.Contains("0:【注册信息服务器验证失败】软件已过期"))
                                res.errMsg = "【注册信息服务器验证失败】注册账号【" + l_no + "】软件已过期!!";
                            else
                            {
                                // A refusal saying the maximum number of online users has been
                                // reached is returned as a success. It carries the SUCCESS code,
                                // oResult 0 and the server's text. Callers must check oResult, not
                                // only bResult, to know whether a slot was actually granted.
                                if (re_content.Contains("【注册信息服务器】对不起，目前已达到最大在线用户数"))
                                {
                                     res.oResult = 0;
                                    res.errMsg = re_content;
                                    errorEr = MILELOR.Mobile.Model.ErrorCode.SUCCESS;
                                    res.sErrCode = ((int)errorEr).ToString();
                                    res.bResult = true;
                                    return res;
                                }
                                res.errMsg = re_content;
                            }
                            // Every other "0:" refusal, including the expired case rewritten
                            // above, falls through to here and gets the failure code.
                            errorEr = MILELOR.Mobile.Model.ErrorCode.DATABASE_ACCESS_THE_STATUS_TRUE_FAILED;
                            res.sErrCode = ((int)errorEr).ToString();
                            return res;
                        }
                        else
                        {
                            if (re_content.Substring(0, 2) != "1:")
                            {
                                res.errMsg = re_content;
                                errorEr = MILELOR.Mobile.Model.ErrorCode.DATABASE_ACCESS_THE_STATUS_TRUE_FAILED;
                                res.sErrCode = ((int)errorEr).ToString();
                                return res;
                            }
                            else
                            {
                                re_content = re_content.Substring(2);
                                var re_content_split = re_content.Split('^');
                                if (re_content_split == null)
                                {
                                    Log.WriteLog(typeof(BizUserInfo), "注册信息 验证失败！！！" + re_content);
                                    res.errMsg = "注册信息 验证失败！！！";
                                    errorEr = MILELOR.Mobile.Model.ErrorCode.DATABASE_ACCESS_THE_STATUS_TRUE_FAILED;
                                    res.sErrCode = ((int)errorEr).ToString();
                                    return res;
                                }
                                // In this reply format, the checksum sits in field 2 and must
                                // equal the request hash itself.
                                string recontentEc = UtilityHandler.GetEmpty(re_content_split[2], "");
                                if (recontentEc != encrypt)
                                {
                                    errorEr = MILELOR.Mobile.Model.ErrorCode.DATABASE_ACCESS_THE_STATUS_TRUE_FAILED;
                                    res.sErrCode = ((int)errorEr).ToString();
                                    res.errMsg = "注册信息验证失败，校验码错误！";
                                    return res;
                                }
                                res.errMsg = "注册信息验证成功！";
                                // Field 1 becomes oResult and field 0 becomes the message. This
                                // replaces the success text assigned just above. For example,
                                // "1:ok^7^H" gives errMsg "ok" and oResult "7" when H matches the
                                // hash.
                                string compidstr = re_content_split[1];

                                res.oResult = compidstr;
                                res.errMsg = re_content_split[0];
                                res.bResult = true;
                            }
                        }
                    }
                }

            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                Log.WriteLog(typeof(BizUserInfo), ex);
                errorEr = MILELOR.Mobile.Model.ErrorCode.DATABASE_ACCESS_THE_STATUS_TRUE_FAILED;
                res.sErrCode = ((int)errorEr).ToString();
                res.errMsg = "请求验证失败，异常信息，" + ex.Message;
                return res;
            }
            catch (System.Net.WebException wex)
            {
                errorEr = MILELOR.Mobile.Model.ErrorCode.DATABASE_ACCESS_THE_STATUS_TRUE_FAILED;
                res.sErrCode = ((int)errorEr).ToString();
                Log.WriteLog(typeof(BizUserInfo), wex);
                res.errMsg = "请求验证失败，网络出现异常，异常信息，" + wex.Message;
                return res;
            }
            catch (Exception ex)
            {
                errorEr = MILELOR.Mobile.Model.ErrorCode.DATABASE_ACCESS_THE_STATUS_TRUE_FAILED;
                res.sErrCode = ((int)errorEr).ToString();
                res.errMsg = "注册信息验证过程中发生异常：" + ex.Message;
                Log.WriteLog(typeof(BizUserInfo), ex);
                return res;
            }
            res.bResult = true;
            return res;
        }

        //删除授权
        public override Result DelAuthorization(DelAuthorizationParam param)
        {
            Result res = new Result();
            res.errMsg = "验证失败！";
            res.bResult = false;
            try
            {
                var server = BLUitils.GetServerCfg();
                string guid = param.sGuid;
                string l_no = MILELOR.Utility.EncryptUtil.Decrypt(server.softId);
                string l_no_pwd = MILELOR.Utility.EncryptUtil.Decrypt(server.lgPwd);
                if (string.IsNullOrWhiteSpace(BLUitils.getRegURL) || string.IsNullOrWhiteSpace(l_no) || string.IsNullOrWhiteSpace(l_no_pwd))
                {
                    errorEr = MILELOR.Mobile.Model.ErrorCode.LNO_NOT_SET;
                    res.sErrCode = ((int)errorEr).ToString();
                    res.errMsg = "注册授权验证信息没有填写，请于服务处填写信息";
                    return res;
                }
                string encrypt = EncryptUtil.Md5String(string.Format("{0}{1}{0}", guid, l_no));
                Log.WriteDebug("loginGuid:" + guid);
                Log.WriteDebug("lno:" + l_no);
                Log.WriteDebug("encrypt:" + encrypt);
                string url = string.Format("{0}/Register/RegisterNoDogXML.aspx?Action=DelNoDog&lno={1}&lnopw={2}&lg={3}&oid={4}&encrypt={5}",
                    BLUitils.getRegURL, l_no, l_no_pwd, guid, param.operId, encrypt);
                ExeResult exe = BLUitils.GetHtmlVontentByUrl(url, 10000);
                if (!exe.status)
                {
                    errorEr = MILELOR.Mobile.Model.ErrorCode.DATABASE_ACCESS_THE_STATUS_TRUE_FAILED;
                    res.sErrCode = ((int)errorEr).ToString();
                    res.errMsg = exe.message;
                    return res;
                }
                string re_content = exe.message.Trim();
                if (string.IsNullOrWhiteSpace(re_content))
                {
                    errorEr = MILELOR.Mobile.Model.ErrorCode.DATABASE_ACCESS_THE_STATUS_TRUE_FAILED;
                    res.sErrCode = ((int)errorEr).ToString();
                    res.errMsg = "注册信息 验证失败！";
                    return res;
                }
                else
                {
                    if (!(re_content.Length > 2))
                    {
                        Log.WriteLog(typeof(BizUserInfo), "注册信息 验证失败！！" + re_content);
                        res.errMsg = "注册信息 验证失败！！";
                        errorEr = MILELOR.Mobile.Model.ErrorCode.DATABASE_ACCESS_THE_STATUS_TRUE_FAILED;
                        res.sErrCode = ((int)errorEr).ToString();
                        return res;
                    }
                    else
                    {
                        if (re_content.Substring(0, 2) == "0:")
                        {
                            // As in the other release and query calls, the expired text is matched
                            // with Contains and rewritten to include the registration number.
                            if (re_content.Contains("0:【注册信息服务器验证失败】软件已过期"))
                                res.errMsg = "【注册信息服务器验证失败】注册账号【" + l_no + "】软件已过期!!";
                            else
                                res.errMsg = re_content;
                            errorEr = MILELOR.Mobile.Model.ErrorCode.DATABASE_ACCESS_THE_STATUS_TRUE_FAILED;
                            res.sErrCode = ((int)errorEr).ToString();
                            return res;
                        }
                        else
                        {
                            if (re_content.Substring(0, 2) != "1:")
                            {
                                errorEr = MILELOR.Mobile.Model.ErrorCode.DATABASE_ACCESS_THE_STATUS_TRUE_FAILED;
                                res.sErrCode = ((int)errorEr).ToString();
                                res.errMsg = re_content;
                                return res;
                            }
                            else
                            {
                                re_content = re_content.Substring(2);
                                var re_content_split = re_content.Split('^');
                                if (re_content_split == null)
                                {
                                    Log.WriteLog(typeof(BizUserInfo), "注册信息 验证失败！！！" + re_content);
                                    res.errMsg = "注册信息 验证失败！！！";
                                    errorEr = MILELOR.Mobile.Model.ErrorCode.DATABASE_ACCESS_THE_STATUS_TRUE_FAILED;
                                    res.sErrCode = ((int)errorEr).ToString();
                                    return res;
                                }
                                string msg = re_content_split[1];
                                res.errMsg = msg;
                                res.bResult = true;
                            }
                        }
                    }
                }

            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                Log.WriteLog(typeof(BizUserInfo), ex);
                errorEr = MILELOR.Mobile.Model.ErrorCode.DATABASE_ACCESS_THE_STATUS_TRUE_FAILED;
                res.sErrCode = ((int)errorEr).ToString();
                res.errMsg = "请求验证失败，异常信息，" + ex.Message;
                return res;
            }
            catch (System.Net.WebException wex)
            {
                errorEr = MILELOR.Mobile.Model.ErrorCode.DATABASE_ACCESS_THE_STATUS_TRUE_FAILED;
                res.sErrCode = ((int)errorEr).ToString();
                Log.WriteLog(typeof(BizUserInfo), wex);
                res.errMsg = "请求验证失败，网络出现异常，异常信息，" + wex.Message;
                return res;
            }
            catch (Exception ex)
            {
                errorEr = MILELOR.Mobile.Model.ErrorCode.DATABASE_ACCESS_THE_STATUS_TRUE_FAILED;
                res.sErrCode = ((int)errorEr).ToString();
                res.errMsg = "注册信息验证过程中发生异常：" + ex.Message;
                Log.WriteLog(typeof(BizUserInfo), ex);
                return res;
            }
            res.bResult = true;
            return res;
        }


        //获取前台操作员集合
        public override Result GetOperInfoList(GetOperInfoParam param)
        {
            Result res = new Result();
            res.bResult = false;
            StringBuilder strSql;

            if (param == null || param.softid != -3)
            {
                res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return res;
            }
            strSql = new StringBuilder();
            // Starts from yd_sa_t_operator_i, so only operators already uploaded appear. The join
            // to sa_t_operator_i matches only type-3000 rows; for other ids, name and status come
            // back as DBNull. The grant string is joined on the yd table's oper_type.
            strSql.Append("select a.oper_id,b.oper_name,a.oper_type,b.oper_status,c.only_id,c.grant_string from yd_sa_t_operator_i a left join sa_t_operator_i b on a.oper_id=b.oper_id  and b.oper_type='3000' ");
            strSql.Append(" left join  yd_sa_t_oper_grant c on a.oper_type=c.oper_type");
            strSql.Append(" where 1=1 ");
            // Each optional filter is added only when its value is not blank. With neither filter,
            // every uploaded operator is returned.
            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                strSql.AppendFormat(" and a.oper_id='{0}' ", EscapeSql(param.oper_id));
            }
            if (!string.IsNullOrWhiteSpace(param.oper_type))
            {
                strSql.AppendFormat(" and a.oper_type='{0}' ", EscapeSql(param.oper_type));
            }
            Log.WriteDebug("获取操前台作员信息集合strSql:" + strSql.ToString());
            var dt = DbHelperSQL.QueryTable(strSql.ToString());
            // An empty result still counts as success: bResult is true with a no-data message and
            // oResult left unset.
            if (dt != null && dt.Rows!=null && dt.Rows.Count>0)
            {
                res.oResult = JsonHelp.ToString(DataRowToOperModel(dt));
                res.bResult = true;
            }
            else
            {
                res.errMsg = "无数据";
                res.bResult = true; 
            }
            return res;
        }

        //转换
        public List<yd_sa_t_operator_i> DataRowToOperModel(DataTable dts)
        {
            List<yd_sa_t_operator_i> list = new List<yd_sa_t_operator_i>();
            yd_sa_t_operator_i model = null;
            foreach (DataRow dr in dts.Rows)
            {
                model = new yd_sa_t_operator_i();
                model.softid = -3;
                model.oper_id = UtilityHandler.ToStringEx(dr["oper_id"]);
                model.oper_type = UtilityHandler.ToStringEx(dr["oper_type"]);
                model.oper_name = UtilityHandler.ToStringEx(dr["oper_name"]);
                model.only_id = UtilityHandler.ToStringEx(dr["only_id"]);
                model.grant_string = UtilityHandler.ToStringEx(dr["grant_string"]);
                model.oper_status = UtilityHandler.ToStringEx(dr["oper_status"]);
                list.Add(model);
            }
            return list;
        }

        //添加上传的操作人员
        public override Result InsertOperator(YdOperatorParam param)
        {
            Result res = new Result();
            res.bResult = false;
            List<CommandInfo> list = new List<CommandInfo>();
            SqlParameter[] parameters = null;
            if (param.softid != -3)
            {
                res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return res;
            }
            StringBuilder sb;
            foreach (yd_sa_t_operator_i model in param.operatorList)
            {
                // Ids already in the table are skipped, so uploading the same operator again adds
                // no row and leaves its current oper_type unchanged.
                if (DbHelperSQL.GetCount("yd_sa_t_operator_i", string.Format(" oper_id='{0}' ", EscapeSql(model.oper_id))) <= 0)
                {
                    sb = new StringBuilder();
                    sb.Append("INSERT INTO yd_sa_t_operator_i ( oper_id,oper_type");
                    sb.Append(")VALUES(@oper_id,@oper_type)");
                    // Both parameters are VarChar(4). oper_type is set to the literal "0"
                    // regardless of what the uploaded model carries.
                    parameters = new SqlParameter[] { new SqlParameter("@oper_id", SqlDbType.VarChar, 4), 
                        new SqlParameter("@oper_type", SqlDbType.VarChar, 4)};
                    parameters[0].Value = model.oper_id;
                    parameters[1].Value = "0";
                    list.Add(new CommandInfo(sb.ToString(), parameters));
                    Log.WriteDebug(typeof(BizUserInfo), "新增操作员的默认权限组别类型 SQL语句：" + sb.ToString());
                }
            }
            if (list != null && list.Count > 0)
            {
                if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(list)) > 0)
                {
                    res.errMsg = "上传成功！";
                    res.bResult = true;
                }
                else
                {
                    res.errMsg = "上传失败！";
                }
            }
            else
            {
                // When there was nothing new to insert, the call still succeeds, with the
                // NONE_DATA code to tell the client that nothing was written.
                res.bResult = true;
                errorEr = MILELOR.Mobile.Model.ErrorCode.NONE_DATA;
                res.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
            }
            return res;
        }

        //删除授权后底层删除
        public override Result DeleteOper(GetOperInfoParam param)
        {
            Result res = new Result();
            res.bResult = false;
            if (param == null || param.softid != -3)
            {
                res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return res;
            }
            if (DbHelperSQL.GetCount("yd_sa_t_operator_i", string.Format(" oper_id='{0}' ", EscapeSql(param.oper_id))) > 0)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("update yd_sa_t_operator_i set ");
                sb.Append(" oper_type='0' ");
                sb.AppendFormat(" where oper_id='{0}' ", EscapeSql(param.oper_id));
                Log.WriteDebug(typeof(BizUserInfo), "修改操作员的权限组别类型 SQL语句：" + sb.ToString());
                // Success means at least one row was updated. With the count check above, that is
                // normally one row for this id.
                bool flag = (DbHelperSQL.ExecuteSql(sb.ToString()) > 0 ? true : false);
                if (flag)
                {
                    res.errMsg = "删除成功";
                }
                else
                {
                    res.errMsg = "删除失败";
                }
                res.bResult = flag; 
            }
            else
            {
                res.bResult = true;
            }
            return res;

        }

        //获取机构列表
        public override Result SelectBranchList(RParam param)
        {
            Result res = new Result();
            if (param == null || param.softid != -3)
            {
                res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return res;
            }
            StringBuilder sb = new StringBuilder();
            sb.Append("select branch_name,branch_no from bi_t_branch_info  where  ");
            sb.Append(" display_flag='1' and len(branch_no)=2  ");
            var dt = MILELOR.DBUtility.DbHelperSQL.QueryTable(sb.ToString());

            // An empty list is still a success. Instead of a failure, the client receives bResult
            // true, the NONE_DATA code and no oResult.
            List<sys_t_branch_info> list = MILELOR.Utility.JsonHelp.DataTableChangeList<sys_t_branch_info>(dt);
            if (list != null && list.Count > 0)
                res.oResult = JsonHelp.ToString(list);
            else
            {
                errorEr = MILELOR.Mobile.Model.ErrorCode.NONE_DATA;
                res.sErrCode = ((int)errorEr).ToString();
            }
            res.bResult = true;
            return res;
        }

        /// <summary>
        /// Exposes GetDongleInfo directly. Any exception from its queries passes up to the caller,
        /// because nothing here catches it.
        /// </summary>
        public override Result GetDongle()
        {
            Result res = GetDongleInfo();
            return res;
        }

        /// <summary>
        /// Calls the scalar SQL function fn_card_addlen_real with the escaped id and type, and
        /// returns its value as a string. bResult is true whenever the query completes. Query
        /// errors pass up to the caller.
        /// </summary>
        public override Result CardAddlenReal(string id, string type)
        {

            Result res = new Result();
            string str = "select [dbo].fn_card_addlen_real('" + EscapeSql(id) + "','" + EscapeSql(type) + "')";
            Log.WriteLog(typeof(BizUserInfo), "获取加密解密key：" + str);
            res.oResult = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(str));
            res.bResult = true;
            Log.WriteLog(typeof(BizUserInfo), "获取加密解密key：" + res.bResult);
            return res;
        }

        /// <summary>
        /// 执行许可证文件
        /// </summary>
        /// <returns></returns>
        public override Result ExecLicenseInfo(ExecLicenseParam param)
        {
            Result result = new Result();

            result.bResult = false;
            result.errMsg = "验证许可证信息失败";
            result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.VERIFY_LICENSE_INFO_FAIL);
            if (param.softid != -8)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            try
            {
                // The preset failure result is replaced by GetDongleInfo's result. On success, it
                // is replaced again by whatever GetDosInfo returns for the dongle value and
                // comp_name. The error code set above therefore survives only the softid
                // rejection.
                result = GetDongleInfo();
                if (result.bResult)
                {
                    result = new BLLicenseInfo().GetDosInfo(UtilityHandler.ToStringEx( result.oResult), param.comp_name);
                }
                else
                {
                    Log.WriteLog(typeof(BizUserInfo), "验证许可证文件信息提示：" + result.errMsg);
                    return result;
                }

              
            }
            catch (Exception ex)
            {
                 // The log records both the incoming parameters and the result as it stood when
                 // the exception occurred. The result is then marked failed with EXCEPTION_ERROR
                 // and the exception text.
                 Log.WriteLog(GetType (), "验证许可证文件信息 异常 ,传输： " + JsonHelp.ToString (param)+" , 返回："+JsonHelp.ToString(result));
                result.bResult = false;
                result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.EXCEPTION_ERROR);
                result.errMsg = ex.Message;
                return result;

            }
            return result;
        }

        /// <summary>
        /// Requires iSoftid -3, then passes app_ver_type, comp_code and jh to
        /// DataOperationBL.ExecOperatorLog and returns its result. When a later step throws after
        /// the softid check, the catch blocks change the message of whichever result is current at
        /// that point.
        /// </summary>
        public override Result ExecOperatorLog(QianTaiLoginParam param)
        {
            Result result = new Result();
            try
            {
                if (param == null || param.iSoftid != -3)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                result=new DataOperationBL().ExecOperatorLog(param.app_ver_type, param.comp_code, param.jh);
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                // Only the SqlException path sets bResult to false. The general catch below
                // changes just the message.
                result.bResult = false;
                Log.WriteLog(typeof(BLUserInfo), ex);
                result.errMsg = "数据库信息验证错误，请检查数据库IP，端口，用户、密码是否设置正确,服务端是否升级";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLUserInfo), ex);
                result.errMsg = "数据错误"; 
            }
            return result;

        }
    }
}
