/*
 * Keeps per-branch item quantity rows in bi_itemnothing, where softid, branch_jg and item_id
 * together pick a row and each row holds kq_qty, use_qty and odd_qty. Add inserts a row and Exists
 * tests for one. Update and StrUpdate move a used amount from odd_qty to use_qty; Update runs the
 * statement at once, while StrUpdate only returns it as a CommandInfo for the caller to run.
 * GetAll, GetPageLst and GetRedisData join bi_item to add item names, and To or ToModels from the
 * base class turn the tables into models. Every method builds a new DbHelper from the softid for
 * its own call.
 */
using MILELOR.DBUtility;
using MILELOR.Food.DAL.Interface;
using MILELOR.Food.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace MILELOR.Food.DAL.ZalmeRia.ItemStock
{
    public class DalItemNothing : ItemNothingCommon, IDalItemNothing
    {
        /// <summary>
        /// Returns whether a row exists for the exact softid, branch and item; the answer comes
        /// from DbHelper.Exists on a count query.
        /// </summary>
        public bool Exists(int softid, string branch_jg, int item_id)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from bi_itemnothing");
            strSql.Append(" where softid=@softid and branch_jg=@branch_jg and item_id=@item_id ");
            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int),
                    new SqlParameter("@branch_jg", SqlDbType.VarChar ,4),	
                    new SqlParameter("@item_id", SqlDbType.Int)  
			};
            parameters[0].Value = softid;
            parameters[1].Value = branch_jg;
            parameters[2].Value = item_id;
            return new DbHelper(softid).Exists(strSql.ToString(), parameters);
        }

        /// <summary>
        /// Inserts one row with all three quantities and the creation date from the model, and
        /// returns true when at least one row was affected. It does not check for an existing row
        /// first, so Exists is the way to test beforehand.
        /// </summary>
        public bool Add(bi_itemnothingParam model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into bi_itemnothing(");
            strSql.Append("softid,branch_jg,item_id,kq_qty,use_qty,odd_qty,create_date)");
            strSql.Append(" values (");
            strSql.Append("@softid,@branch_jg,@item_id,@kq_qty,@use_qty,@odd_qty,@create_date)");
            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int),
                    new SqlParameter("@branch_jg", SqlDbType.VarChar ,4),
                    new SqlParameter("@item_id", SqlDbType.Int),
                    new SqlParameter("@kq_qty", SqlDbType.Decimal,13),
                    new SqlParameter("@use_qty", SqlDbType.Decimal,13),
                    new SqlParameter("@odd_qty", SqlDbType.Decimal,13),
                    new SqlParameter("@create_date", SqlDbType.DateTime)
               };
            parameters[0].Value = model.softid;
            parameters[1].Value = model.branch_jg;
            parameters[2].Value = model.item_id;
            parameters[3].Value = model.kq_qty;
            parameters[4].Value = model.use_qty;
            parameters[5].Value = model.odd_qty;
            parameters[6].Value = model.create_date;


            if (new DbHelper(model.softid).ExecuteSqlCount(strSql.ToString(), parameters) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public bool Update(bi_itemnothingParam model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update bi_itemnothing set ");
            strSql.Append("use_qty=use_qty+@use_qty,");
            strSql.Append("odd_qty=odd_qty-@use_qty");
            strSql.Append(" where softid=@softid and branch_jg=@branch_jg and item_id=@item_id ");
            SqlParameter[] parameters = {
				    new SqlParameter("@kq_qty", SqlDbType.Decimal,13),
                    new SqlParameter("@use_qty", SqlDbType.Decimal,13),
                    new SqlParameter("@odd_qty", SqlDbType.Decimal,13),
                    new SqlParameter("@softid", SqlDbType.Int),
                    new SqlParameter("@branch_jg", SqlDbType.VarChar ,4),
                    new SqlParameter("@item_id", SqlDbType.Int)
		                };
            parameters[0].Value = model.kq_qty;
            parameters[1].Value = model.use_qty;
            parameters[2].Value = model.odd_qty;
            parameters[3].Value = model.softid;
            parameters[4].Value = model.branch_jg;
            parameters[5].Value = model.item_id;
            if (new DbHelper(model.softid).ExecuteSqlCount(strSql.ToString(), parameters) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Builds the same statement and parameters as Update but runs nothing, so when and with
        /// what the command executes is up to the caller.
        /// </summary>
        public CommandInfo StrUpdate(bi_itemnothingParam model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update bi_itemnothing set ");
            strSql.Append("use_qty=use_qty+@use_qty,");
            strSql.Append("odd_qty=odd_qty-@use_qty");
            strSql.Append(" where softid=@softid and branch_jg=@branch_jg and item_id=@item_id ");
            SqlParameter[] parameters = {
				    new SqlParameter("@kq_qty", SqlDbType.Decimal,13),
                    new SqlParameter("@use_qty", SqlDbType.Decimal,13),
                    new SqlParameter("@odd_qty", SqlDbType.Decimal,13),
                    new SqlParameter("@softid", SqlDbType.Int),
                    new SqlParameter("@branch_jg", SqlDbType.VarChar ,4),
                    new SqlParameter("@item_id", SqlDbType.Int)
		                };
            parameters[0].Value = model.kq_qty;
            parameters[1].Value = model.use_qty;
            parameters[2].Value = model.odd_qty;
            parameters[3].Value = model.softid;
            parameters[4].Value = model.branch_jg;
            parameters[5].Value = model.item_id;

            return new CommandInfo(strSql.ToString(), parameters);
        }
        /// <summary>
        /// Rows whose item_id has no match in bi_item are dropped by the inner join.
        /// </summary>
        public List<bi_itemnothingParam> GetAll(int softid)
        {
            // The join matches on softid and item_id and filters a.softid, so rows for every
            // branch of that softid are returned.
            string strSql = @"select a.*,b.item_name from bi_itemnothing as a,bi_item as b where a.softid=b.softid and a.item_id=b.item_id and a.softid=" + softid;
            try
            {
                var dts = new DbHelper(softid).QueryTable(strSql);
                return To(dts);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Deletes rows for the softid and branch. An item_id of 0 adds no item filter, so every
        /// item of that branch is removed. Returns true when any row was deleted.
        /// </summary>
        public bool Delete(int softid, string branch_jg, int item_id, bool DelBefore = false)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from bi_itemnothing ");
            strSql.Append(" where softid=@softid and branch_jg=@branch_jg ");
            if (item_id != 0)
            {
                // item_id is an int, so formatting it straight into the SQL yields only digits.
                strSql.AppendFormat(" and item_id={0} ", item_id);
            }
            if (DelBefore)
            {
                // DateTime.Now.Date is today at 00:00, so with DelBefore only rows created before
                // today are deleted and today's rows stay.
                strSql.AppendFormat(" and create_date < '{0}'", Convert.ToDateTime(DateTime.Now.Date));
            }
            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int),
                    new SqlParameter("@branch_jg", SqlDbType.VarChar ,4)
			};
            parameters[0].Value = softid;
            parameters[1].Value = branch_jg;

            if (new DbHelper(softid).ExecuteSqlCount(strSql.ToString(), parameters) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Pages through one branch's rows joined with bi_item, optionally narrowed to one item.
        /// The column list, tables, where text and a.item_id as sOverKey are handed to
        /// DalCommand.GetPageData, which does the paging. queryResult is passed out to the caller
        /// as returned.
        /// </summary>
        public List<bi_itemnothingParam> GetPageLst(bi_itemnothingParam condition, out PageQueryResult queryResult)
        {
            try
            {
                PageQueryParam pcparam = new PageQueryParam();
                pcparam.iPageIndex = condition.iPageIndex;//页码
                pcparam.iPageSize = -1;
                StringBuilder strWhere = new StringBuilder();
                pcparam.sFiled = "a.item_id,branch_jg,item_subno,item_name,unit_no,item_size,kq_qty,use_qty,odd_qty";
                pcparam.sTableName = "bi_item a,bi_itemnothing b";
                // The where text begins with " and ", so it is built to follow a condition that
                // GetPageData supplies.
                strWhere.AppendFormat(" and a.softid=b.softid and a.item_id=b.item_id ");
                strWhere.AppendFormat(" and a.softid={0} ", condition.softid);
                // branch_jg is formatted into the SQL text, so single quotes are doubled first; a
                // null branch is turned into an empty string before the replace.
                strWhere.AppendFormat("  and branch_jg='{0}' ", (condition.branch_jg ?? string.Empty).Replace("'", "''"));
                if (condition.item_id != 0)
                {
                    strWhere.AppendFormat("  and a.item_id={0} ", condition.item_id);
                }
                pcparam.sOverKey = "a.item_id";
                pcparam.softid = condition.softid;
                pcparam.sWhere = strWhere.ToStringEx();
                queryResult = DalCommand.GetPageData(pcparam, false);
                // If the result, its table or its rows are missing, an empty list comes back
                // instead of null.
                if (queryResult != null && queryResult.dts != null && queryResult.dts.Rows != null)
                {
                    return ToModels(queryResult.dts);
                }
                else
                {
                    return new List<bi_itemnothingParam>();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 获取缓存
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branch_jg"></param>
        /// <returns></returns>
        public List<bi_itemnothingParam> GetRedisData(int softid, string branch_jg)
        {
            // Runs the same column list and join as GetPageLst, but unpaged and with branch_jg as
            // a parameter. A null branch is sent as DBNull, and under default ANSI_NULLS the test
            // b.branch_jg=NULL matches no rows.
            try
            {
                /******************************查询数据****************************/
                StringBuilder strWhere = new StringBuilder();
                strWhere.Append("select ");
                strWhere.Append(" a.item_id,branch_jg,item_subno,item_name,unit_no,item_size,kq_qty,use_qty,odd_qty ");
                strWhere.Append(" from bi_item a,bi_itemnothing b ");
                strWhere.Append(" where  a.softid=b.softid and a.item_id=b.item_id ");
                strWhere.AppendFormat(" and a.softid={0} ", softid);
                strWhere.Append("  and b.branch_jg=@branch_jg ");
                SqlParameter[] parameters = {
                    new SqlParameter("@branch_jg", SqlDbType.VarChar ,4)
                };
                parameters[0].Value = (object)branch_jg ?? DBNull.Value;
                var dt = new DbHelper(softid).QueryTable(strWhere.ToString(), parameters);
                if (dt != null)
                {
                    return ToModels(dt);
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so a failed query and an empty result both give
                // the caller an empty list.
                Log.WriteLog(GetType(), ex);
            }
            return new List<bi_itemnothingParam>();
        }
    }
}
