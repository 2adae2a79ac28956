/*
 * Fetches one sales session record by its number from SaleArea008 with bizType oper. It stamps
 * softid and branch_jg from SysParam and chooses AliSrvProxy in cloud mode or PosProxy otherwise;
 * any exception is logged and null returned.
 */
using System;
using MILELOR.SrvProxy;
using MILELOR.Food.Model;
using MILELOR.Utility;


namespace MILELOR.Food.POS.Device.ThreadPrint
{
    public class BizSaleArea
    {
        /// <summary>
        /// 根据营业场次编号查询营业场次信息
        /// </summary>
        /// <param name="salearea_no"></param>
        public bi_saleareaParam SelectSaleArea(string salearea_no)
        {
            PageQueryResult<bi_saleareaParam> result = null;
            bi_saleareaParam Result = null;
            try
            {
                bi_saleareaParam param = new bi_saleareaParam();
                param.softid = SysParam.softId;
                param.branch_jg = SysParam.BranchNo;
                param.salearea_no = salearea_no;
                param.bizType = BizType.oper;

                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequestQuery<bi_saleareaParam>(pubQueryModel.SaleArea008, param);
                }
                else
                {
                    result = PosProxy.WebRequestQuery<bi_saleareaParam>(pubQueryModel.SaleArea008, param);
                }
                // Takes the single Result from the paged response rather than a list; if the
                // request throws, Result stays null.
                Result = result.Result;
            }
            catch (Exception ex)
            {
                Utility.Log.WriteLog(typeof(BizSaleArea), ex);
            }
            return Result;
        }
    }
}
