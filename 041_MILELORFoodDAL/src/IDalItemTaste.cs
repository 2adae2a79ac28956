/*
 * Declares reads of item tastes: the tastes bound to one item, all tastes of a softid, a paged
 * search, and a paged form of the per-item list.
 */
using MILELOR.Food.Model;
using System.Collections.Generic;

namespace MILELOR.Food.DAL
{
    public interface IDalItemTaste
    {
        /// <summary>
        /// 获得菜品绑定口味列表  1. 菜单菜品定义的 2. 全部口味（菜单菜品定义里没定义的）
        /// </summary>
        List<bi_itemtasteParam> GetTasteLst(int softid, int itemId);
        /// <summary>
        /// Takes only softid, so the result is not limited to one item.
        /// </summary>
        List<bi_itemtasteParam> GetAllTasteList(int softid);

        /// <summary>
        /// 根据条件查询所有菜品口味
        /// </summary>
        List<bi_itemtasteParam> GetPageLst(bi_itemtasteParam condition, out int iPageSize);

        /// <summary>
        /// 获得菜品绑定口味列表  1. 菜单菜品定义的 2. 全部口味（菜单菜品定义里没定义的）
        /// </summary>
        List<bi_itemtasteParam> GetTasteNoData(int softid, int itemId, out int iPageSize);
    }
}
