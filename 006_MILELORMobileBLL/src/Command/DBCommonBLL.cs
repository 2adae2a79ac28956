/*
 * Reads and writes configuration values, database version markers and schema information through
 * DbHelperSQL, mostly by building one SQL string per call. When the connection argument is blank,
 * that string runs on the helper's default connection; otherwise it runs on the supplied
 * connection string. Text placed inside quoted SQL literals goes through SqlText first, while
 * GetSysVal binds typed parameters instead. Many readers log a failure and rethrow it, while
 * others log it and return a sentinel number, a null table, a Result flag, an out message or
 * nothing. Because UpdateDBVer only changes an existing DBVer row, that row has to be seeded first
 * by GetSysBDVal(strConn, IISFinalName).
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using MILELOR.Utility;
using MILELOR.DBUtility;
using MILELOR.Mobile.Model;


namespace MILELOR.Mobile.BLL.Command
{
    /// <summary>
    /// 数据处理的BLL
    /// </summary>
    public class DBCommonBLL
    {

        /// <summary>
        /// 转义SQL字符串常量中的单引号
        /// </summary>
        private static string SqlText(string value)
        {
            // Each single quote is doubled so the value can sit inside a '...' literal: O'Brien
            // becomes O''Brien. A null input stays null, and string.Format renders it as empty
            // text.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 根据系统参数ID获取系统参数值
        /// </summary>
        /// <param name="sys_id">系统参数ID</param>
        /// <param name="softid">软件身份标识</param>
        public static string GetSysValueBySysID(string sys_id, int? softid)
        {
            try
            {
                string result = "";
                // Both null and an empty id are rejected before any SQL is built. The resulting
                // exception is also logged by the catch below before it propagates.
                if (string.IsNullOrEmpty(sys_id))
                {
                    throw new Exception("在获取某系统参数的值过程中发生异常：系统参数 为空!");
                }

                // The softid = 0 row acts as the default and the row for the given softid is
                // left-joined onto it. IsNull prefers the softid-specific value when that row
                // exists and its value is non-null. If no softid = 0 row exists, the derived table
                // a is empty and no row comes back, even when a softid-specific row exists.
                string sql = string.Format(@"SELECT top 1 IsNull(b.sys_value,a.sys_value) as sys_value from (select * from sys_system where softid = 0 and sys_id='{0}') a left join (select * from sys_system where softid = {1} and sys_id='{0}') b on a.sys_id = b.sys_id", SqlText(sys_id), softid);
                object obj = DbHelperSQL.GetSingle(sql);
                // A missing row yields an empty string rather than null, so callers cannot tell an
                // absent parameter from one whose value is empty.
                if (obj == null)
                {
                    return result;
                }
                else
                {
                    result = obj.ToString();
                    return result;
                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DBCommonBLL), ex);
                throw ex;
            }
        }

        /// <summary>
        /// 获取系统数据表下一个数据变化流水号
        /// </summary>
        public static int? GetSysLastchgNextMaxFlow(int? softid, string table_id)
        {
            try
            {
                // This initial 0 is always overwritten by the query result below.
                int? result = new int?(0);

                // IsNull turns a NULL max_flow into 0, and the fetched value goes to ToInt with 0
                // as its second argument before 1 is added. For example, a stored max_flow of 41
                // gives 42. Nothing here writes the incremented value back to sys_lastchg.
                result = UtilityHandler.ToInt(DbHelperSQL.GetSingle(string.Format("select top 1 IsNull(max_flow,0) as max_flow from sys_lastchg where softid={0} and table_id = '{1}'", softid, SqlText(table_id))), 0) + 1;

                return result;

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DBCommonBLL), ex);
                throw ex;
            }
        }

        /// <summary>
        /// 根据系统ID查询系统参数值
        /// </summary>
        public static string GetSysVal(int? softid, string sys_id)
        {
            try
            {
                string result = "";
                // Unlike GetSysValueBySysID, only the exact softid row is read, with no fallback
                // to softid 0. The values are bound as parameters, so SqlText is not needed.
                string sql = "SELECT sys_value from sys_system where softid=@softid and sys_id=@sys_id";
                SqlParameter[] pars = { new SqlParameter("@softid", SqlDbType.Int), new SqlParameter("@sys_id", SqlDbType.VarChar) };
                pars[0].Value = softid;
                pars[1].Value = sys_id;
                DataTable dt = DbHelperSQL.QueryTable(sql, pars);
                // Only the first row is used, and an empty string is returned when no row matches.
                if (dt != null && dt.Rows != null && dt.Rows.Count > 0)
                {
                    result = UtilityHandler.ToStringEx(dt.Rows[0]["sys_value"]);
                }
                return result;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DBCommonBLL), ex);
                throw ex;
            }
        }

        /// <summary>
        /// 查询补丁的当前数据库版本号
        /// </summary>
        /// <param name="strConn">数据库连接</param>
        /// <param name="IISFinalName">站点名称</param>
        public static string GetSysBDVal(string strConn, string IISFinalName)
        {
            object obj = null;
            string resultVer = string.Empty;
            try
            {
                // The name is escaped once and reused in both the select below and the seeding
                // insert.
                IISFinalName = SqlText(IISFinalName);
                string strSql = string.Format("select sys_var_value from sys_t_system where sys_var_id='{0}DBVer'",
                                              IISFinalName);

                obj = DbHelperSQL.GetSingle(strSql, strConn);

                // Either a missing row or a NULL stored value leads to the seeding branch.
                if (Equals(obj, null) || Equals(obj, System.DBNull.Value))
                {
                    // The if-not-exists guard makes the insert run only when no row with this id
                    // exists. A row that exists but holds NULL is left as it is, and ExecuteSql1
                    // then sees no insert.
                    strSql = "if not exists(select 1 from sys_t_system where sys_var_id='" + IISFinalName + "DBVer') ";
                    strSql += " begin ";
                    strSql += " insert into sys_t_system(sys_var_id,sys_var_name,sys_var_value,sys_ver_flag,update_time)  ";
                    strSql += " values ";
                    // The row's name is the site name followed by the Chinese label, its value is
                    // a fixed literal, and update_time is the local clock formatted as yyyy-MM-dd
                    // HH:mm:ss.
                    strSql += " ('" + IISFinalName + "DBVer','" + IISFinalName + "数据库版本号','2018-12-21 00:00:00','1','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "') ";
                    strSql += " end ";
                    // Even after a successful insert the method returns an empty string, not the
                    // seeded value. Only later calls read that value back.
                    if (DbHelperSQL.ExecuteSql1(strSql, strConn) > 0)
                    {
                        resultVer = "";
                    }
                }
                else
                {
                    resultVer = UtilityHandler.ToStringEx(obj);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DBCommonBLL), ex);
                throw ex;
            }

            return resultVer;
        }

        /// <summary>
        /// 查询补丁的当前数据库版本号
        /// </summary>
        /// <param name="strConn">数据库连接</param>
        /// <param name="var">比较的版本号</param>
        public static string GetHXSysBDVal(string strConn, string var)
        {
            object obj = null;
            string resultVer = string.Empty;
            string strSql = string.Empty;
            try
            {
                // Both branches build identical SQL; a blank strConn just selects the
                // parameterless GetSingle overload, which uses the default connection.
                if (string.IsNullOrWhiteSpace(strConn))
                {
                    // The comparison is done in SQL on string values, so ordering is textual. For
                    // example, a stored '1.2' is not less than '1.10', because '2' sorts after
                    // '1'.
                    strSql = string.Format(@"select 1 from sys_t_system where sys_var_id='Finally_UpTime'  and sys_var_value< '{0}'", SqlText(var));
                    obj = DbHelperSQL.GetSingle(strSql);
                }
                else
                {
                    strSql = string.Format(@"select 1 from sys_t_system where sys_var_id='Finally_UpTime'  and sys_var_value< '{0}'", SqlText(var));
                    obj = DbHelperSQL.GetSingle(strSql, strConn);
                }
                // The query selects the constant 1, so the result is "1" when the stored
                // Finally_UpTime is below var. It is "" when it is not, or when the row is absent.
                if (Equals(obj, null) || Equals(obj, System.DBNull.Value))
                {
                    resultVer = "";
                }
                else
                {
                    resultVer = UtilityHandler.ToStringEx(obj);
                }
                // The outcome is logged on success too, so every call leaves a log entry.
                Log.WriteLog(typeof(DBCommonBLL), "获取数据库SQL语句升级版本:" + resultVer);
            }
            catch (Exception ex)
            {
                // The SQL text is logged before the exception so the failing statement can be
                // found in the log.
                Log.WriteLog(typeof(DBCommonBLL), "获取数据库SQL语句升级版本:" + strSql);
                Log.WriteLog(typeof(DBCommonBLL), ex);
                throw ex;
            }

            return resultVer;
        }

        /// <summary>
        /// 查询补丁的当前数据库版本号
        /// </summary>
        /// <param name="strConn">数据库连接</param>
        /// <returns>返回当前的版本号</returns>
        public static string GetSysBDVal(string strConn)
        {
            object obj = null;
            string resultVer = string.Empty;
            string strSql = string.Empty;
            try
            {
                // This is the same branching as GetHXSysBDVal, but the raw Finally_UpTime value is
                // returned instead of a comparison flag.
                if (string.IsNullOrWhiteSpace(strConn))
                {
                    strSql = "select sys_var_value from sys_t_system where sys_var_id='Finally_UpTime' ";
                    obj = DbHelperSQL.GetSingle(strSql);
                }
                else
                {
                    strSql = "select sys_var_value from sys_t_system where sys_var_id='Finally_UpTime' ";
                    obj = DbHelperSQL.GetSingle(strSql, strConn);
                }
                // A missing row and a NULL value both become an empty string.
                if (Equals(obj, null) || Equals(obj, System.DBNull.Value))
                {
                    resultVer = "";
                }
                else
                {
                    resultVer = UtilityHandler.ToStringEx(obj);
                }
                Log.WriteLog(typeof(DBCommonBLL), "获取数据库SQL语句升级版本:" + resultVer);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DBCommonBLL), "获取数据库SQL语句升级版本:" + strSql);
                Log.WriteLog(typeof(DBCommonBLL), ex);
                throw ex;
            }

            return resultVer;
        }

        /// <summary>
        /// 数据库执行
        /// </summary>
        /// <param name="strConn">数据库连接</param>
        /// <param name="sql">执行的SQL语句</param>
        /// <param name="Msg">错误信息</param>
        public static bool InsertSQLDbvar(string strConn, string sql, out string Msg)
        {
            // The method returns true only when ExecuteSql1 reports more than zero rows. Otherwise
            // it returns false with an empty Msg. Exceptions are not rethrown; their message is
            // placed in Msg.
            Msg = string.Empty;
            bool bResultSuc = true;
            try
            {
                if (DbHelperSQL.ExecuteSql1(sql, strConn) > 0)
                {
                    bResultSuc = true;
                }
                else
                {
                    bResultSuc = false;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DBCommonBLL), ex);
                bResultSuc = false;
                Msg = ex.Message;
            }
            return bResultSuc;
        }

        /// <summary>
        /// 更新数据库版本号
        /// </summary>
        /// <param name="strConn">数据库连接</param>
        /// <param name="IISFinalName">站点名称</param>
        /// <param name="lastVer">最新版本号</param>
        public static bool UpdateDBVer(string strConn, string IISFinalName, string lastVer)
        {
            bool bResultSuc = false;
            try
            {
                // This is a plain update with no insert fallback, so it returns false when the
                // site's DBVer row does not exist. The lastVer value and the site name are both
                // escaped.
                string strSql = string.Format(@"update sys_t_system set sys_var_value='{0}'  where sys_var_id='{1}DBVer'", SqlText(lastVer), SqlText(IISFinalName));
                bResultSuc = (DbHelperSQL.ExecuteSql1(strSql, strConn) > 0);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DBCommonBLL), ex);
                throw ex;
            }
            return bResultSuc;
        }

        /// <summary>
        /// 返回指定名称的视图数量
        /// </summary>
        /// <param name="strConn">数据库连接</param>
        /// <param name="st">视图名称</param>
        public static int GetShiTu(string strConn, string st)
        {
            int iResult = 0;
            try
            {
                // The N prefix makes the literal Unicode. INFORMATION_SCHEMA.VIEWS lists views of
                // every schema in the current database, so the same name in two schemas counts as
                // 2.
                String sql = string.Format("SELECT count(TABLE_NAME) FROM INFORMATION_SCHEMA.VIEWS WHERE TABLE_NAME = N'{0}'", SqlText(st));
                if (string.IsNullOrWhiteSpace(strConn))
                    iResult = UtilityHandler.ToIntEx(DbHelperSQL.GetSingle(sql));
                else
                    iResult = UtilityHandler.ToIntEx(DbHelperSQL.GetSingle(sql, strConn));
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DBCommonBLL), ex);
                throw ex;
            }
            return iResult;
        }

        #region 检测分布式版本
        public static string GetSysVer()
        {
            // There is no try/catch here and only the default connection is used, so failures
            // propagate without being logged.
            return Tl.ToString(DbHelperSQL.GetSingle("select  sys_var_value from  sys_t_system where sys_var_id='Is_Distributed'"));
        }
        #endregion

        #region 创建数据库连接
        /// <summary>
        /// An omitted or blank argument selects the parameterless overload; any other value is
        /// passed through unchanged.
        /// </summary>
        public static string CreateSqlConnection(string conn = "")
        {
            if (string.IsNullOrWhiteSpace(conn))
                return MILELOR.DBUtility.DbHelperSQL.CreateSqlConnection();
            else
                return MILELOR.DBUtility.DbHelperSQL.CreateSqlConnection(conn);
        }

        #endregion

        #region 清理配置的参数键值
        public static bool ClearString()
        {
            // The string returned by PubConstant.ClearString is ignored, and the method always
            // returns true.
            string msg = PubConstant.ClearString();
            return true;
        }
        #endregion

        #region 获取操作员数量
        /// <summary>
        /// 获取操作员数量
        /// </summary>
        /// <param name="con">数据库连接</param>
        public static int GetOperCount(string con = "")
        {
            int num = 0;
            try
            {
                // oper_type is compared against a quoted literal. The count itself is never
                // negative, which keeps the sentinels below distinct from real results.
                if (string.IsNullOrWhiteSpace(con))
                    num = UtilityHandler.ToIntEx(DbHelperSQL.GetSingle(string.Format(@"select  COUNT(*) from sa_t_operator_i where oper_type='3000' ")));
                else
                    num = UtilityHandler.ToIntEx(DbHelperSQL.GetSingle(string.Format(@"select  COUNT(*) from sa_t_operator_i where oper_type='3000' "), con));
            }
            catch (SqlException ex)
            {
                // -2 marks a database error. This catch must stay ahead of the general one,
                // because SqlException derives from Exception and C# rejects a more general catch
                // placed first.
                num = -2;
                Log.WriteLog(typeof(DBCommonBLL), ex);
            }
            catch (Exception ex)
            {
                // -3 marks any other failure, which is written to both the log and the debug
                // output.
                num = -3;
                Log.WriteLog(typeof(DBCommonBLL), ex);
                Log.WriteDebug(typeof(DBCommonBLL), ex);
            }

            return num;

        }
        #endregion

        #region 获取数据库

        /// <summary>
        /// Master..SysDatabases lists every database on the server with its file path. A blank
        /// connection uses QueryTableBy15 rather than QueryTable. On any failure the table stays
        /// null.
        /// </summary>
        public static DataTable LocalTable(string connectionStr)
        {
            DataTable resultTable = null;
            try
            {
                if (string.IsNullOrWhiteSpace(connectionStr))
                    resultTable = DbHelperSQL.QueryTableBy15(string.Format(@"select Name,filename from Master..SysDatabases order by Name"));
                else
                    resultTable = DbHelperSQL.QueryTable(string.Format(@"select Name,filename from Master..SysDatabases order by Name"), connectionStr);
            }
            catch (SqlException ex)
            {
                Log.WriteLog(typeof(DBCommonBLL), ex);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DBCommonBLL), ex);
                Log.WriteDebug(typeof(DBCommonBLL), ex);
            }
            return resultTable;
        }

        /// <summary>
        /// 获取进程ID
        /// </summary>
        public static string GetSysId()
        {
            string strResult = string.Empty;
            try
            {
                // @@spid returns the server session id of the connection that runs this query. On
                // failure an empty string is returned.
                strResult = Tl.ToString(MILELOR.DBUtility.DbHelperSQL.GetSingle("select  @@spid"));
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DBCommonBLL), ex);
            }
            return strResult;
        }

        /// <summary>
        /// This instance overload uses QueryTable even for a blank connection and reports failures
        /// through msg, prefixed with the Chinese failure text. It returns null in that case.
        /// </summary>
        public DataTable LocalTable(string connectionStr,out string msg)
        {
           DataTable resultTable = null;
           msg = string.Empty;
            try
            {
                if (string.IsNullOrWhiteSpace(connectionStr))
                    resultTable = DbHelperSQL.QueryTable(string.Format(@"select Name,filename from Master..SysDatabases order by Name"));
                else
                    resultTable = DbHelperSQL.QueryTable(string.Format(@"select Name,filename from Master..SysDatabases order by Name"),connectionStr);
            }
            catch (SqlException ex)
            {
                msg = "请求数据库失败：" + ex.Message;
                Log.WriteLog(typeof(DBCommonBLL), ex);
            }
            catch (Exception ex)
            {
                msg = "请求数据库失败：" + ex.Message;
                Log.WriteLog(typeof(DBCommonBLL), "请求数据库失败");
                Log.WriteLog(typeof(DBCommonBLL), ex);
            }
            return resultTable;
        }

        /// <summary>
        /// The regpos3 value goes into Result.key. bResult is true whenever the query completes,
        /// even if the value is empty. On failure, key is left unset.
        /// </summary>
        public Result CheckServiceSiteReturn(string connetionStr)
        {
           Result result = new Result();
            try
            {
                string webSite = string.Empty;
                if (string.IsNullOrWhiteSpace(connetionStr))
                   webSite = UtilityHandler.ToStringEx( DbHelperSQL.GetSingle("select sys_var_value from sys_t_system where sys_var_id ='regpos3'"));
                else
                    webSite =UtilityHandler.ToStringEx( DbHelperSQL.GetSingle(string.Format(@"select sys_var_value from sys_t_system where sys_var_id ='regpos3'"),connetionStr));
                result.key = webSite;
                result.bResult = true;
            }
            catch(Exception ex)
            {
                Log.WriteLog(typeof(DBCommonBLL), ex);
                result.bResult = false;
            }
            return result;
        }

        /// <summary>
        /// TOP 1 without ORDER BY means the server may return any one row as cust. cust stays empty
        /// when the table has no rows or the query fails.
        /// </summary>
        public Result GetCustomer(string connetionStr,out string cust)
        {
           Result result = new Result();
           cust = string.Empty;
            try
            {
                if (string.IsNullOrWhiteSpace(connetionStr))
                   cust = UtilityHandler.ToStringEx( DbHelperSQL.GetSingle("select top 1 name from sys_t_customer_i"));
                else
                    cust = UtilityHandler.ToStringEx(DbHelperSQL.GetSingle(string.Format(@"select top 1 name from sys_t_customer_i"),connetionStr));
                result.bResult = true;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(DBCommonBLL), ex);
                result.bResult = false;
            }
            return result;
        }

        /// <summary>
        /// There is no try/catch here, so query failures propagate. The check counts sysobjects
        /// rows of any type with the given name. bResult stays false unless a match is found.
        /// </summary>
        public Result GetSysObjectCount(string conn, string name)
        {
            Result result = new Result();
            result.bResult = false;

            if (string.IsNullOrWhiteSpace(conn))
            {
                if (UtilityHandler.ToIntEx(DbHelperSQL.GetSingle("select count(1) from sysobjects where name = '" + SqlText(name) + "'")) <= 0)
                {
                    result.errMsg = "数据库缺失相关存储过程！";
                    // On a miss the method returns early with this error message and code, and
                    // bResult stays false.
                    result.sErrCode = "1020";
                    return result;
                }
            }
            else
            {
                if (UtilityHandler.ToIntEx(DbHelperSQL.GetSingle("select count(1) from sysobjects where name = '" + SqlText(name) + "'", conn)) <= 0)
                {
                    result.errMsg = "数据库缺失相关存储过程！";
                    result.sErrCode = "1020";
                    return result;
                }
            }


            result.bResult = true;

            return result;
        }

        public string GetDataField(string conn, string tableName)
        {
            // pr_GetTable_Cols1 receives the escaped table name and '1' and writes into @cols. The
            // trailing SELECT turns that output variable into the single value read by GetSingle.
            string sql = @"Declare @cols Varchar(8000),@is_col Varchar(1) 
                          Exec pr_GetTable_Cols1 '" + SqlText(tableName) + "',@cols Output,'1' Select @cols ";
            string columns = string.Empty;
            if (string.IsNullOrWhiteSpace(conn))
            {
                columns = UtilityHandler.ToStringEx(MILELOR.DBUtility.DbHelperSQL.GetSingle(sql));
            }
            else
            {
                columns = UtilityHandler.ToStringEx(MILELOR.DBUtility.DbHelperSQL.GetSingle(sql, conn));
            }
            return columns;
        }

         /// <summary>
         /// Only pos_t_vip_info is limited to one row; every other table is read in full. Both
         /// table and field are spliced into the SQL unquoted, with field being a comma-separated
         /// column list such as the one GetColumnsByDataTable builds. The named empty DataTable is
         /// replaced by whatever QueryTable returns.
         /// </summary>
         public DataTable GetDataTable(string table, string conn, string field = null)
        {
            DataTable content = new DataTable(table);
            if (table == "pos_t_vip_info")
            {
                if (string.IsNullOrWhiteSpace(conn))
                {
                    if (string.IsNullOrWhiteSpace(field))
                        content = DbHelperSQL.QueryTable("select top 1 * from " + table);
                    else
                        content = DbHelperSQL.QueryTable("select top 1 " + field + " from " + table);
                }
                else
                {
                    if (string.IsNullOrWhiteSpace(field))
                        content = DbHelperSQL.QueryTable("select top 1 * from " + table, conn);
                    else
                        content = MILELOR.DBUtility.DbHelperSQL.QueryTable("select top 1 " + field + " from " + table, conn);
                }
            }
            else
            {
                if (string.IsNullOrWhiteSpace(conn))
                {
                    if (string.IsNullOrWhiteSpace(field))
                        content = DbHelperSQL.QueryTable("select * from " + table);
                    else
                        content = DbHelperSQL.QueryTable("select " + field + " from " + table);
                }
                else
                {
                    if (string.IsNullOrWhiteSpace(field))
                        content = DbHelperSQL.QueryTable("select * from " + table, conn);
                    else
                        content = MILELOR.DBUtility.DbHelperSQL.QueryTable("select " + field + " from " + table, conn);
                }
            }
            return content;
        }

         /// <summary>
         /// This is the same as GetDataTable without the one-row limit for pos_t_vip_info, so every
         /// table is read in full.
         /// </summary>
         public DataTable GetDataTableAll(string table, string conn, string field = null)
         {
             DataTable content = new DataTable(table);
             if (string.IsNullOrWhiteSpace(conn))
             {
                 if (string.IsNullOrWhiteSpace(field))
                     content = DbHelperSQL.QueryTable("select * from " + table);
                 else
                     content = DbHelperSQL.QueryTable("select " + field + " from " + table);
             }
             else
             {
                 if (string.IsNullOrWhiteSpace(field))
                     content = DbHelperSQL.QueryTable("select * from " + table, conn);
                 else
                     content = MILELOR.DBUtility.DbHelperSQL.QueryTable("select " + field + " from " + table, conn);
             }
             return content;
         }

         /// <summary>
         /// Column names are joined with commas: columns id and name give "id,name". A table with
         /// no columns yields null, not an empty string, and a null dt throws
         /// NullReferenceException.
         /// </summary>
         public string GetColumnsByDataTable(DataTable dt)
         {
             string strColumns = null;
             if (dt.Columns.Count > 0)
             {
                 for (int i = 0; i < dt.Columns.Count; i++)
                 {
                     if (i == 0)
                     {
                         strColumns = dt.Columns[i].ColumnName;
                     }
                     else
                     {
                         strColumns = strColumns + "," + dt.Columns[i].ColumnName;
                     }
                 }
             }
             return strColumns;
         }

        

         /// <summary>
         /// The statement is wrapped in a one-element list so it runs through ExecuteSqlTran on the
         /// chosen connection.
         /// </summary>
         public void GetSupData(string conn, string sql)
         {
             try
             {
                 List<string> lst = new List<string>();
                 lst.Add(sql);

                 if (string.IsNullOrWhiteSpace(conn))
                 {
                     MILELOR.DBUtility.DbHelperSQL.ExecuteSqlTran(lst);
                 }
                 else
                 {
                     MILELOR.DBUtility.DbHelperSQL.ExecuteSqlTran(lst, conn);
                 }
             }
             catch (Exception ex)
             {
                 // Failures are logged with the SQL text and then swallowed, so the caller gets no
                 // indication that the statement failed.
                 Log.WriteLog(typeof(DBCommonBLL),"执行存储过程获取货商金额:"+ sql);
                 Log.WriteLog(typeof(DBCommonBLL), ex);
             }
         }
        #endregion
    }
}
