/*
 * Static helpers for the data-access layer: paged queries assembled from caller-supplied SQL
 * fragments, a table's maximum value, sheet-number strings, and per-table counters kept in
 * sys_lastchg and sys_autokey. Each call opens its own DbHelper for the given softid. GetLastChg
 * reads and advances its counter in one call. sys_autokey is split instead: GetAutoKey only
 * predicts the next value, and UpdateFlowId returns an unexecuted CommandInfo that advances it, so
 * the stored value changes only when the caller runs that command.
 */
using MILELOR.DBUtility;
using MILELOR.Food.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace MILELOR.Food.DAL
{
    public static class SrvCommand
    {
        /// <summary>
        /// 分页查询
        /// </summary>
        /// <param name="param">组合参数</param>
        /// <returns></returns>
        public static PageQueryResult GetPageData1(PageQueryParam param)
        {
            var dhelp = new DbHelper(param.softid);
            var result = new PageQueryResult();
            var sb = new StringBuilder();
            DataTable dts = null;
            result.bResult = true;
            // The count wraps the same select of sFiled used for the page, and its result goes
            // into result.iPageSize, so on return that field holds the total row count, not the
            // page size.
            sb.Append($@"select count(1) from (select {param.sFiled} from {param.sTableName} where 1=1 {param.sWhere})tt ");
            result.iPageSize = Utils.ToIntEx(dhelp.GetSingle(Utils.ToStringEx(sb)));
            // With zero matching rows no page query runs, and result.dts stays null while bResult
            // stays true.
            if (result.iPageSize > 0)
            {
                sb = new StringBuilder();
                // ROW_NUMBER is applied over the output of the inner select, so sOverKey may name
                // columns or aliases produced by sFiled.
                sb.Append($@"  select * from (select ROW_NUMBER() over(order by {param.sOverKey}) as rownum,* from  ");
                sb.Append(@"    ( ");
                sb.Append(@"    select ");
                sb.Append(param.sFiled);
                // sWhere is appended right after 'where 1=1', so a non-empty value has to start
                // with a connective such as 'and'. The 1=1 keeps the SQL valid when sWhere is
                // empty.
                sb.Append($@"    from  {param.sTableName}  where 1=1 ");
                sb.Append(param.sWhere);
                // An iPageSize of -1 returns every row. Otherwise page iPageIndex covers rownum
                // (iPageIndex-1)*iPageSize+1 through iPageIndex*iPageSize, so page 3 of size 20
                // gives rows 41 to 60, and page index 0 gives -19 to 0, which selects nothing.
                if (param.iPageSize == -1)
                {
                    sb.Append($@"   )tt)t2");
                }
                else
                {
                    sb.Append($@"   )tt)t2 where rownum between {(param.iPageIndex - 1) * param.iPageSize + 1} and {param.iPageIndex * param.iPageSize}");
                }
                // sOrderBy orders only the rows of the final result, while which rows fall on the
                // page is decided by sOverKey.
                if (!string.IsNullOrWhiteSpace(param.sOrderBy))
                {
                    sb.Append($@"  order by {param.sOrderBy}");
                }
                dts = dhelp.QueryTable(Utils.ToStringEx(sb));
                // Unless isNumb is set, the helper rownum column is removed so callers see only
                // the requested fields.
                if (!param.isNumb && dts!=null)
                {
                    dts.Columns.Remove("rownum");
                }
                result.dts = dts;
            }
            return result;
        }
        /// <summary>
        /// 分页查询
        /// </summary>
        /// <param name="param">组合参数</param>
        /// <returns></returns>
        public static PageQueryResult GetPageData(PageQueryParam param)
        {
            // Same flow as GetPageData1, except that ROW_NUMBER sits in the same select as sFiled.
            // sOverKey therefore refers to columns of sTableName rather than aliases, and the
            // count runs against the table directly without the sFiled projection.
            var dhelp = new DbHelper(param.softid);
            var result = new PageQueryResult();
            var sb = new StringBuilder();
            DataTable dts = null;
            result.bResult = true;
            sb.Append($@"select count(1) from {param.sTableName} where 1=1 {param.sWhere} ");
            // As in GetPageData1, iPageSize receives the total count of matching rows.
            result.iPageSize = Utils.ToIntEx(dhelp.GetSingle(Utils.ToStringEx(sb)));
            if (result.iPageSize > 0)
            {
                sb = new StringBuilder();
                sb.Append($@"  select * from  ");
                sb.Append(@"    ( ");
                sb.Append($@"    select ROW_NUMBER() over(order by {param.sOverKey}) as rownum,   ");
                sb.Append(param.sFiled);
                sb.Append($@"    from  {param.sTableName}  where 1=1 ");
                sb.Append(param.sWhere);
                if (param.iPageSize == -1)
                {
                    sb.Append($@"   )tt");
                }
                else
                {
                    // Same paging arithmetic as GetPageData1, so page 2 of size 10 selects rownum
                    // 11 through 20.
                    sb.Append($@"   )tt where rownum between {(param.iPageIndex - 1) * param.iPageSize + 1} and {param.iPageIndex * param.iPageSize}");
                }
                if (!string.IsNullOrWhiteSpace(param.sOrderBy))
                {
                    sb.Append($@"  order by {param.sOrderBy}");
                }
                dts = dhelp.QueryTable(Utils.ToStringEx(sb));
                if (!param.isNumb && dts != null)
                {
                    dts.Columns.Remove("rownum");
                }
                result.dts = dts;
            }
            return result;
        }


        /// <summary>
        /// 查询当前表（filed字段）最大值
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="sTableName"></param>
        /// <param name="sFiled"></param>
        /// <returns></returns>
        public static int GetTableMax(int softid, string sTableName, string sFiled)
        {
            // Passes straight to DbHelper.GetMaxID, whose argument order is softid, field, table,
            // unlike this method's table-then-field signature.
            var dhelp = new DbHelper(softid);
            return dhelp.GetMaxID(softid, sFiled, sTableName);
        }
        /// <summary>
        /// 获取完整的单据号(格式：sTableID+日期后两位+当前时间(24小时格式) HHmmss format
        /// </summary>
        /// <param name="sTableId"></param>
        public static string GetNewSheetNo(string sTableId)
        {
            // Plain concatenation of sTableId, DateTimeEx.GetShortDate and DateTimeEx.GetNowTime
            // with no separator. No database is consulted, so the result depends only on those
            // values.
            return sTableId + DateTimeEx.GetShortDate + DateTimeEx.GetNowTime;
        }
        /// <summary>
        /// 获取当前最后flow流水号
        /// </summary>
        /// <returns></returns>
        public static int GetLastChg(int softId, string sTableName)
        {

            // Reads max_flow for (softid, table_id) from sys_lastchg, advances it, stores the new
            // value and returns it. Below 1 it inserts a row holding 1 and returns 1; with 41
            // stored it writes 42 and returns 42.
            int r = 1;
            var sb = new StringBuilder();
            DbHelper dh = new DbHelper(softId);
            try
            {
                sb.Append("select max_flow from sys_lastchg");
                sb.Append(" where softid=@softid and table_id=@table_id ");
                SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@table_id", SqlDbType.VarChar, 60)};
                parameters[0].Value = softId;
                parameters[1].Value = sTableName;
                r = Utils.ToIntEx(dh.GetSingle(Utils.ToStringEx(sb), parameters));
                if (r < 1)
                {
                    r = 1;
                    sb = new StringBuilder();
                    sb.Append("insert into sys_lastchg(");
                    sb.Append("softid,table_id,max_flow)");
                    sb.Append(" values (");
                    sb.Append("@softid,@table_id,@max_flow)");
                    parameters = new SqlParameter[]
                    {
                        new SqlParameter("@softid", SqlDbType.Int),
                        new SqlParameter("@table_id", SqlDbType.VarChar,60),
                        new SqlParameter("@max_flow", SqlDbType.Int)
                    };

                    parameters[0].Value = softId;
                    parameters[1].Value = sTableName;
                    parameters[2].Value = r;
                    dh.ExecuteSql(Utils.ToStringEx(sb), parameters);
                }
                else
                {
                    r += 1;
                    sb = new StringBuilder();
                    sb.Append("update sys_lastchg set ");
                    sb.Append("max_flow=@max_flow");
                    sb.Append(" where softid=@softid and table_id=@table_id ");
                    parameters = new SqlParameter[]{
					new SqlParameter("@max_flow", SqlDbType.Int),
					new SqlParameter("@softid", SqlDbType.Int),
					new SqlParameter("@table_id", SqlDbType.VarChar, 60)};
                    parameters[0].Value = r;
                    parameters[1].Value = softId;
                    parameters[2].Value = sTableName;
                    dh.ExecuteSql(Utils.ToStringEx(sb), parameters);
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and rethrown with throw;, which keeps the original stack trace
                // for the caller.
                Log.WriteLog(typeof(SrvCommand), ex);
                throw;
            }

            return r;
        }

        /// <summary>
        /// 获取当前最后flow流水号
        /// </summary>
        /// <returns></returns>
        public static int GetAutoKey(int softId, string sTableName)
        {

            // Only reads sys_autokey and never writes it. It returns 1 when the stored value is
            // below 1, and the stored value plus 1 otherwise, so two calls without executing
            // UpdateFlowId's command return the same number.
            int r = 1;
            var sb = new StringBuilder();
            DbHelper dh = new DbHelper(softId);
            try
            {
                sb.Append("select max_flow from sys_autokey");
                sb.Append(" where softid=@softid and table_id=@table_id ");
                SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@table_id", SqlDbType.VarChar, 60)};
                parameters[0].Value = softId;
                parameters[1].Value = sTableName;
                r = Utils.ToIntEx(dh.GetSingle(Utils.ToStringEx(sb), parameters));
                if (r < 1)
                {
                    r = 1;
                }
                else
                {
                    r += 1;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(SrvCommand), ex);
                throw;
            }

            return r;
        }

        /// <summary>
        /// 生成更新流水号的命令
        /// </summary>		
        public static CommandInfo UpdateFlowId(int softId, string sTableName)
        {
            var sb = new StringBuilder();
            SqlParameter[] parameters = null;
            CommandInfo model = null;
            SqlParameter[] countParameters = {
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@table_id", SqlDbType.VarChar,60)};
            countParameters[0].Value = softId;
            countParameters[1].Value = sTableName;
            // The count runs immediately, so the choice between insert and update is fixed when
            // the command is built, not when it executes.
            if (Utils.ToIntEx(new DbHelper(softId).GetSingle("select Count(1) from sys_autokey where softid=@softid and table_id=@table_id", countParameters)) == 0)
            {
                sb = new StringBuilder();
                sb.Append("insert into sys_autokey(");
                sb.Append("softid,table_id,max_flow)");
                sb.Append(" values (");
                sb.Append("@softid,@table_id,@max_flow)");
                parameters = new SqlParameter[]{
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@table_id", SqlDbType.VarChar,60),
					new SqlParameter("@max_flow", SqlDbType.Int,4)};
                parameters[0].Value = softId;
                parameters[1].Value = sTableName;
                // A new row starts at 1, matching what GetAutoKey returns when no row exists.
                parameters[2].Value = 1;
                model = new CommandInfo(Utils.ToStringEx(sb), parameters);
            }
            else
            {
                sb = new StringBuilder();
                sb.Append("update sys_autokey set ");
                // isnull turns a NULL counter into 1, and otherwise the counter advances by one,
                // so a stored 7 becomes 8, the value GetAutoKey reported beforehand.
                sb.Append("max_flow=isnull(max_flow,0)+1");
                sb.Append(" where softid=@softid and table_id=@table_id ");
                parameters = new SqlParameter[]{
					new SqlParameter("@softid", SqlDbType.Int,4),
					new SqlParameter("@table_id", SqlDbType.VarChar, 60)};
                parameters[0].Value = softId;
                parameters[1].Value = sTableName;
                model = new CommandInfo(Utils.ToStringEx(sb), parameters);
            }
            return model;
        }
    }
}
