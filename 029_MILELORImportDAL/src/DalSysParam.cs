/*
 * Reads and writes single settings in sys_param, identified by softid and sys_id. GetValue returns
 * the stored sys_value as a string. SaveValue first checks whether the key exists, then runs
 * either an insert or an update of sys_value and is_disp. Each method opens its own DbHelperSQLite
 * for the length of the call.
 */
using System;
using System.Text;
using MILELOR.DBUtility;
using MILELOR.Utility;
using System.Data.SQLite;
using MILELOR.Import.Model;

namespace MILELOR.Import.DAL
{
    public class DalSysParam
    {
        /// <summary>
        /// The scalar from GetSingle is converted with TryStr. Errors from the query reach the
        /// caller, because the catch block throws the exception again.
        /// </summary>
        public string GetValue(string softid, string systemid)
        {
            string retValue = string.Empty;
            try
            {
                using (DbHelperSQLite dbhelper = new DbHelperSQLite(DbOperate.Query))
                {
                string sql = @"select sys_value from sys_param where softid=@softid and sys_id=@sysid";
                SQLiteParameter[] parameters =
                 { 
                      new SQLiteParameter("@softid", System.Data.DbType.Int32),
                      new SQLiteParameter("@sysid",System.Data.DbType.String),
                 };
                parameters[0].Value = softid;
                parameters[1].Value = systemid;
                object temp = dbhelper.GetSingle(sql, parameters);
                retValue = temp.TryStr();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return retValue;
        }

        /// <summary>
        /// dbType picks the helper mode by exact, case-sensitive match: only "Up" selects
        /// DbOperate.Insert. The default "down", "up" or any other value selects DbOperate.Query.
        /// </summary>
        public bool SaveValue(Sys_systemParam param,string dbType = "down")
        {
            bool bresult = false;
            string strResult = string.Empty;
            SQLiteParameter[] parameters = null;
            StringBuilder strSql;
            DbOperate dbopate = DbOperate.Query;
            switch (dbType)
            {
                case "Up":
                    dbopate = DbOperate.Insert;
                    break;
                default:
                    dbopate = DbOperate.Query;
                    break;
            }
            using (DbHelperSQLite dbhelper = new DbHelperSQLite(dbopate))
            {
                strSql = new StringBuilder();
                strSql.Append("select  sys_id from  sys_param where softid=@softid and sys_id=@sys_id");
                SQLiteParameter[] keyParameters ={
                                new SQLiteParameter("@softid", System.Data.DbType.Int32,4),
                                new SQLiteParameter("@sys_id",System.Data.DbType.String,20)};
                keyParameters[0].Value = param.softid;
                keyParameters[1].Value = param.sys_id;
                // The lookup selects sys_id itself, so a missing row and a row with a blank sys_id
                // both give a blank string and lead to the insert branch. An existing sys_id such
                // as "X1" gives "X1" and leads to an update.
                strResult = dbhelper.GetSingle(strSql.ToString(), keyParameters).ToStringEx();
                if (string.IsNullOrWhiteSpace(strResult))
                {
                    strSql = new StringBuilder();
                    strSql.Append("insert into sys_param(");
                    strSql.Append("softid,sys_id,sys_value,is_disp)");
                    strSql.Append(" values (");
                    strSql.Append("@softid,@sys_id,@sys_value,@is_disp)");
                    parameters = new SQLiteParameter[]{					
					            new SQLiteParameter("@softid", System.Data.DbType.Int32,4),
					            new SQLiteParameter("@sys_id",System.Data.DbType.String,20),
					            new SQLiteParameter("@sys_value", System.Data.DbType.String,254),
                                new SQLiteParameter("@is_disp", System.Data.DbType.String,1)};
                    parameters[0].Value = param.softid;
                    parameters[1].Value = param.sys_id;
                    parameters[2].Value = param.sys_value;
                    parameters[3].Value = param.is_disp;
                }
                else
                {
                    strSql = new StringBuilder();
                    strSql.Append("update sys_param ");
                    strSql.Append(" set sys_value=@sys_value,is_disp=@is_disp ");
                    strSql.Append(" where softid=@softid and sys_id=@sys_id");
                    parameters = new SQLiteParameter[]{					
					            new SQLiteParameter("@sys_value", System.Data.DbType.String,254),
                                new SQLiteParameter("@is_disp", System.Data.DbType.String,1),
                                new SQLiteParameter("@softid", System.Data.DbType.Int32,4),
					            new SQLiteParameter("@sys_id",System.Data.DbType.String,20)};
                    // The update parameters bind by name, so listing the new values before the key
                    // columns has no effect on matching.
                    parameters[0].Value = param.sys_value;
                    parameters[1].Value = param.is_disp;
                    parameters[2].Value = param.softid;
                    parameters[3].Value = param.sys_id;
                }
                // Either statement runs through the same helper that did the lookup. The result is
                // true when at least one row was inserted or updated, and false otherwise.
                int result = dbhelper.ExecuteNonQuery(strSql.ToString(), parameters);
                if (result>0)
                {
                    bresult = true;
                }
                else
                {
                    bresult = false;
                }
            }
            return bresult;
        }
    }
}
