/*
 * Offers only paged listing of bi_sizeParam: it passes the condition to Manager.Size.GetPageLst
 * and returns the rows with the total count. A thrown exception becomes bResult = false with
 * errMsg and is not logged.
 */
using MILELOR.Food.Model;

namespace MILELOR.Food.BLL.ItemInfo
{
    public class BizSize : IBase<bi_sizeParam, BizResult>
    {
        public override PageQueryResult<bi_sizeParam> GetPageLst(bi_sizeParam condition)
        {
            PageQueryResult<bi_sizeParam> result = new PageQueryResult<bi_sizeParam>();
            try
            {
                int totalCount = -1;
                var data = Manager.Size.GetPageLst(condition, out totalCount);
                result.iPageSize = totalCount;
                result.LstResult = data;
                result.bResult = true;
            }
            catch (global::System.Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
            }
            return result;
        }
    }
}
