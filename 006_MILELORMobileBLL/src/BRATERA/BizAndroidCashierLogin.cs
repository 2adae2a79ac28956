/*
 * Serves Android cashier clients with branch lookups, operator login, product-image caching and
 * calls to two remote HTTP services: a licence service for tokens and terminal numbers, and an
 * advertising service. Every public method first rejects a null parameter or a softid other than
 * -3, returning a Result with only errMsg filled in. Licence calls all follow one pattern:
 * serialize a payload, hash the concatenation softId+action+regInfo+key+itemId with
 * HashEncode.DePwd, post a form string, then copy the remote status into the Result.
 * CheckServiceSite is the call here that returns a key, while CheckJH, SelectJH and UpdateJH sign
 * with a key the caller passes in.
 */
using MILELOR.DBUtility;
using MILELOR.Mobile.Model;
using MILELOR.Utility;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Text;

namespace MILELOR.Mobile.BLL.BRATERA
{
    /// <summary>
    /// Android 收银登录及管理
    /// </summary>
    public class BizAndroidCashierLogin : IAndroidCashierLogin
    {
        /// <summary>
        /// Staging slot for an ErrorCode before it is written to sErrCode as its integer text.
        /// Several methods overwrite it and none reads it later, so it carries no state from one
        /// call to the next.
        /// </summary>
        private ErrorCode errorEr;

        #region 实时盘点
        /// <summary>
        /// 查询实时盘点开关
        /// </summary> 
        public override Result GetTestChange(GetTestChangeParam param)
        {
            Result result = new Result();

            // Same gate as every public method: a null param or any softid other than -3 returns
            // at once with just the error message.
            if (param == null || param.softid != -3)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            string tradectrl = string.Empty;
            StringBuilder sbSql = new StringBuilder();
            // The branch-level setting takes priority. It is looked up only when branchNo is
            // given; otherwise tradectrl stays empty and the global lookup below runs.
            if (!string.IsNullOrWhiteSpace(param.branchNo))
            {
                sbSql.Append("select sys_var_value  from sys_t_system_branch  where sys_var_id = @sysVarId and branch_no = @branchNo ");
                Log.WriteDebug(typeof(BizAndroidCashierLogin), "strSql:" + sbSql.ToString());
                tradectrl = (DbHelperSQL.GetSingle(sbSql.ToString(), new SqlParameter("@sysVarId", param.sysVarId.ToStringEx()), new SqlParameter("@branchNo", param.branchNo.ToStringEx()))).ToStringEx();
            }
            // Falls back to the global sys_t_system value whenever the branch lookup was skipped
            // or produced a blank value. A branch row that exists but holds only whitespace also
            // falls through.
            if (string.IsNullOrWhiteSpace(tradectrl))
            {
                // A fresh builder is required. Appending to the old one would send both SELECT
                // statements as a single command text.
                sbSql = new StringBuilder();
                sbSql.Append("select sys_var_value  from sys_t_system  where sys_var_id = @sysVarId  ");
                Log.WriteDebug(typeof(BizAndroidCashierLogin), "strSql:" + sbSql.ToString());
                tradectrl = (DbHelperSQL.GetSingle(sbSql.ToString(), new SqlParameter("@sysVarId", param.sysVarId.ToStringEx()))).ToStringEx();
            }
            // bResult is true even when both lookups produce nothing, so an empty oResult means
            // "no setting" rather than failure.
            result.oResult = tradectrl; result.bResult = true;
            return result;
        }
        #endregion

        #region Android 初始化

