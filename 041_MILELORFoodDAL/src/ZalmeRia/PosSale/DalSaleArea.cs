/*
 * Reads and writes sale area rows of bi_salearea for one softid. Update, Delete and Add build
 * parameterized SQL, open a DbHelper for the softid and report whether any row changed. Update and
 * Add also stamp the current time and a last-change value from SrvCommand.GetLastChg. Exists and
 * GetMaxNo check and number areas, and both page reads go through SrvCommand.GetPageData.
 * GetRedisData loads every row of a softid through ToModel.
 */
using MILELOR.Food.Model;
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using MILELOR.Food.DAL.Interface.PosSale;
using MILELOR.DBUtility;
using MILELOR.Utility;

namespace MILELOR.Food.DAL.ZalmeRia.PosSale
{
    /// <summary>
    /// Update and Delete match on softid, branch_jg and salearea_no, but Exists ignores branch_jg.
    /// An area number therefore counts as taken if any branch of the softid uses it.
    /// </summary>
    public class DalSaleArea : SaleAreaCommon, IDalSaleArea
    {
        #region  BasicMethod

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public bool Update(bi_saleareaParam model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update bi_salearea set ");
            strSql.Append("salearea_name=@salearea_name,");
            strSql.Append("salearea_memo=@salearea_memo,");
            strSql.Append("print_no1=@print_no1,");
            strSql.Append("print_no2=@print_no2,");
            strSql.Append("print_no3=@print_no3,");
            strSql.Append("last_date=@last_date,");
            strSql.Append("last_change=@last_change");
            // All three key columns are in the filter. A model with a matching area number but a
            // different branch_jg updates nothing, and the method returns false.
            strSql.Append(" where softid=@softid and branch_jg=@branch_jg and salearea_no=@salearea_no ");
            // The array order must match the index assignments below; here the key parameters come
            // last, unlike in Add.
            SqlParameter[] parameters = {
					new SqlParameter("@salearea_name", SqlDbType.VarChar,50),
					new SqlParameter("@salearea_memo", SqlDbType.VarChar,50),
					new SqlParameter("@print_no1", SqlDbType.VarChar,4),
					new SqlParameter("@print_no2", SqlDbType.VarChar,4),
					new SqlParameter("@print_no3", SqlDbType.VarChar,4),
					new SqlParameter("@last_date", SqlDbType.DateTime),
					new SqlParameter("@last_change", SqlDbType.Int),
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@branch_jg", SqlDbType.VarChar,4),
					new SqlParameter("@salearea_no", SqlDbType.VarChar,4)};
            parameters[0].Value = model.salearea_name;
            parameters[1].Value = model.salearea_memo;
            parameters[2].Value = model.print_no1;
            parameters[3].Value = model.print_no2;
            parameters[4].Value = model.print_no3;
            // last_date comes from DateTimeEx.GetNowLongDate, not from the model, so any date the
            // caller set is ignored.
            parameters[5].Value = DateTimeEx.GetNowLongDate;
            // GetLastChg is called before the update runs, so a value is fetched even when no row
            // ends up matching.
            parameters[6].Value = SrvCommand.GetLastChg(model.softid, "bi_salearea");
            parameters[7].Value = model.softid;
            parameters[8].Value = model.branch_jg;
            parameters[9].Value = model.salearea_no;

            DbHelper db = new DbHelper(model.softid);
            // Returns true only when ExecuteSqlCount reports more than zero rows, so a key that
            // matches nothing gives false rather than an exception.
            return db.ExecuteSqlCount(strSql.ToString(), parameters) > 0;
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public bool Delete(int softid, string branch_jg, string salearea_no)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from bi_salearea ");
            // Deletes by the full key. An area number that exists only under another branch_jg is
            // left alone, and false is returned.
            strSql.Append(" where softid=@softid and branch_jg=@branch_jg and salearea_no=@salearea_no ");
            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@branch_jg", SqlDbType.VarChar,4),
					new SqlParameter("@salearea_no", SqlDbType.VarChar,4)};
            parameters[0].Value = softid;
            parameters[1].Value = branch_jg;
            parameters[2].Value = salearea_no;

