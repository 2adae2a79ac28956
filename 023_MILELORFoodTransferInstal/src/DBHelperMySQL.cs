/*
 * Static helpers that run SQL text and stored procedures against MySQL through MySql.Data,
 * returning affected-row counts, scalars, readers, DataSets or DataTables. Most public methods
 * take a connection string and open a fresh connection for each call. PrepareCommand is the shared
 * step: it opens the connection if needed and binds the text, command type, optional transaction
 * and parameters. Wrappers such as GetSingleObj, GetCount, QueryTable, GetDTPage and ExeSqlInt
 * first call CheckConnectionString, then delegate to ExecuteScalar, GetDataSet or ExecuteNonQuery.
 * The two stored-procedure methods that take no connection string read the static connectionString
 * field, so that field must be set before they are called.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MySql.Data.MySqlClient;
using System.Data.SqlClient;
using System.Data.Common;
using MILELOR.Utility;

namespace MILELOR.Food.Transfer.Instal
{
    /// <summary>
    /// Apart from the connectionString field, every method works only on its arguments and on the
    /// connections and transactions it is given or creates.
    /// </summary>
    public static class DBHelperMySQL
    {
        /// <summary>
        /// Read only by the RunProcDT overload without a connection-string argument and by
        /// RunProcDTTran; every other method takes a connectionString parameter that hides this
        /// field.
        /// </summary>
        public static string connectionString = string.Empty;

        /// <summary>
        /// Creates its own connection and disposes it through the using block before returning, so
        /// the caller owns nothing afterwards; the actual Open happens inside PrepareCommand.
        /// </summary>
        public static int ExecuteNonQuery(string connectionString, CommandType cmdType, string cmdText, params MySqlParameter[] commandParameters)
        {
            MySqlCommand cmd = new MySqlCommand();

            using (MySqlConnection conn = new MySqlConnection(connectionString))
            {
                System.Diagnostics.Stopwatch watch = new System.Diagnostics.Stopwatch();
                watch.Reset();
                watch.Start();

                PrepareCommand(cmd, conn, null, cmdType, cmdText, commandParameters);
                int val = cmd.ExecuteNonQuery();
                // Clears the command's parameter list after execution, detaching the caller's
                // MySqlParameter objects from this command.
                cmd.Parameters.Clear();

                watch.Stop();

                return val;
            }
        }

        /// <summary>
        /// Runs on a caller-owned connection: PrepareCommand opens it if it is not already open,
        /// and this method leaves it open afterwards, so closing it is the caller's job.
        /// </summary>
        public static int ExecuteNonQuery(MySqlConnection connection, CommandType cmdType, string cmdText, params MySqlParameter[] commandParameters)
        {
            System.Diagnostics.Stopwatch watch = new System.Diagnostics.Stopwatch();
            watch.Reset();
            watch.Start();

            MySqlCommand cmd = new MySqlCommand();

            PrepareCommand(cmd, connection, null, cmdType, cmdText, commandParameters);
            int val = cmd.ExecuteNonQuery();
            cmd.Parameters.Clear();

            watch.Stop();

            return val;
        }

        /// <summary>
        /// Runs inside an existing transaction and takes the connection from trans.Connection; it
        /// neither commits nor rolls back, so the caller decides the outcome of every command
        /// issued on that transaction.
        /// </summary>
        public static int ExecuteNonQuery(MySqlTransaction trans, CommandType cmdType, string cmdText, params MySqlParameter[] commandParameters)
        {
            System.Diagnostics.Stopwatch watch = new System.Diagnostics.Stopwatch();
            watch.Reset();
            watch.Start();

            MySqlCommand cmd = new MySqlCommand();

            PrepareCommand(cmd, trans.Connection, trans, cmdType, cmdText, commandParameters);
            int val = cmd.ExecuteNonQuery();
            cmd.Parameters.Clear();

            watch.Stop();

            return val;
        }

        /// <summary>
        /// Returns an open reader and does not dispose the connection here;
        /// CommandBehavior.CloseConnection makes closing the reader also close the connection, so
        /// the caller must close or dispose the reader.
        /// </summary>
        public static MySqlDataReader ExecuteReader(string connectionString, CommandType cmdType, string cmdText, params MySqlParameter[] commandParameters)
        {
            MySqlCommand cmd = new MySqlCommand();
            MySqlConnection conn = new MySqlConnection(connectionString);

            System.Diagnostics.Stopwatch watch = new System.Diagnostics.Stopwatch();
            watch.Reset();
            watch.Start();

            try
            {
                PrepareCommand(cmd, conn, null, cmdType, cmdText, commandParameters);
                MySqlDataReader rdr = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                cmd.Parameters.Clear();

                watch.Stop();

                return rdr;
            }
            catch
            {
                // If preparing or executing fails, no reader exists to close the connection, so it
                // is closed here before the exception is rethrown.
                conn.Close();

                watch.Stop();

                throw;
            }
        }

        /// <summary>
        /// Opens the connection explicitly before PrepareCommand, which then finds it open and
        /// skips its own Open; every result set of the command is filled into one DataSet, and no
        /// transaction is used.
        /// </summary>
        public static DataSet GetDataSet(string connectionString, CommandType cmdType, string cmdText, params MySqlParameter[] commandParameters)
        {
            MySqlCommand cmd = new MySqlCommand();

            using (MySqlConnection conn = new MySqlConnection(connectionString))
            {
                System.Diagnostics.Stopwatch watch = new System.Diagnostics.Stopwatch();
                watch.Reset();
                watch.Start();

                try
                {
                    conn.Open();
                }
                catch (Exception e)
                {
                    watch.Stop();

                    throw e;
                }

                try
                {
                    PrepareCommand(cmd, conn, null, cmdType, cmdText, commandParameters);
                    MySqlDataAdapter da = new MySqlDataAdapter(cmd);

                    DataSet ds = new DataSet();
                    da.Fill(ds);

                    watch.Stop();

                    return ds;
                }
                catch (SqlException ex)
                {
                    watch.Stop();

                    throw ex;
                }
                catch (Exception ex)
                {
                    watch.Stop();

                    throw ex;
                }
            }
        }

        /// <summary>
        /// Gives the same result as GetDataSet but lets PrepareCommand open the connection, then
        /// closes it explicitly before the using block disposes it.
        /// </summary>
        public static DataSet GetDataSetNoTrans(string connectionString, CommandType cmdType, string cmdText, params MySqlParameter[] commandParameters)
        {
            MySqlCommand cmd = new MySqlCommand();

            using (MySqlConnection conn = new MySqlConnection(connectionString))
            {
                System.Diagnostics.Stopwatch watch = new System.Diagnostics.Stopwatch();
                watch.Reset();
                watch.Start();

                PrepareCommand(cmd, conn, null, cmdType, cmdText, commandParameters);
                MySqlDataAdapter da = new MySqlDataAdapter(cmd);

                DataSet ds = new DataSet();
                da.Fill(ds);
                conn.Close();
                cmd.Parameters.Clear();

                watch.Stop();

                return ds;
            }
        }

        /// <summary>
        /// Runs the command inside a transaction on a fresh connection and returns the first column
        /// of the first row, or null when there are no rows, only after Commit; any failure in
        /// preparing or executing rolls back before the exception is rethrown.
        /// </summary>
        public static object ExecuteScalar(string connectionString, CommandType cmdType, string cmdText, params MySqlParameter[] commandParameters)
        {
            MySqlCommand cmd = new MySqlCommand();

            using (MySqlConnection conn = new MySqlConnection(connectionString))
            {
                System.Diagnostics.Stopwatch watch = new System.Diagnostics.Stopwatch();
                watch.Reset();
                watch.Start();

                try
                {
                    conn.Open();
                }
                catch (Exception e)
                {
                    watch.Stop();
                    throw e;
                }

                // The transaction is begun only after Open succeeds, because BeginTransaction
                // needs an open connection; PrepareCommand then attaches it to the command.
                MySqlTransaction trans = conn.BeginTransaction();
                try
                {
                    PrepareCommand(cmd, conn, trans, cmdType, cmdText, commandParameters);
                    object val = cmd.ExecuteScalar();
                    trans.Commit();
                    cmd.Parameters.Clear();
                    watch.Stop();
                    return val;
                }
                catch (Exception e)
                {
                    // 回滚事务
                    trans.Rollback();

                    watch.Stop();
                    throw e;
                }
            }
        }

        /// <summary>
        /// Performs exactly the same steps as ExecuteScalar: open, begin a transaction, execute,
        /// then commit, or roll back on failure.
        /// </summary>
        public static object ExecuteScalarTranCommit(string connectionString, CommandType cmdType, string cmdText, params MySqlParameter[] commandParameters)
        {
            MySqlCommand cmd = new MySqlCommand();

            using (MySqlConnection conn = new MySqlConnection(connectionString))
            {
                System.Diagnostics.Stopwatch watch = new System.Diagnostics.Stopwatch();
                watch.Reset();
                watch.Start();

                try
                {
                    conn.Open();
                }
                catch (Exception e)
                {
                    watch.Stop();
                    throw e;
                }

                MySqlTransaction trans = conn.BeginTransaction();
                try
                {
                    PrepareCommand(cmd, conn, trans, cmdType, cmdText, commandParameters);
                    object val = cmd.ExecuteScalar();
                    trans.Commit();
                    cmd.Parameters.Clear();
                    watch.Stop();
                    return val;
                }
                catch (Exception e)
                {
                    // 回滚事务
                    trans.Rollback();

                    watch.Stop();
                    throw e;
                }
            }
        }


        /// <summary>
        /// 预编译SqlCommand
        /// </summary>
        /// <param name="cmd">要预编译的SqlCommand</param>
        /// <param name="conn">同命令相关的SqlConnection</param>
        /// <param name="trans">如果是事务性操作，则为其传入MySqlTransaction；否则传入null</param>
        /// <param name="cmdType"></param>
        /// <param name="cmdText"></param>
        /// <param name="cmdParms"></param>
        private static void PrepareCommand(MySqlCommand cmd, MySqlConnection conn, MySqlTransaction trans, CommandType cmdType, string cmdText, MySqlParameter[] cmdParms)
        {
            // Opens only when the state is not Open, so a connection the caller already opened, or
            // one that carries a transaction, is used as it is.
            if (conn.State != ConnectionState.Open)
            {
                System.Diagnostics.Stopwatch watch = new System.Diagnostics.Stopwatch();
                watch.Reset();
                watch.Start();

                try
                {
                    conn.Open();
                }
                catch (Exception e)
                {
                    watch.Stop();
                    throw e;
                }

                watch.Stop();
            }

            cmd.Connection = conn;
            cmd.CommandText = cmdText;

            // A null transaction leaves cmd.Transaction unset on the new command.
            if (trans != null)
                cmd.Transaction = trans;

            cmd.CommandType = cmdType;

            // A null array, which callers with no parameters pass, adds nothing.
            if (cmdParms != null)
            {
                foreach (MySqlParameter parameter in cmdParms)
                    cmd.Parameters.Add(parameter);
            }
        }



        //执行SQL语句 返回单个缺省值
        public static object GetSingleObj(string connectionString, string sql)
        {
            // CheckConnectionString throws for a null or empty string, so such a connection string
            // ends in an exception here.
            if (!CheckConnectionString(connectionString))
                return null;

            // The null argument reaches PrepareCommand as a null array, which adds no parameters;
            // the scalar is read inside ExecuteScalar's transaction.
            return DBHelperMySQL.ExecuteScalar(connectionString, CommandType.Text, sql, null);
        }

        public static object GetSingleObj(string connectionString, string sql, MySqlParameter[] param)
        {
            if (!CheckConnectionString(connectionString))
                return null;

            return DBHelperMySQL.ExecuteScalar(connectionString, CommandType.Text, sql, param);
        }

        #region 获取查询结果总数量
        /// <summary>
        /// Builds the count query by plain string concatenation; for From "orders" and Where
        /// "status=1" the text is "select count(1) from orders where status=1".
        /// </summary>
        public static int GetCount(string connectionString, string From, string Where)
        {
            int TotalCount = 0;

            if (!CheckConnectionString(connectionString))
                return TotalCount;
            //获取总记录数的Sql语句
            string TotalCountSql = string.Format("select count(1) from {0}", From);
            // A null or empty Where omits the where clause, so every row of From is counted.
            if (!string.IsNullOrEmpty(Where))
            {
                TotalCountSql += " where " + Where;
            }
            // Convert.ToInt32 narrows the scalar count to int, and a null scalar converts to 0.
            TotalCount = Convert.ToInt32(GetSingleObj(connectionString, TotalCountSql));
            return TotalCount;
        }

        /// <summary>
        /// Builds the text the same way as the other GetCount; the parameters bind placeholders
        /// used inside From or Where.
        /// </summary>
        public static int GetCount(string connectionString, string From, string Where, MySqlParameter[] param)
        {
            int TotalCount = 0;

            if (!CheckConnectionString(connectionString))
                return TotalCount;
            //获取总记录数的Sql语句
            string TotalCountSql = string.Format("select count(1) from {0}", From);
            if (!string.IsNullOrEmpty(Where))
            {
                TotalCountSql += " where " + Where;
            }

            TotalCount = Convert.ToInt32(GetSingleObj(connectionString, TotalCountSql, param));
            return TotalCount;
        }

        /// <summary>
        /// Returns the first result set of the query, or an empty DataTable with no columns when
        /// the DataSet holds no tables.
        /// </summary>
        public static DataTable QueryTable(string connectionString, string safeSql)
        {
            DataTable dt = new DataTable();
            if (!CheckConnectionString(connectionString))
                return dt;

            DataSet result = DBHelperMySQL.GetDataSet(connectionString, CommandType.Text, safeSql, null);

            if (result == null || result.Tables == null)
            {
                return dt;
            }

            if (result.Tables.Count <= 0)
            {
                return dt;
            }

            // Any result sets after the first are dropped.
            dt = result.Tables[0];

            return dt;
        }

        /// <summary>
        /// Parameterised variant that follows the same first-table rule.
        /// </summary>
        public static DataTable QueryTable(string connectionString, string safeSql, MySqlParameter[] param)
        {
            DataTable dt = new DataTable();
            if (!CheckConnectionString(connectionString))
                return dt;

            DataSet result = DBHelperMySQL.GetDataSet(connectionString, CommandType.Text, safeSql, param);

            if (result == null || result.Tables == null)
            {
                return dt;
            }

            if (result.Tables.Count <= 0)
            {
                return dt;
            }

            dt = result.Tables[0];

            return dt;
        }

        //执行多条SQL语句，实现数据库事务。
        public static int ExeSqlTran(string connectionString, List<string> listSql)
        {
            int Result = 0;

            // A null or empty list returns 0 before the connection string is checked, so no
            // connection is opened.
            if (listSql == null || listSql.Count <= 0)
            {
                return Result;
            }

            if (!CheckConnectionString(connectionString))
                return Result;

            using (MySqlConnection conn = new MySqlConnection(connectionString))
            {
                System.Diagnostics.Stopwatch watch = new System.Diagnostics.Stopwatch();
                watch.Reset();
                watch.Start();

                try
                {
                    conn.Open();
                }
                catch (Exception e)
                {
                    watch.Stop();
                    throw e;
                }

                MySqlCommand cmd = new MySqlCommand();
                cmd.Connection = conn;
                MySqlTransaction tran = conn.BeginTransaction();
                cmd.Transaction = tran;
                try
                {
                    foreach (string strsql in listSql)
                    {
                        // Null or empty entries are skipped and count nothing; for three
                        // statements affecting 2, 0 and 5 rows the result is 7.
                        if (string.IsNullOrEmpty(strsql))
                            continue;

                        cmd.CommandText = strsql;
                        Result += cmd.ExecuteNonQuery();
                    }

                    // Commit happens only after every statement has succeeded.
                    tran.Commit();
                }
                catch (SqlException ex)
                {
                    tran.Rollback();
                    Result = 0;
                    watch.Stop();
                    throw ex;
                }
                catch (Exception ex)
                {
                    tran.Rollback();
                    Result = 0;
                    watch.Stop();
                    throw ex;
                }
                finally
                {
                    // Runs on success and also after the rollback in either catch block.
                    cmd.Dispose();
                    tran.Dispose();
                    conn.Close();
                }

                watch.Stop();

                return Result;
            }
        }

        /// <summary>
        /// Returns one page of rows plus paging data through the out parameters; BoolReturn and
        /// Message report validation and success, and Sql holds the page query text, which stays
        /// empty when no page query was run.
        /// </summary>
        public static DataTable GetDTPage(string connectionString, int PageIndex, int PageSize, string Select, string From, string Where, string OrderBy, out int TotalCount, out int TotalPage, out  bool BoolReturn, out string Message, out string Sql)
        {
            DataTable dt = new DataTable();
            // Values of zero or below fall back to page 1 and 10 rows per page.
            PageIndex = PageIndex <= 0 ? 1 : PageIndex;
            PageSize = PageSize <= 0 ? 10 : PageSize;

            BoolReturn = false;
            Message = "查询失败!";
            // Zero-based row offset for MySQL's limit clause; page 3 with size 10 gives start 20,
            // that is limit 20,10.
            int start = (PageIndex - 1) * PageSize;
            if (string.IsNullOrEmpty(Select))
            {
                Message = "Select部分不能为空!";
                TotalCount = 0;
                TotalPage = 0;
                Sql = string.Empty;
                return dt;
            }
            if (string.IsNullOrEmpty(From))
            {
                Message = "From部分不能为空!";
                TotalCount = 0;
                TotalPage = 0;
                Sql = string.Empty;
                return dt;
            }

            // The count is taken first with the raw Where text; a count of zero returns an empty
            // table as a success without running the page query.
            TotalCount = GetCount(connectionString, From, Where);
            if (TotalCount <= 0)
            {
                TotalPage = 0;
                BoolReturn = true;
                Message = "查询成功!";
                Sql = string.Empty;
                return dt;
            }


            // Ceiling division: 25 rows at size 10 gives 25/10+1 = 3 pages, while 20 rows gives
            // exactly 2.
            TotalPage = (TotalCount % PageSize) > 0 ? (TotalCount / PageSize + 1) : (TotalCount / PageSize);

            // Here Where is wrapped in parentheses, while GetCount appends the same text without
            // them.
            Where = string.IsNullOrEmpty(Where) ? "" : " where (" + Where + ")";
            OrderBy = string.IsNullOrEmpty(OrderBy) ? "" : " order by " + OrderBy;
            // For Select "*", From "orders", no Where, OrderBy "id", page 2 and size 10, the text
            // is "select * from orders order by id limit 10,10".
            Sql = string.Format("select {0} from {1}{2}{3} limit {4},{5}", Select, From, Where, OrderBy, start, PageSize);

            // A PageIndex past TotalPage is not clamped, so it yields a table with no rows.
            dt = QueryTable(connectionString, Sql);
            BoolReturn = true;
            Message = "查询成功!";

            return dt;
        }
        #endregion

        #region 执行中设计存储过程的SQL语句
        /// <summary>
        /// Uses the static connectionString field and skips CheckConnectionString, so that field
        /// must hold a valid connection string before the call; returns the procedure's first
        /// result set, or an empty table when there is none.
        /// </summary>
        public static DataTable RunProcDT(string procName, MySqlParameter[] parameters)
        {
            DataTable result = new DataTable();

            System.Diagnostics.Stopwatch watch = new System.Diagnostics.Stopwatch();
            watch.Reset();
            watch.Start();

            using (MySqlConnection sqlConn = new MySqlConnection(connectionString))
            {
                sqlConn.Open();
                using (MySqlCommand sqlComm = new MySqlCommand(procName, sqlConn))
                {
                    sqlComm.CommandText = procName;
                    sqlComm.CommandType = CommandType.StoredProcedure;
                    sqlComm.Parameters.AddRange(parameters);
                    using (MySqlDataAdapter da = new MySqlDataAdapter())
                    {

                        DataSet ds = new DataSet();
                        da.SelectCommand = sqlComm;
                        // The first filled table is named after procName.
                        da.Fill(ds, procName);

                        if (ds == null || ds.Tables == null)
                        {
                            return result;
                        }
                        if (ds.Tables == null)
                        {
                            return result;
                        }
                        if (ds.Tables.Count <= 0)
                        {
                            return result;
                        }

                        result = ds.Tables[0];
                    }
                }
            }
            watch.Stop();
            return result;
        }

        //存储过程执行
        public static object RunProcObj(string connectionString, string sql, MySqlParameter[] param)
        {
            if (!CheckConnectionString(connectionString))
                return null;

            System.Diagnostics.Stopwatch watch = new System.Diagnostics.Stopwatch();
            watch.Reset();
            watch.Start();

            object obj = DBHelperMySQL.ExecuteScalar(connectionString, CommandType.StoredProcedure, sql, param);

            watch.Stop();

            return obj;
        }

        //执行中设计存储过程和过程之间的事务管理
        public static DataTable RunProcDTTran(string procName, MySqlParameter[] parameters)
        {
            DataTable result = new DataTable();

            System.Diagnostics.Stopwatch watch = new System.Diagnostics.Stopwatch();
            watch.Reset();
            watch.Start();

            using (MySqlConnection sqlConn = new MySqlConnection(connectionString))
            {
                sqlConn.Open();
                using (MySqlCommand sqlComm = new MySqlCommand(procName, sqlConn))
                {
                    MySqlTransaction trans = sqlConn.BeginTransaction();    //开启事务
                    sqlComm.Transaction = trans;                            //注册事务请求

                    sqlComm.CommandText = procName;
                    sqlComm.CommandType = CommandType.StoredProcedure;
                    sqlComm.Parameters.AddRange(parameters);
                    using (MySqlDataAdapter da = new MySqlDataAdapter())
                    {
                        DataSet ds = new DataSet();
                        try
                        {
                            da.SelectCommand = sqlComm;
                            da.Fill(ds, procName);

                            // Because Commit follows Fill, a table is returned only after the
                            // procedure's work is committed.
                            trans.Commit(); //提交事务(此时数据库才真正的执行操作)

                            // Returning from inside the try still runs the finally block, which
                            // disposes the command and transaction and closes the connection.
                            if (ds == null || ds.Tables == null)
                            {
                                return result;
                            }

                            if (ds.Tables == null)
                            {
                                return result;
                            }

                            if (ds.Tables.Count <= 0)
                            {
                                return result;
                            }

                            result = ds.Tables[0];
                        }
                        catch (SqlException ex)
                        {
                            trans.Rollback();  //回滚所有操作
                            watch.Stop();
                            throw ex;
                        }
                        catch (Exception ex)
                        {
                            trans.Rollback();  //回滚所有操作
                            watch.Stop();
                            throw ex;
                        }
                        finally
                        {
                            // Runs after Commit or after the Rollback in a catch block.
                            sqlComm.Dispose();
                            trans.Dispose();
                            sqlConn.Close();
                        }
                    }
                }
            }

            watch.Stop();

            return result;
        }

        //执行中设计存储过程及返回数据集 包含检查字符串是否为空
        public static DataTable RunProcDT(string connectionString, string procName, MySqlParameter[] parameters)
        {
            DataTable result = new DataTable();

            if (!CheckConnectionString(connectionString))
                return result;

            System.Diagnostics.Stopwatch watch = new System.Diagnostics.Stopwatch();
            watch.Reset();
            watch.Start();

            using (MySqlConnection sqlConn = new MySqlConnection(connectionString))
            {
                sqlConn.Open();
                using (MySqlCommand sqlComm = new MySqlCommand(procName, sqlConn))
                {
                    sqlComm.CommandText = procName;
                    sqlComm.CommandType = CommandType.StoredProcedure;
                    sqlComm.Parameters.AddRange(parameters);
                    using (MySqlDataAdapter da = new MySqlDataAdapter())
                    {
                        DataSet ds = new DataSet();
                        da.SelectCommand = sqlComm;
                        da.Fill(ds, procName);

                        if (ds == null || ds.Tables == null)
                        {
                            return result;
                        }
                        if (ds.Tables == null)
                        {
                            return result;
                        }

                        if (ds.Tables.Count <= 0)
                        {
                            return result;
                        }

                        result = ds.Tables[0];
                    }
                }
            }

            watch.Stop();

            return result;
        }


        #endregion

        //执行单条SQL语句，返回受影响的行数。
        public static int ExeSqlInt(string connectionString, string sql, MySqlParameter[] parameters)
        {
            if (!CheckConnectionString(connectionString))
                return 0;

            return DBHelperMySQL.ExecuteNonQuery(connectionString, CommandType.Text, sql, parameters);
        }

        /// <summary>
        /// Reports failure as false instead of throwing, because every exception is caught,
        /// including the one CheckConnectionString raises for an empty string; the affected-row
        /// count is discarded.
        /// </summary>
        public static bool ExecuteSql(string connectionString, string sql)
        {
            try
            {
                if (!CheckConnectionString(connectionString))
                    return false;

                DBHelperMySQL.ExecuteNonQuery(connectionString, CommandType.Text, sql, null);

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        //检查字符串是否为空
        public static bool CheckConnectionString(string connectionString)
        {
            bool _check = false;

            if (string.IsNullOrEmpty(connectionString))
            {
                throw new Exception("数据库连接串不能为空!");
            }

            _check = true;

            return _check;
        }

        /// <summary>
        /// Only checks that a connection can be opened; a failed Open is rethrown, so the method
        /// either returns true or throws, and the finally block closes the connection either way.
        /// </summary>
        public static bool TestSystemDB(string connectionString)
        {
            bool result = false;

            MySqlCommand cmd = new MySqlCommand();

            using (MySqlConnection conn = new MySqlConnection(connectionString))
            {
                try
                {
                    conn.Open();

                    result = true;
                }
                catch (Exception e)
                {
                    result = false;

                    throw e;
                }
                finally
                {
                    conn.Close();
                }
            }

            return result;
        }
    }
}
