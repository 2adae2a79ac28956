/*
 * Handles the business side of a mobile back end's user sessions: operator login, operator and
 * branch lists, and calls to a remote registration server that checks, queries, claims and
 * releases login authorizations. Login and the operator methods read and write SQL Server tables
 * through DbHelperSQL; the authorization methods instead build a RegisterNoDogXML.aspx URL from
 * decrypted server settings, fetch it with BLUitils.GetHtmlVontentByUrl, and parse a "code:"
 * prefixed, '^' separated reply. Most public methods report through a Result-style object instead
 * of throwing; GeOperInfo rethrows, and InsertOperator and CardAddlenReal have no try blocks. The
 * errorEr field is the only instance state and only carries a code into sErrCode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MILELOR.Mobile.Model;
using System.Data;
using MILELOR.DBUtility;
using MILELOR.Utility;
using System.Data.SqlClient;
using System.Data.OleDb;

namespace MILELOR.Mobile.BLL.V6YY
{
    /// <summary>
    /// [业务]移动后台用户信息业务类
    /// </summary>
    public class BizUserInfo : IUserInfo
    {
        /// <summary>
        /// Scratch slot for the error code of the current call; each method assigns it and copies
        /// it into sErrCode right away, so no value is read across calls.
        /// </summary>
        private ErrorCode errorEr;//错误码

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlSafe(string value)
        {
            // Doubles every single quote so the value can sit inside a '...' SQL literal, for
            // example O'Hara becomes O''Hara; null comes back as null, and no other character is
            // changed.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// [业务]收银员登入后台服务器
        /// </summary>
        /// <param name="param"></param>
        /// <returns>[业务]登陆结果</returns>
        /// <see cref="LoginUserParam"/>
        public override LoginUserResult SerHostLogin(LoginUserParam param)
        {
            // Login runs in a fixed order: cashier type check, operator row with status '1',
            // branch check, password, company name, branch row, admin flag, grant string, then
            // result building. Each refusal returns a fresh LoginUserResult with bResult false and
            // tradeVer "1", so only the final path returns this res object.
            LoginUserResult res = new LoginUserResult() ;
            try
            {
                #region 判断是否为收银员
                // Counts rows whose oper_id matches and whose type is 3000 or 1000; zero means the
                // id is unknown or belongs to neither type and login is refused before any other
                // query.
                int iCount = UtilityHandler.ToIntEx(DbHelperSQL.GetSingle(string.Format(@"select  COUNT(*) from sa_t_operator_i where oper_id='{0}' and oper_type in('3000','1000') ", SqlSafe(param.sUserId))));
                if (iCount <= 0)
                {
                    Log.WriteDebug(typeof(BizUserInfo), "6 不是前台操作员");
                    return new LoginUserResult() { bResult = false, tradeVer = "1", errMsg = "不是前台操作员！" };
                }
                #endregion 
                // The operator query adds oper_status='1', so an operator that passed the type
                // check but is not active ends up in the "停用" branch below.
                SqlParameter[] p;
                StringBuilder sb = new StringBuilder();
                sb.Append(@"select a.oper_id,a.oper_name,a.oper_type,a.oper_status,a.oper_pw,a.branch_no,b.branch_name from sa_t_operator_i a left join bi_t_branch_info b on a.branch_no=b.branch_no where ");
                sb.Append(@" a.oper_id=@operId and a.oper_type in('1000','3000')  and a.oper_status='1'  ");
              

                // The parameter is declared VarChar with size 4, so SqlClient sends at most four
                // characters of the user id.
                p = new SqlParameter[] { 
                   new SqlParameter("@operId",System.Data.SqlDbType.VarChar,4)
                };

                p[0].Value = param.sUserId;

                DataTable dataTable = DbHelperSQL.QueryTable(sb.ToString(), p);   //查询操作员信息
                Log.WriteDebug(typeof(BizUserInfo), "7 获取操作员");

                // An empty table here means the id exists with a matching type but is not status
                // '1'.
                if (dataTable == null || dataTable.Rows == null || dataTable.Rows.Count <= 0)
                {
                    Log.WriteDebug(typeof(BizUserInfo), "该操作员已停用");
                    return new LoginUserResult() { bResult = false, tradeVer = "1", errMsg = "该操作员已停用！" };
                }
                // An operator whose branch_no is '*' may log in at any branch, as long as a
                // non-blank branch number is supplied; whether that branch exists is only checked
                // later against bi_t_branch_info. Otherwise the entered branch must equal the
                // operator's own, for example stored "01" with input "02" is refused.
                if (UtilityHandler.ToStringEx(dataTable.Rows[0]["branch_no"]) == "*")   //操作员机构为'*'时，不校验输入的branch_no是否属于该操作员
                {
                    if (string.IsNullOrWhiteSpace(param.sBranch_no))
                    {
                        Log.WriteDebug(typeof(BizUserInfo), "机构错误:" + UtilityHandler.ToStringEx(dataTable.Rows[0]["branch_no"]) + ";" + param.sBranch_no);
                        return new LoginUserResult() { bResult = false, tradeVer="1", errMsg = "请输入机构编码！" };
                    }
                }
                else if (UtilityHandler.ToStringEx(dataTable.Rows[0]["branch_no"]) != param.sBranch_no)     //判断输入的branch_no是否当前 oper_id 下的
                {
                    Log.WriteDebug(typeof(BizUserInfo), "该操作员没有权限:" + UtilityHandler.ToStringEx(dataTable.Rows[0]["branch_no"]) + ";" + param.sBranch_no);
                    return new LoginUserResult() { bResult = false, tradeVer="1", errMsg = "操作员所属机构错误！" };
                }

                Log.WriteDebug(typeof(BizUserInfo), "8 对比密码");
                #region 验证密码

                // A blank stored password refuses login outright with a request to set one in the
                // back end.
                if (!string.IsNullOrWhiteSpace(UtilityHandler.ToStringEx(dataTable.Rows[0]["oper_pw"])))
                {
                    string dbpwd = UtilityHandler.ToStringEx(dataTable.Rows[0]["oper_pw"]);
                    Log.WriteDebug(typeof(BizUserInfo), "pwd: ******");
                    // First attempt: case-insensitive match against the stored value, with a null
                    // input treated as "", so stored "abc" accepts "ABC".
                    if (!(param.sUserPwd ?? "").ToUpper().Equals(dbpwd.ToUpper()))
                    {
                        // Second attempt: the stored value is passed through EncPassword and then
                        // GetMD5, and the input must equal that string exactly, case included.
                        string hash = EncryptUtil.EncPassword(dbpwd);
                        Log.WriteDebug(typeof(BizUserInfo), "ec: ******");
                        string dbPass = HashEncode.GetMD5(hash);
                        Log.WriteDebug(typeof(BizUserInfo), "de: ****** ; w: ******");
                        if (!(param.sUserPwd ?? "").Equals(dbPass))
                        {
                            return new LoginUserResult() { bResult = false, tradeVer="1", errMsg = "密码错误！" };
                        }
                    }
                }
                else
                {
                    Log.WriteDebug(typeof(BizUserInfo), "密码错误:未设置密码");
                    return new LoginUserResult() { bResult = false, tradeVer="1", errMsg = "请先在后台设置操作员密码！" };
                }
                #endregion
                // The operator name is kept for the login log written after success.
                string sUserName = UtilityHandler.ToStringEx(dataTable.Rows[0]["oper_name"]);
                string compName = string.Empty; //公司名称
                Log.WriteDebug(typeof(BizUserInfo), "9 获取企业");
               
                // Company name is the first name row in sys_t_customer_i for branch_no '00'; if
                // none is found it becomes whatever ToStringEx returns for null.
                compName = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select top 1 name from sys_t_customer_i  where branch_no='00' "));

                Log.WriteDebug(typeof(BizUserInfo), "10 获取机构");
                #region 查询机构信息 
                sb = new StringBuilder();
                sb.Append(@"select  branch_no,branch_name from bi_t_branch_info  where   branch_no=@sBranch_no   ");

                // VarChar size 6 means at most six characters of the branch number are sent.
                p = new SqlParameter[] { 
                   new SqlParameter("@sBranch_no",System.Data.SqlDbType.VarChar,6)
                };

                p[0].Value = param.sBranch_no;

                DataTable dataTableBrach = DbHelperSQL.QueryTable(sb.ToString(), p);   //查询机构信息
                Log.WriteDebug(typeof(BizUserInfo), "11 获取机构");
                // Runs for every operator, including '*' ones, so a branch number that is not in
                // bi_t_branch_info still refuses login after the password was accepted.
                if (dataTableBrach == null || dataTableBrach.Rows == null || dataTableBrach.Rows.Count <= 0)
                {
                    Log.WriteDebug(typeof(BizUserInfo), "获取机构失败，该机构不存在");
                    return new LoginUserResult() { bResult = false, tradeVer="1", errMsg = "获取机构失败，该机构不存在！" };
                }

                #endregion
                #region 是否为管理员
                // Defaults to "0"; only an operator with type 1000 (as opposed to 3000) gets "1".
                res.isAdmin = "0";
                iCount = UtilityHandler.ToIntEx(DbHelperSQL.GetSingle(string.Format(@"select  COUNT(*) from sa_t_operator_i where oper_id='{0}' and oper_type in('1000') ", SqlSafe(param.sUserId))));
                if (iCount > 0)
                {
                    res.isAdmin = "1";
                }
                #endregion


                // Grant string comes from pos_t_cashier for an active cashier with the same id;
                // with no such row sGrant is whatever ToStringEx yields for null.
                string sGrant = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(string.Format("select cashier_grant from pos_t_cashier where cashier_id='{0}' and cashier_status='1' ", SqlSafe(param.sUserId))));

                res.operid = param.sUserId;
                res.sBranch_no = param.sBranch_no;
                res.softid = -32;
                res.softName = compName;
                res.sGrant = sGrant;
                res.tradeVer = "1";
                res.dSerTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                // The key is derived from the fixed value "-32", the user id and the branch
                // number.
                res.sKey = HashEncode.GetKey("-32", param.sUserId, param.sBranch_no);

                Log.WriteDebug(typeof(BizUserInfo), "10 获取企业1");
                
                // The branch info is built in code rather than read: a window of one year before
                // and after the current server time, status and version "1", and iDay 999.
                sys_t_branch_info branchInfo = new sys_t_branch_info();
                branchInfo.branch_end = DateTime.Now.AddYears(1).ToString("yyyy-MM-dd HH:mm:ss");
                branchInfo.branch_name = UtilityHandler.ToStringEx(dataTableBrach.Rows[0]["branch_name"]);
                branchInfo.branch_no = param.sBranch_no;
                branchInfo.branch_start = DateTime.Now.AddYears(-1).ToString("yyyy-MM-dd HH:mm:ss");
                branchInfo.branch_status = "1";
                branchInfo.branch_ver = "1";
                branchInfo.iDay = 999;  //查询对账列表的天数
                branchInfo.softid = -32;
                res.branchInfo = branchInfo;

                ((Result)res).bResult = true;
                ((Result)res).errMsg = "登录成功！";
                Log.WriteDebug(typeof(BizUserInfo), "11 成功");
                // Success flags are set before the login log and GetDongleInfo run, so an
                // exception thrown by either reaches the catch blocks with bResult already true
                // and errMsg replaced by the error text.
                new DataOperationBL().InsertOperatorLog(param, sUserName);
                // The dongle text is filled in only when GetDongleInfo reports success; otherwise
                // login still succeeds and the message is only logged.
                Result dongResult = GetDongleInfo();
                if (dongResult.bResult)
                {
                    res.dongle = UtilityHandler.ToStringEx(dongResult.oResult);
                }
                else
                {
                    Log.WriteLog(typeof(BizUserInfo), "登录成功,查询加密狗信息有提示：" + dongResult.errMsg);
                }

            }
            catch (SqlException ex)
            {
                // Database failures keep the partly built res and only replace errMsg, so any
                // fields already set stay in the returned object.
                Log.WriteLog(typeof(BizUserInfo), ex);
                ((Result)res).errMsg = "数据库信息错误，请检查数据库IP，端口，用户、密码是否设置正确";               
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizUserInfo), ex);
                ((Result)res).errMsg = "数据错误";
            }
            // Reached both on success and after either catch; callers must look at bResult and
            // errMsg, not at the absence of an exception.
            return res;
        }
        /// <summary>
        /// [业务]查询加密狗信息
        /// </summary>
        /// <returns></returns>
        public Result GetDongleInfo()
        {
            // Reads five sys_t_system values by sys_var_id with separate scalar queries; a query
            // failure throws to the caller because there is no try here.
            Result res = new Result();
            res.bResult = false;
            string regpos = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id ='regpos'"));
            string regpos1 = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id ='regpos1'"));
            string regpos2 = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id ='regpos2'"));
            string regpos3 = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id ='regpos3'"));
            string regpos4 = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id ='regpos4'"));
            // Both the blank-regpos branch and the fall-through set oResult to regpos3 and bResult
            // to true, so this method as written reports success whenever the queries complete.
            if (string.IsNullOrWhiteSpace(regpos))
            {
                res.oResult = regpos3;
                res.bResult = true;
                return res;
            }
            res.oResult = regpos3;
            res.bResult = true;   
            return res;
        }
        /// <summary>
        /// [业务]查询企业所有收银员
        /// </summary>
        /// <returns>收银员列表</returns>
        /// <see cref="yd_sa_t_operator_i"/>
        public List<yd_sa_t_operator_i> GeOperInfo(string operId)
        {
            // Returns active type 3000 operators, each with only oper_id filled; an empty list
            // means no match.
            List<yd_sa_t_operator_i> list = new List<yd_sa_t_operator_i>();
            try
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("select oper_id from sa_t_operator_i ");
                sb.Append(" where oper_type='3000' and oper_status='1'  ");
                // A blank operId returns every active cashier; otherwise the id is quoted through
                // SqlSafe and matched exactly.
                if (!string.IsNullOrWhiteSpace(operId))
                    sb.AppendFormat(" and oper_id='{0}'", SqlSafe(operId));
                // The selected table has only oper_id, so it must not be handed to
                // DataRowToOperModel, which reads six columns.
                DataTable dtbl = DbHelperSQL.QueryTable(sb.ToString());
                if (dtbl != null && dtbl.Rows != null && dtbl.Rows.Count > 0)
                {
                    yd_sa_t_operator_i operData = null;
                    foreach (DataRow dr in dtbl.Rows)
                    {
                        operData = new yd_sa_t_operator_i();
                        operData.oper_id = UtilityHandler.ToStringEx(dr["oper_id"]);
                        
                        list.Add(operData);
                    }
                }
            }
            catch (SqlException ex)
            {
                // Unlike the other public methods, both catch blocks log and rethrow, leaving
                // error handling to the caller.
                Log.WriteLog(typeof(BizUserInfo), ex);
                throw;

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizUserInfo), ex);
                Log.WriteDebug(typeof(BizUserInfo));
                throw;
            }
            return list;
        }
        /// <summary>
        /// [业务]查询操作员总数
        /// </summary>
        /// <returns>全部门店收银员数量</returns>
        public override int GetOperCount()
        {
            // Counts all type 3000 rows regardless of oper_status; errors are folded into the
            // return value instead of thrown.
            int count = 0;
            try
            {
                count = UtilityHandler.ToIntEx(DbHelperSQL.GetSingle(string.Format(@"select  COUNT(*) from sa_t_operator_i where oper_type='3000' ")));
            }
            catch (SqlException ex)
            {
                Log.WriteLog(typeof(BizUserInfo), ex);
                // -2 marks a database error and -3 any other error, so callers can tell a failed
                // query from a genuine count of zero.
                count = -2;
            }
            catch (Exception ex)
            {
                count = -3;
                Log.WriteLog(typeof(BizUserInfo), ex);
                Log.WriteDebug(typeof(BizUserInfo));
            }
            return count;//查询失败
        }
        /// <summary>
        /// [业务]授权码验证、用户口令复核、查询在线用户、挂失\解挂\作废授权码
        /// </summary>
        /// <param name="param"></param>
        /// <returns>授权码验证结果</returns>
        public override ExeResult AuthorizationCheck(AuthorizationCheckParam param)
        {
            // Starts pessimistic with status false; status turns true only after the reply has the
            // "1:" prefix, at least five fields and a matching checksum.
            ExeResult res = new ExeResult();
            res.message = "验证失败！";
            res.status = false;
            try
            {
                #region 合法性校验
                Log.WriteDebug(typeof(BizUserInfo), "1 验证");
                // The registration account (lno) and its password (lnopw) are stored encrypted in
                // the server config and decrypted on each call.
                Server serverCfg = BLUitils.GetServerCfg();
                string loginGuid = param.sGuid;
                string lno = EncryptUtil.Decrypt(serverCfg.softId);
                string lnopw = EncryptUtil.Decrypt(serverCfg.lgPwd);
                Log.WriteDebug(typeof(BizUserInfo), "2 验证 lno=" + lno + " ; lnopw=******");
                // Without a registration URL, account or account password nothing is sent and the
                // caller is told to fill them in.
                if (string.IsNullOrWhiteSpace(BLUitils.getRegURL) || string.IsNullOrWhiteSpace(lno) || string.IsNullOrWhiteSpace(lnopw))
                {

                    res.message = "注册授权验证信息没有填写，请于服务处填写信息";
                    Log.WriteDebug(typeof(BizUserInfo), "2.1 注册授权验证信息没有填写，请于服务处填写信息");
                    return res;
                }
                // The request signature wraps the account in the login guid: guid "G" with account
                // "L" gives the MD5 of "GLG".
                string encrypt = EncryptUtil.Md5String(string.Format("{0}{1}{0}", loginGuid, lno));
                Log.WriteDebug(typeof(BizUserInfo), "3 验证 encrypt=" + encrypt + "; loginGuid=" + loginGuid);
                string url = string.Format("{0}/Register/RegisterNoDogXML.aspx?Action=GetNoDog&lno={1}&lnopw={2}&lg={3}&oid={4}&encrypt={5}&ip={6}", BLUitils.getRegURL, lno, lnopw, loginGuid, param.sUserId, encrypt, param.lgIp);
                // The logged URL has the lnopw value replaced by asterisks; the real URL still
                // carries it.
                Log.WriteDebug(typeof(BizUserInfo), "4 验证 url=" + url.Replace("lnopw=" + lnopw, "lnopw=******"));
                // 10000 is passed to GetHtmlVontentByUrl as its timeout argument; a failed fetch
                // returns its message unchanged with status false.
                ExeResult request_ret = BLUitils.GetHtmlVontentByUrl(url, 10000);
                Log.WriteDebug(typeof(BizUserInfo), "5 返回 request_ret=" + JsonHelp.ToString(request_ret));
                if (!request_ret.status)
                {
                    res.message = request_ret.message;
                    return res;
                }
                // The reply is trimmed before any check, so surrounding whitespace or line breaks
                // do not affect the prefix test.
                string result = request_ret.message.Trim();

                if (string.IsNullOrWhiteSpace(result))
                {
                    res.message = "注册信息 验证失败！";
                    return res;
                }
                // Two characters or fewer cannot hold a prefix plus data, so such a reply is
                // rejected before Substring(0, 2) is used.
                if (!(result.Length > 2))
                {
                    res.message = "注册信息 验证失败！！";
                    return res;
                }
                // A "0:" reply is a refusal from the server; the exact expiry text is rewritten to
                // include the account, any other refusal text is passed on as is.
                if (result.Substring(0, 2) == "0:")
                {
                    //【注册信息服务器验证失败】软件已过期!! 
                    if (result == "0:【注册信息服务器验证失败】软件已过期!!")
                        res.message = "【注册信息服务器验证失败】注册账号【" + lno + "】软件已过期!!";
                    else
                        res.message = result;
                    return res;
                }
                // Anything that is neither "0:" nor "1:" is passed back verbatim as the failure
                // message.
                if (result.Substring(0, 2) != "1:")
                {
                    res.message = result;
                    return res;
                }
                result = result.Substring(2);
                // After stripping "1:", fields are split on '^'; for example "1:a^5^x^1^h" gives
                // a, 5, x, 1, h, so maxOnline becomes 5 and h is the checksum, and fewer than five
                // fields is rejected.
                string[] reCode = result.Split('^');
                //是否最大限定的用户 ^ 最大限定的用户^ 授权到期限日期（格式： yyyy/mm/dd,无授权限请给单位：0000-00-00 00:00:00） ^  查询方式1：授权方式 2：用户数方式3：查询方式4：多包月方式(如请给：1) ^ MD5（loginGuid+授权口令+查询方式）
                if (reCode == null || reCode.Length < 5)
                {
                    res.message = "注册信息 验证失败！！！";
                    return res;
                }
                // ToInt with default 0 supplies the value, so a non-numeric field 1 is read
                // through that helper's fallback; maxOnline is set before the checksum test and
                // stays set on a checksum failure.
                res.maxOnline = UtilityHandler.ToInt(reCode[1], 0).Value;
                ///返回校验
                string reCheck = UtilityHandler.GetEmpty(reCode[4], "");
                // The server proves its reply by returning MD5(guid + encrypt + guid), where
                // encrypt is the request signature computed above.
                if (reCheck != EncryptUtil.Md5String(string.Format("{0}{1}{0}", loginGuid, encrypt)))
                {
                    res.message = "注册信息验证失败，校验码错误！";
                    return res;
                }
                #endregion
                res.message = "注册信息验证成功！";
            }
            catch (SqlException e)
            {
                Log.WriteLog(typeof(BizUserInfo), e);
                res.message = "请求验证失败，异常信息，" + e.Message;
                return res;
            }
            catch (System.Net.WebException e)
            {
                Log.WriteLog(typeof(BizUserInfo), e);
                res.message = "请求验证失败，网络出现异常，异常信息，" + e.Message;
                return res;
            }
            catch (Exception e)
            {
                res.message = "注册信息验证过程中发生异常：" + e.Message;
                Log.WriteLog(typeof(BizUserInfo), e);
                return res;
            }
            // Only reached when the try block finished without returning, which means the checksum
            // matched.
            res.status = true;
            return res;
        }

        /// <summary>
        /// [业务]授权码验证。查询在线用户、挂失\解挂\作废授权码
        /// </summary>
        /// <param name="param"></param>
        /// <returns>授权码信息</returns>
        public override ExeResult AuthorizationCheck2( AuthorizationCheckParam param)
        {
            // Same request and reply rules as AuthorizationCheck, but the action is GetNoDogType
            // with tp=2, and field 2 is also returned as the expiry text.
            ExeResult res = new ExeResult();
            res.message = "验证失败！";
            res.status = false;
            try
            {
                #region 合法性校验
                Server serverCfg = BLUitils.GetServerCfg();
                string loginGuid = param.sGuid;
                string lno = EncryptUtil.Decrypt(serverCfg.softId);
                string lnopw = EncryptUtil.Decrypt(serverCfg.lgPwd);
                if (string.IsNullOrWhiteSpace(BLUitils.getRegURL) || string.IsNullOrWhiteSpace(lno) || string.IsNullOrWhiteSpace(lnopw))
                {

                    res.message = "注册授权验证信息没有填写，请于服务处填写信息";
                    return res;
                }
                string encrypt = EncryptUtil.Md5String(string.Format("{0}{1}{0}", loginGuid, lno));
                Log.WriteDebug("loginGuid:" + loginGuid);
                Log.WriteDebug("lno:" + lno);
                Log.WriteDebug("encrypt:" + encrypt);
                // The extra tp parameter is fixed at "2" for this action.
                string url = string.Format("{0}/Register/RegisterNoDogXML.aspx?Action=GetNoDogType&lno={1}&lnopw={2}&lg={3}&oid={4}&encrypt={5}&ip={6}&tp={7}", BLUitils.getRegURL, lno, lnopw, loginGuid, param.sUserId, encrypt, param.lgIp, "2");
                ExeResult request_ret = BLUitils.GetHtmlVontentByUrl(url, 10000);
                if (!request_ret.status)
                {
                    res.message = request_ret.message;
                    return res;
                }
                string result = request_ret.message.Trim();

                if (string.IsNullOrWhiteSpace(result))
                {
                    res.message = "注册信息 验证失败！";
                    return res;
                }
                if (!(result.Length > 2))
                {
                    Log.WriteLog(typeof(BizUserInfo), "注册信息 验证失败！！" + result);
                    res.message = "注册信息 验证失败！！";
                    return res;
                }
                if (result.Substring(0, 2) == "0:")
                {
                    //【注册信息服务器验证失败】软件已过期!! 
                    if (result == "0:【注册信息服务器验证失败】软件已过期!!")
                        res.message = "【注册信息服务器验证失败】注册账号【" + lno + "】软件已过期!!";
                    else
                        res.message = result;
                    return res;
                }
                if (result.Substring(0, 2) != "1:")
                {
                    res.message = result;
                    return res;
                }
                result = result.Substring(2);
                string[] reCode = result.Split('^');
                //是否最大限定的用户 ^ 最大限定的用户^ 授权到期限日期（格式： yyyy/mm/dd,无授权限请给单位：0000-00-00 00:00:00） ^  查询方式1：授权方式 2：用户数方式3：查询方式4：多包月方式(如请给：1) ^ MD5（loginGuid+授权口令+查询方式）
                if (reCode == null || reCode.Length < 5)
                {
                    Log.WriteLog(typeof(BizUserInfo), "注册信息 验证失败！！！" + result);
                    res.message = "注册信息 验证失败！！！";
                    return res;
                }
                // Field 1 is read through ToInt with default 0, as in AuthorizationCheck.
                res.maxOnline = UtilityHandler.ToInt(reCode[1], 0).Value;
                // Field 2 is parsed with Convert.ToDateTime and reformatted as yyyy-MM-dd; text
                // that does not parse, such as "x", leaves time as "" instead of failing the
                // check.
                res.time = reCode[2];
                try
                {
                    res.time = Convert.ToDateTime(res.time).ToString("yyyy-MM-dd");
                   
                }
                catch (Exception)
                {
                    res.time = "";
               
                }
              
                ///返回校验
                string reCheck = UtilityHandler.GetEmpty(reCode[4], "");
                // The checksum is the same MD5(guid + encrypt + guid) as in AuthorizationCheck,
                // tested after the time was set.
                if (reCheck != EncryptUtil.Md5String(string.Format("{0}{1}{0}", loginGuid, encrypt)))
                {
                    res.message = "注册信息验证失败，校验码错误！";
                    return res;
                }
                #endregion
                res.message = "注册信息验证成功！";
            }
            catch (SqlException e)
            {
                Log.WriteLog(typeof(BizUserInfo), e);
                res.message = "请求验证失败，异常信息，" + e.Message;
                return res;
            }
            catch (System.Net.WebException e)
            {
                Log.WriteLog(typeof(BizUserInfo), e);
                res.message = "请求验证失败，网络出现异常，异常信息，" + e.Message;
                return res;
            }
            catch (Exception e)
            {
                res.message = "注册信息验证过程中发生异常：" + e.Message;
                Log.WriteLog(typeof(BizUserInfo), e);
                return res;
            }
            res.status = true;
            return res;
        }
        

        /// <summary>
        /// [业务]核对授权码是否在线
        /// </summary>
        /// <param name="param"></param>
        /// <returns>授权码结果</returns>
        public override Result QueryAuthorization(QueryAuthorizationParam param)
        {
            // Asks the server for the logins currently using the account; on success oResult holds
            // a JSON list of login_no, loginguid and oper_id, or errMsg says there are no online
            // users.
            Result res = new Result();
            res.errMsg = "验证失败！";
            res.bResult = false;
            try
            {
                #region 合法性校验
                Server serverCfg = BLUitils.GetServerCfg();
                string loginGuid = param.sGuid;
                string lno = EncryptUtil.Decrypt(serverCfg.softId);
                string lnopw = EncryptUtil.Decrypt(serverCfg.lgPwd);
                if (string.IsNullOrWhiteSpace(BLUitils.getRegURL) || string.IsNullOrWhiteSpace(lno) || string.IsNullOrWhiteSpace(lnopw))
                {
                    // Missing registration settings are reported with ErrDataPDA; every later
                    // failure in this method uses ErrServerBusy.
                    errorEr = ErrorCode.ErrDataPDA;
                    res.sErrCode = ((int)errorEr).ToString();
                    res.errMsg = "注册授权验证信息没有填写，请于服务处填写信息";
                    return res;
                }
                
                string encrypt = EncryptUtil.Md5String(string.Format("{0}{1}{0}", loginGuid, lno));
                Log.WriteDebug("loginGuid:" + loginGuid);
                Log.WriteDebug("lno:" + lno);
                Log.WriteDebug("encrypt:" + encrypt);
                // This query sends no oid and no ip, only the account, its password, the guid and
                // the signature.
                string url = string.Format("{0}/Register/RegisterNoDogXML.aspx?Action=QueryNoDog&lno={1}&lnopw={2}&lg={3}&encrypt={4}", BLUitils.getRegURL, lno, lnopw, loginGuid, encrypt);
                ExeResult request_ret = BLUitils.GetHtmlVontentByUrl(url, 10000);
                if (!request_ret.status)
                {
                    errorEr = ErrorCode.ErrServerBusy;
                    res.sErrCode = ((int)errorEr).ToString();
                    res.errMsg = request_ret.message;
                    return res;
                }
                string result = request_ret.message.Trim();

                if (string.IsNullOrWhiteSpace(result))
                {
                    errorEr = ErrorCode.ErrServerBusy;
                    res.sErrCode = ((int)errorEr).ToString();
                    res.errMsg = "注册信息 验证失败！";
                    return res;
                }
                if (!(result.Length > 2))
                {
                    errorEr = ErrorCode.ErrServerBusy;
                    res.sErrCode = ((int)errorEr).ToString();
                    Log.WriteLog(typeof(BizUserInfo), "注册信息 验证失败！！" + result);
                    res.errMsg = "注册信息 验证失败！！";
                    return res;
                }
                // Here any "0:" reply containing the expiry text is rewritten, not just an exact
                // match as in AuthorizationCheck.
                if (result.Substring(0, 2) == "0:")
                {
                    //【注册信息服务器验证失败】软件已过期!! 
                    if (result.Contains("0:【注册信息服务器验证失败】软件已过期"))
                        res.errMsg = "【注册信息服务器验证失败】注册账号【" + lno + "】软件已过期!!";
                    else
                        res.errMsg = result;
                    errorEr = ErrorCode.ErrServerBusy;
                    res.sErrCode = ((int)errorEr).ToString();
                    return res;
                }
                if (result.Substring(0, 2) != "1:")
                {
                    res.errMsg = result;
                    errorEr = ErrorCode.ErrServerBusy;
                    res.sErrCode = ((int)errorEr).ToString();
                    return res;
                }
                result = result.Substring(2);
                // Split always returns at least one element, so a reply with no '^' leaves a
                // single field; reading field 1 then throws and the general catch reports it with
                // ErrServerBusy.
                string[] reCode = result.Split('^');
                if (reCode == null)
                {
                    Log.WriteLog(typeof(BizUserInfo), "注册信息 验证失败！！！" + result);
                    res.errMsg = "注册信息 验证失败！！！";
                    errorEr = ErrorCode.ErrServerBusy;
                    res.sErrCode = ((int)errorEr).ToString();
                    return res;
                }
                ///返回校验
                string reCheck = UtilityHandler.GetEmpty(reCode[1], "");
                // In this reply field 1 must equal the request signature itself, not a second MD5
                // as in AuthorizationCheck.
                if (reCheck != encrypt)
                {
                    res.errMsg = "注册信息验证失败，校验码错误！";
                    errorEr = ErrorCode.ErrServerBusy;
                    res.sErrCode = ((int)errorEr).ToString();
                    return res;
                }
                #endregion
                res.errMsg = "注册信息验证成功！";
                // The text "无在线用户" anywhere in the remaining reply ends the call with success and
                // no list.
                if (result.Contains("无在线用户"))
                {
                    res.errMsg = "无在线用户";
                    res.bResult = true;
                    return res;
                }
                // Field 2 is a JSON array of sys_t_online entries; only login_no, loginguid and
                // oper_id are copied into the returned list.
                string data = reCode[2];
                var dataList = JsonHelp.ToObject<List<sys_t_online>>(data);
                List<sys_t_onlineResult> listResult = new List<sys_t_onlineResult>();
                foreach (sys_t_online s in dataList)
                {
                    sys_t_onlineResult so = new sys_t_onlineResult
                    {
                        login_no = s.login_no,
                        loginguid = s.loginguid,
                        oper_id = s.oper_id
                    };
                    listResult.Add(so);
                }
                // The list is serialized back to JSON, so callers receive a string in oResult, not
                // a list object.
                res.oResult = JsonHelp.ToString<List<sys_t_onlineResult>>(listResult);
                res.bResult = true;
            }
            catch (SqlException e)
            {
                Log.WriteLog(typeof(BizUserInfo), e);
                errorEr = ErrorCode.ErrServerBusy;
                res.sErrCode = ((int)errorEr).ToString();
                res.errMsg = "请求验证失败，异常信息，" + e.Message;
                return res;
            }
            catch (System.Net.WebException e)
            {
                errorEr = ErrorCode.ErrServerBusy;
                res.sErrCode = ((int)errorEr).ToString();
                Log.WriteLog(typeof(BizUserInfo), e);
                res.errMsg = "请求验证失败，网络出现异常，异常信息，" + e.Message;
                return res;
            }
            catch (Exception e)
            {
                errorEr = ErrorCode.ErrServerBusy;
                res.sErrCode = ((int)errorEr).ToString();
                res.errMsg = "注册信息验证过程中发生异常：" + e.Message;
                Log.WriteLog(typeof(BizUserInfo), e);
                return res;
            }
            // Only reached when the try block ran to its end, after bResult was already set true
            // there.
            res.bResult = true;
            return res;
        }
        
        /// <summary>
        /// [业务]授权码验证。查询在线用户、挂失\解挂\作废授权码
        /// </summary>
        /// <param name="param"></param>
        /// <returns>授权码结果</returns>
        public override Result ExecAuthorization(QueryAuthorizationParam param)
        {
            // Asks the server to register this login; a reply saying the maximum number of online
            // users is reached counts as a handled outcome rather than a failure.
            Result res = new Result();
            res.errMsg = "验证失败！";
            res.bResult = false;
            try
            {
                #region 合法性校验
                Server serverCfg = BLUitils.GetServerCfg();
                string loginGuid = param.sGuid;
                string lno = EncryptUtil.Decrypt(serverCfg.softId);
                string lnopw = EncryptUtil.Decrypt(serverCfg.lgPwd);
                if (string.IsNullOrWhiteSpace(BLUitils.getRegURL) || string.IsNullOrWhiteSpace(lno) || string.IsNullOrWhiteSpace(lnopw))
                {
                    errorEr = ErrorCode.ErrDataPDA;
                    res.sErrCode = ((int)errorEr).ToString();
                    res.errMsg = "注册授权验证信息没有填写，请于服务处填写信息";
                    return res;
                }

                string encrypt = EncryptUtil.Md5String(string.Format("{0}{1}{0}", loginGuid, lno));
                Log.WriteDebug("loginGuid:" + loginGuid);
                Log.WriteDebug("lno:" + lno);
                Log.WriteDebug("encrypt:" + encrypt);
                // Action ExecNoDog with the same account, password, guid and signature as
                // QueryAuthorization.
                string url = string.Format("{0}/Register/RegisterNoDogXML.aspx?Action=ExecNoDog&lno={1}&lnopw={2}&lg={3}&encrypt={4}", BLUitils.getRegURL, lno, lnopw, loginGuid, encrypt);
                ExeResult request_ret = BLUitils.GetHtmlVontentByUrl(url, 10000);
                if (!request_ret.status)
                {
                    errorEr = ErrorCode.ErrServerBusy;
                    res.sErrCode = ((int)errorEr).ToString();
                    res.errMsg = request_ret.message;
                    return res;
                }
                string result = request_ret.message.Trim();

                if (string.IsNullOrWhiteSpace(result))
                {
                    errorEr = ErrorCode.ErrServerBusy;
                    res.sErrCode = ((int)errorEr).ToString();
                    res.errMsg = "注册信息 验证失败！";
                    return res;
                }
                if (!(result.Length > 2))
                {
                    errorEr = ErrorCode.ErrServerBusy;
                    res.sErrCode = ((int)errorEr).ToString();
                    Log.WriteLog(typeof(BizUserInfo), "注册信息 验证失败！！" + result);
                    res.errMsg = "注册信息 验证失败！！";
                    return res;
                }
                // For "0:" replies the expiry text is rewritten with the account, the max-online
                // text is handled below, and any other text becomes errMsg with ErrServerBusy.
                if (result.Substring(0, 2) == "0:")
                {
                    //【注册信息服务器验证失败】软件已过期!! 
                    if (result.Contains("0:【注册信息服务器验证失败】软件已过期"))
                        res.errMsg = "【注册信息服务器验证失败】注册账号【" + lno + "】软件已过期!!";
                    else
                    {
                        //已达到最大在线用户数
                        if (result.Contains("【注册信息服务器】对不起，目前已达到最大在线用户数"))
                        {
                            // Max-online is returned with bResult true, oResult 0 and sErrCode
                            // MaxOnline, so callers must test sErrCode, not only bResult, to see
                            // that the login was not placed.
                            res.oResult = 0;
                            res.errMsg = result;
                            errorEr = ErrorCode.MaxOnline;
                            res.sErrCode = ((int)errorEr).ToString();
                            res.bResult = true;
                            return res;
                        }
                        else
                            res.errMsg = result;
                    }
                    errorEr = ErrorCode.ErrServerBusy;
                    res.sErrCode = ((int)errorEr).ToString();
                    return res;
                }
                if (result.Substring(0, 2) != "1:")
                {
                    errorEr = ErrorCode.ErrServerBusy;
                    res.sErrCode = ((int)errorEr).ToString();
                    res.errMsg = result;
                    return res;
                }
                result = result.Substring(2);
                // The reply is split on '^' despite the XML layout in the comment below: field 0
                // goes to errMsg, field 1 to oResult, field 2 is the checksum.
                string[] reCode = result.Split('^');
                //<Result><Write>写入情况：是否执行 当前在线数是否达到最大限定在线数，1：达到，0没有</Write><Online>在线用户数</Online><MD5>MD5(授权码+写入?+在线数)</MD5></Result>
                if (reCode == null)
                {
                    Log.WriteLog(typeof(BizUserInfo), "注册信息 验证失败！！！" + result);
                    res.errMsg = "注册信息 验证失败！！！";
                    errorEr = ErrorCode.ErrServerBusy;
                    res.sErrCode = ((int)errorEr).ToString();
                    return res;
                }
                ///返回校验
                string reCheck = UtilityHandler.GetEmpty(reCode[2], "");
                // The checksum must equal the request signature; a reply with fewer than three
                // fields throws on the index and is reported by the general catch.
                if (reCheck != encrypt)
                {
                    res.errMsg = "注册信息验证失败，校验码错误！";
                    errorEr = ErrorCode.ErrServerBusy;
                    res.sErrCode = ((int)errorEr).ToString();
                    return res;
                }
                #endregion
                res.errMsg = "注册信息验证成功！";
                // Field 1 is passed through as text, for example "1:0^3^sig" yields oResult "3"
                // and errMsg "0" when sig matches.
                string data = reCode[1];
                res.oResult = data;
                // The success message set just above is overwritten by field 0.
                res.errMsg = reCode[0];
                res.bResult = true;
            }
            catch (SqlException e)
            {
                errorEr = ErrorCode.ErrServerBusy;
                res.sErrCode = ((int)errorEr).ToString();
                Log.WriteLog(typeof(BizUserInfo), e);
                res.errMsg = "请求验证失败，异常信息，" + e.Message;
                return res;
            }
            catch (System.Net.WebException e)
            {
                errorEr = ErrorCode.ErrServerBusy;
                res.sErrCode = ((int)errorEr).ToString();
                Log.WriteLog(typeof(BizUserInfo), e);
                res.errMsg = "请求验证失败，网络出现异常，异常信息，" + e.Message;
                return res;
            }
            catch (Exception e)
            {
                errorEr = ErrorCode.ErrServerBusy;
                res.sErrCode = ((int)errorEr).ToString();
                res.errMsg = "注册信息验证过程中发生异常：" + e.Message;
                Log.WriteLog(typeof(BizUserInfo), e);
                return res;
            }
            res.bResult = true;
            return res;
        }

        /// <summary>
        /// [业务]删除在线授权码
        /// </summary>
        /// <param name="param"></param>
        /// <returns>授权码结果</returns>
        public override Result DelAuthorization(DelAuthorizationParam param)
        {
            // Asks the server to drop the online login for the given guid and operator; no
            // checksum is checked in this reply, and field 1 becomes the message.
            Result res = new Result();
            res.errMsg = "验证失败！";
            res.bResult = false;
            try
            {
                #region 合法性校验
                Server serverCfg = BLUitils.GetServerCfg();
                string loginGuid = param.sGuid;
                string lno = EncryptUtil.Decrypt(serverCfg.softId);
                string lnopw = EncryptUtil.Decrypt(serverCfg.lgPwd);
                if (string.IsNullOrWhiteSpace(BLUitils.getRegURL) || string.IsNullOrWhiteSpace(lno) || string.IsNullOrWhiteSpace(lnopw))
                {
                    errorEr = ErrorCode.ErrDataPDA;
                    res.sErrCode = ((int)errorEr).ToString();
                    res.errMsg = "注册授权验证信息没有填写，请于服务处填写信息";
                    return res;
                }
                
                string encrypt = EncryptUtil.Md5String(string.Format("{0}{1}{0}", loginGuid, lno));
                Log.WriteDebug("loginGuid:" + loginGuid);
                Log.WriteDebug("lno:" + lno);
                Log.WriteDebug("encrypt:" + encrypt);
                // Unlike QueryAuthorization, this action also sends oid, taken from param.operId.
                string url = string.Format("{0}/Register/RegisterNoDogXML.aspx?Action=DelNoDog&lno={1}&lnopw={2}&lg={3}&oid={4}&encrypt={5}", BLUitils.getRegURL, lno, lnopw, loginGuid, param.operId, encrypt);
                ExeResult request_ret = BLUitils.GetHtmlVontentByUrl(url, 10000);
                if (!request_ret.status)
                {
                    errorEr = ErrorCode.ErrServerBusy;
                    res.sErrCode = ((int)errorEr).ToString();
                    res.errMsg = request_ret.message;
                    return res;
                }
                string result = request_ret.message.Trim();

                if (string.IsNullOrWhiteSpace(result))
                {
                    errorEr = ErrorCode.ErrServerBusy;
                    res.sErrCode = ((int)errorEr).ToString();
                    res.errMsg = "注册信息 验证失败！";
                    return res;
                }
                if (!(result.Length > 2))
                {
                    errorEr = ErrorCode.ErrServerBusy;
                    res.sErrCode = ((int)errorEr).ToString();
                    Log.WriteLog(typeof(BizUserInfo), "注册信息 验证失败！！" + result);
                    res.errMsg = "注册信息 验证失败！！";
                    return res;
                }
                if (result.Substring(0, 2) == "0:")
                {
                    //【注册信息服务器验证失败】软件已过期!! 
                    if (result.Contains("0:【注册信息服务器验证失败】软件已过期"))
                        res.errMsg = "【注册信息服务器验证失败】注册账号【" + lno + "】软件已过期!!";
                    else
                        res.errMsg = result;
                    errorEr = ErrorCode.ErrServerBusy;
                    res.sErrCode = ((int)errorEr).ToString();
                    return res;
                }
                if (result.Substring(0, 2) != "1:")
                {
                    res.errMsg = result;
                    errorEr = ErrorCode.ErrServerBusy;
                    res.sErrCode = ((int)errorEr).ToString();
                    return res;
                }
                // After removing "1:" the remaining text is split on '^'; a reply with no '^'
                // throws when field 1 is read and ends in the general catch.
                result = result.Substring(2);
                string[] reCode = result.Split('^');
                if (reCode == null)
                {
                    Log.WriteLog(typeof(BizUserInfo), "注册信息 验证失败！！！" + result);
                    res.errMsg = "注册信息 验证失败！！！";
                    errorEr = ErrorCode.ErrServerBusy;
                    res.sErrCode = ((int)errorEr).ToString();
                    return res;
                }

                #endregion
                
                // Field 1 is passed back as errMsg with bResult true, for example "1:0^done" gives
                // "done".
                string reCheck = reCode[1];
                res.errMsg = reCheck;
                res.bResult = true;
            }
            catch (SqlException e)
            {
                Log.WriteLog(typeof(BizUserInfo), e);
                errorEr = ErrorCode.ErrServerBusy;
                res.sErrCode = ((int)errorEr).ToString();
                res.errMsg = "请求验证失败，异常信息，" + e.Message;
                return res;
            }
            catch (System.Net.WebException e)
            {
                errorEr = ErrorCode.ErrServerBusy;
                res.sErrCode = ((int)errorEr).ToString();
                Log.WriteLog(typeof(BizUserInfo), e);
                res.errMsg = "请求验证失败，网络出现异常，异常信息，" + e.Message;
                return res;
            }
            catch (Exception e)
            {
                errorEr = ErrorCode.ErrServerBusy;
                res.sErrCode = ((int)errorEr).ToString();
                res.errMsg = "注册信息验证过程中发生异常：" + e.Message;
                Log.WriteLog(typeof(BizUserInfo), e);
                return res;
            }
            res.bResult = true;
            return res;
        }

        /// <summary>
        /// [业务]同步云操作员信息给本地
        /// </summary>
        /// <param name="param"></param>
        /// <returns>同步云操作员信息结果</returns>
        /// <see cref="GetOperInfoParam"/>
        public override Result GetOperInfoList(GetOperInfoParam param)
        {
            // Returns the operators registered in yd_sa_t_operator_i as a JSON list, combined with
            // their back-end names and grant strings.
            Result res = new Result();
            res.bResult = false;
            // The caller must send softid -32; anything else, or a null param, is refused with
            // bResult false.
            if (param == null || param.softid != -32)
            {
                res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return res;
            }

            // The join to sa_t_operator_i only matches type 3000 rows, so for other operators
            // oper_name and oper_status come back as whatever ToStringEx returns for a database
            // null.
            StringBuilder sb = new StringBuilder();
            //查询前台收银员的信息
            sb.Append("select a.oper_id,b.oper_name,a.oper_type,b.oper_status,c.only_id,c.grant_string from yd_sa_t_operator_i a left join sa_t_operator_i b on a.oper_id=b.oper_id  and b.oper_type='3000' ");
            // Grants are joined by the mobile oper_type, so every operator of one type shares the
            // same only_id and grant_string; a type with several grant rows repeats the operator.
            sb.Append(" left join  yd_sa_t_oper_grant c on a.oper_type=c.oper_type");
            // "where 1=1" lets each optional filter be appended with " and ...", whichever of them
            // are present.
            sb.Append(" where 1=1 ");
            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                sb.AppendFormat(" and a.oper_id='{0}' ", SqlSafe(param.oper_id));
            }
            if (!string.IsNullOrWhiteSpace(param.oper_type))
            {
                sb.AppendFormat(" and a.oper_type='{0}' ", SqlSafe(param.oper_type));
            }
            Log.WriteDebug("获取操前台作员信息集合strSql:" + sb.ToString());
            DataTable dt = DbHelperSQL.QueryTable(sb.ToString());
            // No matching row is still a success: bResult true, errMsg "无数据" and oResult left
            // unset.
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                res.oResult = JsonHelp.ToString<List<yd_sa_t_operator_i>>(DataRowToOperModel(dt));
                res.bResult = true;
            }
            else
            {
                // Callers must check errMsg or oResult, not bResult, to tell "no data" from rows
                // found.
                res.errMsg = "无数据";
                res.bResult = true;
            }
           
            return res;
        }
        /// <summary>
        /// [业务]获取后台操作员信息 转换
        /// </summary>
        /// <param name="dts"></param>
        /// <returns>满条件操作员列表</returns>
        /// <see cref="yd_sa_t_operator_i"/>
        public List<yd_sa_t_operator_i> DataRowToOperModel(DataTable dts)
        {
            // Expects a table with oper_id, oper_type, oper_name, only_id, grant_string and
            // oper_status columns; a missing column makes the row indexer throw.
            List<yd_sa_t_operator_i> operList = new List<yd_sa_t_operator_i>();
            yd_sa_t_operator_i oper = null;
            foreach (DataRow row in dts.Rows)
            {   //处理数值
                oper = new yd_sa_t_operator_i();
                // softid is not read from the row; every entry gets -32.
                oper.softid = -32;
                oper.oper_id = UtilityHandler.ToStringEx(row["oper_id"]);
                oper.oper_type = UtilityHandler.ToStringEx(row["oper_type"]);
                oper.oper_name = UtilityHandler.ToStringEx(row["oper_name"]);
                oper.only_id = UtilityHandler.ToStringEx(row["only_id"]);
                oper.grant_string = UtilityHandler.ToStringEx(row["grant_string"]);
                oper.oper_status = UtilityHandler.ToStringEx(row["oper_status"]);
                operList.Add(oper);
            } 
            return operList;
        }
        /// <summary>
        /// [业务]新增操作员
        /// </summary>
        /// <param name="param"></param>
        /// <returns>全部同步返回结果</returns>
        /// <see cref="yd_sa_t_operator_i"/>
        /// <see cref="YdOperatorParam"/>
        public override Result InsertOperator(YdOperatorParam param)
        {
            // Adds operators to yd_sa_t_operator_i with oper_type "0"; operators already present
            // are skipped, so existing types are never changed here.
            Result res = new Result();
            res.bResult = false;
            List<CommandInfo> cmdList = new List<CommandInfo>();
            SqlParameter[] p = null;
            // The softid check reads param directly, so a null param or a null operatorList throws
            // out of the method since there is no try block.
            if (param.softid != -32)
            {
                res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return res;
            }
            // Existence is checked against the table, not against earlier entries in the list, so
            // an oper_id listed twice queues two inserts.
            foreach (yd_sa_t_operator_i oper in param.operatorList)
            {
                //判断是否存在
                if (DbHelperSQL.GetCount("yd_sa_t_operator_i", string.Format(" oper_id='{0}' ", SqlSafe(oper.oper_id))) <= 0)
                {
                    // New rows get only oper_id and oper_type; the oper_id parameter is VarChar
                    // size 4, so longer ids are sent as their first four characters.
                    StringBuilder sb = new StringBuilder();
                    sb.Append("INSERT INTO yd_sa_t_operator_i ( oper_id,oper_type");
                    sb.Append(")VALUES(@oper_id,@oper_type)");
                    p = new SqlParameter[]{ 
                       new SqlParameter("@oper_id",System.Data.SqlDbType.VarChar,4),
                       new SqlParameter("@oper_type",System.Data.SqlDbType.VarChar,4)//新增时操作员默认权限组别类型为0：---
                    };

                    p[0].Value = oper.oper_id;
                    // Type "0" is the default group given to every newly added operator.
                    p[1].Value = "0";
                    // Commands are collected first and run together in one ExecuteSqlTranByUp call
                    // below.
                    cmdList.Add(new CommandInfo(sb.ToString(), p));
                    Log.WriteDebug(typeof(BizUserInfo), "新增操作员的默认权限组别类型 SQL语句：" + sb.ToString());
                }
               
                
            }
            if (cmdList != null && cmdList.Count > 0)
            {
                // Success means the transaction helper returned a value above zero; zero or a
                // non-numeric result reports "上传失败！".
                if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(cmdList)) > 0)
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
                // When every operator already exists nothing is run, and the call succeeds with
                // sErrCode SUCCEED.
                res.bResult = true;
                errorEr = ErrorCode.SUCCEED;
                res.sErrCode = UtilityHandler.ToStringEx((int)errorEr); 
            }
            return res;
        }
        /// <summary>
        /// [业务]删除收银员
        /// </summary>
        /// <param name="param"></param>
        /// <returns>同步返回同步结果</returns>
        public override Result DeleteOper(GetOperInfoParam param)
        {
            // Does not delete a row; it sets the operator's oper_type back to '0' in
            // yd_sa_t_operator_i.
            Result res = new Result();
            res.bResult = false;
            // Same -32 softid rule as GetOperInfoList.
            if (param == null || param.softid != -32)
            {
                res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return res;
            }
         
            //判断是否存在
            if (DbHelperSQL.GetCount("yd_sa_t_operator_i", string.Format(" oper_id='{0}' ", SqlSafe(param.oper_id))) > 0)
            {
                // Every row with this oper_id is updated, not just one.
                StringBuilder sb = new StringBuilder();
                sb.Append("update yd_sa_t_operator_i set ");
                sb.Append(" oper_type='0' ");
                sb.AppendFormat(" where oper_id='{0}' ", SqlSafe(param.oper_id));
                Log.WriteDebug(typeof(BizUserInfo), "修改操作员的权限组别类型 SQL语句：" + sb.ToString());
                // Success means at least one row changed; the flag becomes bResult directly.
                bool flag = DbHelperSQL.ExecuteSql(sb.ToString()) > 0 ? true : false;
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
                // An operator that is not in the table counts as already removed: bResult true
                // with errMsg untouched.
                res.bResult = true;
               
            }
            
            return res;
        }

        /// <summary>
        /// [业务]下载所有门店
        /// </summary>
        /// <param name="param"></param>
        /// <returns>满条件门店列表</returns>
        public override Result SelectBranchList( RParam param)
        {
            // Lists visible branches as JSON; the result is success even when no branch matches.
            Result res = new Result();
            // On a bad softid the method returns without setting bResult, leaving whatever Result
            // starts with.
            if (param == null || param.softid != -32)
            {
                res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return res;
            }
         
            StringBuilder sb = new StringBuilder();
            sb.Append("select branch_name,branch_no from bi_t_branch_info  where  ");
            // Only branches with display_flag '1' and a two-character number are returned, so "01"
            // is listed but "0101" is not.
            sb.Append(" display_flag='1' and len(branch_no)=2  ");
            DataTable dt = DbHelperSQL.QueryTable(sb.ToString());
            // Rows are converted to sys_t_branch_info by DataTableChangeList before being
            // serialized into oResult.
            List<sys_t_branch_info> list = JsonHelp.DataTableChangeList<sys_t_branch_info>(dt);
            if (list != null && list.Count > 0)
                res.oResult = JsonHelp.ToString<List<sys_t_branch_info>>(list);
            else
            {
                // An empty list leaves oResult unset and reports sErrCode SUCCEED.
                errorEr = ErrorCode.SUCCEED;
                res.sErrCode = ((int)errorEr).ToString();
            }
            // Reached for both the filled and the empty case.
            res.bResult = true;
            return res;
        }


        /// <summary>
        /// [业务]系统信息 获取加密狗信息
        /// </summary>
        /// <returns>查询结果</returns>
        public override Result GetDongle()
        {
            // Returns GetDongleInfo's result object unchanged.
            Result dongResult = GetDongleInfo();
            return dongResult;
            
        }
        /// <summary>
        /// [业务]卡号反混淆
        /// </summary>
        /// <param name="id">卡号id</param>
        /// <param name="type">卡号类型</param>
        /// <returns></returns>
        public override Result CardAddlenReal(String id,String type)
        {
            // Passes id and type to the database function fn_card_addlen_real and returns its
            // scalar result as text; database errors propagate to the caller.
            Result res = new Result();
            // Both arguments go into quoted literals after SqlSafe doubles their quotes; null
            // arguments become empty text inside the quotes.
            string str = "select [dbo].fn_card_addlen_real('" + SqlSafe(id) + "','" + SqlSafe(type) + "')";
            Log.WriteLog(typeof(BizUserInfo), "获取加密解密key：" + str);
            res.oResult = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(str));
            // bResult is set true whenever the query returns, even when the function yields null.
            res.bResult = true;
            Log.WriteLog(typeof(BizUserInfo), "获取加密解密key：" + res.bResult);
            return res;
        }
        /// <summary>
        /// [业务]许可证信息效验
        /// </summary>
        /// <param name="param"></param>
        /// <returns>许可证信息效验</returns>
        /// <see cref="ExecLicenseParam"/>
        public override Result ExecLicenseInfo(ExecLicenseParam param)
        {
            // Checks the license by passing GetDongleInfo's value and the company name to
            // BLLicenseInfo.GetDosInfo, whose result is returned as is.
            Result res = new Result();

            res.bResult = false;
            res.errMsg = "验证许可证信息失败";
            // Starts as a SysErr failure, so any early return carries that code.
            res.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.SysErr);
            #region 合法性校验
            // This method expects softid -8, unlike the -32 used elsewhere; a null softid also
            // fails the first comparison, and a null param throws before the try.
            if (param.softid !=-8 || param.softid==null)
            {
                res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return res;
            }
            try
            {
                string loginGuid = string.Empty;
                #region 获取加密狗的序列号

                // res is replaced by GetDongleInfo's result, so the initial SysErr code and
                // message are dropped from here on.
                res = GetDongleInfo();
                // On success the dongle text in oResult and param.comp_name go to GetDosInfo, and
                // its Result replaces res again.
                if (res.bResult)
                {
                    //通过加密狗序列号和企业名称进行比对
                    res = new BLLicenseInfo().GetDosInfo(UtilityHandler.ToStringEx(res.oResult), param.comp_name);                    
                }
                else
                {
                    Log.WriteLog(typeof(BizUserInfo), "验证许可证文件信息提示：" + res.errMsg);
                    return res;
                }
                #endregion
                

            }

            catch (Exception e)
            {
                // The log line records the request and the result held at the moment of failure
                // before res is turned into an ErrUnknown failure carrying the exception text.
                Log.WriteLog(GetType(), "验证许可证文件信息 异常 ,传输： " + JsonHelp.ToString<ExecLicenseParam>(param) + " , 返回：" + JsonHelp.ToString<Result>(res));
                res.bResult = false;
                res.sErrCode = UtilityHandler.ToStringEx((int)ErrorCode.ErrUnknown);
                res.errMsg = e.Message;
                return res;
            }
            
            // Returns GetDosInfo's result on the normal path.
            return res;
            #endregion

        }
        /// <summary>
        /// [业务]操作员登录日志
        /// </summary>
        /// <param name="param"></param>
        /// <returns>操作员登录日志</returns>
        /// <see cref="QianTaiLoginParam"/>
        public override Result ExecOperatorLog(QianTaiLoginParam param)
        {
            // Passes app_ver_type, comp_code and jh to DataOperationBL.ExecOperatorLog after the
            // softid check.
            Result res = new Result();
            try
            {
                // The check uses iSoftid rather than softid; a null param or a value other than
                // -32 is refused without touching bResult.
                if (param == null || param.iSoftid != -32)
                {
                    res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return res;
                }
                // The returned Result replaces res wholesale.
                res = new DataOperationBL().ExecOperatorLog(param.app_ver_type, param.comp_code, param.jh);
              
            }
            catch (SqlException e)
            {
                // Database errors set bResult false and a connection hint as errMsg.
                res.bResult = false;
                Log.WriteLog(typeof(BLUserInfo), e);
                res.errMsg = "数据库信息验证错误，请检查数据库IP，端口，用户、密码是否设置正确,服务端是否升级";
                
            }
            catch (Exception ex)
            {
                // Other errors only change errMsg, so bResult keeps the value res held before the
                // exception.
                Log.WriteLog(typeof(BLUserInfo), ex);
                res.errMsg = "数据错误";
            }
            return res;
        }

    }
}
