using System;
using System.Linq;
using MILELOR.Food.Model;
using MILELOR.SrvProxy;
using MILELOR.Utility;

namespace MILELOR.Food.RowNumber.BLL
{
    /// <summary>
    /// 判断云端还是本地：由操作员所属机构的 isCloud 决定 SysParam.IsCloudModel
    /// </summary>
    public class BizVerifyUntity
    {
        /// <summary>
        /// 从云服务取操作员的机构编号（四位），再按机构判断
        /// </summary>
        public static bool CheckCould(int softid, string userid)
        {
            sys_operParam objParam = new sys_operParam();
            objParam.softid = softid;
            objParam.oper_id = userid;
            objParam.bizType = BizType.SysParam;
            try
            {
                sys_operParam objsys = AliSrvProxy.WebRequestObj<sys_operParam>(pubQueryModel.qm100125, objParam);
                string branchno = objsys?.branch_no;
                branchno = string.IsNullOrEmpty(branchno) ? "" : branchno.Trim();
                Log.WriteDebug("从用户表中获取机构编号:" + branchno);
                if (branchno.Length == 4)
                {
                    return SetIsCould(softid, branchno);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizVerifyUntity), ex);
            }
            return false;
        }

        /// <summary>
        /// 先问本地服务、再问云服务取机构信息；isCloud 为 "01" 时为云端。取到机构信息返回 true
        /// </summary>
        public static bool SetIsCould(int softid, string branchNo)
        {
            try
            {
                bi_branchParam objParam = new bi_branchParam();
                objParam.bizType = BizType.Bi_branch;
                objParam.softid = softid;
                objParam.branch_no = branchNo;
                objParam.iPageSize = -1;
                objParam.branchType = BranchType.BranchSelf;

                PageQueryResult<bi_branchParam> objqueryresult = null;
                if (Common.TestMysqlNet())
                {
                    objqueryresult = PosProxy.WebRequestQuery<bi_branchParam>(pubQueryModel.qm100106, objParam);
                }
                if ((objqueryresult == null || !objqueryresult.bResult) && Common.TestAliNet())
                {
                    objqueryresult = AliSrvProxy.WebRequestQuery<bi_branchParam>(pubQueryModel.qm100106, objParam);
                }
                if (objqueryresult == null || !objqueryresult.bResult || objqueryresult.LstResult == null || objqueryresult.LstResult.Count == 0)
                {
                    Log.WriteDebug("没有获取到机构信息");
                    return false;
                }
                string iscould = objqueryresult.LstResult.FirstOrDefault(p => p.branch_no != null && p.branch_no.Trim().Length == 4)?.isCloud;
                SysParam.IsCloudModel = (string.IsNullOrEmpty(iscould) ? "" : iscould.Trim()) == "01";
                Log.WriteDebug("机构信息 iscould:" + iscould);
                return true;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizVerifyUntity), ex);
            }
            return false;
        }
    }
}
