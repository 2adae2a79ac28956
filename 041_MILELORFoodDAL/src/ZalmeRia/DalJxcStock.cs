/*
 * Stores and reads per-branch stock rows in jxc_stock. Each row is identified by softid, branch_no
 * and item_id and holds quantity, cost price, cost amount and last price. Exists, Add, Update,
 * Delete and GetModel use named parameters on that three-part key. GetLists runs a where clause
 * supplied by the caller, and GetPageLst joins stock to bi_item to return one filtered page. Add
 * and Update are separate: Update changes only an existing row and Add inserts without checking,
 * so callers choose between them, for example by calling Exists first.
 */
using System;
using System.Text;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using MILELOR.DBUtility;//Please add references
using MILELOR.Utility;
using MILELOR.Food.Model;
  
namespace MILELOR.Food.DAL.ZalmeRia
{
    /// <summary>
    /// 数据访问类:jxc_stock
    /// </summary>
    public class DalJxcStock : JxcStockCommon,  MILELOR.Food.DAL.Interface.IDalJxcStock
    {
        #region 扩展方法

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(int softid, string branch_no, int item_id)
        {
            // Counts rows with the full key, and the helper's Exists turns that count into the
            // boolean.
            StringBuilder strSql=new StringBuilder();
            strSql.Append("select count(1) from jxc_stock");
            strSql.Append(" where softid=@softid and branch_no=@branch_no and item_id=@item_id ");
            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					new SqlParameter("@item_id", SqlDbType.Int)};
            parameters[0].Value = softid;
            parameters[1].Value = branch_no;
            parameters[2].Value = item_id;
            return DbHelper.GetDbHelper(softid).Exists(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(jxc_stockParam model)
        {
            StringBuilder strSql=new StringBuilder();
            strSql.Append("insert into jxc_stock(");
            strSql.Append("softid,branch_no,item_id,stock_qty,cost_prc,cost_amt,last_prc)");
            strSql.Append(" values (");
            // All seven columns are written from the model. No existence check is made, so the
            // result of a second Add with the same key depends on the table's constraints.
            strSql.Append("@softid,@branch_no,@item_id,@stock_qty,@cost_prc,@cost_amt,@last_prc)");
            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					new SqlParameter("@item_id", SqlDbType.Int),
					new SqlParameter("@stock_qty", SqlDbType.Decimal,13),
					new SqlParameter("@cost_prc", SqlDbType.Decimal,13),
					new SqlParameter("@cost_amt", SqlDbType.Decimal,13),
					new SqlParameter("@last_prc", SqlDbType.Decimal,13)};
            parameters[0].Value = model.softid;
            parameters[1].Value = model.branch_no;
            parameters[2].Value = model.item_id;
            parameters[3].Value = model.stock_qty;
            parameters[4].Value = model.cost_prc;
            parameters[5].Value = model.cost_amt;
            parameters[6].Value = model.last_prc;
            // True only when the insert affected at least one row.
            int rows=DbHelper.GetDbHelper(model.softid).ExecuteSqlCount(strSql.ToString(),parameters);
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(jxc_stockParam model)
        {
            StringBuilder strSql=new StringBuilder();
            strSql.Append("update jxc_stock set ");
            strSql.Append("stock_qty=@stock_qty,");
            strSql.Append("cost_prc=@cost_prc,");
            strSql.Append("cost_amt=@cost_amt,");
            strSql.Append("last_prc=@last_prc");
            // Only the four value columns change. The key columns sit in the where clause, so an
            // Update can never move a row to another branch or item.
            strSql.Append(" where softid=@softid and branch_no=@branch_no and item_id=@item_id ");
            // The array order differs from the SQL text. Values bind by parameter name, so each
            // Value index must stay paired with the name created at that position.
            SqlParameter[] parameters = {
					new SqlParameter("@stock_qty", SqlDbType.Decimal,13),
					new SqlParameter("@cost_prc", SqlDbType.Decimal,13),
					new SqlParameter("@cost_amt", SqlDbType.Decimal,13),
					new SqlParameter("@last_prc", SqlDbType.Decimal,13),
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					new SqlParameter("@item_id", SqlDbType.Int,4)};
            parameters[0].Value = model.stock_qty;
            parameters[1].Value = model.cost_prc;
            parameters[2].Value = model.cost_amt;
            parameters[3].Value = model.last_prc;
            parameters[4].Value = model.softid;
            parameters[5].Value = model.branch_no;
            parameters[6].Value = model.item_id;

            // Returns false when no row has the key, so updating a missing row inserts nothing.
            int rows=DbHelper.GetDbHelper(model.softid).ExecuteSqlCount(strSql.ToString(),parameters);
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int softid, string branch_no, int item_id)
        {
            StringBuilder strSql=new StringBuilder();
            strSql.Append("delete from jxc_stock ");
            strSql.Append(" where softid=@softid and branch_no=@branch_no and item_id=@item_id ");
            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					new SqlParameter("@item_id", SqlDbType.Int)};
            parameters[0].Value = softid;
            parameters[1].Value = branch_no;
            parameters[2].Value = item_id;

            // Returns false when nothing matched the key, so deleting a missing row is not an
            // error.
            int rows = DbHelper.GetDbHelper(softid).ExecuteSqlCount(strSql.ToString(), parameters);
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 获得数据实体
        /// </summary>
        public jxc_stockParam GetModel(int softid, string branch_no, int item_id)
        {
            StringBuilder strSql=new StringBuilder();
            jxc_stockParam model = new jxc_stockParam(); ;
            strSql.Append("select   softid,branch_no,item_id,stock_qty,cost_prc,cost_amt,last_prc from jxc_stock ");
            // LIMIT 1 keeps at most one row even if the key were duplicated.
            strSql.Append(" where softid=@softid and branch_no=@branch_no and item_id=@item_id LIMIT 1 ");
            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@branch_no", SqlDbType.VarChar,6),
					new SqlParameter("@item_id", SqlDbType.Int)};
            parameters[0].Value = softid;
            parameters[1].Value = branch_no;
            parameters[2].Value = item_id;
            DataSet ds = new DbHelper(softid).Query(strSql.ToString(), parameters);
            // Returns null when the key is absent; otherwise it maps the first row with
            // DataRowToModel.
            if (ds.Tables[0].Rows.Count > 0)
            {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public List<jxc_stockParam> GetLists(int softid, string strWhere)
        {
            DataSet ds = GetList(softid, strWhere);
            if (ds != null || ds.Tables.Count>0)
            {
                return ToModel(ds.Tables[0]);
            }

            return new List<jxc_stockParam>();
        }
        protected DataSet GetList(int softid, string strWhere)
        {
            StringBuilder strSql=new StringBuilder();
            strSql.Append("select softid,branch_no,item_id,stock_qty,cost_prc,cost_amt,last_prc ");
            strSql.Append(" FROM jxc_stock ");
            // strWhere is appended as raw SQL after " where ", so it must be a complete condition
            // without the keyword. Blank or whitespace-only text returns every row, since no
            // softid filter is added here, and null text throws on Trim.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            // An empty parameter array is passed because any values are already inside strWhere.
            return new DbHelper(softid).Query(strSql.ToString(), new SqlParameter[0]);
        }
        /// <summary>
        /// 分页查询
        /// </summary>
        public  List<jxc_stockParam> GetPageLst(jxc_stockParam param,out PageQueryResult queryResult)
        {
            try
            {
                PageQueryParam query = new PageQueryParam();
                StringBuilder where = new StringBuilder();
                query.iPageIndex = param.iPageIndex;
                query.iPageSize = param.iPageSize;

                              query.sFiled = " a.softid,b.branch_no,a.item_id,a.item_name,a.item_subno,a.unit_no,b.stock_qty,b.cost_prc, b.cost_amt, b.last_prc ";
                // Stock rows are joined to bi_item on tenant and item, and only items with
                // stock_flag '1' are listed.
                query.sTableName = "jxc_stock b,bi_item a";
                where.Append(" and a.softid=b.softid and a.item_id=b.item_id ");
                where.AppendFormat(" and a.softid={0}", param.softid);
                where.Append(" and stock_flag='1'");
                // A branch_no of "*" lists every branch. Any other value is a prefix match, so
                // "01" also matches "0101", with backslashes and quotes doubled for the literal.
                // branch_no must not be null because Equals is called on it.
                if (!param.branch_no.Equals("*"))
                {
                     where.AppendFormat(" and b.branch_no like'{0}%' ", param.branch_no.Replace("\\", "\\\\").Replace("'", "''"));
                }
                             
                // item_id filters only when its text form is neither blank nor "0", so 0 or an
                // empty value lists all items.
                if (!string.IsNullOrWhiteSpace(Utils.ToStringEx(param.item_id)) && Utils.ToStringEx( param.item_id)!="0")
                {
                    where.AppendFormat(" and  a.item_id={0}",param.item_id);
                }
                // The name text is searched as a substring of item name, item_subno and barcode at
                // once.
                if (!string.IsNullOrWhiteSpace(param.item_name))
                {
                    where.AppendFormat(" and (a.item_name like'%{0}%' or a.item_subno like '%{0}%' or a.item_barcode like '%{0}%')",param.item_name.Replace("\\", "\\\\").Replace("'", "''"));
                }
                // Pages are ordered by tenant, branch and item, and the where text begins with "
                // and " like the other page filters.
                query.sOverKey = " a.softid,branch_no,a.item_id";
                query.sOrderBy = " softid,branch_no,item_id";
                query.softid = param.softid;
                query.ToChinNameLst = new List<pubQueryModel>() { pubQueryModel.ConvType};

                query.sWhere = Utils.ToStringEx(where);
                // The out queryResult comes from DalCommand.GetPageData, and its table is mapped
                // row by row with DataRowToModel.
                queryResult = DalCommand.GetPageData(query, false);

                if (queryResult != null || queryResult.dts != null)
                {
                    return DataRowToModel(queryResult.dts);
                }
                else
                {
                    return new List<jxc_stockParam>();
                }
            }
            catch (Exception ex)
            {

                // Unlike the other page queries, this one rethrows the exception without logging
                // it.
                throw ex;
            }
        }
        #endregion
        
    }
}
