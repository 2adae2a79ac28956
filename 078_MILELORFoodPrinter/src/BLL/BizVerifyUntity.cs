/*
 * Decides whether the program runs in cloud or local mode and stores the answer in
 * SysParam.IsCloudModel. CheckCould first looks up the operator record to learn the branch number.
 * It asks the local PosProxy service when isMysql is set, and the AliSrvProxy service when that
 * gives nothing. A four-character branch number is then handed to SetIsCould. SetIsCould probes
 * connectivity through Common.TestMysqlNet and Common.TestAliNet, queries the branch record, and
 * sets the mode from its isCloud flag. Both methods return true only when a branch record was
 * found. When they return false, IsCloudModel keeps whatever value it had before.
 */
using System;
using System.Linq;
using MILELOR.Food.Model;
using System.Data;
using MILELOR.SrvProxy;
using MILELOR.Utility;
using System.Net.Sockets;
using MILELOR.Food.Printer.BLL;

namespace MILELOR.Food.Printer.BLL
{
    public class BizVerifyUntity
    {
        /// <summary>
        /// 判断云端还是本地     
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="userid"></param>
        /// <param name="isMysql"></param>
        /// <returns></returns>
        public static bool CheckCould(int softid, string userid,bool isMysql=false)
        {
            // Stays false unless SetIsCould runs and reports that it found a branch record.
            bool bResult = false;
            // 根据softid userid 从数据库
            sys_operParam objParam = new sys_operParam();
            objParam.softid = softid;
            objParam.oper_id = userid;
            objParam.bizType = BizType.SysParam;
            try
            {
                // A null here is the signal to fall back to the AliSrvProxy lookup below.
                sys_operParam objsys = null;
                Log.WriteDebug("是否从本地服务中验证");
                // When isMysql is false, the local service is never asked and the lookup goes
                // straight to AliSrvProxy.
                if (isMysql)
                {
                    Log.WriteDebug(string.Format("根据softid:{0},userid:{1}从本地服务中获取用户表", softid, userid));
                    // This inner try keeps a local failure from skipping the AliSrvProxy fallback;
                    // objsys stays null and the next block runs.
                    try
                    {
                        objsys = PosProxy.WebRequestObj<sys_operParam>(pubQueryModel.qm100125, objParam);
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(typeof(BizVerifyUntity), ex);
                    }
                }
                // Reached both when isMysql was false and when the local lookup threw or returned
                // null.
                if (objsys == null)
                {
                    try
                    {
                        Log.WriteDebug("本地服务中获取用户表为空。从阿里服务中获取");
                        objsys = AliSrvProxy.WebRequestObj<sys_operParam>(pubQueryModel.qm100125, objParam);
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(typeof(BizVerifyUntity), ex);
                    }
                }
                // If both lookups failed, objsys is null and so is branchno. It is turned into ""
                // so the Length test below cannot throw. Surrounding spaces are trimmed, so " 0001
                // " becomes "0001" and passes.
                string branchno = objsys?.branch_no;
                branchno = string.IsNullOrEmpty(branchno) ? "" : branchno.Trim();
                Log.WriteDebug("从用户表中获取机构编号:" + branchno);
                // Only a branch number of exactly four characters is checked further. "001" or ""
                // is logged as invalid, and false is returned without touching IsCloudModel.
                if (branchno.Length == 4)
                {
                    Log.WriteDebug(string.Format("根据softid:{0},branchno:{1}验证是否云端", softid, branchno));
                    bResult = SetIsCould(softid, branchno);
                }
                else
                {
                    Log.WriteDebug("从用户表中获取机构编号:" + branchno + "不是四位数，无效");
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizVerifyUntity), ex);
            }
            return bResult;
        }

