/*
 * Decides at runtime whether the app runs in cloud mode and stores the answer in the shared
 * SysParam.IsCloudModel flag, which other code reads to choose between AliSrvProxy and PosProxy.
 * CheckCould finds the operator's branch number, trying the local service first and AliSrvProxy
 * second, and hands a four-character code to SetIsCould. SetIsCould probes the local service, then
 * AliSrvProxy, queries the branch and sets the flag from the first record's isCloud value. Errors
 * are logged and swallowed, so a failed check leaves the flag as it was before, or as the probe
 * step last set it.
 */
using MILELOR.Food.Model;
using MILELOR.SrvProxy;
using MILELOR.Utility;
using System;
using System.Linq;

namespace MILELOR.Food.DesignatedDishes.BLL
{
    /// <summary>
    /// Holds static helpers only; the class keeps no state of its own and writes its result into
    /// SysParam.IsCloudModel.
    /// </summary>
    public class BizVerifyUntity
    {
        /// <summary>
        /// 验证是否云端
        /// </summary>
        /// <param name="userid">登录用户</param>
        public static void CheckCould(int softid, string userid)
        {
            sys_operParam userSearchParam = new sys_operParam();
            userSearchParam.softid = softid;
            userSearchParam.oper_id = userid;
            userSearchParam.bizType = BizType.DX001;
            try
            {
                sys_operParam oper = null;
                // The local lookup has its own try, so a local failure, whether it throws or
                // returns null, still falls through to the AliSrvProxy attempt below.
                try
                {
                    Log.WriteDebug(string.Format("根据softid:{0}和userId:{1}从本地服务中获取用户表", softid, userid));
                    oper = PosProxy.WebRequestObj<sys_operParam>(pubQueryModel._100125, userSearchParam);
                }
                catch (Exception se)
                {
                    Log.WriteLog(typeof(BizVerifyUntity), se);
                }
                if (oper == null)
                {
                    try
                    {
                        Log.WriteDebug("本地服务中获取不到用户表，从阿里服务中获取");
                        oper = AliSrvProxy.WebRequestObj<sys_operParam>(pubQueryModel._100125, userSearchParam);
                    }
                    catch (Exception se)
                    {
                        Log.WriteLog(typeof(BizVerifyUntity), se);
                    }
                }
                // A missing operator or branch number becomes an empty string, which fails the
                // length check and skips verification.
                string branchNo = oper?.branch_no;
                branchNo = string.IsNullOrEmpty(branchNo) ? "" : branchNo.Trim();
                Log.WriteDebug("从用户表中获取机构编码:" + branchNo);
                // Only a code of exactly four characters after trimming is verified; for example "
                // 0012 " becomes "0012" and passes, while "12" is only logged.
                if (branchNo.Length == 4)
                {
                    Log.WriteDebug(string.Format("根据softid:{0}和branchno:{1}验证是否云端", softid, branchNo));
                    SetIsCould(softid, branchNo);
                }
                else
                {
                    Log.WriteDebug("机构编码:" + branchNo + "不是四位数，无法验证");
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizVerifyUntity), ex);
            }
        }

