/*
 * Serves an Android cashier client against the back-office SQL Server database. It handles branch
 * lists, test price settings, licence-site checks, terminal records in netsetup and cashier
 * operator login. It also syncs item, order and member pictures from sys_t_image into local Temp
 * folders, making thumbnails for item pictures. Most public methods first reject a null param or a
 * softid other than -4, then query the database or relay a signed request to the remote ad
 * service. QianTaiLogin with sIsfast "1" chains CheckServiceSiteReturn, then CheckJHRetrun, then
 * an optional netsetup rewrite before checking the operator. UpdatePic calls MakeThumbnail2, which
 * sizes with AdjustSize and may hand off to GenerateHighThumbnail.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MILELOR.Mobile.Model;
using System.Data;
using MILELOR.Utility;
using MILELOR.DBUtility;
using System.Data.SqlClient;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;

namespace MILELOR.Mobile.BLL.ZM
{
    /// <summary>
    /// 安卓收银机登录
    /// </summary>
    public class BizAndroidCashierLogin : IAndroidCashierLogin
    {
        /// <summary>
        /// Shared by several methods only as a scratch slot: an ErrorCode is stored here and then
        /// turned into its numeric string for sErrCode. Nothing reads it back afterwards, so it
        /// just holds the last code set on this instance.
        /// </summary>
        private ErrorCode errorEr;

        /// <summary>
        /// Plain width and height pair returned by AdjustSize; a freshly created value has both
        /// fields at zero until AdjustSize fills them.
        /// </summary>
        public struct PicSize
        {
            public int Width;
            public int Height;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlEscape(string value)
        {
            // Doubling every single quote keeps a value inside the quoted SQL literals built with
            // AppendFormat, e.g. O'Neil becomes O''Neil. A null stays null, which string
            // formatting writes out as empty text.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 获取测试变价
        /// </summary>
        /// <returns></returns>
        public override Result GetTestChange(GetTestChangeParam param)
        {
            Result result = new Result();
            // Same guard as every public entry point that follows: a null param or a softid other
            // than -4 returns at once with only errMsg set.
            if (param == null || param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            // Starting empty means the headquarters lookup below also runs when no branchNo was
            // supplied.
            string presentPrice = string.Empty;
            StringBuilder strSql = new StringBuilder();
            //查询分店是否有定义测试
            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                // The branch-specific value for sysVarId in sys_t_system_branch takes priority
                // over the headquarters value.
                strSql.AppendFormat("select sys_var_value  from sys_t_system_branch  where sys_var_id = '{0}' and branch_no = '{1}' ", SqlEscape(param.sysVarId), SqlEscape(param.branchNo));
                presentPrice = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(strSql.ToString()));
            }
            //分店没有定义则查询总部的测试变价配置
            if (string.IsNullOrWhiteSpace(presentPrice))
            {
                // A new builder is needed because strSql may still hold the branch query;
                // appending to it would send two SELECTs glued into one command. This is the
                // fallback to the headquarters sys_t_system value, used whenever the branch value
                // is blank or whitespace.
                strSql = new StringBuilder();
                strSql.AppendFormat("select sys_var_value  from sys_t_system  where sys_var_id = '{0}'  ", SqlEscape(param.sysVarId));
                presentPrice = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(strSql.ToString()));
            }
            // Success is reported even when both lookups come back blank, so callers see an empty
            // oResult rather than an error.
            result.oResult = presentPrice;
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// 查询分店列表
        /// </summary>
        /// <returns></returns>
        public override Result SelectBranchList(RParam param)
        {
            Result result = new Result();
            if (param == null || param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            StringBuilder strSql = new StringBuilder();
            // Only displayed branches whose branch_no is exactly two characters long are listed.
            strSql.Append("select branch_name,branch_no from bi_t_branch_info  WITH(NOLOCK)  where  ");
            strSql.Append(" display_flag='1' and len(branch_no)=2  ");
            DataTable tmpdt = DbHelperSQL.QueryTable(strSql.ToString(), DbHelperSQL.connectionStringBy15 + "10;", 10);
            // Rows are mapped onto sys_t_branch_info by column name and returned as JSON text in
            // oResult.
            List<sys_t_branch_info> list = JsonHelp.DataTableChangeList<sys_t_branch_info>(tmpdt);
            if (list != null && list.Count > 0)
                result.oResult = JsonHelp.ToString(list);
            else
            {
                // With no rows, sErrCode carries E5001's number while bResult below is still true.
                // Callers must read sErrCode to tell an empty list from a failure.
                errorEr = ErrorCode.E5001;
                result.sErrCode = ((int)errorEr).ToString();
            }
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// 检查服务端分店，加密狗忽略
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result CheckServiceSite(AuthorizationCheckParam param)
        {
            Result result = new Result();
            if (param == null || param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            string dongle = string.Empty;
            // The guard's result object is replaced entirely by the one from
            // CheckServiceSiteReturn; only the dongle value is copied into key afterwards.
            result = CheckServiceSiteReturn(out dongle);
            result.key = dongle;
            return result;
        }

        /// <summary>
        /// 检查分店返回，加密狗忽略
        /// </summary>
        /// <param name="dongle">加密狗输出</param>
        /// <returns></returns>
        public Result CheckServiceSiteReturn(out string dongle)
        {
            Result result = new Result();
            // Every return path except the two success paths leaves this false.
            result.bResult = false;
            dongle = string.Empty;
            // dm50 is the regpos setting, logged as the site count and returned as an integer.
            // dm51 holds the stored check hash. dm52 is the value reported as the dongle.
            string dm50 = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system  WITH(NOLOCK) where sys_var_id ='regpos'"));
            string dm51 = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system  WITH(NOLOCK) where sys_var_id ='regpos1'"));
            string key = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system  WITH(NOLOCK) where sys_var_id ='regpos2'"));
            string dm52 = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system  WITH(NOLOCK) where sys_var_id ='regpos3'"));
            string dm53 = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system  WITH(NOLOCK) where sys_var_id ='regpos4'"));
            // The dongle output is set before any check, so callers receive it whether validation
            // passes or fails.
            dongle = dm52;
            Log.WriteDebug(typeof(BizAndroidCashierLogin), "站点数：" + dm50 + " ，加密狗： " + dm52 + " ，DM51： " + dm51);
            // A blank regpos skips the hash check and returns success with ToIntEx applied to that
            // blank value.
            if (string.IsNullOrWhiteSpace(dm50))
            {
                result.oResult = UtilityHandler.ToIntEx(dm50);
                result.bResult = true;
                return result;
            }
            // The check hash is the MD5 of regpos followed directly by regpos3. For example,
            // regpos "5" and regpos3 "X" hash the text "5X".
            string md5 = HashEncode.GetMD5(dm50 + dm52);
            Log.WriteDebug(typeof(BizAndroidCashierLogin), "DM51： " + dm51 + " ，DM52：" + md5);
            // Both sides are upper-cased, so hex letter case in the stored regpos1 value does not
            // matter.
            if (dm51.ToUpper() != md5.ToUpper())
            {
                result.errMsg = "服务端站点MD5验证异常，请在后台服务[前台机号授权管理]进行刷新操作!";
                return result;
            }
            // On success, oResult carries the site count as an integer, not as a string.
            result.oResult = UtilityHandler.ToIntEx(dm50);
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// 机号校验
        /// </summary>
        /// <returns></returns>
        public override Result CheckJH(jhParam param)
        {
            Result result = new Result();
            result.bResult = false;
            if (param == null || param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            // The matched netsetup row is discarded here; only the pass or fail result reaches the
            // caller.
            netsetup netsetup = null;
            result = CheckJHRetrun(param.jh, param.branch_no, param.host_id, param.reg_flag, out netsetup);
            return result;
        }

        /// <summary>
        /// 机号校验
        /// </summary>
        /// <returns></returns>
        private Result CheckJHRetrun(string jh, string branch_no, string host_id, string reg_flag, out netsetup netstup)
        {
            Result result = new Result();
            // The out value is assigned on entry so it is set on every path, including when no row
            // matches. QianTaiLogin reads it after a successful check.
            netstup = new netsetup();
            string regPOS = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system  WITH(NOLOCK) where sys_var_id ='regpos'"));
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ip,comp_name,softpath,reg_flag,host_id,branch_no from netsetup where ");
            // The lookup uses jh alone. Branch, reg flag and host id are compared in C# afterwards
            // so each mismatch can get its own message.
            strSql.AppendFormat("  jh='{0}' ", SqlEscape(jh));
            Log.WriteDebug(typeof(BizAndroidCashierLogin), "strSql:" + strSql.ToString());
            DataTable tmpdt = DbHelperSQL.QueryTable(strSql.ToString(), DbHelperSQL.connectionStringBy15 + "10;", 10);
            List<netsetup> list = JsonHelp.DataTableChangeList<netsetup>(tmpdt);
            if (list != null && list.Count > 0)
            {
                // If several rows share the same jh, only the first returned row is compared.
                netstup = list[0];
                // The checks run in the order branch, reg flag, host id, and the first mismatch
                // returns. These are exact C# string comparisons, so null and empty text count as
                // different values.
                if (branch_no != netstup.branch_no)
                {
                    result.errMsg = "机号[" + jh + "]的机构不一致!";
                    return result;
                }

                if (reg_flag != netstup.reg_flag)
                {
                    result.errMsg = "机号[" + jh + "]的授权标志不一致!";
                    return result;
                }

                if (host_id != netstup.host_id)
                {
                    result.errMsg = "机号[" + jh + "]的主机ID不一致!";
                    return result;
                }
                // All three fields matched the stored row.
                result.bResult = true;
            }
            else
            {
                // An unknown jh sets sErrCode to E5001 and names the terminal number in errMsg.
                errorEr = ErrorCode.E5001;
                result.sErrCode = ((int)errorEr).ToString();
                result.errMsg = "机号[" + jh + "]未查询到相关数据";
            }

            return result;
        }

        /// <summary>
        /// 查询机号
        /// </summary>
        /// <returns></returns>
        public override Result SelectJH(jhParam param)
        {
            Result result = new Result();
            if (param == null || param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            string regPOS = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system  WITH(NOLOCK) where sys_var_id ='regpos'"));
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select jh,ip,comp_name,softpath from netsetup   where ");
            // Returns the branch's terminals that are either bound to this host_id or not yet
            // bound to any host (host_id null or empty).
            strSql.AppendFormat("  branch_no='{0}' and (host_id='{1}' or isnull(host_id,'')='') ", SqlEscape(param.branch_no), SqlEscape(param.host_id));
            // When the regpos setting is non-blank, only terminals with reg_flag '1' are offered.
            if (!string.IsNullOrWhiteSpace(regPOS))
            {
                strSql.Append(" and reg_flag='1' ");
            }
            Log.WriteDebug(typeof(BizAndroidCashierLogin), "strSql:" + strSql.ToString());
            DataTable tmpdt = DbHelperSQL.QueryTable(strSql.ToString(), DbHelperSQL.connectionStringBy15 + "10;", 10);
            List<netsetup> list = JsonHelp.DataTableChangeList<netsetup>(tmpdt);
            if (list != null && list.Count > 0)
                result.oResult = JsonHelp.ToString(list);
            else
            {
                // Same empty-result convention as the branch list: E5001 in sErrCode, yet bResult
                // true.
                errorEr = ErrorCode.E5001;
                result.sErrCode = ((int)errorEr).ToString();
            }
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// 修改机号
        /// </summary>
        /// <returns></returns>
        public override Result UpdateJH(jhParam param)
        {
            Result result = new Result();
            if (param == null || param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            // A parameterized update rewrites all six columns of the netsetup row keyed by jh,
            // taking the values from param unchanged.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update netsetup set ");
            strSql.Append("ip=@ip,");
            strSql.Append("comp_name=@comp_name,");
            strSql.Append("softpath=@softpath,");
            strSql.Append("branch_no=@branch_no,");
            strSql.Append("reg_flag=@reg_flag,");
            strSql.Append("host_id=@host_id ");
            strSql.Append(" where jh=@jh ");
            SqlParameter[] parameters = {
					new SqlParameter("@ip", SqlDbType.VarChar,16),
					new SqlParameter("@comp_name", SqlDbType.VarChar,100),
					new SqlParameter("@softpath", SqlDbType.VarChar,200),
					new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					new SqlParameter("@reg_flag", SqlDbType.Char,1),
                    new SqlParameter("@host_id", SqlDbType.VarChar,50),
					new SqlParameter("@jh", SqlDbType.VarChar,6)};
            // Parameter values are assigned by index, so this order must match the array declared
            // above.
            parameters[0].Value = param.ip;
            parameters[1].Value = param.comp_name;
            parameters[2].Value = param.softpath;
            parameters[3].Value = param.branch_no;
            parameters[4].Value = param.reg_flag;
            parameters[5].Value = param.host_id;
            parameters[6].Value = param.jh;

            // The affected-row count is not checked, so success is reported even when no row has
            // this jh.
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// 机构和用户以及密码验证
        /// </summary>
        /// <returns></returns>
        public override LoginUserResult QianTaiLogin(QianTaiLoginParam param)
        {
            StringBuilder strSql = new StringBuilder();
            SqlParameter[] parameters = null;
            LoginUserResult result = new LoginUserResult();
            // Any SqlException or other exception below is turned into an errMsg by the catch
            // blocks. The result returned is then the partially filled object.
            try
            {
                if (param == null || param.iSoftid != -4)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                // sIsfast "1" adds terminal validation before the operator checks: site hash, then
                // terminal match, then refreshing the terminal row. Any other value goes straight
                // to the operator checks.
                if (param.sIsfast == "1")
                {
                    Result resultCheck = new Result();
                    Log.WriteDebug(typeof(BizAndroidCashierLogin), "1、检查服务端站点");
                    string sddPath = string.Empty;
                    // sddPath receives the dongle value from the site check and is passed back in
                    // result.dongle.
                    resultCheck = CheckServiceSiteReturn(out sddPath);
                    // Every failure in this method sets tradeVer to "1" alongside the error text.
                    if (!resultCheck.bResult)
                    {
                        result.bResult = false;
                        result.tradeVer = "1";
                        result.errMsg = resultCheck.errMsg;
                        return result;
                    }
                    result.regSite = UtilityHandler.ToStringEx(resultCheck.oResult);
                    result.dongle = sddPath;

                    Result resultCheck2 = new Result();
                    Log.WriteDebug(typeof(BizAndroidCashierLogin), "2、检查机号选择");
                    netsetup netsetupJH = null;
                    // The terminal must already be registered with the same branch, host id and
                    // reg flag as the login request, or login stops here.
                    resultCheck2 = CheckJHRetrun(param.jh, param.sBranch_no, param.host_id, param.reg_flag, out netsetupJH);
                    if (!resultCheck2.bResult)
                    {
                        result.bResult = false;
                        result.tradeVer = "1";
                        result.errMsg = resultCheck2.errMsg;
                        return result;
                    }

                    Log.WriteDebug(typeof(BizAndroidCashierLogin), "3、刷新机号");
                    // After a successful check, netsetupJH holds the matched row. It is rewritten
                    // only when ip, comp_name or softpath differ from the request; ToStringEx is
                    // applied to both sides before comparing.
                    if (
                        (netsetupJH == null)
                        || (
                            (UtilityHandler.ToStringEx(netsetupJH.ip) != UtilityHandler.ToStringEx(param.ip))
                            || (UtilityHandler.ToStringEx(netsetupJH.comp_name) != UtilityHandler.ToStringEx(param.comp_name))
                            || (UtilityHandler.ToStringEx(netsetupJH.softpath) != UtilityHandler.ToStringEx(param.softpath))
                            )
                        )
                    {
                        // Same statement as UpdateJH, except the branch value comes from
                        // sBranch_no. Branch, reg flag and host id are written back with the
                        // values just verified as equal.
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
					new SqlParameter("@reg_flag", SqlDbType.Char,1),
                    new SqlParameter("@host_id", SqlDbType.VarChar,50),
					new SqlParameter("@jh", SqlDbType.VarChar,6)};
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

                //判定操作员是否为前台操作员
                bool is_cashier = UtilityHandler.ToIntEx(DbHelperSQL.GetSingle(string.Format("select  COUNT(*)   from bi_t_people_info a,sa_t_operator_group b WITH(NOLOCK) where a.oper_type=b.oper_type and b.is_cashier='1' and a.oper_id='{0}' ", SqlEscape(param.sUserId)))) > 0;
                // The count joins the operator to an operator group flagged is_cashier '1'; zero
                // matching rows means the user cannot log in at a till.
                if (!is_cashier)
                {
                    Log.WriteDebug(typeof(BLUserInfo), "6 不是前台操作员");
                    LoginUserResult rsWrong = new LoginUserResult();
                    rsWrong.bResult = false;
                    rsWrong.tradeVer = "1";
                    rsWrong.errMsg = "不是前台操作员！";
                    return rsWrong;
                }

                // This query narrows the rows further to active operators (oper_status '1') whose
                // branch is '*' or sBranch_no. An empty result from either the status or the
                // branch filter produces the disabled message below.
                strSql = new StringBuilder();
                strSql.Append("select a.oper_id,a.oper_name,a.branch_no,a.oper_pw,b.cashier_grant from bi_t_people_info a,sa_t_operator_group b WITH (NOLOCK)   where  ");
                strSql.Append(" a.oper_type=b.oper_type and b.is_cashier='1' and  a.oper_status='1' ");
                strSql.AppendFormat("  and a.oper_id in('{0}')  and (a.branch_no='*' or a.branch_no in('{1}')) ", SqlEscape(param.sUserId), SqlEscape(param.sBranch_no));

                DataTable ds = DbHelperSQL.QueryTable(strSql.ToString(), DbHelperSQL.connectionStringBy15 + "10;", 10);
                Log.WriteDebug(typeof(BLUserInfo), "7 获取操作员");
                //判断收银机操作员是否存在
                if (ds == null || ds.Rows == null || ds.Rows.Count <= 0)
                {
                    Log.WriteDebug(typeof(BLUserInfo), "该操作员已停用");
                    LoginUserResult rsWrong = new LoginUserResult();
                    rsWrong.bResult = false;
                    rsWrong.tradeVer = "1";
                    rsWrong.errMsg = "该操作员已停用！";
                    return rsWrong;
                }
                //判断收银机操作员所属机构
                if ((UtilityHandler.ToStringEx(ds.Rows[0]["branch_no"]) != "*")
                    && (UtilityHandler.ToStringEx(ds.Rows[0]["branch_no"]) != param.sBranch_no)
                    )
                {
                    // The row's branch must be '*' (any branch) or exactly the requested branch.
                    Log.WriteDebug(typeof(BLUserInfo), "机构错误:" + UtilityHandler.ToStringEx(ds.Rows[0]["branch_no"]) + ";" + param.sBranch_no);
                    LoginUserResult rsWrong = new LoginUserResult();
                    rsWrong.bResult = false;
                    rsWrong.tradeVer = "1";
                    rsWrong.errMsg = "操作员所属机构错误！";
                    return rsWrong;
                }
                //用户输入的密码和数据库中的密码比对
                if (!string.IsNullOrWhiteSpace(UtilityHandler.ToStringEx(ds.Rows[0]["oper_pw"])))
                {
                    // The submitted password is upper-cased and compared with the stored oper_pw
                    // as is. For example, input "abc1" matches stored "ABC1". If they differ, the
                    // stored value goes through EncPassword and then DePwd, and the result is
                    // compared with the raw input. A null sUserPwd throws here and ends in the
                    // generic "数据错误" catch.
                    string passmd5 = UtilityHandler.ToStringEx(ds.Rows[0]["oper_pw"]);
                    Log.WriteDebug(typeof(BLUserInfo), "校验操作员密码");
                    if (!(param.sUserPwd.ToUpper().Equals(passmd5)))
                    {
                        string ec = EncryptUtil.EncPassword(passmd5);
                        Log.WriteDebug(typeof(BizUserInfo), "密码加密完成");
                        string de = HashEncode.DePwd(ec);
                        Log.WriteDebug(typeof(BLUserInfo), "密码解密比对");
                        //比较:
                        if (!(param.sUserPwd.Equals(de)))
                        {
                            LoginUserResult rsWrong = new LoginUserResult();
                            rsWrong.bResult = false;
                            rsWrong.tradeVer = "1";
                            rsWrong.errMsg = "密码错误！";
                            return rsWrong;
                        }
                    }
                }
                else
                {
                    // A blank stored password always rejects the login rather than allowing an
                    // empty password.
                    Log.WriteDebug(typeof(BLUserInfo), "密码错误:未设置密码");
                    LoginUserResult rsWrong = new LoginUserResult();
                    rsWrong.bResult = false;
                    rsWrong.tradeVer = "1";
                    rsWrong.errMsg = "请先在后台设置操作员密码！";
                    return rsWrong;
                }

                string oper_name = UtilityHandler.ToStringEx(ds.Rows[0]["oper_name"]);

                Log.WriteDebug(typeof(BLUserInfo), "9 获取企业");
                // The enterprise name is the first sys_t_customer_i name for branch '00'; it is
                // returned as softName.
                string item_maker = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select top 1 name from sys_t_customer_i  WITH(NOLOCK)  where branch_no='00' "));//企业名称

                Log.WriteDebug(typeof(BLUserInfo), "10 获取机构");
                //根据机构ID获取机构名称
                strSql = new StringBuilder();
                // Looks up the requested branch's name; if the branch is missing from
                // bi_t_branch_info, login fails even after the operator checks have passed.
                strSql.AppendFormat("select  branch_no,branch_name from bi_t_branch_info  WITH(NOLOCK)  where   branch_no in('{0}')  ", SqlEscape(param.sBranch_no));
                DataTable dsBranch = DbHelperSQL.QueryTable(strSql.ToString(), DbHelperSQL.connectionStringBy15 + "10;", 10);
                Log.WriteDebug(typeof(BLUserInfo), "11 获取机构");
                //判断机构是否存在表
                if (dsBranch == null || dsBranch.Rows == null || dsBranch.Rows.Count <= 0)
                {
                    Log.WriteDebug(typeof(BLUserInfo), "获取机构失败，该机构不存在");
                    LoginUserResult rsWrong = new LoginUserResult();
                    rsWrong.bResult = false;
                    rsWrong.tradeVer = "1";
                    rsWrong.errMsg = "获取机构失败，该机构不存在！";
                    return rsWrong;
                }

                string cashier_grant = UtilityHandler.ToStringEx(ds.Rows[0]["cashier_grant"]);

                result.operid = param.sUserId;
                // The returned branch number is the database value trimmed of surrounding spaces,
                // not the request text.
                result.sBranch_no = UtilityHandler.ToStringEx(dsBranch.Rows[0]["branch_no"]).Trim();
                result.softid = -4;
                result.softName = item_maker;
                result.sGrant = cashier_grant;
                result.tradeVer = "1";
                // Server time is sent as a sortable 24-hour text stamp.
                result.dSerTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                result.sKey = HashEncode.GetKey("-4", param.sUserId, param.sBranch_no);//用softid操作员号和机构，进行md5，用于检验私钥
                // These branch details are built in code rather than read from the database. The
                // validity runs from one year before now to one year after, with iDay 999 and
                // status and version "1".
                result.branchInfo = new sys_t_branch_info()
                {
                    branch_end = DateTime.Now.AddYears(1).ToString("yyyy-MM-dd HH:mm:ss"),
                    branch_name = UtilityHandler.ToStringEx(dsBranch.Rows[0]["branch_name"]),
                    branch_no = param.sBranch_no,
                    branch_start = DateTime.Now.AddYears(-1).ToString("yyyy-MM-dd HH:mm:ss"),
                    branch_status = "1",
                    branch_ver = "1",
                    iDay = 999,
                    softid = -4
                };
                result.bResult = true;
                result.errMsg = "登录成功！";
                // Runs last, so the operator log entry is written only after every check has
                // passed and the result is filled.
                new DataOperationBL().InsertOperatorLogByHX(param, oper_name);
            }
            catch (SqlException ex)
            {
                // Database exceptions get a message about connection settings; all others get
                // "数据错误".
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
        /// 更新图片
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result UpdatePic(imageParam param)
        {
            Result result = new Result();
            if (param == null || param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            StringBuilder strSql = new StringBuilder();
            // A non-empty itemNoList fetches every item picture (model 'I') for those image_ids.
            // Otherwise, a page of ten rows ordered by pic_id, image_id, flow_id is returned.
            if (param.itemNoList != null && param.itemNoList.Count > 0)
            {
                strSql.Append("select  pic_id,image_id,flow_id,pic_name,pic_md5,Convert(BigInt ,local_version) as local_version from sys_t_image  where model_id='I' ");
                // Each id is escaped and joined with "','", and the format supplies the outer
                // quotes. For example, A and B become in('A','B').
                string itemNoS = string.Join("','", param.itemNoList.Select(itemNo => SqlEscape(itemNo)).ToArray());
                strSql.AppendFormat(" and image_id in('{0}') ", itemNoS);
            }
            else
            {
                // A zero or negative page index is treated as page 1.
                param.pageIndex = param.pageIndex <= 0 ? 1 : param.pageIndex;
                strSql.Append("select * from");
                strSql.Append("  (select ROW_NUMBER() Over(order by a.pic_id,a.image_id ,a.flow_id ) as rowNum,a.pic_id,a.image_id,a.flow_id,a.pic_name,a.pic_md5,Convert(BigInt ,a.local_version)  as local_version ");
                strSql.Append(" from sys_t_image a where model_id='I' ");
                // Page n covers row numbers (n-1)*10+1 to n*10; for example, page 3 covers rows 21
                // to 30.
                strSql.AppendFormat("  )aa where rowNum between {0} and {1} ", (param.pageIndex - 1) * 10 + 1, param.pageIndex * 10);
            }

            Log.WriteInfo(typeof(BizAndroidCashierLogin), "strSql:" + strSql.ToString());

            List<sys_t_imageResult> tmpdt = new List<sys_t_imageResult>();

            // This query runs on DbHelperSQL's default connection, unlike the terminal and branch
            // queries above that pass a connection string.
            DataTable tradePriceDt = DbHelperSQL.QueryTable(strSql.ToString());
            if (tradePriceDt != null && tradePriceDt.Rows != null && tradePriceDt.Rows.Count > 0)
            {
                foreach (DataRow row in tradePriceDt.Rows)
                {
                    sys_t_imageResult itemInfo = new sys_t_imageResult();
                    itemInfo.softid = -4;
                    itemInfo.pic_id = UtilityHandler.ToIntEx(row["pic_id"]);
                    itemInfo.image_id = UtilityHandler.ToStringEx(row["image_id"]);
                    itemInfo.flow_id = UtilityHandler.ToStringEx(row["flow_id"]);
                    itemInfo.pic_name = UtilityHandler.ToStringEx(row["pic_name"]);
                    itemInfo.pic_md5 = UtilityHandler.ToStringEx(row["pic_md5"]);
                    itemInfo.local_version = UtilityHandler.ToInt64Ex(row["local_version"]);
                    // The client receives these relative paths. The files themselves are stored
                    // under the application's base directory using the same relative folders.
                    string tempPicPath = "Temp//pic//";
                    string tempSmallPicPath = "Temp//pic//small//";
                    itemInfo.picture = tempPicPath + itemInfo.pic_name;
                    itemInfo.sm_picture = tempSmallPicPath + itemInfo.pic_name;
                    // The entry is added before any download, so the returned list includes
                    // pictures whose blob turns out blank.
                    tmpdt.Add(itemInfo);

                    string path = AppDomain.CurrentDomain.BaseDirectory;
                    if (!Directory.Exists(path + tempPicPath))
                    {
                        Directory.CreateDirectory(path + tempPicPath);
                    }
                    if (!Directory.Exists(path + tempSmallPicPath))
                    {
                        Directory.CreateDirectory(path + tempSmallPicPath);
                    }
                    string PicPath = path + tempPicPath + itemInfo.pic_name;
                    string PicPath1 = path + tempSmallPicPath + itemInfo.pic_name;
                    // A cached file whose MD5 equals the trimmed pic_md5 is kept, and only a
                    // missing thumbnail is regenerated. Equals is case-sensitive, so the stored
                    // hash must match GetFileMD5's letter case. Any other cached file is deleted
                    // and downloaded again.
                    if (File.Exists(PicPath))
                    {
                        string md5Pic = FileHandler.GetFileMD5(PicPath);
                        Log.WriteDebug(typeof(BizAndroidCashierLogin), "第7步，pic_md5:" + itemInfo.pic_md5 + " , md5Pic:" + md5Pic);
                        if (itemInfo.pic_md5.Trim().Equals(md5Pic))
                        {
                            if (!File.Exists(PicPath1))
                            {
                                int newWidthFatherIcon = 350;
                                int newHeightFatherIcon = 170;
                                bool istruebasicpic = this.MakeThumbnail2(PicPath, PicPath1, newWidthFatherIcon, newHeightFatherIcon);
                            }
                            continue;
                        }
                        FileHandler.FileDel(PicPath);
                    }

                    // Fetches the blob for exactly this picture, using image_id, flow_id and
                    // pic_id together.
                    strSql = new StringBuilder();
                    strSql.Append("select  picture from sys_t_image  where model_id='I' ");
                    strSql.AppendFormat(" and image_id in('{0}') ", SqlEscape(itemInfo.image_id));
                    strSql.AppendFormat("  and flow_id  in('{0}') ", SqlEscape(itemInfo.flow_id));
                    strSql.AppendFormat("  and pic_id  in({0}) ", itemInfo.pic_id);
                    DataTable tradePriceDtResult = DbHelperSQL.QueryTable(strSql.ToString());
                    if (tradePriceDtResult != null && tradePriceDtResult.Rows != null && tradePriceDtResult.Rows.Count > 0)
                    {
                        byte[] pBuf = new byte[0];
                        foreach (DataRow row1 in tradePriceDtResult.Rows)
                        {
                            // Rows whose picture value is blank are skipped; any other value is
                            // cast to a byte array.
                            if (!string.IsNullOrWhiteSpace(UtilityHandler.ToStringEx(row1["picture"])))
                            {
                                pBuf = (Byte[])row1["picture"];
                            }
                            else
                            {
                                continue;
                            }
                            MemoryStream ms = new MemoryStream(pBuf);
                            // FileMode.Create overwrites the file, so if several rows come back,
                            // the last non-blank blob is what remains on disk.
                            FileStream fs = new FileStream(PicPath, FileMode.Create, FileAccess.ReadWrite);
                            ms.WriteTo(fs);
                            ms.Close();
                            fs.Close();
                            // The 350 by 170 thumbnail is made only when nothing exists yet at the
                            // small-picture path.
                            if (!File.Exists(PicPath1))
                            {
                                int newWidthFatherIcon = 350;
                                int newHeightFatherIcon = 170;
                                bool istruebasicpic = this.MakeThumbnail2(PicPath, PicPath1, newWidthFatherIcon, newHeightFatherIcon);
                            }
                        }
                    }
                }
            }
            else
            {
                // With no rows, E5001 goes into sErrCode while oResult still gets the empty JSON
                // list and bResult stays true.
                errorEr = ErrorCode.E5001;
                result.sErrCode = ((int)errorEr).ToString();
            }
            result.oResult = JsonHelp.ToString(tmpdt);
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// 生成缩略图
        /// </summary>
        /// <param name="originalImagePath">源图片文件路径</param>
        /// <param name="thumbnailPath">生成图片的路径</param>
        /// <param name="width">生成图片的宽</param>
        /// <param name="height">生成图片的高</param>
        /// <returns></returns>
        public bool MakeThumbnail2(String originalImagePath, String thumbnailPath, int width, int height)
        {
            // The file size is measured in KB. Strictly between 20 and 180 KB, the JPEG path is
            // used instead. For example, a 100 KB file goes there, while 10 KB or 200 KB files are
            // drawn below.
            bool istrue = true;
            System.IO.FileInfo file = new System.IO.FileInfo(originalImagePath);
            double length = file.Length / 1024.00;
            if (length > 20 && length < 180)
            {
                return GenerateHighThumbnail(originalImagePath, thumbnailPath, width, height);
            }
            // The image is loaded before the try, so a load failure propagates straight to the
            // caller.
            System.Drawing.Image originalImage = System.Drawing.Image.FromFile(originalImagePath);
            System.Drawing.Image bitmap = null;
            System.Drawing.Graphics g = null;
            try
            {
            int towidth = width;
            int toheight = height;

            int x = 0;
            int y = 0;
            int ow = originalImage.Width;
            int oh = originalImage.Height;
            //设置高质量插值法
            string stratarea = "0";
            // The target size keeps the aspect ratio and never enlarges the image; see AdjustSize.
            towidth = AdjustSize(width, height, originalImage.Width, originalImage.Height).Width;
            toheight = AdjustSize(width, height, originalImage.Width, originalImage.Height).Height;
            // Nearest-neighbour is chosen when the source is less than 100 px larger than the box
            // in either dimension. For example, a 400x300 source against 350x170 differs by 50 in
            // width, so nearest-neighbour is used; 800x600 gets high-quality interpolation.
            if (originalImage.Width - width <100)
            {
                stratarea = "1";
            }
            if (originalImage.Height - height <100)
            {
                stratarea = "1";
            }
            // Indexed pixel formats are replaced with 32-bit ARGB because Graphics.FromImage
            // cannot draw on an indexed bitmap.
            bitmap = new System.Drawing.Bitmap(towidth, toheight, (originalImage.PixelFormat & PixelFormat.Indexed) != 0 ? PixelFormat.Format32bppArgb : originalImage.PixelFormat);
            g = System.Drawing.Graphics.FromImage(bitmap);
            if (stratarea == "1")
            {
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
            }
            else
            {
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
            }
            //高质量,低速度呈现
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

            // Clearing to transparent matters for GIF and PNG output; JPEG has no alpha channel.
            g.Clear(Color.Transparent);
            //把原始图像绘制成上面所设置宽高的缩小图
            g.DrawImage(originalImage,
                new Rectangle(0, 0, towidth, toheight),
                new Rectangle(x, y, ow, oh),
                GraphicsUnit.Pixel);
                //判断图片格式并保存
                string imgStyle = Path.GetExtension(originalImagePath).ToLower();
                // The output format follows the source extension. Unknown extensions fall to the
                // default branch and are saved as JPEG.
                switch (imgStyle)
                {
                    case ".gif":
                        bitmap.Save(thumbnailPath, System.Drawing.Imaging.ImageFormat.Gif);
                        break;
                    case ".jpg":
                    case ".jpeg":
                    default:
                        bitmap.Save(thumbnailPath, System.Drawing.Imaging.ImageFormat.Jpeg);
                        break;
                    case ".bmp":
                        bitmap.Save(thumbnailPath, System.Drawing.Imaging.ImageFormat.Bmp);
                        break;
                    case ".png":
                        bitmap.Save(thumbnailPath, System.Drawing.Imaging.ImageFormat.Png);
                        break;
                }
                istrue = true;
            }
            catch (Exception err)
            {
                istrue = false;
                // The exception is rethrown, so callers see it rather than a false return. The
                // finally block disposes the image, bitmap and graphics either way.
                throw err;
            }
            finally
            {
                originalImage.Dispose();
                if (bitmap != null) bitmap.Dispose();
                if (g != null) g.Dispose();
            }
            return istrue;
        }
        /// <summary>
        /// Resizes with Image.GetThumbnailImage to the AdjustSize dimensions and always saves as
        /// JPEG at quality 100, whatever the source extension. If no JPEG encoder is installed,
        /// nothing is saved, yet the method still returns true.
        /// </summary>
        public bool GenerateHighThumbnail(string oldImagePath, string newImagePath, int width, int height)
        {
            System.Drawing.Image original = System.Drawing.Image.FromFile(oldImagePath);
            int towidth = AdjustSize(width, height, original.Width, original.Height).Width;
            int toheight = AdjustSize(width, height, original.Width, original.Height).Height;
            // GetThumbnailImage requires an abort delegate; ThumbnailCallback never asks it to
            // abort.
            System.Drawing.Image toBmp = original.GetThumbnailImage(towidth, toheight, new System.Drawing.Image.GetThumbnailImageAbort(ThumbnailCallback),IntPtr.Zero);
            System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(toBmp);
            System.Drawing.Imaging.ImageCodecInfo jpgInfo = GetEncoderInfo("image/jpeg");
            if (jpgInfo != null)
            {
                System.Drawing.Imaging.EncoderParameters ep = new System.Drawing.Imaging.EncoderParameters(1);
                // Quality is passed as a long value of 100, the highest JPEG quality setting.
                ep.Param[0] = new System.Drawing.Imaging.EncoderParameter(System.Drawing.Imaging.Encoder.Quality, 100L);
                bmp.Save(newImagePath, jpgInfo, ep);
                ep.Dispose();
                ep = null;
            }
            jpgInfo = null;
            bmp.Dispose();
            bmp = null;
            toBmp.Dispose();
            toBmp = null;
            original.Dispose();
            original = null;
            return true;
        }

        /// <summary>
        /// Always returns false, meaning "do not abort", as the thumbnail delegate requires.
        /// </summary>
        private static bool ThumbnailCallback()
        {
            return false;
        }

        /// <summary>
        /// Searches the installed encoders for an exact MIME type match and returns null when none
        /// matches.
        /// </summary>
        private static System.Drawing.Imaging.ImageCodecInfo GetEncoderInfo(String mimeType)
        {
            int i;
            System.Drawing.Imaging.ImageCodecInfo[] encoders;
            encoders = System.Drawing.Imaging.ImageCodecInfo.GetImageEncoders();
            for (i = 0; i < encoders.Length; i++)
            {
                if (encoders[i].MimeType == mimeType)
                    return encoders[i];
            }
            return null;
        }

        /// <summary>
        /// 按指定宽高等比例计算图片大小
        /// </summary>
        /// <param name="spcWidth">指定的宽</param>
        /// <param name="spcHeight">指定的高</param>
        /// <param name="orgWidth">原图的宽</param>
        /// <param name="orgHeight">原图的高</param>
        /// <returns></returns>
        public static PicSize AdjustSize(int spcWidth, int spcHeight, int orgWidth, int orgHeight)
        {
            PicSize size = new PicSize();
            // An image that already fits inside both limits keeps its size; images are never
            // enlarged.
            if (orgWidth <= spcWidth && orgHeight <= spcHeight)
            {
                size.Width = orgWidth;
                size.Height = orgHeight;
            }
            else
            {
                // Each rate is original divided by limit. The larger rate decides which side is
                // pinned to its limit.
                float widthRate = (float)orgWidth / (float)spcWidth;
                float heightRate = (float)orgHeight / (float)spcHeight;
                if (widthRate > heightRate)
                {
                    size.Width = spcWidth;
                    // Example: a 700x200 image with limits 350x170 gives rates 2 and about 1.18.
                    // Width is pinned to 350, and height becomes 200/2 = 100.
                    size.Height = (int)(widthRate >= 1 ? Math.Round((double)(orgHeight / widthRate)) : Math.Round((double)(orgHeight * widthRate)));
                }
                else if (widthRate < heightRate)
                {
                    size.Height = spcHeight;
                    // Example: a 300x340 image with limits 350x170 gives rates about 0.86 and 2.
                    // Height is pinned to 170, and width becomes 300/2 = 150.
                    size.Width = (int)(heightRate >= 1 ? Math.Round((double)(orgWidth / heightRate)) : Math.Round((double)(orgWidth * heightRate)));
                }
                else
                {
                    // Equal rates mean the aspect ratio already matches, so the limits are used
                    // directly; for example, 700x340 becomes 350x170.
                    size.Width = spcWidth;
                    size.Height = spcHeight;
                }
            }
            return size;
        }

        /// <summary>
        /// 选择图片至本地
        /// </summary>
        /// <returns></returns>
        public override Result SelPicInfo(selImageParam param)
        {
            Result result = new Result();
            if (param == null || param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            // Type "1" reads item pictures (model 'I') into Temp//pic//. "3" reads order pictures
            // (model 'S') and "A" reads member pictures (model 'A'), each into its own folder. "2"
            // and any other type are rejected.
            string paths = "Temp//pic//";
            string model_id = string.Empty;
            StringBuilder strSql = new StringBuilder();
            if (param.type == "1")
            {//商品图片
                model_id = "I";
                strSql.Append("select pic_id,image_id,flow_id,pic_name,pic_md5 from sys_t_image  where model_id='I' ");
                // The subquery starts with WHERE 1=0, so each supplied identifier adds an OR term.
                // With no identifier supplied, it matches nothing and the list comes back empty.
                strSql.Append(" and image_id in(select item_no from view_item_subno WHERE  1=0  ");
                if (!string.IsNullOrWhiteSpace(param.item_no))
                    strSql.AppendFormat(" or item_no = '{0}'   ", SqlEscape(param.item_no));
                if (!string.IsNullOrWhiteSpace(param.barcode))
                    strSql.AppendFormat("   or item_barcode = '{0}' or barcode = '{0}' ", SqlEscape(param.barcode));
                if (!string.IsNullOrWhiteSpace(param.item_subno))
                    strSql.AppendFormat("   or item_subno = '{0}'  ", SqlEscape(param.item_subno));
                strSql.Append(" ) ");
            }
            else if (param.type == "2")
            {//色码图片
                result.bResult = false;
                result.errMsg = "不存在色码图片";
                return result;
            }
            else if (param.type == "3")
            {//单据图片
                if (string.IsNullOrWhiteSpace(param.item_no))
                {
                    result.bResult = false;
                    result.errMsg = "请输入对应单号";
                    return result;
                }
                paths = "Temp//orderPic//";
                model_id = "S";
                strSql.Append("select pic_id,image_id,flow_id,pic_name,pic_md5 from sys_t_image  where model_id='S' ");
                // For order and member pictures, item_no carries the order number or member number
                // used as image_id.
                strSql.AppendFormat(" and image_id = '{0}'   ", SqlEscape(param.item_no));
            }
            else if (param.type == "A")
            {//会员图片
                if (string.IsNullOrWhiteSpace(param.item_no))
                {
                    result.bResult = false;
                    result.errMsg = "请输入对应会员号";
                    return result;
                }
                paths = "Temp//vip//";
                model_id = "A";
                strSql.Append("select pic_id,image_id,flow_id,pic_name,pic_md5 from sys_t_image  where model_id='A' ");
                strSql.AppendFormat(" and image_id = '{0}'   ", SqlEscape(param.item_no));
            }
            else
            {
                result.bResult = false;
                result.errMsg = "不存在此类型图片";
                return result;
            }
                Log.WriteDebug(typeof(BizAndroidCashierLogin), "strSql:" + strSql.ToString());
            List<sys_t_imageResult> tmpdt = new List<sys_t_imageResult>();
            DataTable tradePriceDt = DbHelperSQL.QueryTable(strSql.ToString());
            if (tradePriceDt != null && tradePriceDt.Rows != null && tradePriceDt.Rows.Count > 0)
            {
                foreach (DataRow row in tradePriceDt.Rows)
                {
                    sys_t_imageResult itemInfo = new sys_t_imageResult();
                    itemInfo.softid = -4;
                    itemInfo.pic_id = UtilityHandler.ToIntEx(row["pic_id"]);
                    itemInfo.image_id = UtilityHandler.ToStringEx(row["image_id"]);
                    itemInfo.flow_id = UtilityHandler.ToStringEx(row["flow_id"]);
                    itemInfo.pic_name = UtilityHandler.ToStringEx(row["pic_name"]);
                    itemInfo.pic_md5 = UtilityHandler.ToStringEx(row["pic_md5"]);
                    // Only full pictures are cached here; unlike UpdatePic, no thumbnail is made
                    // and local_version is not returned.
                    itemInfo.picture = paths + itemInfo.pic_name;
                    tmpdt.Add(itemInfo);

                    string path = AppDomain.CurrentDomain.BaseDirectory;
                    if (!Directory.Exists(path + paths))
                    {
                        Directory.CreateDirectory(path + paths);
                    }
                    string PicPath = path + paths + itemInfo.pic_name;
                    Log.WriteDebug(typeof(BizAndroidCashierLogin), "第3步，保存图片地址=" + PicPath);
                    // A cached file whose MD5 matches is kept as is. On a mismatch, the file is
                    // deleted and fetched again from the database.
                    if (File.Exists(PicPath))
                    {
                        string md5Pic = FileHandler.GetFileMD5(PicPath);
                        Log.WriteDebug(typeof(BizAndroidCashierLogin), "第7步，pic_md5:" + itemInfo.pic_md5 + " , md5Pic:" + md5Pic);
                        if (itemInfo.pic_md5.Trim().Equals(md5Pic))
                        {
                            continue;
                        }
                        FileHandler.FileDel(PicPath);
                    }

                    strSql = new StringBuilder();
                    // model_id needs no escaping here because it can only be one of the fixed
                    // letters chosen above.
                    strSql.AppendFormat("select  picture from sys_t_image  where model_id='{0}' ", model_id);
                    strSql.AppendFormat(" and image_id in('{0}') ", SqlEscape(itemInfo.image_id));
                    strSql.AppendFormat("  and flow_id  in('{0}') ", SqlEscape(itemInfo.flow_id));
                    strSql.AppendFormat("  and pic_id  in({0}) ", itemInfo.pic_id);
                    Log.WriteDebug(typeof(BizAndroidCashierLogin), "第5步，保存图片=" + strSql.ToString());
                    DataTable tradePriceDtResult = DbHelperSQL.QueryTable(strSql.ToString());
                    if (tradePriceDtResult != null && tradePriceDtResult.Rows != null && tradePriceDtResult.Rows.Count > 0)
                    {
                        byte[] pBuf = new byte[0];
                        foreach (DataRow row1 in tradePriceDtResult.Rows)
                        {
                            // Unlike UpdatePic, a blank picture does not skip the row. pBuf keeps
                            // its previous contents, an empty array at first, and those bytes are
                            // written to the file.
                            if (!string.IsNullOrWhiteSpace(UtilityHandler.ToStringEx(row1["picture"])))
                            {
                                pBuf = (Byte[])row1["picture"];
                            }
                            MemoryStream ms = new MemoryStream(pBuf);
                            FileStream fs = new FileStream(PicPath, FileMode.Create, FileAccess.ReadWrite);
                            ms.WriteTo(fs);
                            ms.Close();
                            fs.Close();
                        }
                    }
                }
            }
            else
            {
                errorEr = ErrorCode.E5001;
                result.sErrCode = ((int)errorEr).ToString();
            }
            // The same empty-result convention as UpdatePic applies: E5001 in sErrCode, an empty
            // JSON list and bResult true.
            result.oResult = JsonHelp.ToString(tmpdt);
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// 删除图片
        /// </summary>
        /// <param name="param">图片类型、图片ID和流水号</param>
        /// <returns></returns>
        public override Result DelPicInfo(delImageParam param)
        {
            Result result = new Result();
            if (param == null || param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            string model_id = string.Empty;
            // Uses the same type-to-model mapping as SelPicInfo, with "2" and unknown types
            // refused.
            switch (param.type)
            {
                case "1":
                    model_id = "I";
                    break;
                case "2":
                    result.bResult = false;
                    result.errMsg = "不存在色码图片";
                    return result;
                case "3":
                    model_id = "S";
                    break;
                case "A":
                    model_id = "A";
                    break;
                default:
                    result.bResult = false;
                    result.errMsg = "不存在此类型图片";
                    return result;
            }
            StringBuilder strSql = new StringBuilder();
            // Deletes the database rows for this model, image_id and flow_id; locally cached files
            // are left on disk. The affected-row count is not checked, and the reply always
            // carries E1000 with bResult true.
            strSql.AppendFormat("delete from sys_t_image  where model_id='{0}' ", model_id);
            strSql.AppendFormat(" and image_id ='{0}'  ", SqlEscape(param.item_no));
            strSql.AppendFormat(" and flow_id = '{0}' ", SqlEscape(param.flow_id));
            Log.WriteDebug(typeof(BizAndroidCashierLogin), "strSql:" + strSql.ToString());
            List<sys_t_imageResult> tmpdt = new List<sys_t_imageResult>();

            DbHelperSQL.ExecuteSql(strSql.ToString());

            errorEr = ErrorCode.E1000;
            result.sErrCode = ((int)errorEr).ToString();
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// 广告商登陆
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result GGLogin(GGParam param)
        {
            Result result = new Result();
            if (param == null || param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            string GGmenuUrl = "http://ggapi.example/login.ashx";
            // The customer password is wrapped in fixed text on both sides and MD5-hashed before
            // it leaves the server.
            string cust_password = HashEncode.GetMD5("<PASSWORD_SALT_PREFIX>" + param.cust_pw + "<PASSWORD_SALT_SUFFIX>");
            // A null or blank vendor id is sent as an empty string.
            string vendorId = string.IsNullOrWhiteSpace(param.vendor_id) ? "" : param.vendor_id;
            // The JSON request body is built by string concatenation; values are inserted as
            // given.
            string strcustpwd = "{\"cust_id\":\"" + param.cust_id + "\",\"cust_pw\":\"" + cust_password +
                "\",\"vendorId\":\"" + vendorId + "\"}";
            // Each ad-service call uses the same envelope: a Base64 payload plus an MD5 signature
            // over a fixed key followed by that payload. These go to Post.UpData together with the
            // endpoint and an action name.
            string encode = HashEncode.EncodeBase64(strcustpwd);
            string md = HashEncode.GetMD5("<SIGN_KEY>" + encode);
            string rust = Post.UpData(GGmenuUrl, encode, md, "login");
            Log.WriteDebug(typeof(BizAndroidCashierLogin), "search_result:" + rust);
            // The service's reply is deserialized into Result and returned; nothing from the local
            // guard survives.
            result = JsonHelp.ToObject<Result>(rust);
            return result;
        }

        /// <summary>
        /// 中央广告显示位置
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result GetScreenList(GGParam param)
        {
            Result result = new Result();
            if (param == null || param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            string GGmenuUrl = "http://ggapi.example/GetScreenList.ashx";
            string strcustpwd = "{\"cust_id\":\"" + param.cust_id + "\",\"branch_no\":\"" + param.branch_no + "\"}";
            string encode = HashEncode.EncodeBase64(strcustpwd);
            string md = HashEncode.GetMD5("<SIGN_KEY>" + encode);
            string rust = Post.UpData(GGmenuUrl, encode, md, "getscreenlist");
            Log.WriteDebug(typeof(BizAndroidCashierLogin), "search_result:" + rust);
            Hashtable houst = new Hashtable();
            // The reply is parsed twice: once as Result for bResult, and once as a Hashtable to
            // reach the raw oResult text.
            result = JsonHelp.ToObject<Result>(rust);
            if (result.bResult == true)
            {
                houst = JsonHelp.ToObject<Hashtable>(rust);
                // Only the platform NewLine sequence is removed before oResult is parsed again as
                // JSON.
                string lists = UtilityHandler.ToStringEx(houst["oResult"]).Replace(System.Environment.NewLine, string.Empty);
                if (!string.IsNullOrWhiteSpace(lists))
                {
                    Hashtable _lists = JsonHelp.ToObject<Hashtable>(lists);
                    // Only the PageList entry of the nested object is returned. If the nested text
                    // is blank, oResult keeps what the first parse produced.
                    string PageList = UtilityHandler.ToStringEx(_lists["PageList"]).Replace(System.Environment.NewLine, string.Empty);
                    result.oResult = PageList;
                }
            }
            return result;
        }

        /// <summary>
        /// 广告词
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result BindScreen(GGParam param)
        {
            Result result = new Result();
            if (param == null || param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            string GGmenuUrl = "http://ggapi.example/Bind.ashx";
            // Same envelope as the other ad calls, with the "bind" action and the branch and
            // vendor in the payload.
            string strcustpwd = "{\"cust_id\":\"" + param.cust_id + "\",\"vendorId\":\"" + param.vendor_id + "\",\"branch_no\":\"" + param.branch_no + "\"}";
            string encode = HashEncode.EncodeBase64(strcustpwd);
            string md = HashEncode.GetMD5("<SIGN_KEY>" + encode);
            string rust = Post.UpData(GGmenuUrl, encode, md, "bind");
            Log.WriteDebug(typeof(BizAndroidCashierLogin), "search_result:" + rust);
            result = JsonHelp.ToObject<Result>(rust);
            return result;
        }

        /// <summary>
        /// 查询广告状态
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectGG(GGParam param)
        {
            Result result = new Result();
            if (param == null || param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            string GGmenuUrl = "http://ggapi.example/Send.ashx";
            // Shares the Send endpoint with UpdateStatus; the action name "getsend" is what tells
            // the two calls apart.
            string strcustpwd = "{\"cust_id\":\"" + param.cust_id + "\",\"vendorId\":\"" + param.vendor_id + "\",\"branch_no\":\"" + param.branch_no + "\"}";
            string encode = HashEncode.EncodeBase64(strcustpwd);
            string md = HashEncode.GetMD5("<SIGN_KEY>" + encode);
            string rust = Post.UpData(GGmenuUrl, encode, md, "getsend");
            Log.WriteDebug(typeof(BizAndroidCashierLogin), "search_result:" + rust);
            Hashtable houst = new Hashtable();
            result = JsonHelp.ToObject<Result>(rust);
            if (result.bResult == true)
            {
                houst = JsonHelp.ToObject<Hashtable>(rust);
                string lists = UtilityHandler.ToStringEx(houst["oResult"]).Replace(System.Environment.NewLine, string.Empty);
                if (!string.IsNullOrWhiteSpace(lists))
                {
                    // On success, oResult is replaced by the raw oResult text from the reply, with
                    // newlines stripped, rather than a parsed object.
                    result.oResult = lists;
                }
            }
            return result;
        }

        /// <summary>
        /// 上传广告状态
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result UpdateStatus(GGParam param)
        {
            Result result = new Result();
            if (param == null || param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            string GGmenuUrl = "http://ggapi.example/Send.ashx";
            // Same endpoint as SelectGG but with the "upadstatus" action; imp_id identifies which
            // ad's status is being reported.
            string strcustpwd = "{\"cust_id\":\"" + param.cust_id + "\",\"vendorId\":\"" + param.vendor_id + "\",\"branch_no\":\"" + param.branch_no + "\",\"imp_id\":\"" + param.imp_id + "\"}";
            string encode = HashEncode.EncodeBase64(strcustpwd);
            string md = HashEncode.GetMD5("<SIGN_KEY>" + encode);
            string rust = Post.UpData(GGmenuUrl, encode, md, "upadstatus");
            Log.WriteDebug(typeof(BizAndroidCashierLogin), "search_result:" + rust);
            result = JsonHelp.ToObject<Result>(rust);
            return result;
        }

        /// <summary>
        /// 安卓服务端：查询本门店适用的广告资料（pos_t_ad_apply，pos_t_ad_meta，pos_t_ad_itemmeta，pos_t_ad_item）
        /// 收银平台：广告参照【三：收银机往服务器端获取广告】
        /// </summary>
        /// <returns></returns>
        public override Result DownAdMeta(GGParam param)
        {
            Result result = new Result();
            if (param == null || param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            //查询后台管理系统广告模块，是否存在
            bool isexist = UtilityHandler.ToIntEx(
                DbHelperSQL.GetSingle(" SELECT count(*) FROM  dbo.sysobjects  WHERE id = OBJECT_ID(N'[pos_t_ad_apply]') AND type in (N'U')")) > 0;
            // The check looks for a user table named pos_t_ad_apply in sysobjects; if it is
            // absent, the back office has no ad module and the call stops.
            if (!isexist)
            {
                result.errMsg = "当前后台管理系统版本过低，没有广告相关模块，请升级 智云管理系统版本!";
                return result;
            }


            // The join chain runs apply to meta to item-meta to item. Apply rows for this branch
            // or for '*' both count. There is no DISTINCT, so an item reachable through several
            // apply rows appears once per path.
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select d.item_id,d.item_name,d.file_name,d.file_md5,c.file_lenth  ");
            strSql.Append(" from pos_t_ad_apply a,pos_t_ad_meta b,pos_t_ad_itemmeta c,pos_t_ad_item d ");
            strSql.Append(" where (a.branch_no = @branch_no or a.branch_no ='*') ");
            strSql.Append(" and a.meta_id = b.meta_id and b.meta_id = c.meta_id and c.item_id = d.item_id ");
            // The branch number is sent as a parameter here, unlike the formatted queries
            // elsewhere in the class.
            SqlParameter[] parameters = {
					new SqlParameter("@branch_no", SqlDbType.VarChar,6)
                                        };
            parameters[0].Value = param.branch_no;
            Log.WriteDebug(typeof(BLUserInfo), "下载广告信息：" + strSql.ToString());
            DataTable search_result = DbHelperSQL.QueryTable(strSql.ToString(), parameters);

            // Success is set before the emptiness check. No ads therefore means bResult true, an
            // empty JSON array and an informational errMsg.
            result.bResult = true;
            List<GGItemInfoResult> GGItemInfo = new List<GGItemInfoResult>();
            //判定是否有值
            if (search_result == null || search_result.Rows == null || search_result.Rows.Count <= 0)
            {
                result.errMsg = "查询成功，没有广告数据！";
                result.oResult = JsonHelp.ToString(GGItemInfo);
                return result;
            }

            GGItemInfo = JsonHelp.DataTableChangeList<GGItemInfoResult>(search_result);
            result.oResult = JsonHelp.ToString(GGItemInfo);
            return result;
        }

        /// <summary>
        /// 获取广告图片保存路径
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result GetGGAddr(GGParam param)
        {
            Result result = new Result();
            if (param == null || param.softid != -4)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            // Download settings come from BLUitils; without them, the ad address cannot be
            // reported.
            Model.Server server = BLUitils.GetServerDownCfg();
            if (server == null)
            {
                result.errMsg = "广告地址为空，请在安卓服务端-【广告设置】里面进行设置";
                result.bResult = false;
                return result;
            }
            GGAddrResult ad = new GGAddrResult();
            //广告定时刷新时间
            ad.dbClearround = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(" SELECT sys_var_value FROM sys_t_system where sys_var_id  = 'hq_clearround' "));
            ad.db = server.ipAddr;
            ad.serviceAdURL = server.serviceAdURL;
            result.oResult = JsonHelp.ToString(ad);
            result.bResult = true;
            Log.WriteDebug(typeof(BizAndroidCashierLogin), "下载广告地址信息:" + JsonHelp.ToString(result));
            return result;
        }

        #region 版本兼容

        /// <summary>
        /// 兼容旧版本
        /// </summary>
        /// <returns></returns>
        public override string ExistVer()
        {
            StringBuilder strSql = new StringBuilder();
            // Returns "1" when the stored Finally_UpTime value sorts at or below the fixed version
            // text. This is a text comparison under the database collation, not a numeric one.
            // Otherwise, the result is whatever ToStringEx gives for no row.
            string where1 = $"select 1 from sys_t_system where sys_var_id='Finally_UpTime'  and sys_var_value<= 'Ver.220329.1600'";
            string ExistVer = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(where1));
            return ExistVer;
        }

        #endregion


        /// <summary>
        /// 记录安卓登陆日志
        /// </summary>
        /// <returns></returns>
        public override Result ExecOperatorLog(QianTaiLoginParam param)
        {
            Result result = new Result();
            try
            {
                if (param == null || param.iSoftid != -4)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                // The log write is delegated to DataOperationBL using the app version type,
                // company code and terminal number; its result is returned directly.
                result = new DataOperationBL().ExecOperatorLog(param.app_ver_type, param.comp_code, param.jh);
            }
            catch (SqlException ex)
            {
                // Only the database-exception path forces bResult to false; the generic catch sets
                // only errMsg.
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
