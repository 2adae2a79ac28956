/*
 * Reads taste options from the bi_taste and bi_itemtaste tables of a SQLite database and returns
 * them as bi_taste model lists, single models or raw DataTables. Each public method opens its own
 * DbHelperSQLite, runs one or two parameterized queries limited to one softid, and passes the
 * resulting DataTable to one of two mappers. DataRowToModel fills the pricing columns and the
 * optional count column. DataRowToModel1 fills py_code and softid. No state is kept between calls,
 * so the methods can be called in any order.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SQLite;
using System.Collections.Generic;
using System.Linq;
using MILELOR.DBUtility;
using MILELOR.Cloud.POS.Model;
using Dapper;
using MILELOR.Utility;
namespace MILELOR.Cloud.POS.DAL
{
    /// <summary>
    /// 菜品口味查询
    /// </summary>
    public class DalTaste
    {
        #region 根据菜品ID查询菜品对应口味
        /// <summary>
        /// 获取菜品口味字段
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        private DataTable GetTasteData(int softid, string taste_type, int itemId=-1, string skey = "", int pageSize = 0, int pageIndex = 0)
        {

            // The same builder is first used for the count query and is then replaced before the
            // main query is built.
            StringBuilder strSql = new StringBuilder();
            DataTable data = null;
            // isHas stays false when itemId is zero or negative, including the default of -1. The
            // method then falls back to listing every taste of the given type instead of only the
            // tastes linked to the item.
            bool isHas = false;
            if (itemId > 0)
            {
                using (DbHelperSQLite dh = new DbHelperSQLite())
                {
                    strSql.Append("select count(*) from bi_itemtaste where  softid=@softid and item_id=@item_id");
                    SQLiteParameter[] paras = new SQLiteParameter[]{
				    new SQLiteParameter("@softid",DbType.Int32),
					new SQLiteParameter("@item_id",DbType.Int32)};
                    paras[0].Value = softid;
                    paras[1].Value = itemId;
                    // The item is treated as having its own tastes only when at least one
                    // bi_itemtaste row exists for it. For example, an item with 3 linked rows
                    // gives 3 > 0, which selects the first branch.
                    isHas = Utils.ToIntEx(dh.GetSingle(Utils.ToStringEx(strSql), paras)) > 0;
                }
            }
            if (isHas)
            {
                using (DbHelperSQLite dh = new DbHelperSQLite())
                {
                    strSql = new StringBuilder();
                    // The count subquery repeats the type and item filters but not the skey filter
                    // or the paging. Every row therefore carries the total number of item-linked
                    // tastes of this type, and a caller can read the total from any row of a page.
                    strSql.Append("select softid,taste_no,taste_name,taste_type,qty_dou,add_type,add_range,taste_sort,addchg_flag,(select count(*) from bi_taste where softid=@softid and taste_type=@taste_type and taste_no in (select taste_no from bi_itemtaste where softid=@softid and item_id=@item_id)) as count  from bi_taste ");
                    strSql.Append(" where softid=@softid and taste_type=@taste_type");
                    strSql.Append(" and taste_no in (select taste_no from bi_itemtaste where  softid=@softid and item_id=@item_id) ");
                    // An empty skey means no search filter. The check further down must match this
                    // one, so that @skey is bound exactly when the SQL refers to it.
                    if (skey != "")
                    {
                        strSql.Append(" and (taste_no like @skey or py_code like @skey)");
                    }
                    // Paging applies only when both values are nonzero, and pageIndex is 1-based.
                    // For example, pageIndex 3 and pageSize 10 give offset (3-1)*10 = 20, which
                    // produces "limit 20,10".
                    if (pageIndex != 0 && pageSize != 0) strSql.AppendFormat("limit {0},{1}", (pageIndex - 1) * pageSize, pageSize);
                    // Values are assigned by array index below, so the order of this array must
                    // stay softid, taste_type, item_id.
                    SQLiteParameter[] paras = new SQLiteParameter[]{
				    new SQLiteParameter("@softid",DbType.Int32,4),
                    new SQLiteParameter("@taste_type",DbType.String,3),
					new SQLiteParameter("@item_id",DbType.Int32,4)};
                    paras[0].Value = softid;
                    paras[1].Value = taste_type;
                    paras[2].Value = itemId;
                    if (skey != "")
                    {
                        // Concat returns a new array with @skey appended. The wildcards on both
                        // sides give a substring match on taste_no or py_code, so skey "ab" is
                        // bound as "%ab%".
                        paras = paras.Concat(new SQLiteParameter[]{
                            new SQLiteParameter("@skey",DbType.String) { Value = "%" + skey + "%" }}).ToArray();
                    }
                    data = dh.ExecuteDataTable(Utils.ToStringEx(strSql), paras);
                }
            }
            else
            {
                using (DbHelperSQLite dh = new DbHelperSQLite())
                {
                    strSql = new StringBuilder();
                    // When there is no item link, count is the number of all tastes of this type
                    // for the softid, again ignoring skey and paging.
                    strSql.Append("select softid,taste_no,taste_name,taste_type,qty_dou,add_type,add_range,taste_sort,addchg_flag,(select count(*) from bi_taste where softid=@softid and taste_type=@taste_type) as count  from bi_taste ");
                    strSql.Append(" where softid=@softid and taste_type=@taste_type ");
                    if (skey != "")
                    {
                        strSql.Append(" and (taste_no like @skey or py_code like @skey)");
                    }
                    if (pageIndex != 0 && pageSize != 0) strSql.AppendFormat("limit {0},{1}", (pageIndex - 1) * pageSize, pageSize);
                    SQLiteParameter[] paras = new SQLiteParameter[]{
				    new SQLiteParameter("@softid",DbType.Int32,4),
                    new SQLiteParameter("@taste_type",DbType.String,3)};
                    paras[0].Value = softid;
                    paras[1].Value = taste_type;                    
                    if (skey != "")
                    {
                        paras = paras.Concat(new SQLiteParameter[]{
                            new SQLiteParameter("@skey",DbType.String) { Value = "%" + skey + "%" }}).ToArray();
                    }
                    data = dh.ExecuteDataTable(Utils.ToStringEx(strSql), paras);
                }
            }
            return data;
        }


        /// <summary>
        /// 获取菜品口味字段
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public List<bi_taste> GetTasteModels(int softid, string taste_type,int itemId=-1, string skey = "", int pageSize = 0, int pageIndex = 0)
        {
            // The selected columns include count, so the models returned here have their count
            // field set.
            return DataRowToModel(GetTasteData(softid,taste_type,itemId,skey,pageSize,pageIndex));
        }
        #endregion
        #region 根据口味编号查询
        /// <summary>
        /// Looks up one taste by its number. This query selects no count column, so DataRowToModel
        /// leaves count at its default.
        /// </summary>
        private DataTable GetTasteData(int softId, string tasteNo)
        {

            StringBuilder strSql = new StringBuilder();
            DataTable data = null;
            using (DbHelperSQLite dh = new DbHelperSQLite())
            {
                strSql = new StringBuilder();
                strSql.Append("select softid,taste_no,taste_name,taste_type,qty_dou,add_type,add_range,taste_sort,addchg_flag  from bi_taste ");
                strSql.Append(" where softid=@softid and taste_no=@taste_no ");
                SQLiteParameter[] paras = new SQLiteParameter[]{
				    new SQLiteParameter("@softid",DbType.Int32,4),
					new SQLiteParameter("@taste_no",DbType.String,10)};
                paras[0].Value = softId;
                paras[1].Value = tasteNo;
                data = dh.ExecuteDataTable(Utils.ToStringEx(strSql), paras);
            }
            return data;
        }
        #endregion

        #region 普通菜品的口味查询
        /// <summary>
        /// Returns the first matching row, or null when the taste number is not found for this
        /// softid.
        /// </summary>
        public bi_taste GetTasteModel(int softId, string tasteNo, int pageSize = 0, int pageIndex = 0)
        {
            var model = DataRowToModel(GetTasteData(softId, tasteNo));
            if (model != null && model.Count > 0)
                return model[0];
            else
                return null;
        }
        #endregion      
        /// <summary>
        /// 表转实体
        /// </summary>
        /// <param name="dts"></param>
        /// <returns></returns>
        private List<bi_taste> DataRowToModel(DataTable dts)
        {
            // Expects a table that has the taste_no, taste_name, taste_type, qty_dou, add_type and
            // add_range columns, because a DataRow indexer throws for a missing column. A new
            // bi_taste is created for each row, so the list entries never share an instance.
            List<bi_taste> bts = new List<bi_taste>();
            bi_taste bt = new bi_taste();
            foreach (DataRow item in dts.Rows)
            {
                bt = new bi_taste();
                bt.taste_no = Utils.ToStringEx(item["taste_no"]);
                bt.taste_name = Utils.ToStringEx(item["taste_name"]);
                bt.taste_type = Utils.ToStringEx(item["taste_type"]);
                bt.qty_dou = Utils.ToStringEx(item["qty_dou"]);
                bt.add_type = Utils.ToStringEx(item["add_type"]);
                bt.add_range = Utils.ToDecimal(item["add_range"]);
                // Only the first GetTasteData overload selects count, so this check lets the same
                // mapper serve both query shapes.
                if (item.Table.Columns.Contains("count"))
                {
                    bt.count = Utils.ToIntEx(item["count"]);
                }
                bts.Add(bt);
            }
            return bts; 
        }
        #region 根据菜品ID查询菜品对应口味
        /// <summary>
        /// 获取菜品对应的口味
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public List<bi_taste> GetTasteModels(int softid, int itemId)
        {
            // Returns only the tastes that are linked to the item. Unlike the paged overload, this
            // one has no fallback to all tastes when the item has no links.
            return DataRowToModel(GetTasteData(softid, itemId));
        }
        /// <summary>
        /// 获取菜品口味字段
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        private DataTable GetTasteData(int softid,int itemId)
        {

            StringBuilder strSql = new StringBuilder();
            DataTable data = null;
            using (DbHelperSQLite dh = new DbHelperSQLite())
            {

                // The inner join drops any bi_itemtaste link whose taste_no has no matching
                // bi_taste row for the same softid.
                strSql.Append("  select a.taste_no,b.taste_name,b.taste_type,b.qty_dou,b.add_type, add_range from bi_itemtaste a ,bi_taste b ");
                strSql.Append("  where a.softid=b.softid  ");
                strSql.Append("  and a.taste_no=b.taste_no ");
                strSql.Append("  and a.softid=@softid  ");
                strSql.Append("  and a.item_id=@item_id  ");
                SQLiteParameter[] paras = new SQLiteParameter[]{
				    new SQLiteParameter("@softid",DbType.Int32),
					new SQLiteParameter("@item_id",DbType.Int32)};
                paras[0].Value = softid;
                paras[1].Value = itemId;
                data = dh.ExecuteDataTable(Utils.ToStringEx(strSql), paras);
            }
            return data;
        }

        /// <summary>
        /// 总条目数
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public int GetTasteCount(int softid, int itemId)
        {
            // Counts the link rows directly, without the join. The result can therefore exceed the
            // number of models that GetTasteModels(softid, itemId) returns when some links have no
            // bi_taste row.
            StringBuilder strSql = new StringBuilder();
            using (DbHelperSQLite dh = new DbHelperSQLite())
            {
                strSql.Append("  select count(1) from bi_itemtaste a   ");
                strSql.Append("  where  a.softid=@softid  ");
                strSql.Append("     and a.item_id=@item_id  ");
                SQLiteParameter[] paras = new SQLiteParameter[]{
				    new SQLiteParameter("@softid",DbType.Int32),
					new SQLiteParameter("@item_id",DbType.Int32)};
                paras[0].Value = softid;
                paras[1].Value = itemId;
                return Utils.ToIntEx(dh.GetSingle(Utils.ToStringEx(strSql), paras));
            }
        }
        /// <summary>
        /// Returns the raw table, with taste_no as its only column, without mapping it to models.
        /// </summary>
        public DataTable GetTasteNoData(int softid, int itemId)
        {
            StringBuilder strSql = new StringBuilder();
            DataTable data = null;
            using (DbHelperSQLite dh = new DbHelperSQLite())
            {
                strSql.Append("  select taste_no  from bi_itemtaste ");
                strSql.Append("  where  softid=@softid   and item_id=@item_id  ");
                SQLiteParameter[] paras = new SQLiteParameter[]{
				    new SQLiteParameter("@softid",DbType.Int32),
					new SQLiteParameter("@item_id",DbType.Int32)};
                paras[0].Value = softid;
                paras[1].Value = itemId;
                data = dh.ExecuteDataTable(Utils.ToStringEx(strSql), paras);
            }
            return data;
        }
        #endregion

        #region 所有菜口味
        /// <summary>
        /// 获取所有口味
        /// </summary>
        /// <param name="softid"></param>
        /// <returns></returns>
        public List<bi_taste> GetTasteModels(int softid)
        {
            // The query below selects py_code and softid but not qty_dou or add_range. That is why
            // it needs DataRowToModel1, since DataRowToModel would throw on the missing columns.
            return DataRowToModel1(GetTasteData(softid));
        }
        /// <summary>
        /// 所有口味数据
        /// </summary>
        /// <param name="softid"></param>
        /// <returns></returns>
        private DataTable GetTasteData(int softid)
        {
            StringBuilder strSql = new StringBuilder();
            DataTable data = null;
            using (DbHelperSQLite dh = new DbHelperSQLite())
            {
                strSql.Append("  select py_code,taste_name,taste_no,softid from bi_taste  ");
                strSql.Append("  where softid=@softid  ");
                SQLiteParameter[] paras = new SQLiteParameter[]{
				    new SQLiteParameter("@softid",DbType.Int32)};
                paras[0].Value = softid;
                data = dh.ExecuteDataTable(Utils.ToStringEx(strSql), paras);
            }
            return data;
        }
        #endregion


        #region 通过口味编号查询
        /// <summary>
        /// 获取口味
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="tasteNo"></param>
        /// <returns></returns>
        public bi_taste GetTaste(int softid, string tasteNo)
        {
            StringBuilder strSql = new StringBuilder();
            // Starts with an empty model, so a lookup that finds nothing returns an empty bi_taste
            // rather than null, unlike GetTasteModel.
            bi_taste result = new bi_taste();
            using (DbHelperSQLite dh = new DbHelperSQLite())
            {
                strSql.Append("  select py_code,taste_name,taste_no,softid,taste_type from bi_taste  ");
                strSql.Append("  where softid=@softid and taste_no=@tasteNo ");
                SQLiteParameter[] paras = new SQLiteParameter[]{
				    new SQLiteParameter("@softid",DbType.Int32),
                    new SQLiteParameter("@tasteNo",DbType.String)};
                paras[0].Value = softid;
                paras[1].Value = tasteNo;
                var data = dh.ExecuteDataTable(Utils.ToStringEx(strSql), paras);
                // Only the first row is used if several rows share the taste number.
                if (data != null && data.Rows != null && data.Rows.Count > 0)
                {
                    var list = DataRowToModel1(data);
                    if (list.Count > 0)
                    {
                        result = list.First();
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// 表转实体
        /// </summary>
        /// <param name="dts"></param>
        /// <returns></returns>
        private List<bi_taste> DataRowToModel1(DataTable dts)
        {
            List<bi_taste> bts = new List<bi_taste>();
            bi_taste bt = new bi_taste();
            foreach (DataRow item in dts.Rows)
            {
                bt = new bi_taste();
                bt.softid = Utils.ToIntEx(item["softid"]);
                bt.taste_no = Utils.ToStringEx(item["taste_no"]);
                bt.taste_name = Utils.ToStringEx(item["taste_name"]);
                // taste_type is copied only when the column exists and its value is not empty. A
                // DBNull value turns into "" through ToString and is skipped. The all-tastes query
                // does not select this column, so its models keep the default.
                if (item.Table.Columns.Contains("taste_type") && item["taste_type"] != null && item["taste_type"].ToString() != "")
                {
                    bt.taste_type = Utils.ToStringEx(item["taste_type"]);
                }
                bt.py_code = Utils.ToStringEx(item["py_code"]);
                bts.Add(bt);
            }
            return bts;
        }
        #endregion
    }
}
