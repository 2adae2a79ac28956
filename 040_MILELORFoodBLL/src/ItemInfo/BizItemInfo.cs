/*
 * Business layer for goods records: most methods call Manager.ItemInfo, catch any exception, log
 * it and return a result object whose bResult and errMsg describe the outcome. Comand is the
 * single entry point; it reads bizType and routes to one of the query methods, and GetItemList
 * dispatches a second time on the getType string. GetItemModel reuses GetPageLst to load one item
 * and then overlays size-specific prices from Manager.PosPrice. The class declares no fields, so
 * every call works only on the parameter object and the shared Manager accessors.
 */
using MILELOR.Food.Model;
using MILELOR.Food.Model.SrvModel;
using MILELOR.Utility;
using Newtonsoft.Json;
using System;
using System.Linq;

namespace MILELOR.Food.BLL.ItemInfo
{
    /// <summary>
    /// 商品管理
    /// </summary>
    public class BizItemInfo : IBase<bi_itemParam, BizResult>
    {
        public override BizResult Insert(bi_itemParam master)
        {
            BizResult res = new BizResult();
            try
            {
                // bResult carries the manager's own Add outcome; an exception becomes bResult
                // false, with its message in errMsg, and is logged, so the caller never sees it
                // thrown.
                res.bResult = Manager.ItemInfo.Add(master);
            }
            catch (Exception ex)
            {
                res.bResult = false; res.errMsg = ex.Message;
                Log.WriteLog(typeof(BizItemInfo), ex);
            }
            return res;

        }

        /// <summary>
        /// 获取商品最大
        /// </summary>
        /// <returns></returns>
        public string GetMaxItemSubno()
        {
            // An empty string is returned when the lookup throws, so callers can tell failure from
            // a real number.
            string id = string.Empty;
            try
            {
                // The soft id comes from SysParam.softId, not from a caller argument, so the
                // number is always for the current soft id.
                var nId=Manager.ItemInfo.GetMaxId(SysParam.softId);
                nId = nId + 1;
                // If the stored maximum is 41, nId becomes 42 and, when its text is "42", it is
                // padded on the left to "0042"; PadLeft never truncates, so values above 9999 keep
                // their full width.
                id = nId.ToStringEx().PadLeft(4, '0');
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(BizItemInfo), ex);
            }
            return id;
        }

        public override BizResult Delete(bi_itemParam param)
        {
            BizResult res = new BizResult();
            try
            {
                // Only softid and item_id identify the row to delete; other fields of param play
                // no part.
                res.bResult = Manager.ItemInfo.Delete(param.softid, param.item_id);
            }
            catch (Exception ex)
            {
                res.bResult = false; res.errMsg = ex.Message;
                Log.WriteLog(typeof(BizItemInfo), ex);
            }
            return res;
        }

        public override BizResult Update(bi_itemParam param)
        {
            BizResult res = new BizResult();
            try
            {
                // The whole param is passed on, so the manager decides which fields are written.
                res.bResult = Manager.ItemInfo.Update(param);
            }
            catch (Exception ex)
            {
                res.bResult = false; res.errMsg = ex.Message;
                Log.WriteLog(typeof(BizItemInfo), ex);
            }
            return res;
        }

        public BizResult GetPrintLabelQty(bi_itemParam condition)
        {
            BizResult bres = new BizResult();
            try
            {
                // oResult holds whatever the manager returns; on an exception only bResult is
                // cleared and the error is logged, with errMsg left unset.
                bres.oResult = Manager.ItemInfo.GetPrintLabelQty(condition);
                bres.bResult = true;
            }
            catch (Exception ex)
            {
                bres.bResult = false;
                Log.WriteLog(typeof(BizItemInfo), ex);
            }
            return bres;
        }

