/*
 * Reads taste records from the MySQL tables bi_itemtaste (item-to-taste links) and bi_taste (taste
 * definitions), filtered by softid, and maps each DataTable result to a list of bi_itemtasteParam
 * through ToModel. GetTasteLst and GetAllTasteList run one unpaged query each through
 * DBHelperMySQL.QueryTable. GetPageLst and GetTasteNoData build a PageQueryParam and pass it to
 * DalCommand.MySqlGetPageData. GetPageLst falls back to the whole taste list when an item has no
 * linked tastes. No state is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using MySql.Data.MySqlClient;

using MILELOR.Food.Model;
using MILELOR.Utility;
using MILELOR.DBUtility;
using MILELOR.Food.DAL.ConvertToModel;

namespace MILELOR.Food.DAL.ItemInfo
{
    /// <summary>
    /// 菜品口味法数据访问类。
    /// </summary>
    public class DalItemTaste : ItemTasteCommon, IDalItemTaste
    {
        /// <summary>
        /// 菜品可以选择的口味
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="itemId"></param> 
        /// <returns></returns>
        public List<bi_itemtasteParam> GetTasteLst(int softid, int itemId)
        {
            StringBuilder strSql = new StringBuilder();
            // Joins each item link to its taste definition on softid and taste_no, so only tastes
            // linked to itemId come back.
            strSql.Append(" select b.item_id,c.* from bi_itemtaste b ,bi_taste c ");
            strSql.Append("   where  b.softid =c.softid");
            strSql.AppendFormat("  and  b.softid={0} and b.item_id={1} and b.taste_no=c.taste_no", softid, itemId);
            return ToModel(DBHelperMySQL.QueryTable(strSql.ToStringEx()));
        } 

        /// <summary>
        /// 获取的所有口味列表
        /// </summary>
        /// <param name="softid"></param>
        /// <returns></returns>
        public List<bi_itemtasteParam> GetAllTasteList(int softid)
        {
            StringBuilder strSql = new StringBuilder();
            // Adds a single-space item_id column so rows from bi_taste alone match the joined
            // shape that ToModel reads.
            strSql.Append(" select *,' ' as item_id  from bi_taste ");
            strSql.AppendFormat("where  softid={0}", softid);
            return ToModel(DBHelperMySQL.QueryTable(strSql.ToStringEx()));
        } 

        public List<bi_itemtasteParam> GetPageLst(bi_itemtasteParam condition, out int iPageSize)
        {
            PageQueryParam param = new PageQueryParam();
            StringBuilder strSqlWhere = new StringBuilder();
            param.iPageIndex = condition.iPageIndex;
            param.iPageSize = condition.iPageSize;
            // Starts at zero so the out value is defined even when the method returns null or
            // throws.
            iPageSize = 0;

            param.sFiled = "  b.item_id,c.*  ";
            param.sTableName = " bi_itemtaste b ,bi_taste c ";
            // Each where fragment begins with "and" so fragments can be appended in any order.
            strSqlWhere.Append("     and   b.softid =c.softid");
            if (!string.IsNullOrWhiteSpace(condition.taste_type))
            {
                // taste_type is the only text value taken from the caller, and it is escaped
                // before being quoted. The numeric ids are formatted as integers.
                strSqlWhere.AppendFormat("  and  c.taste_type='{0}'", MySqlHelper.EscapeString(condition.taste_type));
            }
            // For softid 3, item 15 and no taste_type, the where text becomes " and b.softid
            // =c.softid and b.softid=3 and b.item_id=15 and b.taste_no=c.taste_no".
            strSqlWhere.AppendFormat("  and  b.softid={0} and b.item_id={1} and b.taste_no=c.taste_no", condition.softid, condition.item_id); 
            param.sOverKey = "b.taste_no";
            param.sOrderBy = "taste_no";
            param.softid = condition.softid;
            param.sWhere = strSqlWhere.ToStringEx();

            try
            {
                PageQueryResult result = DalCommand.MySqlGetPageData(param, false);

                // A non-null result with no table means the item has no linked tastes, so every
                // taste of the softid is queried instead. A null result skips this and returns
                // null below.
                if (result != null && result.dts == null)
                {
                    // A new parameter object and builder keep the join conditions out of the
                    // fallback query. A failure from here on logs the fallback where text.
                    param = new PageQueryParam();
                    strSqlWhere = new StringBuilder();
                    param.iPageIndex = condition.iPageIndex;
                    param.iPageSize = condition.iPageSize;
                    // Puts the requested item id into each fallback row as a quoted literal, so
                    // callers see the rows as belonging to that item.
                    param.sFiled = " * ,'" + condition.item_id.ToString() + "' as item_id ";
                    param.sTableName = " bi_taste ";
                    if (!string.IsNullOrWhiteSpace(condition.taste_type))
                    {
                        strSqlWhere.AppendFormat("  and  taste_type='{0}'", MySqlHelper.EscapeString(condition.taste_type));
                    }
                    strSqlWhere.AppendFormat("  and  softid={0} ", condition.softid); 
                    param.sOverKey = "taste_no";
                    param.sOrderBy = "taste_no";
                    param.softid = condition.softid;
                    param.sWhere = strSqlWhere.ToStringEx();

                    result = DalCommand.MySqlGetPageData(param, false);
                }

                if (result != null)
                {
                    // The out value is copied from whichever query ran last.
                    iPageSize = result.iPageSize;
                    return ToModel(result.dts);
                }

                return null;
            }
            catch (Exception ex)
            {
                // The where text is logged with the exception before it is rethrown to the caller.
                Log.WriteLog(typeof(DalItemTaste), ex.ToString() + ";sql=" + strSqlWhere.ToStringEx());
                throw ex;
            }

        }

        public List<bi_itemtasteParam> GetTasteNoData(int softid, int itemId, out int iPageSize)
        {
            PageQueryParam param = new PageQueryParam();
            StringBuilder strSqlWhere = new StringBuilder();
            iPageSize = 0;

            // Lists taste columns one by one instead of using c.*, with item_id taken from the
            // link table.
            param.sFiled = "a.item_id,b.softid, b.taste_no, b.taste_name, b.taste_type, b.qty_dou, b.add_type, b.add_range, b.taste_sort, b.addchg_flag";
            param.sTableName = " bi_itemtaste a ,bi_taste b ";
            param.sOverKey = "a.softid,a.taste_no";
            param.sOrderBy = "taste_no";
            param.softid = softid;
            // iPageIndex is never set here, so the pager receives its default value alongside this
            // page size.
            param.iPageSize = -1;
            strSqlWhere.Append(" and a.softid=b.softid and a.taste_no=b.taste_no");
            strSqlWhere.AppendFormat(" and a.softid={0} and a.item_id={1} ", softid, itemId);
            param.sWhere = strSqlWhere.ToStringEx();

            try
            {
                PageQueryResult result = DalCommand.MySqlGetPageData(param, false);

                if (result != null)
                {
                    iPageSize = result.iPageSize;
                    return ToModel(result.dts);
                }

                return null;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalItemTaste), ex.ToString() + ";sql=" + strSqlWhere.ToStringEx());
                throw ex;
            }
        }
    }
}