            DbHelper db = new DbHelper(softid);
            return db.ExecuteSqlCount(strSql.ToString(), parameters) > 0;
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public bool Add(bi_saleareaParam model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into bi_salearea(");
            // The column list, the value list and the parameter indexes below all follow the same
            // order; changing one means changing all three.
            strSql.Append("softid,branch_jg,salearea_no,salearea_name,salearea_memo,print_no1,print_no2,print_no3,last_date,last_change)");
            strSql.Append(" values (");
            strSql.Append("@softid,@branch_jg,@salearea_no,@salearea_name,@salearea_memo,@print_no1,@print_no2,@print_no3,@last_date,@last_change)");
            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@branch_jg", SqlDbType.VarChar,4),
					new SqlParameter("@salearea_no", SqlDbType.VarChar,4),
					new SqlParameter("@salearea_name", SqlDbType.VarChar,50),
					new SqlParameter("@salearea_memo", SqlDbType.VarChar,50),
					new SqlParameter("@print_no1", SqlDbType.VarChar,4),
					new SqlParameter("@print_no2", SqlDbType.VarChar,4),
					new SqlParameter("@print_no3", SqlDbType.VarChar,4),
					new SqlParameter("@last_date", SqlDbType.DateTime),
					new SqlParameter("@last_change", SqlDbType.Int)};
            parameters[0].Value = model.softid;
            parameters[1].Value = model.branch_jg;
            parameters[2].Value = model.salearea_no;
            parameters[3].Value = model.salearea_name;
            parameters[4].Value = model.salearea_memo;
            parameters[5].Value = model.print_no1;
            parameters[6].Value = model.print_no2;
            parameters[7].Value = model.print_no3;
            // Add stamps last_date and last_change the same way as Update, so a new row starts
            // with a current time and change value.
            parameters[8].Value = MILELOR.Utility.DateTimeEx.GetNowLongDate;
            parameters[9].Value = SrvCommand.GetLastChg(model.softid, "bi_salearea");

            DbHelper db = new DbHelper(model.softid);
            return db.ExecuteSqlCount(strSql.ToString(), parameters) > 0;
        }
        #endregion  BasicMethod

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public bool Exists(int softid, string salearea_no)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from bi_salearea");
            // branch_jg is not in this filter, so the check spans every branch of the softid.
            strSql.Append(" where softid=@softid  and salearea_no=@salearea_no ");
            SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@salearea_no", SqlDbType.VarChar,4)};
            parameters[0].Value = softid;
            parameters[1].Value = salearea_no;
            DbHelper db = new DbHelper(softid);
            // db.Exists is given the count(1) query and turns its result into the returned bool.
            return db.Exists(strSql.ToString(), parameters);
        }

        /// <summary>
        /// 获取下一个编号
        /// </summary>
        public string GetMaxNo(int softid)
        {
            // Starts empty and stays empty if the lookup throws, so callers get an empty string
            // instead of an exception.
            string strWhere = string.Empty;
            try
            {

                // The next number is the table maximum plus one, left-padded with zeros to four
                // characters: a maximum of 12 gives "0013". PadLeft only pads, so a maximum of
                // 9999 gives "10000".
                strWhere = (SrvCommand.GetTableMax(softid, "bi_salearea", "salearea_no") + 1).ToStringEx().PadLeft(4, '0');

            }
            catch (Exception ex)
            {
                // The exception is logged here and not rethrown.
                Log.WriteLog(typeof(DalSaleArea), ex);
            }
            return strWhere;
        }

        /// <summary>
        /// 获取分页数据
        /// </summary>
        public global::System.Data.DataTable GetPageDataTable(bi_saleareaParam param)
        {
            // The page size is set to -1 through the IParam view of the parameter. Only area
            // number and name are selected, with salearea_no as sOverKey.
            PageQueryParam pageparam = new PageQueryParam();
            ((IParam)pageparam).iPageSize = -1;
            pageparam.sFiled = @"  salearea_no, salearea_name ";
            pageparam.sOverKey = "salearea_no";
            pageparam.sTableName = "bi_salearea";
            pageparam.softid = param.softid;
            // softid is an int, so only digits go into the text. The fragment begins with "and",
            // the same form GetPageLst builds.
            pageparam.sWhere = string.Format("and softid={0}", param.softid);
            // Only the DataTable in dts is returned; the other fields of the page result are
            // dropped.
            return SrvCommand.GetPageData(pageparam).dts;
        }

