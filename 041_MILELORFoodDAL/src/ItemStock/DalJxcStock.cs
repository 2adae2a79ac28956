/*
 * Maps jxc_stock rows, which hold stock_qty, cost_prc, cost_amt and last_prc per softid, branch_no
 * and item_id, to jxc_stockParam objects through DBHelperMySQL. The single-row calls address a row
 * by that three-column key and report success from affected or returned rows. GetLists runs a
 * select that is either unfiltered or filtered by the caller's condition. GetPageLst joins bi_item
 * and hands paging to DalCommand.MySqlGetPageData. Every method except the constructor is virtual,
 * so a subclass can replace any step.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using MySql.Data.MySqlClient;
using MILELOR.DBUtility;
using System.Collections.Generic;
using MILELOR.Food.Model;
using MILELOR.Utility;
using MILELOR.Food.DAL.Interface;

namespace MILELOR.Food.DAL.ItemStock
{
    /// <summary>
    /// 数据访问类:jxc_stock
    /// </summary>
    public class DalJxcStock : JxcStockCommon, IDalJxcStock
    {
        public DalJxcStock()
        { }
        #region  BasicMethod
                /// <summary>
        /// 是否存在该记录
        /// </summary>
        public virtual bool Exists(int softid,string branch_no,int item_id)
        {
            // A parameterised count on the full key. There is no try/catch, so database errors
            // reach the caller.
            StringBuilder strSql=new StringBuilder();
            strSql.Append("select count(1) from jxc_stock");
            strSql.Append(" where softid=@softid and branch_no=@branch_no and item_id=@item_id ");
			MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@branch_no", MySqlDbType.VarChar,6),
					new MySqlParameter("@item_id", MySqlDbType.Int32,4)			};
			parameters[0].Value = softid;
			parameters[1].Value = branch_no;
			parameters[2].Value = item_id;

			return DBHelperMySQL.Exists(strSql.ToString(),parameters);
        }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public virtual bool Add(MILELOR.Food.Model.jxc_stockParam model)
        {
            // Inserts every column as given on the model; cost_amt is stored as passed, not
            // computed from stock_qty and cost_prc.
            StringBuilder strSql=new StringBuilder();
            strSql.Append("insert into jxc_stock(");
            strSql.Append("softid,branch_no,item_id,stock_qty,cost_prc,cost_amt,last_prc)");
            strSql.Append(" values (");
            strSql.Append("@softid,@branch_no,@item_id,@stock_qty,@cost_prc,@cost_amt,@last_prc)");
			MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@branch_no", MySqlDbType.VarChar,6),
					new MySqlParameter("@item_id", MySqlDbType.Int32,4),
					new MySqlParameter("@stock_qty", MySqlDbType.Decimal,13),
					new MySqlParameter("@cost_prc", MySqlDbType.Decimal,13),
					new MySqlParameter("@cost_amt", MySqlDbType.Decimal,13),
					new MySqlParameter("@last_prc", MySqlDbType.Decimal,13)};
			parameters[0].Value = model.softid;
			parameters[1].Value = model.branch_no;
			parameters[2].Value = model.item_id;
			parameters[3].Value = model.stock_qty;
			parameters[4].Value = model.cost_prc;
			parameters[5].Value = model.cost_amt;
			parameters[6].Value = model.last_prc;

			// True only when at least one row was inserted.
			if (DBHelperMySQL.ExecuteSql(strSql.ToString(),parameters) > 0)
			{
				return true;
			}
			return false;
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public virtual bool Update(MILELOR.Food.Model.jxc_stockParam model)
        {
            // Overwrites all four value columns with the model's values, unlike the delta update
            // in DalItemNothing. A missing key gives 0 affected rows and false.
            StringBuilder strSql=new StringBuilder();
            strSql.Append("update jxc_stock set ");
            strSql.Append("stock_qty=@stock_qty,");
			strSql.Append("cost_prc=@cost_prc,");
			strSql.Append("cost_amt=@cost_amt,");
			strSql.Append("last_prc=@last_prc");
			strSql.Append(" where softid=@softid and branch_no=@branch_no and item_id=@item_id ");
			MySqlParameter[] parameters = {
					new MySqlParameter("@stock_qty", MySqlDbType.Decimal,13),
					new MySqlParameter("@cost_prc", MySqlDbType.Decimal,13),
					new MySqlParameter("@cost_amt", MySqlDbType.Decimal,13),
					new MySqlParameter("@last_prc", MySqlDbType.Decimal,13),
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@branch_no", MySqlDbType.VarChar,6),
					new MySqlParameter("@item_id", MySqlDbType.Int32,4)};
			parameters[0].Value = model.stock_qty;
			parameters[1].Value = model.cost_prc;
			parameters[2].Value = model.cost_amt;
			parameters[3].Value = model.last_prc;
			parameters[4].Value = model.softid;
			parameters[5].Value = model.branch_no;
			parameters[6].Value = model.item_id;

			if (DBHelperMySQL.ExecuteSql(strSql.ToString(),parameters) > 0)
			{
				return true;
			}
			return false;
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public virtual bool Delete(int softid,string branch_no,int item_id)
        {
			
            // Removes only rows matching the full key; returns false when none matched.
            StringBuilder strSql=new StringBuilder();
            strSql.Append("delete from jxc_stock ");
			strSql.Append(" where softid=@softid and branch_no=@branch_no and item_id=@item_id ");
			MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@branch_no", MySqlDbType.VarChar,6),
					new MySqlParameter("@item_id", MySqlDbType.Int32,4)			};
			parameters[0].Value = softid;
			parameters[1].Value = branch_no;
			parameters[2].Value = item_id;

			if (DBHelperMySQL.ExecuteSql(strSql.ToString(),parameters) > 0)
			{
				return true;
			}
			return false;
        }


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public virtual MILELOR.Food.Model.jxc_stockParam GetModel(int softid,string branch_no,int item_id)
        {
			
            StringBuilder strSql=new StringBuilder();
            strSql.Append("select   softid,branch_no,item_id,stock_qty,cost_prc,cost_amt,last_prc from jxc_stock ");
			// LIMIT 1 keeps the result to a single row even if several rows share the key.
			strSql.Append(" where softid=@softid and branch_no=@branch_no and item_id=@item_id LIMIT 1 ");
			MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@branch_no", MySqlDbType.VarChar,6),
					new MySqlParameter("@item_id", MySqlDbType.Int32,4)			};
			parameters[0].Value = softid;
			parameters[1].Value = branch_no;
			parameters[2].Value = item_id;

			jxc_stockParam model=new jxc_stockParam();
			DataSet ds=DBHelperMySQL.Query(strSql.ToString(),parameters);
			// Reads only the first table. No rows yields null, not an empty model, so callers must
			// check for null.
			if(ds.Tables[0].Rows.Count>0)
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
        public virtual List<jxc_stockParam> GetLists(int softid,string strWhere)
        {
            
            // Models are built only when a DataSet with at least one table comes back; otherwise
            // the result is an empty list.
            DataSet dt = GetList(softid, strWhere);
            if (dt!=null&&dt.Tables.Count>0)
            {
                return ToModel(dt.Tables[0]);
            }
            return new List<jxc_stockParam>();
        }


        protected virtual DataSet GetList(int softid,string strWhere)
        {
            StringBuilder strSql=new StringBuilder();
            strSql.Append("select softid,branch_no,item_id,stock_qty,cost_prc,cost_amt,last_prc ");
            strSql.Append(" FROM jxc_stock ");
            // strWhere is appended as raw SQL after "where", so it must be a complete condition
            // and must not be null, because Trim is called on it. A blank string selects every row
            // of the table.
            if(strWhere.Trim()!="")
            {
                strSql.Append(" where "+strWhere);
            }
            return DBHelperMySQL.Query(strSql.ToString());
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>

        public virtual List<jxc_stockParam> GetPageLst(jxc_stockParam param, out PageQueryResult queryResult)
        {
            try
            {
                PageQueryParam q = new PageQueryParam();
                StringBuilder strWhere = new StringBuilder();
                q.iPageIndex = param.iPageIndex;
                // Page index and size come straight from param, unlike the fixed -1 size in
                // DalItemNothing.
                q.iPageSize = param.iPageSize;
                q.sFiled = " a.softid,b.branch_no,a.item_id,a.item_name,a.item_subno,a.unit_no,b.stock_qty,b.cost_prc, b.cost_amt, b.last_prc ";
                q.sTableName = "jxc_stock b,bi_item a";
                strWhere.Append(" and a.softid=b.softid and a.item_id=b.item_id ");
                strWhere.AppendFormat(" and a.softid={0}", param.softid);
                // Only items with stock_flag '1' are listed.
                strWhere.Append(" and stock_flag='1'"); 
                // A branch_no of "*" means all branches, and any other value is matched as a
                // prefix; for example, "01" matches "01", "0101" and "012". branch_no must not be
                // null, since Equals is called on it.
                if (!param.branch_no.Equals("*"))
                {
                    strWhere.AppendFormat(" and b.branch_no like'{0}%' ", MySqlHelper.EscapeString(param.branch_no));
                }

                // item_id is turned into a string and skipped when it is blank or "0", so 0 means
                // no item filter.
                if (!string.IsNullOrWhiteSpace(MILELOR.Utility.Utils.ToStringEx(param.item_id)) && MILELOR.Utility.Utils.ToStringEx(param.item_id) != "0")
                {
                    strWhere.AppendFormat( " and  a.item_id={0}",param.item_id );
                }

                if (!string.IsNullOrWhiteSpace(param.item_name))
                {
                    // The escaped item_name is matched as a substring of the item name, sub number
                    // or barcode, so one search box covers all three.
                    strWhere.AppendFormat(" and (a.item_name like'%{0}%' or a.item_subno like '%{0}%' or a.item_barcode like '%{0}%')", MySqlHelper.EscapeString(param.item_name));
                }

                q.sOverKey = " a.softid,branch_no,a.item_id";
                q.sOrderBy = " softid,branch_no,item_id";
                q.softid = param.softid;
                q.ToChinNameLst = new List<pubQueryModel> { MILELOR.Food.Model.pubQueryModel.GetBranchName_Switch };
                q.sWhere = strWhere.ToStringEx();
                 
                queryResult = DalCommand.MySqlGetPageData(q, false);
                // A null result or null table gives an empty list; otherwise every row of the
                // table is mapped.
                if( queryResult != null && queryResult.dts != null){
               return DataRowToModel(queryResult.dts);
                }
                return new List<jxc_stockParam>();
            }
            catch (Exception ex)            
            {

                // Database errors are rethrown to the caller rather than logged.
                throw ex;
            }
        }
        #endregion  BasicMethod
    }
}