        public PageQueryResult<bi_itemParam> GetPrintLabelList(bi_itemParam condition)
        {
            PageQueryResult<bi_itemParam> bres = new PageQueryResult<bi_itemParam>();
            // bResult starts false and turns true only when the manager returns a list, so a null
            // list reads as failure with no errMsg.
            bres.bResult = false;
            try
            {
                int pagesize = -1;
                var lstR = Manager.ItemInfo.GetPrintLabelList(condition, out pagesize);
                if (lstR != null)
                {
                    bres.LstResult = lstR;
                    // iPageSize takes the out value the manager reports alongside the list.
                    bres.iPageSize = pagesize;
                    bres.bResult = true;
                }
            }
            catch (Exception ex)
            {
                bres.bResult = false; bres.errMsg = ex.Message;
                Log.WriteLog(this.GetType(), ex);
            }
            return bres;
        }


        public PageQueryResult<bi_itemParam> GetposmenuLst(bi_itemParam condition)
        {
            PageQueryResult<bi_itemParam> bres = new PageQueryResult<bi_itemParam>();
            bres.bResult = false;
            try
            {
                // This query reports no paging value, so iPageSize is never set; the same
                // null-list rule as above decides bResult.
                var lstR = Manager.ItemInfo.GetMenuItemLst(condition);
                if (lstR != null)
                {
                    bres.LstResult = lstR;
                    bres.bResult = true;
                }
            }
            catch (Exception ex)
            {
                bres.bResult = false; bres.errMsg = ex.Message;
                Log.WriteLog(this.GetType(), ex);
            }
            return bres;
        }


        public override PageQueryResult<bi_itemParam> GetPageLst(bi_itemParam condition)
        {
            PageQueryResult<bi_itemParam> bres = new PageQueryResult<bi_itemParam>();
            bres.bResult = false;
            try
            {
                int pagesize = -1;
                // GetItemModel calls this with iPageSize -1 to load a single item by its keys.
                var lstR = Manager.ItemInfo.GetPageLst(condition, out pagesize);
                if (lstR != null)
                {
                    bres.LstResult = lstR;
                    bres.iPageSize = pagesize;
                    bres.bResult = true;
                }
            }
            catch (Exception ex)
            {
                bres.bResult = false; bres.errMsg = ex.Message;
                Log.WriteLog(this.GetType(), ex);
            }
            return bres;
        }

        /// <summary>
        /// 根据类型查询不同的数据
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public PageQueryResult<bi_itemParam> GetItemList(bi_itemParam condition)
        {
            // getType picks the query: "0" templates by menu, "1" template detail for item_id and
            // child_id, "2" selectable items, "3" one item by item_subno, and anything else a name
            // search filtered by menu and branch, with isLike passed through to the manager.
            PageQueryResult<bi_itemParam> bres = new PageQueryResult<bi_itemParam>();
            switch (condition.getType)
            {
                case "0":  //商品模板信息
                    bres = GetItemcsList(condition.softid, condition.pos_menu);
                    break;
                case "1":  //商品模板明细数据
                    bres = GetItemcsdetailList(condition.softid, condition.item_id, condition.child_id);
                    break;
                case "2": //商品模板选择信息
                    bres = GetItemInfoList(condition.softid, condition.pos_menu);
                    break;
                case "3":
                    // Cases "3" and default fill only LstResult and leave bResult as a new
                    // PageQueryResult holds it; nothing in this method catches, so a manager
                    // exception reaches the caller.
                    bres.LstResult = Manager.ItemInfo.GetItem(condition.softid, condition.item_subno);
                    break;
                default:
                    bres.LstResult = Manager.ItemInfo.GetItemList(condition.softid, condition.item_name, condition.pos_menu, condition.branch_no, condition.isLike);
                    break;
            }

            return bres;
        }

        public BizResult GetBranchNo(bi_itemParam condition)
        {
            BizResult bRes = new BizResult();
            try
            {
                bRes.oResult = Manager.ItemInfo.GetBranchNo(condition);
                bRes.bResult = true;
            }
            catch (Exception ex)
            {
                bRes.bResult = false;
                Log.WriteLog(typeof(BizItemInfo), ex);
            }
            return bRes;
        }