        /// <summary>
        /// 判断云端还是本地
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        public static bool SetIsCould(int softid, string branchNo)
        {
            // True means a branch record was found and IsCloudModel was set; false means the mode
            // stays as it was.
            bool bResult = false;
            try
            {
                bi_branchParam objParam = new bi_branchParam();
                objParam.bizType = BizType.Bi_branch;
                objParam.softid = softid;
                objParam.branch_no = branchNo;
                objParam.iPageSize = -1;
                objParam.branchType = BranchType.BranchSelf;

                Log.WriteDebug("判断本地服务是否通畅");
                // The local service is tried first. The AliSrvProxy service is used only when the
                // local probe fails or the local query reports failure.
                if (Common.TestMysqlNet())
                {
                    Log.WriteDebug(string.Format("本地服务通畅，根据softid:{0},branchNo:{1}从本地服务中获取机构信息", softid, branchNo));
                    var objqueryresult = PosProxy.WebRequestQuery<bi_branchParam>(pubQueryModel.qm100106, objParam);
                    // Only a failed local query (bResult false) leads to the AliSrvProxy fallback.
                    // A successful local query that returns no rows just logs and returns false.
                    if (objqueryresult.bResult)
                    {
                        // With a null list the comparison is false, so null and empty lists are
                        // handled alike.
                        if (objqueryresult.LstResult?.Count > 0)
                        {
                            bResult = true;
                            Log.WriteDebug("本地服务获取到机构信息");
                            // Only this local path picks the first record whose trimmed branch_no
                            // has four characters. If none matches, iscould becomes "" and the
                            // branch is treated as local.
                            string iscould = objqueryresult.LstResult.Where(p => p.branch_no.Trim().Length == 4).FirstOrDefault()?.isCloud;
                            iscould = string.IsNullOrEmpty(iscould) ? "" : iscould.Trim();
                            Log.WriteDebug("本地服务获取到机构信息 iscould:" + iscould);
                            // Only an exact "01" after trimming selects cloud mode. For example, "
                            // 01 " gives cloud, while "1", "02" or a missing value give local.
                            if (iscould == "01")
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
                            Log.WriteDebug("本地服务没有找到机构信息");
                        }
                    }
                    else
                    {
                        // Before falling back, the AliSrvProxy service is probed; if it is
                        // unreachable, nothing is logged and false is returned.
                        if (Common.TestAliNet())
                        {
                            Log.WriteDebug(string.Format("本地服务获取机构失败且阿里服务通畅，根据softid:{0},branchNo:{1}从阿里服务中获取机构信息", softid, branchNo));
                            objqueryresult = AliSrvProxy.WebRequestQuery<bi_branchParam>(pubQueryModel.qm100106, objParam);
                            if (objqueryresult.bResult)
                            {
                                if (objqueryresult.LstResult?.Count > 0)
                                {
                                    bResult = true;
                                    Log.WriteDebug("阿里服务获取到机构信息");
                                    // Unlike the local path, the AliSrvProxy result is not
                                    // filtered by branch_no length; the first record decides.
                                    string iscould = objqueryresult.LstResult.FirstOrDefault()?.isCloud;
                                    iscould = string.IsNullOrEmpty(iscould) ? "" : iscould.Trim();
                                    Log.WriteDebug("阿里服务获取到机构信息 iscould:" + iscould);
                                    if (iscould == "01")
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
                                    Log.WriteDebug("阿里服务获取不到机构信息");
                                }
                            }
                            else
                            {
                                Log.WriteDebug("阿里服务获取机构信息失败");
                            }
                        }
                    }
                }
                else
                {
                    // When the local probe fails, the AliSrvProxy service is the only source. A
                    // failed or empty answer on this path returns false without a log line.
                    if (Common.TestAliNet())
                    {
                        Log.WriteDebug(string.Format("本地服务不通畅，阿里服务通畅，根据softid:{0},branchNo:{1}从阿里服务中获取机构信息", softid, branchNo));
                        var objqueryresult = AliSrvProxy.WebRequestQuery<bi_branchParam>(pubQueryModel.qm100106, objParam);
                        if (objqueryresult.bResult)
                        {
                            if (objqueryresult.LstResult?.Count > 0)
                            {
                                bResult = true;
                                Log.WriteDebug("阿里服务获取到机构信息");
                                string iscould = objqueryresult.LstResult.FirstOrDefault()?.isCloud;
                                iscould = string.IsNullOrEmpty(iscould) ? "" : iscould.Trim();
                                Log.WriteDebug("阿里服务获取到机构信息 iscould:" + iscould);
                                if (iscould == "01")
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
                        }
                    }
                    else
                    {
                        // With neither service reachable, the mode cannot be decided; IsCloudModel
                        // is left as it was and false is returned.
                        Log.WriteDebug("本地服务和阿里服务都不通，无法验证");
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged, and whatever bResult held at that point is returned.
                Log.WriteLog(typeof(BizVerifyUntity), ex);
            }
            return bResult;
        }
    }
}
