/*
 * Fetches the cashier hand-in report for a date range. It builds an RptTotCashParam from the
 * shared SysParam values and sends it as a SaleCashLstQry query to either the cloud proxy or the
 * local POS proxy. Transport errors come back as a failed result rather than an exception.
 */
using System;
using MILELOR.Food.Model;
using MILELOR.SrvProxy;

namespace MILELOR.Food.POS.BLL
{
    /// <summary>
    /// 业务层：收款员交款
    /// </summary>
    public class BizTotCash
    {
        ///<summary>
        ///查询收款员交款表
        ///</summary>
        ///<returns>
        ///收款员交款
        ///</returns>
        public PageQueryResult<RptTotCashResult> GetPosPay(string start, string end, string deal_no = "", DataState state = DataState.正常, bool isline = false)
        {
            
            PageQueryResult<RptTotCashResult> rtn = new PageQueryResult<RptTotCashResult>();
            RptTotCashParam param = new RptTotCashParam();
            param.softid = SysParam.softId;
            param.branch_jg = SysParam.BranchNo;
            param.bizType = BizType.收款员交款;
            param.deal_no = deal_no;
            param.State = state;
            param.startdate = start;
            param.enddate = end;
            try
            {
                // Cloud mode, or a caller passing isline true, routes the query through
                // AliSrvProxy; otherwise it goes to PosProxy. Both paths use the same query model
                // and parameters.
                if (SysParam.IsCloudModel || isline)
                {
                    rtn = AliSrvProxy.WebRequestQuery<RptTotCashResult>(pubQueryModel.SaleCashLstQry, param);
                }
                else
                {
                    rtn = PosProxy.WebRequestQuery<RptTotCashResult>(pubQueryModel.SaleCashLstQry, param);
                }
            }
            catch (System.Exception ex)
            {
                rtn.bResult = false;
                rtn.errMsg = ex.Message;
            }
            return rtn;
        }
    }
}
