/*
 * Reads and writes the pos_deal table, scoped by softid, for deals keyed by deal_no, jh_no and
 * branch_no. A deal is open while end_date is null: GetDealNo and GetPageLst only see open deals,
 * Update closes a deal by stamping end_date, and GetDealList only returns closed ones. Most
 * queries are parameterised, but GetPageLst builds a literal WHERE string for a shared paging
 * helper, so it runs its string values through EscapeValue first. List results are converted to
 * models by helpers inherited from the base classes.
 */
using System;
using System.Data;
using System.Text;
using MySql.Data.MySqlClient;
using MILELOR.Food.DAL.Interface;
using MILELOR.Food.Model;
using MILELOR.Utility;
using MILELOR.DBUtility;
using System.Collections.Generic;
using System.Data.Common;
namespace MILELOR.Food.DAL.PosSale
{
    /// <summary>
    /// 数据访问类:DalPosDeal
    /// </summary>
    public class DalPosDeal : PosDealCommon,IDalPosDeal
    {
        /// <summary>
        /// Both softid and deal_no are matched, so a session number used under another softid does
        /// not count as existing.
        /// </summary>
        public bool Exists(int? softid,string deal_no)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from pos_deal");
            strSql.Append(" where softid=@softid and deal_no=@deal_no ");
            MySqlParameter[] parameters = {
					new MySqlParameter("@deal_no", MySqlDbType.VarChar,20),
					new MySqlParameter("@softid", MySqlDbType.Int32,4)			};
            // MySqlParameter values bind by name, so the array order does not have to follow the
            // order of the placeholders in the SQL text.
            parameters[0].Value = deal_no;
            parameters[1].Value = softid;

