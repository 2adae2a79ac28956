/*
 * Declares data access for menu items: add, update and delete, and a helper for the highest item
 * id. Many list reads are scoped by softid and filtered by item number, menu, branch, combo
 * membership or label printing. Single lookups return a name, a branch number or a label count.
 * Item ids are strings in some members and ints in others, so callers must match each signature.
 */
using MILELOR.Food.Model;
using System.Collections.Generic;


namespace MILELOR.Food.DAL
{
    public interface IDalItemInfo
    {
        /// <summary>
        /// 增加一条数据
        /// </summary>
        bool Add(bi_itemParam model);

        /// <summary>
        /// 更新一条数据
        /// </summary>
        bool Update(bi_itemParam model);

        /// <summary>
        /// 删除一条数据
        /// </summary>
        bool Delete(int softid, int item_id);

        /// <summary>
        /// 获取菜品主档
        /// </summary>
        List<bi_itemParam> GetItemNameByID(int softid, string item_id);

        /// <summary>
        /// 获取菜品主档
        /// </summary>
        List<bi_itemParam> GetItemModel(int softid, string item_id);

        /// <summary>
        /// 获得最大菜品编号的ID
        /// </summary>
        int GetMaxId(int softId);

        /// <summary>
        /// itemNo, pos_menu and branch_no are strings; islike is optional and defaults to true when
        /// a caller leaves it out.
        /// </summary>
        List<bi_itemParam> GetItemList(int softid, string itemNo, string pos_menu, string branch_no, bool islike = true);

        /// <summary>
        /// Looks up by item number only, without the menu and branch filters of GetItemList.
        /// </summary>
        List<bi_itemParam> GetItem(int softid, string itemNo);

        /// <summary>
        /// 获取菜品主档
        /// </summary>
        List<bi_itemParam> GetItemInfoList(int softid);

        /// <summary>
        /// 获取菜品主档
        /// </summary>
        List<bi_itemParam> GetMenuItemInfoList(int softid, string menu_no);

        /// <summary>
        /// 获取有套餐套餐
        /// </summary>
        List<bi_itemParam> GetItemcsList(int softid);

        /// <summary>
        /// 获取有套餐行的套餐
        /// </summary>
        List<bi_itemParam> GetItemcsList(int softid, string menu_no);

        /// <summary>
        /// 获取有有设置套餐菜品
        /// </summary>
        List<bi_itemParam> GetItemcsdetailList(int softid, int itemId, int child_id);

        /// <summary>
        /// 获得所有菜品信息
        /// </summary>
        List<bi_itemParam> GetItemId(int softid, string dcb_no);

        /// <summary>
        /// Returns a single branch number as a string for the item described by param.
        /// </summary>
        string GetBranchNo(bi_itemParam param);
    
        /// <summary>
        /// Names one item by softid and item id, with sheet_no and sheet_sort also part of the
        /// lookup.
        /// </summary>
        string GetItemName(int softid, int item_id, string sheet_no, int sheet_sort);

        /// <summary>
        /// 菜类是否可分配该机号
        /// </summary>
        bool isBranchCls(int softid, string branchNo, string clsNo);

        /// <summary>
        /// 根据菜品编号获取菜品主档
        /// </summary>
        List<bi_itemParam> WXGetItemModel(int softid, string item_id);

        /// <summary>
        /// 获取菜品主档
        /// </summary>
        List<bi_itemParam> GetListItemInfo(bi_itemParam Param);

        //获取菜品打印标签数量
        int GetPrintLabelQty(bi_itemParam condition);

        //获取菜品打印标签
        List<bi_itemParam> GetPrintLabelList(bi_itemParam condition, out int iPageSize);

        //获得菜单菜品，点菜搜索用
        List<bi_itemParam> GetMenuItemLst(bi_itemParam condition);

        /// <summary>
        /// Paged item list; the out value carries a paging figure back.
        /// </summary>
        List<bi_itemParam> GetPageLst(bi_itemParam condition, out int iPageSize);
        //获取主菜
        List<bi_itemParam> GetEntreeItem(int softid, string menu_no, out int iPageSize);
        /// <summary>
        /// Overload of GetEntreeItem without a menu number.
        /// </summary>
        List<bi_itemParam> GetEntreeItem(int softid, out int iPageSize);
        /// <summary>
        /// Reads item records by softid alone.
        /// </summary>
        List<bi_itemParam> GetRedisData(int softid);
    }

}
