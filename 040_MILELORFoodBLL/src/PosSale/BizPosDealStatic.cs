/*
 * Wraps Manager.PosDealStatic for statistics records: Insert stores the parameter and GetPageLst
 * fetches one result from GetDealOff, both turning an exception into bResult false, errMsg and a
 * log entry.
 */
using System;
using MILELOR.Utility;
using MILELOR.Food.Model;

namespace MILELOR.Food.BLL.PosSale
{
    public class BizPosDealStatic : IBase<pos_dealStaticParam, BizResult>
    {
        public override BizResult Insert(pos_dealStaticParam condition)
        {
            BizResult result = new BizResult();
            try
            {
                // Any value Insert returns is ignored; success means only that no exception was
                // thrown.
                Manager.PosDealStatic.Insert(condition);
                result.bResult = true;
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(this.GetType(), ex);
            }
            return result;
        }

        public override PageQueryResult<pos_dealStaticParam> GetPageLst(pos_dealStaticParam condition)
        {
            PageQueryResult<pos_dealStaticParam> result = new PageQueryResult<pos_dealStaticParam>();
            try
            {
                // Passes condition.Find followed by the five identifying fields in this order. The
                // answer lands in Result, the single-object slot, so callers must read Result
                // rather than LstResult.
                result.Result = Manager.PosDealStatic.GetDealOff(condition.Find, condition.softId,condition.branchNo,condition.jhNo,condition.operId,condition.dealNo);
                result.bResult = true;
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                MILELOR.Utility.Log.WriteLog(typeof(BizPosDealStatic), ex);
            }
            return result;
        }
    }
}