            return DBHelperMySQL.Exists(strSql.ToString(), parameters);
        }
        /// <summary>
        /// 取得交易帐号
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public string GetDealNo(pos_deal param)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select deal_no from pos_deal");
            // The end_date is null test limits the match to a deal that Update has not closed yet.
            // A deal added with end_date already set is never returned here.
            strSql.Append(" where softid=@softid and jh_no=@jh_no and branch_no=@branch_no and end_date is null");
            MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@jh_no", MySqlDbType.VarChar,2),			
					new MySqlParameter("@branch_no", MySqlDbType.VarChar,20)			
                                      };
            parameters[0].Value = param.softid;
            parameters[1].Value = param.jh_no;
            parameters[2].Value = param.branch_no;
            return DBHelperMySQL.GetSingle(strSql.ToString(), parameters).ToStringEx();
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(pos_deal model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into pos_deal(");
            // Every column comes from the model, end_date included. A null end_date makes the new
            // row the open deal that GetDealNo finds; a set value puts it straight into the closed
            // set read by GetDealTable.
            strSql.Append("softid,deal_no,jh_no,branch_no,oper_id,start_date,work_amt,end_date,appr_flag,appr_date)");
            strSql.Append(" values (");
            strSql.Append("@softid,@deal_no,@jh_no,@branch_no,@oper_id,@start_date,@work_amt,@end_date,@appr_flag,@appr_date)");
            MySqlParameter[] parameters = {
					new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@deal_no", MySqlDbType.VarChar,20),
					new MySqlParameter("@jh_no", MySqlDbType.VarChar,2),
					new MySqlParameter("@branch_no", MySqlDbType.VarChar,20),
					new MySqlParameter("@oper_id", MySqlDbType.VarChar,4),
					new MySqlParameter("@start_date", MySqlDbType.DateTime),
					new MySqlParameter("@work_amt", MySqlDbType.Decimal,24),
					new MySqlParameter("@end_date", MySqlDbType.DateTime),
					new MySqlParameter("@appr_flag", MySqlDbType.VarChar,2),
					new MySqlParameter("@appr_date", MySqlDbType.DateTime)};
            parameters[0].Value = model.softid;
            parameters[1].Value = model.deal_no;
            parameters[2].Value = model.jh_no;
            parameters[3].Value = model.branch_no;
            parameters[4].Value = model.oper_id;
            parameters[5].Value = model.start_date;
            parameters[6].Value = model.work_amt;
            parameters[7].Value = model.end_date;
            parameters[8].Value = model.appr_flag;
            parameters[9].Value = model.appr_date;

            int rows = DBHelperMySQL.ExecuteSql(strSql.ToString(), parameters);
            // A true result means at least one row was inserted. A duplicate key or a database
            // error is not turned into false here.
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
        public bool Update(pos_deal model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update pos_deal set ");
            // Only end_date changes. Its value is the local server clock set below, not
            // model.end_date, so callers cannot choose the closing time.
            strSql.Append("end_date=@end_date");
            // All four keys must match. If jh_no or branch_no differs from the stored row, nothing
            // is updated and the method returns false.
            strSql.Append(" where softid=@softid and deal_no=@deal_no and jh_no=@jh_no and branch_no=@branch_no ");
            MySqlParameter[] parameters = {
					new MySqlParameter("@end_date", MySqlDbType.DateTime),
                    new MySqlParameter("@softid", MySqlDbType.Int32,4),
					new MySqlParameter("@deal_no", MySqlDbType.VarChar,20),
					new MySqlParameter("@jh_no", MySqlDbType.VarChar,2),
					new MySqlParameter("@branch_no", MySqlDbType.VarChar,20),};
            parameters[0].Value = DateTime.Now;
            parameters[1].Value = model.softid;
            parameters[2].Value = model.deal_no;
            parameters[3].Value = model.jh_no;
            parameters[4].Value = model.branch_no;

            int rows = DBHelperMySQL.ExecuteSql(strSql.ToString(), parameters);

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
        /// 得到数据列表
        /// </summary>
        /// <returns></returns>
        public List<pos_deal> GetDealList(pos_deal param)
        {
            // The table comes back with one row per closed deal and is mapped to pos_deal objects
            // by ToDealModels, which is inherited from PosDealCommon.
            DataTable table = GetDealTable(param);
            List<pos_deal> lstModel = ToDealModels(table);
            if (lstModel == null) return null;
            return lstModel;
        }
        /// <summary>
        /// 得到数据
        /// </summary>
        /// <returns></returns>
        private DataTable GetDealTable(pos_deal param)
        {
            StringBuilder strSql = new StringBuilder();
            // fini_amt is summed across the deal's pos_dealflow rows. For example, flows of 10.00
            // and 5.50 give 15.50.
            strSql.Append("select a.*,sum(b.fini_amt) as fini_amt ");
            // The inner join drops any deal that has no pos_dealflow row, so a closed deal with no
            // flows does not appear in the list.
            strSql.Append(" from  pos_deal a\r\n                                        inner join pos_dealflow b\r\n                                        on a.softid=b.softid and a.deal_no=b.deal_no ");
            strSql.Append(" where a.softid=@softid ");
            strSql.Append(" and a.jh_no=@jh_no and a.branch_no=@branch_no");
            // Without a deal_no, the query returns every closed deal for the softid, jh_no and
            // branch_no. The @deal_no parameter is still bound even when this clause is left out.
            if (!string.IsNullOrWhiteSpace(param.deal_no))
            {
                strSql.Append(" and a.deal_no=@deal_no ");
            }
            // This is the reverse of GetDealNo and GetPageLst: only deals already closed by Update
            // are listed.
            strSql.Append(" and a.end_date is not null ");
            // Grouping on all of pos_deal's columns keeps one output row per deal while fini_amt
            // is aggregated.
            strSql.Append(" group by a.softid,a.deal_no,jh_no,branch_no,a.oper_id,a.start_date,work_amt,end_date,appr_flag,appr_date ");
            strSql.Append(" order by a.deal_no");
            MySqlParameter[] parameters = {					
					new MySqlParameter("@softid", MySqlDbType.Int32,4),		
                    new MySqlParameter("@jh_no", MySqlDbType.VarChar,2),
                    new MySqlParameter("@branch_no", MySqlDbType.VarChar,20),			
                    new MySqlParameter("@deal_no", MySqlDbType.VarChar,20)		
                                          };
            parameters[0].Value = param.softid;
            parameters[1].Value = param.jh_no;
            parameters[2].Value = param.branch_no;
            parameters[3].Value = param.deal_no;
            return DBHelperMySQL.QueryTable(strSql.ToStringEx(), parameters);
        }
        /// <summary>
        /// The out value is the page helper's iPageSize. It stays 0, and the method returns null,
        /// when the helper returns null or any exception is thrown.
        /// </summary>
        public List<pos_deal> GetPageLst(pos_deal condition, out int iPageSize)
        {
            PageQueryParam param = new PageQueryParam();
            PageQueryResult<pos_deal> result = new PageQueryResult<pos_deal>();
            iPageSize = 0;
            try
            {
                param.iPageIndex = condition.iPageIndex;
                param.iPageSize = condition.iPageSize;
                StringBuilder sbWhere = new StringBuilder();
                param.sFiled = "  softid,deal_no,jh_no,branch_no,oper_id,start_date,work_amt,end_date,appr_flag,appr_date ";
                param.sTableName = "pos_deal";
                // The WHERE text is passed on as literal SQL, not as parameters. softid is a
                // number and is formatted directly, while each string is escaped and wrapped in
                // single quotes.
                sbWhere.AppendFormat(" and softid={0}", condition.softid);
                sbWhere.AppendFormat(" and jh_no='{0}'", EscapeValue(condition.jh_no));
                sbWhere.AppendFormat(" and branch_no='{0}'", EscapeValue(condition.branch_no));
                if (!string.IsNullOrWhiteSpace(condition.deal_no))
                {
                    sbWhere.AppendFormat(" and deal_no='{0}'", EscapeValue(condition.deal_no));
                }
                // Paging lists open deals only. GetDealList lists closed ones.
                sbWhere.AppendFormat(" and end_date is null ");
                param.sOverKey = "deal_no";
                // Rows are paged in deal_no order, so a given page index lines up with a fixed
                // range of deal numbers.
                param.sOrderBy = "deal_no";
                param.softid = condition.softid;
                param.sWhere = sbWhere.ToStringEx();
                PageQueryResult table = DalCommand.MySqlGetPageData(param, false);
                if (table != null)
                {
                    iPageSize = table.iPageSize;
                    return ToModels(table.dts);
                }
            }
            catch (global::System.Exception ex)
            {
                result.bResult = false;
                result.errMsg = ex.Message;
                Log.WriteLog(this.GetType(), ex);
            }
            return null;
        }
        private static string EscapeValue(string value)
        {
            // A null becomes an empty string. A missing jh_no or branch_no therefore matches only
            // rows whose stored value is '', not every row.
            if (value == null) return string.Empty;
            // Quote and backslash characters are escaped, so the value cannot close the
            // surrounding single quotes in the WHERE text.
            return MySql.Data.MySqlClient.MySqlHelper.EscapeString(value);
        }
    }
}
