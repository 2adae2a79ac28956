/*
 * Queries and inserts other-payment flow records through one service entry, pos_OtherPay, using
 * AliSrvProxy in cloud mode and PosProxy otherwise. The read and the write differ only in bizType:
 * Item_Query for the query and BasBiz for the insert. Both stamp SysParam.softId. Errors are
 * logged to the local file and to the remote exception log through BizLog.WriteLog, and come back
 * as bResult false with errMsg.
 */
using MILELOR.Food.Model;
using MILELOR.SrvProxy;
using System;
namespace MILELOR.Food.POS.BLL
{
    public class BizOtherPay
    {

        public PageQueryResult<pos_otherpay_flow> GetOtherPay(string pay_type)
        {
            PageQueryResult<pos_otherpay_flow> result = new PageQueryResult<pos_otherpay_flow>();
            string strBranchNo = string.Empty;
            string strSql = string.Empty;
            pos_otherpay_flow param = new pos_otherpay_flow();
            try
            {
                param.bizType = BizType.Item_Query;
                param.softid = SysParam.softId;
                param.iPageSize = -1;
                param.pay_type = pay_type;

                if (SysParam.IsCloudModel) result = AliSrvProxy.WebRequestQuery<pos_otherpay_flow>(pubQueryModel.pos_OtherPay, param);
                else
                {
                     result = PosProxy.WebRequestQuery<pos_otherpay_flow>(pubQueryModel.pos_OtherPay, param);
                }
 
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Utility.Log.WriteLog(typeof(BizOtherPay), ex);
                // The remote exception report runs after the file log and swallows its own
                // failures, so it cannot replace the original error already stored in result.
                BizLog.WriteLog(typeof(BizOtherPay), ex, null);
            }
            return result;
        }
    

        public BizResult Insert(pos_otherpay_flow param)
        {
            BizResult result = new BizResult();
            try
            {
                // Overwrites bizType and softid on the caller's object, so the same instance stays
                // marked as a write after the call.
                param.bizType = BizType.BasBiz;
                param.softid = SysParam.softId;
                if (SysParam.IsCloudModel)
                {
                    result = AliSrvProxy.WebRequest(pubQueryModel.pos_OtherPay, param);
                }
                else
                {
                    result = PosProxy.WebRequest(pubQueryModel.pos_OtherPay, param);
                }
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                MILELOR.Utility.Log.WriteLog(typeof(BizOtherPay), ex);
                BizLog.WriteLog(typeof(BizOtherPay), ex, null);
            }
            return result;
        }
    }
}
