/*
 * Reads combined-item detail rows (bi_itemcs_detail). GetPageLst gets a page and its size from the
 * data object picked by StaticModel.ISaliSrv. GetItemModel builds a narrowed query on top of
 * GetPageLst and returns its first row. GetItemcsAndChange loads the full combined list. Comand
 * sends each BizType to one of these methods.
 */
using System.Collections.Generic;
using System.Linq;
using MILELOR.Food.Model;
using MILELOR.Food.DAL;

namespace MILELOR.Food.BLL.ItemInfo
{
    public class BizItemcsDetail : IBase<bi_itemcs_detailParam, BizResult>
    {
        protected IDalItemDetail ItemDetail
        {
            get
            {
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return new DAL.ZalmeRia.DalItemDetail();
                }

                return new DAL.ItemInfo.DalItemDetail();
            }
        }


        public override PageQueryResult<bi_itemcs_detailParam> GetPageLst(bi_itemcs_detailParam condition)
        {
            // The -1 start value is always overwritten by the out argument.
            int pageSize = -1;

            var result = new PageQueryResult<bi_itemcs_detailParam>();
            List<bi_itemcs_detailParam> LstResult = ItemDetail.GetPageLst(condition, out pageSize);
            // If the data layer returns null, the result is returned with LstResult, iPageSize and
            // bResult left unset.
            if (LstResult != null)
            {
                result.LstResult = LstResult;
                result.iPageSize = pageSize;
                result.bResult = true;
            }
            return result;
        }


        /// <summary>
        /// 智能点菜条件的获取
        /// </summary>
        /// <returns></returns>
        public bi_itemcs_detailParam GetItemModel(bi_itemcs_detailParam condition)
        {
            // A new param is built so that only softid, item_id, child_id and chg_id are used as
            // filters, with iPageSize set to -1. Other fields of condition, including bizType, are
            // not passed on.
            bi_itemcs_detailParam param = new bi_itemcs_detailParam { softid = condition.softid, item_id = condition.item_id, child_id = condition.child_id, chg_id = condition.chg_id, iPageSize = -1 };
            PageQueryResult<bi_itemcs_detailParam> result = GetPageLst(param);
            if (result != null && result.LstResult != null)
            {
                // Returns the first matching row, or null when the list is empty. Null is also
                // returned when GetPageLst got no list at all.
                return result.LstResult.FirstOrDefault();
            }
            return null;
        }


        public PageQueryResult<bi_itemcs_detailParam> GetItemcsAndChange(bi_itemcs_detailParam param)
        {
            // No page size is set here; only the list and the success flag are filled.
            return new PageQueryResult<bi_itemcs_detailParam> { LstResult = ItemDetail.GetAllItemcs(param), bResult = true };
        }

        /// <summary>
        /// The three cases go to the single-row lookup, the paged list and the full list with price
        /// changes. Anything else goes to base.
        /// </summary>
        public override object Comand(bi_itemcs_detailParam condition)
        {
            switch (condition.bizType)
            {
                case BizType.查询单个商品类型:
                    {
                        return GetItemModel(condition);
                    }

                case BizType.获取组合详细:
                    {
                        return GetPageLst(condition);
                    }

                case BizType.加载组合和变价:
                    {
                        return this.GetItemcsAndChange(condition);
                    }
            }
            return base.Comand(condition);
        }

    }
}
