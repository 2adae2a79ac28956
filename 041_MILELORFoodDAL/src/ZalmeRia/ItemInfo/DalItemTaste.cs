/*
 * Reads the tastes that can go with a dish for one softid and turns each result table into a
 * bi_itemtasteParam list through the inherited ToModel. GetTasteLst and GetAllTasteList build SQL
 * text and run it through a DbHelper created for that softid. GetPageLst and GetTasteNoData
 * instead fill a PageQueryParam and pass it to SrvCommand.GetPageData, which returns one page of
 * rows plus a page size. GetPageLst falls back from the dish's own linked tastes to the whole
 * taste list when the first query returns no table.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using MILELOR.DBUtility;
using MILELOR.Utility;
using System.Collections.Generic;
using System.Data.Common;
using MILELOR.Food.Model;

namespace MILELOR.Food.DAL.ZalmeRia.ItemInfo
{
	/// <summary>
	/// 数据访问类:DalItemTaste
    /// 描述；菜品口味
	/// </summary>
	public class DalItemTaste: ConvertToModel.ItemTasteCommon, IDalItemTaste
	{
        /// <summary>
        /// 获取某道菜的口味
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public List<bi_itemtasteParam> GetTasteLst(int softid,int itemId)
        {
            StringBuilder strSql = new StringBuilder();
            // Joins bi_itemtaste to bi_taste on softid, so each row carries the dish id plus every
            // bi_taste column; softid and itemId are formatted into the text as integers.
            strSql.Append(" select b.item_id,c.* from bi_itemtaste b ,bi_taste c ");
            strSql.Append("   where  b.softid =c.softid");
            // The taste_no match keeps only tastes linked to this dish, so a dish with no links
            // yields an empty table and an empty list.
            strSql.AppendFormat("  and  b.softid={0} and b.item_id={1} and b.taste_no=c.taste_no", softid ,itemId);

            DbHelper dbHelper = new DbHelper(softid);
            DataTable dtTaste = dbHelper.QueryTable(strSql.ToStringEx());
            return ToModel(dtTaste);
        }

        /// <summary>
        /// 获得所有的菜品口味（菜品口味设置界面使用）
        /// </summary>
        /// <param name="softid"></param>
        /// <returns></returns>
        public List<bi_itemtasteParam> GetAllTasteList(int softid)
        {
            StringBuilder strSql = new StringBuilder();
            // item_id is a one-space literal, so these unlinked rows fit the same model shape as
            // the joined rows from GetTasteLst.
            strSql.Append(" select *,' ' as item_id  from bi_taste ");
            strSql.AppendFormat("where  softid={0}",softid);

            DbHelper dbHelper = new DbHelper(softid);
            DataTable dtTaste = dbHelper.QueryTable(strSql.ToStringEx());
            return ToModel(dtTaste);
        }

        /// <summary>
        /// 菜品口味维护页面(微服务用) 20150623
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public List<bi_itemtasteParam> GetPageLst(bi_itemtasteParam condition, out int iPageSize)
        {
            #region 条件
            PageQueryParam param = new PageQueryParam();
            // Set to 0 first so the out value is still defined when the method returns null.
            iPageSize = 0;
            StringBuilder strWhere = new StringBuilder();
            param.iPageIndex = condition.iPageIndex;
            param.iPageSize = condition.iPageSize;
            param.sFiled = "  b.item_id,c.*  ";
            param.sTableName = " bi_itemtaste b ,bi_taste c ";

            // Each fragment starts with "and" because, as noted in DalPayInfo, the paging call
            // adds the where keyword itself.
            strWhere.Append("     and   b.softid =c.softid");

            if (!string.IsNullOrWhiteSpace(condition.taste_type))
            {
                // taste_type goes in as a quoted literal with single quotes doubled; a null, empty
                // or blank taste_type adds no filter.
                strWhere.AppendFormat("  and  c.taste_type='{0}'", condition.taste_type.Replace("'", "''"));
            }
            strWhere.AppendFormat("  and  b.softid={0} and b.item_id={1} and b.taste_no=c.taste_no", condition.softid, condition.item_id);
            param.sOverKey = "b.taste_no";
            param.sOrderBy = "taste_no";
            param.softid = condition.softid;

            param.sWhere = strWhere.ToStringEx();
            #endregion

            try
            {
                PageQueryResult data = SrvCommand.GetPageData(param);

                // A null table from the joined query triggers a second query over bi_taste alone,
                // built from a fresh param and where clause with the same paging and taste_type
                // filter.
                if (data.dts == null)
                {
                    param = new PageQueryParam();
                    strWhere = new StringBuilder();
                    param.iPageIndex = condition.iPageIndex;
                    param.iPageSize = condition.iPageSize;
                    // The requested dish id is written in as a literal, e.g. item_id 105 gives " *
                    // ,'105' as item_id ", so every taste comes back tagged with that dish even
                    // though none is linked to it.
                    param.sFiled = " * ,'" + condition.item_id.ToString() + "' as item_id ";
                    param.sTableName = " bi_taste ";

                    if (!string.IsNullOrWhiteSpace(condition.taste_type))
                    {
                        strWhere.AppendFormat("  and  taste_type='{0}'", condition.taste_type.Replace("'", "''"));
                    }
                    strWhere.AppendFormat("  and  softid={0} ", condition.softid);
                    param.sOverKey = "taste_no";
                    param.sOrderBy = "taste_no";
                    param.softid = condition.softid;

                    param.sWhere = strWhere.ToStringEx();

                    data = SrvCommand.GetPageData(param);
                }

                // iPageSize is only copied from the result when a result object came back;
                // otherwise it stays 0.
                if (data != null)
                {
                    iPageSize = data.iPageSize;
                    return ToModel(data.dts);
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                // The logged where text is the one in use at the time, so a failure in the
                // fallback query logs the rebuilt clause.
                Log.WriteLog(typeof(DalItemTaste), ex + ";sql=" + strWhere.ToStringEx());
                throw ex;
            }
        }

        /// <summary>
        /// 某菜品口味（微服务用）20150623
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public List<bi_itemtasteParam> GetTasteNoData(int softid,int itemId,out int iPageSize)
        {
            PageQueryParam param = new PageQueryParam();
            StringBuilder strWhere = new StringBuilder();
            iPageSize = 0;
            // Lists the bi_taste columns explicitly and takes item_id from the link table.
            param.sFiled = "a.item_id,b.softid, b.taste_no, b.taste_name, b.taste_type, b.qty_dou, b.add_type, b.add_range, b.taste_sort, b.addchg_flag";
            param.sTableName = " bi_itemtaste a ,bi_taste b ";
            param.sOverKey = "a.softid,a.taste_no";
            param.sOrderBy = "taste_no";
            param.softid = softid;
            // This query passes a fixed page size of -1 instead of a caller's value and sets no
            // page index.
            param.iPageSize = -1;


            // The join conditions sit in the where text because sTableName only lists the two
            // tables.
            strWhere.Append(" and a.softid=b.softid and a.taste_no=b.taste_no");
            strWhere.AppendFormat(" and a.softid={0} and a.item_id={1} ", softid ,itemId);
            param.sWhere = strWhere.ToStringEx();

            try
            {
                PageQueryResult data = SrvCommand.GetPageData(param);
                if (data != null)
                {
                    iPageSize = data.iPageSize;
                    return ToModel(data.dts);
                }
                else
                {
                    return null;
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalItemTaste), ex + ";sql=" + strWhere.ToStringEx());
                throw ex;
            }

        }
    }
}
