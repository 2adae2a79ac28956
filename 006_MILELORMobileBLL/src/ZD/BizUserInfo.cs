/*
 * Serves the operator-facing calls of a mobile cashier server: front-desk login, operator lists
 * and counts, per-operator permission-group rows, branch lists, dongle and licence lookups, and a
 * set of requests to a remote registration service. Login checks that the client and server type
 * flags agree, then checks the operator's group, status, branch and password in bi_t_people_info
 * joined to sa_t_operator_group, and builds a LoginUserResult. The registration methods share one
 * flow: decrypt the account number and password from the server config, sign the caller's GUID
 * with MD5, call one RegisterNoDogXML.aspx action, and parse a reply that begins "0:" or "1:"
 * followed by '^'-separated fields. Login hands the client the fixed softid -8, and several later
 * methods refuse any request whose softid differs. The errorEr field is shared instance state,
 * written just before its numeric value is copied into a result's sErrCode.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;
using MILELOR.DBUtility;
using MILELOR.Utility;
using MILELOR.Mobile.Model;
using System.Data.SqlClient;
using System.Net;

namespace MILELOR.Mobile.BLL.ZD
{
    /// <summary>
    /// Besides errorEr the class keeps no state; each call reads configuration and the database
    /// afresh through the static helpers BLUitils, DbHelperSQL and EncryptUtil.
    /// </summary>
    public class BizUserInfo : IUserInfo
    {
        /// <summary>
        /// Every write to this field is followed at once by converting it to a string for sErrCode,
        /// so its value left over between calls carries no meaning for later calls.
        /// </summary>
        ErrorCode errorEr;

        /// <summary>
        /// Doubles each single quote so that a value can sit inside a '...' literal in the SQL
        /// built with string.Format below, e.g. ab'c becomes ab''c. Null stays null, and
        /// string.Format then inserts it as an empty string, so the condition becomes oper_id=''.
        /// </summary>
        private static string SqlSafe(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// //前台操作员登录
        /// </summary>
        /// <param name="param">登录参数</param>
        /// <returns>LoginUserResult</returns>
        public override LoginUserResult SerHostLogin(LoginUserParam param)
        {
            // The catch blocks fill only errMsg on this object and return it, so a caught
            // exception yields whatever other fields were already set before the throw.
            LoginUserResult lgresult = new LoginUserResult();
            try
            {
                // Login reads the download config through GetServerDownCfg, while the registration
                // methods below read GetServerCfg.
                Server server = BLUitils.GetServerDownCfg();
                string softId = string.IsNullOrWhiteSpace(server.softId) ? "" : EncryptUtil.Decrypt(server.softId);
                // A blank server varType counts as "0". Server type "1" demands client varType
                // exactly "1" plus execYDJH "1"; server type "0" accepts client varType "0" or
                // blank. Any other server value skips both blocks, e.g. server "2" lets any client
                // through to the operator checks.
                string ydOrJyType = string.IsNullOrWhiteSpace(server.varType) ? "0" : server.varType;
                if (ydOrJyType == "1")
                {
                    // With server type "1", a client sending "0", a blank or a null varType stops
                    // here with the version-mismatch message and tradeVer "1".
                    if (UtilityHandler.ToStringEx(param.varType) != ydOrJyType)
                    {
                        return new LoginUserResult()
                        {
                            bResult = false,
                            tradeVer = "1",
                            errMsg = "服务端匹配账号为经营助手，前端版本匹配失败，请检查前端版本 或 服务端企业账号信息 是否匹配！"
                        };
                    }
                    // The second gate for server type "1": execYDJH must equal "1" exactly, so a
                    // null or missing flag fails even when varType matched.
                    if (param.execYDJH != "1")
                    {
                        return new LoginUserResult()
                        {
                            bResult = false,
                            tradeVer = "1",
                            errMsg = "服务端匹配账号为经营助手，前端验证失败，请检查前端版本 或 服务端企业账号信息 是否匹配！"
                        };
                    }
                }

                if (ydOrJyType == "0" || string.IsNullOrWhiteSpace(ydOrJyType))
                {
                    // Only a non-blank value other than "0" is refused, so older clients that send
                    // no varType still pass against a type-"0" server.
                    if (UtilityHandler.ToStringEx(param.varType) != "0" &&
                        !string.IsNullOrWhiteSpace(UtilityHandler.ToStringEx(param.varType)))
                    {
                        return new LoginUserResult()
                        {
                            bResult = false,
                            tradeVer = "1",
                            errMsg = "服务端匹配账号为移动开单助手，前端版本匹配失败，请检查前端版本 或 服务端企业账号信息 是否匹配！"
                        };
                    }
                }

                // Two-step group check: the operator passes if his group has is_cashier='1';
                // failing that, the second query accepts group type '1000'. Login is refused only
                // when both counts are zero, e.g. an operator in a non-cashier group other than
                // '1000' gets the not-front-desk message.
                if (UtilityHandler.ToIntEx(DbHelperSQL.GetSingle(string.Format("select  COUNT(*)   from bi_t_people_info a,sa_t_operator_group b where a.oper_type=b.oper_type and b.is_cashier='1' and a.oper_id='{0}' ", SqlSafe(param.sUserId)))) <= 0)
                {
                    if (UtilityHandler.ToIntEx(DbHelperSQL.GetSingle(string.Format("select  COUNT(*)   from bi_t_people_info a,sa_t_operator_group b where a.oper_type=b.oper_type and b.oper_type='1000' and a.oper_id='{0}' ", SqlSafe(param.sUserId)))) <= 0)
                    {
                        Log.WriteDebug(typeof(BizUserInfo), "6 不是前台操作员");
                        return new LoginUserResult() { bResult = false, tradeVer = "1", errMsg = "不是前台操作员！" };
                    }
                }


                StringBuilder sbSql = new StringBuilder();
                // The main query repeats the group rule and adds oper_status='1' and a branch of
                // '*' or the requested branch, so a disabled operator, an unknown id or a wrong
                // branch all give zero rows.
                sbSql.Append("select a.oper_id,a.oper_name,a.branch_no,a.oper_pw,b.cashier_grant from bi_t_people_info a,sa_t_operator_group b    where" +
                    " a.oper_type=b.oper_type and (b.is_cashier='1' or b.oper_type='1000') and a.oper_id=@operId and   a.oper_status='1'   and  ( a.branch_no='*' or a.branch_no=@sBranch_no)  " +
                    "");

                // The declared sizes cap what is sent: ADO.NET transmits at most 4 characters of
                // the operator id and 6 of the branch number, so a longer id such as 12345 is
                // matched as 1234.
                SqlParameter[] parameters ={
                    new SqlParameter("@operId", SqlDbType.VarChar,4),
                    new SqlParameter("@sBranch_no", SqlDbType.VarChar,6)
                 };

                parameters[0].Value = param.sUserId;
                parameters[1].Value = param.sBranch_no;
                DataTable dt = DbHelperSQL.QueryTable(sbSql.ToString(), parameters);
                Log.WriteDebug(typeof(BizUserInfo), "7 获取操作员");
                // Because the SQL already filters on status and branch, this single "operator
                // disabled" message also covers a wrong branch for an otherwise active operator.
                if (dt == null || dt.Rows == null || dt.Rows.Count <= 0)
                {
                    Log.WriteDebug(typeof(BizUserInfo), "该操作员已停用");
                    return new LoginUserResult() { bResult = false, tradeVer = "1", errMsg = "该操作员已停用！" };
                }

                // A stored branch of '*' marks an operator allowed at every branch; any other
                // stored value must equal the requested branch text exactly.
                if (UtilityHandler.ToStringEx(dt.Rows[0]["branch_no"]) != "*" && UtilityHandler.ToStringEx(dt.Rows[0]["branch_no"]) != param.sBranch_no)
                {
                    Log.WriteDebug(typeof(BizUserInfo), "机构错误:" + UtilityHandler.ToStringEx(dt.Rows[0]["branch_no"]) + ";" + param.sBranch_no);
                    return new LoginUserResult() { bResult = false, tradeVer = "1", errMsg = "操作员所属机构错误！" };

                }

                string _oper_pw;
                // An empty or whitespace stored password refuses login with the "set the operator
                // password in the back office first" message instead of letting a blank password
                // match.
                if (!string.IsNullOrWhiteSpace(UtilityHandler.ToStringEx(dt.Rows[0]["oper_pw"])))
                {
                    _oper_pw = UtilityHandler.ToStringEx(dt.Rows[0]["oper_pw"]);

                    // First match: the client's password, uppercased, must equal the stored text
                    // exactly, e.g. stored ABC accepts abc or ABC. A null client password is
                    // treated as an empty string.
                    if (!(param.sUserPwd ?? "").ToUpper().Equals(_oper_pw))
                    {
                        // Second match, tried only when the first fails: the stored value is
                        // passed through EncPassword and then HashEncode.DePwd, and the result
                        // must equal the client's password as sent, case included. Either match
                        // lets login go on.
                        string nowpwd = EncryptUtil.EncPassword(_oper_pw);
                        string dencnow = HashEncode.DePwd(nowpwd);
                        if (!(param.sUserPwd ?? "").Equals(dencnow))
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
                // The operator name is kept only for the login log entry written after success.
                string sOperName = UtilityHandler.ToStringEx(dt.Rows[0]["oper_name"]);
                Log.WriteDebug(typeof(BizUserInfo), "9 获取企业");
                // The company name shown to the client is the first name in sys_t_customer_i whose
                // branch_no is '00'; it is not tied to the requested branch.
                string sSoft_name = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select top 1 name from sys_t_customer_i  where branch_no='00' "));
                Log.WriteDebug(typeof(BizUserInfo), "10 获取机构");
                sbSql = new StringBuilder();
                // The branch must exist in bi_t_branch_info even though the operator query already
                // accepted it; its branch_no and branch_name feed the result and the synthetic
                // branch model.
                sbSql.Append("select  branch_no,branch_name from bi_t_branch_info  where   branch_no=@sBranch_no   ");
                parameters = new SqlParameter[] { new SqlParameter("@sBranch_no", SqlDbType.VarChar, 6) };
                parameters[0].Value = param.sBranch_no;
                DataTable dtBranch = DbHelperSQL.QueryTable(sbSql.ToString(), parameters);

                Log.WriteDebug(typeof(BizUserInfo), "11 获取机构");

                if (dtBranch == null || dtBranch.Rows == null || dtBranch.Rows.Count <= 0)
                {
                    Log.WriteDebug(typeof(BizUserInfo), "获取机构失败，该机构不存在");
                    return new LoginUserResult() { bResult = false, tradeVer = "1", errMsg = "获取机构失败，该机构不存在！" };
                }

                // isAdmin becomes "1" only for an operator whose group type is '1000', by a third
                // query on the same tables; a cashier-group operator gets "0".
                lgresult.isAdmin = "0";
                if (UtilityHandler.ToIntEx(DbHelperSQL.GetSingle(string.Format("select  COUNT(*)   from bi_t_people_info a,sa_t_operator_group b where a.oper_type=b.oper_type and b.oper_type='1000' and a.oper_id='{0}' ", SqlSafe(param.sUserId)))) > 0)
                {
                    lgresult.isAdmin = "1";
                }
                string str_cashier_grant = UtilityHandler.ToStringEx(dt.Rows[0]["cashier_grant"]);
                lgresult.operid = param.sUserId;
                // The branch number returned comes from the branch table and is trimmed, while
                // model.branch_no below uses the client's value untrimmed.
                lgresult.sBranch_no = UtilityHandler.ToStringEx(dtBranch.Rows[0]["branch_no"]).Trim();
                // -8 is the softid the client must send back; GetOperInfoList, InsertOperator,
                // DeleteOper, SelectBranchList, ExecLicenseInfo and ExecOperatorLog refuse any
                // other value.
                lgresult.softid = -8;//服务端返回
                lgresult.softName = sSoft_name;
                lgresult.sGrant = str_cashier_grant;

                lgresult.tradeVer = "1";
                lgresult.dSerTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                // The session key is derived from the fixed softid text "-8", the operator id and
                // the branch number, so it is the same for every login of one operator at one
                // branch.
                lgresult.sKey = HashEncode.GetKey("-8", param.sUserId, param.sBranch_no);
                // The branch model is built, not read: at time T it gets branch_start T minus one
                // year and branch_end T plus one year, status "1", version "1" and iDay 999; only
                // branch_name comes from the database.
                sys_t_branch_info model = new sys_t_branch_info();
                model.branch_end = DateTime.Now.AddYears(1).ToString("yyyy-MM-dd HH:mm:ss");
                model.branch_name = UtilityHandler.ToStringEx(dtBranch.Rows[0]["branch_name"]);
                model.branch_no = param.sBranch_no;
                model.branch_start = DateTime.Now.AddYears(-1).ToString("yyyy-MM-dd HH:mm:ss");
                model.branch_status = "1";
                model.branch_ver = "1";
                model.iDay = 999;
                model.softid = -8;
                lgresult.branchInfo = model;
                lgresult.bResult = true;
                lgresult.errMsg = "登录成功！";
                // The login log is written after bResult is already true; an exception here or in
                // the dongle query reaches the catch blocks, which replace errMsg but leave
                // bResult true.
                new DataOperationBL().InsertOperatorLog(param, sOperName);

                string sDongle = string.Empty;
                // A failed dongle lookup does not fail the login; it is only logged, and the
                // dongle field stays unset.
                Result dongleResult = new BizAndroidCashierLogin().CheckServiceSiteReturn(out sDongle);
                if (dongleResult.bResult)
                {
                    lgresult.dongle = sDongle;
                }
                else
                {
                    Log.WriteLog(typeof(BizUserInfo), "登录成功,查询加密狗信息有提示：" + dongleResult.errMsg);
                }

            }
            catch (SqlException ex)
            {

                // Any SqlException during login, including one from a bad query, is reported to
                // the client as a connection-settings problem (IP, port, user, password).
                Log.WriteLog(typeof(BizUserInfo), ex);
                lgresult.errMsg = "数据库信息错误，请检查数据库IP，端口，用户、密码是否设置正确";
            }
            catch (Exception se)
            {
                Log.WriteLog(typeof(BizUserInfo), se);
                lgresult.errMsg = "数据错误"; ;
            }
            return lgresult;
        }


        /// <summary>
        /// 获取操作员列表
        /// </summary>
        /// <param name="operId"></param>
        /// <returns></returns>
        public List<yd_sa_t_operator_i> GeOperInfo(string operId)
        {
            // Returns the ids of active operators in cashier groups, all of them when operId is
            // blank or one when given; group '1000' operators are not included. No rows gives an
            // empty list, and errors are logged and rethrown rather than folded into a result.
            List<yd_sa_t_operator_i> listOperInfo = new List<yd_sa_t_operator_i>();
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select a.oper_id from bi_t_people_info a,sa_t_operator_group b ");
                strSql.Append(" where a.oper_type=b.oper_type and b.is_cashier='1' and  a.oper_status='1'  ");
                // The id filter is appended only for a non-blank operId; the value is
                // quote-doubled through SqlSafe because it is placed inside a string literal.
                if (!string.IsNullOrWhiteSpace(operId))
                    strSql.AppendFormat("  and a.oper_id='{0}' ", SqlSafe(operId));

                DataTable dt = DbHelperSQL.QueryTable(strSql.ToString());
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    yd_sa_t_operator_i model = null;
                    foreach (DataRow dr in dt.Rows)
                    {
                        model = new yd_sa_t_operator_i();
                        model.oper_id = UtilityHandler.ToStringEx(dr["oper_id"]);
                        listOperInfo.Add(model);
                    }
                }

            }
            catch (SqlException ex)
            {
                Log.WriteLog(typeof(BizUserInfo), ex);
                // The bare throw rethrows the original exception with its stack trace after
                // logging.
                throw;
            }
            catch (Exception se)
            {
                Log.WriteLog(typeof(BizUserInfo), se);
                Log.WriteDebug(typeof(BizUserInfo));
                throw;
            }
            return listOperInfo;
        }

        /// <summary>
        /// 获取操作员人数
        /// </summary>
        /// <returns></returns>
        public override int GetOperCount()
        {
            // Counts active operators in cashier groups. The return is overloaded: -2 means a
            // SqlException and -3 any other exception, so callers must treat negative values as
            // error codes, not counts.
            int iCount = 0;
            try
            {

                iCount = UtilityHandler.ToIntEx(DbHelperSQL.GetSingle(string.Format(" select count(*)  from bi_t_people_info a,sa_t_operator_group b     where   a.oper_type=b.oper_type and b.is_cashier='1'  and   a.oper_status='1'   ")));

            }
            catch (SqlException ex)
            {
                Log.WriteLog(typeof(BizUserInfo), ex);
                iCount = -2;
            }
            catch (Exception se)
            {
                iCount = -3;
                Log.WriteLog(typeof(BizUserInfo), se);
                Log.WriteDebug(typeof(BizUserInfo));
            }
            return iCount;
        }



        /// <summary>
        /// 注册授权信息验证
        /// </summary>
        public override ExeResult AuthorizationCheck(AuthorizationCheckParam param)
        {
            // Starts as a failure with "验证失败！"; status turns true only at the end of the method,
            // so every early return and every catch leaves it false.
            ExeResult vResult = new ExeResult();
            vResult.message = "验证失败！";
            vResult.status = false;
            try
            {
                // The registration account number and password are stored encrypted in the server
                // config and decrypted here for each call.
                Server server = BLUitils.GetServerCfg();
                string loginGuid = param.sGuid;
                string lno = EncryptUtil.Decrypt(server.softId);
                string lnopw = EncryptUtil.Decrypt(server.lgPwd);
                // Without a registration URL, account number or password the method returns the
                // "fill in registration details at the server" message and makes no network
                // request.
                if (string.IsNullOrWhiteSpace(BLUitils.getRegURL) || string.IsNullOrWhiteSpace(lno) || string.IsNullOrWhiteSpace(lnopw))
                {
                    vResult.message = "注册授权验证信息没有填写，请于服务处填写信息";
                    return vResult;
                }
                string sEncrypt;
                // Request signature: MD5 of guid + account + guid, e.g. guid G and account L give
                // MD5("GLG"). The same value is sent as encrypt and reused below to check the
                // reply.
                sEncrypt = sEncrypt = EncryptUtil.Md5String(string.Format("{0}{1}{0}", loginGuid, lno));

                Log.WriteDebug("loginGuid:" + loginGuid);
                Log.WriteDebug("lno:" + lno);
                Log.WriteDebug("encrypt:" + sEncrypt);
                // Action=GetNoDog sends the account number, password, login GUID, operator id,
                // signature and client IP as query values.
                string sUrl = string.Format("{0}/Register/RegisterNoDogXML.aspx?Action=GetNoDog&lno={1}&lnopw={2}&lg={3}&oid={4}&encrypt={5}&ip={6}",
                    BLUitils.getRegURL, lno, lnopw, loginGuid, param.sUserId, sEncrypt, param.lgIp);
                // A transport failure reported by GetHtmlVontentByUrl comes back as status false,
                // and its message is passed straight to the caller.
                ExeResult res = BLUitils.GetHtmlVontentByUrl(sUrl, 10000);
                if (!res.status)
                {
                    vResult.message = res.message;
                    return vResult;
                }
                string sResultValue = res.message.Trim();
                if (string.IsNullOrWhiteSpace(sResultValue))
                {
                    vResult.message = "注册信息 验证失败！";
                    return vResult;
                }
                // The reply must be longer than two characters so that the two-character prefix
                // test below has text to read and a body follows; a bare "1:" fails here.
                if (sResultValue.Length <= 2)
                {
                    Log.WriteLog(typeof(BizUserInfo), "注册信息 验证失败！！" + sResultValue);
                    vResult.message = "注册信息 验证失败！！";
                    return vResult;
                }

                // "0:" marks a refusal from the registration server. The exact expiry message is
                // rewritten to name the account number; any other refusal text is returned
                // unchanged.
                if (sResultValue.Substring(0, 2) == "0:")
                {
                    if (sResultValue == "0:【注册信息服务器验证失败】软件已过期!!")
                        vResult.message = "【注册信息服务器验证失败】注册账号【" + lno + "】软件已过期!!";
                    else
                        vResult.message = sResultValue;

                    return vResult;
                }
                // Any reply that begins with neither "0:" nor "1:", such as an HTML error page, is
                // returned verbatim as the failure message.
                if (sResultValue.Substring(0, 2) != "1:")
                {
                    vResult.message = sResultValue;
                    return vResult;
                }

                // After removing "1:" the body is split on '^' and must have at least five fields;
                // field 1 is the online limit and field 4 the reply check value. Example: body
                // a^5^b^c^X gives maxOnline 5 and check value X.
                sResultValue = sResultValue.Substring(2);
                string[] lstValue = sResultValue.Split(new char[] { '^' });
                if (lstValue == null || lstValue.Length < 5)
                {
                    Log.WriteLog(typeof(BizUserInfo), "注册信息 验证失败！！！" + sResultValue);
                    vResult.message = "注册信息 验证失败！！！";
                    return vResult;
                }
                // The online limit is parsed with UtilityHandler.ToInt using 0 as the default.
                vResult.maxOnline = UtilityHandler.ToInt(lstValue[1], 0).Value;
                string sCheckEnc = UtilityHandler.GetEmpty(lstValue[4], "");
                // The expected check value is MD5 of guid + request signature + guid, so it
                // changes with both the GUID and the account number; a reply whose field 4 differs
                // fails with the check-code message.
                if (sCheckEnc != EncryptUtil.Md5String(string.Format("{0}{1}{0}", loginGuid, sEncrypt)))
                {
                    vResult.message = "注册信息验证失败，校验码错误！";
                    return vResult;
                }
                vResult.message = "注册信息验证成功！";

            }
            catch (SqlException ex)
            {
                Log.WriteLog(typeof(BizUserInfo), ex);
                vResult.message = "请求验证失败，异常信息，" + ex.Message;
                return vResult;
            }
            catch (WebException wex)
            {
                Log.WriteLog(typeof(BizUserInfo), wex);
                vResult.message = "请求验证失败，网络出现异常，异常信息，" + wex.Message;
                return vResult;
            }
            catch (Exception se)
            {
                vResult.message = "注册信息验证过程中发生异常：" + se.Message;
                Log.WriteLog(typeof(BizUserInfo), se);
                return vResult;
            }
            // Reached only when the try block ran to its end with every check passing.
            vResult.status = true;
            return vResult;

        }

        /// <summary>
        /// 注册授权信息验证，返回备注为到期日
        /// </summary>
        public override ExeResult AuthorizationCheck2(AuthorizationCheckParam param)
        {
            // Same flow as AuthorizationCheck, but it calls Action=GetNoDogType with tp=2 and also
            // returns field 2 of the reply, the expiry date, in time.
            ExeResult vResult = new ExeResult();
            vResult.message = "验证失败！";
            vResult.status = false;
            try
            {
                Server server = BLUitils.GetServerCfg();
                string loginGuid = param.sGuid;
                string lno = EncryptUtil.Decrypt(server.softId);
                string lnopw = EncryptUtil.Decrypt(server.lgPwd);
                if (string.IsNullOrWhiteSpace(BLUitils.getRegURL) || string.IsNullOrWhiteSpace(lno) || string.IsNullOrWhiteSpace(lnopw))
                {
                    vResult.message = "注册授权验证信息没有填写，请于服务处填写信息";
                    return vResult;
                }
                string sEncrypt;
                sEncrypt = sEncrypt = EncryptUtil.Md5String(string.Format("{0}{1}{0}", loginGuid, lno));

                Log.WriteDebug("loginGuid:" + loginGuid);
                Log.WriteDebug("lno:" + lno);
                Log.WriteDebug("encrypt:" + sEncrypt);

                // Besides the GetNoDog fields this action carries tp=2; the reply format parsed
                // below is the same five-or-more-field body.
                string sUrl = string.Format("{0}/Register/RegisterNoDogXML.aspx?Action=GetNoDogType&lno={1}&lnopw={2}&lg={3}&oid={4}&encrypt={5}&ip={6}&tp={7}",
                    BLUitils.getRegURL, lno, lnopw, loginGuid, param.sUserId, sEncrypt, param.lgIp, "2");
                ExeResult res = BLUitils.GetHtmlVontentByUrl(sUrl, 10000);
                if (!res.status)
                {
                    vResult.message = res.message;
                    return vResult;
                }
                string sResultValue = res.message.Trim();
                if (string.IsNullOrWhiteSpace(sResultValue))
                {
                    vResult.message = "注册信息 验证失败！";
                    return vResult;
                }
                if (sResultValue.Length <= 2)
                {
                    Log.WriteLog(typeof(BizUserInfo), "注册信息 验证失败！！" + sResultValue);
                    vResult.message = "注册信息 验证失败！！";
                    return vResult;
                }

                if (sResultValue.Substring(0, 2) == "0:")
                {
                    if (sResultValue == "0:【注册信息服务器验证失败】软件已过期!!")
                        vResult.message = "【注册信息服务器验证失败】注册账号【" + lno + "】软件已过期!!";
                    else
                        vResult.message = sResultValue;

                    return vResult;
                }
                if (sResultValue.Substring(0, 2) != "1:")
                {
                    vResult.message = sResultValue;
                    return vResult;
                }

                sResultValue = sResultValue.Substring(2);
                string[] lstValue = sResultValue.Split(new char[] { '^' });
                if (lstValue == null || lstValue.Length < 5)
                {
                    Log.WriteLog(typeof(BizUserInfo), "注册信息 验证失败！！！" + sResultValue);
                    vResult.message = "注册信息 验证失败！！！";
                    return vResult;
                }
                vResult.maxOnline = UtilityHandler.ToInt(lstValue[1], 0).Value;
                // Field 2 is reformatted to yyyy-MM-dd, parsed with Convert.ToDateTime under the
                // current culture. A value that cannot be parsed becomes an empty time and does
                // not fail the check.
                vResult.time = lstValue[2];

                try
                {
                    vResult.time = Convert.ToDateTime(vResult.time).ToString("yyyy-MM-dd");
                }
                catch (Exception)
                {
                    vResult.time = "";
                }

                string sCheckEnc = UtilityHandler.GetEmpty(lstValue[4], "");
                if (sCheckEnc != EncryptUtil.Md5String(string.Format("{0}{1}{0}", loginGuid, sEncrypt)))
                {
                    vResult.message = "注册信息验证失败，校验码错误！";
                    return vResult;
                }
                vResult.message = "注册信息验证成功！";

            }
            catch (SqlException ex)
            {
                Log.WriteLog(typeof(BizUserInfo), ex);
                vResult.message = "请求验证失败，异常信息，" + ex.Message;
                return vResult;
            }
            catch (WebException wex)
            {
                Log.WriteLog(typeof(BizUserInfo), wex);
                vResult.message = "请求验证失败，网络出现异常，异常信息，" + wex.Message;
                return vResult;
            }
            catch (Exception se)
            {
                vResult.message = "注册信息验证过程中发生异常：" + se.Message;
                Log.WriteLog(typeof(BizUserInfo), se);
                return vResult;
            }
            vResult.status = true;
            return vResult;

        }

        /// <summary>
        /// 查询当前注册授权信息
        /// </summary>
        public override Result QueryAuthorization(QueryAuthorizationParam param)
        {
            // Lists the sessions currently online for the registration account. Unlike the two
            // checks above it returns a Result with sErrCode: PARAMETER_ERROR when configuration
            // is missing and AUTHORIZATION_CHECK_ERROE for every other failure.
            Result vResult = new Result();
            vResult.errMsg = "验证失败！";
            vResult.bResult = false;
            try
            {
                Server server = BLUitils.GetServerCfg();
                string loginGuid = param.sGuid;
                string lno = EncryptUtil.Decrypt(server.softId);
                string lnopw = EncryptUtil.Decrypt(server.lgPwd);
                if (string.IsNullOrWhiteSpace(BLUitils.getRegURL) || string.IsNullOrWhiteSpace(lno) || string.IsNullOrWhiteSpace(lnopw))
                {
                    errorEr = ErrorCode.PARAMETER_ERROR;
                    vResult.sErrCode = ((int)errorEr).ToString();
                    vResult.errMsg = "注册授权验证信息没有填写，请于服务处填写信息";
                    return vResult;
                }
                string sEncrypt;
                sEncrypt = sEncrypt = EncryptUtil.Md5String(string.Format("{0}{1}{0}", loginGuid, lno));

                Log.WriteDebug("loginGuid:" + loginGuid);
                Log.WriteDebug("lno:" + lno);
                Log.WriteDebug("encrypt:" + sEncrypt);
                // Action=QueryNoDog sends no operator id or IP; only the account, password, GUID
                // and signature.
                string sUrl = string.Format("{0}/Register/RegisterNoDogXML.aspx?Action=QueryNoDog&lno={1}&lnopw={2}&lg={3}&encrypt={4}",
                    BLUitils.getRegURL, lno, lnopw, loginGuid, sEncrypt);
                ExeResult res = BLUitils.GetHtmlVontentByUrl(sUrl, 10000);
                if (!res.status)
                {
                    errorEr = ErrorCode.AUTHORIZATION_CHECK_ERROE;
                    vResult.sErrCode = ((int)errorEr).ToString();
                    vResult.errMsg = res.message;
                    return vResult;
                }
                string sResultValue = res.message.Trim();
                if (string.IsNullOrWhiteSpace(sResultValue))
                {
                    errorEr = ErrorCode.AUTHORIZATION_CHECK_ERROE;
                    vResult.sErrCode = ((int)errorEr).ToString();
                    vResult.errMsg = "注册信息 验证失败！";
                    return vResult;
                }
                if (sResultValue.Length <= 2)
                {
                    errorEr = ErrorCode.AUTHORIZATION_CHECK_ERROE;
                    vResult.sErrCode = ((int)errorEr).ToString();
                    Log.WriteLog(typeof(BizUserInfo), "注册信息 验证失败！！" + sResultValue);
                    vResult.errMsg = "注册信息 验证失败！！";
                    return vResult;
                }

                if (sResultValue.Substring(0, 2) == "0:")
                {
                    // This test uses Contains, so any refusal that includes the expiry text, even
                    // with more text after it, is rewritten to name the account number.
                    if (sResultValue.Contains("0:【注册信息服务器验证失败】软件已过期"))
                        vResult.errMsg = "【注册信息服务器验证失败】注册账号【" + lno + "】软件已过期!!";
                    else
                        vResult.errMsg = sResultValue;
                    errorEr = ErrorCode.AUTHORIZATION_CHECK_ERROE;
                    vResult.sErrCode = ((int)errorEr).ToString();
                    return vResult;
                }
                if (sResultValue.Substring(0, 2) != "1:")
                {
                    errorEr = ErrorCode.AUTHORIZATION_CHECK_ERROE;
                    vResult.sErrCode = ((int)errorEr).ToString();
                    vResult.errMsg = sResultValue;
                    return vResult;
                }

                sResultValue = sResultValue.Substring(2);
                // Here the body needs only two fields: field 1 must equal the request signature
                // itself, not a hash built from it. A body without '^' has one field, so
                // lstValue[1] throws and the generic catch reports the exception message.
                string[] lstValue = sResultValue.Split(new char[] { '^' });
                if (lstValue == null)
                {
                    errorEr = ErrorCode.AUTHORIZATION_CHECK_ERROE;
                    vResult.sErrCode = ((int)errorEr).ToString();
                    Log.WriteLog(typeof(BizUserInfo), "注册信息 验证失败！！！" + sResultValue);
                    vResult.errMsg = "注册信息 验证失败！！！";
                    return vResult;
                }
                string sCheckEnc = UtilityHandler.GetEmpty(lstValue[1], "");
                if (sCheckEnc != sEncrypt)
                {
                    vResult.errMsg = "注册信息验证失败，校验码错误！";
                    errorEr = ErrorCode.AUTHORIZATION_CHECK_ERROE;
                    vResult.sErrCode = ((int)errorEr).ToString();
                    return vResult;
                }

                vResult.errMsg = "注册信息验证成功！";
                // The "no online users" text anywhere in the body gives success with that text as
                // errMsg and no oResult; it is tested only after the signature check has passed.
                if (sResultValue.Contains("无在线用户"))
                {
                    vResult.errMsg = "无在线用户";
                    vResult.bResult = true;
                    return vResult;
                }
                // Field 2 holds a JSON list of sys_t_online records; each is reduced to login_no,
                // loginguid and oper_id and the list is serialised again as JSON into oResult.
                string sRegValue = lstValue[2];
                List<sys_t_online> nlist = JsonHelp.ToObject<List<sys_t_online>>(sRegValue);
                List<sys_t_onlineResult> olist = new List<sys_t_onlineResult>();
                sys_t_onlineResult modelResult;
                foreach (var item in nlist)
                {
                    modelResult = new sys_t_onlineResult() { login_no = item.login_no, loginguid = item.loginguid, oper_id = item.oper_id };
                    olist.Add(modelResult);
                }
                vResult.oResult = JsonHelp.ToString(olist);
                vResult.bResult = true;
            }
            catch (SqlException ex)
            {
                Log.WriteLog(typeof(BizUserInfo), ex);
                vResult.errMsg = "请求验证失败，异常信息，" + ex.Message;
                errorEr = ErrorCode.AUTHORIZATION_CHECK_ERROE;
                vResult.sErrCode = ((int)errorEr).ToString();
                return vResult;
            }
            catch (WebException wex)
            {
                Log.WriteLog(typeof(BizUserInfo), wex);
                vResult.errMsg = "请求验证失败，网络出现异常，异常信息，" + wex.Message;
                errorEr = ErrorCode.AUTHORIZATION_CHECK_ERROE;
                vResult.sErrCode = ((int)errorEr).ToString();
                return vResult;
            }
            catch (Exception se)
            {
                vResult.errMsg = "注册信息验证过程中发生异常：" + se.Message;
                errorEr = ErrorCode.AUTHORIZATION_CHECK_ERROE;
                vResult.sErrCode = ((int)errorEr).ToString();
                Log.WriteLog(typeof(BizUserInfo), se);
                return vResult;
            }
            vResult.bResult = true;
            return vResult;
        }


        /// <summary>
        /// 释放注册授权
        /// </summary>
        public override Result ExecAuthorization(QueryAuthorizationParam param)
        {

            // Calls Action=ExecNoDog for the login GUID. Success returns field 0 of the reply as
            // errMsg and field 1 as oResult, after field 2 matches the request signature.
            Result vResult = new Result();
            vResult.errMsg = "验证失败！";
            vResult.bResult = false;
            try
            {
                Server server = BLUitils.GetServerCfg();
                string loginGuid = param.sGuid;
                string lno = EncryptUtil.Decrypt(server.softId);
                string lnopw = EncryptUtil.Decrypt(server.lgPwd);
                if (string.IsNullOrWhiteSpace(BLUitils.getRegURL) || string.IsNullOrWhiteSpace(lno) || string.IsNullOrWhiteSpace(lnopw))
                {
                    errorEr = ErrorCode.PARAMETER_ERROR;
                    vResult.sErrCode = ((int)errorEr).ToString();
                    vResult.errMsg = "注册授权验证信息没有填写，请于服务处填写信息";
                    return vResult;
                }
                string sEncrypt;
                sEncrypt = sEncrypt = EncryptUtil.Md5String(string.Format("{0}{1}{0}", loginGuid, lno));

                Log.WriteDebug("loginGuid:" + loginGuid);
                Log.WriteDebug("lno:" + lno);
                Log.WriteDebug("encrypt:" + sEncrypt);
                string sUrl = string.Format("{0}/Register/RegisterNoDogXML.aspx?Action=ExecNoDog&lno={1}&lnopw={2}&lg={3}&encrypt={4}",
                    BLUitils.getRegURL, lno, lnopw, loginGuid, sEncrypt);
                ExeResult res = BLUitils.GetHtmlVontentByUrl(sUrl, 10000);
                if (!res.status)
                {
                    errorEr = ErrorCode.AUTHORIZATION_CHECK_ERROE;
                    vResult.sErrCode = ((int)errorEr).ToString();
                    vResult.errMsg = res.message;
                    return vResult;
                }
                string sResultValue = res.message.Trim();
                if (string.IsNullOrWhiteSpace(sResultValue))
                {
                    errorEr = ErrorCode.AUTHORIZATION_CHECK_ERROE;
                    vResult.sErrCode = ((int)errorEr).ToString();
                    vResult.errMsg = "注册信息 验证失败！";
                    return vResult;
                }
                if (sResultValue.Length <= 2)
                {
                    errorEr = ErrorCode.AUTHORIZATION_CHECK_ERROE;
                    vResult.sErrCode = ((int)errorEr).ToString();
                    Log.WriteLog(typeof(BizUserInfo), "注册信息 验证失败！！" + sResultValue);
                    vResult.errMsg = "注册信息 验证失败！！";
                    return vResult;
                }

                if (sResultValue.Substring(0, 2) == "0:")
                {
                    if (sResultValue.Contains("0:【注册信息服务器验证失败】软件已过期"))
                        vResult.errMsg = "【注册信息服务器验证失败】注册账号【" + lno + "】软件已过期!!";
                    else
                    {
                        // Reaching the maximum number of online users is not treated as an error:
                        // bResult is true, sErrCode is SUCCEED and oResult is 0, so callers must
                        // look at oResult to tell it from a granted session.
                        if (sResultValue.Contains("【注册信息服务器】对不起，目前已达到最大在线用户数"))
                        {
                            vResult.oResult = 0;
                            vResult.errMsg = sResultValue;
                            errorEr = ErrorCode.SUCCEED;
                            vResult.sErrCode = ((int)errorEr).ToString();
                            vResult.bResult = true;
                            return vResult;
                        }

                        vResult.errMsg = sResultValue;
                    }
                    errorEr = ErrorCode.AUTHORIZATION_CHECK_ERROE;
                    vResult.sErrCode = ((int)errorEr).ToString();
                    return vResult;
                }
                if (sResultValue.Substring(0, 2) != "1:")
                {
                    vResult.errMsg = sResultValue;
                    errorEr = ErrorCode.AUTHORIZATION_CHECK_ERROE;
                    vResult.sErrCode = ((int)errorEr).ToString();
                    return vResult;
                }

                sResultValue = sResultValue.Substring(2);
                string[] lstValue = sResultValue.Split(new char[] { '^' });
                if (lstValue == null)
                {
                    Log.WriteLog(typeof(BizUserInfo), "注册信息 验证失败！！！" + sResultValue);
                    vResult.errMsg = "注册信息 验证失败！！！";
                    errorEr = ErrorCode.AUTHORIZATION_CHECK_ERROE;
                    vResult.sErrCode = ((int)errorEr).ToString();
                    return vResult;
                }
                // The check value sits in field 2 here, unlike QueryAuthorization's field 1.
                // Example: body ok^R^S with S equal to the signature gives errMsg ok and oResult
                // R.
                string sCheckEnc = UtilityHandler.GetEmpty(lstValue[2], "");
                if (sCheckEnc != sEncrypt)
                {
                    vResult.errMsg = "注册信息验证失败，校验码错误！";
                    errorEr = ErrorCode.AUTHORIZATION_CHECK_ERROE;
                    vResult.sErrCode = ((int)errorEr).ToString();
                    return vResult;
                }

                // This success text is overwritten at once by field 0 of the reply.
                vResult.errMsg = "注册信息验证成功！";
                string sRegValue = lstValue[1];
                vResult.oResult = sRegValue;
                vResult.errMsg = lstValue[0];
                vResult.bResult = true;
            }
            catch (SqlException ex)
            {
                Log.WriteLog(typeof(BizUserInfo), ex);
                errorEr = ErrorCode.AUTHORIZATION_CHECK_ERROE;
                vResult.sErrCode = ((int)errorEr).ToString();
                vResult.errMsg = "请求验证失败，异常信息，" + ex.Message;
                return vResult;
            }
            catch (WebException wex)
            {
                Log.WriteLog(typeof(BizUserInfo), wex);
                errorEr = ErrorCode.AUTHORIZATION_CHECK_ERROE;
                vResult.sErrCode = ((int)errorEr).ToString();
                vResult.errMsg = "请求验证失败，网络出现异常，异常信息，" + wex.Message;
                return vResult;
            }
            catch (Exception se)
            {
                errorEr = ErrorCode.AUTHORIZATION_CHECK_ERROE;
                vResult.sErrCode = ((int)errorEr).ToString();
                vResult.errMsg = "注册信息验证过程中发生异常：" + se.Message;
                Log.WriteLog(typeof(BizUserInfo), se);
                return vResult;
            }
            vResult.bResult = true;
            return vResult;
        }

        /// <summary>
        /// 释放注册授权
        /// </summary>
        public override Result DelAuthorization(DelAuthorizationParam param)
        {
            // Calls Action=DelNoDog for the given GUID and operator id. The reply carries no check
            // value here: after the "1:" prefix, field 1 becomes errMsg, and a body without '^'
            // throws on that index and is reported by the generic catch.
            Result vResult = new Result();
            vResult.errMsg = "验证失败！";
            vResult.bResult = false;
            try
            {
                Server server = BLUitils.GetServerCfg();
                string loginGuid = param.sGuid;
                string lno = EncryptUtil.Decrypt(server.softId);
                string lnopw = EncryptUtil.Decrypt(server.lgPwd);
                if (string.IsNullOrWhiteSpace(BLUitils.getRegURL) || string.IsNullOrWhiteSpace(lno) || string.IsNullOrWhiteSpace(lnopw))
                {
                    errorEr = ErrorCode.PARAMETER_ERROR;
                    vResult.sErrCode = ((int)errorEr).ToString();
                    vResult.errMsg = "注册授权验证信息没有填写，请于服务处填写信息";
                    return vResult;
                }
                string sEncrypt;
                sEncrypt = sEncrypt = EncryptUtil.Md5String(string.Format("{0}{1}{0}", loginGuid, lno));

                Log.WriteDebug("loginGuid:" + loginGuid);
                Log.WriteDebug("lno:" + lno);
                Log.WriteDebug("encrypt:" + sEncrypt);
                // The operator id sent as oid comes from param.operId rather than a login
                // parameter.
                string sUrl = string.Format("{0}/Register/RegisterNoDogXML.aspx?Action=DelNoDog&lno={1}&lnopw={2}&lg={3}&oid={4}&encrypt={5}",
                    BLUitils.getRegURL, lno, lnopw, loginGuid, param.operId, sEncrypt);
                ExeResult res = BLUitils.GetHtmlVontentByUrl(sUrl, 10000);
                if (!res.status)
                {
                    errorEr = ErrorCode.AUTHORIZATION_CHECK_ERROE;
                    vResult.sErrCode = ((int)errorEr).ToString();
                    vResult.errMsg = res.message;
                    return vResult;
                }
                string sResultValue = res.message.Trim();
                if (string.IsNullOrWhiteSpace(sResultValue))
                {
                    errorEr = ErrorCode.AUTHORIZATION_CHECK_ERROE;
                    vResult.sErrCode = ((int)errorEr).ToString();
                    vResult.errMsg = "注册信息 验证失败！";
                    return vResult;
                }
                if (sResultValue.Length <= 2)
                {
                    errorEr = ErrorCode.AUTHORIZATION_CHECK_ERROE;
                    vResult.sErrCode = ((int)errorEr).ToString();
                    Log.WriteLog(typeof(BizUserInfo), "注册信息 验证失败！！" + sResultValue);
                    vResult.errMsg = "注册信息 验证失败！！";
                    return vResult;
                }

                if (sResultValue.Substring(0, 2) == "0:")
                {
                    if (sResultValue.Contains("0:【注册信息服务器验证失败】软件已过期"))
                        vResult.errMsg = "【注册信息服务器验证失败】注册账号【" + lno + "】软件已过期!!";
                    else
                        vResult.errMsg = sResultValue;
                    errorEr = ErrorCode.AUTHORIZATION_CHECK_ERROE;
                    vResult.sErrCode = ((int)errorEr).ToString();
                    return vResult;
                }
                if (sResultValue.Substring(0, 2) != "1:")
                {
                    errorEr = ErrorCode.AUTHORIZATION_CHECK_ERROE;
                    vResult.sErrCode = ((int)errorEr).ToString();
                    vResult.errMsg = sResultValue;
                    return vResult;
                }

                sResultValue = sResultValue.Substring(2);
                string[] lstValue = sResultValue.Split(new char[] { '^' });
                if (lstValue == null)
                {
                    Log.WriteLog(typeof(BizUserInfo), "注册信息 验证失败！！！" + sResultValue);
                    vResult.errMsg = "注册信息 验证失败！！！";
                    errorEr = ErrorCode.AUTHORIZATION_CHECK_ERROE;
                    vResult.sErrCode = ((int)errorEr).ToString();
                    return vResult;
                }

                string sRegValue = lstValue[1];
                vResult.errMsg = sRegValue;
                vResult.bResult = true;
            }
            catch (SqlException ex)
            {
                Log.WriteLog(typeof(BizUserInfo), ex);
                errorEr = ErrorCode.AUTHORIZATION_CHECK_ERROE;
                vResult.sErrCode = ((int)errorEr).ToString();
                vResult.errMsg = "请求验证失败，异常信息，" + ex.Message;
                return vResult;
            }
            catch (WebException wex)
            {
                Log.WriteLog(typeof(BizUserInfo), wex);
                errorEr = ErrorCode.AUTHORIZATION_CHECK_ERROE;
                vResult.sErrCode = ((int)errorEr).ToString();
                vResult.errMsg = "请求验证失败，网络出现异常，异常信息，" + wex.Message;
                return vResult;
            }
            catch (Exception se)
            {
                errorEr = ErrorCode.AUTHORIZATION_CHECK_ERROE;
                vResult.sErrCode = ((int)errorEr).ToString();
                vResult.errMsg = "注册信息验证过程中发生异常：" + se.Message;
                Log.WriteLog(typeof(BizUserInfo), se);
                return vResult;
            }
            vResult.bResult = true;
            return vResult;
        }

        /// <summary>
        /// 获取操前台作员权限组
        /// </summary>
        /// <returns></returns>
        public override Result GetOperInfoList(GetOperInfoParam param)
        {
            // Returns operator permission rows as JSON in oResult, optionally filtered by operator
            // id and group type, after refusing any softid other than -8 or a null param.
            Result result = new Result();
            result.bResult = false;
            if (param == null || param.softid != -8)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            StringBuilder strSql = new StringBuilder();

            // The query starts from yd_sa_t_operator_i and left-joins the people table and the
            // grant table, so a registered operator with no people row still appears, with empty
            // name and status.
            strSql.Append("select a.oper_id,b.oper_name,a.oper_type,b.oper_status,c.only_id,c.grant_string from yd_sa_t_operator_i a left join bi_t_people_info b on a.oper_id=b.oper_id ");
            strSql.Append(" left join yd_sa_t_oper_grant c on a.oper_type=c.oper_type");
            // "where 1=1" lets each optional filter below be appended with a leading "and".
            strSql.Append(" where 1=1  ");

            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                strSql.AppendFormat("  and a.oper_id='{0}' ", SqlSafe(param.oper_id));
            }
            if (!string.IsNullOrWhiteSpace(param.oper_type))
            {
                strSql.AppendFormat("  and a.oper_type='{0}' ", SqlSafe(param.oper_type));
            }

            Log.WriteDebug("获取操前台作员信息集合strSql:" + strSql.ToString());

            DataTable dt = DbHelperSQL.QueryTable(strSql.ToString());
            // No matching rows still gives bResult true, with the no-data message and no oResult,
            // so callers cannot treat bResult alone as "rows found".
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
            return result;
        }
        /// <summary>
        /// datatable to List<yd_sa_t_operator_i>
        /// </summary>
        /// <param name="dts"></param>
        /// <returns></returns>
        public List<yd_sa_t_operator_i> DataRowToOperModel(DataTable dts)
        {
            // Maps each row to a yd_sa_t_operator_i with softid fixed at -8; DBNull values from
            // the left joins go through ToStringEx. The table must contain all six columns read
            // here, or the DataRow indexer throws.
            List<yd_sa_t_operator_i> invlist = new List<yd_sa_t_operator_i>();
            yd_sa_t_operator_i operModel = null;
            foreach (DataRow dr in dts.Rows)
            {
                operModel = new yd_sa_t_operator_i();
                operModel.softid = -8;
                operModel.oper_id = UtilityHandler.ToStringEx(dr["oper_id"]);
                operModel.oper_type = UtilityHandler.ToStringEx(dr["oper_type"]);
                operModel.oper_name = UtilityHandler.ToStringEx(dr["oper_name"]);
                operModel.only_id = UtilityHandler.ToStringEx(dr["only_id"]);
                operModel.grant_string = UtilityHandler.ToStringEx(dr["grant_string"]);
                operModel.oper_status = UtilityHandler.ToStringEx(dr["oper_status"]);
                invlist.Add(operModel);
            }
            return invlist;
        }

        /// <summary>
        /// //设置操前台作员类型，默认为0
        /// </summary>
        public override Result InsertOperator(YdOperatorParam param)
        {
            // Registers operators in yd_sa_t_operator_i with group type "0". Operators already
            // present are skipped, not updated, and all new inserts run in one ExecuteSqlTranByUp
            // call. There is no try/catch, so database exceptions reach the caller.
            Result result = new Result();
            result.bResult = false;
            List<CommandInfo> sqllist = new List<CommandInfo>();
            SqlParameter[] parameters = null;
            #region 判断
            if (param.softid != -8)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            #endregion

            foreach (yd_sa_t_operator_i o in param.operatorList)
            {
                // An operator counts as present when any row has its id; listing the same new id
                // twice in one request queues two inserts, since the check runs against the table
                // before the batch executes.
                if (DbHelperSQL.GetCount("yd_sa_t_operator_i", string.Format(" oper_id='{0}' ", SqlSafe(o.oper_id))) > 0)
                {
                    continue;
                }
                else
                {
                    //新增 
                    StringBuilder strSql = new StringBuilder();
                    strSql.Append("INSERT INTO yd_sa_t_operator_i ( oper_id,oper_type");
                    strSql.Append(")VALUES(@oper_id,@oper_type)");
                    parameters = new SqlParameter[] {
                        new SqlParameter("@oper_id", SqlDbType.VarChar, 4),
				        new SqlParameter("@oper_type", SqlDbType.VarChar, 4)};
                    //操作员类型是0，即非管理员
                    parameters[0].Value = o.oper_id;
                    // Every new operator gets group type "0"; a different group has to be set by
                    // another path.
                    parameters[1].Value = "0";
                    sqllist.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizUserInfo), "新增操作员的默认权限组别类型 SQL语句：" + strSql.ToString());
                }
            }
            if (sqllist != null && sqllist.Count > 0)
            {
                // The batch counts as uploaded only when ExecuteSqlTranByUp yields a value above
                // zero after ToIntEx.
                if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(sqllist)) > 0)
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
                // When every listed operator already existed, or the list was empty, the call
                // succeeds with the NO_RECORD code and no message.
                result.bResult = true;
                errorEr = ErrorCode.NO_RECORD;
                result.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
            }
            return result;
        }


        /// <summary>
        /// 删除操前台作员权限设置
        /// </summary>
        /// <returns></returns>
        public override Result DeleteOper(GetOperInfoParam param)
        {
            // "Deleting" an operator's permission setting does not remove the row; it resets
            // oper_type to '0'. An operator with no row succeeds with no message.
            Result result = new Result();
            result.bResult = false;
            if (param == null || param.softid != -8)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            if (DbHelperSQL.GetCount("yd_sa_t_operator_i", string.Format(" oper_id='{0}' ", SqlSafe(param.oper_id))) > 0)
            {
                //设为默认值
                StringBuilder strUpSql = new StringBuilder();
                strUpSql.Append("update yd_sa_t_operator_i set ");
                strUpSql.Append(" oper_type='0' ");
                strUpSql.AppendFormat(" where oper_id='{0}' ", SqlSafe(param.oper_id));

                Log.WriteDebug(typeof(BizUserInfo), "修改操作员的权限组别类型 SQL语句：" + strUpSql.ToString());

                // Success means the update affected at least one row.
                bool bRes = (DbHelperSQL.ExecuteSql(strUpSql.ToString()) <= 0 ? 0 : 1) > 0;
                if (bRes)
                {
                    result.errMsg = "删除成功";
                }
                else
                {
                    result.errMsg = "删除失败";
                }
                result.bResult = bRes;

            }
            else
            {
                result.bResult = true;
            }
            return result;
        }

        /// <summary>
        /// 查询机构
        /// </summary>
        /// <returns></returns>
        public override Result SelectBranchList(RParam param)
        {
            // Lists branches whose display_flag is '1' and whose branch_no is exactly two
            // characters long, returned as JSON. An empty list still gives bResult true, with
            // NO_RECORD in sErrCode and no oResult.
            Result result = new Result();
            if (param == null || param.softid != -8)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select branch_name,branch_no from bi_t_branch_info  where  ");
            strSql.Append(" display_flag='1' and len(branch_no)=2  ");

            DataTable dt = DbHelperSQL.QueryTable(strSql.ToString());
            List<sys_t_branch_info> list = JsonHelp.DataTableChangeList<sys_t_branch_info>(dt);

            if (list != null && list.Count > 0)
                result.oResult = JsonHelp.ToString(list);
            else
            {
                errorEr = ErrorCode.NO_RECORD;
                result.sErrCode = ((int)errorEr).ToString();
            }
            result.bResult = true;
            return result;
        }
        /// <summary>
        /// 获取加密狗
        /// </summary>
        /// <returns></returns>
        public override Result GetDongle()
        {

            // Runs the same dongle query as login and returns its Result, putting the dongle
            // string into oResult only on success; a failure result is logged and returned
            // unchanged.
            string sDongle = string.Empty;
            Result dongleResult = new BizAndroidCashierLogin().CheckServiceSiteReturn(out sDongle);
            if (dongleResult.bResult)
            {
                dongleResult.oResult = sDongle;
            }
            else
            {
                Log.WriteLog(typeof(BizUserInfo), "登录成功,查询加密狗信息有提示：" + dongleResult.errMsg);
            }
            return dongleResult;

        }

        /// <summary>
        /// 获取加密解密key
        /// </summary>
        /// <returns></returns>
        public override Result CardAddlenReal(string id, string type)
        {
            // Reads one scalar from the database function fn_card_addlen_real for the given id and
            // type and returns it as text. bResult is set true whatever the value, and exceptions
            // are not caught here.
            Result result = new Result();
            string strSql = "select [dbo].fn_card_addlen_real('" + SqlSafe(id) + "','" + SqlSafe(type) + "')";
            // The full SQL text, including both arguments, is written to the log on every call.
            Log.WriteLog(typeof(BizUserInfo), "获取加密解密key：" + strSql);
            result.oResult = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(strSql));
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// 获取授权信息
        /// </summary>
        /// <returns></returns>
        public override Result ExecLicenseInfo(ExecLicenseParam param)
        {
            // The preset failure code GET_NODOG_ERRORM reaches the caller only on a softid
            // refusal; later paths replace the whole result object.
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "验证许可证信息失败";
            result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.GET_NODOG_ERRORM);

            if (param.softid != -8)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            try
            {
                string sDongle = string.Empty;
                // A dongle result that failed is returned as is; on success the dongle string and
                // the company name go to BLLicenseInfo.GetDosInfo, whose result becomes the
                // answer.
                result = new BizAndroidCashierLogin().CheckServiceSiteReturn(out sDongle);
                if (result.bResult)
                {
                    result = new BLLicenseInfo().GetDosInfo(sDongle, param.comp_name);
                }
                else
                {
                    Log.WriteLog(typeof(BizUserInfo), "验证许可证文件信息提示：" + result.errMsg);
                    return result;
                }
            }
            catch (Exception ex)
            {
                // The log records the request and the current result as JSON; the caller then gets
                // SOFT_ERROR with the exception's own message.
                Log.WriteLog(this.GetType(), "验证许可证文件信息 异常 ,传输： " + JsonHelp.ToString(param) + " , 返回：" + JsonHelp.ToString(result));
                result.bResult = false;
                result.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.SOFT_ERROR);
                result.errMsg = ex.Message;
                return result;
            }
            return result;
        }

        /// <summary>
        /// 执行登录日志
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result ExecOperatorLog(QianTaiLoginParam param)
        {
            // Writes a login log entry for a client by delegating to
            // DataOperationBL.ExecOperatorLog with the app version type, company code and jh,
            // after refusing a null param or an iSoftid other than -8.
            Result result = new Result();
            try
            {
                if (param == null || param.iSoftid != -8)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                result = new DataOperationBL().ExecOperatorLog(param.app_ver_type, param.comp_code, param.jh);
            }
            catch (SqlException ex)
            {
                result.bResult = false;
                Log.WriteLog(typeof(BLUserInfo), ex);
                // A SqlException turns into a database-settings message; the generic catch below
                // sets only errMsg and leaves bResult as the Result was built.
                result.errMsg = "数据库信息验证错误，请检查数据库IP，端口，用户、密码是否设置正确,服务端是否升级";
            }
            catch (Exception se)
            {
                Log.WriteLog(typeof(BLUserInfo), se);
                result.errMsg = "数据错误";
            }
            return result;
        }
    }
}
