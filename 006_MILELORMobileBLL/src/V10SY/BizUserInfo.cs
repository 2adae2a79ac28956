/*
 * Handles the mobile side's operator login, dongle and license lookups, calls to a registration
 * server that bind or unbind this installation, and upkeep of the mobile operator list. Login and
 * the operator methods read SQL Server through DbHelperSQL, using the private GetSingleValue and
 * VarCharParam helpers for parameterized scalar reads. The five registration methods share one
 * pattern: decrypt the registration id and password from BLUitils.GetServerCfg, hash guid + id +
 * guid into a token, call a RegisterNoDogXML.aspx action on BLUitils.getRegURL, then parse a reply
 * that starts with "0:" or "1:" and whose payload is split on '^'. Four of them then compare a
 * reply field with the token. Login hands out softid -2, and the operator-maintenance methods
 * accept only that value. GetDongleInfo is shared by login, GetDongle and ExecLicenseInfo.
 */
#pragma warning disable 1591

namespace MILELOR.Mobile.BLL.V10SY
{
    using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Net;
using System.Text;
    using MILELOR.DBUtility;
    using MILELOR.Mobile.Model;
    using MILELOR.Utility;

    /// <summary>
    /// 组织签名特征数据业务逻辑
    /// </summary>
    public class BizUserInfo : MILELOR.Mobile.BLL.IUserInfo
    {
        #region 成员变量
        /// <summary>
        /// Scratch holder for an ErrorCode. Each method that reports a code first stores it here
        /// and then at once writes its int value into sErrCode as a string; within this class every
        /// read follows a write on the same path.
        /// </summary>
        private ErrorCode errorEr;
        #endregion
        #region 登录/验证许可证/企业信息验证
        /// <summary>
        /// 登录
        /// </summary>
        /// <param name="param">登录参数</param>
        /// <returns>登录结果</returns>
        public override LoginUserResult SerHostLogin(LoginUserParam param)
        {
            // Login fills result step by step. Each rejection instead returns a fresh
            // LoginUserResult with tradeVer "1", so fields already set on result never reach a
            // rejected caller.
            LoginUserResult result = new LoginUserResult();
            try
            {
                #region
                // The first gate counts rows for the id among operator types 1000 and 3000 without
                // looking at oper_status. This separates an unknown id from a known but inactive
                // one, which the next query catches.
                int iCashier = UtilityHandler.ToIntEx(
                  GetSingleValue("select  COUNT(*) from sa_t_operator_i where oper_id=@operId and oper_type in('1000','3000') ",
                      VarCharParam("@operId", param.sUserId)));
                if (iCashier <= 0)
                {
                    MILELOR.Utility.Log.WriteDebug(typeof(BizUserInfo), "6 不是前台操作员");
                    return new LoginUserResult() { bResult = false, tradeVer = "1", errMsg = "不是前台操作员！" };
                }
                StringBuilder strSql = new StringBuilder();
                // This query adds oper_status='1'. The id already passed the type check, so an
                // empty result here means the operator exists but is not active, hence the
                // "stopped" message.
                strSql.Append("select a.oper_id,a.oper_name,a.oper_type,a.oper_status,a.oper_pw,a.branch_no,b.branch_name from sa_t_operator_i a left join bi_t_branch_info b on a.branch_no=b.branch_no where ");
                strSql.Append(" a.oper_id=@operId and a.oper_type in('1000','3000')  and a.oper_status='1'  ");

                SqlParameter[] parameters = { new SqlParameter("@operId", SqlDbType.VarChar, 4) };
                parameters[0].Value = param.sUserId;
                DataTable dt = DbHelperSQL.QueryTable(strSql.ToString(), parameters);
                MILELOR.Utility.Log.WriteDebug(typeof(BizUserInfo), "7 获取操作员");
                if (dt == null || dt.Rows == null || dt.Rows.Count <= 0)
                {
                    MILELOR.Utility.Log.WriteDebug(typeof(BizUserInfo), "该操作员已停用");
                    return new LoginUserResult() { bResult = false, tradeVer = "1", errMsg = "该操作员已停用！" };
                }
                // A branch_no of "*" on the operator row lets the operator log in at any branch,
                // but only when the client sent a non-blank branch code.
                if (UtilityHandler.ToStringEx(dt.Rows[0]["branch_no"]) == "*")
                {
                    if (string.IsNullOrWhiteSpace(param.sBranch_no))
                    {
                        MILELOR.Utility.Log.WriteDebug(typeof(BizUserInfo), "机构错误:" + UtilityHandler.ToStringEx(dt.Rows[0]["branch_no"]) + ";" + param.sBranch_no);
                        return new LoginUserResult() { bResult = false, tradeVer = "1", errMsg = "请输入机构编码！" };
                    }
                }
                // Any other operator branch must equal the client's branch code exactly. For
                // example, a row with "01" and a request with "02" is rejected with the branch
                // error.
                if (UtilityHandler.ToStringEx(dt.Rows[0]["branch_no"]) != "*" && UtilityHandler.ToStringEx(dt.Rows[0]["branch_no"]) != param.sBranch_no)
                {
                    MILELOR.Utility.Log.WriteDebug(typeof(BizUserInfo), "机构错误:" + UtilityHandler.ToStringEx(dt.Rows[0]["branch_no"]) + ";" + param.sBranch_no);
                    return new LoginUserResult() { bResult = false, tradeVer = "1", errMsg = "操作员所属机构错误！" };
                }

                // An empty stored password blocks login outright. When one is set, the request
                // passes if it equals the stored value ignoring case. Otherwise it passes if it
                // equals, with exact case, the MD5 of EncPassword applied to the stored value, so
                // a client may send either form.
                if (!string.IsNullOrWhiteSpace(UtilityHandler.ToStringEx(dt.Rows[0]["oper_pw"])))
                {
                    string s = UtilityHandler.ToStringEx(dt.Rows[0]["oper_pw"]);
                    if (!(param.sUserPwd ?? "").ToUpper().Equals(s.ToUpper()))
                    {
                        string ec = EncryptUtil.EncPassword(s);
                        string de = HashEncode.GetMD5(ec);
                        if (!(param.sUserPwd ?? "").Equals(de))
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
                string operName = UtilityHandler.ToStringEx(dt.Rows[0]["oper_name"]);

                MILELOR.Utility.Log.WriteDebug(typeof(BizUserInfo), "9 获取企业");
                // The company name is taken from the first sys_t_customer_i row whose branch_no is
                // "00". There is no ORDER BY, so when several such rows exist, SQL Server decides
                // which one is returned.
                string softName = UtilityHandler.ToStringEx(
                    MILELOR.DBUtility.DbHelperSQL.GetSingle("select top 1 name from sys_t_customer_i  where branch_no='00' "));
                MILELOR.Utility.Log.WriteDebug(typeof(BizUserInfo), "10 获取机构");
                strSql = new StringBuilder();
                // The requested branch must exist in bi_t_branch_info even for a "*" operator. Its
                // branch_name is the only database value copied into branchInfo below.
                strSql.Append("select  branch_no,branch_name from bi_t_branch_info  where   branch_no=@sBranch_no   ");

                SqlParameter[] parameters2 = { new SqlParameter("@sBranch_no", SqlDbType.VarChar, 6) };
                parameters2[0].Value = param.sBranch_no;
                DataTable brandNoDT = DbHelperSQL.QueryTable(strSql.ToString(), parameters2); 

             
                MILELOR.Utility.Log.WriteDebug(typeof(BizUserInfo), "11 获取机构");
                if (brandNoDT == null || brandNoDT.Rows == null || brandNoDT.Rows.Count <= 0)
                {
                    MILELOR.Utility.Log.WriteDebug(typeof(BizUserInfo), "获取机构失败，该机构不存在");
                    return new LoginUserResult() { bResult = false, tradeVer = "1", errMsg = "获取机构失败，该机构不存在！" };
                }
                result.isAdmin = "0";
                // The same counting query, narrowed to type 1000, sets isAdmin to "1". Type 3000
                // operators stay "0".
                iCashier = UtilityHandler.ToIntEx(
                  GetSingleValue("select  COUNT(*) from sa_t_operator_i where oper_id=@operId and oper_type in('1000') ",
                      VarCharParam("@operId", param.sUserId)));
                if (iCashier > 0)
                {
                    result.isAdmin = "1"; 
                }
                // cashier_grant comes from the active pos_t_cashier row with the same id. When
                // there is no such row, GetSingleValue returns null and sGrant becomes whatever
                // ToStringEx makes of null.
                string cashier_grant = UtilityHandler.ToStringEx(
                  GetSingleValue("select cashier_grant from pos_t_cashier where cashier_id=@operId and cashier_status='1' ",
                      VarCharParam("@operId", param.sUserId)));

                result.operid = param.sUserId;
                result.sBranch_no = param.sBranch_no; 
                // softid is fixed at -2 here and in branchInfo. GetOperInfoList, InsertOperator,
                // DeleteOper, SelectBranchList and ExecOperatorLog accept only requests carrying
                // -2.
                result.softid = -2;
                result.softName = softName;
                result.sGrant = cashier_grant;
                result.tradeVer = "1";
                result.dSerTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                // sKey is produced by HashEncode.GetKey from the literal "-2", the user id and the
                // branch code, in that order.
                result.sKey = HashEncode.GetKey("-2", param.sUserId, param.sBranch_no);

                MILELOR.Mobile.Model.sys_t_branch_info branchInof = new Model.sys_t_branch_info();
                // branchInfo is built locally, not read from the database. Its validity window
                // runs from one year before to one year after the server's current time, with
                // status and version "1" and iDay 999.
                branchInof.branch_end = DateTime.Now.AddYears(1).ToString("yyyy-MM-dd HH:mm:ss");
                branchInof.branch_name = UtilityHandler.ToStringEx(brandNoDT.Rows[0]["branch_name"]);
                branchInof.branch_no = param.sBranch_no;
                branchInof.branch_start = DateTime.Now.AddYears(-1).ToString("yyyy-MM-dd HH:mm:ss");
                branchInof.branch_status = "1";
                branchInof.branch_ver = "1";
                branchInof.iDay = 999;
                branchInof.softid = -2;
                result.branchInfo = branchInof;
                // bResult and the success message are set before the login log insert and the
                // dongle lookup. An exception from either lands in a catch that replaces errMsg
                // while bResult stays true.
                result.bResult = true;
                result.errMsg = "登录成功！";
                #endregion

                DataOperationBL dataOperationBL = new DataOperationBL();
                dataOperationBL.InsertOperatorLog(param, operName);

                #region 加密狗
                // A dongle lookup that reports failure does not fail the login. It only writes a
                // log line, and result.dongle stays unset.
                Result dongleResult = this.GetDongleInfo();
                if (dongleResult.bResult)
                {
                    result.dongle = UtilityHandler.ToStringEx(dongleResult.oResult);
                }
                else
                {
                    MILELOR.Utility.Log.WriteLog(typeof(BizUserInfo), "登录成功,查询加密狗信息有提示：" + dongleResult.errMsg);
                }
                #endregion
            }
            catch (SqlException ex)
            {
                // SqlException is caught before the general Exception, so database faults get the
                // connection-settings message and anything else gets "数据错误". The returned result
                // still carries whatever fields were set before the throw.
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
        /// 得到加密狗信息
        /// </summary>
        /// <returns></returns>
        public Result GetDongleInfo()
        {
            // Reads five sys_t_system settings by sys_var_id. Either outcome of the regpos check
            // returns the regpos3 value as oResult with bResult true. There is no exception
            // handling here, so a database error propagates to the caller; SerHostLogin and
            // ExecLicenseInfo catch it.
            Result result = new Result(); 
            result.bResult = false;
            string logNo = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id ='regpos'"));
            string regPos1 = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id ='regpos1'"));
            string regPos2 = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id ='regpos2'"));
            string softInfo = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id ='regpos3'"));
            string regPos4 = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id ='regpos4'"));
          
            if (string.IsNullOrWhiteSpace(logNo))
            {
                result.oResult = softInfo;
                result.bResult = true;
                return result;
            }
            else
            {
                result.oResult = softInfo;
                result.bResult = true;
                return result;
            }
        }


        #endregion
        #region 前台操作员(桌面管家)

        /// <summary>
        /// 获取前台操作员集合
        /// </summary>
        /// <param name="operId">前台操作员ID</param>
        public List<yd_sa_t_operator_i> GeOperInfo(string operId)
        {
            // Lists operators with oper_status '1' and type 3000. A blank operId returns all of
            // them; otherwise the list holds at most the matching one. Each model carries only
            // oper_id. Errors are logged and rethrown, so an empty list always means no match.
            List<yd_sa_t_operator_i> list = new List<yd_sa_t_operator_i>();
            try
            {
                StringBuilder strSql=new StringBuilder();
                List<SqlParameter> parameters = new List<SqlParameter>();
                strSql.Append("select oper_id from sa_t_operator_i where ");
                strSql.Append(" oper_status='1' and oper_type='3000' ");
                if (!string.IsNullOrWhiteSpace(operId))
                {
                    strSql.Append(" and oper_id=@oper_id");
                    parameters.Add(VarCharParam("@oper_id", operId));
                }
                DataTable dt = DbHelperSQL.QueryTable(strSql.ToString(), parameters.ToArray());
                if (dt!=null && dt.Rows!=null && dt.Rows.Count>0)
                {
                    yd_sa_t_operator_i operModel = null;
                    foreach (DataRow dr in dt.Rows)
                    {
                        operModel = new yd_sa_t_operator_i();
                        operModel.oper_id = UtilityHandler.ToStringEx(dr["oper_id"]);
                        list.Add(operModel);
                    }
                }
            }
            catch (SqlException ex)
            {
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

        #endregion

        #region 注册信息验证,中間件查询错误时会在前台调用本方法进行验证（即时调用）
        /// <summary>
        /// 请求前台操作员个数（最大数）
        /// </summary>
        /// <returns>结果（前台操作员个数；-2 数据库错误；-3 其他错误）</returns>
        public override int GetOperCount()
        {
            // Counts every type-3000 operator regardless of status. -2 signals a SqlException and
            // -3 any other exception, so a real count of 0 stays distinguishable from an error.
            int iReturn = 0;
            try
            {
                iReturn =UtilityHandler.ToIntEx(
                   DbHelperSQL.GetSingle(
                       string.Format("select  COUNT(*) from sa_t_operator_i where oper_type='3000' ")));
            }
            catch (SqlException ex)
            {
                iReturn = -2;
                Log.WriteLog(typeof(BizUserInfo), ex);
            }
            catch (Exception ex)
            {
                iReturn = -3;
                Log.WriteLog(typeof(BizUserInfo), ex);
                Log.WriteDebug(typeof(BizUserInfo));
            }
            return iReturn;
        }
        /// <summary>
        /// 注册信息验证(中间件未调用验证,）
        /// </summary>
        /// <param name="param">参数</param>
        /// <returns>结果</returns>
        public override ExeResult AuthorizationCheck(AuthorizationCheckParam param)
        {
            // res starts as failed. status becomes true only when execution falls through every
            // check to the end, because each rejection and each catch returns early.
            ExeResult res = new ExeResult();
            res.message = "验证失败！";
            res.status = false;
            try
            {
                Model.Server server = BLUitils.GetServerCfg();
                string loginGuid = param.sGuid;
                // softId and lgPwd are stored encrypted in the server config and decrypted here. A
                // blank decrypted value, or a blank registration URL, stops the call before any
                // network request.
                string noId = EncryptUtil.Decrypt(server.softId);
                string noPwd = EncryptUtil.Decrypt(server.lgPwd);
                if (string.IsNullOrWhiteSpace(BLUitils.getRegURL) || string.IsNullOrWhiteSpace(noId) || string.IsNullOrWhiteSpace(noPwd))
                {
                    res.message = "注册授权验证信息没有填写，请于服务处填写信息";
                    return res;
                }
                // The request token is the MD5 of guid + registration id + guid. For example, guid
                // "G" and id "N" hash the string "GNG". The token is sent as encrypt and reused
                // below to verify the reply.
                string encrypt = EncryptUtil.Md5String(String.Format("{0}{1}{0}", loginGuid, noId));
                MILELOR.Utility.Log.WriteDebug("loginGuid:" + loginGuid);
                MILELOR.Utility.Log.WriteDebug("lno:" + noId);
                MILELOR.Utility.Log.WriteDebug("encrypt:" + encrypt);


                string url = String.Format("{0}/Register/RegisterNoDogXML.aspx?Action=GetNoDog&lno={1}&lnopw={2}&lg={3}&oid={4}&encrypt={5}&ip={6}",
                    BLUitils.getRegURL,
                      noId,
                      noPwd,
                      loginGuid,
                      param.sUserId,
                      encrypt,
                      param.lgIp
                      );
                // GetHtmlVontentByUrl reports transport failure through status, and its message is
                // passed on unchanged as the rejection text.
                ExeResult resultVo = BLUitils.GetHtmlVontentByUrl(url, 10000);
                if (!resultVo.status)
                {
                    res.message = resultVo.message;
                    return res;
                }

                //解析返回信息（0:XXXXXXX或者1：【许可证已启用数】^【最大在线用户】|11,112,123^date:【到期时间】^校验码）
                string doc = resultVo.message.Trim();
                // A reply is a two-character prefix followed by a payload. The length check
                // guarantees that Substring(0, 2) cannot throw, and it also rejects a bare "1:".
                if (string.IsNullOrWhiteSpace(doc))
                {
                    res.message = "注册信息 验证失败！";
                    return res;
                }
                if (doc.Length <= 2)
                {
                    res.message = "注册信息 验证失败！！";
                    return res;
                }
                //错误信息
                if (doc.Substring(0, 2) == "0:")
                {
                    // A "0:" reply is a refusal from the server. Only this one exact expiry text
                    // is rewritten to include the registration id; any other text is passed
                    // through as is.
                    if (doc == "0:【注册信息服务器验证失败】软件已过期!!")
                        res.message = "【注册信息服务器验证失败】注册账号【" + noId + "】软件已过期!!";
                    else
                        res.message = doc;
                    return res;
                }
                //数据不正确
                if (doc.Substring(0, 2) != "1:")
                {
                    // A reply that starts with neither "0:" nor "1:" is returned verbatim as the
                    // message.
                    res.message = doc;
                    return res;
                }
                //提取数据
                doc = doc.Substring(2);
                // After "1:" is stripped, the payload must split on '^' into at least five fields.
                // For example, "3^10^d^x^CHK" gives docs[1] "10" for maxOnline and docs[4] "CHK"
                // as the checksum.
                string[] docs = doc.Split('^');
                if (docs == null || docs.Length < 5)
                {
                    res.message = "注册信息 验证失败！！！";
                    return res;
                }
                // maxOnline is set before the checksum is verified. A checksum failure therefore
                // still returns a filled maxOnline alongside status false.
                res.maxOnline = UtilityHandler.ToInt(docs[1], 0).Value;
                string chkz1 = UtilityHandler.GetEmpty(docs[4], "");
                // The server must return the MD5 of guid + token + guid. For example, guid "G" and
                // token "T" must produce the hash of "GTG". Any mismatch fails with status false.
                if (chkz1 != EncryptUtil.Md5String(String.Format("{0}{1}{0}", loginGuid, encrypt)))
                {
                    res.message = "注册信息验证失败，校验码错误！";
                    return res;
                }
                res.message = "注册信息验证成功！";
            }
            catch (SqlException ex)
            {
                // SqlException, WebException and all other exceptions each produce their own
                // message that includes ex.Message. All three return status false.
                Log.WriteLog(typeof(BizUserInfo), ex);
                res.message = "请求验证失败，异常信息，" + ex.Message;
                return res;
            }
            catch (WebException ex)
            {
                Log.WriteLog(typeof(BizUserInfo), ex);
                res.message = "请求验证失败，网络出现异常，异常信息，" + ex.Message;
                return res;
            }
            catch (Exception ex)
            {
                res.message = "注册信息验证过程中发生异常：" + ex.Message;
                Log.WriteLog(typeof(BizUserInfo), "注册信息验证过程中发生异常: " + ex);
                return res;
            }
            res.status = true;
            return res;
        }
        #endregion 
        /// <summary>
        /// 绑定软件校验
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override ExeResult AuthorizationCheck2(AuthorizationCheckParam param)
        {
            // Uses the same token, request shape, parsing and five-field checksum rule as
            // AuthorizationCheck, but with Action=GetNoDogType and an extra tp=2 query value. It
            // also returns the expiry from docs[2] and logs short or malformed replies.
            ExeResult res = new ExeResult();
            res.message = "验证失败！";
            res.status = false;
            try
            {
                Model.Server server = BLUitils.GetServerCfg();
                string loginGuid = param.sGuid;
                string noId = EncryptUtil.Decrypt(server.softId);
                string noPwd = EncryptUtil.Decrypt(server.lgPwd);
                if (string.IsNullOrWhiteSpace(BLUitils.getRegURL) || string.IsNullOrWhiteSpace(noId) || string.IsNullOrWhiteSpace(noPwd))
                {
                    res.message = "注册授权验证信息没有填写，请于服务处填写信息";
                    return res;
                }
                string encrypt = EncryptUtil.Md5String(String.Format("{0}{1}{0}", loginGuid, noId));
                MILELOR.Utility.Log.WriteDebug("loginGuid:" + loginGuid);
                MILELOR.Utility.Log.WriteDebug("lno:" + noId);
                MILELOR.Utility.Log.WriteDebug("encrypt:" + encrypt);
                //1，调用获取加密狗
                string url = String.Format("{0}/Register/RegisterNoDogXML.aspx?Action=GetNoDogType&lno={1}&lnopw={2}&lg={3}&oid={4}&encrypt={5}&ip={6}&tp={7}",
                    BLUitils.getRegURL,
                      noId,
                      noPwd,
                      loginGuid, 
                      param.sUserId,
                      encrypt,
                      param.lgIp,
                      "2"
                      );
                ExeResult resultVo = BLUitils.GetHtmlVontentByUrl(url, 10000);
                if (!resultVo.status)
                {
                    res.message = resultVo.message;
                    return res;
                }

                //解析返回信息（0:XXXXXXX或者1：【许可证已启用数】^【最大在线用户】|11,112,123^date:【到期时间】^校验码）
                string doc = resultVo.message.Trim();
                if (string.IsNullOrWhiteSpace(doc))
                {
                    res.message = "注册信息 验证失败！";
                    return res;
                }
                if (doc.Length <= 2)
                {
                     MILELOR.Utility.Log.WriteLog(typeof(BizUserInfo), "注册信息 验证失败！！" + doc);
                    res.message = "注册信息 验证失败！！"; 
                    return res;
                }
                //错误信息

                if (doc.Substring(0, 2) == "0:")
                {
                    if (doc == "0:【注册信息服务器验证失败】软件已过期!!")
                        res.message = "【注册信息服务器验证失败】注册账号【" + noId + "】软件已过期!!";
                    else
                        res.message = doc;
                    return res;
                }
                //数据不正确
                if (doc.Substring(0, 2) != "1:")
                {
                    res.message = doc;
                    return res;
                }
                //提取数据
                doc = doc.Substring(2);
                string[] docs = doc.Split('^');
                if (docs == null || docs.Length < 5)
                {
                    MILELOR.Utility.Log.WriteLog(typeof(BizUserInfo), "注册信息 验证失败！！！" + doc);
                    res.message = "注册信息 验证失败！！！";
                    return res;
                }
                res.maxOnline = UtilityHandler.ToInt(docs[1], 0).Value;
                // docs[2] is rewritten as yyyy-MM-dd when Convert.ToDateTime can parse it.
                // Otherwise time becomes an empty string, and the check goes on to the checksum
                // instead of failing.
                res.time = docs[2];
                try
                {
                    res.time = Convert.ToDateTime(res.time).ToString("yyyy-MM-dd");
                }
                catch (Exception)
                {
                    res.time = "";
                }
                string chkz1 = UtilityHandler.GetEmpty(docs[4], "");
                if (chkz1 != EncryptUtil.Md5String(String.Format("{0}{1}{0}", loginGuid, encrypt))) 
                {
                    res.message = "注册信息验证失败，校验码错误！";
                    return res;
                }
                res.message = "注册信息验证成功！";
            }
            catch (SqlException ex)
            {
                Log.WriteLog(typeof(BizUserInfo), ex);
                res.message = "请求验证失败，异常信息，" + ex.Message;
                return res;
            }
            catch (WebException ex)
            {
                Log.WriteLog(typeof(BizUserInfo), ex);
                res.message = "请求验证失败，网络出现异常，异常信息，" + ex.Message;
                return res;
            }
            catch (Exception ex)
            {
                res.message = "注册信息验证过程中发生异常：" + ex.Message;
                Log.WriteLog(typeof(BizUserInfo),ex);
                return res;
            }
            res.status = true;
            return res;

        }
        /// <summary>
        /// 绑定软件查询
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Model.Result QueryAuthorization(QueryAuthorizationParam param)
        {
            // Reports through Model.Result with sErrCode: SYSTEM_0003 when the registration
            // settings are blank, and SYSTEM_3007 for every later failure, exceptions included.
            Model.Result res = new Model.Result();
            res.errMsg = "验证失败！";
            res.bResult = false;
            try
            {
                Model.Server server = BLUitils.GetServerCfg();
                string loginGuid = param.sGuid;
                string noId = EncryptUtil.Decrypt(server.softId);
                string noPwd = EncryptUtil.Decrypt(server.lgPwd);
                if (string.IsNullOrWhiteSpace(BLUitils.getRegURL) || string.IsNullOrWhiteSpace(noId) || string.IsNullOrWhiteSpace(noPwd))
                {
                    errorEr = ErrorCode.SYSTEM_0003;
                    res.sErrCode = ((int)errorEr).ToString();
                    res.errMsg = "注册授权验证信息没有填写，请于服务处填写信息";
                    return res;
                }
                string encrypt = EncryptUtil.Md5String(String.Format("{0}{1}{0}", loginGuid, noId));
                MILELOR.Utility.Log.WriteDebug("loginGuid:" + loginGuid);
                MILELOR.Utility.Log.WriteDebug("lno:" + noId);
                MILELOR.Utility.Log.WriteDebug("encrypt:" + encrypt);
                //1，调用查询绑定软狗
                string url = String.Format("{0}/Register/RegisterNoDogXML.aspx?Action=QueryNoDog&lno={1}&lnopw={2}&lg={3}&encrypt={4}",
                    BLUitils.getRegURL,
                      noId,
                      noPwd,
                      loginGuid, 
                      encrypt
                      );
                // The QueryNoDog request carries no operator id or IP, only the registration id,
                // password, guid and token.
                ExeResult resultVo = BLUitils.GetHtmlVontentByUrl(url, 10000);
                if (!resultVo.status)
                {
                    errorEr = ErrorCode.SYSTEM_3007;
                    res.sErrCode = ((int)errorEr).ToString();
                    res.errMsg = resultVo.message;
                    return res;
                }

                //解析返回信息（0:XXXXXXX或者1：【许可证已启用数】^【最大在线用户】|11,112,123^date:【到期时间】^校验码）
                string doc = resultVo.message.Trim();
                if (string.IsNullOrWhiteSpace(doc))
                {
                    errorEr = ErrorCode.SYSTEM_3007;
                    res.sErrCode = ((int)errorEr).ToString();
                    res.errMsg = "注册信息 验证失败！";
                    return res;
                }
                if (doc.Length <= 2)
                {
                     MILELOR.Utility.Log.WriteLog(typeof(BizUserInfo), "注册信息 验证失败！！" + doc);
                    res.errMsg = "注册信息 验证失败！！";
                    errorEr = ErrorCode.SYSTEM_3007;
                    res.sErrCode = ((int)errorEr).ToString();
                    return res; 
                }
                //错误信息

                if (doc.Substring(0, 2) == "0:")
                {
                    // The expiry text is matched with Contains here, so a reply with more text
                    // after it still gets the rewritten message.
                    if (doc.Contains("0:【注册信息服务器验证失败】软件已过期"))
                        res.errMsg = "【注册信息服务器验证失败】注册账号【" + noId + "】软件已过期!!";
                    else
                        res.errMsg = doc;
                    errorEr = ErrorCode.SYSTEM_3007;
                    res.sErrCode = ((int)errorEr).ToString();
                    return res;
                }
                //数据不正确
                if (doc.Substring(0, 2) != "1:")
                {
                    res.errMsg = doc;
                    errorEr = ErrorCode.SYSTEM_3007;
                    res.sErrCode = ((int)errorEr).ToString();
                    return res;
                }
                //提取数据
                doc = doc.Substring(2);
                string[] docs = doc.Split('^');
                if (docs == null)
                {
                    MILELOR.Utility.Log.WriteLog(typeof(BizUserInfo), "注册信息 验证失败！！！" + doc);
                    res.errMsg = "注册信息 验证失败！！！";
                    errorEr = ErrorCode.SYSTEM_3007;
                    res.sErrCode = ((int)errorEr).ToString();
                    return res;
                }
                // Here docs[1] itself must equal the request token, with no second hash. A payload
                // without '^' has one element, so docs[1] throws IndexOutOfRangeException and the
                // general catch returns SYSTEM_3007 with the exception text.
                string chkz1 = UtilityHandler.GetEmpty(docs[1], "");
                if (chkz1 != encrypt)
                {
                    res.errMsg = "注册信息验证失败，校验码错误！";
                    errorEr = ErrorCode.SYSTEM_3007;
                    res.sErrCode = ((int)errorEr).ToString();
                    return res;
                }
                res.errMsg = "注册信息验证成功！";
                // The text "无在线用户" anywhere in the payload short-circuits with bResult true and
                // that text as errMsg, before docs[2] is read.
                if (doc.Contains("无在线用户"))
                {
                    res.errMsg = "无在线用户";
                    res.bResult = true;
                    return res;
                }
                // docs[2] must be a JSON array of sys_t_online. Each entry is copied into
                // sys_t_onlineResult, keeping only login_no, loginguid and oper_id, and the list
                // is serialized back into the oResult string. A missing docs[2] or unparsable JSON
                // ends in the general catch.
                string ref1 = docs[2];
                List<sys_t_online> on = JsonHelp.ToObject<List<sys_t_online>>(ref1);
                List<sys_t_onlineResult> on1 = new List<sys_t_onlineResult>();
                foreach (sys_t_online onl in on)
                {
                sys_t_onlineResult onl1 = new Model.sys_t_onlineResult()
                {
                    login_no=onl.login_no,
                    loginguid=onl.loginguid,
                    oper_id=onl.oper_id
                };
                on1.Add(onl1);
                }
                res.oResult = JsonHelp.ToString<List<sys_t_onlineResult>>(on1);
                res.bResult = true;
            }
            catch (SqlException ex)
            {
                Log.WriteLog(typeof(BizUserInfo), ex);
                errorEr = ErrorCode.SYSTEM_3007;
                res.sErrCode = ((int)errorEr).ToString();
                res.errMsg = "请求验证失败，异常信息，" + ex.Message;
                return res;
            }
            catch (WebException ex)
            {
                Log.WriteLog(typeof(BizUserInfo), ex);
                errorEr = ErrorCode.SYSTEM_3007;
                res.sErrCode = ((int)errorEr).ToString();
                res.errMsg = "请求验证失败，网络出现异常，异常信息，" + ex.Message;
                return res;
            }
            catch (Exception ex)
            {
                errorEr = ErrorCode.SYSTEM_3007;
                res.sErrCode = ((int)errorEr).ToString();
                res.errMsg = "注册信息验证过程中发生异常：" + ex.Message;
                Log.WriteLog(typeof(BizUserInfo),ex);
                return res;
            }
            res.bResult = true;
            return res;

        }
        /// <summary>
        /// 绑定软件，添加绑定的加密狗信息,设置有效期，到期自动解绑
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Model.Result ExecAuthorization(QueryAuthorizationParam param)
        {
            // Asks the registration server to bind this guid with Action=ExecNoDog. On success,
            // errMsg carries the server's docs[0] and oResult carries docs[1].
            Model.Result res = new Model.Result();
            res.errMsg = "验证失败！";
            res.bResult = false;
            try
            {
                 
                Model.Server server = BLUitils.GetServerCfg();
                string loginGuid = param.sGuid;
                string noId = EncryptUtil.Decrypt(server.softId);
                string noPwd = EncryptUtil.Decrypt(server.lgPwd);
                if (string.IsNullOrWhiteSpace(BLUitils.getRegURL) || string.IsNullOrWhiteSpace(noId) || string.IsNullOrWhiteSpace(noPwd))
                {
                    errorEr = ErrorCode.SYSTEM_0003;
                    res.sErrCode = ((int)errorEr).ToString();
                    res.errMsg = "注册授权验证信息没有填写，请于服务处填写信息";
                    return res;
                }
                string encrypt = EncryptUtil.Md5String(String.Format("{0}{1}{0}", loginGuid, noId));
                MILELOR.Utility.Log.WriteDebug("loginGuid:" + loginGuid);
                MILELOR.Utility.Log.WriteDebug("lno:" + noId);
                MILELOR.Utility.Log.WriteDebug("encrypt:" + encrypt); 
                string url = String.Format("{0}/Register/RegisterNoDogXML.aspx?Action=ExecNoDog&lno={1}&lnopw={2}&lg={3}&encrypt={4}",
                    BLUitils.getRegURL,
                      noId,
                      noPwd,
                      loginGuid,
                      encrypt
                      );
                ExeResult resultVo = BLUitils.GetHtmlVontentByUrl(url, 10000);
                if (!resultVo.status)
                {
                    errorEr = ErrorCode.SYSTEM_3007;
                    res.sErrCode = ((int)errorEr).ToString();
                    res.errMsg = resultVo.message;
                    return res;
                }

                //解析返回信息（0:XXXXXXX或者1：【许可证已启用数】^【最大在线用户】|11,112,123^date:【到期时间】^校验码）
                string doc = resultVo.message.Trim();
                if (string.IsNullOrWhiteSpace(doc))
                {
                    errorEr = ErrorCode.SYSTEM_3007;
                    res.sErrCode = ((int)errorEr).ToString();
                    res.errMsg = "注册信息 验证失败！";
                    return res;
                }
                if (doc.Length <= 2)
                {
                    errorEr = ErrorCode.SYSTEM_3007;
                    res.sErrCode = ((int)errorEr).ToString();
                     MILELOR.Utility.Log.WriteLog(typeof(BizUserInfo), "注册信息 验证失败！！" + doc);
                    res.errMsg = "注册信息 验证失败！！";
                    return res; 
                }
                //错误信息

                if (doc.Substring(0, 2) == "0:")
                {
                    if (doc.Contains("0:【注册信息服务器验证失败】软件已过期"))
                        res.errMsg = "【注册信息服务器验证失败】注册账号【" + noId + "】软件已过期!!";
                    else
                    {
                        //达到最大可用数目，需要解绑已有的软件信息，然后方可注册
                        if (doc.Contains("【注册信息服务器】对不起，目前已达到最大在线用户数"))
                        {
                            // Reaching the server's maximum online users is reported as bResult
                            // true with oResult 0 and SYSTEM_1000. A caller can tell this case
                            // apart from the SYSTEM_3007 failures, which all come back with
                            // bResult false.
                            res.oResult = 0;
                            res.errMsg = doc;
                            errorEr = ErrorCode.SYSTEM_1000;
                            res.sErrCode = ((int)errorEr).ToString();
                            res.bResult = true;
                            return res;
                        }
                        else
                            res.errMsg = doc;
                    }
                    errorEr = ErrorCode.SYSTEM_3007;
                    res.sErrCode = ((int)errorEr).ToString();
                    return res;
                }
                //数据不正确
                if (doc.Substring(0, 2) != "1:")
                {
                    errorEr = ErrorCode.SYSTEM_3007;
                    res.sErrCode = ((int)errorEr).ToString();
                    res.errMsg = doc;
                    return res;
                }
                //提取数据
                doc = doc.Substring(2);
                string[] docs = doc.Split('^');
                if (docs == null)
                {
                    MILELOR.Utility.Log.WriteLog(typeof(BizUserInfo), "注册信息 验证失败！！！" + doc);
                    res.errMsg = "注册信息 验证失败！！！";
                    errorEr = ErrorCode.SYSTEM_3007;
                    res.sErrCode = ((int)errorEr).ToString();
                    return res;
                }
                // The token is checked at docs[2]. For example, "1:ok^data^T" yields errMsg "ok"
                // and oResult "data" when T equals the request token. A payload with fewer than
                // three fields throws here and is reported as SYSTEM_3007.
                string chkz1 = UtilityHandler.GetEmpty(docs[2], "");
                if (chkz1 != encrypt)
                {
                    res.errMsg = "注册信息验证失败，校验码错误！";
                    errorEr = ErrorCode.SYSTEM_3007;
                    res.sErrCode = ((int)errorEr).ToString();
                    return res;
                }
                res.errMsg = "注册信息验证成功！";
                string datas = docs[1];
                res.oResult = datas;
                res.errMsg = docs[0];
                res.bResult = true;
            }
            catch (SqlException ex)
            {
                Log.WriteLog(typeof(BizUserInfo), ex);
                errorEr = ErrorCode.SYSTEM_3007;
                res.sErrCode = ((int)errorEr).ToString();
                res.errMsg = "请求验证失败，异常信息，" + ex.Message;
                return res;
            }
            catch (WebException ex)
            {
                Log.WriteLog(typeof(BizUserInfo), ex);
                errorEr = ErrorCode.SYSTEM_3007;
                res.sErrCode = ((int)errorEr).ToString();
                res.errMsg = "请求验证失败，网络出现异常，异常信息，" + ex.Message;
                return res;
            }
            catch (Exception ex)
            {
                res.errMsg = "注册信息验证过程中发生异常：" + ex.Message;
                errorEr = ErrorCode.SYSTEM_3007;
                res.sErrCode = ((int)errorEr).ToString();
                Log.WriteLog(typeof(BizUserInfo),ex);
                return res;
            }
            res.bResult = true;
            return res;
        }
       /// <summary>
        /// 功能：绑定软件，删除绑定的加密狗信息
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Model.Result DelAuthorization(DelAuthorizationParam param)
        {
            // Sends Action=DelNoDog with the operator id as oid. On a "1:" reply, errMsg becomes
            // docs[1] and bResult is set true.
            Model.Result res = new Model.Result();
            res.errMsg = "验证失败！";
            res.bResult = false;
            try
            {
                Model.Server server = BLUitils.GetServerCfg();
                string loginGuid = param.sGuid;
                string noId = EncryptUtil.Decrypt(server.softId);
                string noPwd = EncryptUtil.Decrypt(server.lgPwd);
                if (string.IsNullOrWhiteSpace(BLUitils.getRegURL) || string.IsNullOrWhiteSpace(noId) || string.IsNullOrWhiteSpace(noPwd))
                {
                    errorEr = ErrorCode.SYSTEM_0003;
                    res.sErrCode = ((int)errorEr).ToString();
                    res.errMsg = "注册授权验证信息没有填写，请于服务处填写信息";
                    return res;
                }
                string encrypt = EncryptUtil.Md5String(String.Format("{0}{1}{0}", loginGuid, noId));
                MILELOR.Utility.Log.WriteDebug("loginGuid:" + loginGuid);
                MILELOR.Utility.Log.WriteDebug("lno:" + noId);
                MILELOR.Utility.Log.WriteDebug("encrypt:" + encrypt);
                string url = String.Format("{0}/Register/RegisterNoDogXML.aspx?Action=DelNoDog&lno={1}&lnopw={2}&lg={3}&oid={4}&encrypt={5}",
                    BLUitils.getRegURL,
                      noId,
                      noPwd,
                      loginGuid, 
                      param.operId,
                      encrypt
                      );
                ExeResult resultVo = BLUitils.GetHtmlVontentByUrl(url, 10000);
                if (!resultVo.status)
                {
                    errorEr = ErrorCode.SYSTEM_3007;
                    res.sErrCode = ((int)errorEr).ToString();
                    res.errMsg = resultVo.message;
                    return res;
                }

                //解析返回信息（0:XXXXXXX或者1：【许可证已启用数】^【最大在线用户】|11,112,123^date:【到期时间】^校验码）
                string doc = resultVo.message.Trim();
                if (string.IsNullOrWhiteSpace(doc))
                {
                    errorEr = ErrorCode.SYSTEM_3007;
                    res.sErrCode = ((int)errorEr).ToString();
                    res.errMsg = "注册信息 验证失败！";
                    return res;
                }
                if (doc.Length <= 2)
                {
                    errorEr = ErrorCode.SYSTEM_3007;
                    res.sErrCode = ((int)errorEr).ToString();
                     MILELOR.Utility.Log.WriteLog(typeof(BizUserInfo), "注册信息 验证失败！！" + doc);
                    res.errMsg = "注册信息 验证失败！！";
                    return res; 
                }
                //错误信息

                if (doc.Substring(0, 2) == "0:")
                {
                    if (doc.Contains("0:【注册信息服务器验证失败】软件已过期"))
                        res.errMsg = "【注册信息服务器验证失败】注册账号【" + noId + "】软件已过期!!";
                    else
                        res.errMsg = doc;
                    errorEr = ErrorCode.SYSTEM_3007;
                    res.sErrCode = ((int)errorEr).ToString();
                    return res;
                }
                //数据不正确
                if (doc.Substring(0, 2) != "1:")
                {
                    errorEr = ErrorCode.SYSTEM_3007;
                    res.sErrCode = ((int)errorEr).ToString();
                    res.errMsg = doc;
                    return res;
                }
                //提取数据
                doc = doc.Substring(2);
                string[] docs = doc.Split('^');
                if (docs == null)
                {
                    MILELOR.Utility.Log.WriteLog(typeof(BizUserInfo), "注册信息 验证失败！！！" + doc);
                    res.errMsg = "注册信息 验证失败！！！";
                    errorEr = ErrorCode.SYSTEM_3007;
                    res.sErrCode = ((int)errorEr).ToString();
                    return res;
                }
                 // docs[1] becomes the message as is. A payload with no '^' throws here, and the
                 // general catch reports SYSTEM_3007 with the exception text.
                 string chkz1 = docs[1];
                 res.errMsg = chkz1;
                res.bResult = true;
            }
            catch (SqlException ex)
            {
                Log.WriteLog(typeof(BizUserInfo), ex);
                res.errMsg = "请求验证失败，异常信息，" + ex.Message;
                errorEr = ErrorCode.SYSTEM_3007;
                res.sErrCode = ((int)errorEr).ToString();
                return res;
            }
            catch (WebException ex)
            {
                Log.WriteLog(typeof(BizUserInfo), ex);
                res.errMsg = "请求验证失败，网络出现异常，异常信息，" + ex.Message;
                errorEr = ErrorCode.SYSTEM_3007;
                res.sErrCode = ((int)errorEr).ToString();
                return res;
            }
            catch (Exception ex)
            {
                res.errMsg = "注册信息验证过程中发生异常：" + ex.Message;
                errorEr = ErrorCode.SYSTEM_3007;
                res.sErrCode = ((int)errorEr).ToString();
                Log.WriteLog(typeof(BizUserInfo),ex);
                return res;
            }
            res.bResult = true;
            return res;

        }
        #region 功能：验证码校验模式(基础枚举数据获取)

        #region 操作员信息集合获取
        /// <summary>
        /// 获取操作员信息集合
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
       public override Result GetOperInfoList(GetOperInfoParam param)
       {
            // softid must be -2. The result is a JSON list of operator models, and bResult is true
            // even when no row matches; in that case errMsg is "无数据" and oResult is left unset.
            Result res = new Result();
            res.bResult = false;
            if(param==null || param.softid !=-2)
            {
                   res.errMsg="企业ID为空或不合法，请上传企业ID!";
                   return res;
            }
            StringBuilder strSql=new StringBuilder();
            List<SqlParameter> parameters = new List<SqlParameter>();
            // yd_sa_t_operator_i drives the rows. Name and status come from sa_t_operator_i only
            // when that row's type is 3000, and grant fields are matched on the mobile row's
            // oper_type. Joins that find no match give NULLs, which are converted by ToStringEx.
            // The "1=1" lets each optional filter be appended with "and".
            strSql.Append("select a.oper_id,b.oper_name,a.oper_type,b.oper_status,c.only_id,c.grant_string from yd_sa_t_operator_i a left join sa_t_operator_i b on a.oper_id=b.oper_id  and b.oper_type='3000' ");
            strSql.Append(" left join  yd_sa_t_oper_grant c on a.oper_type=c.oper_type");
            strSql.Append(" where 1=1 ");
            if (!string.IsNullOrWhiteSpace(param.oper_id))
            {
                strSql.Append(" and a.oper_id=@oper_id ");
                parameters.Add(VarCharParam("@oper_id", param.oper_id));
            }
            if (!string.IsNullOrWhiteSpace(param.oper_type))
            {
                strSql.Append(" and a.oper_type=@oper_type ");
                parameters.Add(VarCharParam("@oper_type", param.oper_type));
            }
            // The logged text is the SQL only; parameter values do not appear in it.
            MILELOR.Utility.Log.WriteDebug("获取操前台作员信息集合strSql:" + strSql.ToString());
             DataTable dt= DbHelperSQL.QueryTable(strSql.ToString(), parameters.ToArray());
            if(dt!=null && dt.Rows!=null && dt.Rows.Count>0)
            {
                res.oResult = JsonHelp.ToString(DataRowToOperModel(dt)); 
            }
            else
            {
                res.errMsg = "无数据";
            }
            res.bResult = true;
            return res;
       }
        /// <summary>
        /// 数据集转前台操作员信息集合
        /// </summary>
        /// <param name="dts"></param>
        /// <returns></returns>
       public List<yd_sa_t_operator_i> DataRowToOperModel(System.Data.DataTable dts)
       {
          // Expects the columns oper_id, oper_type, oper_name, only_id, grant_string and
          // oper_status. A missing column makes the DataRow indexer throw ArgumentException. Every
          // model is stamped with softid -2.
          List<yd_sa_t_operator_i> list = new List<yd_sa_t_operator_i>();
            yd_sa_t_operator_i operModel = null;
            foreach(DataRow dr in dts.Rows )
            {
              operModel = new yd_sa_t_operator_i();
              operModel.softid=-2;
              operModel.oper_id =UtilityHandler.ToStringEx(dr["oper_id"]);
              operModel.oper_type =UtilityHandler.ToStringEx(dr["oper_type"]);
              operModel.oper_name =UtilityHandler.ToStringEx(dr["oper_name"]);
              operModel.only_id =UtilityHandler.ToStringEx(dr["only_id"]);
              operModel.grant_string =UtilityHandler.ToStringEx(dr["grant_string"]);
              operModel.oper_status =UtilityHandler.ToStringEx(dr["oper_status"]); 
              list.Add(operModel);
            }
          return list;
       }

        #endregion


        #region 前台操作员设置（前台操作员上传）
        /// <summary>
        /// 上传前台操作员
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result InsertOperator(YdOperatorParam param)
        {
            // Builds one insert per operator whose id is not yet in yd_sa_t_operator_i and runs
            // them all as one batch through ExecuteSqlTranByUp. New rows are always given
            // oper_type "0"; the model's own oper_type is not used.
            Result res = new Result();
            res.bResult = false;

            List<CommandInfo> list = new List<CommandInfo>();
            SqlParameter[] spList = null;
            if (param.softid != -2)
            {
                res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return res;
            }
            foreach (yd_sa_t_operator_i operModel in param.operatorList)
            {
                // Existing ids are skipped, including rows DeleteOper reset to "0", so uploading
                // them again changes nothing. The check reads the table, not the pending batch, so
                // an id repeated within one upload is queued for insert twice.
                if (UtilityHandler.ToIntEx(GetSingleValue("select count(*) from yd_sa_t_operator_i where oper_id=@oper_id ", VarCharParam("@oper_id", operModel.oper_id))) > 0)
                     continue;
                
                StringBuilder strSql = new StringBuilder();
                strSql.Append("INSERT INTO yd_sa_t_operator_i ( oper_id,oper_type");
                strSql.Append(")VALUES(@oper_id,@oper_type)");
                spList = new System.Data.SqlClient.SqlParameter[]{
					new SqlParameter("@oper_id",System.Data.SqlDbType.VarChar,4),
					new SqlParameter("@oper_type",System.Data.SqlDbType.VarChar,4)
                       };
                spList[0].Value = operModel.oper_id;
                spList[1].Value = "0"; 
                list.Add(new CommandInfo(strSql.ToString(), spList));
                MILELOR.Utility.Log.WriteDebug(typeof(BizUserInfo), "新增操作员的默认权限组别类型 SQL语句：" + strSql.ToString());
            }
            // When every uploaded operator already existed, the list is empty and the method
            // returns bResult true with SYSTEM_5001 and no message.
            if (list != null && list.Count > 0)
            {
                // Success requires ExecuteSqlTranByUp's return value, converted by ToIntEx, to be
                // greater than zero.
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
            else { res.bResult = true; errorEr = ErrorCode.SYSTEM_5001; res.sErrCode = UtilityHandler.ToStringEx((int)errorEr); }
            return res;
        }

        /// <summary>
        /// 删除前台操作员
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result DeleteOper(GetOperInfoParam param)
        {
          // Does not remove the row; it sets oper_type back to '0'. An id not present in
          // yd_sa_t_operator_i returns bResult true with no message, so deleting the same id twice
          // succeeds both times.
          Result res = new Result();
          res.bResult = false;
            if (param == null || param.softid != -2)
            {
                res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return res;
            }
            if(UtilityHandler.ToIntEx(GetSingleValue("select count(*) from yd_sa_t_operator_i where oper_id=@oper_id ", VarCharParam("@oper_id", param.oper_id))) > 0)
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update yd_sa_t_operator_i set ");
                strSql.Append(" oper_type='0' "); 
                strSql.Append(" where oper_id=@oper_id ");
                 
                MILELOR.Utility.Log.WriteDebug(typeof(BizUserInfo), "修改操作员的权限组别类型 SQL语句：" + strSql.ToString());
                bool bl = (DbHelperSQL.ExecuteSql(strSql.ToString(), VarCharParam("@oper_id", param.oper_id)) > 0) ? true : false;
                if (bl) { res.errMsg = "删除成功"; }
                else { res.errMsg = "删除失败"; }
                res.bResult = bl; 
            }
            else
            {
              res.bResult = true;
            }
            return res;
        }
        #endregion

        #region 机构列表获取
        /// <summary>
        /// 获取机构列表
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result SelectBranchList(RParam param)
        {
          // Returns only branches with display_flag '1' and a two-character branch_no. No rows
          // gives bResult true, an unset oResult and sErrCode SYSTEM_5001. A null param or a
          // softid other than -2 returns res without setting bResult.
          Result res = new Result(); 
            if(param==null || param.softid !=-2)
            {
              res.errMsg="企业ID为空或不合法，请上传企业ID!";
              return res;
            }
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select branch_name,branch_no from bi_t_branch_info  where  ");
            strSql.Append(" display_flag='1' and len(branch_no)=2  ");
            DataTable dt=DbHelperSQL.QueryTable(strSql.ToString());


            List<Model.sys_t_branch_info> list= JsonHelp.DataTableChangeList<Model.sys_t_branch_info>(dt);
            if(list!=null && list.Count>0)
                res.oResult = JsonHelp.ToString<List<Model.sys_t_branch_info>>(list);
            else
            {
              errorEr = ErrorCode.SYSTEM_5001;
                res.sErrCode = UtilityHandler.ToStringEx((int)errorEr);
            }
            res.bResult = true;
            return res;
        }


        #endregion

        #region 加密狗获取
        /// <summary>
        /// Passes GetDongleInfo's result through unchanged, and lets its exceptions through as
        /// well.
        /// </summary>
        public override MILELOR.Mobile.Model.Result GetDongle()
        {
            Model.Result res = this.GetDongleInfo();
            return res;
        }
        #endregion

        #region 许可证信息处理

        /// <summary>
        /// 实时处理加密或解密
        /// </summary>
        /// <param name="id">内容</param>
        /// <param name="type">加密还是解密</param>
        /// <returns></returns>
        public override Model.Result CardAddlenReal(string id, string type)
        {
            // Evaluates the scalar SQL function fn_card_addlen_real with id and type as varchar
            // parameters. A SQL NULL comes back from GetSingleValue as null before ToStringEx.
            // Exceptions are not caught here, and the log line holds only the SQL text.
            Model.Result re = new Model.Result();
            string sql = "select [dbo].fn_card_addlen_real(@id,@type)";
            Log.WriteLog(typeof(BizUserInfo), "获取加密解密key：" + sql);
            re.oResult = UtilityHandler.ToStringEx(GetSingleValue(sql, VarCharParam("@id", id), VarCharParam("@type", type)));
            re.bResult = true;
            return re;
        }

        /// <summary>
        /// 验证许可证信息
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public override Result ExecLicenseInfo(ExecLicenseParam param)
        {
            // res starts with sErrCode 2006, but after the softid check it is replaced entirely,
            // first by GetDongleInfo's result and then by GetDosInfo's. softid is nullable and
            // must equal -8; a null softid already fails the != -8 comparison.
            Result res = new Result();
            res.bResult = false;
            res.errMsg = "验证许可证信息失败";
            res.sErrCode = UtilityHandler.ToStringEx(2006);
            //检验企业ID中间是否有ID
            if (param.softid != -8 || !param.softid.HasValue)
            {
                res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                return res;
            }

            #region 数值验证

            //1，验证许可证
            try
            {
                // The dongle string from GetDongleInfo and param.comp_name are handed to
                // BLLicenseInfo.GetDosInfo, whose Result is returned as is.
                res = this.GetDongleInfo();
                if (res.bResult)
                {
                    res = new BLLicenseInfo().GetDosInfo(UtilityHandler.ToStringEx(res.oResult)
                        , param.comp_name);
                }
                else
                {
                    Log.WriteLog(typeof(BizUserInfo), "验证许可证文件信息提示：" + res.errMsg);
                    return res;
                }

            }
            catch (Exception ex)
            {
                // The exception path logs the request and the current res as JSON, then returns
                // bResult false, sErrCode 4004 and ex.Message.
                Log.WriteLog(this.GetType(), "验证许可证文件信息 异常 ,传输： " + JsonHelp.ToString(param) + " , 返回：" + JsonHelp.ToString(res));
                res.bResult = false;
                res.sErrCode = UtilityHandler.ToStringEx(4004);
                res.errMsg = ex.Message;
                return res;
            } 
            #endregion
            return res;


        }
        #endregion
        #region 前台操作员登录日志

        public override Result ExecOperatorLog(QianTaiLoginParam param)
        {
            // After the softid -2 check, res is replaced by DataOperationBL.ExecOperatorLog's
            // result. Only the SqlException path explicitly sets bResult to false.
            Result res = new Result();
            try
            {
                if (param == null || param.iSoftid != -2)
                {
                    res.errMsg = "企业ID为空或不合法，请上传企业ID!";
                    return res;
                }
                res = new DataOperationBL().ExecOperatorLog(param.app_ver_type, param.comp_code, param.jh);
            }
            catch (SqlException ex)
            {
                res.bResult = false;
                Log.WriteLog(typeof(BLUserInfo), ex);
                res.errMsg = "数据库信息验证错误，请检查数据库IP，端口，用户、密码是否设置正确,服务端是否升级";
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BLUserInfo), ex);
                res.errMsg = "数据错误";
            }
            return res;
        }
        #endregion
        #endregion

        #region 参数化查询
        /// <summary>
        /// 执行参数化查询，返回第一行第一列
        /// </summary>
        private static object GetSingleValue(string sql, params SqlParameter[] parameters)
        {
            // Runs the query through QueryTable and returns the first column of the first row. It
            // returns null for a null table, no rows, no columns or DBNull, so callers' converters
            // see null for both "no row" and SQL NULL. COUNT(*) without GROUP BY always yields one
            // row, so the count queries never hit the null path.
            DataTable dt = DbHelperSQL.QueryTable(sql, parameters);
            if (dt == null || dt.Rows == null || dt.Rows.Count <= 0 || dt.Columns.Count <= 0)
                return null;
            object value = dt.Rows[0][0];
            return value == DBNull.Value ? null : value;
        }

        /// <summary>
        /// 创建字符串参数
        /// </summary>
        private static SqlParameter VarCharParam(string name, string value)
        {
            // No Size is given, so SqlClient takes the length from the value. A null value is sent
            // as an empty string, so a missing id matches rows whose key is '' instead of failing
            // for an unsupplied parameter.
            SqlParameter parameter = new SqlParameter(name, SqlDbType.VarChar);
            parameter.Value = value ?? string.Empty;
            return parameter;
        }
        #endregion
    }
}


#pragma warning restore 1591
