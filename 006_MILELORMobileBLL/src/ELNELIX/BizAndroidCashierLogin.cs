/*
 * Serves handheld cashier terminals. Each public entry point first checks the request's softid,
 * then reads or writes SQL Server tables for branches, terminal numbers (netsetup), operator login
 * and product, order or member pictures, or forwards the request to a remote advertising HTTP
 * service. QianTaiLogin chains the private helpers in a fixed order: CheckServiceSiteReturn checks
 * the stored site signature, then CheckJHRetrun compares the terminal record, then the netsetup
 * row is rewritten, then the operator's role, status, branch and password are checked. The picture
 * methods cache blobs from sys_t_image as files under the application base directory and rewrite a
 * file only when its MD5 differs from the stored one. UpdatePic also builds bounded thumbnails
 * through MakeThumbnail2, GenerateHighThumbnail and AdjustSize. The only instance state is
 * errorEr, which is overwritten just before its numeric value is copied into sErrCode.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using MILELOR.Mobile.Model;
using MILELOR.Utility;
using MILELOR.DBUtility;

namespace MILELOR.Mobile.BLL.ELNELIX
{
    /// <summary>
    /// 商务PDABL类
    /// </summary>
    public class BizAndroidCashierLogin : IAndroidCashierLogin
    {
        #region 接口实现
        /// <summary>
        /// Holds the last error code set by any method on this instance. Each method writes it
        /// immediately before converting it to an int string for sErrCode, so no method depends on
        /// a value left by an earlier call.
        /// </summary>
        private MILELOR.Mobile.Model.ErrorCode errorEr;
        /// <summary>
        /// 获取监听程序
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result GetTestChange(GetTestChangeParam param)
        {
            Result result = new Result();
            // Gate shared by most entry points: a null parameter or any softid other than -5
            // returns at once with only errMsg set, before any database access. bResult is never
            // set to true on this path.
            if (param == null || param.softid != -5)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            string sAddress = string.Empty;
            StringBuilder strSql = new StringBuilder();
            // The branch-specific setting in sys_t_system_branch is consulted only when a branch
            // number is supplied. A missing sysVarId is sent as an empty string rather than as a
            // null parameter.
            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                strSql.Append("select sys_var_value  from sys_t_system_branch  where sys_var_id = @sysVarId and branch_no = @branchNo ");
                Log.WriteDebug(typeof(BizAndroidCashierLogin), "strSql:" + strSql.ToString());
                sAddress = DbHelperSQL.GetSingle(strSql.ToString(), new SqlParameter[] {
                    new SqlParameter("@sysVarId", param.sysVarId ?? string.Empty),
                    new SqlParameter("@branchNo", param.branchNo) }).ToStringEx();
            }
            // Falls back to the global sys_t_system value when the branch lookup was skipped or
            // found nothing or only whitespace. For example, branchNo "01" with no matching row
            // ends up returning the sys_t_system value for the same sysVarId.
            if (string.IsNullOrWhiteSpace(sAddress))
            {
                strSql = new StringBuilder();
                strSql.Append("select sys_var_value  from sys_t_system  where sys_var_id = @sysVarId  ");
                Log.WriteDebug(typeof(BizAndroidCashierLogin), "strSql:" + strSql.ToString());
                sAddress = DbHelperSQL.GetSingle(strSql.ToString(), new SqlParameter[] {
                    new SqlParameter("@sysVarId", param.sysVarId ?? string.Empty) }).ToStringEx();
            }
            // oResult can be an empty string when neither table has the variable; bResult is still
            // true in that case, so callers must test the value itself.
            result.oResult = sAddress;
            result.bResult = true;
            return result;
        }
        /// <summary>
        /// 获取机构列表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectBranchList(RParam param)
        {
            Result result = new Result();
            if (param == null || param.softid != -5)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select branch_name,branch_no from bi_t_branch_info  where  ");
            // Only branches flagged for display whose branch_no is exactly two characters long are
            // listed; longer codes are excluded by the len() filter.
            strSql.Append(" display_flag='1' and len(branch_no)=2  ");
            Log.WriteDebug(typeof(BizAndroidCashierLogin), "查询集合 strSql:" + strSql.ToString());
            DataTable table = DbHelperSQL.QueryTable(strSql.ToString());
            List<sys_t_branch_info> list = JsonHelp.DataTableChangeList<sys_t_branch_info>(table);
            // An empty table yields a NO_FIND_DATA code in sErrCode, but bResult is still set to
            // true below, so "no branches" is reported as a successful call with no oResult.
            if (list != null && list.Count > 0)
                result.oResult = JsonHelp.ToString(list);
            else
            {
                this.errorEr = MILELOR.Mobile.Model.ErrorCode.NO_FIND_DATA;
                result.sErrCode = ((int)this.errorEr).ToString();
            }
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// 检查服务端站点
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result CheckServiceSite(AuthorizationCheckParam param)
        {
            Result result = new Result();
            if (param == null || param.softid != -5)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            string dongle = string.Empty;
            // Delegates the signature check and puts the regpos3 value returned through the out
            // parameter into result.key. The Result built by the helper replaces the local one.
            result = CheckServiceSiteReturn(out dongle);
            result.key = dongle;
            return result;
        }

        /// <summary>
        /// 检查服务端站点
        /// </summary>
        /// <param name="dongle"></param>
        /// <returns></returns>
        public Result CheckServiceSiteReturn(out string dongle)
        {
            // Reads the registration values from sys_t_system one query at a time. regpos is the
            // site count, regpos1 the stored signature and regpos3 the value returned as dongle.
            Result result = new Result();
            dongle = string.Empty;
            string regpos = DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id ='regpos'").ToStringEx();
            string regpos1 = DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id ='regpos1'").ToStringEx();
            string regpos2 = DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id ='regpos2'").ToStringEx();
            string regpos3 = DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id ='regpos3'").ToStringEx();
            string regpos4 = DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id ='regpos4'").ToStringEx();
            // dongle is assigned before any check, so the caller receives regpos3 even when the
            // signature check below fails.
            dongle = regpos3;
            //如果获取到的站点数为空的话，不验证MD5
            if (string.IsNullOrWhiteSpace(regpos))
            {
                // When no site count is configured, the signature is not checked at all and the
                // call succeeds; oResult holds whatever ToIntEx makes of the blank value.
                result.oResult = regpos.ToIntEx();
                result.bResult = true;
                return result;
            }
            // The expected signature is the MD5 of the site count text followed by regpos3. For
            // regpos "20" and regpos3 "K1", it is the MD5 of "20K1". Both sides are upper-cased
            // before comparing, so hex case in the stored value does not matter.
            string regposSign = HashEncode.GetMD5(regpos + regpos3);
            if (regpos1.ToUpper() != regposSign.ToUpper())
            {
                // The mismatch is logged with both signatures so the stored and computed values
                // can be compared from the log.
                Log.WriteDebug(typeof(BizAndroidCashierLogin), "站点数：" + regpos + " ， " + regpos3 + " ，DM51： " + regpos1 + " ，DM52：" + regposSign);
                result.errMsg = "服务端站点MD5验证异常，请在后台服务[前台机号授权管理]进行刷新操作!";
                return result;
            }
            // On success oResult carries the site count converted to an int. QianTaiLogin turns it
            // back into a string for regSite.
            result.oResult = regpos.ToIntEx();
            result.bResult = true;
            return result;
        }
        /// <summary>
        /// 检查机号
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result CheckJH(jhParam param)
        {
            Result result = new Result();
            if (param == null || param.softid != -5)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            // The Result from CheckJHRetrun replaces the one created above, so its bResult, errMsg
            // and sErrCode pass to the caller unchanged.
            result = CheckJHRetrun(param.jh, param.branch_no, param.host_id, param.reg_flag);
            return result;
        }

        /// <summary>
        /// Looks up the netsetup row for the terminal number jh and requires branch_no, reg_flag
        /// and host_id to equal the supplied values. The checks run in that order and the first
        /// mismatch returns its own message. The comparisons are ordinal string equality, so case
        /// and surrounding spaces count, and null differs from an empty string.
        /// </summary>
        private Result CheckJHRetrun(string jh, string branch_no, string host_id, string reg_flag)
        {
            Result result = new Result();

            string regpos = DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id ='regpos'").ToStringEx();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select reg_flag,host_id,branch_no from netsetup  where ");
            strSql.Append("  jh=@jh ");
            Log.WriteDebug(typeof(BizAndroidCashierLogin), "strSql:" + strSql.ToString());
            // A null jh is sent as an empty string, so it can only match a row whose jh is empty.
            DataTable table = DbHelperSQL.QueryTable(strSql.ToString(), new SqlParameter[] {
                new SqlParameter("@jh", jh ?? string.Empty) });
            List<netsetup> list = JsonHelp.DataTableChangeList<netsetup>(table);
            if (list != null && list.Count > 0)
            {
                #region 机型匹配检查
                // Only the first returned row is compared; if several rows share the same jh, the
                // rest are ignored.
                netsetup match = list[0];
                if (branch_no != match.branch_no)
                {
                    result.errMsg = "机号[" + jh + "]的机构不一致!";
                    return result;
                }
                if (reg_flag != match.reg_flag)
                {
                    result.errMsg = "机号[" + jh + "]的授权标志不一致!";
                    return result;
                }
                if (host_id != match.host_id)
                {
                    result.errMsg = "机号[" + jh + "]的主机ID不一致!";
                    return result;
                }
                #endregion
                // bResult becomes true only after all three fields match.
                result.bResult = true;
            }
            else
            {
                // A terminal number with no row fails with both the NO_FIND_DATA code and a
                // message naming the jh.
                this.errorEr = MILELOR.Mobile.Model.ErrorCode.NO_FIND_DATA;
                result.sErrCode = ((int)this.errorEr).ToString();
                result.errMsg = "机号[" + jh + "]未查询到相关数据";
            }
            return result;
        }
        /// <summary>
        /// 获取前台机号检查
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectJH(jhParam param)
        {
            Result result = new Result();
            if (param == null || param.softid != -5)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            string regpos = DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id ='regpos'").ToStringEx();
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select jh,ip,comp_name,softpath from netsetup  where ");
            // Lists the branch's terminals that are either bound to this host_id or not bound to
            // any host (host_id null or empty), so unassigned terminal numbers are offered too.
            strSql.Append("  branch_no=@branch_no and (host_id=@host_id or isnull(host_id,'')='') ");
            // When a site count is configured, only terminals with reg_flag '1' are listed; with
            // no site count every matching terminal is returned.
            if (!string.IsNullOrWhiteSpace(regpos))
            {
                strSql.Append(" and reg_flag='1' ");
            }
            Log.WriteDebug(typeof(BizAndroidCashierLogin), "strSql:" + strSql.ToString());
            DataTable table = DbHelperSQL.QueryTable(strSql.ToString(), new SqlParameter[] {
                new SqlParameter("@branch_no", param.branch_no ?? string.Empty),
                new SqlParameter("@host_id", param.host_id ?? string.Empty) });
            List<netsetup> list = JsonHelp.DataTableChangeList<netsetup>(table);
            // As in SelectBranchList, an empty result sets NO_FIND_DATA but still reports bResult
            // true.
            if (list != null && list.Count > 0)
                result.oResult = JsonHelp.ToString(list);
            else
            {
                this.errorEr = MILELOR.Mobile.Model.ErrorCode.NO_FIND_DATA;
                result.sErrCode = ((int)this.errorEr).ToString();
            }
            result.bResult = true;
            return result;
        }
        /// <summary>
        /// 更新前台机号
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result UpdateJH(jhParam param)
        {
            Result result = new Result();
            if (param == null || param.softid != -5)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update netsetup set ");
            strSql.Append("ip=@ip,");
            strSql.Append("comp_name=@comp_name,");
            strSql.Append("softpath=@softpath,");
            strSql.Append("branch_no=@branch_no,");
            strSql.Append("reg_flag=@reg_flag,");
            strSql.Append("host_id=@host_id ");
            strSql.Append(" where jh=@jh ");
            // The parameters are typed with fixed sizes (for example jh VarChar 6, reg_flag Char
            // 1). ADO.NET sends variable-length input values cut to the declared size.
            SqlParameter[] parameters = {
					new SqlParameter("@ip", SqlDbType.VarChar,16),
					new SqlParameter("@comp_name", SqlDbType.VarChar,100),
					new SqlParameter("@softpath", SqlDbType.VarChar,200),
                    new SqlParameter("@branch_no", SqlDbType.VarChar,6),
                    new SqlParameter("@reg_flag", SqlDbType.Char,1),
                    new SqlParameter("@host_id", SqlDbType.VarChar,50),
					new SqlParameter("@jh", SqlDbType.VarChar,6)};
            parameters[0].Value = param.ip;
            parameters[1].Value = param.comp_name;
            parameters[2].Value = param.softpath;
            parameters[3].Value = param.branch_no;
            parameters[4].Value = param.reg_flag;
            parameters[5].Value = param.host_id;
            parameters[6].Value = param.jh;
            // The affected-row count is not inspected, so a jh that matches no netsetup row still
            // returns bResult true without inserting anything.
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            result.bResult = true;
            return result;
        }
        /// <summary>
        /// 前台登录（主要检查服务端与前台状态）
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override LoginUserResult QianTaiLogin(QianTaiLoginParam param)
        {
            // strSql and parameters are reused by several steps below; each step assigns new
            // instances before use.
            StringBuilder strSql = new StringBuilder();
            SqlParameter[] parameters = null;
            LoginUserResult result = new LoginUserResult();
            try
            {
                // This entry point checks iSoftid rather than softid, and does so inside the try
                // block, so any exception later in the method is turned into errMsg by the catch
                // clauses.
                if (param == null || param.iSoftid != -5)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                // Steps one to three (site signature, terminal match and netsetup refresh) run
                // only when sIsfast is exactly "1"; any other value goes straight to the operator
                // checks.
                if (param.sIsfast == "1")
                {
                    #region 第一步：检查服务端
                    Result resultSite = new Result();
                    Log.WriteDebug(typeof(BizAndroidCashierLogin), "1、检查服务端站点");
                    string dongle = string.Empty;
                    // A failed signature check ends the login with tradeVer "1" and the helper's
                    // message; regSite and dongle are only filled after it passes.
                    resultSite = CheckServiceSiteReturn(out dongle);
                    if (!resultSite.bResult)
                    {
                        result.bResult = false;
                        result.tradeVer = "1";
                        result.errMsg = resultSite.errMsg;
                        return result;
                    }
                    result.regSite = resultSite.oResult.ToStringEx();
                    result.dongle = dongle;
                    #endregion

                    #region 第二步：检查机号  
                    Result resultJh = new Result();
                    Log.WriteDebug(typeof(BizAndroidCashierLogin), "2、检查机号选择");
                    // The terminal is matched against sBranch_no from the login request, so the
                    // terminal's branch must equal the branch the operator is logging into.
                    resultJh = CheckJHRetrun(param.jh, param.sBranch_no, param.host_id, param.reg_flag);
                    if (!resultJh.bResult)
                    {
                        result.bResult = false;
                        result.tradeVer = "1";
                        result.errMsg = resultJh.errMsg;
                        return result;
                    }
                    #endregion

                    #region 第三步：更新机号检查文件
                    Log.WriteDebug(typeof(BizAndroidCashierLogin), "3、刷新机号");
                    // Runs only after CheckJHRetrun has confirmed branch_no, reg_flag and host_id.
                    // In effect it refreshes ip, comp_name and softpath and writes the three
                    // checked fields back unchanged.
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
					new SqlParameter("@ip", SqlDbType.VarChar,16),
					new SqlParameter("@comp_name", SqlDbType.VarChar,100),
					new SqlParameter("@softpath", SqlDbType.VarChar,200),
                    new SqlParameter("@branch_no", SqlDbType.VarChar,6),
                    new SqlParameter("@reg_flag", SqlDbType.Char,1),
                    new SqlParameter("@host_id", SqlDbType.VarChar,50),
					new SqlParameter("@jh", SqlDbType.VarChar,6)};
                    parameters[0].Value = param.ip;//加密方式修改为明文传输
                    parameters[1].Value = param.comp_name;
                    parameters[2].Value = param.softpath;
                    parameters[3].Value = param.sBranch_no;
                    parameters[4].Value = param.reg_flag;
                    parameters[5].Value = param.host_id;
                    parameters[6].Value = param.jh;
                    int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
                    #endregion
                }

                #region 第四步：检查操作员是否为收银员
                // Counts rows joining the operator to a group whose is_cashier flag is '1'. Zero
                // means the operator id is unknown or belongs to a non-cashier group, and both
                // cases get the same message.
                int iCount = DbHelperSQL.GetSingle("select COUNT(*) from bi_t_people_info a,sa_t_operator_group b where a.oper_type=b.oper_type and b.is_cashier='1' and a.oper_id=@operId ", new SqlParameter[] {
                    new SqlParameter("@operId", param.sUserId ?? string.Empty) }).ToIntEx();
                if (iCount <= 0)
                {
                    Log.WriteDebug(typeof(BLUserInfo), "6 不是前台操作员");
                    return new LoginUserResult { bResult = false, tradeVer = "1", errMsg = "不是前台操作员！" };
                }
                #endregion
                #region 第五步：检查操作员是否停用，检查操作员机构是否属于前台
                strSql = new StringBuilder();
                strSql.Append("select a.oper_id,a.oper_name,a.branch_no,a.oper_pw,b.cashier_grant from bi_t_people_info a,sa_t_operator_group b  where ");
                // Narrows the match to active operators (oper_status '1') whose branch is '*' or
                // the requested branch. An operator failing any of these conditions gets the
                // "disabled" message below, including a branch mismatch.
                strSql.Append(" a.oper_type=b.oper_type and b.is_cashier='1' and a.oper_id=@operId and  a.oper_status='1'  and (a.branch_no='*' or a.branch_no=@sBranch_no) ");
                parameters = new SqlParameter[] {
					new SqlParameter("@operId", SqlDbType.VarChar,4),
					new SqlParameter("@sBranch_no", SqlDbType.VarChar,6)};
                parameters[0].Value = param.sUserId;
                parameters[1].Value = param.sBranch_no;
                DataTable operTable = DbHelperSQL.QueryTable(strSql.ToString(), parameters);
                Log.WriteDebug(typeof(BLUserInfo), "7 获取操作员");
                if (operTable == null || operTable.Rows == null || operTable.Rows.Count <= 0)
                {
                    Log.WriteDebug(typeof(BLUserInfo), "该操作员已停用");
                    return new LoginUserResult { bResult = false, tradeVer = "1", errMsg = "该操作员已停用！" };
                }
                // Repeats the branch rule on the returned row: '*' means the operator may log into
                // any branch.
                if (operTable.Rows[0]["branch_no"].ToStringEx() != "*" && operTable.Rows[0]["branch_no"].ToStringEx() != param.sBranch_no)
                {
                    Log.WriteDebug(typeof(BLUserInfo), "机构错误:" + operTable.Rows[0]["branch_no"].ToStringEx() + ";" + param.sBranch_no);
                    return new LoginUserResult { bResult = false, tradeVer = "1", errMsg = "操作员所属机构错误！" };
                }
                #endregion
                #region 第六步：检查操作员密码
                // An operator without a stored password cannot log in, even if an empty password
                // is sent.
                if (!string.IsNullOrWhiteSpace(operTable.Rows[0]["oper_pw"].ToStringEx()))
                {
                    string pwd = operTable.Rows[0]["oper_pw"].ToStringEx();
                    Log.WriteDebug(typeof(BLUserInfo), "校验数据库pwd");
                    // The first test compares the upper-cased input with the stored value exactly.
                    // For example, stored "AB12" accepts input "ab12". If that fails, the stored
                    // value is passed through EncPassword and then DePwd, and the result is
                    // compared with the input as typed.
                    if (!param.sUserPwd.ToUpper().Equals(pwd))
                    {
                        string ecpwd = EncryptUtil.EncPassword(pwd);
                        Log.WriteDebug(typeof(BizUserInfo), "ec");
                        string depwd = HashEncode.DePwd(ecpwd);
                        Log.WriteDebug(typeof(BLUserInfo), "校验数据库de");
                        if (!param.sUserPwd.Equals(depwd))
                        {
                            return new LoginUserResult { bResult = false, tradeVer = "1", errMsg = "密码错误！" };
                        }                       
                    }
                }
                else
                {
                    Log.WriteDebug(typeof(BLUserInfo), "密码错误:未设置密码");
                    return new LoginUserResult { bResult = false, tradeVer = "1", errMsg = "请先在后台设置操作员密码！" };
                }
                #endregion
                #region 第七步：读取操作员、企业名称、机构数据
                string sUserName = operTable.Rows[0]["oper_name"].ToStringEx();
                Log.WriteDebug(typeof(BLUserInfo), "9 获取企业");
                // The company name is taken from the first sys_t_customer_i row whose branch_no is
                // '00'; with no such row it becomes whatever ToStringEx yields for a missing
                // value.
                string sSoftName = DbHelperSQL.GetSingle(@"select top 1 name from sys_t_customer_i  where branch_no='00' ").ToStringEx();
                Log.WriteDebug(typeof(BLUserInfo), "10 获取机构");
                strSql = new StringBuilder();
                strSql.Append("select branch_no,branch_name from bi_t_branch_info where branch_no=@sBranch_no ");
                parameters = new SqlParameter[] {
					new SqlParameter("@sBranch_no", SqlDbType.VarChar,6)};
                parameters[0].Value = param.sBranch_no;
                // The branch must exist in bi_t_branch_info, otherwise the login fails after the
                // operator checks have already passed.
                DataTable branchTabel = DbHelperSQL.QueryTable(strSql.ToString(), parameters);
                Log.WriteDebug(typeof(BLUserInfo), "11 获取机构");
                if (branchTabel == null || branchTabel.Rows == null || branchTabel.Rows.Count <= 0)
                {
                    Log.WriteDebug(typeof(BLUserInfo), "获取机构失败，该机构不存在");
                    return new LoginUserResult { bResult = false, tradeVer = "1", errMsg = "获取机构失败，该机构不存在！" };
                }
                #endregion
                string sGrant = operTable.Rows[0]["cashier_grant"].ToStringEx();
                result.operid = param.sUserId;
                // The branch number returned to the client is trimmed from the database row, while
                // branchinfo.branch_no below uses the request value as sent.
                result.sBranch_no = branchTabel.Rows[0]["branch_no"].ToStringEx().Trim();
                result.softid = -5;
                result.softName = sSoftName;
                result.sGrant = sGrant;
                result.tradeVer = "1";
                result.dSerTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                // sKey is derived from the fixed softid text "-5", the operator id and the
                // requested branch number.
                result.sKey = HashEncode.GetKey("-5", param.sUserId, param.sBranch_no);

                sys_t_branch_info branchinfo = new sys_t_branch_info();
                // The branch validity window is built from the current time (one year back to one
                // year ahead) rather than read from the database. Together with iDay 999 and
                // status "1", the client always receives an active branch.
                branchinfo.branch_end = DateTime.Now.AddYears(1).ToString("yyyy-MM-dd HH:mm:ss");
                branchinfo.branch_name = branchTabel.Rows[0]["branch_name"].ToStringEx();
                branchinfo.branch_no = param.sBranch_no;
                branchinfo.branch_start = DateTime.Now.AddYears(-1).ToString("yyyy-MM-dd HH:mm:ss");
                branchinfo.branch_status = "1";
                branchinfo.branch_ver = "1";
                branchinfo.iDay = 999;
                branchinfo.softid = -5;
                result.branchInfo = branchinfo;
                result.bResult = true;
                result.errMsg = "登录成功！";
                // The operator log entry is written only after every check has passed and the
                // result has been filled in.
                new DataOperationBL().InsertOperatorLogByHX(param, sUserName);
            }
            catch (SqlException ex)
            {
                Log.WriteLog(typeof(BLUserInfo), ex);
                result.errMsg = "数据库信息错误，请检查数据库IP，端口，用户、密码是否设置正确";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLUserInfo), ex);
                result.errMsg = "数据错误";
            }
            return result;
        }
        /// <summary>
        /// 获取小图下载列表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result UpdatePic(imageParam param)
        {
            Result result = new Result();
            if (param == null || param.softid != -5)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            StringBuilder strSql = new StringBuilder();
            List<SqlParameter> listParams = new List<SqlParameter>();
            // With an item list, the query selects images whose image_id equals an item number or
            // matches the item number followed by at least one more character. In LIKE, '_' stands
            // for any single character and '%' for any run, so item A1 matches A1_RED and also
            // A12.
            if (param.itemNoList != null && param.itemNoList.Count > 0)
            {
                strSql.Append("select  pic_id,image_id,flow_id,pic_name,pic_md5,Convert(BigInt ,local_version) as local_version from sys_t_image  where model_id='I' ");
                List<string> paramNames = new List<string>();
                foreach (string itemNo in param.itemNoList)
                {
                    // Each item gets its own parameter named @item0, @item1 and so on. Two items
                    // produce "in(@item0,@item1)" followed by two LIKE clauses, and no item text
                    // is placed in the SQL itself.
                    string paramName = "@item" + paramNames.Count;
                    paramNames.Add(paramName);
                    listParams.Add(new SqlParameter(paramName, itemNo ?? string.Empty));
                }
                strSql.AppendFormat(" and ( image_id in({0}) ", string.Join(",", paramNames.ToArray()));
                foreach (string paramName in paramNames)
                {
                    strSql.AppendFormat(" or image_id like {0} + '_%' ", paramName);
                }
                strSql.Append(") ");
            }
            else
            {
                // Without an item list the method pages through every item picture, and a page
                // index of zero or less is treated as page one.
                if (param.pageIndex <= 0)
                    param.pageIndex = 1;
                strSql.Append("select * from");
                strSql.Append("  (select ROW_NUMBER() Over(order by a.pic_id,a.image_id ,a.flow_id ) as rowNum,a.pic_id,a.image_id,a.flow_id,a.pic_name,a.pic_md5,Convert(BigInt ,a.local_version)  as local_version ");
                strSql.Append(" from sys_t_image a where model_id='I' ");
                // Pages hold ten rows ordered by pic_id, image_id and flow_id. For page 3 the
                // bounds are (3-1)*10+1 = 21 and 3*10 = 30. The bounds are integers formatted into
                // the text, so listParams stays empty on this branch.
                strSql.AppendFormat("  )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 10 + 1, param.pageIndex * 10);
            }
            Log.WriteInfo(typeof(BizAndroidCashierLogin), "strSql:" + strSql.ToString());
            #region 最终获取结果
            List<sys_t_imageResult> imageList = new List<sys_t_imageResult>();
            DataTable tableList = DbHelperSQL.QueryTable(strSql.ToString(), listParams.ToArray());
            if (tableList != null && tableList.Rows != null && tableList.Rows.Count > 0)
            {
                foreach (DataRow itemsinfo in tableList.Rows)
                {
                    sys_t_imageResult itemm = new sys_t_imageResult();
                    itemm.softid = -5;
                    itemm.pic_id = itemsinfo["pic_id"].ToIntEx();
                    itemm.image_id = itemsinfo["image_id"].ToStringEx();
                    itemm.flow_id = itemsinfo["flow_id"].ToStringEx();
                    itemm.pic_name = itemsinfo["pic_name"].ToStringEx();
                    itemm.pic_md5 = itemsinfo["pic_md5"].ToStringEx();
                    itemm.local_version = itemsinfo["local_version"].ToInt64Ex();
                    // Paths are relative to AppDomain.BaseDirectory; the small folder holds the
                    // thumbnails. Only the relative paths are returned to the client in picture
                    // and sm_picture.
                    string folder = @"Temp//pic//";
                    string smfolder = @"Temp//pic//small//";
                    itemm.picture = folder + itemm.pic_name;
                    itemm.sm_picture = smfolder + itemm.pic_name;
                    // The entry is added to the result before any download, so every row returned
                    // by the query appears in the list whether or not a file is written.
                    imageList.Add(itemm);
                    string rootpath = System.AppDomain.CurrentDomain.BaseDirectory;
                    if (!System.IO.Directory.Exists(rootpath + folder))
                    {
                        System.IO.Directory.CreateDirectory(rootpath + folder);
                    }
                    if (!System.IO.Directory.Exists(rootpath + smfolder))
                    {
                        System.IO.Directory.CreateDirectory(rootpath + smfolder);
                    }
                    string savePath = rootpath + folder + itemm.pic_name;
                    string smsavePath = rootpath + smfolder + itemm.pic_name;
                    // A cached original whose MD5 equals the stored pic_md5 is kept and the blob
                    // is not fetched again; only a missing thumbnail is created before moving to
                    // the next row.
                    if (System.IO.File.Exists(savePath))//判断本机是否有该文件存在
                    {
                        string md5Pic = FileHandler.GetFileMD5(savePath);
                        Log.WriteDebug(typeof(BizAndroidCashierLogin), "第7步，pic_md5:" + itemm.pic_md5 + " , md5Pic:" + md5Pic);
                        // pic_md5 is trimmed before an ordinal comparison, so the stored hash must
                        // use the same letter case as FileHandler.GetFileMD5.
                        if (itemm.pic_md5.Trim().Equals(md5Pic))//比较图片更新是否有更改
                        {
                            if (!System.IO.File.Exists(smsavePath))
                            {
                                int toWidth = 350;
                                int toHeight = 170;
                                bool result1 = MakeThumbnail2(savePath, smsavePath, toWidth, toHeight);
                            }
                            continue;
                        }
                        else
                        {
                            // A changed picture is deleted and then rewritten below from the
                            // database blob.
                            FileHandler.FileDel(savePath);
                        }
                    }
                    strSql = new StringBuilder();
                    strSql.Append("select  picture from sys_t_image  where model_id='I' ");
                    // Each IN list holds one parameter, so these act as equality tests that pick
                    // exactly the row described by pic_id, image_id and flow_id.
                    strSql.Append(" and image_id in(@image_id) ");
                    strSql.Append("  and flow_id  in(@flow_id) ");
                    strSql.Append("  and pic_id  in(@pic_id) ");
                    DataTable imageTable = DbHelperSQL.QueryTable(strSql.ToString(), new SqlParameter[] {
                        new SqlParameter("@image_id", itemm.image_id ?? string.Empty),
                        new SqlParameter("@flow_id", itemm.flow_id ?? string.Empty),
                        new SqlParameter("@pic_id", itemm.pic_id) });
                    if (imageTable != null && imageTable.Rows != null && imageTable.Rows.Count > 0)
                    {
                        byte[] PicByte = new byte[0];
                        foreach (DataRow imageRow in imageTable.Rows)
                        {
                            // A row whose picture column gives empty text through ToStringEx is
                            // skipped; otherwise the column is cast straight to a byte array.
                            if (!string.IsNullOrWhiteSpace(imageRow["picture"].ToStringEx()))
                            {
                                //二进制流中得到Image
                                PicByte = (byte[])imageRow["picture"];
                            }
                            else
                            {
                                continue;
                            }
                            //读取图片
                            MemoryStream memoryStream = new MemoryStream(PicByte);
                            //读取，编辑图片并保存
                            FileStream fileStream = new FileStream(savePath, FileMode.Create, FileAccess.ReadWrite);
                            memoryStream.WriteTo(fileStream);
                            memoryStream.Close();
                            fileStream.Close();
                            // A thumbnail is generated only when no small file exists yet, bounded
                            // to 350 by 170 pixels.
                            if (!System.IO.File.Exists(smsavePath))
                            {
                                int toWidth = 350;
                                int toHeight = 170;
                                bool result1 = MakeThumbnail2(savePath, smsavePath, toWidth, toHeight);
                            }
                        }
                    }
                }
            }
            else
            {
                // No matching rows gives NO_FIND_DATA with a serialized empty list, and bResult is
                // still true.
                this.errorEr = MILELOR.Mobile.Model.ErrorCode.NO_FIND_DATA;
                result.sErrCode = ((int)this.errorEr).ToString();
            }
            result.oResult = JsonHelp.ToString(imageList);
            result.bResult = true;
            #endregion
            return result;
        }
        /// <summary>        
        /// 生成缩略图
        /// </summary>       
        /// <param name="originalImagePath">源图路径（物理路径）</param>      
        /// <param name="thumbnailPath">缩略图路径（物理路径）</param>  
        /// <param name="width">缩略图宽度</param>      
        /// <param name="height">缩略图高度</param>      
        /// <returns>是否生成成功</returns> 
        public bool MakeThumbnail2(string originalImagePath, string thumbnailPath, int width, int height)
        {
            bool ret = true;
            FileInfo fi = new FileInfo(originalImagePath);
            // The file length is converted to kilobytes. For example, a 51200-byte file gives
            // 50.0.
            double siezImg = fi.Length / 1024.00d;

            // Files strictly between 20 and 180 KB are resized with GDI+ GetThumbnailImage and
            // saved as JPEG; smaller and larger files are redrawn below in a format chosen by
            // extension.
            if (siezImg > 20.0d && siezImg < 180.0d)
            {
                return GenerateHighThumbnail(originalImagePath, thumbnailPath, width, height);
            }
            else
            {

                //从文件获取原始图片
                System.Drawing.Image originalImage = System.Drawing.Image.FromFile(originalImagePath);
                System.Drawing.Image bitmap = null;
                System.Drawing.Graphics g = null;
                try
                {
                int x = 0;
                int y = 0;
                int toWidth = width;
                int toHeight = height;
                int ow = originalImage.Width;
                int oh = originalImage.Height;
                string needAdjust = "0";
                // Interpolation depends on how much bigger the source is than the target. If
                // either dimension exceeds the target by less than 100 pixels, or is smaller,
                // nearest-neighbour is used; otherwise high-quality interpolation. A 400x300
                // source against 350x170 gives 400-350 = 50, so nearest-neighbour is used.
                if (((originalImage.Width - width) < 100) || ((originalImage.Height - height) < 100))
                {
                    needAdjust = "1";
                }
                // AdjustSize is called twice with the same arguments, so width and height come
                // from the same fitted size.
                toWidth = AdjustSize(width, height, originalImage.Width, originalImage.Height).Width;
                toHeight = AdjustSize(width, height, originalImage.Width, originalImage.Height).Height;


                //新建一个bmp图片
                bitmap = new System.Drawing.Bitmap(toWidth, toHeight, (originalImage.PixelFormat & PixelFormat.Indexed) != 0 ? PixelFormat.Format32bppArgb : originalImage.PixelFormat);


                //新建一个画板
                g = System.Drawing.Graphics.FromImage(bitmap);
                if (needAdjust == "1")
                {
                    g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
                }
                else
                {
                    g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
                }
                g.SmoothingMode = SmoothingMode.HighQuality;	//指定高质量、低速度呈现。
                g.Clear(Color.Transparent);

                //绘图
                g.DrawImage(originalImage, new System.Drawing.Rectangle(0, 0, toWidth, toHeight), new System.Drawing.Rectangle(x, y, ow, oh), System.Drawing.GraphicsUnit.Pixel);

                    //按源图扩展名格式保存缩略图
                    string extension = Path.GetExtension(originalImagePath).ToLower();
                    // The output format follows the source file's extension, compared in lower
                    // case. Unknown extensions fall to the default and are saved as JPEG, whatever
                    // thumbnailPath is called.
                    switch (extension)
                    {
                        case ".gif":
                            bitmap.Save(thumbnailPath, ImageFormat.Gif);
                            break;
                        case ".jpg":
                        case ".jpeg":
                        default:
                            bitmap.Save(thumbnailPath, ImageFormat.Jpeg);
                            break;
                        case ".bmp":
                            bitmap.Save(thumbnailPath, ImageFormat.Bmp);
                            break;
                        case ".png":
                            bitmap.Save(thumbnailPath, ImageFormat.Png);
                            break;
                    }
                    ret = true;
                }
                catch (Exception ex)
                {
                    ret = false;
                    // The exception is rethrown, so the caller sees the failure rather than a
                    // false result; the finally block still releases the images.
                    throw ex;
                }
                finally
                {
                    //释放资源
                    originalImage.Dispose();
                    if (bitmap != null) bitmap.Dispose();
                    if (g != null) g.Dispose();
                }

                return ret;
            }
        }
        /// <summary>
        /// 生成高质量缩略图
        /// </summary>
        /// <param name="oldImagePath"></param>
        /// <param name="newImagePath"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <returns></returns>
        public bool GenerateHighThumbnail(string oldImagePath, string newImagePath, int width, int height)
        {
            System.Drawing.Image img = System.Drawing.Image.FromFile(oldImagePath);
            int toWidth = AdjustSize(width, height, img.Width, img.Height).Width;
            int toHeight = AdjustSize(width, height, img.Width, img.Height).Height;
            // GetThumbnailImage requires an abort delegate; ThumbnailCallback never asks to abort.
            System.Drawing.Image bitmap = img.GetThumbnailImage(toWidth, toHeight, new Image.GetThumbnailImageAbort(ThumbnailCallback), IntPtr.Zero); //自动生成缩略图 
            // The thumbnail is copied into a new Bitmap, and that copy is what gets encoded and
            // saved.
            Bitmap bt = new Bitmap(bitmap);
            // If no JPEG encoder is installed, nothing is written, yet the method still returns
            // true.
            ImageCodecInfo codecInfo = GetEncoderInfo("image/jpeg");
            if (codecInfo != null)
            {
                EncoderParameters eps = new EncoderParameters(1);
                // JPEG quality is set to 100, the highest value the encoder accepts.
                eps.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, 100L);
                bt.Save(newImagePath, codecInfo, eps);
                eps.Dispose();
                eps = null;
            }
            codecInfo = null;
            bt.Dispose();
            bt = null;
            bitmap.Dispose();
            bitmap = null;
            img.Dispose();
            img = null;


            return true;
        }
        private static bool ThumbnailCallback()
        {
            return false;
        }


        /// <summary>
        /// Scans the installed GDI+ encoders in order and returns the first whose MIME type equals
        /// the argument exactly, or null when none matches.
        /// </summary>
        private static ImageCodecInfo GetEncoderInfo(String mimeType)
        {
            int j;
            ImageCodecInfo[] encoders;
            encoders = ImageCodecInfo.GetImageEncoders();
            for (j = 0; j < encoders.Length; ++j)
            {
                if (encoders[j].MimeType == mimeType)
                    return encoders[j];
            }
            return null;
        }
        /// <summary>
        /// Fits an image of orgWidth by orgHeight inside a spcWidth by spcHeight box while keeping
        /// its aspect ratio. An image already inside the box keeps its own size, so small images
        /// are never enlarged.
        /// </summary>
        public static PicSize AdjustSize(int spcWidth, int spcHeight, int orgWidth, int orgHeight)
        {
            PicSize size = new PicSize();
            if (orgWidth <= spcWidth && orgHeight <= spcHeight)
            {
                size.Width = orgWidth;
                size.Height = orgHeight;
            }
            else
            {

                // Each ratio says how many times the original exceeds the box in that dimension;
                // the dimension with the larger ratio is pinned to the box edge.
                float wRatio = (float)orgWidth / (float)spcWidth;
                float hRatio = (float)orgHeight / (float)spcHeight;
                if (wRatio > hRatio)
                {
                    // For 700x300 into 350x170, wRatio is 2.0 and hRatio about 1.76. The width
                    // becomes 350 and the height round(300/2.0) = 150.
                    size.Width = spcWidth;
                    size.Height = (int)(wRatio >= 1 ? Math.Round((double)(orgHeight / wRatio)) : Math.Round((double)(orgHeight * wRatio)));
                }
                else if (wRatio < hRatio)
                {
                    // For 200x400 into 350x170, hRatio is about 2.35 and wRatio about 0.57. The
                    // height becomes 170 and the width round(200/2.35) = 85.
                    size.Height = spcHeight;
                    size.Width = (int)(hRatio >= 1 ? Math.Round((double)(orgWidth / hRatio)) : Math.Round((double)(orgWidth * hRatio)));
                }
                else
                {
                    // Equal ratios mean the image has the box's proportions, so it takes the box
                    // size exactly.
                    size.Width = spcWidth;
                    size.Height = spcHeight;
                }
            }
            return size;
        }
        /// <summary>
        /// Plain width and height pair returned by AdjustSize.
        /// </summary>
        public struct PicSize
        {
            public int Width;
            public int Height;
        }

        /// <summary>
        /// 获取指定图片
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelPicInfo(selImageParam param)
        {
            Result result = new Result();
            if (param == null || param.softid != -5)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            // Product pictures use Temp//pic//; the order and member branches below switch to
            // their own folders.
            string folder = @"Temp//pic//";
            string modelId = string.Empty;
            StringBuilder strSql = new StringBuilder();
            List<SqlParameter> listParams = new List<SqlParameter>();
            //收银取单品小图
            if (param.type == "1")
            {
                List<string> itemList = new List<string>();
                strSql = new StringBuilder();
                // WHERE 1=0 lets each supplied search field be added with OR. With no field
                // supplied the query returns no rows, and the method fails with the "no product"
                // message.
                strSql.Append(" select item_no from view_item_subno WHERE 1=0 ");
                if (!string.IsNullOrWhiteSpace(param.item_no))
                {
                    strSql.Append(" or item_no = @item_no   ");
                    listParams.Add(new SqlParameter("@item_no", param.item_no));
                }
                if (!string.IsNullOrWhiteSpace(param.barcode))
                {
                    // One @barcode parameter is used for both the item_barcode and barcode
                    // columns.
                    strSql.Append("   or item_barcode = @barcode or barcode = @barcode ");
                    listParams.Add(new SqlParameter("@barcode", param.barcode));
                }
                if (!string.IsNullOrWhiteSpace(param.item_subno))
                {
                    strSql.Append("   or item_subno = @item_subno  ");
                    listParams.Add(new SqlParameter("@item_subno", param.item_subno));
                }
                DataTable linkSubnoTabel = DbHelperSQL.QueryTable(strSql.ToString(), listParams.ToArray());
                if (linkSubnoTabel != null && linkSubnoTabel.Rows != null && linkSubnoTabel.Rows.Count > 0)
                {
                    foreach (DataRow linkRow in linkSubnoTabel.Rows)
                    {
                        // Every matching row contributes its item_no, so one item can appear more
                        // than once; each occurrence gets its own parameter below.
                        itemList.Add(linkRow["item_no"].ToStringEx());
                    }

                }
                if (itemList == null || itemList.Count <= 0)
                {
                    result.errMsg = "未获取到商品信息!";
                    return result;
                }
                modelId = "I";
                strSql = new StringBuilder();
                // The parameters used by the lookup are discarded before the picture query is
                // built.
                listParams = new List<SqlParameter>();
                strSql.Append("select pic_id,image_id,flow_id,pic_name,pic_md5 from sys_t_image  where model_id='I' ");
                List<string> paramNames = new List<string>();
                foreach (string item in itemList)
                {
                    // Same naming scheme as in UpdatePic: @item0, @item1 and so on, one per item
                    // number.
                    string paramName = "@item" + paramNames.Count;
                    paramNames.Add(paramName);
                    listParams.Add(new SqlParameter(paramName, item ?? string.Empty));
                }
                strSql.AppendFormat(" and ( image_id in({0}) ", string.Join(",", paramNames.ToArray()));
                foreach (string paramName in paramNames)
                {
                    strSql.AppendFormat(" or image_id like {0} + '_%' ", paramName);
                }
                strSql.Append(") ");
            }
            //收银取单品大图
            else if (param.type == "2")
            {
                modelId = "I";
                strSql = new StringBuilder();
                strSql.Append("select  item_no,item_subno,color_no,cm_no,barcode,color_sort,cm_sort ");
                // Type "2" looks up colour and size rows in bi_t_item_smbarcode using the same
                // optional OR conditions.
                strSql.Append(" from bi_t_item_smbarcode WHERE 1=0 ");
                if (!string.IsNullOrWhiteSpace(param.item_no))
                {
                    strSql.Append(" or item_no = @item_no   ");
                    listParams.Add(new SqlParameter("@item_no", param.item_no));
                }
                if (!string.IsNullOrWhiteSpace(param.barcode))
                {
                    strSql.Append("   or barcode = @barcode ");
                    listParams.Add(new SqlParameter("@barcode", param.barcode));
                }
                if (!string.IsNullOrWhiteSpace(param.item_subno))
                {
                    strSql.Append("   or item_subno = @item_subno  ");
                    listParams.Add(new SqlParameter("@item_subno", param.item_subno));
                }
                Log.WriteDebug(GetType(), "查询色码:" + strSql.ToString());
                DataTable table = DbHelperSQL.QueryTable(strSql.ToString(), listParams.ToArray());
                if (table != null && table.Rows != null && table.Rows.Count > 0)
                {
                    List<bi_t_item_smbarcode> List = JsonHelp.DataTableChangeList<bi_t_item_smbarcode>(table);
                    // Only the first colour and size row is used even when several match.
                    bi_t_item_smbarcode item = List[0];
                    strSql = new StringBuilder();
                    listParams = new List<SqlParameter>();
                    strSql.Append("select pic_id,image_id,flow_id,pic_name,pic_md5 from sys_t_image  where model_id='I' ");
                    strSql.Append(" and ( image_id in(@image_id) ");
                    strSql.Append(" or image_id in(@image_sm_id) ");
                    strSql.Append(") ");
                    listParams.Add(new SqlParameter("@image_id", item.item_no ?? string.Empty));
                    // The colour-and-size picture id is item_no, color_no and cm_no joined by
                    // underscores. For item "A1", colour "01" and size "M", the id is "A1_01_M";
                    // the plain item picture is selected as well.
                    listParams.Add(new SqlParameter("@image_sm_id", item.item_no + "_" + item.color_no + "_" + item.cm_no));
                }
                else
                {
                    result.bResult = false;
                    result.errMsg = "不存在色码图片";
                    return result;
                }
            }
            //收银取单据图片
            else if (param.type == "3")
            {
                // Type "3" loads order pictures (model S); item_no carries the order number, and
                // the files go to Temp//orderPic//.
                if (string.IsNullOrWhiteSpace(param.item_no))
                {
                    result.bResult = false;
                    result.errMsg = "请输入对应单号";
                    return result;
                }
                folder = @"Temp//orderPic//";
                modelId = "S";
                strSql.Append("select pic_id,image_id,flow_id,pic_name,pic_md5 from sys_t_image  where model_id='S' ");
                strSql.Append(" and image_id = @image_id   ");
                listParams.Add(new SqlParameter("@image_id", param.item_no));
            }
            else if (param.type == "A")
            {
                // Type "A" loads member pictures (model A); item_no carries the member number, and
                // the files go to Temp//vip//.
                if (string.IsNullOrWhiteSpace(param.item_no))
                {
                    result.bResult = false;
                    result.errMsg = "请输入对应会员号";
                    return result;
                }
                folder = @"Temp//vip//";
                modelId = "A";
                strSql.Append("select pic_id,image_id,flow_id,pic_name,pic_md5 from sys_t_image  where model_id='A' ");
                strSql.Append(" and image_id = @image_id   ");
                listParams.Add(new SqlParameter("@image_id", param.item_no));
            }
            else
            {
                // Any other type is rejected before a query runs.
                result.bResult = false;
                result.errMsg = "不存在此类型图片";
                return result;
            }          
            Log.WriteDebug(typeof(BizAndroidCashierLogin), "查询指定图片strSql:" + strSql.ToString());
            #region 最终获取结果
            List<sys_t_imageResult> imageList = new List<sys_t_imageResult>();
            DataTable tableList = DbHelperSQL.QueryTable(strSql.ToString(), listParams.ToArray());
            if (tableList != null && tableList.Rows != null && tableList.Rows.Count > 0)
            {
                foreach (DataRow itemsinfo in tableList.Rows)
                {
                    sys_t_imageResult itemm = new sys_t_imageResult();
                    itemm.softid = -5;
                    itemm.pic_id = itemsinfo["pic_id"].ToIntEx();
                    itemm.image_id = itemsinfo["image_id"].ToStringEx();
                    itemm.flow_id = itemsinfo["flow_id"].ToStringEx();
                    itemm.pic_name = itemsinfo["pic_name"].ToStringEx();
                    itemm.pic_md5 = itemsinfo["pic_md5"].ToStringEx();
                    // Unlike UpdatePic, only the full picture path is returned and no thumbnail is
                    // made.
                    itemm.picture = folder + itemm.pic_name;
                    imageList.Add(itemm);
                    string rootpath = System.AppDomain.CurrentDomain.BaseDirectory;
                    if (!System.IO.Directory.Exists(rootpath + folder))
                    {
                        System.IO.Directory.CreateDirectory(rootpath + folder);
                    }
                    string savePath = rootpath + folder + itemm.pic_name;
                    Log.WriteDebug(typeof(BizAndroidCashierLogin), "第3步，保存图片地址=" + savePath);
                    //判断本机是否有该文件存在
                    if (System.IO.File.Exists(savePath))
                    {
                        //比较图片更新是否有更改
                        string md5Pic = FileHandler.GetFileMD5(savePath);
                        Log.WriteDebug(typeof(BizAndroidCashierLogin), "第7步，pic_md5:" + itemm.pic_md5 + " , md5Pic:" + md5Pic);
                        // A cached file with the same MD5 is left as it is, and its blob is not
                        // read again.
                        if (itemm.pic_md5.Trim().Equals(md5Pic))
                        {
                            continue;
                        }
                        else
                        {
                            FileHandler.FileDel(savePath);
                        }
                    }
                    strSql = new StringBuilder();
                    // modelId can only be one of the fixed values I, S or A assigned above, so
                    // formatting it into the SQL text adds no input from the request.
                    strSql.AppendFormat("select  picture from sys_t_image  where model_id='{0}' ", modelId);
                    strSql.Append(" and image_id in(@image_id) ");
                    strSql.Append("  and flow_id  in(@flow_id) ");
                    strSql.Append("  and pic_id  in(@pic_id) ");
                    Log.WriteDebug(typeof(BizAndroidCashierLogin), "第5步，保存图片=" + strSql.ToString());
                    DataTable imageTable = DbHelperSQL.QueryTable(strSql.ToString(), new SqlParameter[] {
                        new SqlParameter("@image_id", itemm.image_id ?? string.Empty),
                        new SqlParameter("@flow_id", itemm.flow_id ?? string.Empty),
                        new SqlParameter("@pic_id", itemm.pic_id) });
                    if (imageTable != null && imageTable.Rows != null && imageTable.Rows.Count > 0)
                    {
                        byte[] PicByte = new byte[0];
                        foreach (DataRow imageRow in imageTable.Rows)
                        {
                            // An empty picture value does not skip the row here. PicByte keeps its
                            // previous contents, an empty array for the first row, and that is
                            // what gets written to savePath.
                            if (!string.IsNullOrWhiteSpace(imageRow["picture"].ToStringEx()))
                            {
                                //二进制流中得到Image
                                PicByte = (byte[])imageRow["picture"];
                            }
                            //读取图片
                            MemoryStream memoryStream = new MemoryStream(PicByte);
                            //读取，编辑图片并保存
                            FileStream fileStream = new FileStream(savePath, FileMode.Create, FileAccess.ReadWrite);
                            memoryStream.WriteTo(fileStream);
                            memoryStream.Close();
                            fileStream.Close();
                        }
                    }
                }
            }
            else
            {
                // Missing pictures produce NO_FIND_DATA with an empty serialized list while
                // bResult is still set to true.
                this.errorEr = MILELOR.Mobile.Model.ErrorCode.NO_FIND_DATA;
                result.sErrCode = ((int)this.errorEr).ToString();
            }
            result.oResult = JsonHelp.ToString(imageList);
            result.bResult = true;
            #endregion
            return result;
        }
        /// <summary>
        /// 删除指定图片
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result DelPicInfo(delImageParam param)
        {
            Result result = new Result();
            if (param == null || param.softid != -5)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            string modelId = string.Empty;
            // Types "1" and "2" both map to item pictures (model I), "3" to order pictures (S) and
            // "A" to member pictures (A); any other type is rejected.
            switch (param.type)
            {
                case "1":
                    modelId = "I";
                    break;
                case "2":
                    modelId = "I";
                    break;
                case "3":
                    modelId = "S";
                    break;
                case "A":
                    modelId = "A";
                    break;
                default:
                    result.bResult = false;
                    result.errMsg = "不存在此类型图片";
                    return result;
            }
            StringBuilder strSql = new StringBuilder();
            // modelId comes only from the switch above, so this formatted value is one of three
            // fixed letters.
            strSql.AppendFormat("delete from sys_t_image  where model_id='{0}' ", modelId);
            strSql.Append(" and  image_id = @image_id  ");
            strSql.Append(" and flow_id = @flow_id ");
            Log.WriteDebug(typeof(BizAndroidCashierLogin), "strSql:" + strSql.ToString());
            List<sys_t_imageResult> imageList = new List<sys_t_imageResult>();
            // Deletes every row of that model with the given image_id and flow_id, whatever its
            // pic_id. Picture files already cached under Temp are not touched, and success is
            // reported without checking how many rows were deleted.
            DbHelperSQL.ExecuteSql(strSql.ToString(), new SqlParameter[] {
                new SqlParameter("@image_id", param.item_no ?? string.Empty),
                new SqlParameter("@flow_id", param.flow_id ?? string.Empty) });
            this.errorEr = MILELOR.Mobile.Model.ErrorCode.SUCESS;
            result.sErrCode = ((int)this.errorEr).ToString();
            result.bResult = true;
            return result;
        }
        /// <summary>
        /// 广告登录
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result GGLogin(GGParam param)
        {
            Result result = new Result();
            if (param == null || param.softid != -5)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            string url = "http://ggapi.example/login.ashx";
            // The customer password is sent as an MD5 of the plain password wrapped between two
            // fixed strings, never as plain text.
            string cust_pw = HashEncode.GetMD5("PW_SALT_PREFIX" + param.cust_pw + "PW_SALT_SUFFIX");
            string vendor_id = string.IsNullOrWhiteSpace(param.vendor_id) ? "" : param.vendor_id;
            // The request body is JSON assembled by string concatenation, with an empty vendorId
            // when none is given.
            string json = "{\"cust_id\":\"" + param.cust_id + "\",\"cust_pw\":\"" + cust_pw + "\",\"vendorId\":\"" + vendor_id + "\"}";
            // The JSON is Base64-encoded, and the signature is the MD5 of a fixed string followed
            // by that encoded body. The same signing scheme is used by every advertising call
            // below, each with its own action name.
            string s = HashEncode.EncodeBase64(json);
            string sign = HashEncode.GetMD5("SIGN_SALT_PLACEHOLDER" + s);
            string search_result = Post.UpData(url, s, sign, "login");
            Log.WriteDebug(typeof(BizAndroidCashierLogin), "search_result:" + search_result);
            // The remote response is deserialized directly into the Result returned to the caller,
            // replacing the local one.
            result = JsonHelp.ToObject<Result>(search_result);
            Log.WriteDebug(typeof(BizAndroidCashierLogin), "search_result1:" + JsonHelp.ToString(result));
            return result;
        }
        /// <summary>
        /// 获取屏地址
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>

        public override Result GetScreenList(GGParam param)
        {
            Result result = new Result();
            if (param == null || param.softid != -5)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            string url = "http://ggapi.example/GetScreenList.ashx";
            string json = "{\"cust_id\":\"" + param.cust_id + "\",\"branch_no\":\"" + param.branch_no + "\"}";
            string s = HashEncode.EncodeBase64(json);
            string sign = HashEncode.GetMD5("SIGN_SALT_PLACEHOLDER" + s);
            string search_result = Post.UpData(url, s, sign, "getscreenlist");
            Log.WriteDebug(typeof(BizAndroidCashierLogin), "search_result:" + search_result);
            Hashtable ht = new Hashtable();
            result = JsonHelp.ToObject<Result>(search_result);
            // On success the raw response is parsed a second time as a Hashtable so that oResult
            // can be read as text, since the remote service nests JSON inside it.
            if (result.bResult)
            {
                ht = JsonHelp.ToObject<Hashtable>(search_result);
                // Line breaks are stripped before the nested JSON is parsed.
                string oResult = ht["oResult"].ToStringEx().Replace(Environment.NewLine, string.Empty);
                if (!string.IsNullOrWhiteSpace(oResult))
                {
                    Hashtable ht1 = JsonHelp.ToObject<Hashtable>(oResult);
                    // Only the PageList field of the nested object is passed on. When oResult is
                    // empty, result.oResult keeps whatever the first deserialization produced.
                    string pagelist = ht1["PageList"].ToStringEx().Replace(Environment.NewLine, string.Empty);
                    result.oResult = pagelist;
                }
            }
            Log.WriteDebug(typeof(BizAndroidCashierLogin), "search_result1:" + JsonHelp.ToString(result));
            return result;
        }
        /// <summary>
        /// 绑定业务单号与户号
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result BindScreen(GGParam param)
        {
            Result result = new Result();
            if (param == null || param.softid != -5)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            string url = "http://ggapi.example/Bind.ashx";
            string json = "{\"cust_id\":\"" + param.cust_id + "\",\"vendorId\":\"" + param.vendor_id + "\",\"branch_no\":\"" + param.branch_no + "\"}";
            string s = HashEncode.EncodeBase64(json);
            string sign = HashEncode.GetMD5("SIGN_SALT_PLACEHOLDER" + s);
            string search_result = Post.UpData(url, s, sign, "bind");
            Log.WriteDebug(typeof(BizAndroidCashierLogin), "search_result:" + search_result);
            Hashtable ht = new Hashtable();
            result = JsonHelp.ToObject<Result>(search_result);
            if (result.bResult)
            {
                // Same unwrapping as GetScreenList, except that the whole nested oResult text is
                // returned instead of a single field.
                ht = JsonHelp.ToObject<Hashtable>(search_result);
                string oResult = ht["oResult"].ToStringEx().Replace(Environment.NewLine, string.Empty);
                if (!string.IsNullOrWhiteSpace(oResult))
                {
                    result.oResult = oResult;
                }
            }
            Log.WriteDebug(typeof(BizAndroidCashierLogin), "search_result1:" + JsonHelp.ToString(result));
            return result;
        }
        /// <summary>
        /// 获取广告列表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectGG(GGParam param)
        {
            Result result = new Result();
            if (param == null || param.softid != -5)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            string url = "http://ggapi.example/Send.ashx";
            string json = "{\"cust_id\":\"" + param.cust_id + "\",\"vendorId\":\"" + param.vendor_id + "\",\"branch_no\":\"" + param.branch_no + "\"}";
            string s = HashEncode.EncodeBase64(json);
            string sign = HashEncode.GetMD5("SIGN_SALT_PLACEHOLDER" + s);
            string search_result = Post.UpData(url, s, sign, "getsend");
            Log.WriteDebug(typeof(BizAndroidCashierLogin), "search_result:" + search_result);
            Hashtable ht = new Hashtable();
            result = JsonHelp.ToObject<Result>(search_result);
            if (result.bResult)
            {
                // The nested oResult text is logged before it replaces result.oResult.
                ht = JsonHelp.ToObject<Hashtable>(search_result);
                string oResult = ht["oResult"].ToStringEx().Replace(Environment.NewLine, string.Empty);
                Log.WriteDebug(typeof(BizAndroidCashierLogin), "orlt:" + oResult);
                if (!string.IsNullOrWhiteSpace(oResult))
                {
                    result.oResult = oResult;
                }
            }
            Log.WriteDebug(typeof(BizAndroidCashierLogin), "search_result1:" + JsonHelp.ToString(result));
            return result;
        }
        /// <summary>
        /// 更新广告状态
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result UpdateStatus(GGParam param)
        {
            Result result = new Result();
            if (param == null || param.softid != -5)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            // Uses the same endpoint as SelectGG; the "upadstatus" action name and the extra
            // imp_id field tell the two requests apart.
            string url = "http://ggapi.example/Send.ashx";
            string json = "{\"cust_id\":\"" + param.cust_id + "\",\"vendorId\":\"" + param.vendor_id + "\",\"branch_no\":\"" + param.branch_no + "\",\"imp_id\":\"" + param.imp_id + "\"}";
            string s = HashEncode.EncodeBase64(json);
            string sign = HashEncode.GetMD5("SIGN_SALT_PLACEHOLDER" + s);
            string search_result = Post.UpData(url, s, sign, "upadstatus");
            Log.WriteDebug(typeof(BizAndroidCashierLogin), "search_result:" + search_result);
            result = JsonHelp.ToObject<Result>(search_result);
            Log.WriteDebug(typeof(BizAndroidCashierLogin), "search_result1:" + JsonHelp.ToString(result));
            return result;
        }

    /// <summary>
    /// 从智云数据库，下载广告方案的信息，给屏幕插件使用。（这种没有md5验证）
    /// </summary>
    /// <param name="param"></param>
    /// <returns></returns>
        public override Result DownAdMeta(GGParam param)
        {
            Result result = new Result();
            if (param == null || param.softid != -5)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            // OBJECT_ID with type 'U' checks whether the user table pos_t_ad_apply exists. A
            // backend without it cannot serve ad data, so the call fails before the join below
            // could hit a missing table.
            if (DbHelperSQL.GetSingle(" SELECT count(*) FROM  dbo.sysobjects  WHERE id = OBJECT_ID(N'[pos_t_ad_apply]') AND type in (N'U')").ToIntEx() <= 0)
            {
                result.errMsg = "当前后台管理系统版本过低，没有广告相关模块，请升级 智云管理系统版本!";
                return result;
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select d.item_id,d.item_name,d.file_name,d.file_md5,c.file_lenth  ");
            strSql.Append(" from pos_t_ad_apply a,pos_t_ad_meta b,pos_t_ad_itemmeta c,pos_t_ad_item d ");
            // Ads applied to the requested branch and ads applied to every branch ('*') are both
            // returned.
            strSql.Append(" where (a.branch_no = @branch_no or a.branch_no ='*') ");
            // The join runs from apply to meta, then to the meta-to-item link, then to the item,
            // so only items belonging to an applied ad plan are listed.
            strSql.Append(" and a.meta_id = b.meta_id and b.meta_id = c.meta_id and c.item_id = d.item_id ");
            SqlParameter[] parameters = {
					new SqlParameter("@branch_no", SqlDbType.VarChar,6)};
            parameters[0].Value = param.branch_no;
            Log.WriteDebug(typeof(BLUserInfo), "下载广告信息：" + strSql.ToString());
            DataTable operTable = DbHelperSQL.QueryTable(strSql.ToString(), parameters);
            List<GGItemInfoResult> itemList = new List<GGItemInfoResult>();
            // bResult is set before the empty check, so a branch with no ads is a successful call
            // that returns a serialized empty list.
            result.bResult = true;
            //没有数据的情况
            if (operTable == null || operTable.Rows == null || operTable.Rows.Count <= 0)
            {
                result.errMsg = "查询成功，没有广告数据！";
                result.oResult = JsonHelp.ToString(itemList);
                return result;
            }

            itemList = JsonHelp.DataTableChangeList<GGItemInfoResult>(operTable);
            result.oResult = JsonHelp.ToString(itemList);
            return result;
        }

        /// <summary>
        /// 从智云服务器，获取广告下载地址
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result GetGGAddr(GGParam param)
        {
            Result result = new Result();
            if (param == null || param.softid != -5)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            // The ad server settings come from BLUitils.GetServerDownCfg; if they are missing, the
            // call fails with a hint about where to configure them.
            Server serverGG = BLUitils.GetServerDownCfg();
            if (serverGG == null)
            {
                result.errMsg = "广告地址为空，请在安卓服务端-【广告设置】里面进行设置";
                result.bResult = false;
                return result;
            }
            GGAddrResult adAddr=new GGAddrResult();
            // dbClearround is the hq_clearround value from sys_t_system; the address fields come
            // from the server settings.
            adAddr.dbClearround = DbHelperSQL.GetSingle(" SELECT sys_var_value FROM sys_t_system where sys_var_id  = 'hq_clearround' ").ToStringEx();
            adAddr.db = serverGG.ipAddr;
            adAddr.serviceAdURL = serverGG.serviceAdURL;
            result.oResult = JsonHelp.ToString(adAddr);
            result.bResult = true;
            Log.WriteDebug(typeof(BizAndroidCashierLogin), "下载广告地址信息:" + JsonHelp.ToString(result));
            return result;
        }
        #endregion

        public override string ExistVer()
        {
            StringBuilder strSql = new StringBuilder();

            // Returns "1" when the stored Finally_UpTime value sorts at or before the fixed
            // version string, and otherwise whatever ToStringEx gives for no row. The test is a
            // SQL string comparison under the database collation, not a numeric one.
            string aSql = string.Format("select 1 from sys_t_system where sys_var_id='Finally_UpTime'  and sys_var_value<= 'Ver.220329.1600'");
            string ret = DbHelperSQL.GetSingle(aSql).ToStringEx();
            return ret;
        }

        /// <summary>
        /// 维派商务登录后写入操作员日志sa_t_operator_log by 手持应用发出的消息。
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        #region 插入操作员日志
        public override Result ExecOperatorLog(QianTaiLoginParam param)
        {
            Result result = new Result();
            try
            {
                // The softid check sits inside the try block here, so exceptions from the
                // delegated call are caught below.
                if (param == null || param.iSoftid != -5)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                // The Result from DataOperationBL replaces the local one, and the app version
                // type, company code and terminal number are passed through unchanged.
                result = new DataOperationBL().ExecOperatorLog(param.app_ver_type, param.comp_code, param.jh);
            }
            catch (SqlException ex)
            {
                // Only the database-error path sets bResult to false explicitly; the generic path
                // sets only errMsg on the current result.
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
