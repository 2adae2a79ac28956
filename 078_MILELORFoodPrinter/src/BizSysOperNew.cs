/*
 * Authenticates an operator by querying operator records through AliSrvProxy, whatever
 * SysParam.IsCloudModel says. Login passes the password through HashEncode.DePwd, writes it back
 * onto the caller's object and then calls LoginSvr. LoginSvr takes the first returned record,
 * copies its operator and branch details into the result and accepts the login only if the
 * supplied password equals that record's oper_pw.
 */
using System;
using System.Collections.Generic;
using MILELOR.Utility;
using MILELOR.SrvProxy;
using MILELOR.Food.Model;
namespace MILELOR.Food.Printer
{
    public class BizSysOperNew
    {
        //登录
        public LoginUserResult Login(LoginUserParam userInfo)
        {
            LoginUserResult result = new LoginUserResult();
            // Overwrites sUserPwd on the caller's object, so the converted value is what LoginSvr
            // sends and compares.
            userInfo.sUserPwd = MILELOR.Utility.HashEncode.DePwd(userInfo.sUserPwd);
            return LoginSvr(userInfo);
        }
        //登录
        public LoginUserResult LoginSvr(LoginUserParam userInfo,string verifyUser="")
        {
            // Starts as a failure with a generic message. This state is what is returned if an
            // exception is caught before any field is filled.
            LoginUserResult result = new LoginUserResult();
            result.bResult = false;
            result.errMsg = "登录失败";
            sys_operParam operParam = new sys_operParam();
            try
            {
                operParam.bizType = BizType.query;
                operParam.branch_no = userInfo.sBranch_no;
                operParam.softid = Utils.ToIntEx(userInfo.iSoftid);
                operParam.oper_id = userInfo.sUserId;
                operParam.oper_pw = userInfo.sUserPwd;
                // A page size of -1 is sent so the server returns all matches rather than a page.
                operParam.iPageSize = -1;
                PageQueryResult<sys_operParam> listDistOper = AliSrvProxy.WebRequestQuery<sys_operParam>(pubQueryModel.LOGIN_QUERY, operParam);
                if (listDistOper !=null && listDistOper.bResult)
                {
                    List<sys_operParam> lstOper = listDistOper.LstResult;
                    if (lstOper != null && lstOper.Count > 0)
                    {
                        // The loop breaks after its first pass, so only the first record is copied
                        // even if several match.
                        foreach (sys_operParam singelOperParam in lstOper)
                        {
                            result.bResult = true;
                            result.softid = singelOperParam.softid;
                            result.operid = singelOperParam.oper_id;
                            result.sBranch_no = singelOperParam.branch_no;
                            result.sGrant = singelOperParam.sGrant;
                            result.sGrantValue = singelOperParam.sGrantValue;
                            result.branch_addr = singelOperParam.branch_addr;
                            result.branch_name = singelOperParam.branch_name;
                            result.oper_pw = singelOperParam.oper_pw;
                            result.branch_tel = singelOperParam.branch_tel;
                            result.oper_name = singelOperParam.oper_name;
                            result.menu_no = singelOperParam.menu_no;
                            result.MenuType = singelOperParam.menu_type;
                            break;
                        }

                        // Compares the password sent with the oper_pw the server returned. On a
                        // mismatch the copied details stay in the result, but bResult is reset to
                        // false.
                        if (userInfo.sUserPwd != result.oper_pw)
                        {
                            result.errMsg = "密码错误";
                            result.bResult = false;
                            Log.WriteDebug(typeof(BizSysOperNew), result.errMsg);
                            return result;
                        }
                    }
                    else
                    {
                        result.errMsg = "无数据记录";
                        result.bResult = false;
                        // Both an empty record list and a failed or null reply report error code
                        // 2003.
                        result.sErrCode = Utils.ToStringEx(2003);
                        Log.WriteDebug(typeof(BizSysOperNew), lstOper);
                        return result;
                    }
                }
                else
                {
                    result.errMsg = listDistOper != null ? listDistOper.errMsg : result.errMsg;
                    result.bResult = false;
                    result.sErrCode = Utils.ToStringEx(2003);
                    Log.WriteDebug(typeof(BizSysOperNew), listDistOper);
                    return result;
                }


            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(BizSysOperNew), e);
            }
            return result;
        }



    }
}
