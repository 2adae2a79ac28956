/*
 * Fetches branch records for one software id by building a bi_branchParam query and sending it
 * through the proxy that the shared SysParam.IsCloudModel flag selects: AliSrvProxy when it is
 * set, PosProxy otherwise. Any exception is turned into a failed result that carries its message.
 */
using MILELOR.Food.Model;
using MILELOR.SrvProxy;
using MILELOR.Utility;
using System;

namespace MILELOR.Food.DesignatedDishes.BLL
{
    public class BizBranch
    {
          /// <summary>
        /// 获取机构信息
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branchNo"></param>
        /// <param name="authret"></param>
        /// <returns></returns>
        public PageQueryResult<bi_branchParam> GetBranchInfo(int softid, string branchNo,bool authret=false)
        {
            PageQueryResult<bi_branchParam> result = new PageQueryResult<bi_branchParam>();
            bi_branchParam branch = new bi_branchParam();
            try
            {
                branch.bizType = BizType.COMM;
                branch.softid = softid;
                // When authret is true the branchNo argument is ignored and an empty branch number
                // is sent instead.
                if (!authret)
                    branch.branch_no = branchNo;
                else
                {
                    branch.branch_no =string.Empty;
                }

                branch.iPageSize = -1;
                branch.branchType = BranchType.CY;
                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequestQuery<bi_branchParam>(pubQueryModel._100106, branch);
                }
                else
                    result = PosProxy.WebRequestQuery<bi_branchParam>(pubQueryModel._100106, branch);
            }
            catch (Exception ex)
            {
                // Failures are reported in the returned object rather than thrown, so callers must
                // check bResult.
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(typeof(BizBranch), ex);
            }
            return result;
        }
    }
}
