/*
 * Stores and reads system parameters in sys_param, each keyed by softid and sys_id. SaveValue
 * upserts in two steps on one helper: a select of sys_id decides between an insert and an update,
 * and the affected row count gives the result. GetValue returns the sys_value of one key from
 * DbOperate.DB_DOWN. Neither method handles errors, since SaveValue has no catch and GetValue
 * rethrows, so database failures reach the caller.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SQLite;
using MILELOR.Utility;
using MILELOR.DBUtility;
using MILELOR.Printer.Model;

namespace MILELOR.Printer.DAL
{
    public class DalSysParam
    {
        #region 系统参数

        #region 更新/插入

        /// <summary>
        /// 更新/插入 系统参数
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public bool SaveValue(Sys_systemParam param, string dbType = "down")
        {
            bool success = false;
            string id = string.Empty;
            SQLiteParameter[] parameters = null;
            StringBuilder sbSql = null;

            //创建链接
            DbOperate db = DbOperate.DB_DOWN;
            // Only the exact string "Up" selects DbOperate.DB_UP. The default "down", "up" in
            // lower case and any other value all use DbOperate.DB_DOWN.
            switch (dbType)
            {
                case "Up":
                    db = DbOperate.DB_UP;
                    break;
                default:
                    db = DbOperate.DB_DOWN;
                    break;
            }
            using (DbHelperSQLite helperSqlite = new DbHelperSQLite(db))
            {
                //查询是否存在
                StringBuilder sbSqlSel = new StringBuilder();
                sbSqlSel.Append("select  sys_id from  sys_param where softid=@softid and sys_id=@sys_id");
                SQLiteParameter[] selParameters = {
                        new SQLiteParameter("@softid"),
                        new SQLiteParameter("@sys_id")};
                selParameters[0].Value = param.softid;
                selParameters[1].Value = param.sys_id;
                // A missing row gives an empty id and leads to the insert. The value read back is
                // the same sys_id that was asked for, so a blank or whitespace sys_id is always
                // sent to the insert, even if such a row exists.
                id = helperSqlite.GetSingle(sbSqlSel.ToStringEx(), selParameters).ToStringEx();
                if (string.IsNullOrWhiteSpace(id))
                {
                    //插入语句
                    sbSql = new StringBuilder();
                    sbSql.Append("insert into sys_param(");
                    sbSql.Append("softid,sys_id,sys_value,is_disp)");
                    sbSql.Append(" values (");
                    sbSql.Append("@softid,@sys_id,@sys_value,@is_disp)");
                    //参数
                    parameters = new SQLiteParameter[] {
                            new SQLiteParameter("@softid",DbType.Int32,4),
                            new SQLiteParameter("@sys_id",DbType.String,20),
                            new SQLiteParameter("@sys_value",DbType.String,254),
                            new SQLiteParameter("@is_disp",DbType.String,1)};
                    //赋值
                    parameters[0].Value = param.softid;
                    parameters[1].Value = param.sys_id;
                    parameters[2].Value = param.sys_value;
                    parameters[3].Value = param.is_disp;

                }
                else
                {
                    //更新语句
                    sbSql = new StringBuilder();
                    // softid and sys_id stay as they are, and sys_value and is_disp are both
                    // replaced.
                    sbSql.Append("update sys_param ");
                    sbSql.Append(" set sys_value=@sys_value,is_disp=@is_disp ");
                    sbSql.Append(" where softid=@softid and sys_id=@sys_id");
                    //参数
                    parameters = new SQLiteParameter[] {new SQLiteParameter("@sys_value",DbType.String,254), 
                                                                    new SQLiteParameter("@is_disp",DbType.String,1), 
                                                                    new SQLiteParameter("@softid",DbType.Int32,4),
                                                                    new SQLiteParameter("@sys_id",DbType.String,20)};
                    //赋值
                    parameters[0].Value = param.sys_value;
                    parameters[1].Value = param.is_disp;
                    parameters[2].Value = param.softid;
                    parameters[3].Value = param.sys_id;
                }

                int imode = helperSqlite.ExecuteNonQuery(sbSql.ToString(), parameters);

                // True when the chosen insert or update changed at least one row.
                if (imode > 0)
                {
                    success = true;
                }
                else
                {
                    success = false;
                }
            }

            return success;

        }
        #endregion

        #region 取一个值
        /// <summary>
        /// softid arrives as a string but is bound to an Int32 parameter. The value GetSingle
        /// returns for the softid and sys_id pair is passed through TryStr to give the result.
        /// </summary>
        public string GetValue(string softid, string systemid)
        {
            string result = string.Empty;
            try
            {
                // This helper is wrapped in using, like the other methods, so it is disposed here.
                using (DbHelperSQLite helperSqlite = new DbHelperSQLite(DbOperate.DB_DOWN))
                {
                //SQL
                string sql = "select sys_value from sys_param where softid=@softid and sys_id=@sysid";
                //参数
                SQLiteParameter[] parameters = {
					new SQLiteParameter("@softid", DbType.Int32),
					new SQLiteParameter("@sysid", DbType.String)};
                //赋值
                parameters[0].Value = softid;
                parameters[1].Value = systemid;
                //执行查询
                object ss = helperSqlite.GetSingle(sql, parameters);
                result = ss.TryStr();
                }
            }
            catch (Exception ex)
            {
                // Rethrown as is, so the caller sees the exception, and result is only returned
                // when the query succeeds.
                throw ex;
            }
            return result;
        }
        #endregion

        #endregion
    }
}
