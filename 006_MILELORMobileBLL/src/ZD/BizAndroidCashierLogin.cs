/*
 * Serves an Android cashier client from SQL Server and a remote advertising service. Most public
 * overrides first reject any request that is null or whose softid (iSoftid for the login calls) is
 * not -8. They then query or update tables through DbHelperSQL, or send a Base64 JSON payload
 * signed with MD5 to the ad service, and report back through Result fields: bResult, errMsg,
 * sErrCode and oResult. QianTaiLogin reuses the two check helpers, CheckServiceSiteReturn and
 * CheckJHRetrun, before it verifies the operator, password and branch. UpdatePic and SelPicInfo
 * keep image files cached under the application base directory and rewrite them from database
 * blobs when the MD5 does not match. UpdatePic also builds thumbnails through MakeThumbnail2,
 * GenerateHighThumbnail and AdjustSize.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MILELOR.Utility;
using MILELOR.Mobile.Model;
using MILELOR.DBUtility;
using System.Data.SqlClient;
using System.Data;
using System.IO;
using System.Web;
using System.Web.SessionState;
using System.Drawing;
using System.Drawing.Imaging;
using System.Security.Cryptography;
namespace MILELOR.Mobile.BLL.ZD
{
    /// <summary>
    /// 自动
    /// </summary>
    public class BizAndroidCashierLogin : IAndroidCashierLogin
    {

        /// <summary>
        /// Instance field shared by several methods; each one assigns it and copies its integer
        /// value into result.sErrCode straight away, so the value only matters within the call that
        /// set it.
        /// </summary>
        private ErrorCode errorEr;
        /// <summary>
        /// Resolves one system variable, named by sysVarId. It first looks for a branch-specific
        /// value in sys_t_system_branch when branchNo is supplied. If that lookup is skipped or
        /// yields nothing, it reads the global value from sys_t_system. For example, a branch row
        /// holding only spaces falls back to the global row.
        /// </summary>
        public override Result GetTestChange(GetTestChangeParam param)
        {
            Result result = new Result();
           
            // Guard repeated by the other endpoints: a null request or any softid other than -8
            // returns at once with only errMsg set, leaving bResult at its default.
            if (param == null || param.softid != -8 )
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";

                return result;
            }

            string str = string.Empty;
            
           
            StringBuilder strSql1 = new StringBuilder();
           
            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                strSql1.Append("select sys_var_value  from sys_t_system_branch  where sys_var_id = @sysVarId and branch_no = @branchNo ");
                SqlParameter[] parameters = {
                                       new SqlParameter("@sysVarId", SqlDbType.VarChar),
                                       new SqlParameter("@branchNo", SqlDbType.VarChar)
                                       };
                // A null sysVarId is sent as an empty string, so the parameter always carries a
                // value instead of null.
                parameters[0].Value = param.sysVarId ?? string.Empty;
                parameters[1].Value = param.branchNo;
                Log.WriteDebug(typeof(BizAndroidCashierLogin), "strSql:" + strSql1.ToString());

                DataTable dtBranchValue = DbHelperSQL.QueryTable(strSql1.ToString(), parameters);
                // Only the first column of the first row is used; a null table or zero rows yields
                // an empty string, which sends control into the global fallback below.
                str = (dtBranchValue != null && dtBranchValue.Rows != null && dtBranchValue.Rows.Count > 0) ? dtBranchValue.Rows[0][0].ToStringEx() : string.Empty;
            }

            // IsNullOrWhiteSpace means a branch value made only of blanks is treated the same as a
            // missing row and falls back.
            if(string.IsNullOrWhiteSpace(str))
            {
                strSql1 = new StringBuilder();
                strSql1.Append("select sys_var_value  from sys_t_system  where sys_var_id = @sysVarId  ");
                SqlParameter[] parameters = {
                                       new SqlParameter("@sysVarId", SqlDbType.VarChar)
                                       };
                parameters[0].Value = param.sysVarId ?? string.Empty;
            Log.WriteDebug(typeof(BizAndroidCashierLogin), "strSql:" + strSql1.ToString());
	
                DataTable dtValue = DbHelperSQL.QueryTable(strSql1.ToString(), parameters);
        str = (dtValue != null && dtValue.Rows != null && dtValue.Rows.Count > 0) ? dtValue.Rows[0][0].ToStringEx() : string.Empty;
            }
            // bResult is true even when both lookups found nothing; oResult is then the empty
            // string, so callers must check the value itself.
            result.oResult = str;
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// 查询所有门店
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectBranchList(RParam param)
        {
           
            // Lists every branch whose display_flag is '1' and whose branch_no is exactly four
            // characters long, converted to sys_t_branch_info and serialized to JSON in oResult.
            Result result = new Result();
            if (param == null || param.softid != -8)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";

                return result;
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select branch_name,branch_no from bi_t_branch_info where display_flag='1' and len(branch_no)=4  ");
            Log.WriteDebug(typeof(BizAndroidCashierLogin), "strSql:" + strSql.ToString());
            DataTable dt = DbHelperSQL.QueryTable(strSql.ToString());
            List<sys_t_branch_info> listinfo = JsonHelp.DataTableChangeList<sys_t_branch_info>(dt);
            // An empty list still ends with bResult true; the "no data" case is only visible
            // through sErrCode set from ErrorCode.无数据.
            if (listinfo != null && listinfo.Count > 0)
                result.oResult = JsonHelp.ToString(listinfo);
            else
            {
                errorEr = ErrorCode.无数据;
                result.sErrCode = ((int)errorEr).ToString();
            }
            result.bResult = true;
            return result;
        }


        #region 检查授权

        /// <summary>
        /// Thin endpoint over CheckServiceSiteReturn: after the softid guard, the helper's Result
        /// replaces the local one and the out value is exposed to the client as result.key.
        /// </summary>
        public override Result CheckServiceSite(AuthorizationCheckParam param)
        {
            Result result = new Result();
            if (param == null || param.softid != -8)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";

                return result;
            }

            string dongle = string.Empty;

            result =  CheckServiceSiteReturn(out  dongle);

            result.key = dongle;

            return result;

           
        }

        /// <summary>
        /// Validates the station count held in sys_t_system. A blank regpos counts as unrestricted
        /// and succeeds. Otherwise GetMD5(regpos + regpos3) must equal regpos1, compared without
        /// regard to case. On success oResult is regpos converted by ToIntEx; on mismatch only
        /// errMsg is set and the digests are logged.
        /// </summary>
        public Result CheckServiceSiteReturn(out   string dongle)
        {
            Result result = new Result();
            dongle = string.Empty;

            string regpos = DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id ='regpos'").ToStringEx();
            string regpos1 = DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id ='regpos1'").ToStringEx();

            string regpos2 = DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id ='regpos2'").ToStringEx();

            string regpos3 = DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id ='regpos3'").ToStringEx();

            string regpos4 = DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id ='regpos4'").ToStringEx();

            // The out value is assigned before any check, so callers receive regpos3 even when
            // validation fails.
            dongle = regpos3;

            // Blank regpos ends the check here with success; no digest is computed in this case.
            if (string.IsNullOrWhiteSpace(regpos))//若为空则为版本客户返回成功
            {
                result.oResult = regpos.ToIntEx();

                result.bResult = true;
                return result;
            }
            else//收费站点数验证
            {

                //验证MD5值
                string check_str = HashEncode.GetMD5(regpos + regpos3);
                // Both sides are upper-cased, so a digest stored in lower-case hex still matches.
                // Example: regpos "5" and regpos3 "K1" are hashed as the string "5K1" and compared
                // with regpos1.
                if (regpos1.ToUpper() != check_str.ToUpper())
                {
                    Log.WriteDebug(typeof(BizAndroidCashierLogin), "站点数：" + regpos + " ， " + regpos3 + " ，DM51： " + regpos1 + " ，DM52：" + check_str);
                    result.errMsg = "服务端站点MD5验证异常，请在后台服务[前台机号授权管理]进行刷新操作!";

                    return result;
                }
            }

            // Reached only after the digest matched; the count goes back as an integer in oResult
            // and QianTaiLogin copies it into regSite.
            result.oResult = regpos.ToIntEx();

            result.bResult = true;

           return result;


        }


        /// <summary>
        /// 检查机号授权
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result CheckJH(jhParam param)
        {
            // After the softid guard, hands jh, branch_no, host_id and reg_flag from the request
            // to CheckJHRetrun and returns its Result unchanged.
            Result result = new Result();

            if (param == null || param.softid != -8)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";

                return result;
            }

            //1、检查是否授权

            result = CheckJHRetrun(param.jh, param.branch_no, param.host_id, param.reg_flag);

            return result;

        }

        /// <summary>
        /// 检查机号授权后返回
        /// </summary>
        /// <param name="jh"></param>
        /// <param name="branch_no"></param>
        /// <param name="host_id"></param>
        /// <returns></returns>

        private Result CheckJHRetrun(string jh, string branch_no, string host_id, string reg_flag)
        {
            // Reads the netsetup row for the given jh and takes only the first row. It checks, in
            // this order, that branch_no, reg_flag and host_id from the caller equal the stored
            // values; the first mismatch decides the message. bResult becomes true only when all
            // three match. A missing row sets sErrCode to ErrorCode.无授权数据 and leaves bResult
            // false.
            Result result = new Result();

            string regpos = DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id ='regpos'").ToStringEx();

            StringBuilder strSql = new StringBuilder();

            strSql.Append("select reg_flag,host_id,branch_no from netsetup  where ");
            strSql.Append("  jh=@jh ");
            SqlParameter[] parameters = {
                                       new SqlParameter("@jh", SqlDbType.VarChar)
                                       };
            // A null jh is sent as an empty string, so it simply finds no row rather than binding
            // null.
            parameters[0].Value = jh ?? string.Empty;

            Log.WriteDebug(typeof(BizAndroidCashierLogin), "strSql:" + strSql.ToString());
            DataTable dt = DbHelperSQL.QueryTable(strSql.ToString(), parameters);

            List<netsetup> inner = JsonHelp.DataTableChangeList<netsetup>(dt);

            if (inner != null && inner.Count > 0)
            {
                netsetup addJh = inner[0];
                // The checks use C# string inequality, so differences in case or in surrounding
                // spaces count as a mismatch.
                if (branch_no != addJh.branch_no)
                {
                    result.errMsg = "机号[" + jh + "]的机构不一致!";
                    return result;
                }

                if (reg_flag != addJh.reg_flag)
                {
                    result.errMsg = "机号[" + jh + "]的授权标志不一致!";
                    return result;
                }

                if (host_id != addJh.host_id)
                {
                    result.errMsg = "机号[" + jh + "]的主机ID不一致!";
                    return result;
                }

                // Success sets only bResult; no other data from the row is returned to the caller.
                result.bResult = true;
            }
            else
            {
                errorEr = ErrorCode.无授权数据;
                result.sErrCode = ((int)errorEr).ToString();
                result.errMsg = "机号[" + jh + "]未查询到相关数据";

            }
            return result;
        }

        /// <summary>
        /// Lists the netsetup rows of a branch that belong to the requesting host_id or have a
        /// blank host_id. When regpos is non-blank, only rows with reg_flag '1' are included. For
        /// example, with regpos "3" and host "H1", a row with host_id '' and reg_flag '1' is
        /// listed, but one with reg_flag '0' is not.
        /// </summary>
        public override Result SelectJH(jhParam param)
        {
            Result result = new Result();

            if (param == null || param.softid != -8)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";

                return result;
            }

            string regpos = DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id ='regpos'").ToStringEx();

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select jh,ip,comp_name,softpath,app_ver,transfer_ver from netsetup  where ");
            strSql.Append("  branch_no=@branch_no and (host_id=@host_id or isnull(host_id,'')='') ");
            // The reg_flag filter is appended only when regpos is set, matching
            // CheckServiceSiteReturn, which treats a blank regpos as unrestricted.
            if (!string.IsNullOrWhiteSpace(regpos))
                strSql.Append(" and reg_flag='1' ");
            SqlParameter[] parameters = {
                                       new SqlParameter("@branch_no", SqlDbType.VarChar),
                                       new SqlParameter("@host_id", SqlDbType.VarChar)
                                       };
            parameters[0].Value = param.branch_no ?? string.Empty;
            parameters[1].Value = param.host_id ?? string.Empty;

            Log.WriteDebug(typeof(BizAndroidCashierLogin), "strSql:" + strSql.ToString());
            DataTable dt = DbHelperSQL.QueryTable(strSql.ToString(), parameters);

            List<netsetup> inner = JsonHelp.DataTableChangeList<netsetup>(dt);

            // An empty result sets sErrCode to ErrorCode.无授权数据 but, unlike CheckJHRetrun, still
            // returns bResult true.
            if (inner != null && inner.Count > 0)
                result.oResult = JsonHelp.ToString(inner);
            else
            {
                errorEr = ErrorCode.无授权数据;
                result.sErrCode = ((int)errorEr).ToString();
            }
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// Overwrites every listed netsetup column of the row identified by jh with the request's
        /// values. Fields missing from the request are written as null or whatever the model holds.
        /// bResult is set true whatever row count ExecuteSql reports, including when no row
        /// matched.
        /// </summary>
        public override Result UpdateJH(jhParam param)
        {
            Result result = new Result();

            if (param == null || param.softid != -8)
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
            strSql.Append("app_ver=@app_ver,");
            strSql.Append("transfer_ver=@transfer_ver,");
            strSql.Append("host_id=@host_id ");
            strSql.Append(" where jh=@jh ");

            // The array order must match the index assignments below: paras[0] is @ip through
            // paras[8] @jh. Each VarChar carries an explicit size, for example 6 for @branch_no
            // and @jh.
            SqlParameter[] paras = {
									   new SqlParameter("@ip", SqlDbType.VarChar,16),
									   new SqlParameter("@comp_name", SqlDbType.VarChar,100),
									   new SqlParameter("@softpath", SqlDbType.VarChar,200),
									   new SqlParameter("@branch_no", SqlDbType.VarChar,6),
									   new SqlParameter("@reg_flag",SqlDbType.Char,1),
                                       new SqlParameter("@app_ver",SqlDbType.VarChar,50),
                                       new SqlParameter("@transfer_ver",SqlDbType.VarChar,50),
                                        new SqlParameter("@host_id",SqlDbType.VarChar,50),
									   new SqlParameter("@jh", SqlDbType.VarChar,6),

									   };



            paras[0].Value = param.ip;
            paras[1].Value = param.comp_name;
            paras[2].Value = param.softpath;
            paras[3].Value = param.branch_no;
            paras[4].Value = param.reg_flag;
            paras[5].Value = param.app_ver;
            paras[6].Value = param.transfer_ver;
            paras[7].Value = param.host_id;
            paras[8].Value = param.jh;

            var reslut = DbHelperSQL.ExecuteSql(strSql.ToString(), paras);
            result.bResult = true;
            return result;
        }


        #endregion


        #region 收银员登录


        /// <summary>
        /// 前台登录
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override LoginUserResult QianTaiLogin(QianTaiLoginParam param)
        {
           

            // Cashier login. After the softid guard, a fast-checkout request (sIsfast "1") first
            // has to pass the station check and the jh check, and then refreshes its netsetup row.
            // Every login then has to pass these checks in order: cashier group, active operator
            // for this branch, password, and existing branch. Each failure returns a fresh
            // LoginUserResult with bResult false, tradeVer "1" and a message. On success it fills
            // identity, key and branch data and writes an operator log.
            StringBuilder strSql = new StringBuilder();

            SqlParameter[] parameters = null;

            LoginUserResult result = new LoginUserResult();

            try
            {
                // This request type carries iSoftid rather than softid; the guard sits inside the
                // try, so exceptions anywhere below are mapped to the messages in the catch
                // blocks.
                if (param == null || param.iSoftid != -8)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";

                    return result;
                }

                //如果是极速点收银
                if (param.sIsfast == "1")
                {
                    Result result1 = new Result();
                    Log.WriteDebug(typeof(BizAndroidCashierLogin), "1、检查服务端站点");

                    string dongle = string.Empty;

                    // Only the error text is copied from the helper on failure; on success its
                    // integer count is stored as regSite, and the out value (regpos3) as dongle.
                    result1 = CheckServiceSiteReturn(out  dongle);
                    if (!result1.bResult)
                    {
                        result.bResult = false;
                        result.tradeVer = "1";
                        result.errMsg = result1.errMsg;
                        return result;
                    }

                    result.regSite = result1.oResult.ToStringEx();

                    result.dongle = dongle;


                    Result result2 = new Result();

                    Log.WriteDebug(typeof(BizAndroidCashierLogin), "2、检查机号选择");
                    // The login's branch field is sBranch_no, passed where CheckJH would pass
                    // branch_no; a missing netsetup row also fails the login here.
                    result2 = CheckJHRetrun(param.jh, param.sBranch_no, param.host_id, param.reg_flag);

                    if (!result2.bResult)
                    {
                        result.bResult = false;

                        result.tradeVer = "1";

                        result.errMsg = result2.errMsg;
                        return result;
                    }

                    Log.WriteDebug(typeof(BizAndroidCashierLogin), "3、刷新机号");





                    // Same update as UpdateJH without app_ver and transfer_ver, which keep their
                    // stored values. CheckJHRetrun has just required branch_no, reg_flag and
                    // host_id to equal the stored ones, so in practice this refresh changes ip,
                    // comp_name and softpath.
                    strSql = new StringBuilder();


                    strSql.Append("update netsetup set ");
                    strSql.Append("ip=@ip,");
                    strSql.Append("comp_name=@comp_name,");
                    strSql.Append("softpath=@softpath,");
                    strSql.Append("branch_no=@branch_no,");
                    strSql.Append("reg_flag=@reg_flag,");

                    strSql.Append("host_id=@host_id ");

                    strSql.Append(" where jh=@jh ");

                    parameters = new SqlParameter[]{                									   
									   new SqlParameter("@ip", SqlDbType.VarChar,16),
									   new SqlParameter("@comp_name", SqlDbType.VarChar,100),
									   new SqlParameter("@softpath", SqlDbType.VarChar,200),
									   new SqlParameter("@branch_no", SqlDbType.VarChar,6),
									   new SqlParameter("@reg_flag",SqlDbType.Char,1),

                                        new SqlParameter("@host_id",SqlDbType.VarChar,50),
									   new SqlParameter("@jh", SqlDbType.VarChar,6) 

									   };


                    parameters[0].Value = param.ip;
                    parameters[1].Value = param.comp_name;
                    parameters[2].Value = param.softpath;
                    parameters[3].Value = param.sBranch_no;
                    parameters[4].Value = param.reg_flag;

                    parameters[5].Value = param.host_id;
                    parameters[6].Value = param.jh;

                    // The affected-row count is not examined; login continues whatever it is.
                    var reslut = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
                }


                //是否是前台操作员
                parameters = new SqlParameter[]{
                                       new SqlParameter("@operId", SqlDbType.VarChar)
                                       };
                parameters[0].Value = param.sUserId ?? string.Empty;
                // Counts cashier-group membership without regard to status or branch, so a
                // non-cashier gets "不是前台操作员" while an inactive or wrong-branch cashier reaches the
                // next query.
                DataTable dtCashier = DbHelperSQL.QueryTable("select COUNT(*) from bi_t_people_info a,sa_t_operator_group b where a.oper_type=b.oper_type and b.is_cashier='1' and a.oper_id=@operId ", parameters);
                bool isCashier = dtCashier != null && dtCashier.Rows != null && dtCashier.Rows.Count > 0 && dtCashier.Rows[0][0].ToIntEx() > 0;
                if (!isCashier)
                {
                    Log.WriteDebug(typeof(BLUserInfo), "6 不是前台操作员");
                    result = new LoginUserResult();
                    result.bResult = false;

                    result.tradeVer = "1";

                    result.errMsg = "不是前台操作员！";

                    return result;
                }
                strSql = new StringBuilder();
                strSql.Append("select a.oper_id,a.oper_name,a.branch_no,a.oper_pw,b.cashier_grant from bi_t_people_info a,sa_t_operator_group b  where ");
                // Requires oper_status '1' and a branch_no that is either '*' (all branches) or
                // the login branch. Because the branch is filtered here, an operator belonging to
                // another branch finds no row and receives the "disabled" message below.
                strSql.Append(" a.oper_type=b.oper_type and b.is_cashier='1' and a.oper_id=@operId and  a.oper_status='1'  and (a.branch_no='*' or a.branch_no=@sBranch_no) ");
                // @operId is declared VarChar of size 4 and @sBranch_no of size 6.
                parameters = new SqlParameter[]{                									   
									   new SqlParameter("@operId", SqlDbType.VarChar,4),
                                       new SqlParameter("@sBranch_no", SqlDbType.VarChar,6)
									   
									   };


                parameters[0].Value = param.sUserId;
                parameters[1].Value = param.sBranch_no;
                DataTable dtOper = DbHelperSQL.QueryTable(strSql.ToString(), parameters);
                if (dtOper == null || dtOper.Rows == null || dtOper.Rows.Count <= 0)
                {
                    Log.WriteDebug(typeof(BLUserInfo), "该操作员已停用");
                    result = new LoginUserResult();
                    result.bResult = false;

                    result.tradeVer = "1";

                    result.errMsg = "该操作员已停用！";

                    return result;
                }


                // Repeats the branch rule in code on the returned row: '*' or an exact match with
                // sBranch_no passes.
                if (dtOper.Rows[0]["branch_no"].ToStringEx() != "*" && dtOper.Rows[0]["branch_no"].ToStringEx() != param.sBranch_no)
                {
                    Log.WriteDebug(typeof(BLUserInfo), "机构错误:" + dtOper.Rows[0]["branch_no"].ToStringEx() + ";" + param.sBranch_no);
                    result = new LoginUserResult();
                    result.bResult = false;

                    result.tradeVer = "1";

                    result.errMsg = "操作员所属机构错误！";

                    return result;
                }

                // A stored password is required; a blank one stops the login with a request to set
                // it in the back office. A null sUserPwd throws at ToUpper and is reported through
                // the general catch as "数据错误".
                if (!string.IsNullOrWhiteSpace(dtOper.Rows[0]["oper_pw"].ToStringEx()))
                {
                    string operPwd = dtOper.Rows[0]["oper_pw"].ToStringEx();
                    // First the upper-cased input is compared with the stored value as it is.
                    // Example: stored "AB12" and input "ab12" match here. Otherwise the stored
                    // value goes through EncPassword and then DePwd, and the result must equal the
                    // raw input.
                    if (!param.sUserPwd.ToUpper().Equals(operPwd))
                    {
                        string sPwd_ec = EncryptUtil.EncPassword(operPwd);
                        string sPwd_de = HashEncode.DePwd(sPwd_ec);
                        if (!param.sUserPwd.Equals(sPwd_de))
                        {
                            result = new LoginUserResult();
                            result.bResult = false;

                            result.tradeVer = "1";

                            result.errMsg = "密码错误！";

                            return result;
                        }
                    }

                }
                else
                {
                    Log.WriteDebug(typeof(BLUserInfo), "密码错误:未设置密码");
                    result = new LoginUserResult();
                    result.bResult = false;

                    result.tradeVer = "1";

                    result.errMsg = "请先在后台设置操作员密码！";

                    return result;
                }
            
                string operName = dtOper.Rows[0]["oper_name"].ToStringEx();

                // Takes the name of one sys_t_customer_i row for branch '0000'; TOP 1 has no ORDER
                // BY, so with several rows any one of them may be returned.
                string softName = DbHelperSQL.GetSingle("select top 1 name from sys_t_customer_i  where branch_no='0000' ").ToStringEx();
                //判断是否存在机构信息
                strSql = new StringBuilder();
                strSql.Append("select  branch_no,branch_name from bi_t_branch_info  where   branch_no=@sBranch_no   ");
                parameters = new SqlParameter[]{                									   
									   new SqlParameter("@sBranch_no", SqlDbType.VarChar,6)
									   
									   };


                parameters[0].Value = param.sBranch_no;

                DataTable dtBranch = DbHelperSQL.QueryTable(strSql.ToString(), parameters);
                // The branch must exist in bi_t_branch_info; this check runs after the password,
                // so a wrong password is reported before a missing branch.
                if (dtBranch == null || dtBranch.Rows == null || dtBranch.Rows.Count <= 0)
                {
                    Log.WriteDebug(typeof(BLUserInfo), "获取机构失败，该机构不存在");
                    result = new LoginUserResult();
                    result.bResult = false;

                    result.tradeVer = "1";

                    result.errMsg = "获取机构失败，该机构不存在！";

                    return result;
                }
                string sGrant = dtOper.Rows[0]["cashier_grant"].ToStringEx();
                result.operid = param.sUserId;
          
                // The branch number returned is the trimmed database value rather than the
                // request's value.
                result.sBranch_no = dtBranch.Rows[0]["branch_no"].ToStringEx().Trim();
                result.softid = -8;
                result.softName = softName;

                result.sGrant = sGrant;

                result.tradeVer = "1";
                result.dSerTime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                // The session key comes from HashEncode.GetKey over the fixed "-8", the user id
                // and the requested branch.
                result.sKey = HashEncode.GetKey("-8", param.sUserId, param.sBranch_no);


                // The branch info is built in code and not read from the database: validity runs
                // from one year before to one year after the current server time, with status and
                // version "1", and iDay is fixed at 999.
                sys_t_branch_info info = new sys_t_branch_info();
                info.branch_end = System.DateTime.Now.AddYears(1).ToString("yyyy-MM-dd HH:mm:ss");
                info.branch_name = dtBranch.Rows[0]["branch_name"].ToStringEx();
                info.branch_no = param.sBranch_no;
                info.branch_start = System.DateTime.Now.AddYears(-1).ToString("yyyy-MM-dd HH:mm:ss");
                info.branch_status = "1";
                info.branch_ver = "1";
                info.iDay = 999;
                    info.softid = -8;
                result.branchInfo = info;


                result.bResult = true;
                result.errMsg = "登录成功！";

                // The log is written after bResult is already true; if InsertOperatorLogByHX
                // throws, the catch replaces errMsg but bResult stays true.
                DataOperationBL bll = new DataOperationBL();
                //写入操作员日志
                bll.InsertOperatorLogByHX(param, operName);
            }
            catch (SqlException ex1)
            {
                // Database exceptions get a message about connection settings; any other exception
                // gets "数据错误". Both are logged, and bResult keeps whatever value it held when the
                // exception occurred.
                Log.WriteLog(typeof(BLUserInfo), ex1);
                result.errMsg = "数据库信息错误，请检查数据库IP，端口，用户、密码是否设置正确";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLUserInfo), ex);
                result.errMsg = "数据错误";
            }

            return result;


        }

        #endregion 

#region 广告下载

        /// <summary>
        /// 更新商品图片
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result UpdatePic(imageParam param)
        {


            // Returns metadata for product images (model_id 'I') and keeps the server's disk
            // copies in sync. Given itemNoList, it selects those image_ids. Otherwise it pages
            // through all rows ten at a time. For each row it reuses a cached file whose MD5
            // matches pic_md5. If not, it deletes the file and rewrites it from the database blob,
            // then ensures a 350x170 thumbnail exists. The metadata list is returned whatever
            // happened on disk.
            Result result = new Result();
            if (param == null || param.softid != -8)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";

                return result;
            }


            StringBuilder strSql = new StringBuilder();
            List<SqlParameter> itemParameters = new List<SqlParameter>();

            if (param.itemNoList != null && param.itemNoList.Count > 0)
            {
                strSql.Append("select  pic_id,image_id,flow_id,pic_name,pic_md5,Convert(BigInt ,local_version) as local_version from sys_t_image  where model_id='I' ");
                // This joined string is used only in the log line; the query itself binds each
                // item as its own parameter.
                string item = string.Join("','", param.itemNoList.ToArray());

                Log.WriteDebug(typeof(BizAndroidCashierLogin), "item:" + item);
                List<string> itemParamNames = new List<string>();
                // Builds one parameter per item, for example ["A01", "B02"] becomes "image_id
                // in(@item0,@item1)". A null item is bound as an empty string.
                for (int i = 0; i < param.itemNoList.Count; i++)
                {
                    itemParamNames.Add("@item" + i);
                    itemParameters.Add(new SqlParameter("@item" + i, (object)param.itemNoList[i] ?? string.Empty));
                }
                strSql.AppendFormat(" and image_id in({0}) ", string.Join(",", itemParamNames.ToArray()));
            }
            else
            {
                // pageIndex of zero or below is treated as 1. Page p covers rows (p-1)*10+1 to
                // p*10; for example, page 3 returns rows 21 through 30 of the pic_id, image_id,
                // flow_id order.
                param.pageIndex = param.pageIndex <= 0 ? 1 : param.pageIndex;
                strSql.Append("select * from");
                strSql.Append("  (select ROW_NUMBER() Over(order by a.pic_id,a.image_id ,a.flow_id ) as rowNum,a.pic_id,a.image_id,a.flow_id,a.pic_name,a.pic_md5,Convert(BigInt ,a.local_version)  as local_version ");
                strSql.Append(" from sys_t_image a where model_id='I' ");
                strSql.AppendFormat("  )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 10 + 1, param.pageIndex * 10);
            }



            Log.WriteInfo(typeof(BizAndroidCashierLogin), "strSql:" + strSql.ToString());

            List<sys_t_imageResult> list = new List<sys_t_imageResult>();
            // In paging mode itemParameters is empty, so an empty array is passed and the query
            // has no parameters.
            DataTable dt = DbHelperSQL.QueryTable(strSql.ToString(), itemParameters.ToArray());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    sys_t_imageResult result1 = new sys_t_imageResult();

                    result1.softid = -8;
                    result1.pic_id = dr["pic_id"].ToIntEx();
                    result1.image_id = dr["image_id"].ToStringEx();
                    result1.flow_id = dr["flow_id"].ToStringEx();
                    result1.pic_name = dr["pic_name"].ToStringEx();
                    result1.pic_md5 = dr["pic_md5"].ToStringEx();
                    result1.local_version = dr["local_version"].ToInt64Ex();
                    // These relative paths go back to the client in picture and sm_picture; joined
                    // to AppDomain.CurrentDomain.BaseDirectory they give the physical file
                    // locations.
                    string Path = "Temp//pic//";
                    string Path1 = "Temp//pic//small//";

                    result1.picture = Path + result1.pic_name;
                    result1.sm_picture = Path1 + result1.pic_name;
                    list.Add(result1);

                    string tPath = AppDomain.CurrentDomain.BaseDirectory;
                    // Both directories are created on demand for each row, so the first row
                    // creates them and later rows find them already present.
                    if (!Directory.Exists(tPath + Path))
                    {
                        Directory.CreateDirectory(tPath + Path);
                    }
                    if (!Directory.Exists(tPath + Path1))
                    {
                        Directory.CreateDirectory(tPath + Path1);
                    }
                    string tPath1 = tPath + Path + result1.pic_name;
                    string tPath2 = tPath + Path1 + result1.pic_name;
                    // The cached file is kept only if its MD5 exactly equals pic_md5 after
                    // trimming; any difference, including letter case, deletes the file and falls
                    // through to the re-download below.
                    if (File.Exists(tPath1))
                    {
                        string md5Pic = FileHandler.GetFileMD5(tPath1);
                        Log.WriteDebug(typeof(BizAndroidCashierLogin), "第7步，pic_md5:" + result1.pic_md5 + " , md5Pic:" + md5Pic);
                        if (result1.pic_md5.Trim().Equals(md5Pic))
                        {
                            if (!File.Exists(tPath2))
                            {
                                // The thumbnail box is 350 by 170; an existing thumbnail is never
                                // regenerated, even if the full image was replaced.
                                int width = 350;
                                int height = 170;
                                bool r2 = MakeThumbnail2(tPath1, tPath2, width, height);
                            }
                            continue;
                        }
                        else
                            FileHandler.FileDel(tPath1);
                    }

                    strSql = new StringBuilder();
                    strSql.Append("select  picture from sys_t_image  where model_id='I' ");
                    strSql.Append(" and image_id in(@image_id) ");
                    strSql.Append("  and flow_id  in(@flow_id) ");
                    // pic_id is the integer from ToIntEx and is written into the SQL text
                    // directly; image_id and flow_id are bound as parameters with null sent as an
                    // empty string.
                    strSql.AppendFormat("  and pic_id  in({0}) ", result1.pic_id);
                    SqlParameter[] picParameters = {
                                       new SqlParameter("@image_id", (object)result1.image_id ?? string.Empty),
                                       new SqlParameter("@flow_id", (object)result1.flow_id ?? string.Empty)
                                       };

                    DataTable dtPicture = DbHelperSQL.QueryTable(strSql.ToString(), picParameters);

                    if (dtPicture != null && dtPicture.Rows != null && dtPicture.Rows.Count > 0)
                    {
                        byte[] byPic = new byte[0];
                        foreach (DataRow pic in dtPicture.Rows)
                        {
                            // Rows whose picture converts to a blank string are skipped. When
                            // several rows are returned, each one overwrites the same file, so the
                            // last non-blank row wins.
                            if (!string.IsNullOrWhiteSpace(pic["picture"].ToStringEx()))
                            {
                                byPic = (byte[])pic["picture"];
                            }
                            else
                            {
                                continue;
                            }

                            // FileMode.Create truncates any existing file, so the blob fully
                            // replaces the old content.
                            MemoryStream ms = new MemoryStream(byPic);
                            FileStream fs = new FileStream(tPath1, FileMode.Create, FileAccess.ReadWrite);
                            ms.WriteTo(fs);
                            ms.Close();
                            fs.Close();

                            if (!File.Exists(tPath2))
                            {
                                int width = 350;
                                int height = 170;
                                bool r2 = MakeThumbnail2(tPath1, tPath2, width, height);

                            }

                        }
                    }

                }
            }
            else
            {
                // No rows sets sErrCode to ErrorCode.无数据; oResult still receives the serialized
                // empty list and bResult is true.
                errorEr = ErrorCode.无数据;
                result.sErrCode = ((int)errorEr).ToString();
            }


            result.oResult = JsonHelp.ToString(list);

            result.bResult = true;
            return result;
        }



        #region 缩略图大小设置
        /// <summary>
        /// Width/height pair returned by AdjustSize and read by both thumbnail methods.
        /// </summary>
        public struct PicSize//缩略图大小 结构体
        {
            /// <summary>
            /// 宽度
            /// </summary>
            public int Width;
            /// <summary>
            /// 高度
            /// </summary>
            public int Height;
        }

        /// <summary>
        /// 等比列
        /// </summary>
        /// <param name="originalImagePath">原始图片的路径</param>
        /// <param name="thumbnailPath">生成缩略图后的路径</param>
        /// <param name="width">缩略图宽度</param>
        /// <param name="height">缩略图高度</param>
        /// <returns>返回成功失败</returns>
        public bool MakeThumbnail2(string originalImagePath, string thumbnailPath, int width, int height)
        {
            // Picks a resize path by file size in kilobytes (Length / 1024). Sizes strictly
            // between 20 and 180 KB use GenerateHighThumbnail; others are drawn here with GDI+.
            // For example, a 100 KB file takes the high path, while a 200 KB or 15 KB file is
            // drawn below.
            bool re2 = true;//结果状态
            var bit = new System.IO.FileInfo(originalImagePath).Length / 1024d;
            if (bit > 20 && bit < 180)
            {
                return GenerateHighThumbnail(originalImagePath, thumbnailPath, width, height);
            }
            else
            {

                // The source image is loaded before the try so that the finally block can always
                // dispose it.
                System.Drawing.Image image = System.Drawing.Image.FromFile(originalImagePath);
                System.Drawing.Image bitmap = null;
                System.Drawing.Graphics g = null;
                try
                {

                //重新设置压缩参数
                int towidth = width;
                int toheight = height;
                // x, y, ow and oh describe the whole source image, so the complete picture is
                // drawn into the target rectangle.
                int x = 0;
                int y = 0;
                int ow = image.Width;
                int oh = image.Height;
                string flag2 = "0";
                towidth = AdjustSize(width, height, image.Width, image.Height).Width;
                // The target size comes from AdjustSize, called twice with the same arguments. The
                // bitmap created below uses 32bpp ARGB when the source format is indexed, because
                // GDI+ cannot create a Graphics on an indexed bitmap.
                toheight = AdjustSize(width, height, image.Width, image.Height).Height;

                //这里为了优化显示，取消大图缩小为小图模糊的问题。
                if (image.Width - width < 100)
                {
                    // flag2 becomes "1" when the source exceeds the target by less than 100 pixels
                    // in either dimension. Example: a 400x300 source with a 350 width target gives
                    // 50, which selects NearestNeighbor instead of High interpolation.
                    flag2 = "1";
                }
                if (image.Height - height < 100)
                {
                    flag2 = "1";
                }

                //新建一个bmp图片
                bitmap = new System.Drawing.Bitmap(towidth, toheight, (image.PixelFormat & PixelFormat.Indexed) != 0 ? PixelFormat.Format32bppArgb : image.PixelFormat);

                //新建一个画板
                g = System.Drawing.Graphics.FromImage(bitmap);

                //设置高质量插值法
                if (flag2 == "1")
                {
                    g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
                }
                else
                {
                    g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
                }

                //设置高质量,低速度呈现平滑程度
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

                //清空画布并以透明背景色填充
                g.Clear(System.Drawing.Color.Transparent);

                //在指定位置并且按指定大小绘制原图片的指定部分
                g.DrawImage(image, new System.Drawing.Rectangle(0, 0, towidth, toheight), new System.Drawing.Rectangle(x, y, ow, oh), System.Drawing.GraphicsUnit.Pixel);


                    //按原图片格式保存缩略图
                    string fileExtension = Path.GetExtension(originalImagePath).ToLower();
                    // Format follows the source extension in lower case. .gif, .bmp and .png keep
                    // their format, while .jpg, .jpeg and every other extension are saved as JPEG;
                    // a C# switch matches by label, so placing default in the middle does not
                    // change this.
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
                    re2 = true;

                }
                catch (System.Exception e)
                {
                    // After setting re2 false, the exception propagates to the caller once the
                    // finally block has disposed the image, bitmap and graphics; re2 is returned
                    // only on the success path.
                    re2 = false;
                    throw e;
                }
                finally
                {
                    //释放资源
                    image.Dispose();
                    if (bitmap != null) bitmap.Dispose();
                    if (g != null) g.Dispose();
                }
                return re2;
            }
        }


        // 生成微缩图（高清晰版）
        public bool GenerateHighThumbnail(string oldImagePath, string newImagePath, int width, int height)
        {
            // Resizes with Image.GetThumbnailImage to the AdjustSize dimensions and copies the
            // result into a Bitmap. It saves that as JPEG at quality 100 when a JPEG encoder is
            // found, whatever the source extension. It returns true in every case that completes,
            // including when no encoder was found and nothing was saved.
            System.Drawing.Image srcImage = System.Drawing.Image.FromFile(oldImagePath);
            int towidth = AdjustSize(width, height, srcImage.Width, srcImage.Height).Width;
            int toheight = AdjustSize(width, height, srcImage.Width, srcImage.Height).Height;

            // 生成微缩图
            System.Drawing.Image newImage = srcImage.GetThumbnailImage(towidth, toheight, ThumbnailCallback, IntPtr.Zero);

            //对生成的质量进行设定
            Bitmap map = new Bitmap(newImage);

            ImageCodecInfo jpegICI = GetEncoderInfo("image/jpeg");//设置原图片质量
            if (jpegICI != null)
            {
                EncoderParameters encoderParams = new EncoderParameters(1);
                encoderParams.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, (long)100);
                map.Save(newImagePath, jpegICI, encoderParams);
                encoderParams.Dispose();
                encoderParams = null;
            }

            jpegICI = null;
            map.Dispose();
            map = null;
            newImage.Dispose();
            newImage = null;
            srcImage.Dispose();
            srcImage = null;
            return true;
        }

        /// <summary>
        /// Abort callback passed to GetThumbnailImage; it always returns false.
        /// </summary>
        private static bool ThumbnailCallback()
        {
            return false;
        }

        /// <summary>
        /// 得到图片格式的编码
        /// </summary>
        /// <param name="mimeType">类型</param>
        /// <returns></returns>
        private static System.Drawing.Imaging.ImageCodecInfo GetEncoderInfo(string mimeType)
        {
            // Linear search of the installed GDI+ encoders for an exact MimeType match; returns
            // null when none matches, which GenerateHighThumbnail handles by skipping the save.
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
        /// Fits an image into a box while keeping its aspect ratio, and never enlarges it: an image
        /// that already fits is returned at its own size. Otherwise the side with the larger ratio
        /// is set to the box size and the other side is scaled. Example: 1000x500 into 350x170
        /// gives ratios 2.857 and 2.941, so height becomes 170 and width round(1000/2.941) = 340.
        /// </summary>
        public static PicSize AdjustSize(int spcWidth, int spcHeight, int orgWidth, int orgHeight)
        {
            PicSize ret = new PicSize();
            if (orgWidth <= spcWidth && orgHeight <= spcHeight)
            {
                ret.Width = orgWidth;
                ret.Height = orgHeight;
            }
            else
            {
                float rateWidth = (float)orgWidth / (float)spcWidth, rateHeight = (float)orgHeight / (float)spcHeight;

                if (rateWidth > rateHeight)// 以指定宽度为标准
                {
                    ret.Width = spcWidth;
                    ret.Height = (int)(rateWidth >= 1.0f ? Math.Round((double)(orgHeight / rateWidth)) : Math.Round((double)(orgHeight * rateWidth)));
                }
                else if (rateWidth < rateHeight)// 以指定高度为标准
                {
                    ret.Height = spcHeight;
                    ret.Width = (int)(rateHeight >= 1.0f ? Math.Round((double)(orgWidth / rateHeight)) : Math.Round((double)(orgWidth * rateHeight)));
                }
                else
                {
                    // Equal ratios give exactly the box. Example: 700x340 into 350x170 has both
                    // ratios 2.0 and yields 350x170.
                    ret.Width = spcWidth;
                    ret.Height = spcHeight;
                }
            }

            return ret;
        }


        /// <summary>
        /// 查询 
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelPicInfo(selImageParam param)
        {
            // Returns image metadata by type and caches files on disk, like UpdatePic but without
            // thumbnails or paging. "1" finds product images (model 'I') through view_item_subno;
            // "3" finds model 'S' images under Temp//orderPic// and "A" model 'A' images under
            // Temp//vip//, both of which require item_no. "2" and any other type are refused with
            // bResult false.
            Result result = new Result();

            if (param == null || param.softid != -8)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";

                return result;
            }

            string Path = "Temp//pic//";
            string type = string.Empty;

            StringBuilder strSql = new StringBuilder();
            List<SqlParameter> parameters = new List<SqlParameter>();

            if (param.type == "1")
            {
                type = "I";


                strSql.Append("select pic_id,image_id,flow_id,pic_name,pic_md5 from sys_t_image  where model_id='I' ");
                // The subquery starts with WHERE 1=0 so that each supplied criterion can be
                // appended with "or". Example: only barcode gives "1=0 or item_barcode=@barcode or
                // barcode=@barcode". With no criteria the subquery is empty and no images are
                // returned.
                strSql.Append(" and image_id in(select item_no from view_item_subno WHERE  1=0  ");

                if (!string.IsNullOrWhiteSpace(param.item_no))
                {
                    strSql.Append(" or item_no = @item_no   ");
                    parameters.Add(new SqlParameter("@item_no", param.item_no));
                }
                if (!string.IsNullOrWhiteSpace(param.barcode))
                {
                    strSql.Append("   or item_barcode = @barcode or barcode = @barcode ");
                    // The same @barcode parameter is referenced twice in the SQL but added once to
                    // the list.
                    parameters.Add(new SqlParameter("@barcode", param.barcode));
                }
                if (!string.IsNullOrWhiteSpace(param.item_subno))
                {
                    strSql.Append("   or item_subno = @item_subno  ");
                    parameters.Add(new SqlParameter("@item_subno", param.item_subno));
                }
                strSql.Append(" ) ");



            }
            else if (param.type == "2")
            {
                result.bResult = false;
                result.errMsg = "不存在色码图片";
                return result;
            }
            else if (param.type == "3")
            {
                if (string.IsNullOrWhiteSpace(param.item_no))
                {
                    result.bResult = false;
                    result.errMsg = "请输入对应单号";
                    return result;
                }
                Path = "Temp//orderPic//";

                type = "S";

                strSql.Append("select pic_id,image_id,flow_id,pic_name,pic_md5 from sys_t_image  where model_id='S' ");
                strSql.Append(" and image_id = @item_no   ");
                parameters.Add(new SqlParameter("@item_no", param.item_no));


            } else if (param.type == "A")
            {
                if (string.IsNullOrWhiteSpace(param.item_no))
                {
                    result.bResult = false;
                    result.errMsg = "请输入对应会员号";
                    return result;
                }
                Path = "Temp//vip//";

                type = "A";

                strSql.Append("select pic_id,image_id,flow_id,pic_name,pic_md5 from sys_t_image  where model_id='A' ");
                strSql.Append(" and image_id = @item_no   ");
                parameters.Add(new SqlParameter("@item_no", param.item_no));


            }
            else
            {
                result.bResult = false;
                result.errMsg = "不存在此类型图片";
                return result;
            }

            Log.WriteDebug(typeof(BizAndroidCashierLogin), "strSql:" + strSql.ToString());

            List<sys_t_imageResult> list = new List<sys_t_imageResult>();
            DataTable dt = DbHelperSQL.QueryTable(strSql.ToString(), parameters.ToArray());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    sys_t_imageResult result1 = new sys_t_imageResult();
                    result1.softid = -8;
                    result1.pic_id = dr["pic_id"].ToIntEx();
                    result1.image_id = dr["image_id"].ToStringEx();
                    result1.flow_id = dr["flow_id"].ToStringEx();
                    result1.pic_name = dr["pic_name"].ToStringEx();
                    result1.pic_md5 = dr["pic_md5"].ToStringEx();

                    result1.picture = Path + result1.pic_name;

                    list.Add(result1);

                    string tPath = AppDomain.CurrentDomain.BaseDirectory;
                    if (!Directory.Exists(tPath + Path))
                    {
                        Directory.CreateDirectory(tPath + Path);
                    }

                    string tPath1 = tPath + Path + result1.pic_name;

                    if (File.Exists(tPath1))
                    {
                        string md5Pic = FileHandler.GetFileMD5(tPath1);
                        Log.WriteDebug(typeof(BizAndroidCashierLogin), "第7步，pic_md5:" + result1.pic_md5 + " , md5Pic:" + md5Pic);
                        if (result1.pic_md5.Trim().Equals(md5Pic))
                        {

                            continue;
                        }
                        else
                            FileHandler.FileDel(tPath1);
                    }

                    strSql = new StringBuilder();
                    // type is one of the fixed letters chosen above ('I', 'S' or 'A'), written
                    // into the text to match the model of the first query.
                    strSql.AppendFormat("select  picture from sys_t_image  where model_id='{0}' ", type);
                    strSql.Append(" and image_id in(@image_id) ");
                    strSql.Append("  and flow_id  in(@flow_id) ");
                    strSql.AppendFormat("  and pic_id  in({0}) ", result1.pic_id);
                    SqlParameter[] picParameters = {
                                       new SqlParameter("@image_id", (object)result1.image_id ?? string.Empty),
                                       new SqlParameter("@flow_id", (object)result1.flow_id ?? string.Empty)
                                       };

                    DataTable dtPicture = DbHelperSQL.QueryTable(strSql.ToString(), picParameters);

                    if (dtPicture != null && dtPicture.Rows != null && dtPicture.Rows.Count > 0)
                    {
                        byte[] byPic = new byte[0];
                        foreach (DataRow pic in dtPicture.Rows)
                        {
                            // Unlike UpdatePic, a blank picture row is not skipped. The file is
                            // still written, using the previous row's bytes or, for the first row,
                            // an empty array.
                            if (!string.IsNullOrWhiteSpace(pic["picture"].ToStringEx()))
                            {
                                byPic = (byte[])pic["picture"];
                            }

                            MemoryStream ms = new MemoryStream(byPic);
                            FileStream fs = new FileStream(tPath1, FileMode.Create, FileAccess.ReadWrite);
                            ms.WriteTo(fs);
                            ms.Close();
                            fs.Close();
                        }
                    }

                }
            }
            else
            {
                errorEr = ErrorCode.无数据;
                result.sErrCode = ((int)errorEr).ToString();
            }


            result.oResult = JsonHelp.ToString(list);

            result.bResult = true;
            return result;
        }



        /// <summary>
        /// 删除图片
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result DelPicInfo(delImageParam param)
        {
            // Deletes the sys_t_image rows of the mapped model whose image_id and flow_id equal
            // the request's values. The type codes map as in SelPicInfo ("1" to 'I', "3" to 'S',
            // "A" to 'A'); "2" and unknown types are refused. Success with ErrorCode.成功 is
            // reported whatever row count ExecuteSql returns. Cached files on disk are left
            // untouched.
            Result result = new Result();

            if (param == null || param.softid != -8)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";

                return result;
            }

            string type = string.Empty;
            switch (param.type)
            {
                case "1":
                    type = "I"; break;
                case "2":
                    result.bResult = false;
                    result.errMsg = "不存在色码图片";
                    return result;
                case "3":
                    type = "S"; break;
                case "A":
                    type = "A"; break;
                default:
                    result.bResult = false;
                    result.errMsg = "不存在此类型图片";
                    return result;
            }

            StringBuilder strSql = new StringBuilder();

            strSql.AppendFormat("delete from sys_t_image  where model_id='{0}' ", type);
            strSql.Append(" and  image_id = @item_no  ");
            strSql.Append(" and flow_id = @flow_id ");
            SqlParameter[] parameters = {
                                       new SqlParameter("@item_no", (object)param.item_no ?? string.Empty),
                                       new SqlParameter("@flow_id", (object)param.flow_id ?? string.Empty)
                                       };

            Log.WriteDebug(typeof(BizAndroidCashierLogin), "strSql:" + strSql.ToString());

            List<sys_t_imageResult> list = new List<sys_t_imageResult>();
            DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);

            errorEr = ErrorCode.成功;
            result.sErrCode = ((int)errorEr).ToString();
            result.bResult = true;
            return result;
        }

        

        #endregion

        #endregion



        #region 广告相关


        /// <summary>
        /// 广告信息发送
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result GGLogin(GGParam param)
        {
            // Logs in to the ad service. The password is salted with a fixed prefix and suffix and
            // MD5-hashed, then placed with cust_id and vendorId into a JSON string built by
            // concatenation. That string is Base64-encoded and signed with MD5 over a fixed key
            // plus the encoded text, then posted with action "login". The response is deserialized
            // as the returned Result.
            Result result = new Result();

            if (param == null || param.softid != -8)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";

                return result;
            }


            #region post

            string url = "http://ad-service.example/login.ashx";
            string pw = HashEncode.GetMD5("PWD_SALT_PREFIX" + param.cust_pw + "PWD_SALT_SUFFIX");

            // A null or blank vendor_id is sent as an empty string; the other ad calls send
            // vendor_id as it is.
            string vendor_id = string.IsNullOrWhiteSpace(param.vendor_id) ? "" : param.vendor_id;
            string primitive = "{\"cust_id\":\"" + param.cust_id + "\",\"cust_pw\":\"" + pw + "\",\"vendorId\":\"" + vendor_id + "\"}";
            string ser_params = HashEncode.EncodeBase64(primitive);

            string md5 = HashEncode.GetMD5("SIGN_KEY" + ser_params);
            string search_result = Post.UpData(url, ser_params, md5, "login");
            Log.WriteDebug(typeof(BizAndroidCashierLogin), "search_result:" + search_result);

            // The whole Result is replaced by the service response, so bResult, errMsg and oResult
            // are whatever the service returned.
            result = JsonHelp.ToObject<Result>(search_result);

            Log.WriteDebug(typeof(BizAndroidCashierLogin), "search_result1:" + JsonHelp.ToString(result));


            #endregion

            return result;

        }


        /// <summary>
        /// 获取广告位
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result GetScreenList(GGParam param)
        {
            // Fetches ad screens for cust_id and branch_no with action "getscreenlist". On success
            // the response's oResult is itself a JSON string: it is parsed again and only its
            // PageList value is kept. Example: oResult "{\"PageList\":[...]}" becomes the string
            // "[...]". Environment.NewLine is stripped at both levels.
            Result result = new Result();

            if (param == null || param.softid != -8)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";

                return result;
            }


            #region post

            string url = "http://ad-service.example/GetScreenList.ashx";


            string primitive = "{\"cust_id\":\"" + param.cust_id + "\",\"branch_no\":\"" + param.branch_no + "\"}";
            string ser_params = HashEncode.EncodeBase64(primitive);

            string md5 = HashEncode.GetMD5("SIGN_KEY" + ser_params);
            string search_result = Post.UpData(url, ser_params, md5, "getscreenlist");
            Log.WriteDebug(typeof(BizAndroidCashierLogin), "search_result:" + search_result);


           
            Hashtable to = new Hashtable();
            result = JsonHelp.ToObject<Result>(search_result);
            // The response is parsed twice, once as Result and once as Hashtable, because only the
            // Hashtable exposes oResult's raw text for the nested parse.
            if (result.bResult)
            {
                to = JsonHelp.ToObject<Hashtable>(search_result);
                string str1 = (to["oResult"].ToStringEx()).Replace(Environment.NewLine, string.Empty);
                if (!string.IsNullOrWhiteSpace(str1))
                {
                    Hashtable toth = JsonHelp.ToObject<Hashtable>(str1);
                    string list = (toth["PageList"].ToStringEx()).Replace(Environment.NewLine, string.Empty);

                    result.oResult = list;
                }
            }
          

            Log.WriteDebug(typeof(BizAndroidCashierLogin), "search_result1:" + JsonHelp.ToString(result));


            #endregion

            return result;

        }



        /// <summary>
        /// 绑定广告
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result BindScreen(GGParam param)
        {
            // Binds a vendor to a branch on the ad service with action "bind". On success the
            // response's oResult text, with newlines removed, becomes oResult; if that text is
            // blank, the deserialized oResult is kept.
            Result result = new Result();

            if (param == null || param.softid != -8)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";

                return result;
            }


            #region post

            string url = "http://ad-service.example/Bind.ashx";


            string primitive = "{\"cust_id\":\"" + param.cust_id + "\",\"vendorId\":\"" + param.vendor_id + "\",\"branch_no\":\"" + param.branch_no + "\"}";
            string ser_params = HashEncode.EncodeBase64(primitive);

            string md5 = HashEncode.GetMD5("SIGN_KEY" + ser_params);
            string search_result = Post.UpData(url, ser_params, md5, "bind");
            Log.WriteDebug(typeof(BizAndroidCashierLogin), "search_result:" + search_result);



            Hashtable to = new Hashtable();
            result = JsonHelp.ToObject<Result>(search_result);
            if (result.bResult)
            {
                to = JsonHelp.ToObject<Hashtable>(search_result);
                string str1 = (to["oResult"].ToStringEx()).Replace(Environment.NewLine, string.Empty);
                // A blank oResult from the service leaves the value produced by deserializing the
                // Result unchanged.
                if (!string.IsNullOrWhiteSpace(str1))
                {

                    result.oResult = str1;
                }
            }


            Log.WriteDebug(typeof(BizAndroidCashierLogin), "search_result1:" + JsonHelp.ToString(result));


            #endregion

            return result;

        }




        /// <summary>
        /// 广告信息（发送给客户端使用）
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectGG(GGParam param)
        {
            // Asks the ad service which ads to send to this client, with action "getsend" and the
            // same payload fields as BindScreen. It post-processes oResult the same way, also
            // logging the raw text.
            Result result = new Result();

            if (param == null || param.softid != -8)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";

                return result;
            }


            #region post

            string url = "http://ad-service.example/Send.ashx";


            string primitive = "{\"cust_id\":\"" + param.cust_id + "\",\"vendorId\":\"" + param.vendor_id + "\",\"branch_no\":\"" + param.branch_no + "\"}";
            string ser_params = HashEncode.EncodeBase64(primitive);

            string md5 = HashEncode.GetMD5("SIGN_KEY" + ser_params);
            string search_result = Post.UpData(url, ser_params, md5, "getsend");
            Log.WriteDebug(typeof(BizAndroidCashierLogin), "search_result:" + search_result);



            Hashtable to = new Hashtable();
            result = JsonHelp.ToObject<Result>(search_result);
            if (result.bResult)
            {
                to = JsonHelp.ToObject<Hashtable>(search_result);
                string str1 = (to["oResult"].ToStringEx()).Replace(Environment.NewLine, string.Empty);
                Log.WriteDebug(typeof(BizAndroidCashierLogin), "orlt:" + str1);
                if (!string.IsNullOrWhiteSpace(str1))
                {

                    result.oResult = str1;
                }
            }


            Log.WriteDebug(typeof(BizAndroidCashierLogin), "search_result1:" + JsonHelp.ToString(result));


            #endregion

            return result;

        }


        /// <summary>
        /// 更新广告状态
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result UpdateStatus(GGParam param)
        {
            // Reports an ad status change with action "upadstatus". It posts to the same endpoint
            // as SelectGG with imp_id added to the payload, and returns the deserialized response
            // as it is.
            Result result = new Result();

            if (param == null || param.softid != -8)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";

                return result;
            }


            #region post

            string url = "http://ad-service.example/Send.ashx";


            string primitive = "{\"cust_id\":\"" + param.cust_id + "\",\"vendorId\":\"" + param.vendor_id + "\",\"branch_no\":\"" + param.branch_no + "\",\"imp_id\":\"" + param.imp_id + "\"}";
            string ser_params = HashEncode.EncodeBase64(primitive);

            string md5 = HashEncode.GetMD5("SIGN_KEY" + ser_params);
            string search_result = Post.UpData(url, ser_params, md5, "upadstatus");
            Log.WriteDebug(typeof(BizAndroidCashierLogin), "search_result:" + search_result);

            result = JsonHelp.ToObject<Result>(search_result);

            Log.WriteDebug(typeof(BizAndroidCashierLogin), "search_result1:" + JsonHelp.ToString(result));


            #endregion

            return result;

        }



        #region 广告信息-获取广告文件下载
        /// <summary>
        /// 广告信息-获取广告文件下载
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result DownAdMeta(GGParam param)
        {
            // Lists the ad files this branch should download. The ad tables must exist first; the
            // check looks for a user table named pos_t_ad_apply in sysobjects, and a missing table
            // gets an upgrade message. Matching requires an apply row for this branch or for '*',
            // joined through meta and item-meta to the item rows.
            Result result = new Result();

            if (param == null || param.softid != -8)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";

                return result;
            }

            int isExists = DbHelperSQL.GetSingle(@" SELECT count(*) FROM  dbo.sysobjects  WHERE id = OBJECT_ID(N'[pos_t_ad_apply]') AND type in (N'U')").ToIntEx();
            if (isExists <=0)
            {
                result.errMsg = "当前后台管理系统版本过低，没有广告相关模块，请升级 智云管理系统版本!";

                return result;
            }


            StringBuilder strSql = new StringBuilder();


            strSql.Append(" select d.item_id,d.item_name,d.file_name,d.file_md5,c.file_lenth  ");
            strSql.Append(" from pos_t_ad_apply a,pos_t_ad_meta b,pos_t_ad_itemmeta c,pos_t_ad_item d ");
            strSql.Append(" where (a.branch_no = @branch_no or a.branch_no ='*') ");
            strSql.Append(" and a.meta_id = b.meta_id and b.meta_id = c.meta_id and c.item_id = d.item_id ");

            SqlParameter[] parameters = {
					  new SqlParameter("@branch_no", SqlDbType.VarChar,6)					  
					
					};
            parameters[0].Value = param.branch_no;

            Log.WriteDebug(typeof(BLUserInfo), "下载广告信息：" + strSql.ToString());


            DataTable dt = DbHelperSQL.QueryTable(strSql.ToString(), parameters);
            List<GGItemInfoResult> list = new List<GGItemInfoResult>();
            // bResult is set true before the row check, so "no ad data" is a success with an
            // errMsg note and a serialized empty list in oResult.
            result.bResult = true;
            if (dt == null || dt.Rows == null || dt.Rows.Count <= 0)
            {

                result.errMsg = "查询成功，没有广告数据！";

                result.oResult = JsonHelp.ToString(list);

                return result;
            }

            list = JsonHelp.DataTableChangeList<GGItemInfoResult>(dt);

            result.oResult = JsonHelp.ToString(list);

            return result;
        }

        #endregion

        /// <summary>
        /// 获取广告地址
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result GetGGAddr(GGParam param)
        {

            // Returns ad addresses for the client. It reads the server download configuration; if
            // BLUitils returns null it fails with a setup message. Otherwise it combines the
            // hq_clearround system variable, the server's ipAddr and its serviceAdURL into a
            // serialized GGAddrResult.
            Result result = new Result();

            if (param == null || param.softid != -8)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";

                return result;
            }

            Server server = BLUitils.GetServerDownCfg();

            if (server==null)
            {
                result.errMsg = "广告地址为空，请在安卓服务端-【广告设置】里面进行设置";
                result.bResult = false;
                return result;
            }
            GGAddrResult ggAdrr = new GGAddrResult();

            // The variable name is formatted in as a quoted constant, so the query text is fixed.
            ggAdrr.dbClearround = DbHelperSQL.GetSingle(string.Format(" SELECT sys_var_value FROM sys_t_system where sys_var_id  = {0} ", "'hq_clearround'")).ToStringEx();
            ggAdrr.db = server.ipAddr;//广告服务地址
            ggAdrr.serviceAdURL = server.serviceAdURL;

            result.oResult = JsonHelp.ToString(ggAdrr);
            result.bResult = true;
            Log.WriteDebug(typeof(BizAndroidCashierLogin), "下载广告地址信息:" + JsonHelp.ToString(result));
            return result;
        }

        /// <summary>
        /// 存在版本
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override string   ExistVer()
        {
            // Returns the scalar from sys_t_system, converted by ToStringEx: "1" when the
            // Finally_UpTime value sorts at or before the fixed version text, using SQL string
            // comparison under the column's collation. When no row qualifies, the return is
            // whatever ToStringEx yields for no value. There is no softid check here.
            StringBuilder strSql = new StringBuilder();
            string a = string.Format("select 1 from sys_t_system where sys_var_id='Finally_UpTime'  and sys_var_value<= '{0}'", "Ver.220329.1600");
            Log.WriteDebug(typeof(BizAndroidCashierLogin), "验证版本:select 1 from sys_t_system where sys_var_id='Finally_UpTime'  and sys_var_value<= 'Ver.220329.1600'" );

                string result = DbHelperSQL.GetSingle(a).ToStringEx();

            return result;
           
        }

        /// <summary>
        /// 操作员交易汇总表增加
        /// 主要针对扫码支付的交易退货，选购商品界面检测到有支付宝退货扫码权限，则此交易退货需要扫码入口
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result ExecOperatorLog(QianTaiLoginParam param)
        {
            // Logs an operator's trade summary through DataOperationBL.ExecOperatorLog, using
            // app_ver_type, comp_code and jh, and returns that Result. A SqlException forces
            // bResult false with a connection and upgrade message. Any other exception only sets
            // "数据错误", so bResult keeps the value the Result held when the exception was thrown.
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
            catch (SqlException ex1)
            {
                result.bResult = false;
                Log.WriteLog(typeof(BLUserInfo), ex1);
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