        /// <summary>
        /// 获取分页数据
        /// </summary>
        public List<bi_saleareaParam> GetPageLst(bi_saleareaParam param, out int iPageSize)
        {
            PageQueryParam pageparam = new PageQueryParam();
            StringBuilder whereSql = new StringBuilder();
            // Set to 0 first so it still has a value when GetPageData returns null.
            iPageSize = 0;
            ((IParam)pageparam).iPageIndex = ((IParam)param).iPageIndex;
            ((IParam)pageparam).iPageSize = ((IParam)param).iPageSize;
            // These are the columns ToModel receives; unlike GetPageDataTable, this list includes
            // the printer numbers, last_date and last_change.
            pageparam.sFiled = @" branch_jg, salearea_no, salearea_name, salearea_memo, print_no1, print_no2, print_no3, last_date, last_change ";
            pageparam.sTableName = "bi_salearea";
            // softid is an int and goes in unquoted; the text filters below are quoted and passed
            // through EscapeSql.
            whereSql.AppendFormat(" and softid={0}", param.softid);
            if (!string.IsNullOrWhiteSpace(param.salearea_name))
            {
                // One input matches either the area name or the area number as a substring, so
                // "01" finds "0012" as well as any name containing 01. EscapeSql only doubles
                // quotes, so % and _ typed in the value still act as LIKE wildcards.
                whereSql.AppendFormat(" and (salearea_name like'%{0}%' or salearea_no like'%{0}%') ", EscapeSql(param.salearea_name));
            }
            if (!string.IsNullOrWhiteSpace(param.branch_jg))
            {
                // branch_jg and salearea_no are exact matches, and every filter that is given is
                // joined with and.
                whereSql.AppendFormat(" and  branch_jg='{0}'", EscapeSql(param.branch_jg));
            }
            if (!string.IsNullOrWhiteSpace(param.salearea_no))
            {
                whereSql.AppendFormat(" and  salearea_no='{0}'", EscapeSql(param.salearea_no));
            }
            pageparam.sOverKey = "salearea_no";
            // Rows come back ordered by branch, then by area number within each branch.
            pageparam.sOrderBy = @"branch_jg ,salearea_no";
            pageparam.ToChinNameLst = new List<pubQueryModel>() { pubQueryModel.GetSaleWeb, pubQueryModel.GetParserWeb };
            pageparam.sWhere = whereSql.ToStringEx();
            try
            {
                // On a non-null result, the paging figure is copied out and the rows are mapped
                // through ToModel. A null result returns null, not an empty list, so callers must
                // check for it.
                var ret = SrvCommand.GetPageData(pageparam);
                if (ret != null)
                {
                    iPageSize = ret.iPageSize;
                    return ToModel(ret.dts);
                }
                return null;
            }
            catch (Exception ex)
            {
                // The log entry adds the built where text so the failing filter can be seen, and
                // then the exception goes to the caller.
                Log.WriteLog(typeof(DalSaleArea), ex + ";sql=" + whereSql.ToStringEx());
                throw ex;
            }
        }

        /// <summary>
        /// Doubles each single quote so that it's becomes it''s inside a quoted SQL literal; null
        /// comes back as null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 获取Redis数据
        /// </summary>
        public List<bi_saleareaParam> GetRedisData(int softid)
        {
            // A query failure is logged and rethrown, so it is not mistaken for a softid with
            // no areas.
            List<bi_saleareaParam> lst = new List<bi_saleareaParam>();
            try
            {
                // Selects every column of every row for the softid, mapped with the same ToModel
                // that GetPageLst uses.
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select  *  ");
                strSql.Append("from  bi_salearea a  ");
                strSql.Append("where  a.softid =@softid ");
                SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int)};
                parameters[0].Value = softid;
                DataTable dt = new DbHelper(softid).QueryTable(strSql.ToString(), parameters);
                lst = ToModel(dt);
            }
            catch (Exception e)
            {

                MILELOR.Utility.Log.WriteLog(this.GetType(), e);
                throw;
            }
            // lst starts as an empty list and is replaced by ToModel's result when the query
            // succeeds.
            return lst;
        }
    }
}
