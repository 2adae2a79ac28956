/*
 * Implements operator login, operator upkeep and registration-server authorization for the mobile
 * service, mostly through DbHelperSQL against SQL Server tables. Login checks the server's
 * configured client variant against the caller's and requires the operator to be in a cashier
 * group or oper_type 1000. It then checks status, branch and password, fills a LoginUserResult,
 * writes a login log and attaches the service site. The five authorization methods share one
 * pattern: decrypt the account number and password from server configuration, hash the caller's
 * guid around the account number, call the registration server with an Action parameter, and parse
 * a reply that starts with "1:" or "0:" and carries '^'-separated fields. Several other methods
 * first require a softid of -7 before reading or updating yd_sa_t_operator_i, listing branches,
 * checking the license or logging, and SqlSafe doubles quotes in values spliced into SQL text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MILELOR.Mobile.Model;
using System.Data;
using System.Data.SqlClient;
using MILELOR.Utility;
using MILELOR.DBUtility;
namespace MILELOR.Mobile.BLL.ZY
{
    /// <summary>
    ///  用户信息业务类
    /// </summary>
    public class BizUserInfo : IUserInfo
    {
        /// <summary>
        /// Scratch value only: each method that fills sErrCode first assigns an ErrorCode here and
        /// then writes its integer form. Nothing reads it across calls, so its value between calls
        /// carries no meaning.
        /// </summary>
        ErrorCode errorEr;

        /// <summary>
        /// Runs the checks in a fixed order and returns at the first failure: client variant, group
        /// membership, operator row, branch, password, branch record. Every early return sets
        /// tradeVer "1" and bResult false. Only after all checks pass is the result filled, the
        /// login log written and the service site attached. Exceptions are caught at the end and
        /// only change errMsg, so the caller always gets a result object.
        /// </summary>
        public override LoginUserResult SerHostLogin(LoginUserParam param)
        {
            LoginUserResult rlt = new LoginUserResult();

            try
            {
                #region  参数检查
                // Login reads its configuration through GetServerDownCfg, while the authorization
                // methods below use GetServerCfg.
                Server server = BLUitils.GetServerDownCfg();
                
                string guid = string.IsNullOrWhiteSpace(server.softId) ? "" : EncryptUtil.Decrypt(server.softId);

                // A blank server varType is treated as "0", so an empty setting behaves like the
                // explicit "0" variant in the checks below.
                string varType = string.IsNullOrWhiteSpace(server.varType) ? "0" : server.varType;
                // Server variant "1" needs a matching client: param.varType must also be "1" and
                // execYDJH must be exactly "1". Example: a client sending varType "0" gets the
                // version-mismatch message, and one sending varType "1" with execYDJH null gets
                // the verification message. Any server value other than "0" or "1" skips both
                // variant checks.
                if (varType == "1")
                {
                    if (UtilityHandler.ToStringEx(param.varType) != varType)
                    { 
                        return new LoginUserResult() { bResult = false, tradeVer = "1", errMsg = "服务端匹配账号为经营助手，前端版本匹配失败，请检查前端版本 或 服务端企业账号信息 是否匹配！" };
                    }
                    if (param.execYDJH != "1")
                    {
                        return new LoginUserResult() { bResult = false, tradeVer = "1", errMsg = "服务端匹配账号为经营助手，前端验证失败，请检查前端版本 或 服务端企业账号信息 是否匹配！" };
                    }
                }
                // Under server variant "0" the client's varType must be "0" or blank; any other
                // client value, such as "1", is rejected, and the empty if-branch simply lets the
                // call go on.
                if (varType == "0" || string.IsNullOrWhiteSpace(varType))
                {
                    if (UtilityHandler.ToStringEx(param.varType) == "0" || string.IsNullOrWhiteSpace( UtilityHandler.ToStringEx(param.varType) ))
                    { 

                    }else{
                        return new LoginUserResult() { bResult = false, tradeVer = "1", errMsg = "服务端匹配账号为移动开单助手，前端版本匹配失败，请检查前端版本 或 服务端企业账号信息 是否匹配！" };
                    }
                }
                #endregion

                #region  用户检测

                // Group check, in two queries: first a cashier group (is_cashier '1'), then
                // oper_type '1000'. Matching either one passes. The id is spliced into the SQL
                // text after SqlSafe doubles its quotes, and a user matching neither gets
                // "不是前台操作员".
                if (UtilityHandler.ToIntEx(DbHelperSQL.GetSingle(string.Format("select  COUNT(*)   from bi_t_people_info a,sa_t_operator_group b where a.oper_type=b.oper_type and b.is_cashier='1' and a.oper_id='{0}' ", SqlSafe(param.sUserId)))) > 0)
                {
                    //正常是收银员
                }
                else if  (UtilityHandler.ToIntEx(DbHelperSQL.GetSingle(string.Format("select  COUNT(*)   from bi_t_people_info a,sa_t_operator_group b where a.oper_type=b.oper_type and b.oper_type='1000' and a.oper_id='{0}' ", SqlSafe(param.sUserId)))) > 0)
                {
                    //是管理员
                }else{
                    Log.WriteDebug(this.GetType(),"6 不是前台操作员");
                    return new LoginUserResult() { bResult = false, tradeVer = "1", errMsg = "不是前台操作员！" };
                }

                #endregion



                #region 用户信息

                StringBuilder sb = new StringBuilder();
                sb.Append("select a.oper_id,a.oper_name,a.branch_no,a.oper_pw,b.cashier_grant from bi_t_people_info a,sa_t_operator_group b ");
                sb.Append("   where  ");

                // Besides the group rule, the row must have oper_status '1' and a branch_no that
                // is '*' or the requested branch. Any of these failing yields no row and the
                // stopped-operator message below, not a more specific one.
                sb.Append(" a.oper_type=b.oper_type and (b.is_cashier='1' or b.oper_type='1000') and a.oper_id=@operId and   a.oper_status='1'   and  ( a.branch_no='*' or a.branch_no=@sBranch_no)  ");


                // Declared as varchar of length 4 for the operator id and 6 for the branch number;
                // these sizes must match the columns compared in the WHERE clause.
                SqlParameter[] paraD = new SqlParameter[]{
                    new SqlParameter ("@operId",SqlDbType.VarChar,4),
                    new SqlParameter ("@sBranch_no",SqlDbType.VarChar,6),
                };

                paraD[0].Value = param.sUserId;
                paraD[1].Value = param.sBranch_no;
                DataTable dt = DbHelperSQL.QueryTable(sb.ToString(), paraD);

                Log.WriteDebug(this.GetType(),"7 获取操作员");
                // An empty result covers every reason the query filters out: a missing id, a
                // status other than '1', a group that is neither cashier nor '1000', or a branch
                // mismatch. All of them report the operator as stopped.
                if (dt == null || dt.Rows == null || dt.Rows.Count <= 0)
                {
                    Log.WriteDebug(this.GetType(), "该操作员已停用");
                    return new LoginUserResult() { bResult = false, tradeVer = "1", errMsg = "该操作员已停用！" };
                }
                else
                {
                    //登录成功判断员工号与机构号是否相符，为了 修改员工妆机构后，员工无法登录
                    if (UtilityHandler.ToStringEx(dt.Rows[0]["branch_no"]) != "*" && UtilityHandler.ToStringEx(dt.Rows[0]["branch_no"])  != param.sBranch_no)
                    {
                        Log.WriteDebug(this.GetType(), "机构错误:"+ UtilityHandler.ToStringEx(dt.Rows[0]["branch_no"]) + ";" +param.sBranch_no);
                        return new LoginUserResult() { bResult = false, tradeVer = "1", errMsg = "操作员所属机构错误！" };
                    }

                    // A blank stored oper_pw rejects the login with a request to set a password in
                    // the back office, so a password is required before any match is tried.
                    if (!string.IsNullOrWhiteSpace(UtilityHandler.ToStringEx(dt.Rows[0]["oper_pw"])))
                    {
                        String pwd = UtilityHandler.ToStringEx(dt.Rows[0]["oper_pw"]);
                        // First match: the input is upper-cased and compared with the stored value
                        // as it is. Example: stored "AB12" accepts input "ab12" or "AB12". A null
                        // input is treated as empty, so it never matches a non-blank stored value
                        // here.
                        if (!(param.sUserPwd ?? "").ToUpper().Equals(pwd))
                        { 
                            // 是否老版本密码加密
                            String ecPwd = EncryptUtil.EncPassword(pwd);
                            String dePwd = HashEncode.DePwd(ecPwd);
                            if (!(param.sUserPwd ?? "").Equals(dePwd))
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
                }
                #endregion

                #region  获取企业名
                // The name from the matched operator row is kept for the login log written after
                // success.
                string sUserName = UtilityHandler.ToStringEx(dt.Rows[0]["oper_name"]);
                Log.WriteDebug(this.GetType(), "9 获取企业");

                // The company name is the name column of the first sys_t_customer_i row whose
                // branch_no is '00', and it is returned as softName.
                string softName = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select top 1 name from sys_t_customer_i  where branch_no='00' "));
                #endregion

                // 获取机构信息
                Log.WriteDebug(this.GetType(), "10 获取机构");
                sb = new StringBuilder();
                sb.Append("select  branch_no,branch_name from bi_t_branch_info  where   branch_no=@sBranch_no   ");
                paraD = new SqlParameter[]{
                    new SqlParameter ("@sBranch_no",SqlDbType.VarChar,6)
                };

                paraD[0].Value = param.sBranch_no;
                // The branch is looked up on its own to get its display name, and a missing
                // bi_t_branch_info row stops the login even though the operator row passed the
                // branch check.
                DataTable dtBranch = DbHelperSQL.QueryTable(sb.ToString(), paraD);


                Log.WriteDebug(this.GetType(), "11 获取机构");
                if (dtBranch == null || dtBranch.Rows == null || dtBranch.Rows.Count <= 0)
                {
                    Log.WriteDebug(this.GetType(),"获取机构失败，该机构不存在");
                    return new LoginUserResult() { bResult = false, tradeVer = "1", errMsg = "获取机构失败，该机构不存在！" };
                }
                // isAdmin defaults to "0" and becomes "1" only when the same oper_type '1000'
                // query used in the group check finds the user. A user in both groups is still
                // reported as admin.
                rlt.isAdmin = "0";
                if (UtilityHandler.ToIntEx(DbHelperSQL.GetSingle(string.Format("select  COUNT(*)   from bi_t_people_info a,sa_t_operator_group b where a.oper_type=b.oper_type and b.oper_type='1000' and a.oper_id='{0}' ", SqlSafe(param.sUserId)))) > 0)
                {
                    rlt.isAdmin = "1";
                }

                // The operator group's cashier_grant value is returned to the client as sGrant.
                string SNbranch_no = UtilityHandler.ToStringEx(dt.Rows[0]["cashier_grant"]);
                rlt.operid = param.sUserId;
                // The returned branch number comes from the branch table and is trimmed, while
                // branchInfo.branch_no below keeps the value the caller sent.
                rlt.sBranch_no = UtilityHandler.ToStringEx(dtBranch.Rows[0]["branch_no"]).Trim();
                rlt.softid = -7;
                rlt.softName = softName;
                rlt.sGrant = SNbranch_no;
                rlt.tradeVer = "1";
                rlt.dSerTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                // The session key is built by HashEncode.GetKey from the fixed softid "-7", the
                // user id and the requested branch.
                rlt.sKey = HashEncode.GetKey("-7", param.sUserId, param.sBranch_no);



                // Branch details sent to the client are built here, not read from a licence: a
                // window from one year before the current server time to one year after, status
                // "1", version "1", iDay 999 and softid -7, with only branch_name taken from the
                // database.
                sys_t_branch_info branchinfo = new sys_t_branch_info();
                branchinfo.branch_end = DateTime.Now.AddYears(1).ToString("yyyy-MM-dd HH:mm:ss");
                branchinfo.branch_name = UtilityHandler.ToStringEx(dtBranch.Rows[0]["branch_name"]);
                branchinfo.branch_no = param.sBranch_no;
                branchinfo.branch_start = DateTime.Now.AddYears(-1).ToString("yyyy-MM-dd HH:mm:ss");
                branchinfo.branch_status = "1";
                branchinfo.branch_ver = "1";
                branchinfo.iDay = 999;
                branchinfo.softid = -7;
                rlt.branchInfo = branchinfo;
                // Success is recorded here, before the log write and service-site lookup below; an
                // exception from those steps reaches the catch blocks, which only replace errMsg.
                rlt.bResult = true;
                rlt.errMsg = "登录成功！";


                //写入收银员登录日志
                new DataOperationBL().InsertOperatorLog(param,  sUserName);

                string serviceSite = string.Empty;

                // The service-site lookup does not affect the login outcome: on success its value
                // goes into dongle, and on failure the message is only logged.
                Result rr = new BizAndroidCashierLogin().CheckServiceSiteReturn(out serviceSite);
                if(rr.bResult == true)
                {
                    rlt.dongle = serviceSite;
                }
                else
                {
                    Log.WriteLog(this.GetType(), "登录成功,查询加密狗信息有提示：" + rr.errMsg);
                }
            }
            catch (SqlException ex)
            {
                // Database errors get a message about connection settings; any other exception
                // gets "数据错误". A failure before success was recorded leaves bResult at its
                // default.
                Log.WriteLog(this.GetType(), ex);
                rlt.errMsg = "数据库信息错误，请检查数据库IP，端口，用户、密码是否设置正确";
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
                rlt.errMsg = "数据错误";
            }


            return rlt;
        }







        /// <summary>
        /// Returns the active cashier ids, all of them when operId is blank, or at most the
        /// matching one otherwise; each entry has only oper_id filled. No rows gives an empty list,
        /// and exceptions are logged and rethrown, unlike most methods here, which return error
        /// results.
        /// </summary>
        public List<yd_sa_t_operator_i> GeOperInfo(string operId)
        { 
                List<yd_sa_t_operator_i> oplist = new List<yd_sa_t_operator_i>();
                try
                {
                  

                    StringBuilder sb = new StringBuilder();
                    sb.Append("select a.oper_id from bi_t_people_info a,sa_t_operator_group b ");
                    sb.Append(" where a.oper_type=b.oper_type and b.is_cashier='1' and  a.oper_status='1'  ");
                    // The filter is added only for a non-blank operId; the value goes into the SQL
                    // text after SqlSafe doubles its quotes.
                    if (!string.IsNullOrWhiteSpace(operId))
                        sb.AppendFormat("  and a.oper_id='{0}' ", SqlSafe(operId));
                    DataTable dt = DbHelperSQL.QueryTable(sb.ToString());
                    if(dt != null && dt.Rows != null && dt.Rows.Count > 0)
                    {
                        yd_sa_t_operator_i op = null;
                        foreach(DataRow dr in dt.Rows)
                        {
                            op = new yd_sa_t_operator_i();
                            op.oper_id = UtilityHandler.ToStringEx(dr["oper_id"]);
                            oplist.Add(op);
                        }

                    }
            }
            catch(SqlException ex)
            {
                Log.WriteLog(this.GetType(), ex);
                throw;
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
                // A second debug line is written with only the type before the exception is
                // rethrown unchanged by the bare throw.
                Log.WriteDebug(this.GetType());
                throw;
            }
            return oplist;
        }


        /// <summary>
        /// 获取收银员数量
        /// </summary>
        /// <returns></returns>
        public override int GetOperCount()
        {
            // Returns the number of active cashier-group operators, or a negative code on failure:
            // -2 for a SqlException and -3 for any other exception. A count of 0 means the query
            // ran and found none.
            int count = 0;
            try
            {
               
                count = UtilityHandler.ToIntEx(DbHelperSQL.GetSingle(string.Format(" select count(*)  from bi_t_people_info a,sa_t_operator_group b     where   a.oper_type=b.oper_type and b.is_cashier='1'  and   a.oper_status='1'   " )));
            }
            catch (SqlException ex)
            {
                Log.WriteLog(this.GetType(), ex);
                count = -2;
            }
            catch (Exception ex)
            {
                count = -3;
                Log.WriteLog(this.GetType(), ex);
            }

            return count;
        }

        /// <summary>
        ///  开单点授权验证 - 不验证注册服务器 授权期限及授权数量
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override ExeResult AuthorizationCheck(AuthorizationCheckParam param)
        {
            // Starts as a failure ("验证失败", status false); status becomes true only when the whole
            // try block completes, so every early return and catch reports failure. No database is
            // used, and on success maxOnline carries the server's limit.
            ExeResult rlt = new ExeResult();
            rlt.message = "验证失败！";
            rlt.status = false;


            try
            {
                #region 参数检查
                Server server = BLUitils.GetServerCfg();
                string loginGuid = param.sGuid;

                // Both values are stored encrypted in the server configuration and decrypted for
                // every call; a blank result for either one, or a blank registration URL, stops
                // the call with the fill-in-the-service-settings message.
                string lgno = EncryptUtil.Decrypt(server.softId);
                string lgnoPwd = EncryptUtil.Decrypt(server.lgPwd);

                if (string.IsNullOrWhiteSpace(BLUitils.getRegURL) || string.IsNullOrWhiteSpace(lgno) || string.IsNullOrWhiteSpace(lgnoPwd))
                {
                    rlt.message = "注册授权验证信息没有填写，请于服务处填写信息";
                    return rlt;
                }

                string mcr = "";

                // The request hash is MD5 of the guid, the account number and the guid again.
                // Example: guid "G" and account "L" hash the text "GLG". The same value is sent as
                // encrypt and reused to check the reply below.
                mcr = mcr = EncryptUtil.Md5String(string.Format("{0}{1}{0}", loginGuid, lgno));

                Log.WriteDebug("loginGuid:" + loginGuid);
                Log.WriteDebug("lno:" + lgno);
                Log.WriteDebug("encrypt:" + mcr);

                // The GetNoDog action sends the account number and password, the guid, the
                // operator id, the hash and the client IP as query parameters.
                string requestUrl = string.Format("{0}/Register/RegisterNoDogXML.aspx?Action=GetNoDog&lno={1}&lnopw={2}&lg={3}&oid={4}&encrypt={5}&ip={6}",BLUitils.getRegURL,lgno,lgnoPwd,loginGuid, param.sUserId, mcr, param.lgIp);

                // The whole registration exchange goes through BLUitils.GetHtmlVontentByUrl with
                // 10000 as its limit argument; a false status there returns its message as this
                // method's message.
                ExeResult queryResult = BLUitils.GetHtmlVontentByUrl(requestUrl, 10000);

                if (!queryResult.status)
                {
                    rlt.message = queryResult.message;
                    return rlt;
                }


                // Reply parsing: the trimmed body must be non-blank and longer than two
                // characters. It must start with "1:"; a "0:" reply is a failure reported as the
                // server sent it, except the exact expired-software text, which is rewritten to
                // name the account number. Any other prefix is returned as the message.
                string callResult = queryResult.message.Trim();
                if (string.IsNullOrWhiteSpace(callResult))
                {
                    rlt.message = "注册信息 验证失败！";
                    return rlt;
                }
                if (callResult.Length <= 2)
                {
                    Log.WriteLog(this.GetType(), "注册信息 验证失败！！" + callResult);
                    rlt.message = "注册信息 验证失败！！";
                    return rlt;
                }
                if (callResult.Substring(0, 2) == "0:")
                {
                    if (callResult == "0:【注册信息服务器验证失败】软件已过期!!")
                      rlt.message = "【注册信息服务器验证失败】注册账号【" + lgno + "】软件已过期!!";
                    else
                        rlt.message = callResult;
                    return rlt;
                }
                if (callResult.Substring(0, 2) != "1:")
                {
                    rlt.message = callResult;
                    return rlt;
                }
                // After "1:" is dropped the rest is split on '^' and needs at least five fields.
                // Example: "1:x^20^y^z^h" gives fields x, 20, y, z, h, so maxOnline becomes 20 and
                // h is the checksum checked below.
                callResult = callResult.Substring(2);
                string[] rreResult = callResult.Split('^');
                if (rreResult == null || rreResult.Length < 5)
                {
                    Log.WriteLog(this.GetType(), "注册信息 验证失败！！！" + callResult);
                    rlt.message = "注册信息 验证失败！！！";
                    return rlt;
                }



                // Field 1 is parsed with a default of 0 before the checksum is checked, so
                // maxOnline may already be set on a result that later fails.
                rlt.maxOnline = UtilityHandler.ToInt(rreResult[1], 0).Value;


                string vmcr = UtilityHandler.GetEmpty(rreResult[4], "");
                // The server's checksum in field 4 must equal MD5 of the guid, the request hash
                // and the guid again. Example: guid "G" and request hash "M" require MD5("GMG");
                // any other value fails with the checksum message.
                if (vmcr != EncryptUtil.Md5String(string.Format("{0}{1}{0}", loginGuid, mcr)))
                {
                    rlt.message = "注册信息验证失败，校验码错误！";
                    return rlt;
                }

                rlt.message = "注册信息验证成功！";
                #endregion

            }
            catch (SqlException ex)
            {
                Log.WriteLog(this.GetType(), ex);
                // Each catch returns a failure carrying the exception text; network errors are
                // reported separately from other errors and get their own prefix.
                rlt.message = "请求验证失败，异常信息，" + ex.Message;
                return rlt;
            }
            catch (System.Net.WebException ex)
            {
                Log.WriteLog(this.GetType(), ex);
                rlt.message = "请求验证失败，网络出现异常，异常信息，" + ex.Message;
                return rlt;
            }
            catch (Exception ex)
            {
                rlt.message = "注册信息验证过程中发生异常：" + ex.Message;
                Log.WriteLog(this.GetType(), ex);
                return rlt;
            }

            // Reached only when the try block completes, that is, after the checksum matched.
            rlt.status = true;
            return rlt;
        }

        /// <summary>
        ///  开单点授权验证 - 末次日期，末次时间均以服务器为准
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override ExeResult AuthorizationCheck2(AuthorizationCheckParam param)
        {
            // Same protocol as AuthorizationCheck, with the GetNoDogType action and tp=2, and in
            // addition it returns the server's field 2 as a date in time. Like AuthorizationCheck,
            // status is true only when the try block completes.
            ExeResult rlt = new ExeResult();
            rlt.message = "验证失败！";
            rlt.status = false;


            try
            {
                #region 参数检查
                Server server = BLUitils.GetServerCfg();
                string loginGuid = param.sGuid;

                string lgno = EncryptUtil.Decrypt(server.softId);
                string lgnoPwd = EncryptUtil.Decrypt(server.lgPwd);

                if (string.IsNullOrWhiteSpace(BLUitils.getRegURL) || string.IsNullOrWhiteSpace(lgno) || string.IsNullOrWhiteSpace(lgnoPwd))
                {
                    rlt.message = "注册授权验证信息没有填写，请于服务处填写信息";
                    return rlt;
                }

                string mcr = "";

                mcr = mcr = EncryptUtil.Md5String(string.Format("{0}{1}{0}", loginGuid, lgno));

                Log.WriteDebug("loginGuid:" + loginGuid);
                Log.WriteDebug("lno:" + lgno);
                Log.WriteDebug("encrypt:" + mcr);

                string requestUrl = string.Format("{0}/Register/RegisterNoDogXML.aspx?Action=GetNoDogType&lno={1}&lnopw={2}&lg={3}&oid={4}&encrypt={5}&ip={6}&tp={7}", BLUitils.getRegURL, lgno, lgnoPwd, loginGuid, param.sUserId, mcr, param.lgIp,"2");

                ExeResult queryResult = BLUitils.GetHtmlVontentByUrl(requestUrl, 10000);
                // The whole ExeResult object is concatenated into the debug log, so the logged
                // text depends on that type's ToString.
                Log.WriteDebug("request_ret:"+queryResult);
                if (!queryResult.status)
                {
                    rlt.message = queryResult.message;
                    return rlt;
                }


                string callResult = queryResult.message.Trim();
                if (string.IsNullOrWhiteSpace(callResult))
                {
                    rlt.message = "注册信息 验证失败！";
                    return rlt;
                }
                if (callResult.Length <= 2)
                {
                    Log.WriteLog(this.GetType(), "注册信息 验证失败！！" + callResult);
                    rlt.message = "注册信息 验证失败！！";
                    return rlt;
                }
                if (callResult.Substring(0, 2) == "0:")
                {
                    if (callResult == "0:【注册信息服务器验证失败】软件已过期!!")
                        rlt.message = "【注册信息服务器验证失败】注册账号【" + lgno + "】软件已过期!!";
                    else
                        rlt.message = callResult;
                    return rlt;
                }
                if (callResult.Substring(0, 2) != "1:")
                {
                    rlt.message = callResult;
                    return rlt;
                }
                callResult = callResult.Substring(2);
                string[] rreResult = callResult.Split('^');
                if (rreResult == null || rreResult.Length < 5)
                {
                    Log.WriteLog(this.GetType(), "注册信息 验证失败！！！" + callResult);
                    rlt.message = "注册信息 验证失败！！！";
                    return rlt;
                }



                rlt.maxOnline = UtilityHandler.ToInt(rreResult[1], 0).Value;
                // Field 2 is taken as a date-time; Convert.ToDateTime reduces a value it can parse
                // to its date part in yyyy-MM-dd form, and an unparseable value leaves time empty
                // rather than failing the check.
                rlt.time = rreResult[2];
                try
                {
                    rlt.time = Convert.ToDateTime(rlt.time).ToString("yyyy-MM-dd");
                }
                catch(Exception)
                {
                    rlt.time = "";
                }

                string vmcr = UtilityHandler.GetEmpty(rreResult[4], "");
                // Checked the same way as in AuthorizationCheck: field 4 must equal MD5(guid +
                // request hash + guid), and the maxOnline and time fields filled above stay on a
                // failed result.
                if (vmcr != EncryptUtil.Md5String(string.Format("{0}{1}{0}", loginGuid, mcr)))
                {
                    rlt.message = "注册信息验证失败，校验码错误！";
                    return rlt;
                }

                rlt.message = "注册信息验证成功！";
                #endregion

            }
            catch (SqlException ex)
            {
                Log.WriteLog(this.GetType(), ex);
                rlt.message = "请求验证失败，异常信息，" + ex.Message;
                return rlt;
            }
            catch (System.Net.WebException ex)
            {
                Log.WriteLog(this.GetType(), ex);
                rlt.message = "请求验证失败，网络出现异常，异常信息，" + ex.Message;
                return rlt;
            }
            catch (Exception ex)
            {
                rlt.message = "注册信息验证过程中发生异常：" + ex.Message;
                Log.WriteLog(this.GetType(), ex);
                return rlt;
            }
            rlt.status = true;
            return rlt;
        }

        /// <summary>
        ///  - 查询无狗授权应用
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result QueryAuthorization(QueryAuthorizationParam param)
        {
            // Lists the registered online users through the QueryNoDog action, which sends no
            // operator id or IP. Failures carry sErrCode: onlyIDError when configuration is
            // missing, EncryptError for every reply or exception failure. On success oResult holds
            // a JSON list or, when nobody is online, stays unset.
            Result rlt = new Result();
            rlt.errMsg = "验证失败！";
            rlt.bResult = false;


            try
            {
                #region 参数检查
                Server server = BLUitils.GetServerCfg();
                string loginGuid = param.sGuid;

                string lgno = EncryptUtil.Decrypt(server.softId);
                string lgnoPwd = EncryptUtil.Decrypt(server.lgPwd);

                if (string.IsNullOrWhiteSpace(BLUitils.getRegURL) || string.IsNullOrWhiteSpace(lgno) || string.IsNullOrWhiteSpace(lgnoPwd))
                {
                    // Missing registration settings are the one failure here that uses onlyIDError
                    // instead of EncryptError.
                    errorEr = ErrorCode.onlyIDError;
                    rlt.sErrCode = ((int)errorEr).ToString();
                    rlt.errMsg = "注册授权验证信息没有填写，请于服务处填写信息";
                    return rlt;
                }

                string mcr = "";

                mcr = mcr = EncryptUtil.Md5String(string.Format("{0}{1}{0}", loginGuid, lgno));

                Log.WriteDebug("loginGuid:" + loginGuid);
                Log.WriteDebug("lno:" + lgno);
                Log.WriteDebug("encrypt:" + mcr);

                string requestUrl = string.Format("{0}/Register/RegisterNoDogXML.aspx?Action=QueryNoDog&lno={1}&lnopw={2}&lg={3}&encrypt={4}", BLUitils.getRegURL, lgno, lgnoPwd, loginGuid, mcr);

                ExeResult queryResult = BLUitils.GetHtmlVontentByUrl(requestUrl, 10000);
                Log.WriteDebug("request_ret:" + queryResult);
                if (!queryResult.status)
                {
					errorEr = ErrorCode.EncryptError;
					rlt.sErrCode = ((int)errorEr).ToString();
                    rlt.errMsg = queryResult.message;
                    return rlt;
                }

                string callResult = queryResult.message.Trim();
                if (string.IsNullOrWhiteSpace(callResult))
                {
                    errorEr = ErrorCode.EncryptError;
                    rlt.sErrCode = ((int)errorEr).ToString();
                    rlt.errMsg = "注册信息 验证失败！";
                    return rlt;
                }
                if (callResult.Length <= 2)
                {
                    errorEr = ErrorCode.EncryptError;
                    rlt.sErrCode = ((int)errorEr).ToString();
                    Log.WriteLog(this.GetType(), "注册信息 验证失败！！" + callResult);
                    rlt.errMsg = "注册信息 验证失败！！";
                    return rlt;
                }
                if (callResult.Substring(0, 2) == "0:")
                {
                    // Unlike the two check methods, the expired-software text is matched with
                    // Contains, so extra text after it still triggers the rewritten message naming
                    // the account number.
                    if (callResult.Contains("0:【注册信息服务器验证失败】软件已过期"))
                        rlt.errMsg = "【注册信息服务器验证失败】注册账号【" + lgno + "】软件已过期!!";
                    else
                        rlt.errMsg = callResult;
					errorEr = ErrorCode.EncryptError;
					rlt.sErrCode = ((int)errorEr).ToString();
                    return rlt;
                }
                if (callResult.Substring(0, 2) != "1:")
                {
					errorEr = ErrorCode.EncryptError;
					rlt.sErrCode = ((int)errorEr).ToString();
                    rlt.errMsg = callResult;
                    return rlt;
                }
                callResult = callResult.Substring(2);
                // Split always returns an array, and no field count is required, so a reply with
                // fewer fields than an index read below raises an exception that the last catch
                // turns into an EncryptError failure.
                string[] rreResult = callResult.Split('^');
                if (rreResult == null)
                {
					errorEr = ErrorCode.EncryptError;
					rlt.sErrCode = ((int)errorEr).ToString();
                    Log.WriteLog(this.GetType(), "注册信息 验证失败！！！" + callResult);
                    rlt.errMsg = "注册信息 验证失败！！！";
                    return rlt;
                }


                             

                // Here field 1 must equal the request hash itself, not the second-level hash the
                // check methods compare.
                string vmcr = UtilityHandler.GetEmpty(rreResult[1], "");
                if (vmcr != mcr)
                {
					errorEr = ErrorCode.EncryptError;
					rlt.sErrCode = ((int)errorEr).ToString();
                    rlt.errMsg = "注册信息验证失败，校验码错误！";
                    return rlt;
                }

                rlt.errMsg = "注册信息验证成功！";
               
				
				// The search covers the whole reply after "1:", so "无在线用户" in any field ends the
				// call as a success with that message and no list.
				if (callResult.Contains("无在线用户"))
				{
					rlt.errMsg = "无在线用户";
					rlt.bResult = true;
					return rlt;
				}
                
				// Field 2 is a JSON array of sys_t_online. Each entry is copied into
				// sys_t_onlineResult keeping only login_no, loginguid and oper_id, and the new
				// list is serialized back into oResult as a JSON string.
				string jsonList = rreResult[2];

                List<sys_t_online> oList = JsonHelp.ToObject<List<sys_t_online>>(jsonList);
                List<sys_t_onlineResult> list = new List<sys_t_onlineResult>();

                foreach (var onlineInfo in oList)
                {
                    sys_t_onlineResult ss = new sys_t_onlineResult
                    {

                        login_no = onlineInfo.login_no,
                        loginguid = onlineInfo.loginguid,
                        oper_id = onlineInfo.oper_id

                    };
                    list.Add(ss);
                }
                rlt.oResult = JsonHelp.ToString<List<sys_t_onlineResult>>(list);
				rlt.bResult = true;
                #endregion

            }
            catch (SqlException ex)
            {
				errorEr = ErrorCode.EncryptError;
				rlt.sErrCode = ((int)errorEr).ToString();
                Log.WriteLog(this.GetType(), ex);
                rlt.errMsg = "请求验证失败，异常信息，" + ex.Message;
                return rlt;
            }
            catch (System.Net.WebException ex)
            {
				errorEr = ErrorCode.EncryptError;
				rlt.sErrCode = ((int)errorEr).ToString();
                Log.WriteLog(this.GetType(), ex);
                rlt.errMsg = "请求验证失败，网络出现异常，异常信息，" + ex.Message;
                return rlt;
            }
            catch (Exception ex)
            {
				errorEr = ErrorCode.EncryptError;
				rlt.sErrCode = ((int)errorEr).ToString();
                rlt.errMsg = "注册信息验证过程中发生异常：" + ex.Message;
                Log.WriteLog(this.GetType(), ex);
                return rlt;
            }
            // Reached only when the try block completes, and sets the same true value the success
            // branch already set.
            rlt.bResult = true;
            return rlt;
        }


        /// <summary>
        ///  - 执行无狗授权应用
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result ExecAuthorization(QueryAuthorizationParam param)
        {
            // Asks the registration server to grant a license through the ExecNoDog action and
            // returns the server's user value in oResult. Error codes follow QueryAuthorization,
            // with one exception: the maximum-online-users reply counts as success.
            Result rlt = new Result();
            rlt.errMsg = "验证失败！";
            rlt.bResult = false;


            try
            {
                #region 参数检查
                Server server = BLUitils.GetServerCfg();
                string loginGuid = param.sGuid;

                string lgno = EncryptUtil.Decrypt(server.softId);
                string lgnoPwd = EncryptUtil.Decrypt(server.lgPwd);

                if (string.IsNullOrWhiteSpace(BLUitils.getRegURL) || string.IsNullOrWhiteSpace(lgno) || string.IsNullOrWhiteSpace(lgnoPwd))
                {
                    errorEr = ErrorCode.onlyIDError;
                    rlt.sErrCode = ((int)errorEr).ToString();
                    rlt.errMsg = "注册授权验证信息没有填写，请于服务处填写信息";
                    return rlt;
                }

                string mcr = "";

                // Same request hash as the other calls, MD5 of guid + account number + guid, sent
                // as encrypt and compared with the reply's field 2.
                mcr = mcr = EncryptUtil.Md5String(string.Format("{0}{1}{0}", loginGuid, lgno));

                Log.WriteDebug("loginGuid:" + loginGuid);
                Log.WriteDebug("lno:" + lgno);
                Log.WriteDebug("encrypt:" + mcr);

                string requestUrl = string.Format("{0}/Register/RegisterNoDogXML.aspx?Action=ExecNoDog&lno={1}&lnopw={2}&lg={3}&encrypt={4}", BLUitils.getRegURL, lgno, lgnoPwd, loginGuid, mcr);

                ExeResult queryResult = BLUitils.GetHtmlVontentByUrl(requestUrl, 10000);
                if (!queryResult.status)
                {
					errorEr = ErrorCode.EncryptError;
					rlt.sErrCode = ((int)errorEr).ToString();
                    rlt.errMsg = queryResult.message;
                    return rlt;
                }

                string callResult = queryResult.message.Trim();
                if (string.IsNullOrWhiteSpace(callResult))
                {
					errorEr = ErrorCode.EncryptError;
					rlt.sErrCode = ((int)errorEr).ToString();
                    rlt.errMsg = "注册信息 验证失败！";
                    return rlt;
                }
                if (callResult.Length <= 2)
                {
					errorEr = ErrorCode.EncryptError;
					rlt.sErrCode = ((int)errorEr).ToString();
                    Log.WriteLog(this.GetType(), "注册信息 验证失败！！" + callResult);
                    rlt.errMsg = "注册信息 验证失败！！";
                    return rlt;
                }
                if (callResult.Substring(0, 2) == "0:")
                {
                    // Expired software gets the rewritten message naming the account number; the
                    // other "0:" replies fall through to EncryptError unless they are the limit
                    // case below.
                    if (callResult.Contains("0:【注册信息服务器验证失败】软件已过期"))
                        rlt.errMsg = "【注册信息服务器验证失败】注册账号【" + lgno + "】软件已过期!!";
                    else
                    {
                        //检查是否达到最大在线用户数，若达到则忽略该信息
                        if (callResult.Contains("【注册信息服务器】对不起，目前已达到最大在线用户数"))
                        {
                            // A "maximum online users reached" reply is returned as a success with
                            // oResult 0 and sErrCode OfflineMax, so callers must check sErrCode as
                            // well as bResult.
                            rlt.oResult = 0;
                            rlt.errMsg = callResult;
                            errorEr = ErrorCode.OfflineMax;
                            rlt.sErrCode = ((int)errorEr).ToString();
                            rlt.bResult = true;
                            return rlt;
                        }else
                            rlt.errMsg = callResult;
                    }
                    errorEr = ErrorCode.EncryptError;
					rlt.sErrCode = ((int)errorEr).ToString();
                    return rlt;
                }
                if (callResult.Substring(0, 2) != "1:")
                {
					errorEr = ErrorCode.EncryptError;
					rlt.sErrCode = ((int)errorEr).ToString();
                    rlt.errMsg = callResult;
                    return rlt;
                }
                callResult = callResult.Substring(2);
                string[] rreResult = callResult.Split('^');
                if (rreResult == null)
                {
                    Log.WriteLog(this.GetType(), "注册信息 验证失败！！！" + callResult);
                    rlt.errMsg = "注册信息 验证失败！！！";
					errorEr = ErrorCode.EncryptError;
					rlt.sErrCode = ((int)errorEr).ToString();
                    return rlt;
                }



                // The reply layout here is message ^ users ^ hash: field 2 must equal the request
                // hash, and fewer than three fields end in the general catch.
                string vmcr = UtilityHandler.GetEmpty(rreResult[2], "");
                if (vmcr != mcr)
                {
                    rlt.errMsg = "注册信息验证失败，校验码错误！";
					errorEr = ErrorCode.EncryptError;
					rlt.sErrCode = ((int)errorEr).ToString();
                    return rlt;
                }

                rlt.errMsg = "注册信息验证成功！";
                string users = rreResult[1];

				rlt.oResult = users;
                // Field 0 replaces the success message set just above, so a successful caller sees
                // the server's own text in errMsg and the users value in oResult.
                rlt.errMsg = rreResult[0];
				rlt.bResult = true;
                #endregion

            }
            catch (SqlException ex)
            {
				errorEr = ErrorCode.EncryptError;
				rlt.sErrCode = ((int)errorEr).ToString();
                Log.WriteLog(this.GetType(), ex);
                rlt.errMsg = "请求验证失败，异常信息，" + ex.Message;
                return rlt;
            }
            catch (System.Net.WebException ex)
            {
				errorEr = ErrorCode.EncryptError;
				rlt.sErrCode = ((int)errorEr).ToString();
                Log.WriteLog(this.GetType(), ex);
                rlt.errMsg = "请求验证失败，网络出现异常，异常信息，" + ex.Message;
                return rlt;
            }
            catch (Exception ex)
            {
				errorEr = ErrorCode.EncryptError;
				rlt.sErrCode = ((int)errorEr).ToString();
                rlt.errMsg = "注册信息验证过程中发生异常：" + ex.Message;
                Log.WriteLog(this.GetType(), ex);
                return rlt;
            }
            rlt.bResult = true;
            return rlt;
        }

        /// <summary>
        ///  - 释放无狗授权应用
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result DelAuthorization(DelAuthorizationParam param)
        {
            // Releases a license through the DelNoDog action for param.operId. The reply has no
            // checksum here: after the "1:" prefix check, field 1 becomes errMsg and the call
            // reports success. Errors use the same codes as QueryAuthorization.
            Result rlt = new Result();
            rlt.errMsg = "验证失败！";
            rlt.bResult = false;


            try
            {
                #region 参数检查
                Server server = BLUitils.GetServerCfg();
                string loginGuid = param.sGuid;

                string lgno = EncryptUtil.Decrypt(server.softId);
                string lgnoPwd = EncryptUtil.Decrypt(server.lgPwd);

                if (string.IsNullOrWhiteSpace(BLUitils.getRegURL) || string.IsNullOrWhiteSpace(lgno) || string.IsNullOrWhiteSpace(lgnoPwd))
                {
                    errorEr = ErrorCode.onlyIDError;
                    rlt.sErrCode = ((int)errorEr).ToString();
                    rlt.errMsg = "注册授权验证信息没有填写，请于服务处填写信息";
                    return rlt;
                }

                string mcr = "";

                mcr = mcr = EncryptUtil.Md5String(string.Format("{0}{1}{0}", loginGuid, lgno));

                Log.WriteDebug("loginGuid:" + loginGuid);
                Log.WriteDebug("lno:" + lgno);
                Log.WriteDebug("encrypt:" + mcr);

                // The guid, the operator id and the request hash identify which grant the server
                // should release; the client IP is not sent.
                string requestUrl = string.Format("{0}/Register/RegisterNoDogXML.aspx?Action=DelNoDog&lno={1}&lnopw={2}&lg={3}&oid={4}&encrypt={5}", BLUitils.getRegURL, lgno, lgnoPwd, loginGuid, param.operId, mcr);

                ExeResult queryResult = BLUitils.GetHtmlVontentByUrl(requestUrl, 10000);
                if (!queryResult.status)
                {
					errorEr = ErrorCode.EncryptError;
					rlt.sErrCode = ((int)errorEr).ToString();
                    rlt.errMsg = queryResult.message;
                    return rlt;
                }

                string callResult = queryResult.message.Trim();
                if (string.IsNullOrWhiteSpace(callResult))
                {
					errorEr = ErrorCode.EncryptError;
					rlt.sErrCode = ((int)errorEr).ToString();
                    rlt.errMsg = "注册信息 验证失败！";
                    return rlt;
                }
                if (callResult.Length <= 2)
                {
					errorEr = ErrorCode.EncryptError;
					rlt.sErrCode = ((int)errorEr).ToString();
                    Log.WriteLog(this.GetType(), "注册信息 验证失败！！" + callResult);
                    rlt.errMsg = "注册信息 验证失败！！";
                    return rlt;
                }
                if (callResult.Substring(0, 2) == "0:")
                {
                    if (callResult.Contains("0:【注册信息服务器验证失败】软件已过期"))
                        rlt.errMsg = "【注册信息服务器验证失败】注册账号【" + lgno + "】软件已过期!!";
                    else
                        rlt.errMsg = callResult;
					errorEr = ErrorCode.EncryptError;
					rlt.sErrCode = ((int)errorEr).ToString();
                    return rlt;
                }
                if (callResult.Substring(0, 2) != "1:")
                {
                    rlt.errMsg = callResult;
					errorEr = ErrorCode.EncryptError;
					rlt.sErrCode = ((int)errorEr).ToString();
                    return rlt;
                }
                callResult = callResult.Substring(2);
                string[] rreResult = callResult.Split('^');
                if (rreResult == null)
                {
                    Log.WriteLog(this.GetType(), "注册信息 验证失败！！！" + callResult);
                    rlt.errMsg = "注册信息 验证失败！！！";
					errorEr = ErrorCode.EncryptError;
					rlt.sErrCode = ((int)errorEr).ToString();
                    return rlt;

                }


                // A reply with no '^' has no field 1, so this read throws and the general catch
                // turns the call into an EncryptError failure.
                string  vmcr = rreResult[1];
             
                rlt.errMsg = vmcr;
                rlt.bResult = true;
                #endregion

            }
            catch (SqlException ex)
            {
				errorEr = ErrorCode.EncryptError;
				rlt.sErrCode = ((int)errorEr).ToString();
                Log.WriteLog(this.GetType(), ex);
                rlt.errMsg = "请求验证失败，异常信息，" + ex.Message;
                return rlt;
            }
            catch (System.Net.WebException ex)
            {
				errorEr = ErrorCode.EncryptError;
				rlt.sErrCode = ((int)errorEr).ToString();
                Log.WriteLog(this.GetType(), ex);
                rlt.errMsg = "请求验证失败，网络出现异常，异常信息，" + ex.Message;
                return rlt;
            }
            catch (Exception ex)
            {
				errorEr = ErrorCode.EncryptError;
				rlt.sErrCode = ((int)errorEr).ToString();
                rlt.errMsg = "注册信息验证过程中发生异常：" + ex.Message;
                Log.WriteLog(this.GetType(), ex);
                return rlt;
            }
            rlt.bResult = true;
            return rlt;
        }

        /// <summary>
        /// 获取市场收银员信息
        /// </summary>
        /// <returns></returns>
        public override Result GetOperInfoList(GetOperInfoParam param)
        {
            // Requires softid -7, then returns the operator list as JSON in oResult. No rows is
            // still a success, with errMsg "无数据" and no oResult. There is no try/catch, so
            // database exceptions reach the caller.
            Result rlt = new Result();
            rlt.bResult = false;
            if (param == null || param.softid != -7)
            {
                rlt.errMsg = "企业ID为空或不合法，请上传企业ID!";
				 return rlt;
            }
            StringBuilder strSql = new StringBuilder();
            // The base table is yd_sa_t_operator_i. Name and status come from bi_t_people_info,
            // and only_id and grant_string from yd_sa_t_oper_grant by oper_type; both are left
            // joins, so operators with no match there still appear.
            strSql.Append("select a.oper_id,b.oper_name,a.oper_type,b.oper_status,c.only_id,c.grant_string from yd_sa_t_operator_i a left join bi_t_people_info b on a.oper_id=b.oper_id ");
            strSql.Append(" left join yd_sa_t_oper_grant c on a.oper_type=c.oper_type");
            strSql.Append(" where 1=1  ");
            // Each filter is added only when its value is non-blank; both are spliced in after
            // SqlSafe, so with no filters every row of yd_sa_t_operator_i is returned.
            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                strSql.AppendFormat("  and a.oper_id='{0}' ", SqlSafe(param.oper_id));
            }
            if (!string.IsNullOrWhiteSpace(param.oper_type))
            {
                strSql.AppendFormat("  and a.oper_type='{0}' ", SqlSafe(param.oper_type));
            }


            Log.WriteDebug("获取操前台作员信息集合strSql:"+strSql.ToString());

            var ds = DbHelperSQL.QueryTable(strSql.ToString());
            if (ds == null || ds.Rows == null || ds.Rows.Count <= 0)
            {
                rlt.errMsg = "无数据";
                rlt.bResult = true;
                return rlt;
            }
            rlt.oResult = JsonHelp.ToString<List<yd_sa_t_operator_i>>(DataRowToOperModel(ds));
            rlt.bResult = true;
            return rlt;

        }

        /// <summary>
        /// Maps each row to a yd_sa_t_operator_i with softid fixed at -7; the table must contain
        /// all six columns read below, and an empty table yields an empty list.
        /// </summary>
        public  List<yd_sa_t_operator_i> DataRowToOperModel(DataTable dts)
        {
            List<yd_sa_t_operator_i> lst = new List<yd_sa_t_operator_i>();
            yd_sa_t_operator_i model = null;
            foreach (DataRow dr in dts.Rows)
            {
                model = new yd_sa_t_operator_i();
                model.softid = -7;
                model.oper_id = UtilityHandler.ToStringEx(dr["oper_id"]);
                model.oper_type = UtilityHandler.ToStringEx(dr["oper_type"]);
                model.oper_name = UtilityHandler.ToStringEx(dr["oper_name"]);
                model.only_id = UtilityHandler.ToStringEx(dr["only_id"]);
                model.grant_string = UtilityHandler.ToStringEx(dr["grant_string"]);
                model.oper_status = UtilityHandler.ToStringEx(dr["oper_status"]);
                lst.Add(model);
            }
            return lst;
        }

        /// <summary>
        /// 上传前台操作员信息
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result InsertOperator(YdOperatorParam param)
        {
            // Registers operators sent by the client: ids not yet in yd_sa_t_operator_i are
            // inserted, existing ones are left unchanged. Every new row gets oper_type "0",
            // whatever the client sent. All inserts run together in one ExecuteSqlTranByUp call.
            Result rlt = new Result();
            rlt.bResult = false;
            List<CommandInfo> cList = new List<CommandInfo>();
            SqlParameter[] parameters = null;
            if (param.softid != -7)
            {
                rlt.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return rlt;
            }
            foreach (var p in param.operatorList)
            {
                // The existence test runs per id before any insert is executed, so an id repeated
                // within operatorList is queued more than once.
                if (DbHelperSQL.GetCount("yd_sa_t_operator_i", string.Format(" oper_id='{0}' ", SqlSafe(p.oper_id))) <= 0)
                {
                    StringBuilder sb1 = new StringBuilder();
                    sb1.Append("INSERT INTO yd_sa_t_operator_i ( oper_id,oper_type");
                    sb1.Append(")VALUES(@oper_id,@oper_type)");

                    parameters = new SqlParameter[]{
                           new SqlParameter("@oper_id",SqlDbType.VarChar,4),
                            new SqlParameter("@oper_type",SqlDbType.VarChar,4)  
                    };
                    parameters[0].Value = p.oper_id;
                    // New operators always start with oper_type "0", the same value DeleteOper
                    // writes, so a removed operator and a newly added one look the same.
                    parameters[1].Value = "0";

                    cList.Add(new CommandInfo(sb1.ToString(), parameters));

                    Log.WriteDebug(this.GetType(), "新增操作员的默认权限组别类型 SQL语句：" + sb1.ToString());
                }
            }
            if (cList != null && cList.Count > 0)
            {
                // A result above zero counts as success; anything else reports "上传失败" with bResult
                // false.
                if (UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(cList)) > 0)
                {
                    rlt.errMsg = "上传成功！";
					rlt.bResult = true;
                }
                else
                {
                    rlt.errMsg = "上传失败！";
                }
            }
            else
            {
                // Nothing new to insert is still a success, marked with the NoNewData code and no
                // message.
                rlt.bResult = true;
                errorEr = ErrorCode.NoNewData;
                rlt.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
            }
            return rlt;
        }

        /// <summary>
        /// 删除前台操作员信息
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result DeleteOper(GetOperInfoParam param)
        {
            // Does not delete the row: an existing operator has its oper_type reset to '0'. An
            // unknown id is a success with no message, and an existing row reports success only if
            // the update changed at least one row.
            Result rlt = new Result();
            rlt.bResult = false;
            if (param == null || param.softid != -7)
            {
                rlt.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return rlt;
            }
            if (DbHelperSQL.GetCount("yd_sa_t_operator_i", string.Format(" oper_id='{0}' ", SqlSafe(param.oper_id))) > 0)
            {
                StringBuilder sb1 = new StringBuilder();

                sb1 = new StringBuilder();
                sb1.Append("update yd_sa_t_operator_i set ");
                sb1.Append(" oper_type='0' ");
                sb1.AppendFormat(" where oper_id='{0}' ", SqlSafe(param.oper_id));
                Log.WriteDebug(this.GetType(), "修改操作员的权限组别类型 SQL语句：" + sb1.ToString());
                bool bResult = DbHelperSQL.ExecuteSql(sb1.ToString()) > 0 ? true : false;

                if (bResult)
                {
                    rlt.errMsg = "删除成功";
                }
                else
                {
                    rlt.errMsg = "删除失败";
                }
                rlt.bResult = bResult;
            }
            else
            {
                rlt.bResult = true;
            }
            return rlt;


        }


        /// <summary>
        /// 获取机构列表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectBranchList(RParam param)
        {
            Result rlt = new Result();
            // Invalid softid returns early with bResult left at its default; every path past this
            // check sets bResult true.
            if (param == null || param.softid != -7)
            {
                rlt.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return rlt;
            }

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select branch_name,branch_no from bi_t_branch_info  where  ");
            // Only branches with display_flag '1' and a two-character branch_no are listed.
            strSql.Append(" display_flag='1' and len(branch_no)=2  ");


            var dt = DbHelperSQL.QueryTable(strSql.ToString());
            List<sys_t_branch_info> list = JsonHelp.DataTableChangeList<sys_t_branch_info>(dt);
            if (list != null && list.Count > 0)
                rlt.oResult = JsonHelp.ToString<List<sys_t_branch_info>>(list);
            else
            {
                // An empty list is still a success, marked with the NoNewData code and no oResult.
                errorEr = ErrorCode.NoNewData;
                rlt.sErrCode = ((int)errorEr).ToString();
            }
            rlt.bResult = true;
            return rlt;
        }


        /// <summary>
        /// APP 检查连接服务处到注册服务器是否连接成功
        /// </summary>
        /// <returns></returns> 
        public override Result GetDongle()
        {
            // Returns the service-site check result as it is, adding the site string as oResult on
            // success; a failure is logged with the same text the login path uses and then
            // returned.
            string serviceSite = string.Empty;

            Result rr = new BizAndroidCashierLogin().CheckServiceSiteReturn(out serviceSite);
            if (rr.bResult == true)
            {
                rr.oResult = serviceSite;
            }
            else
            {
                Log.WriteLog(this.GetType(), "登录成功,查询加密狗信息有提示：" + rr.errMsg);
            }
            return rr;
        }


        /// <summary>
        /// 获取加密字符串
        /// </summary>
        /// <param name="id"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public override Result CardAddlenReal(string id, string type)
        {
            Result rlt = new Result();

            int typeValue;
            // The type becomes an integer literal when it parses, otherwise the SQL NULL keyword.
            // Example: id "a'b" with type "3" runs fn_card_addlen_real('a''b',3), and type "x"
            // passes NULL instead.
            string typeText = int.TryParse(type, out typeValue) ? typeValue.ToString() : "NULL";
            string sql = "select [dbo].fn_card_addlen_real('" + SqlSafe(id) + "'," + typeText + ")";

            Log.WriteLog(this.GetType(), "获取加密解密key：" + sql);

            // The function's scalar result is returned as a string in oResult; bResult is true
            // whenever the query does not throw.
            rlt.oResult = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(sql));
            rlt.bResult = true;

            return rlt;
        }

        /// <summary>
        /// 验证企业授权信息
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result ExecLicenseInfo(ExecLicenseParam param)
        {
            // The default failure carries code 2006 and the message "验证许可证信息失败", but on the
            // successful path that object is replaced, so callers see whatever the service-site
            // check or GetDosInfo returned.
            Result rlt = new Result();
            rlt.bResult = false;
            rlt.errMsg = "验证许可证信息失败";
            rlt.sErrCode = UtilityHandler.ToStringEx(2006);

            if (param == null || param.softid != -7)
            {
                rlt.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return rlt;
            }
            try
            {
                #region ----
                string serviceSite = string.Empty;
                // The service-site check runs first; its site value and param.comp_name are passed
                // to BLLicenseInfo.GetDosInfo, whose result becomes the return value. A failed
                // site check is returned as it is.
                rlt = new BizAndroidCashierLogin().CheckServiceSiteReturn(out serviceSite);
                if (rlt.bResult == true)
                {
                    rlt = new BLLicenseInfo().GetDosInfo( serviceSite , param.comp_name);

                }
                else
                {
                    Log.WriteLog(this.GetType(), "验证许可证文件信息提示：" + rlt.errMsg);
                    return rlt;
                }
                #endregion
            }
            catch (Exception ex)
            {
                // The log records the request and the result as they were when the exception was
                // thrown; the returned result then gets bResult false, code 4004 and the exception
                // message.
                Log.WriteLog(this.GetType(), "验证许可证文件信息 异常 ,传输： " + JsonHelp.ToString<ExecLicenseParam>(param) + " , 返回：" + JsonHelp.ToString<Result>(rlt));
                rlt.bResult = false;
                rlt.sErrCode = UtilityHandler.ToStringEx(4004);
                rlt.errMsg = ex.Message;
                return rlt;
            }
            return rlt;
        }

        /// <summary>
        /// 执行操作员登录日志
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result ExecOperatorLog(QianTaiLoginParam param)
        {
            // Checks iSoftid is -7, then delegates to DataOperationBL.ExecOperatorLog with the app
            // version type, company code and jh. Logging here is under the BLUserInfo type instead
            // of this class. The general catch sets only errMsg, leaving bResult as the current
            // result had it.
            Result rlt = new Result();
            try
            {
                if (param == null || param.iSoftid != -7)
                {
                    rlt.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return rlt;
                }
                rlt = new DataOperationBL().ExecOperatorLog(param.app_ver_type, param.comp_code, param.jh);

            }
            catch (SqlException ex)
            {
                rlt.bResult = false;
                Log.WriteLog(typeof(BLUserInfo), ex);
                rlt.errMsg = "数据库信息验证错误，请检查数据库IP，端口，用户、密码是否设置正确,服务端是否升级";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLUserInfo), ex);
                rlt.errMsg = "数据错误";
            }
            return rlt;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlSafe(string value)
        {
            // Doubles each single quote so the value cannot end the surrounding quoted literal:
            // "O'Neil" becomes "O''Neil". Null stays null, and string.Format renders it as empty,
            // giving a test such as oper_id=''.
            return value == null ? null : value.Replace("'", "''");
        }

    }
}