        public bi_itemParam GetItemModel(bi_itemParam condition)
        {
            // Three outcomes are possible: null, a blank new object when nothing matches, or a
            // filled item.
            bi_itemParam model = new bi_itemParam();
            if (condition.getType == "0")
            {
                // For getType "0" the item is found by dcb_no alone; a null list from the manager
                // returns null, while an empty list returns the blank model so callers can tell
                // the two apart.
                var lstData = Manager.ItemInfo.GetItemId(condition.softid, condition.dcb_no);
                if (lstData == null)
                {
                    return null;
                }
                else if (lstData.Count == 0)
                {
                    return model;
                }
                else
                {
                    return lstData.FirstOrDefault();
                }
            }
            // A fresh parameter object copies only softid, item_id and dcb_no, so other filter
            // fields on condition do not narrow this query.
            var res = GetPageLst(new bi_itemParam() { softid = condition.softid, item_id = condition.item_id, dcb_no = condition.dcb_no, iPageSize = -1 });
            if (res.LstResult != null)
            {
                // FirstOrDefault gives null for an empty list, which is why the size step below
                // checks model for null.
                model = res.LstResult.FirstOrDefault();
            }
            //规格的价格需要另外处理
            if (null != model && !string.IsNullOrWhiteSpace(condition.item_size))
            {
                // When item_size is given and a size price row exists, its four prices replace the
                // item's base prices; if no row is found, the base prices stay and item_size is
                // not set.
                var prcTemp = Manager.PosPrice.GetSizePrice(condition.softid, condition.item_id, condition.item_size);
                if (prcTemp != null)
                {
                    model.sale_prc = prcTemp.sale_prc;
                    model.vipdesk_prc = prcTemp.vipdesk_prc;
                    model.house_prc = prcTemp.house_prc;
                    model.viphouse_prc = prcTemp.viphouse_prc;
                    model.item_size = condition.item_size;
                }
            }
            return model;
        }

        public PageQueryResult<bi_itemParam> GetItemInfoList(int softid, string menu_no)
        {
            PageQueryResult<bi_itemParam> res = new PageQueryResult<bi_itemParam>();
            try
            {
                // bResult is set true before the fetch; if the manager throws, the catch turns it
                // back to false.
                res.bResult = true;
                // A null or empty menu number selects every item for the soft id instead of one
                // menu's items.
                if (string.IsNullOrEmpty(menu_no))
                {
                    res.LstResult = Manager.ItemInfo.GetItemInfoList(softid);
                }
                else
                {
                    res.LstResult = Manager.ItemInfo.GetMenuItemInfoList(softid, menu_no);
                }
            }
            catch (Exception ex)
            {
                res.bResult = false; res.errMsg = ex.Message;
                Log.WriteLog(typeof(BizItemInfo), ex);
            }
            return res;
        }

        /// <summary>
        /// 获取实体商品
        /// </summary>
        /// <returns></returns>
        public PageQueryResult<bi_itemParam> GetEntreeItem(int softid)
        {
            PageQueryResult<bi_itemParam> res = new PageQueryResult<bi_itemParam>();
            // The debug line is written before every fetch, whether or not it succeeds.
            Log.WriteDebug("获取商品信息");
            try
            {
                int total = -1;
                var data = Manager.ItemInfo.GetEntreeItem(softid, out total);
                if (data != null)
                {
                    // The total count reported by the manager is stored in iPageSize next to the
                    // rows.
                    res.iPageSize = total;
                    res.LstResult = data;
                    res.bResult = true;
                }
            }
            catch (Exception ex)
            {
                res.bResult = false; res.errMsg = ex.Message;
                Log.WriteLog(typeof(BizItemInfo), ex);
            }
            return res;
        }

