/*
 * Gives business-layer entry points for set-menu and combined-item lookups. Comand maps each
 * BizType to one method. Each method passes its fields from condition to the data object from
 * ItemDetail, whose implementation is picked by StaticModel.ISaliSrv. Nothing here catches
 * exceptions, so data-layer errors reach the caller.
 */
using MILELOR.Food.DAL;
using MILELOR.Food.Model;

namespace MILELOR.Food.BLL.ItemInfo
{
    public class BizItemDetail : IBase<bi_itemcsParam, BizResult>
    {
        protected IDalItemDetail ItemDetail
        {
            get
            {
                // A new data object is built on every read, so each method below uses its own
                // instance.
                if (Model.Static.StaticModel.ISaliSrv)
                {
                    return new DAL.ZalmeRia.DalItemDetail();
                }

                return new DAL.ItemInfo.DalItemDetail();
            }
        }
        
        /// <summary>
        /// Each case passes only the fields its method needs, such as softid, item_id, child_id and
        /// chg_id. Any other BizType goes to the base dispatcher.
        /// </summary>
        public override object Comand(bi_itemcsParam condition)
        {
            switch (condition.bizType)
            {
                case BizType.查询套菜班次:
                    {
                        return GetItemcs(condition.softid, condition.item_id);                        
                    }
                case BizType.查询组合商品:
                    {
                        return EstimateItemcs(condition.softid, condition.item_id, condition.child_id);
                    }
                case BizType.获取指定套菜子项明细:
                    {
                        return EstimateItemcsdetail(condition.softid, condition.item_id, condition.child_id, condition.chg_id);
                    }
                case BizType.查询组合商品班次:
                    {
                        return GetcsModels(condition);
                    }
                case BizType.查询组合商品班次明:
                    {
                        return GetDetailcsModels(condition);
                    }
            }
            return base.Comand(condition);
        }

        /// <summary>
        /// 根据当前时间获取 组合商品编码
        /// </summary>
        /// <returns></returns>
        public int GetItemcs(int softid, int itemId)
        {
            // Returns the data layer's int as it is, with no wrapping in a BizResult.
            return ItemDetail.GetItemcs(softid, itemId);
        }

        /// <summary>
        /// 获取点菜商品绑定菜谱
        /// </summary>
        /// <param name="item_Id"></param>
        /// <returns></returns>
        public bool EstimateItemcs(int softid, int itemId, int childId)
        {
            // The bool comes straight from the data layer. A false result and a thrown exception
            // are not merged.
            return ItemDetail.EstimateItemcs(softid, itemId, childId);
        }

        /// <summary>
        /// 获取点菜商品绑定菜谱
        /// </summary>
        /// <param name="item_Id"></param>
        /// <returns></returns>
        public bool EstimateItemcsdetail(int softid, int itemId, int childId, int chgId)
        {
            return ItemDetail.EstimateItemcsdetail(softid, itemId, childId, chgId);
        }

        public PageQueryResult<bi_itemParam> GetcsModels(bi_itemcsParam param)
        {
            // Only LstResult is filled. bResult and iPageSize keep their defaults, so callers
            // cannot use bResult to spot failure.
            return new PageQueryResult<bi_itemParam> { LstResult = ItemDetail.GetItemcs(param) };
        }


        public PageQueryResult<bi_itemParam> GetDetailcsModels(bi_itemcsParam param)
        {
            // Same shape as GetcsModels, but the list comes from GetItemcsdetail.
            return new PageQueryResult<bi_itemParam> { LstResult = ItemDetail.GetItemcsdetail(param) };
        }
    }
}
