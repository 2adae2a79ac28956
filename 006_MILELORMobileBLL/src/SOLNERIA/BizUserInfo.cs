/*
 * Handles operator login, licence checks against a remote registration server, and upkeep of
 * operator and branch data for a mobile service, using SQL Server tables through DbHelperSQL.
 * SerHostLogin checks an operator step by step against sa_t_operator_i and bi_t_branch_info,
 * builds a LoginUserResult, writes an operator log and adds the regpos3 value that GetDongleInfo
 * reads from sys_t_system. The four registration methods share one flow: read the server config,
 * decrypt its credentials, build an MD5 token from the guid and lno, send a GET request, then
 * parse a reply that starts with "0:" or "1:" and carries fields split by '^'. The other methods
 * list, insert or retype rows of yd_sa_t_operator_i, list branches, call a SQL scalar function, or
 * pass the work to DataOperationBL and BLLicenseInfo. Most methods report failure inside the
 * returned object, while GeOperInfo logs and rethrows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Net;
using System.Text;
using MILELOR.DBUtility;
using MILELOR.Mobile.Model;
using MILELOR.Utility;

namespace MILELOR.Mobile.BLL.SOLNERIA
{
    /// <summary>
    /// Methods marked override fill in members of IUserInfo. Several of them accept a request only
    /// when its softid equals a fixed value (-31, or -8 in ExecLicenseInfo).
    /// </summary>
    public class BizUserInfo : IUserInfo
    {
        /// <summary>
        /// Each registration method assigns the chosen ErrorCode here and then copies its int
        /// value, as a string, into sErrCode. Nothing else reads it.
        /// </summary>
        ErrorCode errorEr;

        /// <summary>
        /// 实现interface
        /// </summary>
        public override LoginUserResult SerHostLogin(LoginUserParam param)
        {
            // Every early exit below returns a fresh failure object with tradeVer "1". This object
            // is returned only after all checks pass or an exception is caught.
            LoginUserResult result = new LoginUserResult();
            try
            {

                // The first gate is an operator of type 3000 or 1000 with any status. A count of
                // zero, or a missing user id (sent as an empty string), stops the login before any
                // row is read.
                if (UtilityHandler.ToIntEx(DbHelperSQL.GetSingle("select  COUNT(*) from sa_t_operator_i where oper_id=@operId and oper_type in('3000','1000') ", new SqlParameter[] { new SqlParameter("@operId", param.sUserId ?? string.Empty) })) <= 0)
                {
                    MILELOR.Utility.Log.WriteDebug(typeof(BizUserInfo), "1 不是前台操作员");
                    return new LoginUserResult() { bResult = false, tradeVer = "1", errMsg = "不是前台操作员！" };
                }

                StringBuilder builder = new StringBuilder();
                // A left join keeps the operator row even when its branch_no has no match in
                // bi_t_branch_info. Only rows with oper_status '1' are returned, so a user who
                // passed the count above but gets no row here is an inactive operator.
                builder.Append("select a.oper_id,a.oper_name,a.oper_type,a.oper_status,a.oper_pw,a.branch_no,b.branch_name from sa_t_operator_i a left join bi_t_branch_info b on a.branch_no=b.branch_no where ");
                builder.Append(" a.oper_id=@operId and a.oper_type in('1000','3000')  and a.oper_status='1'  ");
                // The id is bound as varchar of size 4, the same declared size InsertOperator uses
                // for oper_id.
                SqlParameter[] pars = new SqlParameter[]{ 
                                                        new SqlParameter("@operId",SqlDbType.VarChar,4)
                                                      };
                pars[0].Value = param.sUserId;

                DataTable dt_user = DbHelperSQL.QueryTable(builder.ToString(), pars);
                if (dt_user == null || dt_user.Rows == null || dt_user.Rows.Count <= 0)
                {
                    MILELOR.Utility.Log.WriteDebug(typeof(BizUserInfo), "该操作员已停用");
                    return new LoginUserResult() { bResult = false, tradeVer = "1", errMsg = "该操作员已停用！" };
                }
                // A branch_no of "*" marks an operator who is not bound to one branch, so the
                // caller must name a branch. A blank sBranch_no is rejected here.
                if (UtilityHandler.ToStringEx(dt_user.Rows[0]["branch_no"]) == "*")
                {
                    if (string.IsNullOrWhiteSpace(param.sBranch_no))
                    {
                        MILELOR.Utility.Log.WriteDebug(typeof(BizUserInfo), "机构错误:" + UtilityHandler.ToStringEx(dt_user.Rows[0]["branch_no"]) + ";"+param.sBranch_no);
                        return new LoginUserResult() { bResult = false, tradeVer = "1", errMsg = "请输入机构编码！" };
                    }
                }
                //判断机构是否存在
                if (UtilityHandler.ToStringEx(dt_user.Rows[0]["branch_no"]) != "*" && UtilityHandler.ToStringEx(dt_user.Rows[0]["branch_no"]) != param.sBranch_no)
                {
                    MILELOR.Utility.Log.WriteDebug(typeof(BizUserInfo), "该操作员没有权限:" + UtilityHandler.ToStringEx(dt_user.Rows[0]["branch_no"]) + ";" + param.sBranch_no);
                    return new LoginUserResult() { bResult = false, tradeVer = "1", errMsg = "操作员所属机构错误！" };
                }
                //判断密码
                MILELOR.Utility.Log.WriteDebug(typeof(BizUserInfo), "8 对比密码");

                // A blank stored password blocks the login outright, so an operator with no
                // password set can never log in, whatever the client sends.
                if (!string.IsNullOrWhiteSpace(UtilityHandler.ToStringEx(dt_user.Rows[0]["oper_pw"])))
                {

                    string ds2 = UtilityHandler.ToStringEx(dt_user.Rows[0]["oper_pw"]);
                    // Two forms of password are accepted. The first is the stored value compared
                    // case-insensitively, because both sides are upper-cased. The second is the
                    // MD5 of EncPassword applied to the stored value, compared with exact case. A
                    // null sUserPwd is compared as an empty string.
                    if (!(param.sUserPwd ?? "").ToUpper().Equals(ds2.ToUpper()))
                    {
                        string ssspwd = EncryptUtil.EncPassword(ds2);
                        ssspwd = HashEncode.GetMD5(ssspwd);
                        if (!(param.sUserPwd ?? "").Equals(ssspwd))
                        {
                            return new LoginUserResult() { bResult = false, tradeVer = "1", errMsg = "密码错误！" };
                        }
                    }
                }
                else
                {
                    MILELOR.Utility.Log.WriteDebug(typeof(BizUserInfo), "密码错误:未设置密码");
                    return new LoginUserResult() { bResult = false, tradeVer = "1", errMsg = "请先在后台设置操作员密码！" };
                }                              

                //获取企业

                string sName = UtilityHandler.ToStringEx(dt_user.Rows[0]["oper_name"]);

                MILELOR.Utility.Log.WriteDebug(typeof(BizUserInfo), "9 获取企业");
                // The company name is taken from the first sys_t_customer_i row with branch_no
                // '00'. It is returned as softName.
                string sCusName = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select top 1 name from sys_t_customer_i  where branch_no='00' "));
                MILELOR.Utility.Log.WriteDebug(typeof(BizUserInfo), "10 获取机构");
                builder = new StringBuilder();
                // This looks up the requested branch itself, not the operator's branch. Its name
                // fills branchModel further down, so the lookup must succeed before the result is
                // built.
                builder.Append("select  branch_no,branch_name from bi_t_branch_info  where   branch_no=@sBranch_no   ");
                pars = new SqlParameter[]{ 
                                                        new SqlParameter("@sBranch_no",SqlDbType.VarChar,6)
                                                      };
                pars[0].Value = param.sBranch_no;
                DataTable dt_limit_branch = DbHelperSQL.QueryTable(builder.ToString(), pars);
                MILELOR.Utility.Log.WriteDebug(typeof(BizUserInfo), "11 获取机构");
                if (dt_limit_branch == null || dt_limit_branch.Rows == null || dt_limit_branch.Rows.Count <= 0)
                {
                    MILELOR.Utility.Log.WriteDebug(typeof(BizUserInfo), "获取机构失败，该机构不存在");
                    return new LoginUserResult() { bResult = false, tradeVer = "1", errMsg = "获取机构失败，该机构不存在！" };
                }


                //是否是管理员

                result.isAdmin = "0";
                // The isAdmin flag is "1" only for oper_type 1000. Operators of type 3000 keep the
                // "0" set just above.
                if (UtilityHandler.ToIntEx(DbHelperSQL.GetSingle("select  COUNT(*) from sa_t_operator_i where oper_id=@operId and oper_type in('1000') ", new SqlParameter[] { new SqlParameter("@operId", param.sUserId ?? string.Empty) })) > 0)
                {
                    result.isAdmin = "1";
                }

                // The cashier grant is read only for an active cashier with the same id. The
                // lookup is not tied to any branch.
                string sGrant = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select cashier_grant from pos_t_cashier where cashier_id=@operId and cashier_status='1' ", new SqlParameter[] { new SqlParameter("@operId", param.sUserId ?? string.Empty) }));

                // The echoed ids come straight from the request, not from the database row. For a
                // "*" operator, sBranch_no is the branch the client chose.
                result.operid = param.sUserId;
                result.sBranch_no = param.sBranch_no;

                //企业类型
                result.softid = -31;

                //企业
                result.softName = sCusName;
                result.sGrant = sGrant;
                result.tradeVer = "1";
                // Server time is local time formatted as yyyy-MM-dd HH:mm:ss, so clients can
                // compare it with their own clock.
                result.dSerTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                //获取key
                result.sKey = HashEncode.GetKey("-31", param.sUserId, param.sBranch_no);

                MILELOR.Utility.Log.WriteDebug(typeof(BizUserInfo), "10 获取企业1");

                // Apart from branch_name, this branch record is filled with fixed values: a window
                // from one year before now to one year after, status "1", version "1", iDay 999
                // and softid -31.
                sys_t_branch_info branchModel = new sys_t_branch_info();
                branchModel.branch_end = DateTime.Now.AddYears(1).ToString("yyyy-MM-dd HH:mm:ss");
                branchModel.branch_name = UtilityHandler.ToStringEx(dt_limit_branch.Rows[0]["branch_name"]);

                branchModel.branch_no = param.sBranch_no;
                branchModel.branch_start = DateTime.Now.AddYears(-1).ToString("yyyy-MM-dd HH:mm:ss");;
                branchModel.branch_status = "1";
                branchModel.branch_ver = "1";
                branchModel.iDay = 999;
                branchModel.softid = -31;

                result.branchInfo = branchModel;
                // Success is set before the log insert and the dongle lookup. An exception after
                // this point reaches a catch below with bResult already true, and only errMsg is
                // replaced.
                result.bResult = true;
                result.errMsg = "登录成功！";

                MILELOR.Utility.Log.WriteDebug(typeof(BizUserInfo), "11 成功");

                //写入日志
                new DataOperationBL().InsertOperatorLog(param,sName);


                // A failed dongle lookup does not undo the login. The failure is only logged, and
                // dongle is left unset.
                Result ddg = GetDongleInfo();
                if (ddg.bResult)
                {
                    result.dongle = UtilityHandler.ToStringEx(ddg.oResult);

                }
                else
                {
                    MILELOR.Utility.Log.WriteLog(typeof(BizUserInfo), "登录成功,查询加密狗信息有提示：" + ddg.errMsg);
                }
            }
            catch (SqlException sex)
            {
                // Both catches keep every field set so far and only overwrite errMsg. A database
                // failure gets a message about connection settings, and any other failure gets a
                // generic data-error message.
                MILELOR.Utility.Log.WriteLog(typeof(BizUserInfo), sex);
                result.errMsg = "数据库信息错误，请检查数据库IP，端口，用户、密码是否设置正确";
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(BizUserInfo), ex);
                result.errMsg = "数据错误";
            }
            return result;
        }

        /// <summary>
        /// get dongle
        /// </summary>
        public Result GetDongleInfo()
        {
            // Starts as a failure. Both branches of the regpos test below turn it into a success.
            Result ddg = new Result();
            ddg.bResult = false;
            //获取加密狗

            string reg = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id ='regpos'"));
            // Each value is read as a scalar from sys_t_system by its sys_var_id. An exception
            // from any query is not caught here and reaches the caller. SerHostLogin and
            // ExecLicenseInfo catch it, and GetDongle does not.
            string reg1 = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id ='regpos1'"));
            string reg2 = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id ='regpos2'"));
            string reg3 = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id ='regpos3'"));
            string reg4 = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id ='regpos4'"));
            // Both branches return the regpos3 value in oResult with bResult true, so the outcome
            // does not depend on whether regpos is blank.
            if (string.IsNullOrWhiteSpace(reg))
            {
                ddg.oResult = reg3;
                ddg.bResult = true;
                return ddg;
            }
            else
            {
                ddg.oResult = reg3;
                ddg.bResult = true;
                return ddg;
            }
        }

        public List<yd_sa_t_operator_i> GeOperInfo(string operId)
        {
            List<yd_sa_t_operator_i> items = new List<yd_sa_t_operator_i>();
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select oper_id from sa_t_operator_i ");
                strSql.Append(" where oper_type='3000' and oper_status='1'  ");
                if (!string.IsNullOrWhiteSpace(operId)) strSql.Append(" and oper_id=@operId");
                DataTable dt = DbHelperSQL.QueryTable(strSql.ToString(), new SqlParameter[] { new SqlParameter("@operId", operId ?? string.Empty) });
                // A null or empty table leaves the list empty instead of null, so callers can
                // iterate the result directly.
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    yd_sa_t_operator_i item = null;
                    foreach (DataRow row in dt.Rows)
                    {
                        item = new yd_sa_t_operator_i();
                        item.oper_id = UtilityHandler.ToStringEx(row["oper_id"]);
                        items.Add(item);
                    }
                }
            }
            catch (SqlException ex)
            { MILELOR.Utility.Log.WriteLog(typeof(BizUserInfo), ex); throw; }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(BizUserInfo), ex);
                MILELOR.Utility.Log.WriteDebug(typeof(BizUserInfo));
                throw;
             }
            return items;
        }
        /// <summary>
        /// Counts every type-3000 operator of any status. Negative values stand for errors: -2 for
        /// a database exception and -3 for any other, so a real count is never negative.
        /// </summary>
        public override int GetOperCount()
        {
            int iResult = 0;
            try
            {
                iResult = UtilityHandler.ToIntEx(DbHelperSQL.GetSingle(String.Format("select  COUNT(*) from sa_t_operator_i where oper_type='3000' "))); 
            }
            catch (SqlException ex)
            { MILELOR.Utility.Log.WriteLog(typeof(BizUserInfo), ex);
                 iResult = -2; }
            catch (Exception ex)
            {iResult = -3;
                MILELOR.Utility.Log.WriteLog(typeof(BizUserInfo), ex);
                MILELOR.Utility.Log.WriteDebug(typeof(BizUserInfo));
            }
            return iResult;
        }

        /// <summary>
        /// 实现interface
        /// </summary>
        public override ExeResult AuthorizationCheck(AuthorizationCheckParam param)
        {
            // The result stays a failure with a default message until the last lines of the try
            // block. Every early return carries only a message.
            ExeResult re = new ExeResult();
            re.message = "验证失败！";
            re.status = false;
            try
            {

                MILELOR.Utility.Log.WriteDebug(typeof(BizUserInfo), "1 验证");
                // The server config holds lno and its password in encrypted form. Both are
                // decrypted before every request.
                Server tid = BLUitils.GetServerCfg();
                string sGuid = param.sGuid;
                string lno = EncryptUtil.Decrypt(tid.softId);
                string lnoPwd = EncryptUtil.Decrypt(tid.lgPwd);
                MILELOR.Utility.Log.WriteDebug(typeof(BizUserInfo), "2 验证 lno="+lno);

                // The request needs all three of registration URL, lno and its password. If any of
                // them is blank, the method returns before any network call.
                if ((string.IsNullOrWhiteSpace(BLUitils.getRegURL)) || (string.IsNullOrWhiteSpace(lno)) || (string.IsNullOrWhiteSpace(lnoPwd)) )
                {
                    re.message = "注册授权验证信息没有填写，请于服务处填写信息";
                    MILELOR.Utility.Log.WriteDebug(typeof(BizUserInfo), "2.1 注册授权验证信息没有填写，请于服务处填写信息");
                    return re;
                }

                String encrypt = String.Empty;
                // The request token is the MD5 of sGuid, then lno, then sGuid again. Example:
                // sGuid "g" and lno "L" give Md5String("gLg"). The same token is rebuilt in each
                // registration method.
                String encryptBefore = String.Format("{0}{1}{0}", sGuid, lno);
                encrypt = encrypt = EncryptUtil.Md5String(encryptBefore);
                MILELOR.Utility.Log.WriteDebug(typeof(BizUserInfo), "3 验证 encrypt=" + encrypt + "; loginGuid=" + sGuid);
                // Action GetNoDog sends the user id as oid and the client IP as ip, together with
                // the token.
                string url = string.Format("{0}/Register/RegisterNoDogXML.aspx?Action=GetNoDog&lno={1}&lnopw={2}&lg={3}&oid={4}&encrypt={5}&ip={6}", BLUitils.getRegURL, lno, lnoPwd, sGuid, param.sUserId, encrypt, param.lgIp);
                // The password is masked in this log line by replacing its text in the URL.
                MILELOR.Utility.Log.WriteDebug(typeof(BizUserInfo), "4 验证 url=" + url.Replace(lnoPwd, "******"));
                // 10000 is passed as the timeout argument. A request failure reported through
                // status is passed on as the message, and a WebException thrown by the call is
                // handled by its own catch.
                ExeResult request_ret = BLUitils.GetHtmlVontentByUrl(url, 10000);
                MILELOR.Utility.Log.WriteDebug(typeof(BizUserInfo), "5 返回 request_ret=" + JsonHelp.ToString<ExeResult>(request_ret));
                if (!request_ret.status)
                {
                    re.message = request_ret.message;
                    return re;
                }

                // Whitespace is trimmed first, so the reply is tested from the "0:" or "1:"
                // prefix.
                string returnMsg = request_ret.message.Trim();

                if (string.IsNullOrWhiteSpace(returnMsg))
                {
                    re.message = "注册信息 验证失败！";
                    return re;
                }
                // A reply of two characters or fewer cannot hold a prefix and a body, so it is
                // rejected before Substring(0, 2) runs.
                if (returnMsg.Length <= 2)
                {
                    re.message = "注册信息 验证失败！！";
                    return re;
                }

                // "0:" means the server refused. One known expiry reply is rewritten to include
                // lno, and any other refusal text is passed back unchanged.
                if (returnMsg.Substring(0, 2) == "0:")
                {
                    if (returnMsg == "0:【注册信息服务器验证失败】软件已过期!!") re.message = "【注册信息服务器验证失败】注册账号【" + lno + "】软件已过期!!";
                    else re.message = returnMsg;
                    return re;
                }
                else if (returnMsg.Substring(0, 2) != "1:")
                {
                    re.message = returnMsg;
                    return re;
                }
                returnMsg = returnMsg.Substring(2);

                // After the "1:" prefix is removed, the body needs at least five '^'-separated
                // fields. Example: "1:a^5^x^y^c" gives maxOnline 5 and check code "c".
                string[] sArray = returnMsg.Split(new char[] { '^' });
                if (sArray == null || sArray.Length < 5)
                {
                    re.message = "注册信息 验证失败！！！";
                    return re;
                }
                // A field that does not parse as an int becomes 0 through the default passed to
                // ToInt.
                re.maxOnline = UtilityHandler.ToInt(sArray[1], 0).Value;

                string checkCodeResult = UtilityHandler.GetEmpty(sArray[4], "");
                // The server must send back the MD5 of sGuid, then the request token, then sGuid.
                // This chained hash ties the reply to this request's guid.
                if (checkCodeResult != EncryptUtil.Md5String(string.Format("{0}{1}{0}", sGuid, encrypt)))
                {
                    re.message = "注册信息验证失败，校验码错误！";
                    return re;
                }
                re.message = "注册信息验证成功！";

            }
            catch (SqlException ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(BizUserInfo), ex);
                re.message = "请求验证失败，异常信息，" + ex.Message;
                return re;
            }
            catch (WebException ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(BizUserInfo), ex);
                re.message = "请求验证失败，网络出现异常，异常信息，" + ex.Message;
                return re;
            }
            catch (Exception ex)
            {
                re.message = "注册信息验证过程中发生异常：" + ex.Message;
                MILELOR.Utility.Log.WriteLog(typeof(BizUserInfo), "注册信息验证过程中发生异常: " + ex);
                return re;
            }
            // status turns true only when the try block finishes. Every catch returns first with
            // status false.
            re.status = true;
            return re;

        }

        /// <summary>
        /// 实现interface
        /// </summary>
        public override ExeResult AuthorizationCheck2(AuthorizationCheckParam param)
        {
            // Follows the same steps and reply rules as AuthorizationCheck, with Action
            // GetNoDogType and an extra tp=2 argument. It also returns a time field, and it logs
            // the guid, lno and token.
            ExeResult re = new ExeResult();
            re.message = "验证失败！";
            re.status = false;
            try
            {

                Server tid = BLUitils.GetServerCfg();
                string sGuid = param.sGuid;
                string lno = EncryptUtil.Decrypt(tid.softId);
                string lnoPwd = EncryptUtil.Decrypt(tid.lgPwd);

                if ((string.IsNullOrWhiteSpace(BLUitils.getRegURL)) || (string.IsNullOrWhiteSpace(lno)) || (string.IsNullOrWhiteSpace(lnoPwd)))
                {
                    re.message = "注册授权验证信息没有填写，请于服务处填写信息";
                    return re;
                }

                String encrypt = String.Empty;
                String encryptBefore = String.Format("{0}{1}{0}", sGuid, lno);
                encrypt = encrypt = EncryptUtil.Md5String(encryptBefore);
                // These three debug lines write the login guid, the decrypted lno and the token to
                // the log.
                Log.WriteDebug("loginGuid:" + sGuid);
                Log.WriteDebug("lno:" + lno);
                Log.WriteDebug("encrypt:" + encrypt);
                string url = string.Format("{0}/Register/RegisterNoDogXML.aspx?Action=GetNoDogType&lno={1}&lnopw={2}&lg={3}&oid={4}&encrypt={5}&ip={6}&tp={7}", BLUitils.getRegURL, lno, lnoPwd, sGuid, param.sUserId, encrypt, param.lgIp, "2");
                ExeResult request_ret = BLUitils.GetHtmlVontentByUrl(url, 10000);
                if (!request_ret.status)
                {
                    re.message = request_ret.message;
                    return re;
                }

                string returnMsg = request_ret.message.Trim();

                if (string.IsNullOrWhiteSpace(returnMsg))
                {
                    re.message = "注册信息 验证失败！";
                    return re;
                }
                if (returnMsg.Length <= 2)
                {
                    // Unlike AuthorizationCheck, the rejected reply text is written to the log
                    // here.
                    Log.WriteLog(typeof(BizUserInfo), "注册信息 验证失败！！" + returnMsg);
                    re.message = "注册信息 验证失败！！";
                    return re;
                }

                if (returnMsg.Substring(0, 2) == "0:")
                {
                    if (returnMsg == "0:【注册信息服务器验证失败】软件已过期!!") re.message = "【注册信息服务器验证失败】注册账号【" + lno + "】软件已过期!!";
                    else re.message = returnMsg;
                    return re;
                }
                else if (returnMsg.Substring(0, 2) != "1:")
                {
                    re.message = returnMsg;
                    return re;
                }
                returnMsg = returnMsg.Substring(2);

                string[] sArray = returnMsg.Split(new char[] { '^' });
                if (sArray == null || sArray.Length < 5)
                {
                    Log.WriteLog(typeof(BizUserInfo), "注册信息 验证失败！！！" + returnMsg);
                    re.message = "注册信息 验证失败！！！";
                    return re;
                }

                // Field 1 is the online limit, with 0 when it cannot be parsed. Field 2 is the
                // time value handled next.
                re.maxOnline = UtilityHandler.ToInt(sArray[1], 0).Value;
                re.time = sArray[2];
                // The time field is reformatted to yyyy-MM-dd. A value that Convert.ToDateTime
                // cannot parse becomes an empty string instead of failing the check.
                try { re.time = Convert.ToDateTime(re.time).ToString("yyyy-MM-dd"); }
                catch (Exception) { re.time = ""; }
                
                string checkCodeResult = UtilityHandler.GetEmpty(sArray[4], "");
                // The check code is verified only after maxOnline and time are filled, so a
                // check-code failure still returns those two fields with status false.
                if (checkCodeResult != EncryptUtil.Md5String(string.Format("{0}{1}{0}", sGuid, encrypt)))
                {
                    re.message = "注册信息验证失败，校验码错误！";
                    return re;
                }
                re.message = "注册信息验证成功！";

            }
            catch (SqlException ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(BizUserInfo), ex);
                re.message = "请求验证失败，异常信息，" + ex.Message;
                return re;
            }
            catch (WebException ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(BizUserInfo), ex);
                re.message = "请求验证失败，网络出现异常，异常信息，" + ex.Message;
                return re;
            }
            catch (Exception ex)
            {
                re.message = "注册信息验证过程中发生异常：" + ex.Message;
                MILELOR.Utility.Log.WriteLog(typeof(BizUserInfo), ex);
                return re;
            }
            re.status = true;
            return re;

        }

        /// <summary>
        /// 实现interface
        /// </summary>
        public override Result QueryAuthorization(QueryAuthorizationParam param)
        {
            // Reports the online sessions known to the registration server. Every failure also
            // sets sErrCode: SoftError for missing configuration, and LicenseVadEx for all the
            // others.
            Result re = new Result();
            re.errMsg = "验证失败！";
            re.bResult = false;
            try
            {

                Server tid = BLUitils.GetServerCfg();
                string sGuid = param.sGuid;
                string lno = EncryptUtil.Decrypt(tid.softId);
                string lnoPwd = EncryptUtil.Decrypt(tid.lgPwd);

                if ((string.IsNullOrWhiteSpace(BLUitils.getRegURL)) || (string.IsNullOrWhiteSpace(lno)) || (string.IsNullOrWhiteSpace(lnoPwd)))
                {
                    errorEr = ErrorCode.SoftError;
                    re.sErrCode = ((int)errorEr).ToString();
                    re.errMsg = "注册授权验证信息没有填写，请于服务处填写信息";
                    return re;
                }

                String encrypt = String.Empty;
                String encryptBefore = String.Format("{0}{1}{0}", sGuid, lno);
                encrypt = encrypt = EncryptUtil.Md5String(encryptBefore);
                Log.WriteDebug("loginGuid:" + sGuid);
                Log.WriteDebug("lno:" + lno);
                Log.WriteDebug("encrypt:" + encrypt);
                // Action QueryNoDog sends only lno, its password, the guid and the token. No
                // operator id or IP is sent.
                string url = string.Format("{0}/Register/RegisterNoDogXML.aspx?Action=QueryNoDog&lno={1}&lnopw={2}&lg={3}&encrypt={4}", BLUitils.getRegURL, lno, lnoPwd, sGuid, encrypt);
                ExeResult request_ret = BLUitils.GetHtmlVontentByUrl(url, 10000);
                if (!request_ret.status)
                {
                    errorEr = ErrorCode.LicenseVadEx;
                    re.sErrCode = ((int)errorEr).ToString();
                    re.errMsg = request_ret.message;
                    return re;
                }

                string returnMsg = request_ret.message.Trim();

                if (string.IsNullOrWhiteSpace(returnMsg))
                {
                    errorEr = ErrorCode.LicenseVadEx;
                    re.sErrCode = ((int)errorEr).ToString();
                    re.errMsg = "注册信息 验证失败！";
                    return re;
                }
                if (returnMsg.Length <= 2)
                {
                    errorEr = ErrorCode.LicenseVadEx;
                    re.sErrCode = ((int)errorEr).ToString();
                    Log.WriteLog(typeof(BizUserInfo), "注册信息 验证失败！！" + returnMsg);
                    re.errMsg = "注册信息 验证失败！！";
                    return re;
                }

                if (returnMsg.Substring(0, 2) == "0:")
                {
                    // Contains is used here rather than equality, so any expiry reply that begins
                    // with this text is rewritten with lno.
                    if (returnMsg.Contains("0:【注册信息服务器验证失败】软件已过期")) re.errMsg = "【注册信息服务器验证失败】注册账号【" + lno + "】软件已过期!!";
                    else re.errMsg = returnMsg;
                    errorEr = ErrorCode.LicenseVadEx;
                    re.sErrCode = ((int)errorEr).ToString();
                    return re;
                }
                else if (returnMsg.Substring(0, 2) != "1:")
                {
                    re.errMsg = returnMsg;
                    errorEr = ErrorCode.LicenseVadEx;
                    re.sErrCode = ((int)errorEr).ToString();
                    return re;
                }
                returnMsg = returnMsg.Substring(2);

                string[] sArray = returnMsg.Split(new char[] { '^' });
                if (sArray == null)
                {
                    Log.WriteLog(typeof(BizUserInfo), "注册信息 验证失败！！！" + returnMsg);
                    re.errMsg = "注册信息 验证失败！！！";
                    errorEr = ErrorCode.LicenseVadEx;
                    re.sErrCode = ((int)errorEr).ToString();
                    return re;
                }

                // Here field 1 must equal the request token itself, not the chained hash used by
                // the check methods. A body with no '^' makes sArray[1] throw, which ends in the
                // general catch with LicenseVadEx.
                string checkCodeResult = UtilityHandler.GetEmpty(sArray[1], "");
                if (checkCodeResult != encrypt)
                {
                    re.errMsg = "注册信息验证失败，校验码错误！";
                    errorEr = ErrorCode.LicenseVadEx;
                    re.sErrCode = ((int)errorEr).ToString();
                    return re;
                }
                re.errMsg = "注册信息验证成功！";

                // If the body contains the no-online-users text anywhere, the call succeeds with
                // that text as errMsg and no list.
                if (returnMsg.Contains("无在线用户"))
                {
                    re.errMsg = "无在线用户";
                    re.bResult = true;
                    return re;
                }
                // Field 2 holds a JSON array of sys_t_online.
                var ss = sArray[2];
                List<sys_t_online> onlieItems =  JsonHelp.ToObject<List<sys_t_online>>(ss);

                List<sys_t_onlineResult> result_onlineItems = new List<sys_t_onlineResult>();
                sys_t_onlineResult resultItem = null;
                // Each entry is reduced to login_no, loginguid and oper_id, and the list is
                // serialised back into oResult as a JSON string.
                foreach (sys_t_online item in onlieItems)
                {
                    resultItem = new sys_t_onlineResult()
                    {
                        login_no=item.login_no,
                        loginguid = item.loginguid,
                        oper_id = item.oper_id,
                    };
                    result_onlineItems.Add(resultItem);
                }
                re.oResult = JsonHelp.ToString<List<sys_t_onlineResult>>(result_onlineItems);
                re.bResult = true;

            }
            catch (SqlException ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(BizUserInfo), ex);
                errorEr = ErrorCode.LicenseVadEx;
                re.sErrCode = ((int)errorEr).ToString();
                re.errMsg = "请求验证失败，异常信息，" + ex.Message;
                return re;
            }
            catch (WebException ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(BizUserInfo), ex);
                errorEr = ErrorCode.LicenseVadEx;
                re.sErrCode = ((int)errorEr).ToString();
                re.errMsg = "请求验证失败，网络出现异常，异常信息，" + ex.Message;
                return re;
            }
            catch (Exception ex)
            {
                errorEr = ErrorCode.LicenseVadEx;
                re.sErrCode = ((int)errorEr).ToString();
                re.errMsg = "注册信息验证过程中发生异常：" + ex.Message;
                Log.WriteLog(typeof(BizUserInfo), ex);
                return re;
            }
            re.bResult = true;
            return re;
        }

        /// <summary>
        /// 实现interface
        /// </summary>
        public override Result ExecAuthorization(QueryAuthorizationParam param)
        {
            // Asks the registration server to take an online slot for the guid, with Action
            // ExecNoDog. Error codes follow the same SoftError and LicenseVadEx split as
            // QueryAuthorization.
            Result re = new Result();
            re.errMsg = "验证失败！";
            re.bResult = false;
            try
            {

                Server tid = BLUitils.GetServerCfg();
                string sGuid = param.sGuid;
                string lno = EncryptUtil.Decrypt(tid.softId);
                string lnoPwd = EncryptUtil.Decrypt(tid.lgPwd);

                if ((string.IsNullOrWhiteSpace(BLUitils.getRegURL)) || (string.IsNullOrWhiteSpace(lno)) || (string.IsNullOrWhiteSpace(lnoPwd)))
                {
                    errorEr = ErrorCode.SoftError;
                    re.sErrCode = ((int)errorEr).ToString();
                    re.errMsg = "注册授权验证信息没有填写，请于服务处填写信息";
                    return re;
                }

                String encrypt = String.Empty;
                String encryptBefore = String.Format("{0}{1}{0}", sGuid, lno);
                encrypt = encrypt = EncryptUtil.Md5String(encryptBefore);
                Log.WriteDebug("loginGuid:" + sGuid);
                Log.WriteDebug("lno:" + lno);
                Log.WriteDebug("encrypt:" + encrypt);
                string url = string.Format("{0}/Register/RegisterNoDogXML.aspx?Action=ExecNoDog&lno={1}&lnopw={2}&lg={3}&encrypt={4}", BLUitils.getRegURL, lno, lnoPwd, sGuid, encrypt);
                ExeResult request_ret = BLUitils.GetHtmlVontentByUrl(url, 10000);
                if (!request_ret.status)
                {
                    errorEr = ErrorCode.LicenseVadEx;
                    re.sErrCode = ((int)errorEr).ToString();
                    re.errMsg = request_ret.message;
                    return re;
                }

                string returnMsg = request_ret.message.Trim();

                if (string.IsNullOrWhiteSpace(returnMsg))
                {
                    errorEr = ErrorCode.LicenseVadEx;
                    re.sErrCode = ((int)errorEr).ToString();
                    re.errMsg = "注册信息 验证失败！";
                    return re;
                }
                if (returnMsg.Length <= 2)
                {
                    errorEr = ErrorCode.LicenseVadEx;
                    re.sErrCode = ((int)errorEr).ToString();
                    Log.WriteLog(typeof(BizUserInfo), "注册信息 验证失败！！" + returnMsg);
                    re.errMsg = "注册信息 验证失败！！";
                    return re;
                }

                if (returnMsg.Substring(0, 2) == "0:")
                {
                    if (returnMsg.Contains("0:【注册信息服务器验证失败】软件已过期")) re.errMsg = "【注册信息服务器验证失败】注册账号【" + lno + "】软件已过期!!";
                    else
                    {
                        // A full-capacity refusal is reported as bResult true with oResult 0 and
                        // code CheckCodeEsc. Callers must read sErrCode or oResult to tell this
                        // apart from a granted slot.
                        if (returnMsg.Contains("【注册信息服务器】对不起，目前已达到最大在线用户数"))
                        {
                            re.oResult = 0;
                            re.errMsg =returnMsg;
                            errorEr = ErrorCode.CheckCodeEsc;
                            re.sErrCode = ((int)errorEr).ToString();
                            re.bResult = true;
                            return re;
                        }
                        re.errMsg = returnMsg;
                    }
                    errorEr = ErrorCode.LicenseVadEx;
                    re.sErrCode = ((int)errorEr).ToString();
                    return re;
                }
                else if (returnMsg.Substring(0, 2) != "1:")
                {
                    re.errMsg = returnMsg;
                    errorEr = ErrorCode.LicenseVadEx;
                    re.sErrCode = ((int)errorEr).ToString();
                    return re;
                }
                returnMsg = returnMsg.Substring(2);

                string[] sArray = returnMsg.Split(new char[] { '^' });
                if (sArray == null)
                {
                    Log.WriteLog(typeof(BizUserInfo), "注册信息 验证失败！！！" + returnMsg);
                    re.errMsg = "注册信息 验证失败！！！";
                    errorEr = ErrorCode.LicenseVadEx;
                    re.sErrCode = ((int)errorEr).ToString();
                    return re;
                }

                // On this path the token is expected in field 2, after the message and the count.
                string checkCodeResult = UtilityHandler.GetEmpty(sArray[2], "");
                if (checkCodeResult != encrypt)
                {
                    re.errMsg = "注册信息验证失败，校验码错误！";
                    errorEr = ErrorCode.LicenseVadEx;
                    re.sErrCode = ((int)errorEr).ToString();
                    return re;
                }
                re.errMsg = "注册信息验证成功！";
                // Field 0 replaces the success text as errMsg, and field 1 becomes oResult as a
                // string. Example: "1:ok^3^token" gives errMsg "ok" and oResult "3".
                string resultCount = sArray[1];
                re.oResult = resultCount;
                re.errMsg = sArray[0];
                re.bResult = true;

            }
            catch (SqlException ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(BizUserInfo), ex);
                errorEr = ErrorCode.LicenseVadEx;
                re.sErrCode = ((int)errorEr).ToString();
                re.errMsg = "请求验证失败，异常信息，" + ex.Message;
                return re;
            }
            catch (WebException ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(BizUserInfo), ex);
                errorEr = ErrorCode.LicenseVadEx;
                re.sErrCode = ((int)errorEr).ToString();
                re.errMsg = "请求验证失败，网络出现异常，异常信息，" + ex.Message;
                return re;
            }
            catch (Exception ex)
            {
                errorEr = ErrorCode.LicenseVadEx;
                re.sErrCode = ((int)errorEr).ToString();
                re.errMsg = "注册信息验证过程中发生异常：" + ex.Message;
                Log.WriteLog(typeof(BizUserInfo), ex);
                return re;
            }
            re.bResult = true;
            return re;
        }

        /// <summary>
        /// 实现interface
        /// </summary>
        public override Result DelAuthorization(DelAuthorizationParam param)
        {
            // Asks the registration server to release the session of the given operator, with
            // Action DelNoDog, sending param.operId as oid.
            Result re = new Result();
            re.errMsg = "验证失败！";
            re.bResult = false;
            try
            {

                Server tid = BLUitils.GetServerCfg();
                string sGuid = param.sGuid;
                string lno = EncryptUtil.Decrypt(tid.softId);
                string lnoPwd = EncryptUtil.Decrypt(tid.lgPwd);

                if ((string.IsNullOrWhiteSpace(BLUitils.getRegURL)) || (string.IsNullOrWhiteSpace(lno)) || (string.IsNullOrWhiteSpace(lnoPwd)))
                {
                    errorEr = ErrorCode.SoftError;
                    re.sErrCode = ((int)errorEr).ToString();
                    re.errMsg = "注册授权验证信息没有填写，请于服务处填写信息";
                    return re;
                }

                String encrypt = String.Empty;
                String encryptBefore = String.Format("{0}{1}{0}", sGuid, lno);
                encrypt = encrypt = EncryptUtil.Md5String(encryptBefore);
                Log.WriteDebug("loginGuid:" + sGuid);
                Log.WriteDebug("lno:" + lno);
                Log.WriteDebug("encrypt:" + encrypt);
                string url = string.Format("{0}/Register/RegisterNoDogXML.aspx?Action=DelNoDog&lno={1}&lnopw={2}&lg={3}&oid={4}&encrypt={5}", BLUitils.getRegURL, lno, lnoPwd, sGuid, param.operId, encrypt);
                ExeResult request_ret = BLUitils.GetHtmlVontentByUrl(url, 10000);
                if (!request_ret.status)
                {
                    errorEr = ErrorCode.LicenseVadEx;
                    re.sErrCode = ((int)errorEr).ToString();
                    re.errMsg = request_ret.message;
                    return re;
                }

                string returnMsg = request_ret.message.Trim();

                if (string.IsNullOrWhiteSpace(returnMsg))
                {
                    errorEr = ErrorCode.LicenseVadEx;
                    re.sErrCode = ((int)errorEr).ToString();
                    re.errMsg = "注册信息 验证失败！";
                    return re;
                }
                if (returnMsg.Length <= 2)
                {
                    errorEr = ErrorCode.LicenseVadEx;
                    re.sErrCode = ((int)errorEr).ToString();
                    Log.WriteLog(typeof(BizUserInfo), "注册信息 验证失败！！" + returnMsg);
                    re.errMsg = "注册信息 验证失败！！";
                    return re;
                }

                if (returnMsg.Substring(0, 2) == "0:")
                {
                    if (returnMsg.Contains("0:【注册信息服务器验证失败】软件已过期")) re.errMsg = "【注册信息服务器验证失败】注册账号【" + lno + "】软件已过期!!";
                    else re.errMsg = returnMsg;
                    errorEr = ErrorCode.LicenseVadEx;
                    re.sErrCode = ((int)errorEr).ToString();
                    return re;
                }
                else if (returnMsg.Substring(0, 2) != "1:")
                {
                    errorEr = ErrorCode.LicenseVadEx;
                    re.sErrCode = ((int)errorEr).ToString();
                    re.errMsg = returnMsg;
                    return re;
                }
                returnMsg = returnMsg.Substring(2);

                // No check code is compared on this path. Field 0 becomes errMsg and field 1
                // becomes oResult. A body with no '^' makes sArray[1] throw, which ends in the
                // general catch.
                string[] sArray = returnMsg.Split(new char[] { '^' });
                if (sArray == null)
                {
                    Log.WriteLog(typeof(BizUserInfo), "注册信息 验证失败！！！" + returnMsg);
                    re.errMsg = "注册信息 验证失败！！！";
                    errorEr = ErrorCode.LicenseVadEx;
                    re.sErrCode = ((int)errorEr).ToString();
                    return re;
                }

                string resultCount = sArray[1];
                re.oResult = resultCount;
                re.errMsg = sArray[0];
                re.bResult = true;

            }
            catch (SqlException ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(BizUserInfo), ex);
                errorEr = ErrorCode.LicenseVadEx;
                re.sErrCode = ((int)errorEr).ToString();
                re.errMsg = "请求验证失败，异常信息，" + ex.Message;
                return re;
            }
            catch (WebException ex)
            {
                errorEr = ErrorCode.LicenseVadEx;
                re.sErrCode = ((int)errorEr).ToString();
                MILELOR.Utility.Log.WriteLog(typeof(BizUserInfo), ex);
                re.errMsg = "请求验证失败，网络出现异常，异常信息，" + ex.Message;
                return re;
            }
            catch (Exception ex)
            {
                errorEr = ErrorCode.LicenseVadEx;
                re.sErrCode = ((int)errorEr).ToString();
                re.errMsg = "注册信息验证过程中发生异常：" + ex.Message;
                Log.WriteLog(typeof(BizUserInfo), ex);
                return re;
            }
            re.bResult = true;
            return re;
        }

        #region 新增

        /// <summary>
        /// 操作员信息集合
        /// </summary>
        public override Result GetOperInfoList(GetOperInfoParam param)
        {
            // There is no try block, so database exceptions reach the caller.
            Result rtResult = new Result();
            rtResult.bResult = false;
            if (param == null || param.softid != -31)
            {
                rtResult.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return rtResult;
            }
            StringBuilder strSql = new StringBuilder();
            List<SqlParameter> parameters = new List<SqlParameter>();
            // Rows come from yd_sa_t_operator_i. The join to sa_t_operator_i supplies name and
            // status only for type-3000 operators, and other types leave them null. The join to
            // yd_sa_t_oper_grant matches on the yd oper_type.
            strSql.Append("select a.oper_id,b.oper_name,a.oper_type,b.oper_status,c.only_id,c.grant_string from yd_sa_t_operator_i a left join sa_t_operator_i b on a.oper_id=b.oper_id  and b.oper_type='3000' ");
            strSql.Append(" left join  yd_sa_t_oper_grant c on a.oper_type=c.oper_type");
            // "where 1=1" lets each optional filter be appended with a leading "and", whichever
            // filters are present.
            strSql.Append(" where 1=1 ");
            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                strSql.Append(" and a.oper_id=@oper_id ");
                parameters.Add(new SqlParameter("@oper_id", param.oper_id));
            }
            if (!string.IsNullOrWhiteSpace(param.oper_type))
            {
                strSql.Append(" and a.oper_type=@oper_type ");
                parameters.Add(new SqlParameter("@oper_type", param.oper_type));
            }

            Log.WriteDebug("获取操前台作员信息集合strSql:" + strSql.ToString());
            DataTable dt = DbHelperSQL.QueryTable(strSql.ToString(), parameters.ToArray());
            // An empty result is still a success. errMsg is set to the no-data text and oResult is
            // left unset.
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                rtResult.oResult = JsonHelp.ToString<List<yd_sa_t_operator_i>>(DataRowToOperModel(dt));
                rtResult.bResult = true;
            }
            else
            {
                rtResult.errMsg = "无数据";
                rtResult.bResult = true;
            }
            return rtResult;
        }

        /// <summary>
        /// Maps each row of the GetOperInfoList query to an operator model. softid is fixed at -31,
        /// and the named columns must all exist in the table passed in.
        /// </summary>
        public List<yd_sa_t_operator_i> DataRowToOperModel(DataTable dts)
        {
            List<yd_sa_t_operator_i> items = new List<yd_sa_t_operator_i>();
            yd_sa_t_operator_i item = null;
            foreach (DataRow dr in dts.Rows)
            {
                item = new yd_sa_t_operator_i();
                item.softid = -31;
                item.oper_id = UtilityHandler.ToStringEx(dr["oper_id"]);
                item.oper_type = UtilityHandler.ToStringEx(dr["oper_type"]);
                item.oper_name = UtilityHandler.ToStringEx(dr["oper_name"]);
                item.only_id = UtilityHandler.ToStringEx(dr["only_id"]);
                item.grant_string = UtilityHandler.ToStringEx(dr["grant_string"]);
                item.oper_status = UtilityHandler.ToStringEx(dr["oper_status"]);
                items.Add(item);
            }
            return items;
        }

        /// <summary>
        /// 厅前操作员信息保存
        /// </summary>
        public override Result InsertOperator(YdOperatorParam param)
        {
            Result rtResult = new Result();
            rtResult.bResult = false;

            List<CommandInfo> sqlList = new List<CommandInfo>();
            SqlParameter[] parameters = null;
            // param is dereferenced without a null test here, unlike the other softid checks.
            if (param.softid != -31)
            {
                rtResult.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return rtResult;
            }

            // Operators whose oper_id already exists in yd_sa_t_operator_i are skipped. New rows
            // get oper_type "0" whatever key.oper_type holds.
            foreach (yd_sa_t_operator_i key in param.operatorList)
            {
                // Every existence check runs before any insert executes, so an id repeated within
                // operatorList is queued once per occurrence. Single quotes are doubled because
                // the id is placed into the filter text.
                if(DbHelperSQL.GetCount("yd_sa_t_operator_i", string.Format(" oper_id='{0}' ",(key.oper_id ?? string.Empty).Replace("'", "''")))<=0){
                   StringBuilder strSql = new StringBuilder();
                    strSql.Append("INSERT INTO yd_sa_t_operator_i ( oper_id,oper_type");
                    strSql.Append(")VALUES(@oper_id,@oper_type)");
                    parameters = new SqlParameter[]{  
                            new SqlParameter("@oper_id",SqlDbType.VarChar,4),
                            new SqlParameter("@oper_type", SqlDbType.VarChar,4)  
                        };
                    parameters[0].Value = key.oper_id;
                    parameters[1].Value = "0";
                    sqlList.Add(new CommandInfo(strSql.ToString(), parameters));
                    Log.WriteDebug(typeof(BizUserInfo), "新增操作员的默认权限组别类型 SQL语句：" + strSql.ToString());
                }
           }
            if (sqlList != null && sqlList.Count > 0)
            { 
                // All queued inserts go in one call to ExecuteSqlTranByUp. Any value above 0 is
                // treated as success.
                int iResult = UtilityHandler.ToIntEx(DbHelperSQL.ExecuteSqlTranByUp(sqlList));

                if (iResult > 0)
                {
                    rtResult.errMsg = "上传成功！";
                    rtResult.bResult = true;
                }
                else
                {
                    rtResult.errMsg = "上传失败！";
                }
            }
            else
            {
                // When there is nothing to insert, the call still succeeds, with the DateNullEx
                // code telling the caller that no rows were added.
                rtResult.bResult = true;
                errorEr = ErrorCode.DateNullEx;
                rtResult.sErrCode =UtilityHandler.ToStringEx( (int)errorEr);
            }
            return rtResult;
        }

        /// <summary>
        /// 删除操作员
        /// </summary>
        public override Result DeleteOper(GetOperInfoParam param)
        {
            Result rtResult = new Result();
            rtResult.bResult = false;
            if (param == null || param.softid != -31)
            {
                rtResult.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return rtResult;
            }
            // The operator row is not removed. Its oper_type is set back to '0', the same value a
            // new operator gets in InsertOperator.
            if(  DbHelperSQL.GetCount("yd_sa_t_operator_i", string.Format(" oper_id='{0}' ",(param.oper_id ?? string.Empty).Replace("'", "''")))>0){
            
                    StringBuilder strSql = new StringBuilder();
                    strSql.Append("update yd_sa_t_operator_i set ");
                    strSql.Append(" oper_type='0' ");
                    strSql.Append(" where oper_id=@oper_id ");
                    Log.WriteDebug(typeof(BizUserInfo), "修改操作员的权限组别类型 SQL语句：" + strSql.ToString());
                  bool  bls= DbHelperSQL.ExecuteSql(strSql.ToString(), new SqlParameter[] { new SqlParameter("@oper_id", param.oper_id ?? string.Empty) })>0?true:false;
                  if (bls)
                  {
                      rtResult.errMsg = "删除成功";
                     
                  }
                  else
                  {
                      rtResult.errMsg = "删除失败";
                  }
                  // bResult is true only when the update touched at least one row.
                  rtResult.bResult = bls;
            }else{
                  // An id that is not in the table counts as success with no message set.
                  rtResult.bResult = true;
           }
            return rtResult;
        }
        #endregion
        #region V3.2方法

        
        /// <summary>
        /// 机构信息集合
        /// </summary>
        public override Result SelectBranchList(RParam param)
        {
            Result rtResult = new Result();
            // An invalid softid returns without setting bResult. In every other case bResult is
            // set true below, even when no branches are found.
            if (param == null || param.softid != -31)
            {

                rtResult.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return rtResult;
            }

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select branch_name,branch_no from bi_t_branch_info  where  ");
            // Only displayed branches whose code is exactly two characters long are listed.
            strSql.Append(" display_flag='1' and len(branch_no)=2  ");

            DataTable dt = DbHelperSQL.QueryTable(strSql.ToString());
            List<sys_t_branch_info> items = JsonHelp.DataTableChangeList<sys_t_branch_info>(dt);
            if (items != null && items.Count > 0) rtResult.oResult = JsonHelp.ToString<List<sys_t_branch_info>>(items);
            else
            {
                // An empty list is not an error. The DateNullEx code is set and oResult stays
                // unset.
                errorEr = ErrorCode.DateNullEx;
                rtResult.sErrCode = ((int)errorEr).ToString();
            }
            rtResult.bResult = true;
            return rtResult;
        }

        /// <summary>
        /// 实名制解密证件号码
        /// </summary>
        /// <param name="id">加密证件号码</param>
        /// <param name="type">证件增加位数标志 2:要增加位 1或者为null:不增加位</param>
        public override Result CardAddlenReal(string id, string type)
        {

            // The work is done by the database function fn_card_addlen_real. The result is its
            // scalar value converted to a string.
            Result rtResult = new Result();
            string SQL = "select [dbo].fn_card_addlen_real(@id,@type)";
            Log.WriteLog(typeof(BizUserInfo), "获取加密解密key：" + SQL);
            // A blank type is sent as DBNull so the function gets SQL NULL. A null id is sent as
            // an empty string.
            rtResult.oResult =  UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(SQL, new SqlParameter[] { new SqlParameter("@id", id ?? string.Empty), new SqlParameter("@type", string.IsNullOrWhiteSpace(type) ? (object)DBNull.Value : type) }));
            rtResult.bResult = true;
            Log.WriteLog(typeof(BizUserInfo), "获取加密解密key：" + JsonHelp.ToString<Result>(rtResult));
            return rtResult;
        }
        #endregion


         #region V3.4方法
        /// <summary>
        /// 获取加密狗信息
        /// </summary>
        public override Result GetDongle()
        {

            // Same result as GetDongleInfo, including any exception from its queries.
            Result rtResult = GetDongleInfo();
            return rtResult;
        }

        /// <summary>
        /// 验证许可证信息
        /// </summary>
        public override Result ExecLicenseInfo(ExecLicenseParam param)
        {
            Result result = new Result();
            result.bResult = false;
            result.errMsg = "验证许可证信息失败";
            // Code 2006 is the default failure code. It is kept only when the softid check fails.
            result.sErrCode = UtilityHandler.ToStringEx(2006);


            // This method alone requires softid -8. softid is nullable here, so null is tested
            // explicitly.
            if (param.softid == null || param.softid != -8)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            try
            {
                string dongleNo = string.Empty ;
                // The dongle value from regpos3 feeds the licence check. When that lookup
                // succeeds, the whole result is replaced by the one GetDosInfo returns.
                result = GetDongleInfo();
                if (result.bResult)
                {

                    result = new BLLicenseInfo().GetDosInfo(UtilityHandler.ToStringEx( result.oResult),param.comp_name);
                }
                else
                {
                    Log.WriteLog(typeof(BizUserInfo), "验证许可证文件信息提示：" + result.errMsg);
                    return result;
                }
                

            }
            catch (Exception ex)
            {

                // The log records the incoming parameters and whatever result object existed when
                // the exception was thrown. The caller then gets code 4004 with the exception
                // message.
                Log.WriteLog(GetType(), "验证许可证文件信息 异常 ,传输： " + JsonHelp.ToString<ExecLicenseParam>(param) + " , 返回：" + JsonHelp.ToString<Result>(result));
                result.bResult = false;
                result.sErrCode = UtilityHandler.ToStringEx(4004);
                result.errMsg = ex.Message;
                return result;
            }
            return result;
        }


        
        #endregion
        #region v3.7功能
        /// <summary>
        /// 厅切换用户记录日志
        /// </summary>
        public override Result ExecOperatorLog( QianTaiLoginParam param)
        {
            Result result = new Result();
            try
            {
                // Only iSoftid -31 is accepted. The three fields are passed to DataOperationBL
                // unchanged, and its result is returned as is.
                if (param == null || param.iSoftid != -31)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
               result =  new DataOperationBL().ExecOperatorLog(param.app_ver_type,param.comp_code,param.jh);
            }
            catch (SqlException ex)
            {
                // A database exception sets bResult false and a connection-settings message. Any
                // other exception only replaces errMsg.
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

        #endregion


        
    }
}
