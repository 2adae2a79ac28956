using System;
using System.Data;
using MILELOR.DBUtility;
using MILELOR.DBUtility.DapperSqlite;
using System.Data.SQLite;
using MILELOR.Utility;
using System.Text;

namespace MILELOR.Cloud.POS.Transfer.DAL
{
    public class DalCommon : BaseRepository
    {
        /// <summary>
        /// Counts rows in tabName on the chosen database. The where text is appended verbatim after
        /// "where", and a null or empty where counts the whole table. The count is read from the
        /// column aliased rows in the first result row, and a null or empty result gives 0.
        /// </summary>
        public static int GetCount(DbOperate dbType, string tabName, string where = "")
        {
            int count = 0;
            using (DbHelperSQLite dbHelper = new DbHelperSQLite(dbType))
            {
                StringBuilder sbSql = new StringBuilder();
                dbHelper.OpenConnection();
                if (string.IsNullOrEmpty(where))
                {
                    sbSql.AppendFormat("select count(*) as rows from {0}", tabName);
                }
                else
                {
                    sbSql.AppendFormat("select count(*) as rows from {0} where {1}", tabName, where);
                }
                DataTable dt = dbHelper.ExecuteDataTable(sbSql.ToStringEx());
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    count = dt.Rows[0]["rows"].ToIntEx();
                }
                return count;
            }
        }

        /// <summary>
        /// 取数据库表结构
        /// </summary>
        /// <param name="tabname"></param>
        /// <returns></returns>
        public static DataTable GetDBTabCol(string tabname)
        {
            string sql = "pragma table_Info (" + tabname + ")";
            DataTable dt = new BaseRepository().QueryToDataTable_New(sql, DbOperate.SQLite);
            return dt;
        }

        /// <summary>
        /// 取数据库表结构 up
        /// </summary>
        /// <param name="tabname"></param>
        /// <returns></returns>
        public static DataTable GetDBTabCol_UP(string tabname)
        {
            string sql = "pragma table_Info (" + tabname + ")";
            DataTable dt = new BaseRepository().QueryToDataTable_New(sql, DbOperate.SQLite_up);
            return dt;
        }

        #region 

       /// <summary>
        /// SYS_BRANCH数据,根据同步软件号、门店，获取SYS_ID对应的值
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branch_no"></param>
        /// <param name="systemid"></param>
        /// <returns></returns>
        public string GetBranchValue(string softid, string branch_no, string systemid)
        {
            // The value stays empty when the query throws, because the exception is only logged
            // and the caller gets this empty string back.
            string value = string.Empty;
            try
            {
                string sql = "select sys_value from sys_system_branch where softid=@softid and branch_no=@branch_no and sys_id=@sysid";
                // softid, branch_no and sys_id are matched together, so one setting can hold a
                // different value for each branch under the same softid. softid is declared Int32
                // although it is passed in as a string.
                SQLiteParameter[] parmeters = new SQLiteParameter[] {
                    new SQLiteParameter("@softid", DbType.Int32),
                    new SQLiteParameter("@branch_no",DbType.String),
                    new SQLiteParameter("@sysid",DbType.String)
                };
                parmeters[0].Value = softid;
                parmeters[1].Value = branch_no;
                parmeters[2].Value = systemid;

               object objValue  = GetSingle(sql, DbOperate.SQLite, parmeters);
               value = objValue.TryStr();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalCommon), ex);
            }
            return value;
        }

        /// <summary>
        /// SYS_SYSTEM数据,根据同步软件号，获取SYS_ID对应的值
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="systemid"></param>
        /// <returns></returns>
        public string GetValue(string softid, string systemid)
        {
            // Unlike GetBranchValue, a failure here is rethrown, so callers such as DalItemInfo
            // receive the exception.
            string value = string.Empty;
            try
            {
                string sql = "select sys_value from sys_system where softid=@softid and sys_id=@sysid";
                SQLiteParameter[] parmeters = new SQLiteParameter[] {
                    new SQLiteParameter("@softid", DbType.Int32),
                    new SQLiteParameter("@sysid",DbType.String)
                };
                parmeters[0].Value = softid;
                parmeters[1].Value = systemid;

                object objValue = GetSingle(sql, DbOperate.SQLite, parmeters);
                value = objValue.TryStr();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return value;
        }

        #endregion

        /// <summary>
        /// 执行交易 更新数据库SQL(down)
        /// </summary>
        /// <param name="strdbType"></param>
        /// <param name="sql"></param>
        /// <returns></returns>
        public static bool UpDateDBSql(string strdbType, string sql)
        {
            // "down" selects SQLite and "up" selects SQLite_up. Any other value is logged and
            // false is returned before any SQL runs.
            DbOperate dbType = DbOperate.SQLite;
            bool flag = false;
            if (strdbType == "down") { dbType = DbOperate.SQLite; }
            else if (strdbType == "up") { dbType = DbOperate.SQLite_up; }
            else { Log.WriteLog(typeof(DalCommon), new Exception("数据库类型不正确，必需是 down,up,此值为:" + strdbType)); return flag; }
            try
            {
                // Each piece whose lowercase text contains "alter table" or "insert into" runs on
                // its own through AddTabColumn, and that method discards its failures. Every other
                // piece gets its ";" back and is collected for one TransExecute call. Example:
                // "alter table t add c int;delete from t" runs the alter alone and batches "delete
                // from t;".
                string[] sqls = sql.Split(';');               
                StringBuilder sbSql = new StringBuilder();
                System.Collections.Generic.List<string> sqlList = new System.Collections.Generic.List<string>();
                for (int i = 0; i < sqls.Length; i++)
                {
                    if (sqls[i].ToLower().Contains("alter table") || sqls[i].ToLower().Contains("insert into"))
                    {
                        AddTabColumn(dbType, sqls[i]);
                    }
                    else
                    {
                        sbSql.Append(sqls[i] + ";");
                        sqlList.Add(sqls[i] + ";");
                    }
                }

                // flag becomes true only after the batched call returns, and an exception from
                // that call is logged with false returned. The results of the AddTabColumn calls
                // don't affect the return value.
                new BaseRepository().TransExecute(sqlList, dbType, 5);
                flag = true;
                return flag;
            }
            catch (Exception er)
            {
                Log.WriteLog(typeof(DalCommon), er);
                return flag;
            }
        }

        /// <summary>
        /// Runs one statement through TransExecute and returns true when it succeeds. Any exception
        /// is discarded and false is returned, so a failing statement, such as adding a column that
        /// already exists, doesn't stop UpDateDBSql.
        /// </summary>
        public static bool AddTabColumn(DbOperate dbType, string sql)
        {
            bool flag = false;
            try
            {
                new BaseRepository().TransExecute(sql, dbType);
                flag = true;
            }
            catch (Exception)
            {
            }
            return flag;
        }
    }
}
