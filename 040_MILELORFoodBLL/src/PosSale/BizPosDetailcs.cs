/*
 * Exposes one query, GetMaxSaleDetail, which asks Manager.DetailcsManager for the highest child
 * sort under a given sheet number and sort; Comand routes the GetMaxSaleDetail bizType to it and
 * passes other requests to the base class.
 */
using System;
using MILELOR.Utility;
using MILELOR.Food.Model;

namespace MILELOR.Food.BLL.PosSale
{
    public class BizPosDetailcs : IBase<pos_detailcs, BizResult>
    {
        public BizResult GetMaxSaleDetail(pos_detailcs condition)
        {
            BizResult result = new BizResult();
            try
            {
                // softid, sheet_no and sheet_sort must all be filled in, and the value comes back
                // untyped in oResult for the caller to cast.
                result.oResult = Manager.DetailcsManager.GetMaxChildSort(condition.softid, condition.sheet_no, condition.sheet_sort);
                result.bResult = true;
            }
            catch (Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                MILELOR.Utility.Log.WriteLog(typeof(BizPosSale), ex);
            }
            return result;
        }
        public override object Comand(pos_detailcs condition)
        {
            switch (condition.bizType)
            {
                case BizType.GetMaxSaleDetail:
                    return GetMaxSaleDetail(condition);
            }
            return base.Comand(condition);
        }
    }
}
