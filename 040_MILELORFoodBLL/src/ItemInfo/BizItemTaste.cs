/*
 * Serves taste data for items through Manager.ItemTaste: paged lists, the full taste list for a
 * soft id and the tastes tied to one item. Comand routes by bizType and hands any other type to
 * the base class.
 */
using MILELOR.Food.Model;
using MILELOR.Utility;
using System;

namespace MILELOR.Food.BLL.ItemInfo
{
    public class BizItemTaste : IBase<bi_itemtasteParam, BizResult>
    {
        public override PageQueryResult<bi_itemtasteParam> GetPageLst(bi_itemtasteParam condition)
        {
            PageQueryResult<bi_itemtasteParam> res = new PageQueryResult<bi_itemtasteParam>();
            try
            {
                int total = -1;
                // The total from the manager becomes iPageSize; a null list leaves bResult unset
                // rather than true.
                var data = Manager.ItemTaste.GetPageLst(condition, out total);
                if (data != null)
                {
                    res.iPageSize = total;
                    res.LstResult = data;
                    res.bResult = true;
                }
            }
            catch (Exception ex)
            {
                res.bResult = false; res.errMsg = ex.Message;
                // Only the exception message is logged here, not the exception object.
                Log.WriteLog(typeof(BizItemTaste), ex.Message);
            }
            return res;
        }

        public PageQueryResult<bi_itemtasteParam> GetAllTasteInfo(int softid)
        {
            // iPageSize is set to the number of rows returned; this method has no catch, so a
            // manager exception reaches the caller.
            PageQueryResult<bi_itemtasteParam> res = new PageQueryResult<bi_itemtasteParam> { LstResult = Manager.ItemTaste.GetAllTasteList(softid) };
            res.iPageSize = res.LstResult.Count;
            res.bResult = true;
            return res;
        }

        public override object Comand(bi_itemtasteParam condition)
        {
            switch (condition.bizType)
            {
                // BZ_GetItem here returns the tastes linked to a single item_id.
                case BizType.BZ_GetItem: return this.GetTasteNoData(condition.softid, condition.item_id);
                case BizType.BZ_GetAllTasteInfo: return this.GetAllTasteInfo(condition.softid);
                default:
                    return base.Comand(condition);
            }
        }

        public PageQueryResult<bi_itemtasteParam> GetTasteNoData(int softid, int itemId)
        {
            PageQueryResult<bi_itemtasteParam> res = new PageQueryResult<bi_itemtasteParam>();
            try
            {
                int total = -1;
                // On an exception the message goes into errMsg but nothing is logged.
                var data = Manager.ItemTaste.GetTasteNoData(softid, itemId, out total);
                if (data != null)
                {
                    res.iPageSize = total;
                    res.LstResult = data;
                    res.bResult = true;
                }
            }
            catch (Exception ex)
            {
                res.bResult = false; res.errMsg = ex.Message;
            }
            return res;
        }
    }
}
