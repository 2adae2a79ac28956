/*
 * Looks up one sales area by number for the current tenant and branch. It sends bizType queryOrder
 * to model m04010101 through the cloud or local proxy, as SysParam.IsCloudModel decides.
 */
using System;
using MILELOR.SrvProxy;
using MILELOR.Food.Model;
using MILELOR.Utility;

namespace MILELOR.Food.Printer.BLL
{
    public class BizSaleArea
    {
        //查询销售区域信息
        public bi_saleareaParam SelectSaleArea(string salearea_no)
        {
            bi_saleareaParam result = null;
            try
            {
                bi_saleareaParam para = new bi_saleareaParam();
                para.softid = SysParam.softId;
                para.branch_jg = SysParam.BranchNo;
                para.salearea_no = salearea_no;
                para.bizType = BizType.queryOrder;
                PageQueryResult<bi_saleareaParam> rslt = null;
                

                if (SysParam.IsCloudModel)
                {
                    rslt = AliSrvProxy.WebRequestQuery<bi_saleareaParam>(pubQueryModel.m04010101, para);
                }
                else
                {
                    rslt = PosProxy.WebRequestQuery<bi_saleareaParam>(pubQueryModel.m04010101, para);
                }
                // Only the single Result is read. A null response or proxy error is logged, and
                // the method returns null.
                result = rslt.Result;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizSaleArea), ex);
            }
            return result;
        }
    }
}
