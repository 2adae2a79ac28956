/*
 * Runs the GetPosPay query through Manager.RptTotCash and returns the rows in a PageQueryResult.
 * Comand sends RTOTCASH_GetPosPay to it and leaves every other bizType to the base class.
 */
namespace MILELOR.Food.BLL
{
    using MILELOR.Food.Model;
    using MILELOR.Food.Model.Static;
    using MILELOR.Utility;
    using global::System;

    public class BizRptTotCash : IBase<RptTotCashParam, BizResult>
    {
        public PageQueryResult<RptTotCashResult> GetPosPay(RptTotCashParam condition)
        {
            PageQueryResult<RptTotCashResult> result = new PageQueryResult<RptTotCashResult>();
            try
            {
                result.LstResult = Manager.RptTotCash.GetPosPay(condition);
                result.bResult = true;
                return result;
            }
            catch (Exception exception)
            {
                result.bResult = false;
                result.errMsg = exception.Message;
                return result;
            }
        }

        public override object Comand(RptTotCashParam condition)
        {
            if (condition.bizType == BizType.RTOTCASH_GetPosPay)
            {
                return this.GetPosPay(condition);
            }
            return base.Comand(condition);
        }
    }
}
