/*
 * Declares access to combo data. It offers counts and checks by softid and item ids, lookups of
 * combos by a component condition, and a paged query of combo options.
 */
using MILELOR.Food.Model;
using System.Collections.Generic;

namespace MILELOR.Food.DAL
{
    public interface IDalItemDetail
    {

        #region BasicMethod
        /// <summary>
        /// Overload by item id that returns an int; the other GetItemcs overload takes a condition
        /// object and returns items.
        /// </summary>
        int GetItemcs(int softid, int itemId);
        /// <summary>
        /// Checks one parent and child item pair.
        /// </summary>
        bool EstimateItemcs(int softid, int itemId, int childId);

        /// <summary>
        /// Same check as EstimateItemcs, with a chgId added to the key.
        /// </summary>
        bool EstimateItemcsdetail(int softid, int itemId, int childId, int chgId);

        /// <summary>
        /// 查询菜品绑定子成分套餐信息
        /// </summary>
        /// <param name="param">查询条件</param>
        List<bi_itemParam> GetItemcs(bi_itemcsParam param);

        /// <summary>
        /// 查询菜品所属套餐信息
        /// </summary>
        /// <param name="param">查询条件</param>
        List<bi_itemcs_detailParam> GetAllItemcs(bi_itemcs_detailParam param);
        /// <summary>
        /// 查询菜品明细表里包含菜品的套餐信息
        /// </summary>
        /// <param name="param">查询条件</param>
        List<bi_itemParam> GetItemcsdetail(bi_itemcsParam param);

        //获取套餐选项
        List<bi_itemcs_detailParam> GetPageLst(bi_itemcs_detailParam condition, out int iPageSize);

        #region Redis数据

        /// <summary>
        /// Reads combo option records by softid alone.
        /// </summary>
        List<bi_itemcs_detailParam> GetRedisData(int softid);
        #endregion
        #endregion  BasicMethod

    }
}
