/*
 * Authenticates an operator against the cloud service and claims the operator's branch for this
 * sync tool. Login decrypts the supplied password and passes it to LoginSvr. LoginSvr reads the
 * cloud operator record and checks the branch and the password. It then compares the cloud use
 * flag and guid with the local branch row from DalSystem. A branch already flagged in the cloud is
 * accepted only when the local row carries the same flag and guid; an unflagged branch gets a
 * fresh guid, written to the cloud first and then locally. IsValidJg forwards a validity check for
 * a branch and item id to the cloud.
 */
using System;
using System.Collections.Generic;
using MILELOR.Food.Model;
using MILELOR.Utility;
using MILELOR.SrvProxy;
using MILELOR.Food.Transfer.DAL;
using MILELOR.Food.Transfer.Instal;
using System.Windows.Forms;
using System.ServiceProcess;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Runtime.Serialization.Formatters.Binary;

namespace MILELOR.Food.Transfer.BLL
{
    public class BizSysOper
    {

        private string branchNo = string.Empty;
        /// <summary>
        /// Local data access reused by LoginSvr to read the branch row and update its use flag.
        /// </summary>
        DalSystem dalSys = new DalSystem();

        public LoginUserResult Login(LoginUserParam userInfo)
        {
            LoginUserResult result = new LoginUserResult();

            // Replaces the caller's password field in place with the decrypted value, so the
            // caller's object no longer holds the encrypted form and LoginSvr compares decrypted
            // text.
            userInfo.sUserPwd = HashEncode.DePwd(userInfo.sUserPwd); //解密登录密码
            result = LoginSvr(userInfo);  //服务器登录验证

            return result;
        }
        public LoginUserResult LoginSvr(LoginUserParam userinfo)
        {
            LoginUserResult result = new LoginUserResult();
            // Starts as a failure with a generic message, so a failed query or an exception before
            // any record is copied returns a failed login.
            result.bResult = false;
            result.errMsg = "登录失败";

            sys_operParam sysOper = new sys_operParam();
            try
            {
                sysOper.bizType = BizType.LoginSvr;
                sysOper.branch_no = userinfo.sBranch_no;
                sysOper.softid = Utils.ToIntEx(userinfo.iSoftid); ;
                sysOper.oper_id = userinfo.sUserId;
                sysOper.oper_pw = userinfo.sUserPwd;
                sysOper.iPageSize = -1;
                // One request to the operator query endpoint; matching operator rows come back in
                // LstResult.
                PageQueryResult<sys_operParam> pr = AliSrvProxy.WebRequestQuery<sys_operParam>(pubQueryModel.SysOper, sysOper);
                if (pr != null && pr.bResult)
                {
                    List<sys_operParam> lstOper = pr.LstResult;
                    if (lstOper != null && lstOper.Count > 0)
                    {
                        // Only the first returned row is copied; the loop exits after one pass.
                        foreach (sys_operParam oper in lstOper)
                        {
                            result.bResult = true;
                            result.softid = oper.softid;
                            result.operid = oper.oper_id;
                            result.sBranch_no = oper.branch_no;
                            result.oper_pw = oper.oper_pw;
                            result.use_flag = oper.use_flag;
                            result.use_guid = oper.use_guid;
                            result.branch_name = oper.branch_name;
                            break;
                        }

                        // Rejects an operator whose record belongs to another branch, e.g.
                        // requested branch 0001 but record branch 0002.
                        if (sysOper.branch_no != result.sBranch_no)
                        {
                            result.errMsg = "操作员不属于机构" + sysOper.branch_no;
                            result.bResult = false;
                            Log.WriteLog(typeof(BizSysOper), result.errMsg);
                            return result;
                        }

                        // Plain string comparison of the password decrypted in Login with the
                        // value from the cloud record.
                        if (sysOper.oper_pw != result.oper_pw)
                        {
                            result.errMsg = "密码错误";
                            result.bResult = false;
                            Log.WriteLog(typeof(BizSysOper), result.errMsg);
                            return result;
                        }

                        string strUseFlag = Utils.ToStringEx(result.use_flag);
                        string strUseGuid = Utils.ToStringEx(result.use_guid);
                        // Local branch row for this software id and branch. It is null when the
                        // branch is not stored locally, which the in-use checks below treat as a
                        // lock held elsewhere.
                        bi_branchParam sbBranch = dalSys.GetBranch(sysOper.softid, sysOper.branch_no);
                        // The cloud says the branch is in use, so login continues only if the
                        // local row also has use_flag "1" and the same guid. Every other
                        // combination returns the same locked-branch message.
                        if (strUseFlag == "1")//已使用
                        {
                            if (sbBranch == null)
                            {
                                result.errMsg = "机构" + sysOper.branch_no + "已被同步工具使用\r\n请在后台解锁机构";
                                result.bResult = false;
                                Log.WriteLog(typeof(BizSysOper), result.errMsg);
                                return result;
                            }

                            if (Utils.ToStringEx(sbBranch.use_flag) == "1")
                            {
                                if (Utils.ToStringEx(sbBranch.use_guid) != strUseGuid)
                                {
                                    result.errMsg = "机构" + sysOper.branch_no + "已被同步工具使用\r\n请在后台解锁机构";
                                    result.bResult = false;
                                    Log.WriteLog(typeof(BizSysOper), result.errMsg);
                                    return result;
                                }
                            }
                            else
                            {
                                result.errMsg = "机构" + sysOper.branch_no + "已被同步工具使用\r\n请在后台解锁机构";
                                result.bResult = false;
                                Log.WriteLog(typeof(BizSysOper), result.errMsg);
                                return result;
                            }
                        }
                        else
                        {
                            // The branch is free, so it is claimed by sending use_flag "1" with a
                            // new guid to the cloud first; a cloud failure returns before the
                            // local row is touched.
                            sys_operParam sysUp = new sys_operParam();
                            sysUp.bizType = BizType.UpdateUs;
                            sysUp.branch_no = sysOper.branch_no;
                            sysUp.softid = sysOper.softid;
                            sysUp.use_flag = "1";
                            sysUp.use_guid = Utils.ToStringEx(Guid.NewGuid());
                            PageQueryResult<sys_operParam> usePQ = AliSrvProxy.WebRequestQuery<sys_operParam>(pubQueryModel.SysOper, sysUp);
                            if (usePQ == null || !usePQ.bResult)
                            {
                                result.errMsg = "云端机构使用标记更新失败";
                                result.bResult = false;
                                Log.WriteLog(typeof(BizSysOper), result.errMsg);
                                return result;
                            }

                            // Only an existing local row is updated; no local row is created here.
                            if (sbBranch != null)
                            {
                                bool isSuc = dalSys.Update(sysUp);
                                if (!isSuc)
                                {
                                    result.errMsg = "本地机构使用标记更新失败";
                                    result.bResult = false;
                                    Log.WriteLog(typeof(BizSysOper), result.errMsg);
                                    return result;
                                }
                            }
                        }

                    }
                    else
                    {
                        // The query succeeded but returned no operator; error code 2003 is set,
                        // the same code as the query failure below.
                        result.errMsg = "无数据记录";
                        result.bResult = false;
                        result.sErrCode = Utils.ToStringEx(2003);
                        Log.WriteLog(typeof(BizSysOper), result.errMsg);
                        return result;
                    }
                }
                else
                {
                    // Uses the service's own error text when a reply arrived, otherwise keeps the
                    // generic message.
                    result.errMsg = pr != null ? pr.errMsg : result.errMsg;
                    result.bResult = false;
                    result.sErrCode = Utils.ToStringEx(2003);
                    Log.WriteLog(typeof(BizSysOper), result.errMsg);
                    return result;
                }




            }
            catch (Exception ex)
            {
                // The exception is only logged; the result keeps whatever fields were set before
                // the throw.
                Log.WriteLog(typeof(BizSysOper), ex);
            }

            return result;
        }

        /// <summary>
        /// Sends the software id, branch and item id with the IsValidJg business type and returns
        /// the service's BizResult unchanged. If an exception is thrown, the default BizResult
        /// created above is returned.
        /// </summary>
        public BizResult IsValidJg(int softId, string branchNo, string chItemId)
        {
            BizResult result = new BizResult();
            sys_jhParam sysOper = new sys_jhParam();
            try
            {
                sysOper.softid = softId;
                sysOper.branch_no = branchNo;
                sysOper.chItemId = chItemId;
                sysOper.bizType = BizType.IsValidJg;
                result = AliSrvProxy.WebRequest(pubQueryModel.SysJh, sysOper);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizSysOper), ex);
            }

            return result;
        }
    }
}
