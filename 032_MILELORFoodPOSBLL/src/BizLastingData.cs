/*
 * Fills the shared LastingData caches that stay in use for the session: the group VIP list, the ZD
 * VIP list and two food lists. Each loader queries a service, copies the returned rows into a
 * LastingData collection and logs errors instead of throwing. A failed load therefore leaves the
 * cache empty or unchanged but never stops the caller. Food loads go to BizItemInfo.GetPageLst in
 * cloud mode and to PosProxy otherwise, and the two food loaders differ only in bizType and the
 * pos_menu filter.
 */
using System;
using MILELOR.Food.Model;
using MILELOR.Food.Model.Static;
using MILELOR.Food.Model.ShopMall;
using MILELOR.SrvProxy;

namespace MILELOR.Food.POS.BLL
{
    /// <summary>
    /// 长久有用的数据
    /// </summary>
    public class BizLastingData
    {
        /// <summary>
        /// Reused by LoadAllVIPInfo for the group VIP query.
        /// </summary>
        private BizVipInfo bizVipInfo = new BizVipInfo();

        private BizItem bizItem = new BizItem();

        /// <summary>
        /// 获取集团库数据
        /// </summary>
        public void LoadAllVIPInfo()
        {
            // querType "all" asks for every VIP record. The cache is cleared only after Select
            // returns, so an exception in the query keeps the previous contents.
            vip_infoParam param = new vip_infoParam();
            param.querType = "all";

            try
            {
                var lsts = bizVipInfo.Select(param).LstResult;

                LastingData.AllVIPINFO.Clear();
                if (lsts != null)
                {
                    lsts.ForEach(p => LastingData.AllVIPINFO.Add(p));
                }
 
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// Loads the ZD VIP list only when StaticModel.IsZDVisible is set; otherwise the cache is
        /// left as it is. On a failed result the old list is kept and errMsg is logged.
        /// </summary>
        public void LoadZDAllVIPInfo()
        {
            try
            {
                if (StaticModel.IsZDVisible)
                {

                    // Empty strings leave every field filter open and the always-true condition
                    // "1=1" is passed, so the query is not narrowed.
                    var result = ZDUnitiy.GetSearchVip(string.Empty, string.Empty, string.Empty, string.Empty, "1=1", "");
                    if (result.bResult)
                    {
                        LastingData.AllZDVIPINFO = result.Lst;
                        // A null list is replaced with an empty one, so readers of AllZDVIPINFO
                        // can enumerate it without a null check.
                        if (LastingData.AllZDVIPINFO == null)
                            LastingData.AllZDVIPINFO = new System.Collections.Generic.List<ZDVipInfo>();
                    }
                    else
                    {
                        MILELOR.Utility.Log.WriteLog(this.GetType(), result.errMsg);
                    }
 
                }
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        ///  获取集团查品牌版的菜品信息
        /// </summary>
        public void LoadAllMenuFood()
        {
            try
            {
                // Unlike the VIP loader, the cache is cleared before the query, so any failure
                // below leaves AllMenuFood empty rather than stale.
                LastingData.AllMenuFood.Clear();
                try
                {
                    bi_itemParam param = new bi_itemParam();
                    // Sends item_id -1 with bizType Bi_Item and no pos_menu filter, which is what
                    // separates this query from LoadAllFood.
                    param.item_id = -1;
                    param.softid = SysParam.softId;
                    param.bizType = BizType.Bi_Item;

                    PageQueryResult<bi_itemParam> result = null;
                    if (SysParam.IsCloudModel)
                    {
                        result = BizItemInfo.GetPageLst(param);
                    }
                    else
                    {
                        result = PosProxy.WebRequestQuery<bi_itemParam>(pubQueryModel.bi_QueryItem, param);
                    }
                    // A failed result logs errMsg and adds nothing. A successful result with a
                    // null list also leaves the cache empty.
                    if (result.bResult)
                    {
                        if (result.LstResult != null)
                            result.LstResult.ForEach(p => LastingData.AllMenuFood.Add(p));
                    }
                    else
                    {
                        MILELOR.Utility.Log.WriteLog(this.GetType(), result.errMsg);
                    }
                }
                catch (Exception ex)
                {
                    // Catches errors from building or running the query and from reading its
                    // result, so the outer handler only sees errors from Clear or from this
                    // logging.
                    MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
                }
 
 
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
            }
             
        }

        /// <summary>
        ///  获取集团查品牌版的菜品信息
        /// </summary>
        public void LoadAllFood()
        {
            try
            {
                // Cleared first, so a failed query leaves AllFood empty.
                LastingData.AllFood.Clear();
                try
                {
                    bi_itemParam param = new bi_itemParam();
                    param.item_id = -1;
                    param.softid = SysParam.softId;
                    // Unlike LoadAllMenuFood, this query is restricted to SysParam.NewPosMenu and
                    // sent with bizType Item_Query.
                    param.pos_menu = SysParam.NewPosMenu;
                    param.bizType = BizType.Item_Query;//后台还原，应该只显示正常菜品，后台显示品牌下的所有菜品

                    PageQueryResult<bi_itemParam> result = null;
                    if (SysParam.IsCloudModel)
                    {
                        result = BizItemInfo.GetPageLst(param);
                    }
                    else
                    {
                        result = PosProxy.WebRequestQuery<bi_itemParam>(pubQueryModel.bi_QueryItem, param);
                    }
                    if (result.bResult)
                    {
                        if (result.LstResult != null)
                            result.LstResult.ForEach(p => LastingData.AllFood.Add(p));
                    }
                    else
                    {
                        MILELOR.Utility.Log.WriteLog(this.GetType(), result.errMsg);
                    }
                }
                catch (Exception ex)
                {
                    MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
                }


            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
            }

        }

    }
}