        /// <summary>
        /// If the local service is reachable and its query succeeds, the local record decides. If
        /// the local service is reachable but its query fails, the query is retried on AliSrvProxy
        /// when that is reachable. If the local service is unreachable, the query goes straight to
        /// AliSrvProxy when that is reachable. If both are unreachable, nothing changes. Wherever
        /// at least one record comes back, a trimmed isCloud equal to "01" sets cloud mode, and any
        /// other value, including null, sets local mode.
        /// </summary>
        public static void SetIsCould(int softid, string branchNo)
        {
            try
            {
                bi_branchParam branch = new bi_branchParam();
                branch.bizType = BizType.COMM;
                branch.softid = softid;
                branch.branch_no = branchNo;

                // These query fields match those GetBranchInfo sends, so both read branch data the
                // same way.
                branch.iPageSize = -1;
                branch.branchType = BranchType.CY;
                Log.WriteDebug("本地服务是否通畅");
                if (Common.TestMysqlNet())
                {
                    // The flag is cleared as soon as the local service answers, so if the later
                    // query returns no rows or fails on both services, the app stays in local
                    // mode.
                    SysParam.IsCloudModel = false;

                    Log.WriteDebug(string.Format("本地服务通畅，根据softid:{0},branchno:{1}从本地服务中获取机构信息", softid, branchNo));
                    var result = PosProxy.WebRequestQuery<bi_branchParam>(pubQueryModel._100106, branch);
                    if (result.bResult)
                    {
                        if (result.LstResult?.Count > 0)
                        {
                            Log.WriteDebug("本地服务中获取到机构信息");
                            // Only the first returned record is consulted; any further rows are
                            // ignored.
                            string iscloud = result.LstResult?.FirstOrDefault()?.isCloud;
                            iscloud = string.IsNullOrEmpty(iscloud) ? "" : iscloud.Trim();
                            Log.WriteDebug("本地服务获取到机构信息 iscould:" + iscloud);
                            if (iscloud == "01")
                            {
                                Log.WriteDebug("机构信息 iscould为01,判断为云端");
                                SysParam.IsCloudModel = true;
                            }
                            else
                            {
                                Log.WriteDebug("机构信息 iscould不为01,判断为本地");
                                SysParam.IsCloudModel = false;
                            }
                        }
                        else
                        {
                            Log.WriteDebug("本地服务中没有获取到机构信息");
                        }
                    }
                    else
                    {
                        // When the local query fails and AliSrvProxy is unreachable, nothing is
                        // logged and the flag stays false from the earlier reset.
                        if (Common.TestAliNet())
                        {
                            Log.WriteDebug(string.Format("本地服务获取机构失败且阿里服务通畅，根据softid:{0},branchNo:{1}从阿里服务中获取机构信息", softid, branchNo));
                            result = AliSrvProxy.WebRequestQuery<bi_branchParam>(pubQueryModel._100106, branch);
                            if (result.bResult)
                            {
                                if (result.LstResult?.Count > 0)
                                {
                                    Log.WriteDebug("阿里服务中获取到机构信息");
                                    string iscloud = result.LstResult?.FirstOrDefault()?.isCloud;
                                    iscloud = string.IsNullOrEmpty(iscloud) ? "" : iscloud.Trim();
                                    Log.WriteDebug("阿里服务获取到机构信息 iscould:" + iscloud);
                                    if (iscloud == "01")
                                    {
                                        Log.WriteDebug("机构信息 iscould为01,判断为云端");
                                        SysParam.IsCloudModel = true;
                                    }
                                    else
                                    {
                                        Log.WriteDebug("机构信息 iscould不为01,判断为本地");
                                        SysParam.IsCloudModel = false;
                                    }

                                }
                                else
                                {
                                    Log.WriteDebug("阿里服务中没有获取到机构信息");
                                }
                            }
                            else
                            {
                                Log.WriteDebug("阿里服务中机构信息失败");
                            }
                        }
                    }
                }
                else
                {
                    // Reached only when the local probe failed; the flag keeps whatever value it
                    // had before this call unless AliSrvProxy returns a record.
                    if (Common.TestAliNet())
                    {
                        Log.WriteDebug(string.Format("阿里服务通畅，根据softid:{0},branchNo:{1}从阿里服务中获取机构信息", softid, branchNo));
                        PageQueryResult<bi_branchParam> result2 = AliSrvProxy.WebRequestQuery<bi_branchParam>(pubQueryModel._100106, branch);
                        if (result2.bResult)
                        {
                            if (result2.LstResult?.Count > 0)
                            {
                                Log.WriteDebug("阿里服务中获取到机构信息");
                                string iscloud = result2.LstResult?.FirstOrDefault()?.isCloud;
                                iscloud = string.IsNullOrEmpty(iscloud) ? "" : iscloud.Trim();
                                Log.WriteDebug("阿里服务获取到机构信息 iscould:" + iscloud);
                                if (iscloud == "01")
                                {
                                    Log.WriteDebug("机构信息 iscould为01,判断为云端");
                                    SysParam.IsCloudModel = true;
                                }
                                else
                                {
                                    Log.WriteDebug("机构信息 iscould不为01,判断为本地");
                                    SysParam.IsCloudModel = false;
                                }

                            }
                            else
                            {
                                Log.WriteDebug("阿里服务中没有获取到机构信息");
                            }
                        }
                        else
                        {
                            Log.WriteDebug("阿里服务中机构信息失败");
                        }
                    }
                    else
                    {
                        // With both probes failing the existing mode is kept, so an earlier
                        // decision survives the outage.
                        Log.WriteDebug("本地服务和阿里服务都不通，无法验证");
                    }
                }

            }
            catch (Exception ex)
            {
                // An exception from any probe or query ends the check here, and the flag keeps the
                // last value assigned before the throw.
                Log.WriteLog(typeof(BizVerifyUntity), ex);
            }

        }

    }
}