        /// <summary>
        /// 查询机构
        /// </summary>
        public override Result SelectBranchList(RParam param)
        {
            Result result = new Result();

            if (param == null || param.softid != -3)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            StringBuilder strSql = new StringBuilder();
            // Only visible branches (display_flag '1') with two-character codes are returned;
            // longer codes are filtered out.
            strSql.Append("select branch_name,branch_no from bi_t_branch_info where display_flag='1' and len(branch_no)=2  ");
            Log.WriteDebug(typeof(BizAndroidCashierLogin), "strSql:" + strSql.ToString());
            DataTable dt = DbHelperSQL.QueryTable(strSql.ToString());
            List<sys_t_branch_info> lstBranch_info = JsonHelp.DataTableChangeList<sys_t_branch_info>(dt);
            // An empty list still ends with bResult true at the end of the method; the failure
            // shows up only in sErrCode, so callers must check that code.
            if (lstBranch_info != null && lstBranch_info.Count > 0)
            {
                result.oResult = JsonHelp.ToString(lstBranch_info);
            }
            else
            {
                errorEr = ErrorCode.初始化获取机构失败;
                result.sErrCode = ((int)errorEr).ToString();
            }
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// 获取接口服务站点信息
        /// </summary>
        public override Result CheckServiceSite(AuthorizationCheckParam param)
        {
            Result result = new Result();
            if (param == null || param.softid != -3)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            // The Result created above is discarded and replaced by the helper's Result.
            result = CheckServiceSiteReturn(param);

            return result;
        }
        /// <summary>
        /// 获取接口服务站点信息
        /// </summary>
        private Result CheckServiceSiteReturn(AuthorizationCheckParam param)
        {
            // Asks the licence service for a token key, using the caller's pwd as the registration
            // info. On success it returns the site in oResult and the key in key.
            Result result = new Result();
            try
            {
               
                string urlStr = "http://licence.example:8099/YDLicence.ashx";
                string action = "server/gettokenlogin";
                string skey = "<SERVICE_KEY>";
                string regInfo = param.pwd;
                // The digest input order is softId, action, regInfo, key, itemId. Every licence
                // call in this class uses this order, so changing it here alone changes only this
                // request's digest.
                string md5 = HashEncode.DePwd(param.yd_softid + action + regInfo + skey + param.item_id);

                String sign_v = "action=" + action + "&softId=" + param.yd_softid + "&itemId=" + param.item_id + "&regInfo=" + regInfo + "&sKey=" + skey + "&md5=" + md5;
                Log.WriteDebug(typeof(BizAndroidCashierLogin), "验证机号action:" + action);
                string search_result = Post.Sender(urlStr, sign_v, int.MaxValue);
                Log.WriteDebug(typeof(BizAndroidCashierLogin), "验证机号search_result:" + search_result);

                // The response JSON is mapped onto GetTokenResult. Any failure to parse it lands
                // in the general catch below.
                GetTokenResult gettResult = JsonHelp.ToObject<GetTokenResult>(search_result);
                // On success the response's itemId becomes oResult (the site) and its oResult
                // becomes the key. GetTokenInfo is only an intermediate holder for these two
                // values.
                if (gettResult.bResult)
                {
                    GetTokenInfo getInfo = new GetTokenInfo();
                    getInfo.key = gettResult.oResult.ToStringEx();
                    getInfo.regSite = gettResult.itemId;

                    result.oResult = getInfo.regSite;
                    result.key = getInfo.key;
                }
                // The remote status, message and code are copied over. bResult is overwritten
                // again after the try block.
                result.bResult = gettResult.bResult;
                result.errMsg = gettResult.errMsg;
                result.sErrCode = gettResult.sErrCode;
            }
            catch (SqlException ex)
            {
                Log.WriteLog(typeof(BizAndroidCashierLogin), ex);
                result.errMsg = "请求验证失败，异常信息，" + ex.Message;
                return result;
            }
            catch (System.Net.WebException webEx)
            {
                Log.WriteLog(typeof(BizAndroidCashierLogin), webEx);
                result.errMsg = "请求验证失败，网络出现异常，异常信息，" + webEx.Message;
                return result;
            }
            catch (Exception ex)
            {
                result.errMsg = "注册信息验证过程中发生异常：" + ex.Message;
                Log.WriteLog(typeof(BizAndroidCashierLogin), "注册信息验证过程中发生异常: " + ex);
                return result;
            }
            // Any path that leaves the try block without an exception ends with bResult true,
            // whatever gettResult.bResult said. Only the catch branches return the failure early.
            result.bResult = true;
            return result;
        }


        /// <summary>
        /// 验机号
        /// </summary>
        public override Result CheckJH(jhParam param)
        {
            // The checks run in order and stop at the first problem: softid, then partner softid,
            // product id, device serial (host_id), then terminal number (jh). Only one message is
            // ever returned.
            Result result = new Result();
            if (param == null || param.softid != -3)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            else if (string.IsNullOrWhiteSpace(param.yd_softid))
            {
                result.errMsg = "伙伴平台-移动安卓企业ID 为空或不合法，请上传伙伴平台-移动安卓 企业ID!";
                return result;
            }
            else if (string.IsNullOrWhiteSpace(param.item_id))
            {
                result.errMsg = "伙伴平台-移动安卓产品ID 为空或不合法，请上传伙伴平台-移动安卓 产品ID!";
                return result;
            }
            else if (string.IsNullOrWhiteSpace(param.host_id))
            {
                result.errMsg = "设备序列号 为空或不合法，请上传 设备序列号!";
                return result;
            }
            else if (string.IsNullOrWhiteSpace(param.jh))
            {
                result.errMsg = "机号 为空或不合法，请上传 设备序列号!";
                return result;
            }


            // Every required field is non-blank at this point. The caller-supplied key is what
            // signs the licence request.
            result = CheckJHRetrun(param.jh, param.branch_no, param.yd_softid, param.host_id, param.item_id, param.key);
            return result;
        }

        /// <summary>
        /// Verifies a terminal number against the licence service using action server/execydjh. It
        /// is shared by CheckJH and by the fast path of QianTaiLogin, which passes comp_name as the
        /// device serial. There is no try/catch, so network or parse exceptions propagate to the
        /// caller.
        /// </summary>
        private Result CheckJHRetrun(string jh, string branch_no, string yd_softid, string devbind_num, string item_id, string key)
        {
            Result result = new Result();

            sys_t_ydjh item = new sys_t_ydjh();
            // ToIntEx converts the softid and item id text to integers for the JSON payload. The
            // raw strings are still what go into the digest and the form fields.
            item.softid = yd_softid.ToIntEx();
            item.item_id = item_id.ToIntEx();
            item.jh_no = jh;
            item.devbind_num = devbind_num;


            string urlStr = "http://licence.example:8099/YDLicence.ashx";
            string action = "server/execydjh";
            // The serialized item is both the regInfo form field and part of the digest input, so
            // the server sees exactly the bytes that were hashed.
            string regInfo = JsonHelp.ToString(item); ;
            string md5 = HashEncode.DePwd(yd_softid + action + regInfo + key + item_id);
            string sign_v = "action=" + action + "&softId=" + yd_softid + "&itemId=" + item_id + "&regInfo=" + regInfo + "&sKey=" + key + "&md5=" + md5;

            Log.WriteDebug(typeof(BizAndroidCashierLogin), "验证机号action:" + action);
            string search_result = Post.Sender(urlStr, sign_v, int.MaxValue);
            Log.WriteDebug(typeof(BizAndroidCashierLogin), "验证机号search_result:" + search_result);

            ydjhResult ydResult = JsonHelp.ToObject<ydjhResult>(search_result);
            // Only status, message and code are passed back; the payload of the licence response
            // is not used.
            result.bResult = ydResult.bResult;
            result.errMsg = ydResult.errMsg;
            result.sErrCode = ydResult.sErrCode;

            return result;
        }


        /// <summary>
        /// 获取机号
        /// </summary>
        public override Result SelectJH(jhParam param)
        {
            Result result = new Result();
            if (param == null || param.softid != -3)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            // Unlike the check and bind calls, no device serial is set here, so the lookup is
            // keyed only by softid, item id and jh_no.
            sys_t_ydjh item = new sys_t_ydjh();
            item.softid = param.yd_softid.ToIntEx();
            item.item_id = param.item_id.ToIntEx();
            item.jh_no = param.jh;

            string urlStr = "http://licence.example:8099/YDLicence.ashx";
            string action = "server/getydjh";
            string regInfo = JsonHelp.ToString(item);
            string md5 = HashEncode.DePwd(param.yd_softid + action + regInfo + param.key + param.item_id);
            string sign_v = "action=" + action + "&softId=" + param.yd_softid + "&itemId=" + param.item_id + "&regInfo=" + regInfo + "&sKey=" + param.key + "&md5=" + md5;

            Log.WriteDebug(typeof(BizAndroidCashierLogin), "获取机号action:" + action);
            string search_result = Post.Sender(urlStr, sign_v, int.MaxValue);
            Log.WriteDebug(typeof(BizAndroidCashierLogin), "获取机号search_result:" + search_result);

            ydjhResult ydResult = JsonHelp.ToObject<ydjhResult>(search_result);
            // Each returned licence record becomes a netsetup carrying its number and status
            // (reg_flag). For example, two records give a JSON array of two {jh, reg_flag} objects
            // in oResult.
            if (ydResult.bResult)
            {
                // With a successful reply but an empty or missing list, oResult is left unset
                // while bResult can still be true.
                if (ydResult.ydjhList != null && ydResult.ydjhList.Count > 0)
                {
                    List<netsetup> resultList = new List<netsetup>();
                    netsetup netsetup = null;
                    foreach (sys_t_ydjh ydItem in ydResult.ydjhList)
                    {
                        netsetup = new netsetup();
                        netsetup.jh = ydItem.jh_no;
                        netsetup.reg_flag = ydItem.status;
                        resultList.Add(netsetup);
                    }
                    result.oResult = JsonHelp.ToString(resultList);
                }
            }
            result.bResult = ydResult.bResult;
            result.errMsg = ydResult.errMsg;
            result.sErrCode = ydResult.sErrCode;

            return result;
        }

        /// <summary>
        /// 绑定或刷新机号
        /// </summary>
        public override Result UpdateJH(jhParam param)
        {
            Result result = new Result();
            result.bResult = false;
            if (param == null || param.softid != -3)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }

            sys_t_ydjh item = new sys_t_ydjh();
            item.softid = param.yd_softid.ToIntEx();
            item.item_id = param.item_id.ToIntEx();
            item.jh_no = param.jh;


            string action = "server/bindydjh";
            // A reg_flag of exactly "1" binds the number; any other value, including null or "0",
            // takes the unbind branch.
            if (param.reg_flag == "1")
            {
                action = "server/bindydjh";
                // The device serial is attached only when binding. An unbind payload carries just
                // softid, item_id and jh_no.
                item.devbind_num = param.host_id;
                if (!string.IsNullOrWhiteSpace(param.nextcheck_date))
                {
                    // nextcheck_date arrives as a day count, not a date. For example, "30" becomes
                    // now plus 30 days, formatted as yyyy-MM-dd HH:mm:ss.
                    DateTime dt = DateTime.Now.AddDays(param.nextcheck_date.ToIntEx());
                    item.nextcheck_date = dt.ToString("yyyy-MM-dd HH:mm:ss");
                }
            }
            else
            {
                action = "server/untieydjh";
            }
            string urlStr = "http://licence.example:8099/YDLicence.ashx";

            string regInfo = JsonHelp.ToString(item);
            // The action chosen above is part of the digest, so binding and unbinding the same
            // item produce different signatures.
            string md5 = HashEncode.DePwd(param.yd_softid + action + regInfo + param.key + param.item_id);
            string sign_v = "action=" + action + "&softId=" + param.yd_softid + "&itemId=" + param.item_id + "&regInfo=" + regInfo + "&sKey=" + param.key + "&md5=" + md5;

            Log.WriteDebug(typeof(BizAndroidCashierLogin), "刷新机号(绑定机号、解绑机号)action:" + action);
            string search_result = Post.Sender(urlStr, sign_v, int.MaxValue);
            Log.WriteDebug(typeof(BizAndroidCashierLogin), "刷新机号(绑定机号、解绑机号)search_result:" + search_result);

            ydjhResult ydResult = JsonHelp.ToObject<ydjhResult>(search_result);
            result.bResult = ydResult.bResult;
            result.errMsg = ydResult.errMsg;
            result.sErrCode = ydResult.sErrCode;

            return result;
        }

