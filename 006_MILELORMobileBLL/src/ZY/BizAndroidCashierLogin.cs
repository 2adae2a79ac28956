/*
 * Serves the back end of an Android cashier client. It reads system settings, lists branches and
 * checks and updates register ("jh") records in netsetup. It also logs cashiers in, copies images
 * stored in sys_t_image to files under the application's Temp folder, and relays advertising
 * requests to a remote HTTP service. Every override except ExistVer first rejects a null
 * parameter, or a softid other than -7, with an error Result, then runs SQL through DbHelperSQL
 * and returns its answer in Result.oResult, often as JSON. QianTaiLogin calls
 * CheckServiceSiteReturn and then CheckJHRetrun before its own operator and password checks, so
 * either one can stop a login. UpdatePic writes the large images and makes thumbnails through
 * MakeThumbnail2, which passes mid-sized files to GenerateHighThumbnail; both size the result with
 * AdjustSize.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Text;
using MILELOR.Mobile.Model;
using MILELOR.Utility;
using MILELOR.DBUtility;
using System.Collections;
using System.IO;

namespace MILELOR.Mobile.BLL.ZY
{
    /// <summary>
    /// Each request method returns a Result (LoginUserResult for login). bResult marks success,
    /// errMsg carries a message for the user, and sErrCode carries a numeric ErrorCode as text.
    /// </summary>
    public class BizAndroidCashierLogin : IAndroidCashierLogin
    {
        /// <summary>
        /// Scratch holder for the ErrorCode a method picks before it is cast to int and copied into
        /// Result.sErrCode. It is an instance field, so every method on the same object writes to
        /// the same slot.
        /// </summary>
        private ErrorCode errorEr;

        /// <summary>
        /// Width and height pair that AdjustSize returns to the two thumbnail builders.
        /// </summary>
        public struct PicSize
        {
            public int Width;
            public int Height;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlText(string value)
        {
            // Doubles every single quote so the value can sit inside a '...' literal built with
            // AppendFormat; for example O'Neil becomes O''Neil. Null stays null, and String.Format
            // renders a null argument as empty text, so the literal becomes ''.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns the value of a system variable. A branch-level value in sys_t_system_branch wins
        /// over the global value in sys_t_system.
        /// </summary>
        public override Result GetTestChange(GetTestChangeParam param)
        {
            Result res = new Result();
            // Same gate as every other request method: a missing parameter, or an enterprise id
            // other than -7, returns a Result whose bResult is still false.
            if (param == null || param.softid != -7)
            {
                res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return res;
            }
            string vaule = string.Empty;
            StringBuilder strSql = new StringBuilder();
            // The branch table is only consulted when a branch number is supplied; otherwise vaule
            // stays empty and the global lookup below runs.
            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                strSql.AppendFormat("select sys_var_value  from sys_t_system_branch  where sys_var_id = '{0}' and branch_no = '{1}' ", SqlText(param.sysVarId), SqlText(param.branchNo));
                Log.WriteDebug(typeof(BizAndroidCashierLogin), "strSql:" + strSql.ToString());
                vaule = DbHelperSQL.GetSingle(strSql.ToString()).ToStringEx();
            }
            // Also runs when the branch row exists but its value is blank. For example, branch
            // "01" with an empty value for the variable falls through to the sys_t_system value.
            if (string.IsNullOrWhiteSpace(vaule))
            {
                strSql = new StringBuilder();
                strSql.AppendFormat("select sys_var_value  from sys_t_system  where sys_var_id = '{0}'  ", SqlText(param.sysVarId));
                Log.WriteDebug(typeof(BizAndroidCashierLogin), "strSql:" + strSql.ToString());
                vaule = DbHelperSQL.GetSingle(strSql.ToString()).ToStringEx();
            }
            // If neither table has the variable, the answer is the converted empty lookup, and the
            // call still counts as successful.
            res.oResult = vaule;
            res.bResult = true;
            return res;
        }
        /// <summary>
        /// Lists the visible branches as JSON objects with branch_name and branch_no.
        /// </summary>
        public override Result SelectBranchList(RParam param)
        {
            Result res = new Result();
            if (param == null || param.softid != -7)
            {
                res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return res;
            }

            StringBuilder strSql = new StringBuilder();
            // Only rows with display_flag '1' and a branch_no exactly two characters long are
            // returned. For example "01" qualifies and "0101" does not.
            strSql.Append("select branch_name,branch_no from bi_t_branch_info  WITH(NOLOCK) where display_flag='1' and len(branch_no)=2  ");
            Log.WriteDebug(typeof(BizAndroidCashierLogin), "strSql:" + strSql.ToString());
            // Called with the connection string made by appending "10;" to connectionStringBy15,
            // plus a third argument of 10. The same call pattern appears in every query in this
            // class that uses it.
            DataTable dTable = DbHelperSQL.QueryTable(strSql.ToString(), DbHelperSQL.connectionStringBy15 + "10;", 10);
            List<sys_t_branch_info> list = JsonHelp.DataTableChangeList<sys_t_branch_info>(dTable);
            // An empty list leaves oResult unset and sets the SERVICE_OVER_TIME code, but bResult
            // is still set to true below. Callers must therefore check sErrCode, not only bResult.
            if (list != null && list.Count > 0)
                res.oResult = JsonHelp.ToString(list);
            else
            {
                errorEr = ErrorCode.SERVICE_OVER_TIME;
                res.sErrCode = ((int)errorEr).ToString();
            }
            res.bResult = true;
            return res;
        }

        /// <summary>
        /// Runs the site check and returns its Result, with the regpos3 value added in the key
        /// field.
        /// </summary>
        public override Result CheckServiceSite(AuthorizationCheckParam param)
        {
            Result res = new Result();
            if (param == null || param.softid != -7)
            {
                res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return res;
            }

            string dongle = string.Empty;
            // res is replaced here, so the empty Result created above is discarded.
            res = CheckServiceSiteReturn(out dongle);
            res.key = dongle;
                
            return res;
        }

        /// <summary>
        /// 进入主界面验证服务端站点(考虑处理读取回调)
        /// </summary>
        /// <returns></returns>
        public Result CheckServiceSiteReturn(out string dongle)
        {
            // Reads five regpos settings from sys_t_system. regpos holds the site count, and
            // regpos1 holds the stored MD5 that site count and regpos3 must reproduce. Succeeds
            // when no site count is set or when the hash matches.
            Result res = new Result();
            dongle = string.Empty;

            string site1 = DbHelperSQL.GetSingle("select sys_var_value from sys_t_system  WITH(NOLOCK) where sys_var_id ='regpos'").ToStringEx();
            string siteDm = DbHelperSQL.GetSingle("select sys_var_value from sys_t_system  WITH(NOLOCK) where sys_var_id ='regpos1'").ToStringEx();
            string ys = DbHelperSQL.GetSingle("select sys_var_value from sys_t_system  WITH(NOLOCK) where sys_var_id ='regpos2'").ToStringEx();
            string t1 = DbHelperSQL.GetSingle("select sys_var_value from sys_t_system  WITH(NOLOCK) where sys_var_id ='regpos3'").ToStringEx();
            string t2 = DbHelperSQL.GetSingle("select sys_var_value from sys_t_system  WITH(NOLOCK) where sys_var_id ='regpos4'").ToStringEx();

            // dongle is set before any check, so the out value is filled in even when validation
            // fails.
            dongle = t1;

            // A blank regpos means no site limit is configured and counts as success. oResult then
            // holds ToIntEx of the blank value.
            if (string.IsNullOrWhiteSpace(site1))
            {
                res.oResult = site1.ToIntEx();
                res.bResult = true;
                return res;
            }
            // The hash covers the site count followed by regpos3, for example the text "5"
            // followed by the regpos3 value. Both sides are upper-cased, so letter case in the
            // stored hex is ignored.
            string site = HashEncode.GetMD5(site1 + t1);
            if (siteDm.ToUpper() != site.ToUpper())
            {
                // Logs both hash inputs, the stored value and the computed value, so a mismatch
                // can be traced.
                Log.WriteDebug(typeof(BizAndroidCashierLogin), "站点数：" + site1 + " ， " + t1 + " ，DM51： " + siteDm + " ，DM52：" + site);
                res.errMsg = "服务端站点MD5验证异常，请在后台服务[前台机号授权管理]进行刷新操作!";
                return res;
                  
            }
            // On a matching hash the site count comes back as an integer; QianTaiLogin copies it
            // into regSite as text.
            res.oResult = site1.ToIntEx();
            res.bResult = true;
            return res;
        }

        /// <summary>
        /// 验证机号
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result CheckJH(jhParam param)
        {
            // Checks that the register number exists and matches the given branch, authorization
            // flag and host id. The netsetup row that CheckJHRetrun reads is dropped here.
            Result res = new Result();
            if (param == null || param.softid != -7)
            {
                res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return res;
            }
            netsetup netstup = null;
            res = CheckJHRetrun(param.jh, param.branch_no, param.host_id, param.reg_flag, out netstup);

            return res;
        }

        /// <summary>
        /// 进入主界面验证机号
        /// </summary>
        /// <returns></returns>
        private Result CheckJHRetrun(string jh, string branch_no, string host_id, string reg_flag, out netsetup netstup)
        {
            // Looks up the netsetup row for the register number and compares it field by field
            // with the caller's values. The row is handed back through the out parameter so that
            // QianTaiLogin can decide whether to refresh it.
            Result res = new Result();
            // Starts as an empty object rather than null, so callers get a non-null value even
            // when no row is found.
            netstup = new netsetup();
            string site = DbHelperSQL.GetSingle("select sys_var_value from sys_t_system  WITH(NOLOCK) where sys_var_id ='regpos'").ToStringEx();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select reg_flag,host_id,branch_no  from netsetup   where ");
            strSql.AppendFormat("  jh='{0}' ", SqlText(jh));
            Log.WriteDebug(typeof(BizAndroidCashierLogin), "strSql:" + strSql.ToString());
            DataTable dTable = DbHelperSQL.QueryTable(strSql.ToString(), DbHelperSQL.connectionStringBy15 + "10;", 10);
            List<netsetup> list = JsonHelp.DataTableChangeList<netsetup>(dTable);
            if (list != null && list.Count > 0)
            {
                // Only the first returned row is used, so extra rows with the same jh are never
                // compared.
                netstup = list[0];
                // Ordinary string comparisons: a difference in case or trailing spaces fails. The
                // checks run in the order branch, then reg_flag, then host_id, and the first
                // mismatch decides the message.
                if (branch_no != netstup.branch_no)
                {
                    res.errMsg = string.Format("机号[{0}]的机构不一致!", jh);
                    return res;
                }
                if (reg_flag != netstup.reg_flag)
                {
                    res.errMsg = string.Format("机号[{0}]的授权标志不一致!", jh);
                    return res;
                }
                if (host_id != netstup.host_id)
                {
                    res.errMsg = string.Format("机号[{0}]的主机ID不一致!", jh);
                    return res;
                }
                res.bResult = true;
            }
            else
            {
                // No row at all gives both the SERVICE_OVER_TIME code and a message naming the
                // register, with bResult left false.
                errorEr = ErrorCode.SERVICE_OVER_TIME;
                res.sErrCode = ((int)errorEr).ToString();
                res.errMsg = string.Format("机号[{0}]未查询到相关数据", jh);
            }
            return res;
        }

        /// <summary>
        /// Lists the registers of a branch that the calling host may use: rows already bound to
        /// this host_id plus rows with no host_id.
        /// </summary>
        public override Result SelectJH(jhParam param)
        {
            Result res = new Result();
            if (param == null || param.softid != -7)
            {
                res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return res;
            }
            string site = DbHelperSQL.GetSingle("select sys_var_value from sys_t_system  WITH(NOLOCK) where sys_var_id ='regpos'").ToStringEx();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select jh,ip,comp_name,softpath from netsetup   where ");
            // isnull(host_id,'')='' lets unassigned registers through, so a new device can pick
            // one of them.
            strSql.AppendFormat("  branch_no='{0}' and (host_id='{1}' or isnull(host_id,'')='') ", SqlText(param.branch_no), SqlText(param.host_id));
            // When a site count (regpos) is configured, only registers whose reg_flag is '1' are
            // offered.
            if (!string.IsNullOrWhiteSpace(site))
            {
                strSql.Append(" and reg_flag='1' ");
            }
            Log.WriteDebug(typeof(BizAndroidCashierLogin), "strSql:" + strSql.ToString());
            DataTable dTable = DbHelperSQL.QueryTable(strSql.ToString(), DbHelperSQL.connectionStringBy15 + "10;", 10);
            List<netsetup> list = JsonHelp.DataTableChangeList<netsetup>(dTable);
            // As in SelectBranchList, no rows means the SERVICE_OVER_TIME code with bResult still
            // true.
            if (list != null && list.Count > 0)
                res.oResult = JsonHelp.ToString(list);
            else
            {
                errorEr = ErrorCode.SERVICE_OVER_TIME;
                res.sErrCode = ((int)errorEr).ToString();
            }
            res.bResult = true;
            return res;
        }

        /// <summary>
        /// Overwrites ip, comp_name, softpath, branch_no, reg_flag and host_id on the netsetup row
        /// whose jh matches, using SQL parameters rather than embedded text.
        /// </summary>
        public override Result UpdateJH(jhParam param)
        {
            Result res = new Result();
            if (param == null || param.softid != -7)
            {
                res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return res;
            }
            StringBuilder strSql = new StringBuilder();
            #region sql脚本
            strSql.Append("update netsetup set ");
            strSql.Append("ip=@ip,");
            strSql.Append("comp_name=@comp_name,");
            strSql.Append("softpath=@softpath,");
            strSql.Append("branch_no=@branch_no,");
            strSql.Append("reg_flag=@reg_flag,");
            strSql.Append("host_id=@host_id ");
            strSql.Append(" where jh=@jh ");
            #endregion
            // The array order fixes the index of each parameter below. Adding or reordering one
            // means changing both lists together.
            SqlParameter[] parameters ={
					        new SqlParameter("@ip",SqlDbType.VarChar,16),
					        new SqlParameter("@comp_name",SqlDbType.VarChar,100),
					        new SqlParameter("@softpath",SqlDbType.VarChar,200),
					        new SqlParameter("@branch_no",SqlDbType.VarChar,6),
					        new SqlParameter("@reg_flag",SqlDbType.Char,1),
					        new SqlParameter("@host_id",SqlDbType.VarChar,50),
					        new SqlParameter("@jh",SqlDbType.VarChar,6)
					        };
            parameters[0].Value = param.ip;
            parameters[1].Value = param.comp_name;
            parameters[2].Value = param.softpath;
            parameters[3].Value = param.branch_no;
            parameters[4].Value = param.reg_flag;
            parameters[5].Value = param.host_id;
            parameters[6].Value = param.jh;
            // The affected-row count is not inspected, so bResult is true even when no row has
            // this jh.
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            res.bResult = true;
            return res;
        }

        
        #region 前台登陆及校验
		/// <summary>
		/// 前台登陆及校验
		/// </summary>
		/// <param name="param"></param>
		/// <returns></returns>
		public override LoginUserResult QianTaiLogin(QianTaiLoginParam param)
		{
			// Logs a cashier in. When sIsfast is "1" it first validates the server site and the
			// register, and it may refresh the register row. It then checks that the user is an
			// active cashier of the branch, checks the password, and fills in the operator, branch
			// and key details.
			StringBuilder strSql = new StringBuilder();
			SqlParameter[] parameters = null;
			LoginUserResult res = new LoginUserResult();
			try
			{
                // This check sits inside the try, unlike the other request methods, so it reads
                // iSoftid rather than softid.
                if (param == null || param.iSoftid != -7)
                {
                    res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return res;
                }
				// The site and register checks only run on this path. With any other sIsfast
				// value, login goes straight to the operator checks.
				if (param.sIsfast == "1")
				{
                    Result result = new Result();
                    Log.WriteDebug(typeof(BizAndroidCashierLogin), "1、检查服务端站点");
                    string dongle = string.Empty;
                    // A site-check failure ends the login with its message and tradeVer "1".
                    result = CheckServiceSiteReturn(out dongle);
                    if (!result.bResult)
                    {
                        res.bResult = false;
                        res.tradeVer = "1";
                        res.errMsg = result.errMsg;
                        return res;
                    }
                    // The site count and the regpos3 value are copied into the login result, so
                    // the client receives them only on this path.
                    res.regSite = result.oResult.ToStringEx();
                    res.dongle = dongle;

                    Result cresult = new Result();
                    Log.WriteDebug(typeof(BizAndroidCashierLogin), "2、检查机号选择");
                    netsetup netstup = null;
                    // CheckJHRetrun already demands equal branch, reg_flag and host_id. So when
                    // the refresh below runs, it rewrites those three with the same values and
                    // only ip, comp_name or softpath actually change.
                    cresult = CheckJHRetrun(param.jh, param.sBranch_no, param.host_id, param.reg_flag, out netstup);
                    if (!cresult.bResult)
                    {
                        res.bResult = false;
                        res.tradeVer = "1";
                        res.errMsg = cresult.errMsg;
                        return res;
                    }
                    Log.WriteDebug(typeof(BizAndroidCashierLogin), "3、刷新机号");
                    // The refresh runs only when the client's ip, computer name or software path
                    // differs from the stored row. For example, the same register reporting a new
                    // ip triggers it.
                    if (netstup != null && (netstup.ip.ToStringEx() != param.ip.ToStringEx() || netstup.comp_name.ToStringEx() != param.comp_name.ToStringEx() ||
                        netstup.softpath.ToStringEx() != param.softpath.ToStringEx())) //刷新机号
                    {
                        strSql = new StringBuilder();
                        strSql.Append("update netsetup set ");
                        strSql.Append("ip=@ip,");
                        strSql.Append("comp_name=@comp_name,");
                        strSql.Append("softpath=@softpath,");
                        strSql.Append("branch_no=@branch_no,");
                        strSql.Append("reg_flag=@reg_flag,");
                        strSql.Append("host_id=@host_id ");
                        strSql.Append(" where jh=@jh ");
                        parameters = new SqlParameter[] {
                            new SqlParameter("@ip", SqlDbType.VarChar, 16),
					        new SqlParameter("@comp_name",SqlDbType.VarChar,100),
					        new SqlParameter("@softpath",SqlDbType.VarChar,200),
					        new SqlParameter("@branch_no",SqlDbType.VarChar,6),
					        new SqlParameter("@reg_flag",SqlDbType.Char,1),
					        new SqlParameter("@host_id",SqlDbType.VarChar,50),
					        new SqlParameter("@jh",SqlDbType.VarChar,6)
					        };
                        parameters[0].Value = param.ip;
                        parameters[1].Value = param.comp_name;
                        parameters[2].Value = param.softpath;
                        parameters[3].Value = param.sBranch_no;
                        parameters[4].Value = param.reg_flag;
                        parameters[5].Value = param.host_id;
                        parameters[6].Value = param.jh;
                        int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
                    }
				}
                // Any row for this oper_id in a cashier group (is_cashier '1') passes. Status and
                // branch are not part of this count; they are checked by the next query.
                if (DbHelperSQL.GetSingle(string.Format("select COUNT(*) from bi_t_people_info a,sa_t_operator_group b  WITH(NOLOCK) where a.oper_type=b.oper_type and b.is_cashier='1' and a.oper_id='{0}' ", SqlText(param.sUserId))).ToIntEx() <= 0)
                {
                    Log.WriteDebug(typeof(BLUserInfo), "6 不是前台操作员");
                    LoginUserResult resn = new LoginUserResult();
                    resn.bResult = false;
                    resn.tradeVer = "1";
                    resn.errMsg = "不是前台操作员！";
                    return resn;
                }
			

				// This query adds oper_status '1' and limits the operator's branch to '*' or the
				// requested branch. An inactive account or one from another branch returns no row.
				strSql = new StringBuilder();
				strSql.Append("select a.oper_id,a.oper_name,a.branch_no,a.oper_pw,b.cashier_grant from bi_t_people_info a,sa_t_operator_group b   WITH(NOLOCK) where ");
                strSql.Append(" a.oper_type=b.oper_type and b.is_cashier='1' and  a.oper_status='1' ");
                strSql.AppendFormat("  and a.oper_id in('{0}')  and (a.branch_no='*' or a.branch_no in('{1}')) ", SqlText(param.sUserId), SqlText(param.sBranch_no));

				DataTable dsVip = DbHelperSQL.QueryTable(strSql.ToString(), DbHelperSQL.connectionStringBy15 + "10;", 10);
				// No row is reported as a disabled operator. That covers both an inactive status
				// and a branch outside '*' and the requested one.
				if (dsVip == null || dsVip.Rows == null || dsVip.Rows.Count == 0)
				{
                    Log.WriteDebug(typeof(BLUserInfo), "该操作员已停用");
                    LoginUserResult resn = new LoginUserResult();
                    resn.bResult = false;
                    resn.tradeVer = "1";
                    resn.errMsg = "该操作员已停用！";
                    return resn;
				}
                // Only the first row is checked: its branch must be '*' (all branches) or equal to
                // the requested branch.
                if (dsVip.Rows[0]["branch_no"].ToStringEx() != "*" && dsVip.Rows[0]["branch_no"].ToStringEx() != param.sBranch_no)
                {
                    Log.WriteDebug(typeof(BLUserInfo), "机构错误:" + dsVip.Rows[0]["branch_no"].ToStringEx() + ";" + param.sBranch_no);
                    LoginUserResult resn = new LoginUserResult();
                    resn.bResult = false;
                    resn.tradeVer = "1";
                    resn.errMsg = "操作员所属机构错误！";
                    return resn;
                }

				// A blank stored password refuses login (see the else below) instead of accepting
				// any input.
				if (!string.IsNullOrWhiteSpace(dsVip.Rows[0]["oper_pw"].ToStringEx()))
				{
					string pwd = dsVip.Rows[0]["oper_pw"].ToStringEx();
					// Two ways to pass. First, the upper-cased input equals the stored text; for
					// example stored "ABC" accepts typed "abc". Otherwise the stored value goes
					// through EncPassword and then DePwd, and the result must equal the input
					// exactly. A null sUserPwd throws here, and the general catch reports it as
					// "数据错误".
					if (!param.sUserPwd.ToUpper().Equals(pwd))
					{
						string pwd1 = EncryptUtil.EncPassword(pwd);
						string pwde2 = HashEncode.DePwd(pwd1);
						if (!param.sUserPwd.Equals(pwde2))
						{
                            LoginUserResult resn = new LoginUserResult();
                            resn.bResult = false;
                            resn.tradeVer = "1";
                            resn.errMsg = "密码错误！";
                            return resn;
						}
					}

				}
				else
				{
                    Log.WriteDebug(typeof(BLUserInfo), "密码错误:未设置密码" );
                    LoginUserResult resn = new LoginUserResult();
                    resn.bResult = false;
                    resn.tradeVer = "1";
                    resn.errMsg = "请先在后台设置操作员密码！";
                    return resn;
				}

				string operName = dsVip.Rows[0]["oper_name"].ToStringEx();
				// The software name comes from the first sys_t_customer_i row of branch '00'.
				string sSoftName = DbHelperSQL.GetSingle("select top 1 name from sys_t_customer_i  WITH(NOLOCK)  where branch_no='00' ").ToStringEx();

				strSql = new StringBuilder();
				// The requested branch must exist in bi_t_branch_info; its stored number and name
				// fill the result.
				strSql.AppendFormat("select  branch_no,branch_name from bi_t_branch_info  WITH(NOLOCK)  where   branch_no in('{0}')   ", SqlText(param.sBranch_no));
				DataTable dt = DbHelperSQL.QueryTable(strSql.ToString(), DbHelperSQL.connectionStringBy15 + "10;", 10);
				if (dt == null || dt.Rows == null || dt.Rows.Count == 0)
				{
                    Log.WriteDebug(typeof(BLUserInfo), "获取机构失败，该机构不存在" );
                    LoginUserResult result = new LoginUserResult();
                    result.bResult = false;
                    result.tradeVer = "1";
                    result.errMsg = "获取机构失败，该机构不存在！";
                    return result;
				}

				string grant = dsVip.Rows[0]["cashier_grant"].ToStringEx();
                
				res.operid = param.sUserId;
				// Trimmed, so a padded branch_no column comes back without trailing spaces.
				res.sBranch_no = dt.Rows[0]["branch_no"].ToStringEx().Trim();
				res.softid = -7;
				res.softName = sSoftName;
				res.sGrant = grant;
                res.tradeVer = "1";
				// The server's local time, sent in the "yyyy-MM-dd HH:mm:ss" format for the client
				// to use.
				res.dSerTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
				// Session key made by HashEncode.GetKey from the fixed id "-7", the user id and
				// the branch number.
				res.sKey = HashEncode.GetKey("-7", param.sUserId, param.sBranch_no);
                sys_t_branch_info bmodel = new sys_t_branch_info();
				// The branch validity details are built here rather than read from the database.
				// The window runs from one year before to one year after the current time, with
				// 999 days, status "1" and version "1".
				bmodel.branch_end = DateTime.Now.AddYears(1).ToString("yyyy-MM-dd HH:mm:ss");
                bmodel.branch_name = dt.Rows[0]["branch_name"].ToStringEx();
                bmodel.branch_no = param.sBranch_no;
				bmodel.branch_start = DateTime.Now.AddYears(-1).ToString("yyyy-MM-dd HH:mm:ss");
				bmodel.branch_status = "1";
                bmodel.branch_ver = "1";
				bmodel.iDay = 999;
				bmodel.softid = -7;
                res.branchInfo = bmodel;
                res.bResult = true;
				res.errMsg = "登录成功！";
				
                // Writes the operator log only after every check has passed and res has been
                // filled in.
                new DataOperationBL().InsertOperatorLogByHX(param, operName);
			}
			catch (SqlException exp)
			{
                // SqlException is caught before Exception because it is the more specific type.
                // Either way res keeps bResult false unless it was already set.
                Log.WriteLog(typeof(BLUserInfo), exp);
				res.errMsg = "数据库信息错误，请检查数据库IP，端口，用户、密码是否设置正确";
			}
			catch (Exception exp)
			{
                Log.WriteLog(typeof(BLUserInfo), exp);
				res.errMsg = "数据错误";
			}
			return res;

		}
		#endregion

		#region 更新图片
        /// <summary>
        /// 更新图片(后台图片模块【1.图片展示,2.商品列表小图】条件应用，非全部下载)
        /// </summary>
        /// <returns></returns>
        public override Result UpdatePic(imageParam param)
        {
            // Sends image records (model 'I') to the client and makes sure each one exists as a
            // file under Temp//pic//, with a thumbnail under Temp//pic//small//. A file is
            // downloaded from the database only when it is missing or its MD5 no longer matches.
            Result res = new Result();
            if (param == null || param.softid != -7)
            {
                res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return res;
            }
            StringBuilder strSql = new StringBuilder();
            // With item numbers, every image of those items is selected; without them, one page of
            // 10 images ordered by pic_id, image_id and flow_id is returned.
            if (param.itemNoList != null && param.itemNoList.Count > 0)
            {
                strSql.Append(" select  pic_id,image_id,flow_id,pic_name,pic_md5,Convert(BigInt ,local_version) as local_version  from sys_t_image  where model_id='I' ");
                // Joins the escaped item numbers with "','" so that, wrapped in in('...'), each
                // becomes its own literal. For example A1 and B'2 give in('A1','B''2').
                string item = String.Join("','", param.itemNoList.Select(s => SqlText(s)).ToArray());
                Log.WriteDebug(typeof(BizAndroidCashierLogin), "item:" + item);
                strSql.AppendFormat(" and image_id in('{0}') ", item);
            }
            else
            {
                // A page index of zero or less is treated as the first page.
                param.pageIndex = param.pageIndex <= 0 ? 1 : param.pageIndex;
                strSql.Append("select * from");
                strSql.Append("  (select ROW_NUMBER() Over(order by a.pic_id,a.image_id ,a.flow_id ) as rowNum,a.pic_id,a.image_id,a.flow_id,a.pic_name,a.pic_md5,Convert(BigInt ,a.local_version)  as local_version ");
                strSql.Append(" from sys_t_image a where model_id='I' ");
                // Page n covers rows (n-1)*10+1 through n*10. For example page 3 selects rows 21
                // to 30.
                strSql.AppendFormat("  )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 10 + 1, param.pageIndex * 10);
            }
            Log.WriteInfo(typeof(BizAndroidCashierLogin), "strSql:" + strSql.ToString());
            List<sys_t_imageResult> list = new List<sys_t_imageResult>();
            // Uses the single-argument QueryTable overload, unlike the branch and register queries
            // above.
            DataTable dTable = DbHelperSQL.QueryTable(strSql.ToString());
            if (dTable != null && dTable.Rows != null && dTable.Rows.Count > 0)
            {
                sys_t_imageResult imageModel;
                foreach (DataRow dr in dTable.Rows)
                {
                    imageModel = new sys_t_imageResult();
                    imageModel.softid = -7;
                    imageModel.pic_id = dr["pic_id"].ToIntEx();
                    imageModel.image_id = dr["image_id"].ToStringEx();
                    imageModel.flow_id = dr["flow_id"].ToStringEx();
                    imageModel.pic_name = dr["pic_name"].ToStringEx();
                    imageModel.pic_md5 = dr["pic_md5"].ToStringEx();
                    imageModel.local_version = dr["local_version"].ToInt64Ex();

                    // These relative paths are returned to the client as they are and also
                    // appended to the application base directory to build the local file names.
                    string picLarge = "Temp//pic//";
                    string picSmall = "Temp//pic//small//";
                    imageModel.picture = picLarge + imageModel.pic_name;
                    imageModel.sm_picture = picSmall + imageModel.pic_name;
                    list.Add(imageModel);

                    string domainDir = AppDomain.CurrentDomain.BaseDirectory;
                    // Both folders are created on demand, so the first image written creates the
                    // folder tree.
                    if (!Directory.Exists(domainDir + picLarge))
                    {
                        Directory.CreateDirectory(domainDir + picLarge);
                    }
                    if (!Directory.Exists(domainDir + picSmall))
                    {
                        Directory.CreateDirectory(domainDir + picSmall);
                    }
                    string fileNameLarge = domainDir + picLarge + imageModel.pic_name;
                    string fileNameSmall = domainDir + picSmall + imageModel.pic_name;
                    // An existing large file whose MD5 matches the database value is kept. Only a
                    // missing thumbnail is regenerated, and the download step is skipped.
                    if (File.Exists(fileNameLarge)) //判断是否有文件是否更改
                    {
                        string md5Pic = FileHandler.GetFileMD5(fileNameLarge);
                        Log.WriteDebug(typeof(BizAndroidCashierLogin), "第7步，pic_md5:" + imageModel.pic_md5 + " , md5Pic:" + md5Pic);
                        // The database MD5 is trimmed and compared case-sensitively with
                        // GetFileMD5's output, so the two must use the same letter case for a
                        // match.
                        if (imageModel.pic_md5.Trim().Equals(md5Pic))
                        {
                            if (!File.Exists(fileNameSmall)) //查看小图如果不存在则生成
                            {
                                // Thumbnails fit within 350 by 170 pixels; AdjustSize keeps the
                                // aspect ratio.
                                int width = 350;
                                int height = 170;
                                bool flag = MakeThumbnail2(fileNameLarge, fileNameSmall, width, height);
                            }
                            continue;
                        }
                        else
                        {
                            // On a mismatch both the large file and its thumbnail are deleted, so
                            // the thumbnail is rebuilt from the new download.
                            FileHandler.FileDel(fileNameLarge);
                            FileHandler.FileDel(fileNameSmall);
                        }
                    }
                    // Fetches the image blob for exactly this image_id, flow_id and pic_id,
                    // separately from the listing query above.
                    strSql = new StringBuilder();
                    strSql.Append("select  picture from sys_t_image  where model_id='I' ");
                    strSql.AppendFormat(" and image_id in('{0}') ", SqlText(imageModel.image_id));
                    strSql.AppendFormat("  and flow_id  in('{0}') ", SqlText(imageModel.flow_id));
                    strSql.AppendFormat("  and pic_id  in({0}) ", imageModel.pic_id);
                    DataTable dtable = DbHelperSQL.QueryTable(strSql.ToString());
                    if (dtable != null && dtable.Rows != null && dtable.Rows.Count > 0)
                    {
                        byte[] content = new byte[0];
                        foreach (DataRow dr1 in dtable.Rows)
                        {
                            // Rows whose picture column is blank are skipped, so no file is
                            // written for them.
                            if (!string.IsNullOrWhiteSpace(dr1["picture"].ToStringEx()))
                            {
                                content = (byte[])dr1["picture"];
                            }
                            else
                            {
                                continue;
                            }
                            MemoryStream ms = new MemoryStream(content);
                            // FileMode.Create truncates any existing file. If several rows match,
                            // each one overwrites the same file and the last row wins.
                            FileStream fs = new FileStream(fileNameLarge, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite);
                            ms.WriteTo(fs);
                            ms.Close();
                            fs.Close();
                            if (!File.Exists(fileNameSmall)) //查看小图如果不存在则生成
                            {
                                int width = 350;
                                int height = 170;
                                bool flag = MakeThumbnail2(fileNameLarge, fileNameSmall, width, height);
                            }
                        }

                    }
                }
            }
            else
            {
                errorEr = ErrorCode.SERVICE_OVER_TIME;
                res.sErrCode = ((int)errorEr).ToString();
            }
            // The list holds an entry for every selected row, whether its file was reused,
            // downloaded or skipped.
            res.oResult = JsonHelp.ToString(list);
            res.bResult = true;
            return res;
        }
        /// <summary>
        /// Writes a thumbnail of originalImagePath that fits inside width by height. Files strictly
        /// between 20 and 180 KB go to GenerateHighThumbnail; other sizes are drawn here and saved
        /// in a format chosen by the file extension.
        /// </summary>
        public bool MakeThumbnail2(string originalImagePath, string thumbnailPath, int width, int height)
        {
            bool flag = true;
            // Size in kilobytes. For example a 100 KB file takes the high-quality path, while a 15
            // KB or 200 KB file is drawn here.
            double fileSize = new FileInfo(originalImagePath).Length / 1024.0;
            if (fileSize > 20 && fileSize < 180)
            {
                return GenerateHighThumbnail(originalImagePath, thumbnailPath, width, height);
            }
            // Loaded before the try, so a file that cannot be read as an image throws before any
            // cleanup is needed. The finally below disposes it and releases the file.
            Image originalImage = Image.FromFile(originalImagePath);
            Image bitmap = null;
            Graphics g = null;
            try
            {
            int towidth = width;
            int toheight = height;
            int x = 0;
            int y = 0;
            int ow = originalImage.Width;
            int oh = originalImage.Height;
            string flag2 = "0";
             
            // AdjustSize is called twice with the same arguments, once for each dimension.
            towidth = AdjustSize(width, height, originalImage.Width, originalImage.Height).Width;
            toheight = AdjustSize(width, height, originalImage.Width, originalImage.Height).Height;
            // Nearest-neighbour interpolation is chosen when the source is less than 100 pixels
            // wider, or less than 100 pixels taller, than the box; that includes sources smaller
            // than the box. For example a 400 by 600 source against 350 by 170 differs in width by
            // only 50, so it takes nearest-neighbour.
            if (originalImage.Width - width < 100)
            {
                flag2 = "1";
            }
            if (originalImage.Height - height < 100)
            {
                flag2 = "1";
            }
            // Graphics.FromImage cannot draw on an indexed-pixel bitmap, so indexed sources get a
            // 32-bit ARGB canvas instead of their own format.
            bitmap = new Bitmap(towidth, toheight, (originalImage.PixelFormat & System.Drawing.Imaging.PixelFormat.Indexed) != 0 ? System.Drawing.Imaging.PixelFormat.Format32bppArgb : originalImage.PixelFormat);
            g = Graphics.FromImage(bitmap);
            if (flag2 == "1")
            {
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
            }
            else
            {
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
            }
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            // Clearing to transparent only keeps a transparent background in formats that store
            // alpha, such as PNG.
            g.Clear(Color.Transparent);
            // The whole source rectangle (x and y are both zero) is scaled into the target
            // rectangle.
            g.DrawImage(originalImage, new Rectangle(0, 0, towidth, toheight), new Rectangle(x, y, ow, oh), GraphicsUnit.Pixel);
                string fileExtension = System.IO.Path.GetExtension(originalImagePath).ToLower();
                // The format follows the source extension, lower-cased. Extensions other than
                // .gif, .bmp and .png, including .jpg and .jpeg, are saved as JPEG.
                switch (fileExtension)
                {
                    case ".gif":
                        bitmap.Save(thumbnailPath, System.Drawing.Imaging.ImageFormat.Gif); break;
                    case ".jpg":
                    case ".jpeg":
                    default:
                        bitmap.Save(thumbnailPath, System.Drawing.Imaging.ImageFormat.Jpeg); break;
                    case ".bmp":
                        bitmap.Save(thumbnailPath, System.Drawing.Imaging.ImageFormat.Bmp); break;
                    case ".png":
                        bitmap.Save(thumbnailPath, System.Drawing.Imaging.ImageFormat.Png); break;
                }
                flag = true;
            }
            catch (Exception e)
            {
                // The exception is rethrown after cleanup, so callers never receive false from
                // this method; a failure always reaches them as an exception.
                flag = false;
                throw e;
            }
            finally
            {
                // Disposing originalImage releases the lock Image.FromFile holds on the file,
                // which the caller may later delete.
                originalImage.Dispose();
                if (bitmap != null) bitmap.Dispose();
                if (g != null) g.Dispose();
            }
            return flag;

        }
        /// <summary>
        /// 这个方法用来将图片转为高清画质缩略图（当图片大于20小于180时）
        /// </summary>
        /// <param name="oldImagePath">旧图片</param>
        /// <param name="newImagePath">新图片</param>
        /// <param name="width">宽度</param>
        /// <param name="height">高度</param>
        public bool GenerateHighThumbnail(string oldImagePath, string newImagePath, int width, int height)
        {

            // Image.FromFile keeps the source file locked until it is disposed at the end of the
            // method.
            Image oldImage = Image.FromFile(oldImagePath);

            int ii = AdjustSize(width, height, oldImage.Width, oldImage.Height).Width;
            int jj = AdjustSize(width, height, oldImage.Width, oldImage.Height).Height;

            // GetThumbnailImage needs an abort callback; ThumbnailCallback always returns false,
            // so generation is never cancelled.
            Image img = oldImage.GetThumbnailImage(ii, jj, new Image.GetThumbnailImageAbort(ThumbnailCallback), IntPtr.Zero);

            // The thumbnail is copied into a Bitmap so it can be saved with an explicit encoder.
            Bitmap img2 = new Bitmap(img);

            // This path always encodes as JPEG at quality 100, whatever the file extension.
            System.Drawing.Imaging.ImageCodecInfo ici = GetEncoderInfo("image/jpeg");
            // If no JPEG encoder is installed, nothing is saved, yet the method still returns true
            // below.
            if (ici != null)
            {
                System.Drawing.Imaging.EncoderParameters eps = new System.Drawing.Imaging.EncoderParameters(1);

                eps.Param[0] = new System.Drawing.Imaging.EncoderParameter(System.Drawing.Imaging.Encoder.Quality, 100L);
                img2.Save(newImagePath, ici, eps);
                eps.Dispose();
                eps = null;
            }
            ici = null;

            img2.Dispose();
            img2 = null;

            img.Dispose();
            img = null;

            oldImage.Dispose();
            oldImage = null;
            return true;
        }

        /// <summary>
        /// Abort callback required by Image.GetThumbnailImage; returning false lets thumbnail
        /// generation continue.
        /// </summary>
        private static bool ThumbnailCallback()
        {
            return false;
        }

        /// <summary>
        /// Linear search over the installed GDI+ encoders for an exact MIME-type match. Returns
        /// null when none matches.
        /// </summary>
        private static System.Drawing.Imaging.ImageCodecInfo GetEncoderInfo(string mimeType)
        {
            int i;
            System.Drawing.Imaging.ImageCodecInfo[] encoders = System.Drawing.Imaging.ImageCodecInfo.GetImageEncoders();
            for (i = 0; i < encoders.Length; i++)
            {
                if (encoders[i].MimeType == mimeType)
                    return encoders[i];
            }
            return null;
        }

        /// <summary>
        /// 根据指定的大小计算应该进行缩放后的图片大小
        /// </summary>
        /// <param name="spcWidth">规定的指定宽度</param>
        /// <param name="spcHeight">规定的指定高度</param>
        /// <param name="orgWidth">当前图片原始宽度</param>
        /// <param name="orgHeight">当前图片原始高度</param>
        /// <returns></returns>
        public static PicSize AdjustSize(int spcWidth, int spcHeight, int orgWidth, int orgHeight)
        {
            PicSize size;
            size = new PicSize();
            // A source that already fits the box keeps its size and is never enlarged.
            if (orgWidth <= spcWidth && orgHeight <= spcHeight)
            {
                size.Width = orgWidth;
                size.Height = orgHeight;
            }
            else
            {
                // x and y are the factors by which each dimension exceeds the box; the larger one
                // decides which side is pinned.
                float x = (float)orgWidth / (float)spcWidth;
                float y = (float)orgHeight / (float)spcHeight;
                // Width is the tighter side. For example 1000 by 400 into 350 by 170 gives x ≈
                // 2.857 and y ≈ 2.353, so the width becomes 350 and the height round(400 / 2.857)
                // = 140.
                if (x > y)
                {
                    size.Width = spcWidth;
                    size.Height = (int)(x >= 1 ? Math.Round(orgHeight / x) : Math.Round(orgHeight * x));
                }
                else if (x < y)
                {
                    size.Height = spcHeight;
                    size.Width = (int)(y >= 1 ? Math.Round(orgWidth / y) : Math.Round(orgWidth * y));
                }
                else
                {
                    // Equal ratios mean the source has the box's proportions, so it takes the box
                    // size exactly.
                    size.Width = spcWidth;
                    size.Height = spcHeight;
                }
            }
            return size;
        }
		#endregion

		#region 查询图片信息
		/// <summary>
		/// 查询图片信息
		/// </summary>
		/// <param name="param"></param>
		/// <returns></returns>
		public override Result SelPicInfo(selImageParam param)
		{
            // Returns image records of one kind and makes sure each exists as a file. Type "1" is
            // product images (model 'I') under Temp//pic//, "3" is order images (model 'S') under
            // Temp//orderPic//, and "A" is member images (model 'A') under Temp//vip//. Any other
            // type is refused.
            Result res = new Result();
            if (param == null || param.softid != -7)
            {
                res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return res;
            }
            string pic = "Temp//pic//";
            string model_id=string.Empty;
            StringBuilder strSql = new StringBuilder();
            if (param.type == "1")
            {
                model_id = "I";
                strSql.Append("select pic_id,image_id,flow_id,pic_name,pic_md5 from sys_t_image  where model_id='I' ");
                // "WHERE 1=0" contributes no rows, so only the OR conditions added below can
                // match. With no item_no, barcode or item_subno given, nothing is returned.
                strSql.Append(" and image_id in(select item_no from view_item_subno WHERE  1=0  ");
                if (!string.IsNullOrWhiteSpace(param.item_no))
                    strSql.AppendFormat(" or item_no = '{0}'   ", SqlText(param.item_no));
                if (!string.IsNullOrWhiteSpace(param.barcode))
                    strSql.AppendFormat("   or item_barcode = '{0}' or barcode = '{0}' ", SqlText(param.barcode));
                if (!string.IsNullOrWhiteSpace(param.item_subno))
                    strSql.AppendFormat("   or item_subno = '{0}'  ", SqlText(param.item_subno));
                strSql.Append(" ) ");
            }
            else if (param.type == "2")
            {
                // Type "2" is always refused.
                res.bResult = false;
                res.errMsg = "不存在色码图片";
                return res;
            }
            else if (param.type == "3")
            {
                // For order and member images item_no carries the order number or member number,
                // and it is required.
                if (string.IsNullOrWhiteSpace(param.item_no))
                {
                    res.bResult = false;
                    res.errMsg = "请输入对应单号";
                    return res;
                }
                pic = "Temp//orderPic//";
                model_id = "S";
                strSql.Append("select pic_id,image_id,flow_id,pic_name,pic_md5 from sys_t_image  where model_id='S' ");
                strSql.AppendFormat(" and image_id = '{0}'   ", SqlText(param.item_no));
            }
            else if (param.type == "A")
            {
                if (string.IsNullOrWhiteSpace(param.item_no))
                {
                    res.bResult = false;
                    res.errMsg = "请输入对应会员号";
                    return res;
                }
                pic = "Temp//vip//";
                model_id = "A";
                strSql.Append("select pic_id,image_id,flow_id,pic_name,pic_md5 from sys_t_image  where model_id='A' ");
                strSql.AppendFormat(" and image_id = '{0}'   ", SqlText(param.item_no));
            }
            else
            {
                res.bResult = false;
                res.errMsg = "不存在此类型图片";
                return res;
            }
            Log.WriteDebug(typeof(BizAndroidCashierLogin), "strSql:" + strSql.ToString());

            List<sys_t_imageResult> list = new List<sys_t_imageResult>();
            DataTable dTable = DbHelperSQL.QueryTable(strSql.ToString());
            if (dTable != null && dTable.Rows != null && dTable.Rows.Count > 0)
            {
                sys_t_imageResult imageModel;
                foreach (DataRow dr in dTable.Rows)
                {
                    imageModel = new sys_t_imageResult();
                    imageModel.softid = -7;
                    imageModel.pic_id = dr["pic_id"].ToIntEx();
                    imageModel.image_id = dr["image_id"].ToStringEx();
                    imageModel.flow_id = dr["flow_id"].ToStringEx();
                    imageModel.pic_name = dr["pic_name"].ToStringEx();
                    imageModel.pic_md5 = dr["pic_md5"].ToStringEx();
                    imageModel.picture = pic + imageModel.pic_name;
                    list.Add(imageModel);

                    string domainDir = AppDomain.CurrentDomain.BaseDirectory;
                    if (!Directory.Exists(domainDir + pic))
                    {
                        Directory.CreateDirectory(domainDir + pic);
                    }
                    string fileName = domainDir + pic + imageModel.pic_name;
                    Log.WriteDebug(typeof(BizAndroidCashierLogin), "第3步，保存图片地址=" + fileName);
                    // A local file with a matching MD5 is reused; otherwise it is deleted and
                    // rewritten from the database.
                    if (File.Exists(fileName))
                    {
                        string md5Pic = FileHandler.GetFileMD5(fileName);
                        Log.WriteDebug(typeof(BizAndroidCashierLogin), "第7步，pic_md5:" + imageModel.pic_md5 + " , md5Pic:" + md5Pic);
                        if (imageModel.pic_md5.Trim().Equals(md5Pic))
                        {
                            continue;
                        }
                        FileHandler.FileDel(fileName);
                    }

                    strSql = new StringBuilder();
                    // model_id is one of the fixed letters set above, so it is inserted without
                    // escaping.
                    strSql.AppendFormat("select  picture from sys_t_image  where model_id='{0}' ", model_id);
                    strSql.AppendFormat(" and image_id in('{0}') ", SqlText(imageModel.image_id));
                    strSql.AppendFormat("  and flow_id  in('{0}') ", SqlText(imageModel.flow_id));
                    strSql.AppendFormat("  and pic_id  in({0}) ", imageModel.pic_id);
                    Log.WriteDebug(typeof(BizAndroidCashierLogin), "第5步，保存图片=" + strSql.ToString());
                    DataTable dtable = DbHelperSQL.QueryTable(strSql.ToString());
                    if (dtable != null && dtable.Rows != null && dtable.Rows.Count > 0)
                    {
                        byte[] content = new byte[0];
                        foreach (DataRow dr1 in dtable.Rows)
                        {
                            // Unlike UpdatePic, a blank picture does not skip the row: content
                            // keeps its previous value. The first such row therefore writes an
                            // empty file, and a later one rewrites the previous row's bytes.
                            if (!string.IsNullOrWhiteSpace(dr1["picture"].ToStringEx()))
                            {
                                content = (byte[])dr1["picture"];
                            }
                            MemoryStream ms = new MemoryStream(content);
                            // FileMode.Create truncates, so with several matching rows the last
                            // one decides the file's content.
                            FileStream fs = new FileStream(fileName, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite);
                            ms.WriteTo(fs);
                            ms.Close();
                            fs.Close();

                        }

                    }
                }

            }
            else
            {
                errorEr = ErrorCode.SERVICE_OVER_TIME;
                res.sErrCode = ((int)errorEr).ToString();
            }

            res.oResult = JsonHelp.ToString(list);
            res.bResult = true;
            return res;
        }
		#endregion

		#region 删除图片信息
		/// <summary>
		/// 删除图片信息
		/// </summary>
		/// <param name="param"></param>
		/// <returns></returns>
        public override Result DelPicInfo(delImageParam param)
        {
            // Deletes the sys_t_image rows for one image_id and flow_id of the requested kind. It
            // uses the same type codes as SelPicInfo: "1", "3" and "A", with "2" and anything else
            // refused.
            Result res = new Result();
            if (param == null || param.softid != -7)
            {
                res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return res;
            }
            string model_id = string.Empty;
            switch (param.type)
            {
                case "1":
                    model_id = "I";
                    break;
                case "2":
                    res.bResult = false;
                    res.errMsg = "不存在色码图片";
                    return res;
                case "3":
                    model_id = "S";
                    break;
                case "A":
                    model_id = "A";
                    break;
                default:
                    res.bResult = false;
                    res.errMsg = "不存在此类型图片";
                    return res;
            }
            StringBuilder strSql = new StringBuilder();
            // No pic_id is given, so every picture stored under this image_id and flow_id pair is
            // removed.
            strSql.AppendFormat("delete from sys_t_image  where model_id='{0}' ", model_id);
            strSql.AppendFormat(" and  image_id = '{0}'  ", SqlText(param.item_no));
            strSql.AppendFormat(" and flow_id = '{0}' ", SqlText(param.flow_id));
            Log.WriteDebug(typeof(BizAndroidCashierLogin), "strSql:" + strSql.ToString());
            List<sys_t_imageResult> list = new List<sys_t_imageResult>();
            // The row count is not checked; the SUCCESS code and bResult true are set even when
            // nothing was deleted.
            DbHelperSQL.ExecuteSql(strSql.ToString());
            errorEr = ErrorCode.SUCCESS;
            res.sErrCode = ((int)errorEr).ToString();
            res.bResult = true;
            return res;
        }
		#endregion

		#region 微广
		/// <summary>
		/// 广告登陆
		/// </summary>
		/// <param name="param"></param>
		/// <returns></returns>
		public override Result GGLogin(GGParam param)
		{
            // Logs in to the remote advertising service and returns that service's Result as it
            // was deserialized.
            Result res = new Result();
            if (param == null || param.softid != -7)
            {
                res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return res;
            }
            string serviceAdURL = "http://ads.example/login.ashx";

            // The password is not sent as typed: it is wrapped in two fixed strings and
            // MD5-hashed.
            string md55 = HashEncode.GetMD5("SALT_PREFIX" + param.cust_pw + "SALT_SUFFIX");
            // A missing vendor id is sent as an empty string rather than null.
            string vendorId = string.IsNullOrWhiteSpace(param.vendor_id) ? "" : param.vendor_id;
            // The JSON request body is built by string concatenation with the keys cust_id,
            // cust_pw and vendorId, then Base64-encoded.
            string json = "{\"cust_id\":\"" + param.cust_id + "\",\"cust_pw\":\"" + md55 + "\",\"vendorId\":\"" + vendorId  + "\"}";
            string strParam = HashEncode.EncodeBase64(json);


			// The request signature is the MD5 of a fixed key followed by the Base64 payload.
			// Every advertising call below signs its payload the same way.
			string md5 = HashEncode.GetMD5("SIGN_KEY" + strParam); ;
            string search_result = Post.UpData(serviceAdURL, strParam, md5, "login");
			Log.WriteDebug(typeof(BizAndroidCashierLogin), "search_result:" + search_result);
			// The remote reply replaces res entirely, so bResult and errMsg come from the
			// advertising service, not from this method.
			res = JsonHelp.ToObject<Result>(search_result);
            Log.WriteDebug(typeof(BizAndroidCashierLogin), "search_result1:" + JsonHelp.ToString(res));
            return res;
		}

		/// <summary>
		/// 获取广告机列表
		/// </summary>
		/// <param name="param"></param>
		/// <returns></returns>
		public override Result GetScreenList(GGParam param)
		{
            // Asks the advertising service for the screens of a customer and branch. On success it
            // returns only the PageList part of the reply.
            Result res = new Result();
            if (param == null || param.softid != -7)
            {
                res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return res;
            }
            string serviceAdURL = "http://ads.example/GetScreenList.ashx";

            string json = "{\"cust_id\":\"" + param.cust_id + "\",\"branch_no\":\"" + param.branch_no + "\"}";

            string strParam = HashEncode.EncodeBase64(json);


			string md5 = HashEncode.GetMD5("SIGN_KEY" + strParam); ;
            string search_result = Post.UpData(serviceAdURL, strParam, md5, "getscreenlist");
			Log.WriteDebug(typeof(BizAndroidCashierLogin), "search_result:" + search_result);
			Hashtable ht = new Hashtable();

            res = JsonHelp.ToObject<Result>(search_result);
            // The reply is parsed twice: once as a Result for the status, and once as a Hashtable
            // to get oResult as raw text.
            if (res.bResult) 
            {
                ht = JsonHelp.ToObject<Hashtable>(search_result);
                // Line breaks are removed before the nested oResult text is parsed again. For
                // example an oResult of {"PageList":[...]} leaves only the [...] text in
                // res.oResult.
                string oResult = (ht["oResult"]).ToStringEx().Replace(Environment.NewLine, string.Empty);
                if (!string.IsNullOrWhiteSpace(oResult))
                {

                    Hashtable ht2 = JsonHelp.ToObject<Hashtable>(oResult);
                    string pageList = (ht2["PageList"]).ToStringEx().Replace(Environment.NewLine, string.Empty);
                    res.oResult = pageList;
                }
            }
            Log.WriteDebug(typeof(BizAndroidCashierLogin), "search_result1:" + JsonHelp.ToString(res));
            return res;
		}
		/// <summary>
		/// 绑定广告机
		/// </summary>
		/// <param name="param"></param>
		/// <returns></returns>
		public override Result BindScreen(GGParam param)
		{
            // Binds a screen for the customer, vendor and branch. On success oResult is replaced
            // with the service's raw oResult text, stripped of line breaks.
            Result res = new Result();
            if (param == null || param.softid != -7)
            {
                res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return res;
            }
            string serviceAdURL = "http://ads.example/Bind.ashx";

            string json = "{\"cust_id\":\"" + param.cust_id + "\",\"vendorId\":\"" + param.vendor_id + "\",\"branch_no\":\"" + param.branch_no + "\"}";
            string strParam = HashEncode.EncodeBase64(json);


			string md5 = HashEncode.GetMD5("SIGN_KEY" + strParam); ;
            string search_result = Post.UpData(serviceAdURL, strParam, md5, "bind");
			Log.WriteDebug(typeof(BizAndroidCashierLogin), "search_result:" + search_result);
			Hashtable ht = new Hashtable();

            res = JsonHelp.ToObject<Result>(search_result);
            if (res.bResult)
            {
                ht = JsonHelp.ToObject<Hashtable>(search_result);
                // Read through a Hashtable so the nested value is kept as text instead of being
                // left to the Result deserializer.
                string oResult = (ht["oResult"]).ToStringEx().Replace(Environment.NewLine, string.Empty);
                if (!string.IsNullOrWhiteSpace(oResult))
                {
                    res.oResult = oResult;
                }
            }
            Log.WriteDebug(typeof(BizAndroidCashierLogin), "search_result1:" + JsonHelp.ToString(res));
            return res;
		}

		/// <summary>
		/// 获取广告内容
		/// </summary>
		/// <param name="param"></param>
		/// <returns></returns>
		public override Result SelectGG(GGParam param)
		{
            // Fetches advertising content for the customer, vendor and branch with the "getsend"
            // action, unwrapping oResult the same way BindScreen does.
            Result res = new Result();
            if (param == null || param.softid != -7)
            {
                res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return res;
            }
            string serviceAdURL = "http://ads.example/Send.ashx";

            string json = "{\"cust_id\":\"" + param.cust_id + "\",\"vendorId\":\"" + param.vendor_id + "\",\"branch_no\":\"" + param.branch_no + "\"}";
            string strParam = HashEncode.EncodeBase64(json);


			string md5 = HashEncode.GetMD5("SIGN_KEY" + strParam);
            string search_result = Post.UpData(serviceAdURL, strParam, md5, "getsend");
			Log.WriteDebug(typeof(BizAndroidCashierLogin), "search_result:" + search_result);
			Hashtable ht = new Hashtable();

            res = JsonHelp.ToObject<Result>(search_result);

			if (res.bResult)
			{
				ht = JsonHelp.ToObject<Hashtable>(search_result);
				string oResult = (ht["oResult"]).ToStringEx().Replace(Environment.NewLine, string.Empty);
                Log.WriteDebug(typeof(BizAndroidCashierLogin), "orlt:" + oResult);
				// A blank oResult leaves the value from the first deserialization in place.
				if (!string.IsNullOrWhiteSpace(oResult))
				{
                    res.oResult = oResult;
				}
			}
            Log.WriteDebug(typeof(BizAndroidCashierLogin), "search_result1:" + JsonHelp.ToString(res));
            return res;
		}
		/// <summary>
		/// 更新状态
		/// </summary>
		/// <param name="param"></param>
		/// <returns></returns>
		public override Result UpdateStatus(GGParam param)
		{
            // Posts to the same endpoint as SelectGG but with the "upadstatus" action, adding
            // imp_id to identify which item's status changes. The service's Result is returned as
            // it stands.
            Result res = new Result();
            if (param == null || param.softid != -7)
            {
                res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return res;
            }
            string serviceAdURL = "http://ads.example/Send.ashx";

            string json = "{\"cust_id\":\"" + param.cust_id + "\",\"vendorId\":\"" + param.vendor_id + "\",\"branch_no\":\"" + param.branch_no + "\",\"imp_id\":\"" + param.imp_id + "\"}";
            string strParam = HashEncode.EncodeBase64(json);


			string md5 = HashEncode.GetMD5("SIGN_KEY" + strParam); ;
            string search_result = Post.UpData(serviceAdURL, strParam, md5, "upadstatus");
			Log.WriteDebug(typeof(BizAndroidCashierLogin), "search_result:" + search_result);
            res = JsonHelp.ToObject<Result>(search_result);
            Log.WriteDebug(typeof(BizAndroidCashierLogin), "search_result1:" + JsonHelp.ToString(res));
            return res;
		}
        #endregion

        #region 微广3.0

        /// <summary>
        /// 广告获取初始化物料
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result DownAdMeta(GGParam param)
        {
            // Lists the ad items assigned to a branch or to every branch ('*'), with file name,
            // MD5 and length, so the client can download them.
            Result res = new Result();
            if (param == null || param.softid != -7)
            {
                res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return res;
            }
            // Counts user tables named pos_t_ad_apply in sysobjects. Zero means the database has
            // no advertising module, and the call stops with an upgrade message.
            int ver = DbHelperSQL.GetSingle(" SELECT count(*) FROM  dbo.sysobjects  WHERE id = OBJECT_ID(N'[pos_t_ad_apply]') AND type in (N'U')").ToIntEx();
            if (ver <= 0)
            {
                res.errMsg = "当前后台管理系统版本过低，没有广告相关模块，请升级 智云管理系统版本!";
                return res;
            }

            // Follows apply → meta → itemmeta → item, so each item appears once for every matching
            // apply row. Items linked through both the branch and '*' can therefore appear more
            // than once.
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select d.item_id,d.item_name,d.file_name,d.file_md5,c.file_lenth  ");
            strSql.Append(" from pos_t_ad_apply a,pos_t_ad_meta b,pos_t_ad_itemmeta c,pos_t_ad_item d ");
            strSql.Append(" where (a.branch_no = @branch_no or a.branch_no ='*') ");
            strSql.Append(" and a.meta_id = b.meta_id and b.meta_id = c.meta_id and c.item_id = d.item_id ");
            SqlParameter[] parameters ={
					        new SqlParameter("@branch_no",SqlDbType.VarChar,6)
					        };
            parameters[0].Value = param.branch_no;
            
            Log.WriteDebug(typeof(BLUserInfo), "下载广告信息：" + strSql.ToString());
            DataTable dTable = DbHelperSQL.QueryTable(strSql.ToString(),parameters);
            List<GGItemInfoResult> list = new List<GGItemInfoResult>();

            // Success is set before the row check, so an empty result still counts as success,
            // with a message and a serialized empty list.
            res.bResult = true;
            if (dTable == null || dTable.Rows == null || dTable.Rows.Count <= 0)
            {
                res.errMsg = "查询成功，没有广告数据！";
                res.oResult = JsonHelp.ToString(list);
                return res;
            }
            list = JsonHelp.DataTableChangeList<GGItemInfoResult>(dTable);
            res.oResult = JsonHelp.ToString(list);
            return res;
        }

        public override Result GetGGAddr(GGParam param)
        {
            // Returns the advertising server settings along with the hq_clearround system value.
            Result res = new Result();
            if (param == null || param.softid != -7)
            {
                res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return res;
            }
            // A null configuration means no advertising address has been set up, so the call fails
            // with a pointer to the settings page.
            Server serverEntity = BLUitils.GetServerDownCfg();
            if (serverEntity == null)
            {
                res.errMsg = "广告地址为空，请在安卓服务端-【广告设置】里面进行设置";
                res.bResult = false;
                return res;
            }
            GGAddrResult gr = new GGAddrResult();
            gr.dbClearround = DbHelperSQL.GetSingle(" SELECT sys_var_value FROM sys_t_system where sys_var_id  = 'hq_clearround' ").ToStringEx();
            gr.db = serverEntity.ipAddr;
            gr.serviceAdURL = serverEntity.serviceAdURL;
            res.oResult = JsonHelp.ToString(gr);
            res.bResult = true;
            Log.WriteDebug(typeof(BizAndroidCashierLogin), "下载广告地址信息:" + JsonHelp.ToString(res));
            return res;
        }
        #endregion
        #region 获取指定用户的门店管理版本兼容
        /// <summary>
        /// Returns "1" when the Finally_UpTime value is at or below the version text in the query;
        /// otherwise it returns the converted empty lookup. The comparison is between strings, so
        /// it follows character order, not numeric version order.
        /// </summary>
        public override string ExistVer()
        {
            string sql = string.Format("select 1 from sys_t_system where sys_var_id='Finally_UpTime'  and sys_var_value<= 'Ver.220329.1600'");
            string ver = DbHelperSQL.GetSingle(sql).ToStringEx();
            return ver;
        }
        #endregion
        #region 执行最后操作日志功能更新脚本
        public override Result ExecOperatorLog(QianTaiLoginParam param)
        {
            // Passes app_ver_type, comp_code and jh to DataOperationBL.ExecOperatorLog and returns
            // its Result.
            Result res = new Result();
            try
            {
                if (param == null || param.iSoftid != -7)
                {
                    res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return res;
                }
                res = new DataOperationBL().ExecOperatorLog(param.app_ver_type, param.comp_code, param.jh);
            }
            catch (SqlException exp)
            {
                // Only the database-error path clears bResult explicitly. The general catch keeps
                // the Result created at the start, because res is only replaced once the delegated
                // call returns.
                res.bResult = false;
                Log.WriteLog(typeof(BLUserInfo), exp);
                res.errMsg = "数据库信息验证错误，请检查数据库IP，端口，用户、密码是否设置正确,服务端是否升级";
            }
            catch (Exception exp)
            {
                Log.WriteLog(typeof(BLUserInfo), exp);
                res.errMsg = "数据错误";
            }
            return res;
        }
        #endregion
    }
}