        /// <summary>
        /// 获取实体商品
        /// </summary>
        /// <returns></returns>
        public PageQueryResult<bi_itemParam> GetEntreeItem(int softid, string menu_no)
        {
            PageQueryResult<bi_itemParam> res = new PageQueryResult<bi_itemParam>();
            Log.WriteDebug("获取商品信息");
            try
            {
                int total = -1;
                // Same as the overload above, but the manager filters by menu_no.
                var data = Manager.ItemInfo.GetEntreeItem(softid, menu_no, out total);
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
                Log.WriteLog(typeof(BizItemInfo), ex);
            }
            return res;
        }
        public PageQueryResult<bi_itemParam> GetItemcsList(int softid, string menu_no)
        {
            PageQueryResult<bi_itemParam> res = new PageQueryResult<bi_itemParam>();
            try
            {
                // A null or empty menu number calls the overload keyed on softid alone.
                if (string.IsNullOrEmpty(menu_no))
                {
                    res.LstResult = Manager.ItemInfo.GetItemcsList(softid);
                }
                else
                {
                    res.LstResult = Manager.ItemInfo.GetItemcsList(softid, menu_no);
                }
                res.bResult = true;
            }
            catch (Exception ex)
            {
                res.bResult = false; res.errMsg = ex.Message;
                Log.WriteLog(typeof(BizItemInfo), ex);
            }
            return res;
        }

        public PageQueryResult<bi_itemParam> GetItemcsdetailList(int softid, int itemId, int child_id)
        {
            PageQueryResult<bi_itemParam> res = new PageQueryResult<bi_itemParam>();
            try
            {
                // child_id is passed straight through together with the item id to pick the detail
                // rows.
                res.LstResult = Manager.ItemInfo.GetItemcsdetailList(softid, itemId, child_id);
                res.bResult = true;
            }
            catch (Exception ex)
            {
                res.bResult = false; res.errMsg = ex.Message;
                Log.WriteLog(typeof(BizItemTaste), ex);
            }
            return res;
        }

        public PageQueryResult<bi_itemParam> GetItemMaterial(bi_itemParam condition)
        {
            PageQueryResult<bi_itemParam> res = new PageQueryResult<bi_itemParam>();
            try
            {
                // The whole condition goes to the manager, which decides which fields filter the
                // material list.
                res.LstResult = Manager.ItemInfo.GetListItemInfo(condition);
                res.bResult = true;
            }
            catch (Exception ex)
            {
                res.bResult = false; res.errMsg = ex.Message;
                Log.WriteLog(this.GetType(), ex);
            }

            return res;
        }

        public override object Comand(bi_itemParam condition)
        {
            // The returned object depends on bizType: BZ_Model gives a bi_itemParam (or null),
            // BZ_POS_PrintLabelQty and BZ_BranchNo give a BizResult, and the other listed cases
            // give a PageQueryResult, so callers must cast by the type they asked for; unlisted
            // types go to the base class.
            switch (condition.bizType)
            {
                case BizType.BZ_Model: return this.GetItemModel(condition);
                case BizType.BZ_GetItem: return this.GetItemList(condition);
                case BizType.BZ_POS_PrintLabelList: return this.GetPrintLabelList(condition);//获取补打菜品列表
                case BizType.BZ_POS_PrintLabelQty: return this.GetPrintLabelQty(condition);//获取补打菜品总数量
                case BizType.BZ_Data: 
                    // BZ_Data chooses the GetEntreeItem overload by whether pos_menu is empty, so
                    // an empty menu lists items for the whole soft id.
                    if (string.IsNullOrEmpty(condition.pos_menu))
                    {
                        return this.GetEntreeItem(condition.softid);
                    }
                    else
                    {
                        return this.GetEntreeItem(condition.softid, condition.pos_menu);
                    }                    
                case BizType.BZ_BranchNo: return this.GetBranchNo(condition);
                case BizType.BZ_GetItemMaterial: return this.GetItemMaterial(condition);
                case BizType.BZ_GetposmenuLst: return this.GetposmenuLst(condition);
                default:
                    return base.Comand(condition);
            }
        }
    }
}
