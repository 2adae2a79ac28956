using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using MILELOR.DBUtility;
using MySql.Data.MySqlClient;
using MILELOR.Utility;

namespace MILELOR.Food.Transfer.DAL
{
    /// <summary>
    /// 通用类
    /// </summary>
    public class DalCommon
    {
        /// <summary>
        /// 获取表的所有字段
        /// </summary>
        /// <param name="tabname"></param>
        /// <returns></returns>
        public static DataTable GetDBTabCol(string tabname)
        {
            // Matches on TABLE_NAME alone, with no schema filter, so a table of the same name in
            // any schema the connection can see adds its columns too. Returns one row per column,
            // holding the columns "name" and "type".
            string sq = " select COLUMN_NAME as name,DATA_TYPE as type from INFORMATION_SCHEMA.COLUMNS " +
                        " where TABLE_NAME=@tabname";
            MySqlParameter[] parameters = { new MySqlParameter("@tabname", MySqlDbType.VarChar) };
            parameters[0].Value = tabname;
            DataTable dt = DBHelperMySQL.QueryTable(sq, parameters);
            return dt;
        }
        /// <summary>
        /// 获取表的联合主键的字段
        /// </summary>
        /// <param name="tabname"></param>
        /// <returns></returns>
        public static DataTable GetPrimaryKey(string tabname)
        {
            // Lists the primary key columns of the table with their data types. The result is
            // empty when the table has no primary key. GROUP BY on the name folds repeated rows
            // for one column name into a single row, such as when several schemas hold a table of
            // this name.
            StringBuilder sb = new StringBuilder();
            sb.Append("  SELECT a.column_name AS `NAME`, c.DATA_TYPE AS type FROM information_schema.KEY_COLUMN_USAGE as  a ");
            sb.Append(" INNER JOIN information_schema.`COLUMNS` as c  ");
            sb.Append(" ON a.CONSTRAINT_SCHEMA=c.TABLE_SCHEMA and a.TABLE_NAME=c.TABLE_NAME and a.COLUMN_NAME=c.COLUMN_NAME ");
            sb.Append(" WHERE a.CONSTRAINT_NAME = 'PRIMARY' ");
            sb.Append("  AND a.TABLE_NAME = @tabname GROUP BY `NAME` ");
            MySqlParameter[] parameters = { new MySqlParameter("@tabname", MySqlDbType.VarChar) };
            parameters[0].Value = tabname;
            DataTable dt = DBHelperMySQL.QueryTable(sb.ToString(), parameters);
            return dt;
        }

        /// <summary>
        /// Reads a setting at branch level. The result is an empty string both when no row matches
        /// and when the query throws, because the error is only logged and never reaches the
        /// caller.
        /// </summary>
        public string GetBranchValue(string softid, string branch_no, string systemid)
        {
            string result = string.Empty;
            try
            {
                string sql = "select sys_value from sys_system_branch where softid=@softid and branch_no=@branch_no and sys_id=@sysid";
                MySqlParameter[] parameters = { 
                                                      new MySqlParameter("@softid",MySqlDbType.Int32),
                                                      new MySqlParameter("@branch_no",MySqlDbType.String),
                                                      new MySqlParameter("@sysid",MySqlDbType.String)};
                parameters[0].Value = softid;
                parameters[1].Value = branch_no;
                parameters[2].Value = systemid;
                object obj = DBHelperMySQL.GetSingle(sql, parameters);
                result = Utils.TryStr(obj);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalCommon), ex);
            }
            return result;
        }
        /// <summary>
        /// Reads a setting at company level from sys_system. Unlike GetBranchValue, a failure here
        /// reaches the caller.
        /// </summary>
        public string GetValue(string softid, string systemid)
        {
            string result = string.Empty;
            try
            {
                string sql = "select sys_value from sys_system where softid=@softid and sys_id=@sysid";
                MySqlParameter[] parameters = { 
                                                      new MySqlParameter("@softid",MySqlDbType.Int32),
                                                      new MySqlParameter("@sysid",MySqlDbType.String)};
                parameters[0].Value = softid; parameters[1].Value = systemid;
                object obj = DBHelperMySQL.GetSingle(sql, parameters);
                result = Utils.TryStr(obj);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return result;
        }
        /// <summary>
        /// 更新数据库DDL语句
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public static bool UpDateDBSql(string sql)
        {
            // Splits the script on ';' and sorts the pieces. Each piece that holds ALTER TABLE or
            // INSERT INTO runs at once in its own transaction through AddTabColumn, and a failure
            // there is ignored. An upgrade that re-adds an existing column or re-inserts a row
            // therefore does not stop the rest. All other pieces are collected and run afterwards
            // in one transaction; a piece that failed alone runs once more after them, for one
            // that needs a table they create. For example, "create table b(id int);alter table b add x int"
            // runs the alter (which fails), the create, then the alter again. The text after the final ';' is also
            // collected, even when it is empty.
            bool result = false;
            try
            {
                List<string> ls = new List<string>();
                List<string> lsAlter = new List<string>();
                string[] arr = sql.Split(';');
                for (int i = 0; i < arr.Length; i++)
                {
                    // The match is on the lower-cased text anywhere in the piece, so any statement
                    // that merely contains these words is also run alone.
                    if (arr[i].ToLower().Contains("alter table") || arr[i].ToLower().Contains("insert into"))
                    {
                        List<string> lslter = new List<string>();
                        lslter.Add(arr[i]);
                        if (!AddTabColumn(lslter)) lsAlter.Add(arr[i]);
                    }
                    else
                    {
                        ls.Add(arr[i]);
                    }
                }
                // Only the failure of this shared batch makes the method return false.
                try
                {
                    DBHelperMySQL.ExecuteSqlTran(ls);
                    result = true;
                }
                finally
                {
                    for (int j = 0; j < lsAlter.Count; j++)
                    {
                        List<string> lslter = new List<string>();
                        lslter.Add(lsAlter[j]);
                        AddTabColumn(lslter);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DalCommon), ex);
            }
            return result;
        }
        public static bool AddTabColumn(List<string> sql)
        {
            // Returns false on any failure, and the error is not logged.
            bool result = false;
            try
            {
                DBHelperMySQL.ExecuteSqlTran(sql);
                result = true;
            }
            catch (Exception)
            {
            }
            return result;
        }
        /// <summary>
        /// 判断sql是否返回数据
        /// </summary>
        /// <param name="strSql"></param>
        /// <returns></returns>
        public static bool IsExists(string strSql)
        {
            return DBHelperMySQL.Exists(strSql);
        }
    }
}