        #endregion

        #region 收银登录
        /// <summary>
        /// 前台登录
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override LoginUserResult QianTaiLogin(QianTaiLoginParam param)
        {

            StringBuilder strSql = new StringBuilder();
            SqlParameter[] parameters = null;
            LoginUserResult result = new LoginUserResult();
            // Every step runs inside this try. A SqlException turns into a database-configuration
            // message, and any other exception, such as a null sUserPwd at the password compare,
            // becomes "数据错误" with bResult unchanged.
            try
            {
                if (param == null || param.iSoftid != -3)
                {
                    result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return result;
                }
                // The fast path ("1") first validates the terminal number with the licence
                // service. A failed check stops the login before any database work.
                if (param.sIsfast == "1")
                {
                    Result jHResult = new Result();
                    Log.WriteDebug(typeof(BizAndroidCashierLogin), "2、检查机号选择");
                    jHResult = CheckJHRetrun(param.jh, "", param.yd_softid, param.comp_name, param.item_id, param.key);
                    if (!jHResult.bResult)
                    {
                        result.bResult = false;
                        // Every failed login sets tradeVer "1" and bResult false before returning.
                        result.tradeVer = "1";
                        result.errMsg = jHResult.errMsg;
                        return result;
                    }
                }

                #region 判断是否是前台操作员
                // The first check only asks whether the operator exists with type 1000 or 3000,
                // whatever their status.
                if (DbHelperSQL.GetSingle("select COUNT(*) from sa_t_operator_i where oper_id=@operId and oper_type in('3000','1000') ", new SqlParameter("@operId", param.sUserId.ToStringEx())).ToIntEx() <= 0)
                {
                    Log.WriteDebug(typeof(BizAndroidCashierLogin), "6 不是前台操作员");
                    LoginUserResult lgResult = new LoginUserResult();
                    lgResult.bResult = false;
                    lgResult.tradeVer = "1";
                    lgResult.errMsg = "不是前台操作员！";
                    result = lgResult;
                    return result;
                }
                #endregion
                strSql = new StringBuilder();
                strSql.Append("select a.oper_id,a.oper_type,a.oper_status,a.oper_pw,a.branch_no,b.branch_name from sa_t_operator_i a left join bi_t_branch_info b on a.branch_no=b.branch_no where ");
                // This repeats the type filter and adds oper_status='1'. An operator who passed
                // the first check but is missing here is therefore reported as disabled.
                strSql.Append(" a.oper_id=@operId and a.oper_type in('1000','3000') and a.oper_status='1'  ");

                parameters = new SqlParameter[]{
                      new SqlParameter("@operId",SqlDbType.Int,11)};
                parameters[0].Value = param.sUserId;

                DataTable dtOper = DbHelperSQL.QueryTable(strSql.ToString(), parameters);

                if (dtOper == null || dtOper.Rows == null || dtOper.Rows.Count <= 0)
                {
                    Log.WriteDebug(typeof(BizAndroidCashierLogin), "该操作员已停用");
                    LoginUserResult lgResult = new LoginUserResult();
                    lgResult.bResult = false;
                    lgResult.tradeVer = "1";
                    lgResult.errMsg = "该操作员已停用！";
                    result = lgResult;
                    return result;
                }
                // A branch_no of "*" means the operator is not tied to one branch, so the request
                // must name a branch.
                if (dtOper.Rows[0]["branch_no"].ToStringEx() == "*")
                {
                    if (string.IsNullOrWhiteSpace(param.sBranch_no))
                    {
                        Log.WriteDebug(typeof(BizAndroidCashierLogin), "机构错误:" + dtOper.Rows[0]["branch_no"].ToStringEx() + ";" + param.sBranch_no);
                        LoginUserResult lgResult = new LoginUserResult();
                        lgResult.bResult = false;
                        lgResult.tradeVer = "1";
                        lgResult.errMsg = "请输入机构编码！";
                        result = lgResult;
                        return result;
                    }
                }
                // An operator tied to one branch may only log in to that branch. For example,
                // stored "01" with request "02" is rejected, while stored "*" with "02" goes on
                // and is checked for existence below.
                if (dtOper.Rows[0]["branch_no"].ToStringEx() != "*" && dtOper.Rows[0]["branch_no"].ToStringEx() != param.sBranch_no)
                {
                    Log.WriteDebug(typeof(BizAndroidCashierLogin), "该操作员没有权限:" + dtOper.Rows[0]["branch_no"].ToStringEx() + ";" + param.sBranch_no);
                    LoginUserResult lgResult = new LoginUserResult();
                    lgResult.bResult = false;
                    lgResult.tradeVer = "1";
                    lgResult.errMsg = "操作员所属机构错误！";
                    result = lgResult;
                    return result;
                }
                if (!string.IsNullOrWhiteSpace(dtOper.Rows[0]["oper_pw"].ToStringEx()))
                {
                    // The stored password is passed through EncPassword and then DePwd, and the
                    // result is compared exactly with sUserPwd. The client must therefore send the
                    // value in that derived form.
                    string strEc = EncryptUtil.EncPassword(dtOper.Rows[0]["oper_pw"].ToStringEx());
                    string strDe = HashEncode.DePwd(strEc);
                    if (!param.sUserPwd.Equals(strDe))
                    {
                        LoginUserResult lgResult = new LoginUserResult();
                        lgResult.bResult = false;
                        lgResult.tradeVer = "1";
                        lgResult.errMsg = "密码错误！";
                        result = lgResult;
                        return result;
                    }
                }
                else
                {
                    Log.WriteDebug(typeof(BizAndroidCashierLogin), "密码错误:未设置密码");
                    LoginUserResult lgResult = new LoginUserResult();
                    lgResult.bResult = false;
                    lgResult.tradeVer = "1";
                    lgResult.errMsg = "请先在后台设置操作员密码！";
                    result = lgResult;
                    return result;
                }
                // softName comes from the first customer row of branch '00' and is independent of
                // the branch being logged into.
                string sSoftname = (DbHelperSQL.GetSingle("select top 1 name from sys_t_customer_i where branch_no='00'")).ToStringEx();
                //验证机构是否存在
                strSql = new StringBuilder();
                strSql.Append("select  branch_no,branch_name from bi_t_branch_info where branch_no=@sBranch_no ");
                parameters = new SqlParameter[]{
                      new SqlParameter("@sBranch_no",SqlDbType.VarChar,6)};
                parameters[0].Value = param.sBranch_no;
                DataTable dtBranch = DbHelperSQL.QueryTable(strSql.ToString(), parameters);

                // The requested branch must exist in bi_t_branch_info. For a "*" operator this is
                // the only check on the branch they typed.
                if (dtBranch == null || dtBranch.Rows == null || dtBranch.Rows.Count <= 0)
                {
                    Log.WriteDebug(typeof(BizAndroidCashierLogin), "获取机构失败，该机构不存在");
                    LoginUserResult lgResult = new LoginUserResult();
                    lgResult.bResult = false;
                    lgResult.tradeVer = "1";
                    lgResult.errMsg = "获取机构失败，该机构不存在！";
                    result = lgResult;
                    return result;
                }
                // isAdmin becomes "1" only for operators of type 1000; type 3000 stays "0".
                result.isAdmin = "0";
                if (DbHelperSQL.GetSingle("select  COUNT(*) from sa_t_operator_i where oper_id=@operId and oper_type in('1000') ", new SqlParameter("@operId", param.sUserId.ToStringEx())).ToIntEx() > 0)
                {
                    result.isAdmin = "1";
                }
                // sGrant holds the cashier_grant of an active cashier record with the same id. It
                // may be blank if no such record exists.
                string sGrant = (DbHelperSQL.GetSingle("select cashier_grant from pos_t_cashier where cashier_id=@cashierId and cashier_status='1' ", new SqlParameter("@cashierId", param.sUserId.ToStringEx()))).ToStringEx();
                result.operid = param.sUserId;
                result.sBranch_no = param.sBranch_no;
                result.softid = -3;
                result.softName = sSoftname;
                result.sGrant = sGrant;
                result.tradeVer = "1";
                result.dSerTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                // The session key is derived from the fixed "-3", the operator id and the branch.
                result.sKey = HashEncode.GetKey("-3", param.sUserId, param.sBranch_no);

                // The branch info is built here rather than read from the database, apart from its
                // name: valid from one year ago to one year ahead, status and version "1", and
                // iDay 999.
                sys_t_branch_info msBranch_info = new sys_t_branch_info();
                msBranch_info.branch_end = DateTime.Now.AddYears(1).ToString("yyyy-MM-dd HH:mm:ss");
                msBranch_info.branch_name = dtBranch.Rows[0]["branch_name"].ToStringEx();
                msBranch_info.branch_no = param.sBranch_no;
                msBranch_info.branch_start = DateTime.Now.AddYears(-1).ToString("yyyy-MM-dd HH:mm:ss");
                msBranch_info.branch_status = "1";
                msBranch_info.branch_ver = "1";
                msBranch_info.iDay = 999;
                msBranch_info.softid = -3;
                result.branchInfo = msBranch_info;

                result.bResult = true;
                result.errMsg = "登录成功！";
            }
            catch (SqlException sqlEx)
            {
                Log.WriteLog(typeof(BizAndroidCashierLogin), sqlEx);
                result.errMsg = "数据库信息错误，请检查数据库IP，端口，用户、密码是否设置正确";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizAndroidCashierLogin), ex);
                result.errMsg = "数据错误";
            }
            return result;
        }
        #endregion

        #region Android 商品图片
        /// <summary>
        /// 保存商品图片信息
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result UpdatePic(imageParam param)
        {
            Result result = new Result();
            if (param == null || param.softid != -3)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            // Becomes "0" once reading pic_md5 throws for any row, for example when the column
            // does not exist. It then stays "0" for all later rows and changes how an existing
            // cached copy is handled.
            string pic_md5_return = "1";
            StringBuilder strSql = new StringBuilder();
            List<SqlParameter> parameters = new List<SqlParameter>();
            strSql.Append("select * from sys_t_image  where model_id='I' ");
            // Each item number gets its own parameter. For example, ["A","B"] yields "image_id
            // in(@item0,@item1)". With no list at all, every image of model 'I' is returned.
            if (param.itemNoList != null && param.itemNoList.Count > 0)
            {
                // This joined string is used only for the debug log; the query itself uses the
                // parameters built below.
                string item = string.Join("','", param.itemNoList);
                Log.WriteDebug(typeof(BizAndroidCashierLogin), "item:" + item);
                List<string> itemNames = new List<string>();
                foreach (var itemNo in param.itemNoList)
                {
                    string paramName = "@item" + itemNames.Count;
                    itemNames.Add(paramName);
                    parameters.Add(new SqlParameter(paramName, itemNo.ToStringEx()));
                }
                strSql.AppendFormat(" and image_id in({0}) ", string.Join(",", itemNames));
            }

            Log.WriteDebug(typeof(BizAndroidCashierLogin), "strSql:" + strSql.ToString());
            List<sys_t_imageResult> masModelResultList = new List<sys_t_imageResult>();
            DataTable dt = DbHelperSQL.QueryTable(strSql.ToString(), parameters.ToArray());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    sys_t_imageResult masModelResult = new sys_t_imageResult();
                    masModelResult.softid = -3;
                    masModelResult.image_id = dr["image_id"].ToStringEx();
                    masModelResult.flow_id = dr["flow_id"].ToStringEx();
                    try
                    {
                        masModelResult.pic_md5 = dr["pic_md5"].ToStringEx();
                    }
                    catch (Exception ex)
                    {
                        Log.WriteDebug(typeof(BizAndroidCashierLogin), "图片获取MD5：" + ex.Message);
                        masModelResult.pic_md5 = "";
                        pic_md5_return = "0";
                    }
                    // The 'other' column holds the full source path of the image file.
                    string picStr = dr["other"].ToStringEx();
                    try {
                        string f = System.IO.Path.GetDirectoryName(picStr);
                        Log.WriteDebug(typeof(BizAndroidCashierLogin), "图片获取1 pp：" + f);
                        // Any failure while preparing the source directory aborts the whole call.
                        // The results collected so far are dropped and bResult is left unset.
                        new FileOP().SetFileRole(f);
                    } catch (Exception except) {
                        Log.WriteLog(typeof(BizAndroidCashierLogin), except);
                        result.errMsg = "可能图片在C盘，接口没有权限访问，需要手动给存放图片的文件夹配置 访问权限。 找到该文件所在文件夹，右键属性，安全选项卡，添加 Everyone用户，并设置其权限为完全控制。"; 
                        errorEr = ErrorCode.获取商品图片保存目录异常;
                        result.sErrCode = ((int)errorEr).ToStringEx();
                         
                        return result;
                    }
                    // Rows whose source file is missing are skipped and never appear in the output
                    // list.
                    if (!File.Exists(picStr))
                    {
                        continue;
                    }
                    masModelResult.pic_name = Path.GetFileName(picStr);
                    string pic = "Temp//pic//";
                    // The client-visible path is relative, such as Temp//pic//a.jpg. The entry is
                    // added before the copy decision, so it is listed whether or not a copy
                    // happens.
                    masModelResult.picture = pic + masModelResult.pic_name;
                    masModelResultList.Add(masModelResult);

                    string file = AppDomain.CurrentDomain.BaseDirectory;
                    if (!Directory.Exists(file + pic))
                    {
                        Directory.CreateDirectory(file + pic);
                    }
                    string picName = file + pic + masModelResult.pic_name;

                    // With an existing cached copy and no usable MD5 column, the copy is deleted
                    // and refreshed unless it is the source file itself. Otherwise a blank stored
                    // MD5 or a matching MD5 keeps the cache, and a mismatch deletes it.
                    if (File.Exists(picName))
                    {
                        if (pic_md5_return == "0")
                        {
                            if (picName == picStr)
                            {
                                continue;
                            }
                            FileHandler.FileDel(picName);
                        }
                        else
                        {
                            if (string.IsNullOrWhiteSpace(masModelResult.pic_md5))
                            {
                                continue;
                            }
                            string md5Pic = FileHandler.GetFileMD5(picName);
                            Log.WriteDebug(typeof(BizAndroidCashierLogin), "第7步，pic_md5:" + masModelResult.pic_md5 + " , md5Pic:" + md5Pic);
                            // Only the stored value is trimmed, and Equals is case-sensitive, so
                            // the stored hash must match GetFileMD5's letter case.
                            if (masModelResult.pic_md5.Trim().Equals(md5Pic))
                            {
                                continue;
                            }
                            FileHandler.FileDel(picName);
                        }
                    }
                    // File.Copy does not overwrite, so it relies on the deletes above having
                    // removed any existing target. Exceptions here are not caught in this method.
                    File.Copy(picStr, picName);
                }

            }
            else
            {
                // No matching rows still returns bResult true with an empty JSON list; only
                // sErrCode signals that nothing was found.
                errorEr = ErrorCode.未获取到数据;
                result.sErrCode = ((int)errorEr).ToStringEx();
            }
            result.oResult = JsonHelp.ToString(masModelResultList);
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// 获取商品图片信息
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelPicInfo(selImageParam param)
        {
            Result result = new Result();
            if (param == null || param.softid != -3)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            string pic_md5_return = "1";
            StringBuilder strSql = new StringBuilder();
            List<string> itemList = new List<string>();
            List<SqlParameter> parameters = new List<SqlParameter>();
            // "1=0" is a neutral base so each supplied criterion can be appended with OR. If no
            // criterion is given, no item matches and the method returns "未获取到商品信息!".
            strSql.Append(" select item_no from view_item_subno WHERE 1=0 ");
            if (!string.IsNullOrWhiteSpace(param.item_no)) { strSql.Append(" or item_no = @item_no   "); parameters.Add(new SqlParameter("@item_no", param.item_no)); }
            // A barcode matches either item_barcode or barcode, and both conditions share one
            // parameter.
            if (!string.IsNullOrWhiteSpace(param.barcode)) { strSql.Append("   or item_barcode = @barcode or barcode = @barcode "); parameters.Add(new SqlParameter("@barcode", param.barcode)); }
            if (!string.IsNullOrWhiteSpace(param.item_subno)) { strSql.Append("   or item_subno = @item_subno  "); parameters.Add(new SqlParameter("@item_subno", param.item_subno)); }
            DataTable dtItem = DbHelperSQL.QueryTable(strSql.ToString(), parameters.ToArray());
            if (dtItem != null && dtItem.Rows != null && dtItem.Rows.Count > 0)
            {
                foreach (DataRow dr in dtItem.Rows)
                {
                    itemList.Add(dr["item_no"].ToStringEx());
                }
            }
            // itemList is never null here, so only the empty case triggers this return.
            if (itemList == null || itemList.Count <= 0)
            {
                result.errMsg = "未获取到商品信息!";
                return result;
            }

            List<string> itemNames = new List<string>();
            parameters = new List<SqlParameter>();
            // Parameters are named @item0, @item1, and so on, in the order the lookup returned the
            // item numbers. Duplicate item numbers are not removed.
            for (int i = 0; i < itemList.Count; i++)
            {
                itemNames.Add("@item" + i);
                parameters.Add(new SqlParameter("@item" + i, itemList[i]));
            }

            strSql = new StringBuilder();
            strSql.Append("select * from sys_t_image  where model_id='I' ");
            strSql.AppendFormat(" and image_id in({0}) ", string.Join(",", itemNames));

            Log.WriteDebug(typeof(BizAndroidCashierLogin), "strSql:" + strSql.ToString());
            List<sys_t_imageResult> masModelResultList = new List<sys_t_imageResult>();
            DataTable dt = DbHelperSQL.QueryTable(strSql.ToString(), parameters.ToArray());
            if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    // From here on the caching logic matches UpdatePic: rows are read, the source
                    // directory is prepared, and files are copied into Temp//pic// unless the
                    // cached copy is current.
                    sys_t_imageResult masModelResult = new sys_t_imageResult();
                    masModelResult.softid = -3;
                    masModelResult.image_id = dr["image_id"].ToStringEx();
                    masModelResult.flow_id = dr["flow_id"].ToStringEx();
                    try
                    {
                        masModelResult.pic_md5 = dr["pic_md5"].ToStringEx();
                    }
                    catch (Exception ex)
                    {
                        Log.WriteDebug(typeof(BizAndroidCashierLogin), "图片获取MD5：" + ex.Message);
                        masModelResult.pic_md5 = "";
                        pic_md5_return = "0";
                    }
                    string picStr = dr["other"].ToStringEx();
                    try
                    {
                        string f = System.IO.Path.GetDirectoryName(picStr);
                        Log.WriteDebug(typeof(BizAndroidCashierLogin), "图片获取1 pp：" + f);
                        new FileOP().SetFileRole(f);
                    }
                    catch (Exception except)
                    {
                        Log.WriteLog(typeof(BizAndroidCashierLogin), except);
                        // Unlike UpdatePic, this message includes the source path that failed,
                        // which helps locate the folder.
                        result.errMsg = "可能图片在C盘，接口没有权限访问，需要手动给存放图片的文件夹配置 访问权限。 找到该文件所在文件夹，右键属性，安全选项卡，添加 Everyone用户，并设置其权限为完全控制。例如：" + picStr;
                        errorEr = ErrorCode.获取商品图片保存目录异常;
                        result.sErrCode = ((int)errorEr).ToStringEx();
                         
                        return result;
                    }
                    if (!File.Exists(picStr))
                    {
                        continue;
                    }
                    masModelResult.pic_name = Path.GetFileName(picStr);
                    string pic = "Temp//pic//";
                    masModelResult.picture = pic + masModelResult.pic_name;
                    masModelResultList.Add(masModelResult);

                    string file = AppDomain.CurrentDomain.BaseDirectory;
                    if (!Directory.Exists(file + pic))
                    {
                        Directory.CreateDirectory(file + pic);
                    }
                    string picName = file + pic + masModelResult.pic_name;

                    if (File.Exists(picName))
                    {
                        // Same rule as in UpdatePic: with no MD5 column, any cached copy other
                        // than the source itself is replaced.
                        if (pic_md5_return == "0")
                        {
                            if (picName == picStr)
                            {
                                continue;
                            }
                            FileHandler.FileDel(picName);
                        }
                        else
                        {
                            if (string.IsNullOrWhiteSpace(masModelResult.pic_md5))
                            {
                                continue;
                            }
                            string md5Pic = FileHandler.GetFileMD5(picName);
                            Log.WriteDebug(typeof(BizAndroidCashierLogin), "第7步，pic_md5:" + masModelResult.pic_md5 + " , md5Pic:" + md5Pic);
                            if (masModelResult.pic_md5.Trim().Equals(md5Pic))
                            {
                                continue;
                            }
                            FileHandler.FileDel(picName);
                        }
                    }
                    // Copying without overwrite depends on the preceding delete whenever a target
                    // existed.
                    File.Copy(picStr, picName);
                }

            }
            else
            {
                // An item with no image rows yields bResult true, an empty list and the 未获取到数据
                // code.
                errorEr = ErrorCode.未获取到数据;
                result.sErrCode = ((int)errorEr).ToStringEx();
            }
            result.oResult = JsonHelp.ToString(masModelResultList);
            result.bResult = true;
            return result;
        }

        /// <summary>
        /// 删除商品图片信息
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result DelPicInfo(delImageParam param)
        {
            Result result = new Result();
            if (param == null || param.softid != -3)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            string modelid = string.Empty;
            StringBuilder strSql;
            // Maps the type code to model_id: "1" to I, "3" to S, "A" to A. "2" (color-code
            // images) and any other value, including null, return failure without touching the
            // database.
            switch (param.type)
            {
                case "1"://1 普通
                    modelid = "I";
                    break;
                case "2"://2 色码
                    result.bResult = false;
                    result.errMsg = "不存在色码图片";
                    return result;
                case "3"://3 促销
                    modelid = "S";
                    break;
                case "A":
                    modelid = "A";
                    break;
                default:
                    result.bResult = false;
                    result.errMsg = "不存在此类型图片";
                    return result;

            }
            strSql = new StringBuilder();
            // modelid can only be one of the three constants set in the switch. The image and flow
            // ids are passed as parameters.
            strSql.AppendFormat("delete from sys_t_image  where model_id='{0}' ", modelid);
            strSql.Append(" and  image_id = @image_id  ");
            strSql.Append(" and flow_id = @flow_id ");


            Log.WriteDebug(typeof(BizAndroidCashierLogin), "strSql:" + strSql.ToString());
            // The affected-row count is ignored, so success is reported even when no row matched.
            DbHelperSQL.ExecuteSql(strSql.ToString(), new SqlParameter("@image_id", param.item_no.ToStringEx()), new SqlParameter("@flow_id", param.flow_id.ToStringEx()));
            errorEr = ErrorCode.操作成功;
            result.sErrCode = ((int)errorEr).ToStringEx();
            result.bResult = true;
            return result;
        }
        #endregion

        #region 广告
        /// <summary>
        /// 登录
        /// </summary>
        /// <returns></returns>
        public override Result GGLogin(GGParam param)
        {
            Result result = new Result();
            if (param == null || param.softid != -3)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            string urlSer = "http://adapi.example/login.ashx";
            // The password is sent as an MD5 of the salted value, never as plain text.
            string cust_pw = HashEncode.GetMD5("<PWD_SALT_PREFIX>" + param.cust_pw + "<PWD_SALT_SUFFIX>");
            // A missing vendor_id is sent as an empty string, so the key is always present in the
            // JSON.
            string ver_id = string.IsNullOrWhiteSpace(param.vendor_id) ? "" : param.vendor_id;
            string data = "{\"cust_id\":\"" + param.cust_id + "\",\"cust_pw\":\"" + cust_pw + "\",\"vendorId\":\"" + ver_id + "\"}";
            // The JSON is Base64-encoded, and the signature is an MD5 of a fixed salt plus that
            // encoded text. The last argument of UpData names the remote action.
            string des = HashEncode.EncodeBase64(data);
            string ss = HashEncode.GetMD5("<SIGN_SALT>" + des);
            string search_result = Post.UpData(urlSer, des, ss, "login");
            Log.WriteDebug(typeof(BizAndroidCashierLogin), "search_result:" + search_result);
            // The remote reply replaces the local Result entirely, so its bResult, errMsg and
            // oResult pass straight through.
            result = JsonHelp.ToObject<Result>(search_result);
            Log.WriteDebug(typeof(BizAndroidCashierLogin), "search_result1:" + JsonHelp.ToString(result));
            return result;
        }

        /// <summary>
        /// 终端列表接口（支持模糊查询）
        /// </summary>
        public override Result GetScreenList(GGParam param)
        {
            Result result = new Result();
            if (param == null || param.softid != -3)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            string urlSer = "http://adapi.example/GetScreenList.ashx";
            string data = "{\"cust_id\":\"" + param.cust_id + "\",\"branch_no\":\"" + param.branch_no + "\"}";
            string des = HashEncode.EncodeBase64(data);
            string ss = HashEncode.GetMD5("<SIGN_SALT>" + des);
            string search_result = Post.UpData(urlSer, des, ss, "getscreenlist");
            Log.WriteDebug(typeof(BizAndroidCashierLogin), "search_result:" + search_result);
            Hashtable hastable = new Hashtable();
            // The reply is parsed twice: as a Result for the status, then as a Hashtable to reach
            // the raw oResult text.
            result = JsonHelp.ToObject<Result>(search_result);
            if (result.bResult)
            {
                hastable = JsonHelp.ToObject<Hashtable>(search_result);
                // oResult is itself JSON; newlines are stripped before it is parsed again.
                string resultStr = hastable["oResult"].ToStringEx().Replace(System.Environment.NewLine, string.Empty);
                if (!string.IsNullOrWhiteSpace(resultStr))
                {
                    Hashtable rltTable = JsonHelp.ToObject<Hashtable>(resultStr);
                    // Only the PageList member is returned as oResult. If the inner oResult is
                    // blank, the oResult from the first parse is kept.
                    string pageList = rltTable["PageList"].ToStringEx().Replace(System.Environment.NewLine, string.Empty);
                    result.oResult = pageList;
                }
            }
            Log.WriteDebug(typeof(BizAndroidCashierLogin), "search_result1:" + JsonHelp.ToString(result));
            return result;
        }

        /// <summary>
        /// 绑定查询终端
        /// </summary>
        public override Result BindScreen(GGParam param)
        {
            Result result = new Result();
            if (param == null || param.softid != -3)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            string urlSer = "http://adapi.example/Bind.ashx";
            string data = "{\"cust_id\":\"" + param.cust_id + "\",\"vendorId\":\"" + param.vendor_id + "\",\"branch_no\":\"" + param.branch_no + "\"}";
            string des = HashEncode.EncodeBase64(data);
            string ss = HashEncode.GetMD5("<SIGN_SALT>" + des);
            string search_result = Post.UpData(urlSer, des, ss, "bind");
            Log.WriteDebug(typeof(BizAndroidCashierLogin), "search_result:" + search_result);
            Hashtable hastable = new Hashtable();
            // Same two-stage parse as GetScreenList. Here the raw inner oResult text is returned
            // as is, without newlines, instead of one member of it.
            result = JsonHelp.ToObject<Result>(search_result);
            if (result.bResult)
            {
                hastable = JsonHelp.ToObject<Hashtable>(search_result);
                string resultStr = hastable["oResult"].ToStringEx().Replace(System.Environment.NewLine, string.Empty);
                if (!string.IsNullOrWhiteSpace(resultStr))
                {
                    result.oResult = resultStr; ;
                }
            }
            Log.WriteDebug(typeof(BizAndroidCashierLogin), "search_result1:" + JsonHelp.ToString(result));
            return result;
        }

        /// <summary>
        ///   获取下发
        /// </summary>
        public override Result SelectGG(GGParam param)
        {
            Result result = new Result();
            if (param == null || param.softid != -3)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            string urlSer = "http://adapi.example/Send.ashx";
            string data = "{\"cust_id\":\"" + param.cust_id + "\",\"vendorId\":\"" + param.vendor_id + "\",\"branch_no\":\"" + param.branch_no + "\"}";
            string des = HashEncode.EncodeBase64(data);
            string ss = HashEncode.GetMD5("<SIGN_SALT>" + des);
            // Shares the Send endpoint with UpdateStatus; the "getsend" action is what
            // distinguishes the request.
            string search_result = Post.UpData(urlSer, des, ss, "getsend");
            Log.WriteDebug(typeof(BizAndroidCashierLogin), "search_result:" + search_result);
            Hashtable hastable = new Hashtable();
            result = JsonHelp.ToObject<Result>(search_result);
            if (result.bResult)
            {
                hastable = JsonHelp.ToObject<Hashtable>(search_result);
                // Newlines are removed from the delivery payload before it is logged and returned.
                string resultStr = hastable["oResult"].ToStringEx().Replace(System.Environment.NewLine, string.Empty);
                Log.WriteDebug(typeof(BizAndroidCashierLogin), "orlt:" + resultStr);
                if (!string.IsNullOrWhiteSpace(resultStr))
                {
                    result.oResult = resultStr;
                }
            }
            Log.WriteDebug(typeof(BizAndroidCashierLogin), "search_result1:" + JsonHelp.ToString(result));
            return result;
        }

        /// <summary>
        /// 更新下发状态
        /// </summary>
        public override Result UpdateStatus(GGParam param)
        {
            Result result = new Result();
            if (param == null || param.softid != -3)
            {
                result.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return result;
            }
            string urlSer = "http://adapi.example/Send.ashx";
            // Same endpoint as SelectGG but with action "upadstatus". imp_id identifies which
            // delivery's status to update.
            string data = "{\"cust_id\":\"" + param.cust_id + "\",\"vendorId\":\"" + param.vendor_id + "\",\"branch_no\":\"" + param.branch_no + "\",\"imp_id\":\"" + param.imp_id + "\"}";
            string des = HashEncode.EncodeBase64(data);
            string ss = HashEncode.GetMD5("<SIGN_SALT>" + des);
            string search_result = Post.UpData(urlSer, des, ss, "upadstatus");
            Log.WriteDebug(typeof(BizAndroidCashierLogin), "search_result:" + search_result);
            // The remote reply is returned as is, with no second parse of oResult.
            result = JsonHelp.ToObject<Result>(search_result);
            Log.WriteDebug(typeof(BizAndroidCashierLogin), "search_result1:" + JsonHelp.ToString(result));
            return result;
        }

        /// <summary>
        /// 下载广告素材（该版本不支持）
        /// </summary>
        public override Result DownAdMeta(GGParam param)
        {
            // Always throws, so callers must handle NotSupportedException rather than expect a
            // Result.
            throw new NotSupportedException("该版本没有此功能");
        }

        /// <summary>
        /// 广告文件地址
        /// </summary>
        public override Result GetGGAddr(GGParam param)
        {
            throw new NotSupportedException("该版本没有此功能");
        }


        #endregion

        #region 无用
        public override string ExistVer()
        {

            throw new NotSupportedException();
        }

        public override Result ExecOperatorLog(QianTaiLoginParam param)
        {
            throw new NotSupportedException();
        }


        #endregion

    }
}
