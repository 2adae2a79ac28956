/*
 * Keeps a counter in sys_sheet_flow for each softid, sheet_id and sheet_date, and reads it back.
 * The update method creates the row with sheet_value 1 on the first call and adds 1 on later
 * calls, so repeated calls for one key yield 1, 2, 3. The read method returns the row holding the
 * highest sheet_value for a key, wrapped in a PageQueryResult with a success flag. Both methods
 * build a DbHelper for the softid and use SQL Server style parameters and table hints.
 */
namespace MILELOR.Food.DAL.System
{
    using MILELOR.DBUtility;
    using MILELOR.Food.DAL.Interface;
    using MILELOR.Food.Model;
    using MILELOR.Utility;
    using global::System;
    using global::System.Data;
    using global::System.Data.SqlClient;
    using global::System.Text;

    public class DalSysSheetFlow : ISysSheetFlow
    {
        /// <summary>
        /// 修改单号
        /// </summary>
        /// <returns></returns>
        public bool GetSql_sys_sheet_flow_Updata(int softid, string sheet_id, string sheet_date)
        {
            string sql;
            bool result;
            // The check and the write are two separate statements, so the insert re-checks under a
            // lock and falls back to the update when another caller has already added the row.
            try
            {
                SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int,11),
                    new SqlParameter("@sheet_id", SqlDbType.VarChar,30),
                    new SqlParameter("@sheet_date",SqlDbType.VarChar,30)};
                parameters[0].Value = softid;
                // A null sheet_id or sheet_date is stored as an empty string. The count filter
                // below makes the same substitution, so both address the same row.
                parameters[1].Value = sheet_id ?? string.Empty;
                parameters[2].Value = sheet_date ?? string.Empty;
                // The count filter is a literal string, so single quotes in the values are doubled
                // before they are embedded.
                if (new DbHelper(softid).GetCount(softid, "sys_sheet_flow", "softid='" + softid + "' and sheet_id ='" + (sheet_id ?? string.Empty).Replace("'", "''") + "' AND sheet_date ='" + (sheet_date ?? string.Empty).Replace("'", "''") + "'") <= 0)
                {
                    // updlock and holdlock keep the checked key range locked until the transaction
                    // ends, so two concurrent inserts for one key cannot both succeed.
                    sql = "insert into sys_sheet_flow(softid,sheet_id,sheet_date,sheet_value) select @softid,@sheet_id,@sheet_date,1 where not exists (select 1 from sys_sheet_flow with (updlock, holdlock) where softid=@softid and sheet_id = @sheet_id and sheet_date = @sheet_date); "
                        + "if @@rowcount = 0 update sys_sheet_flow set sheet_value = sheet_value + 1 where softid=@softid and sheet_id = @sheet_id and  sheet_date = @sheet_date";
                    result = new DbHelper(softid).ExecuteSql(sql, parameters);
                }
                else
                {
                    sql = "update sys_sheet_flow set sheet_value = sheet_value + 1 where softid=@softid and sheet_id = @sheet_id and  sheet_date = @sheet_date";
                    result = new DbHelper(softid).ExecuteSql(sql, parameters);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalSysSheetFlow), ex);
                // Errors are logged under this type and then rethrown, so callers still see the
                // failure. result is returned only when ExecuteSql completed.
                throw ex;
            }

            return result;
        }

        /// <summary>
        /// 获取最大单号
        /// </summary>
        /// <returns></returns>
        public PageQueryResult<sys_sheet_flowParam> GetMaxSys_sheet_flowParam(sys_sheet_flowParam param)
        {
            // bResult starts false and is set true only after the query and the list conversion
            // both succeed.
            PageQueryResult<sys_sheet_flowParam> results = new PageQueryResult<sys_sheet_flowParam>();
            ((IResult)results).bResult = false;
            try
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("select  a.softid,a.sheet_id,a.sheet_date,a.sheet_value  ");
                strSql.Append("from sys_sheet_flow  a  ");
                strSql.Append("where  a.softid =@softid  and  a.sheet_id = @sheet_id  and a.sheet_date =@sheet_date  ");
                // If several rows share the key, only those with the highest sheet_value come
                // back.
                strSql.Append("and  a.sheet_value = ( SELECT MAX(b.sheet_value) from sys_sheet_flow b  where b.softid =@softid and b.sheet_id = @sheet_id  and  b.sheet_date = @sheet_date )  ");
                SqlParameter[] parameters = {
					new SqlParameter("@softid", SqlDbType.Int,11),
                    new SqlParameter("@sheet_id", SqlDbType.VarChar,30),
                    new SqlParameter("@sheet_date",SqlDbType.VarChar,30)};
                parameters[0].Value = param.softid;
                parameters[1].Value = param.sheet_id;
                parameters[2].Value = param.sheet_date;
                results.LstResult = JsonHelp.DataTableChangeList<sys_sheet_flowParam>(new DbHelper(param.softid).QueryTable(strSql.ToString(), parameters));
                ((IResult)results).bResult = true;
            }
            catch (SqlException ex)
            {
                Log.WriteLog(typeof(DalSysSheetFlow), ex);
                results.LstResult = null;
                ((IResult)results).bResult = false;
            }
            return results;
        }
    }
}
