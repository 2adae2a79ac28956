/*
 * Wraps MySql.Data ADO.NET calls behind static methods that each open their own connection, run
 * SQL text or stored procedures, and return affected-row counts, scalars, DataSets or DataTables.
 * Most methods read the shared connectionString and TimeOut fields. ExecuteNonQuery, GetDataSet
 * and ExecuteScalar take a connection string and set up their command through PrepareCommand,
 * which also builds the text written to the monitor log. The batch methods run their statements on
 * one reused command inside a single ReadUncommitted transaction, commit only after the last
 * statement, and roll back and rethrow on any exception. When IsMonitor is true, most calls time
 * themselves with a Stopwatch and write the statement, its parameters and the elapsed milliseconds
 * through Log.MonitorLog.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MySql.Data.MySqlClient;
using MILELOR.Utility;
using System.Diagnostics;

namespace MILELOR.DBUtility
{
    /// <summary>
    /// All state is static and process-wide. The connection string, the command timeout and the
    /// cached monitoring flag are shared by every caller, so assigning connectionString changes the
    /// target of every later call that does not take its own connection string.
    /// </summary>
    public static class DBHelperMySQL
    {
        /// <summary>
        /// 监控日志路径
        /// </summary>
        public static string MonitorFile
        {
            // Checks two locations in order: Monitor.ini directly under the application base
            // directory, then the same file under its bin subfolder. If both exist, the copy in
            // the base directory wins.
            get
            {
                string monitorfile = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Monitor.ini");
                if (!System.IO.File.Exists(monitorfile))
                    monitorfile = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "bin", "Monitor.ini");
                if (!System.IO.File.Exists(monitorfile))
                {
                    // Neither location has the file. An empty string, not null, signals this, so
                    // callers should test with string.IsNullOrEmpty before opening it.
                    return string.Empty;
                }
                else
                {
                    return monitorfile;
                }
            }
        }

        /// <summary>
        /// 是否监控sql
        /// </summary>
        private static bool IsLoadMonitor = false;
        /// <summary>
        /// 是否监控sql
        /// </summary>
        private static bool isMonitor = false;
        /// <summary>
        /// 是否监控sql
        /// </summary>
        public static bool IsMonitor
        {
            get
            {
                // Reads the Monitor appSetting lazily on the first access and caches the result.
                // Only the exact text "1" turns monitoring on, so values such as "true", "yes" or
                // " 1" leave it off.
                try
                {
                    if (!IsLoadMonitor)
                    {
                        string monitor = System.Configuration.ConfigurationManager.AppSettings["Monitor"].ToStringEx();
                        // The raw setting is written to the debug log once, when it is first
                        // loaded.
                        Log.WriteDebug("是否监控SQL：" + monitor);
                        isMonitor = (monitor == "1") ? true : false;
                        IsLoadMonitor = true;
                    }
                }
                catch
                {
                    //配置文件不存在时默认不监控
                }
                finally
                {
                    // Marks the flag as loaded even when reading the setting threw. A missing or
                    // broken configuration is therefore not retried, the caught exception is
                    // discarded, and monitoring stays off for the life of the process.
                    IsLoadMonitor = true;
                }
                // isMonitor is assigned only inside the first-load block, so the value is fixed
                // once loaded. Because of this, a Stopwatch created under one IsMonitor check can
                // be used under the later checks in the same call.
                return isMonitor;
            }
        }

        /// <summary>
        /// Read once when the class is initialized. The field is public and writable, and every
        /// overload without a connectionString argument reads its current value at call time.
        /// </summary>
        public static string connectionString = PubConstant.ConnectionString;
        /// <summary>
        /// Read once at type initialization. Only commands built through PrepareCommand get this
        /// value. The batch transaction methods and the stored procedure methods never set
        /// CommandTimeout, so their commands keep the driver's default.
        /// </summary>
        public static int TimeOut = MySqlDBConfig.GetCommandTimeout();

        /// <summary>
        /// 去掉连接串中的密码，用于日志输出
        /// </summary>
        private static string MaskConnectionString(string connStr)
        {
            // Null or empty input returns an empty string without any parsing.
            if (string.IsNullOrEmpty(connStr))
            {
                return string.Empty;
            }
            try
            {
                // Parses the string into key/value pairs, blanks only the password and returns the
                // builder's own text. The logged form can therefore differ in key spelling or
                // order from the input, while still naming the server, database and user.
                MySqlConnectionStringBuilder builder = new MySqlConnectionStringBuilder(connStr);
                builder.Password = string.Empty;
                return builder.ConnectionString;
            }
            catch
            {
                // Any parse failure, such as an unknown keyword, returns an empty string. Building
                // a connect-failure log line therefore never adds a second exception inside the
                // catch blocks that call this.
                return string.Empty;
            }
        }

        #region  执行简单SQL语句

        /// <summary>
        /// 执行SQL语句，返回影响的记录数
        /// </summary>
        /// <param name="SQLString">SQL语句</param>
        /// <returns>影响的记录数</returns>
        public static int ExecuteNonQuery(string connectionString, CommandType cmdType, string cmdText, params MySqlParameter[] commandParameters)
        {
            // Runs one command outside any transaction and returns the driver's affected-row
            // count. Unlike the other single-command methods, this one does not open the
            // connection itself. PrepareCommand finds it closed, opens it, and logs any open
            // failure there with the masked connection string.
            MySqlCommand cmd = new MySqlCommand();
            // Starts at -1, but any path that reaches the return has assigned the real count,
            // because every failure is rethrown.
            int val = -1;  //返回值
            using (MySqlConnection conn = new MySqlConnection(connectionString))
            {
                // Stays empty if PrepareCommand throws, so the monitor line written in finally
                // then shows no statement.
                string sql = string.Empty;  //当前SQL
                Stopwatch stopwatch = null; //监控
                // The flag is written to the debug log on every call, before any timing starts.
                Log.WriteDebug(string.Format("IsMonitor:{0}",IsMonitor));
                if (IsMonitor)
                {
                    // Timing starts before the connection is opened, so the logged milliseconds
                    // include connect time as well as execution time.
                    stopwatch = new Stopwatch();
                    stopwatch.Reset();
                    stopwatch.Start();
                }
                try
                {
                    sql = PrepareCommand(cmd, conn, null, cmdType, cmdText, commandParameters);
                    cmd.CommandTimeout = TimeOut;
                    val = cmd.ExecuteNonQuery();
                    // Detaches the caller's parameter objects from this command once it has run.
                    // The log text was already built by PrepareCommand, so the finally block still
                    // reports them.
                    cmd.Parameters.Clear();
                    if (IsMonitor) stopwatch.Stop();
                }
                catch (Exception err)
                {
                    if (IsMonitor) stopwatch.Stop();
                    throw err;
                }
                finally
                {
                    // Runs on both success and failure. On failure the line carries only the
                    // statement text and the time; the exception itself propagates to the caller.
                    if (IsMonitor) Log.MonitorLog(string.Format("执行:【{0}】{1} 花费时间:{2}毫秒", sql, Environment.NewLine, stopwatch.Elapsed.TotalMilliseconds));
                }
            }
            return val;

        }


        /// <summary>
        /// 执行查询语句，返回DataSet
        /// </summary>
        /// <param name="SQLString">查询语句</param>
        /// <returns>DataSet</returns>
        public static DataSet GetDataSet(string connectionString, CommandType cmdType, string cmdText, params MySqlParameter[] commandParameters)
        {
            // Opens the connection itself, before preparing the command, so that a connect failure
            // is logged separately from a query failure. PrepareCommand then finds the connection
            // open and skips its own open.
            MySqlCommand cmd = new MySqlCommand();

            using (MySqlConnection conn = new MySqlConnection(connectionString))
            {

                Stopwatch stopwatch = null; //监控
                Log.WriteDebug(string.Format("IsMonitor:{0}", IsMonitor));
                if (IsMonitor)
                {
                    stopwatch = new Stopwatch();
                    stopwatch.Reset();
                    stopwatch.Start();
                }
                try
                {
                    conn.Open();
                }
                catch (Exception err)
                {
                    // The password is stripped before logging. The line records the driver's error
                    // message and the time spent trying to connect.
                    if (IsMonitor)
                    {
                        stopwatch.Stop();
                        Log.MonitorLog(string.Format("打开连接:【{0}】失败{1}错误信息：{2}{3} 花费时间:{4}毫秒", MaskConnectionString(connectionString), Environment.NewLine, err.Message, Environment.NewLine, stopwatch.Elapsed.TotalMilliseconds));
                    }
                    throw err;
                }
                string sql = string.Empty;  //当前SQL
                try
                {
                    sql = PrepareCommand(cmd, conn, null, cmdType, cmdText, commandParameters);
                    cmd.CommandTimeout = TimeOut;
                    MySqlDataAdapter da = new MySqlDataAdapter(cmd);
                    DataSet ds = new DataSet();
                    // Fill adds one DataTable per result set, named Table, Table1 and so on. A
                    // statement that returns no result set leaves the DataSet with no tables,
                    // which QueryTable checks for.
                    da.Fill(ds);
                    if (IsMonitor) stopwatch.Stop();
                    return ds;
                }
                catch (MySqlException ex)
                {
                    if (IsMonitor) stopwatch.Stop();
                    throw ex;
                }
                catch (Exception err)
                {
                    if (IsMonitor) stopwatch.Stop();
                    throw err;
                }
                finally
                {
                    // Logged from finally, so both successful and failed queries produce a timing
                    // line that shows the prepared statement and its parameters.
                    if (IsMonitor) Log.MonitorLog(string.Format("执行:【{0}】{1} 花费时间:{2}毫秒", sql, Environment.NewLine, stopwatch.Elapsed.TotalMilliseconds));
                }
            }
        }

        /// <summary>
        /// 执行一条计算查询结果语句，返回查询结果（object）。
        /// </summary>
        /// <param name="SQLString">计算查询结果语句</param>
        /// <returns>查询结果（object）</returns>
        public static object ExecuteScalar(string connectionString, CommandType cmdType, string cmdText, params MySqlParameter[] commandParameters)
        {
            // Wraps a single scalar read in a ReadUncommitted transaction, so the statement can
            // see rows other sessions have written but not yet committed. The value is the first
            // column of the first row, or null when the statement returns no rows.
            MySqlCommand cmd = new MySqlCommand();

            using (MySqlConnection conn = new MySqlConnection(connectionString))
            {

                Stopwatch stopwatch = null; //监控
                Log.WriteDebug(string.Format("IsMonitor:{0}", IsMonitor));
                if (IsMonitor)
                {
                    stopwatch = new Stopwatch();
                    stopwatch.Reset();
                    stopwatch.Start();
                }
                try
                {
                    conn.Open();
                }
                catch (Exception err)
                {
                    if (IsMonitor)
                    {
                        stopwatch.Stop();
                        Log.MonitorLog(string.Format("打开连接:【{0}】失败{1}错误信息：{2}{3} 花费时间:{4}毫秒", MaskConnectionString(connectionString), Environment.NewLine, err.Message, Environment.NewLine, stopwatch.Elapsed.TotalMilliseconds));
                    }
                    throw err;
                }
                // The transaction begins only after a successful open, and PrepareCommand attaches
                // it to the command.
                MySqlTransaction trans = conn.BeginTransaction(IsolationLevel.ReadUncommitted);
                string sql = string.Empty;  //当前SQL
                try
                {
                    sql = PrepareCommand(cmd, conn, trans, cmdType, cmdText, commandParameters);
                    cmd.CommandTimeout = TimeOut;
                    object val = cmd.ExecuteScalar();
                    // Commit runs before the parameters are cleared and before the stopwatch
                    // stops. A failing commit is therefore caught below and rolled back like a
                    // failing statement.
                    trans.Commit();
                    cmd.Parameters.Clear();
                    if (IsMonitor) stopwatch.Stop();
                    return val;
                }
                catch (Exception ex)
                {
                    // Undoes whatever the statement did, which matters when the text is an INSERT
                    // or UPDATE rather than a SELECT; the error is then rethrown.
                    trans.Rollback();
                    if (IsMonitor) stopwatch.Stop();
                    throw ex;
                }
                finally
                {
                    if (IsMonitor) Log.MonitorLog(string.Format("执行:【{0}】{1} 花费时间:{2}毫秒", sql, Environment.NewLine, stopwatch.Elapsed.TotalMilliseconds));
                }
            }
        }

        /// <summary>
        /// 执行一条计算查询结果语句，返回查询结果（object）。
        /// </summary>
        /// <param name="SQLString">计算查询结果语句</param>
        /// <returns>查询结果（object）</returns>
        public static object ExecuteScalarTranCommit(string connectionString, CommandType cmdType, string cmdText, params MySqlParameter[] commandParameters)
        {
            // Performs the same steps in the same order as ExecuteScalar: open, begin a
            // ReadUncommitted transaction, prepare, read the scalar, commit, and roll back on
            // failure. GetSingleObjTranCommit reaches the database through here.
            MySqlCommand cmd = new MySqlCommand();

            using (MySqlConnection conn = new MySqlConnection(connectionString))
            {

                Stopwatch stopwatch = null; //监控
                Log.WriteDebug(string.Format("IsMonitor:{0}", IsMonitor));
                if (IsMonitor)
                {
                    stopwatch = new Stopwatch();
                    stopwatch.Reset();
                    stopwatch.Start();
                }
                try
                {
                    conn.Open();
                }
                catch (Exception err)
                {
                    if (IsMonitor)
                    {
                        stopwatch.Stop();
                        Log.MonitorLog(string.Format("打开连接:【{0}】失败{1}错误信息：{2}{3} 花费时间:{4}毫秒", MaskConnectionString(connectionString), Environment.NewLine, err.Message, Environment.NewLine, stopwatch.Elapsed.TotalMilliseconds));
                    }
                    throw err;
                }
                MySqlTransaction trans = conn.BeginTransaction(IsolationLevel.ReadUncommitted);
                string sql = string.Empty;  //当前SQL
                try
                {
                    sql = PrepareCommand(cmd, conn, trans, cmdType, cmdText, commandParameters);
                    cmd.CommandTimeout = TimeOut;
                    object val = cmd.ExecuteScalar();
                    trans.Commit();
                    cmd.Parameters.Clear();
                    if (IsMonitor) stopwatch.Stop();
                    return val;
                }
                catch (Exception ex)
                {
                    trans.Rollback();
                    if (IsMonitor) stopwatch.Stop();
                    throw ex;
                }
                finally
                {
                    if (IsMonitor) Log.MonitorLog(string.Format("执行:【{0}】{1} 花费时间:{2}毫秒", sql, Environment.NewLine, stopwatch.Elapsed.TotalMilliseconds));
                }
            }
        }

        /// <summary>
        /// sql语句执行
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="trans"></param>
        /// <param name="cmdType"></param>
        /// <param name="cmdText"></param>
        /// <param name="cmdParms"></param>
        private static string PrepareCommand(MySqlCommand cmd, MySqlConnection conn, MySqlTransaction trans, CommandType cmdType, string cmdText, MySqlParameter[] cmdParms)
        {
            // Opens the connection only when it is not already open. Callers that opened it
            // earlier, to log connect failures with the masked string, skip this branch;
            // ExecuteNonQuery relies on it.
            if(conn.State != ConnectionState.Open)
            {
                Stopwatch stopwatch = null; //监控
                Log.WriteDebug(string.Format("IsMonitor:{0}", IsMonitor));
                if (IsMonitor)
                {
                    stopwatch = new Stopwatch();
                    stopwatch.Reset();
                    stopwatch.Start();
                }
                try
                {
                    conn.Open();
                }
                catch (Exception err)
                {
                    if (IsMonitor)
                    {
                        stopwatch.Stop();
                        Log.MonitorLog(string.Format("打开连接:【{0}】失败{1}错误信息：{2}{3} 花费时间:{4}毫秒", MaskConnectionString(conn.ConnectionString), Environment.NewLine, err.Message, Environment.NewLine, stopwatch.Elapsed.TotalMilliseconds));
                    }
                    throw err;
                }
                if (IsMonitor) stopwatch.Stop();
            }
            // Connection, text, timeout and type are set on every call, because the caller passes
            // in a fresh, unconfigured command.
            cmd.Connection = conn;
            cmd.CommandText = cmdText;
            cmd.CommandTimeout = TimeOut;
            // A null transaction leaves cmd.Transaction untouched, which is how ExecuteNonQuery
            // and GetDataSet run outside a transaction.
            if (trans != null)
            {
                cmd.Transaction = trans;
            }
            cmd.CommandType = cmdType;
            string parameters = string.Empty;
            // A null array adds nothing and leaves the parameter section of the log text empty.
            // Callers get a null array by passing null as the params argument.
            if (cmdParms != null)
            {
                foreach (MySqlParameter parameter in cmdParms)
                {
                    cmd.Parameters.Add(parameter);
                    // Each parameter is added to the command and appends one newline plus
                    // "name:value" to the log text, in array order. The value is rendered through
                    // ToStringEx.
                    parameters += Environment.NewLine + parameter.ParameterName + ":" + parameter.Value.ToStringEx();
                }
            }
            // Example: text "select * from t where id=@id" with one parameter @id gives
            // "sql:select * from t where id=@id", a newline, " parameter:", then a newline and
            // "@id:" followed by its value. The caller keeps this string only for the monitor log.
            return "sql:" + cmdText + " " + Environment.NewLine + " parameter:" + parameters;
        }

        #endregion 执行简单SQL语句

        #region 执行带参数的SQL语句

        /// <summary>
        /// 执行一条计算查询结果语句，返回查询结果（object）。
        /// </summary>
        /// <param name="SQLString">计算查询结果语句</param>
        /// <returns>查询结果（object）</returns>
        public static object GetSingle(string sql)
        {
            // Passing null to the params parameter gives ExecuteScalar a null array rather than an
            // empty one; PrepareCommand treats both as no parameters. The statement runs against
            // the shared connectionString inside ExecuteScalar's ReadUncommitted transaction.
            return ExecuteScalar(connectionString, CommandType.Text, sql, null);
        }

        /// <summary>
        /// 执行一条计算查询结果语句，返回查询结果（object）。开启事务
        /// </summary>
        /// <param name="SQLString">计算查询结果语句</param>
        /// <returns>查询结果（object）</returns>
        public static object GetSingleObjTranCommit(string sql)
        {
            // Takes the same path as GetSingle, except that it goes through
            // ExecuteScalarTranCommit.
            return ExecuteScalarTranCommit(connectionString, CommandType.Text, sql, null);
        }
        /// <summary>
        /// 执行一条计算查询结果语句，返回查询结果（object）。
        /// </summary>
        /// <param name="SQLString">计算查询结果语句</param>
        /// <returns>查询结果（object）</returns>
        public static object GetSingle(string sql, params MySqlParameter[] param)
        {
            return ExecuteScalar(connectionString, CommandType.Text, sql, param);
        }

        /// <summary>
        /// 根据From字段和Where条件，计算得到查询的结果条数
        /// </summary>
        /// <param name="From">表名称</param>
        /// <param name="Where">条件字符串</param>
        /// <returns>条数</returns>
        public static int GetCount(string From, string Where)
        {
            // Builds the SQL by plain concatenation. For example, From "orders" with Where
            // "status=1" gives "select count(1) from orders where status=1", and an empty Where
            // omits the where clause. Where is appended without parentheses, so it must be a
            // complete condition on its own.
            int count = 0;
            string sql = string.Format("select count(1) from {0}", From);
            if (!string.IsNullOrEmpty(Where))
            {
                sql += " where " + Where;
            }
            // count(1) returns one row even for an empty table, and Convert.ToInt32 turns a null
            // scalar into 0. Either way, no matching rows yields 0.
            count = Convert.ToInt32(GetSingle(sql));
            return count;
        }

        /// <summary>
        /// 根据From字段和Where条件，计算得到查询的结果条数
        /// </summary>
        /// <param name="From">表名称</param>
        /// <param name="Where">条件字符串</param>
        /// <returns>条数</returns>
        public static int GetCount(string From, string Where, MySqlParameter[] param)
        {
            // Builds the same text as the two-argument overload, but placeholders inside Where are
            // bound from param through GetSingle.
            int count = 0;
            string sql = string.Format("select count(1) from {0}", From);
            if (!string.IsNullOrEmpty(Where))
            {
                sql += " where " + Where;
            }
            count = Convert.ToInt32(GetSingle(sql, param));
            return count;
        }
        #endregion 执行带参数的SQL语句

        #region 执行带参数的SQL语句和事务

        /// <summary>
        /// 执行多条SQL语句，实现数据库事务。
        /// </summary>
        /// <param name="SQLStringList">多条SQL语句</param>		
        public static int ExeSqlTran(List<CommandInfo> listcmd)
        {
            // A null or empty list returns 0 before any connection is opened. Otherwise every
            // non-empty CommandText runs in list order inside one ReadUncommitted transaction, and
            // the return value is the sum of the affected-row counts.
            int result = 0;
            if (listcmd == null || !(listcmd.Count > 0))
            {
                return result;
            }
            using (MySqlConnection conn = new MySqlConnection(connectionString))
            {
                Stopwatch stopwatch = null;
                if (IsMonitor)
                {
                    stopwatch = new Stopwatch();
                    stopwatch.Reset();
                    stopwatch.Start();
                }
                try
                {
                    conn.Open();
                }
                catch (Exception err)
                {
                    if (IsMonitor)
                    {
                        stopwatch.Stop();
                        Log.MonitorLog(string.Format("打开连接:【{0}】失败{1}错误信息：{2}{3} 花费时间:{4}毫秒", MaskConnectionString(connectionString), Environment.NewLine, err.Message, Environment.NewLine, stopwatch.Elapsed.TotalMilliseconds));
                    }
                    throw err;
                }
                // One command object is reused for every statement. Only CommandText and
                // Parameters change per item, so each statement runs with the default
                // CommandType.Text, whatever its CommandInfo holds.
                MySqlCommand cmd = new MySqlCommand();
                cmd.Connection = conn;
                MySqlTransaction tx = conn.BeginTransaction(IsolationLevel.ReadUncommitted);
                cmd.Transaction = tx;
                // Unlike ExecuteSqlTran(List<CommandInfo>), this text is never reset inside the
                // loop. On failure the monitor log therefore lists every statement attempted so
                // far, with the failing one last.
                string sql = string.Empty;
                try
                {
                    string Parameters = string.Empty;
                    foreach (CommandInfo cmdinfo in listcmd)
                    {
                        Parameters = string.Empty;
                        // Null or empty commands are skipped without counting. A list made only of
                        // empty commands still commits an empty transaction and returns 0.
                        if (string.IsNullOrEmpty(cmdinfo.CommandText))
                            continue;
                        cmd.CommandText = cmdinfo.CommandText;
                        if (cmdinfo.MyParameters != null)
                        {
                            foreach (MySqlParameter parameter in cmdinfo.MyParameters)
                            {
                                cmd.Parameters.Add(parameter);
                                Parameters += Environment.NewLine + parameter.ParameterName + ":" + parameter.Value.ToStringEx();
                            }
                        }
                        sql += Environment.NewLine + "sql:" + cmd.CommandText + " " + Environment.NewLine + " parameter:" + Parameters;
                        result += cmd.ExecuteNonQuery();
                        // Clearing after each statement keeps one item's parameters from being
                        // bound to the next.
                        cmd.Parameters.Clear();
                    }
                    // Commits only after the whole list has succeeded, so a failure at any item
                    // also undoes the statements before it.
                    tx.Commit();
                }
                catch (MySqlException ex)
                {
                    tx.Rollback();
                    // result is zeroed, but the exception is rethrown, so callers see the
                    // exception rather than a 0 return.
                    result = 0;
                    if (IsMonitor)
                    {
                        stopwatch.Stop();
                        Log.MonitorLog(string.Format("执行:【{0}】{1}错误信息：{2}{3} 花费时间:{4}毫秒", sql, Environment.NewLine, ex.Message, Environment.NewLine, stopwatch.Elapsed.TotalMilliseconds));
                    }
                    throw ex;
                }
                catch (Exception err)
                {
                    tx.Rollback();
                    result = 0;
                    if (IsMonitor)
                    {
                        stopwatch.Stop();
                        Log.MonitorLog(string.Format("执行:【{0}】{1}错误信息：{2}{3} 花费时间:{4}毫秒", sql, Environment.NewLine, err.Message, Environment.NewLine, stopwatch.Elapsed.TotalMilliseconds));
                    }
                    throw err;
                }
                finally
                {
                    // Runs before the success log below, so the connection is already closed when
                    // the monitor line is written. The enclosing using disposes it again
                    // afterwards.
                    cmd.Dispose();
                    tx.Dispose();
                    conn.Close();
                }
                // Reached only on success, because every catch above rethrows.
                if (IsMonitor)
                {
                    stopwatch.Stop();
                    Log.MonitorLog(string.Format("执行:【{0}】{1} 花费时间:{2}毫秒", sql, Environment.NewLine, stopwatch.Elapsed.TotalMilliseconds));
                }
                return result;
            }
        }

        public static int ExecuteSqlTran(CommandInfo cmdinfo)
        {
            // Runs one CommandInfo in its own ReadUncommitted transaction and returns its
            // affected-row count. The connection is opened before cmdinfo is read. A null cmdinfo
            // therefore fails inside the try with a NullReferenceException, which is rolled back
            // and rethrown like any other error.
            int result = 0;
            using (MySqlConnection conn = new MySqlConnection(connectionString))
            {
                Stopwatch stopwatch = null;
                if (IsMonitor)
                {
                    stopwatch = new Stopwatch();
                    stopwatch.Reset();
                    stopwatch.Start();
                }
                try
                {
                    conn.Open();
                }
                catch (Exception err)
                {
                    if (IsMonitor)
                    {
                        stopwatch.Stop();
                        Log.MonitorLog(string.Format("打开连接:【{0}】失败{1}错误信息：{2}{3} 花费时间:{4}毫秒", MaskConnectionString(connectionString), Environment.NewLine, err.Message, Environment.NewLine, stopwatch.Elapsed.TotalMilliseconds));
                    }
                    throw err;
                }
                MySqlCommand cmd = new MySqlCommand();
                cmd.Connection = conn;
                MySqlTransaction tx = conn.BeginTransaction(IsolationLevel.ReadUncommitted);
                cmd.Transaction = tx;
                string sql = string.Empty;
                try
                {
                    if (string.IsNullOrEmpty(cmdinfo.CommandText))
                    {
                        // An empty CommandText returns -1 without running anything. The finally
                        // block still disposes the command and transaction and closes the
                        // connection, but the return skips both the commit and the monitor log
                        // below.
                        result = -1;
                        return result;
                    }
                    cmd.CommandText = cmdinfo.CommandText;
                    string Parameters = string.Empty;
                    if (cmdinfo.MyParameters != null)
                    {
                        foreach (MySqlParameter parameter in cmdinfo.MyParameters)
                        {
                            cmd.Parameters.Add(parameter);
                            Parameters += Environment.NewLine + parameter.ParameterName + ":" + parameter.Value.ToStringEx();
                        }
                    }
                    sql += Environment.NewLine + "sql:" + cmd.CommandText + " " + Environment.NewLine + " parameter:" + Parameters;
                    result += cmd.ExecuteNonQuery();

                    // Parameters are cleared only when some were added; with none, the collection
                    // is already empty.
                    if (cmdinfo.MyParameters != null)
                        cmd.Parameters.Clear();
                    tx.Commit();
                }
                catch (MySqlException ex)
                {
                    tx.Rollback();
                    result = 0;
                    if (IsMonitor)
                    {
                        stopwatch.Stop();
                        Log.MonitorLog(string.Format("执行:【{0}】{1}错误信息：{2}{3} 花费时间:{4}毫秒", sql, Environment.NewLine, ex.Message, Environment.NewLine, stopwatch.Elapsed.TotalMilliseconds));
                    }
                    throw ex;
                }
                catch (Exception err)
                {
                    tx.Rollback();
                    result = 0;
                    if (IsMonitor)
                    {
                        stopwatch.Stop();
                        Log.MonitorLog(string.Format("执行:【{0}】{1}错误信息：{2}{3} 花费时间:{4}毫秒", sql, Environment.NewLine, err.Message, Environment.NewLine, stopwatch.Elapsed.TotalMilliseconds));
                    }
                    throw err;
                }
                finally
                {
                    cmd.Dispose();
                    tx.Dispose();
                    conn.Close();
                }
                if (IsMonitor)
                {
                    stopwatch.Stop();
                    Log.MonitorLog(string.Format("执行:【{0}】{1} 花费时间:{2}毫秒", sql, Environment.NewLine, stopwatch.Elapsed.TotalMilliseconds));
                }
                return result;
            }
        }

        public static int ExecuteSqlTran(List<CommandInfo> listcmd)
        {
            // Works like ExeSqlTran, but honours each item's cmdType. StoredProcedure runs as a
            // procedure call and every other value falls back to Text; the type is set on every
            // item because the command object is shared.
            int result = 0;
            if (listcmd == null || !(listcmd.Count > 0))
            {
                return result;
            }
            // CheckConnectionString throws when the shared string is null or empty, so that case
            // reaches the caller as an exception rather than a 0 return.
            if (!CheckConnectionString(connectionString))
            {
                return result;
            }
            using (MySqlConnection conn = new MySqlConnection(connectionString))
            {
                Stopwatch stopwatch = null;
                if (IsMonitor)
                {
                    stopwatch = new Stopwatch();
                    stopwatch.Reset();
                    stopwatch.Start();
                }
                try
                {
                    conn.Open();
                }
                catch (Exception err)
                {
                    if (IsMonitor)
                    {
                        stopwatch.Stop();
                        Log.MonitorLog(string.Format("打开连接:【{0}】失败{1}错误信息：{2}{3} 花费时间:{4}毫秒", MaskConnectionString(connectionString), Environment.NewLine, err.Message, Environment.NewLine, stopwatch.Elapsed.TotalMilliseconds));
                    }
                    throw err;
                }
                MySqlCommand cmd = new MySqlCommand();
                cmd.Connection = conn;
                MySqlTransaction tx = conn.BeginTransaction(IsolationLevel.ReadUncommitted);
                cmd.Transaction = tx;
                string sql = string.Empty;
                try
                {

                    foreach (CommandInfo cmdinfo in listcmd)
                    {
                        // Reset for each item. On failure, the monitor log shows only the failing
                        // command and its parameters; after success it holds only the last item's
                        // text, which is empty if that item was skipped.
                        sql = string.Empty;
                        if (string.IsNullOrEmpty(cmdinfo.CommandText))
                            continue;
                        cmd.CommandText = cmdinfo.CommandText;
                        if (cmdinfo.cmdType == CommandType.StoredProcedure)
                            cmd.CommandType = CommandType.StoredProcedure;
                        else
                            cmd.CommandType = CommandType.Text;
                        string Parameters = string.Empty;
                        if (cmdinfo.MyParameters != null)
                        {
                            foreach (MySqlParameter parameter in cmdinfo.MyParameters)
                            {
                                cmd.Parameters.Add(parameter);
                                Parameters += Environment.NewLine + parameter.ParameterName + ":" + parameter.Value.ToStringEx();
                            }
                        }
                        sql += Environment.NewLine + "sql:" + cmd.CommandText + " " + Environment.NewLine + " parameter:" + Parameters;
                        result += cmd.ExecuteNonQuery();
                        if (cmdinfo.MyParameters != null)
                            cmd.Parameters.Clear();
                    }
                    tx.Commit();
                }
                catch (MySqlException ex)
                {
                    tx.Rollback();
                    result = 0;
                    if (IsMonitor)
                    {
                        stopwatch.Stop();
                        Log.MonitorLog(string.Format("执行:【{0}】{1}错误信息：{2}{3} 花费时间:{4}毫秒", sql, Environment.NewLine, ex.Message, Environment.NewLine, stopwatch.Elapsed.TotalMilliseconds));
                    }
                    throw ex;
                }
                catch (Exception err)
                {
                    tx.Rollback();
                    result = 0;
                    if (IsMonitor)
                    {
                        stopwatch.Stop();
                        Log.MonitorLog(string.Format("执行:【{0}】{1}错误信息：{2}{3} 花费时间:{4}毫秒", sql, Environment.NewLine, err.Message, Environment.NewLine, stopwatch.Elapsed.TotalMilliseconds));
                    }
                    throw err;
                }
                finally
                {
                    cmd.Dispose();
                    tx.Dispose();
                    conn.Close();
                }
                if (IsMonitor)
                {
                    stopwatch.Stop();
                    Log.MonitorLog(string.Format("执行:【{0}】{1} 花费时间:{2}毫秒", sql, Environment.NewLine, stopwatch.Elapsed.TotalMilliseconds));
                }
                return result;
            }
        }

        public static bool NewExecuteSqlTran(List<CommandInfo> listcmd)
        {
            // Returns true only when every non-empty command ran, each one affected at least one
            // row, and the commit succeeded. The running total exists only to produce that bool. A
            // null or empty list, or a list of only empty commands, gives false.
            int result = 0;
            if (listcmd == null || !(listcmd.Count > 0))
            {
                return result > 0;
            }
            if (!CheckConnectionString(connectionString))
            {
                return result > 0;
            }
            using (MySqlConnection conn = new MySqlConnection(connectionString))
            {
                Stopwatch stopwatch = null;
                if (IsMonitor)
                {
                    stopwatch = new Stopwatch();
                    stopwatch.Reset();
                    stopwatch.Start();
                }
                try
                {
                    conn.Open();
                }
                catch (Exception err)
                {
                    if (IsMonitor)
                    {
                        stopwatch.Stop();
                        Log.MonitorLog(string.Format("打开连接:【{0}】失败{1}错误信息：{2}{3} 花费时间:{4}毫秒", MaskConnectionString(connectionString), Environment.NewLine, err.Message, Environment.NewLine, stopwatch.Elapsed.TotalMilliseconds));
                    }
                    throw err;
                }
                MySqlCommand cmd = new MySqlCommand();
                cmd.Connection = conn;
                MySqlTransaction tx = conn.BeginTransaction(IsolationLevel.ReadUncommitted);
                cmd.Transaction = tx;
                string sql = string.Empty;
                try
                {

                    foreach (CommandInfo cmdinfo in listcmd)
                    {

                        if (string.IsNullOrEmpty(cmdinfo.CommandText))
                            continue;
                        cmd.CommandText = cmdinfo.CommandText;
                        string Parameters = string.Empty;
                        sql = string.Empty;
                        if (cmdinfo.MyParameters != null)
                        {
                            foreach (MySqlParameter parameter in cmdinfo.MyParameters)
                            {
                                cmd.Parameters.Add(parameter);
                                Parameters += Environment.NewLine + parameter.ParameterName + ":" + parameter.Value.ToStringEx();
                            }
                        }
                        sql += Environment.NewLine + "sql:" + cmd.CommandText + " " + Environment.NewLine + " parameter:" + Parameters;
                        int count = cmd.ExecuteNonQuery();
                        if (count > 0)
                        {
                            result += count;
                        }
                        else
                        {
                            // Example: three updates where the second matches no rows. The first
                            // update's changes are rolled back here, false is returned, and the
                            // third never runs. The finally block still disposes the command and
                            // transaction and closes the connection, but this path writes no
                            // monitor line.
                            tx.Rollback();
                            result = 0;
                            if (IsMonitor) stopwatch.Stop();
                            return result > 0;
                        }
                        if (cmdinfo.MyParameters != null)
                            cmd.Parameters.Clear();
                    }
                    tx.Commit();
                }
                catch (MySqlException ex)
                {
                    tx.Rollback();
                    result = 0;
                    if (IsMonitor)
                    {
                        stopwatch.Stop();
                        Log.MonitorLog(string.Format("执行:【{0}】{1}错误信息：{2}{3} 花费时间:{4}毫秒", sql, Environment.NewLine, ex.Message, Environment.NewLine, stopwatch.Elapsed.TotalMilliseconds));
                    }
                    throw ex;
                }
                catch (Exception err)
                {
                    tx.Rollback();
                    result = 0;
                    if (IsMonitor)
                    {
                        stopwatch.Stop();
                        Log.MonitorLog(string.Format("执行:【{0}】{1}错误信息：{2}{3} 花费时间:{4}毫秒", sql, Environment.NewLine, err.Message, Environment.NewLine, stopwatch.Elapsed.TotalMilliseconds));
                    }
                    throw err;
                }
                finally
                {
                    cmd.Dispose();
                    tx.Dispose();
                    conn.Close();
                }
                if (IsMonitor)
                {
                    stopwatch.Stop();
                    Log.MonitorLog(string.Format("执行:【{0}】{1} 花费时间:{2}毫秒", sql, Environment.NewLine, stopwatch.Elapsed.TotalMilliseconds));
                }
                return result > 0;
            }
        }
        #endregion 执行带参数的SQL语句和事务

        #region 执行多条SQL实现数据库事务

        /// <summary>
        /// 执行多条SQL语句，实现数据库事务。
        /// </summary>
        /// <param name="SQLStringList">多条SQL语句</param>		
        public static int ExecuteSqlTran(List<String> listSql)
        {
            // Runs raw SQL strings with no parameters, all on one command inside one
            // ReadUncommitted transaction, and returns the summed affected rows. Null or empty
            // strings are skipped.
            int result = 0;
            if (listSql == null || !(listSql.Count > 0))
            {
                return result;
            }
            using (MySqlConnection conn = new MySqlConnection(connectionString))
            {
                Stopwatch stopwatch = null;
                if (IsMonitor)
                {
                    stopwatch = new Stopwatch();
                    stopwatch.Reset();
                    stopwatch.Start();
                }
                try
                {
                    conn.Open();
                }
                catch (Exception err)
                {
                    if (IsMonitor)
                    {
                        stopwatch.Stop();
                        Log.MonitorLog(string.Format("打开连接:【{0}】失败{1}错误信息：{2}{3} 花费时间:{4}毫秒", MaskConnectionString(connectionString), Environment.NewLine, err.Message, Environment.NewLine, stopwatch.Elapsed.TotalMilliseconds));
                    }
                    throw err;
                }
                // The command is created only after the open succeeds, so a connect failure leaves
                // only the connection to clean up, which the using handles.
                MySqlCommand cmd = new MySqlCommand();
                cmd.Connection = conn;
                MySqlTransaction tx = conn.BeginTransaction(IsolationLevel.ReadUncommitted);
                cmd.Transaction = tx;
                try
                {

                    foreach (string strsql in listSql)
                    {
                        if (string.IsNullOrEmpty(strsql))
                            continue;
                        cmd.CommandText = strsql;
                        result += cmd.ExecuteNonQuery();
                    }
                    tx.Commit();
                }
                catch (MySqlException ex)
                {
                    tx.Rollback();
                    result = 0;
                    if (IsMonitor)
                    {
                        stopwatch.Stop();
                        // The log joins every statement in the list with semicolons, whichever one
                        // failed. For example, ["update a set x=1", "delete from b"] is logged as
                        // "update a set x=1;delete from b".
                        Log.MonitorLog(string.Format("执行:【{0}】{1}错误信息：{2}{3} 花费时间:{4}毫秒", string.Join(";", listSql), Environment.NewLine, ex.Message, Environment.NewLine, stopwatch.Elapsed.TotalMilliseconds));
                    }
                    throw ex;
                }
                catch (Exception err)
                {
                    tx.Rollback();
                    result = 0;
                    if (IsMonitor)
                    {
                        stopwatch.Stop();
                        Log.MonitorLog(string.Format("执行:【{0}】{1}错误信息：{2}{3} 花费时间:{4}毫秒", string.Join(";", listSql), Environment.NewLine, err.Message, Environment.NewLine, stopwatch.Elapsed.TotalMilliseconds));
                    }
                    throw err;
                }
                finally
                {
                    cmd.Dispose();
                    tx.Dispose();
                    conn.Close();
                }
                if (IsMonitor)
                {
                    stopwatch.Stop();
                    Log.MonitorLog(string.Format("执行:【{0}】{1} 花费时间:{2}毫秒", string.Join(";", listSql), Environment.NewLine, stopwatch.Elapsed.TotalMilliseconds));
                }
                return result;
            }
        }

        /// <summary>
        /// 执行多条SQL语句，实现数据库事务。
        /// </summary>
        /// <param name="SQLStringList">多条SQL语句</param>		
        public static int New_ExecuteSqlTran(List<String> listSql)
        {
            // Same as ExecuteSqlTran(List<String>), except that a statement affecting zero rows
            // rolls the whole batch back and returns 0 at once. The return value cannot tell that
            // case from an empty list, since both give 0; database errors still throw.
            int result = 0;
            if (listSql == null || !(listSql.Count > 0))
            {
                return result;
            }
            if (!CheckConnectionString(connectionString))
            {
                return result;
            }
            using (MySqlConnection conn = new MySqlConnection(connectionString))
            {
                Stopwatch stopwatch = null;
                if (IsMonitor)
                {
                    stopwatch = new Stopwatch();
                    stopwatch.Reset();
                    stopwatch.Start();
                }
                try
                {
                    conn.Open();
                }
                catch (Exception err)
                {
                    if (IsMonitor)
                    {
                        stopwatch.Stop();
                        Log.MonitorLog(string.Format("打开连接:【{0}】失败{1}错误信息：{2}{3} 花费时间:{4}毫秒", MaskConnectionString(connectionString), Environment.NewLine, err.Message, Environment.NewLine, stopwatch.Elapsed.TotalMilliseconds));
                    }
                    throw err;
                }
                MySqlCommand cmd = new MySqlCommand();
                cmd.Connection = conn;
                MySqlTransaction tx = conn.BeginTransaction(IsolationLevel.ReadUncommitted);
                cmd.Transaction = tx;
                try
                {

                    foreach (string strsql in listSql)
                    {
                        if (string.IsNullOrEmpty(strsql))
                            continue;
                        cmd.CommandText = strsql;
                        int count = cmd.ExecuteNonQuery();
                        if (count > 0)
                        {
                            result += count;
                        }
                        else
                        {
                            // Stops at the first statement that affected zero rows. Statements
                            // after it never run, and earlier ones are undone. As in
                            // NewExecuteSqlTran, this path writes no monitor line.
                            tx.Rollback();
                            result = 0;
                            if (IsMonitor) stopwatch.Stop();
                            return result;
                        }
                    }
                    tx.Commit();
                }
                catch (MySqlException ex)
                {
                    tx.Rollback();
                    result = 0;
                    if (IsMonitor)
                    {
                        stopwatch.Stop();
                        Log.MonitorLog(string.Format("执行:【{0}】{1}错误信息：{2}{3} 花费时间:{4}毫秒", string.Join(";", listSql), Environment.NewLine, ex.Message, Environment.NewLine, stopwatch.Elapsed.TotalMilliseconds));
                    }
                    throw ex;
                }
                catch (Exception err)
                {
                    tx.Rollback();
                    result = 0;
                    if (IsMonitor)
                    {
                        stopwatch.Stop();
                        Log.MonitorLog(string.Format("执行:【{0}】{1}错误信息：{2}{3} 花费时间:{4}毫秒", string.Join(";", listSql), Environment.NewLine, err.Message, Environment.NewLine, stopwatch.Elapsed.TotalMilliseconds));
                    }
                    throw err;
                }
                finally
                {
                    cmd.Dispose();
                    tx.Dispose();
                    conn.Close();
                }
                if (IsMonitor)
                {
                    stopwatch.Stop();
                    Log.MonitorLog(string.Format("执行:【{0}】{1} 花费时间:{2}毫秒", string.Join(";", listSql), Environment.NewLine, stopwatch.Elapsed.TotalMilliseconds));
                }
                return result;
            }
        }

        #endregion 执行多条SQL实现数据库事务

        #region 分页的执行方法,不推荐使用

        /// <summary>
        /// 获取分页，简化级
        /// </summary>
        public static DataTable GetDTPage(int PageIndex, int PageSize, string Select, string From, string Where, string OrderBy, out int TotalCount, out int TotalPage, out bool BoolReturn, out string Message, out string Sql)
        {
            // Pages a query in two round trips: GetCount for the total, then a select using
            // MySQL's "limit offset,count". Every out parameter is assigned on each return path,
            // as C# requires. A validation failure returns an empty table with BoolReturn false
            // and a Message naming the empty part.
            DataTable dt = new DataTable();
            // Non-positive inputs are clamped. For example, PageIndex 0 becomes 1, and PageSize -5
            // becomes 10.
            PageIndex = PageIndex <= 0 ? 1 : PageIndex;
            PageSize = PageSize <= 0 ? 10 : PageSize;
            BoolReturn = false;
            Message = "查询失败!";
            // Zero-based row offset. PageIndex 3 with PageSize 20 gives 40, so the query ends with
            // "limit 40,20" and returns rows 41 to 60. A PageIndex beyond the last page is not
            // clamped and simply yields an empty table.
            int firstindex = (PageIndex - 1) * PageSize;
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
            // The count uses Where as given, while the page query below wraps it in parentheses.
            // Each query runs on its own connection.
            TotalCount = GetCount(From, Where);
            // No matching rows counts as success: BoolReturn is true, TotalPage is 0, Sql is
            // empty, and the table has no columns.
            if (!(TotalCount > 0))
            {
                TotalPage = 0;
                BoolReturn = true;
                Message = "查询成功!";//无数据视为查询成功
                Sql = string.Empty;
                return dt;
            }
            // Ceiling division. TotalCount 45 with PageSize 20 gives 45/20 = 2, plus 1 for the
            // remainder of 5, so 3 pages; TotalCount 40 gives exactly 2.
            TotalPage = TotalCount % PageSize > 0 ? TotalCount / PageSize + 1 : TotalCount / PageSize;
            // Where becomes " where (...)" and OrderBy becomes " order by ...", each empty when
            // not given. The final text is select, Select, from, From, then those two parts, then
            // the limit.
            Where = string.IsNullOrEmpty(Where) ? "" : " where (" + Where + ")";
            OrderBy = string.IsNullOrEmpty(OrderBy) ? "" : " order by " + OrderBy;
            Sql = string.Format("select {0} from {1}{2}{3} limit {4},{5}", Select, From, Where, OrderBy, firstindex, PageSize);
            // The built SQL is also returned through the Sql out parameter, so callers can log or
            // display it.
            dt = QueryTable(Sql);
            BoolReturn = true;
            Message = "查询成功!";
            return dt;
        }

        /// <summary>
        /// 获取分页，通过存储过程
        /// </summary>
        public static DataTable GetDTPage_back(int PageIndex, int PageSize, string Select, string From, string Where, string OrderBy, string PrimaryKey, int SortType, int RecorderCount, out int TotalCount, out int TotalPage, out bool BoolReturn, out string Message, out string Sql)
        {
            // Pages through the stored procedure pr_GetDTPage instead of building SQL here. Unlike
            // GetDTPage, it also requires OrderBy, takes the totals and the generated SQL from
            // output parameters, and does no monitor timing.
            DataTable dt = new DataTable();
            PageIndex = PageIndex <= 0 ? 1 : PageIndex;
            PageSize = PageSize <= 0 ? 10 : PageSize;
            BoolReturn = false;
            Message = "查询失败!";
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
            if (string.IsNullOrEmpty(OrderBy))
            {
                Message = "OrderBy部分不能为空!";
                TotalCount = 0;
                TotalPage = 0;
                Sql = string.Empty;
                return dt;
            }

            using (MySqlConnection conn = new MySqlConnection(connectionString))
            {
                using (MySqlCommand cmd = new MySqlCommand("pr_GetDTPage", conn))
                {
                    //设置命令类型  
                    cmd.CommandType = CommandType.StoredProcedure;
                    // The three output parameters are kept in locals so that their values can be
                    // read back after the call.
                    MySqlParameter outpm_TotalCount = new MySqlParameter("@TotalCount", MySqlDbType.Int32);
                    outpm_TotalCount.Direction = ParameterDirection.Output;
                    MySqlParameter outpm_TotalPageCount = new MySqlParameter("@TotalPageCount", MySqlDbType.Int32);
                    outpm_TotalPageCount.Direction = ParameterDirection.Output;
                    MySqlParameter outpm_sql = new MySqlParameter("@ReturnSql", MySqlDbType.VarChar, 3000);
                    outpm_sql.Direction = ParameterDirection.Output;
                    MySqlParameter[] term = {                                             
                                              new MySqlParameter("@TableName",MySqlDbType.VarChar,200),
                                              new MySqlParameter("@FieldList",MySqlDbType.VarChar,2000),
                                              new MySqlParameter("@PrimaryKey",MySqlDbType.VarChar,100),
                                              new MySqlParameter("@Where",MySqlDbType.VarChar,1000),
                                              new MySqlParameter("@Order",MySqlDbType.VarChar,1000),
                                              new MySqlParameter("@SortType",MySqlDbType.Int32),
                                              new MySqlParameter("@RecorderCount",MySqlDbType.Int32),               
    			                              new MySqlParameter("@PageSize",MySqlDbType.Int32),
                                              new MySqlParameter("@PageIndex",MySqlDbType.Int32),                                                                                                      
                                              outpm_TotalCount,
                                              outpm_TotalPageCount,
                                              outpm_sql
                                          
                                          };
                    // Inputs are bound by array position. term[0] is @TableName from From, term[1]
                    // is @FieldList from Select, term[2] is @PrimaryKey, term[3] is @Where, and
                    // term[4] is @Order from OrderBy. After them come @SortType, @RecorderCount,
                    // @PageSize and @PageIndex. Reordering the array without updating these
                    // indexes binds values to the wrong names.
                    term[0].Value = From;
                    term[1].Value = Select;
                    term[2].Value = PrimaryKey;
                    term[3].Value = Where;
                    term[4].Value = OrderBy;
                    term[5].Value = SortType;
                    term[6].Value = RecorderCount;
                    term[7].Value = PageSize;
                    term[8].Value = PageIndex;
                    cmd.Parameters.AddRange(term);
                    // Opened explicitly so that the adapter leaves the connection open through
                    // Fill; the outer using closes it.
                    if (conn.State == ConnectionState.Closed)
                    {
                        conn.Open();//打开            
                    }

                    using (MySqlDataAdapter da = new MySqlDataAdapter())
                    {
                        DataSet ds = new DataSet();
                        da.SelectCommand = cmd;
                        da.Fill(ds);
                        // Output values are read only after Fill has run the procedure. A null
                        // Value becomes 0 or an empty string, and the returned SQL is trimmed.
                        TotalCount = outpm_TotalCount.Value == null ? 0 : Convert.ToInt32(outpm_TotalCount.Value);
                        TotalPage = outpm_TotalPageCount.Value == null ? 0 : Convert.ToInt32(outpm_TotalPageCount.Value);
                        Sql = outpm_sql.Value == null ? "" : outpm_sql.Value.ToString().Trim();

                        // These early returns still hand back the totals and Sql read above, but
                        // leave BoolReturn false and keep the failure message set at the start.
                        if (ds == null || ds.Tables == null)
                        {
                            return dt;
                        }

                        if (ds.Tables == null)
                        {
                            return dt; ;
                        }

                        if (!(ds.Tables.Count > 0))
                        {
                            return dt;
                        }
                        // Only the first result set is returned; any further ones the procedure
                        // produces are dropped.
                        dt = ds.Tables[0];
                    }
                }
            }
            BoolReturn = true;
            Message = "查询成功!";
            return dt;
        }
        /// <summary>
        /// 执行存储过程，返回DataTable
        /// </summary>
        /// <param name="procName">存储过程名称</param>
        /// <returns>DataTable</returns>
        public static DataTable RunProcDT(string procName, MySqlParameter[] parameters)
        {
            // Runs a stored procedure and returns its first result set, or an empty table when
            // there is none. There is no try/catch: open and execution errors propagate without a
            // monitor line, and the early returns inside the using blocks also skip the timing
            // log.
            DataTable dt = new DataTable();
            Stopwatch stopwatch = null;
            if (IsMonitor)
            {
                stopwatch = new Stopwatch();
                stopwatch.Reset();
                stopwatch.Start();
            }
            using (MySqlConnection conn = new MySqlConnection(connectionString))
            {

                conn.Open();
                using (MySqlCommand cmd = new MySqlCommand(procName, conn))
                {
                    cmd.CommandText = procName;
                    //设置命令类型  
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddRange(parameters);
                    using (MySqlDataAdapter da = new MySqlDataAdapter())
                    {
                        DataSet ds = new DataSet();
                        da.SelectCommand = cmd;
                        // Fill names the first table after the procedure, so ds.Tables[procName]
                        // and ds.Tables[0] are the same table.
                        da.Fill(ds, procName);

                        if (ds == null || ds.Tables == null)
                        {
                            return dt;
                        }

                        if (ds.Tables == null)
                        {
                            return dt; ;
                        }

                        if (!(ds.Tables.Count > 0))
                        {
                            return dt;
                        }

                        dt = ds.Tables[0];

                    }
                }
            }
            if (IsMonitor)
            {
                stopwatch.Stop();
                Log.MonitorLog(string.Format("执行:【{0}】{1} 花费时间:{2}毫秒", procName, Environment.NewLine, stopwatch.Elapsed.TotalMilliseconds));
            }
            return dt;
        }

        /// <summary>
        /// 在事务中执行存储过程，返回DataTable
        /// </summary>
        /// <param name="procName">存储过程名称</param>
        /// <returns>DataTable</returns>
        public static DataTable RunProcDTTran(string procName, MySqlParameter[] parameters)
        {
            // Works like RunProcDT, but inside a ReadUncommitted transaction that is committed as
            // soon as Fill returns, so the procedure's writes persist even when the result has no
            // tables. Any exception from Fill or Commit is rolled back and rethrown.
            DataTable dt = new DataTable();
            Stopwatch stopwatch = null;
            if (IsMonitor)
            {
                stopwatch = new Stopwatch();
                stopwatch.Reset();
                stopwatch.Start();
            }
            using (MySqlConnection conn = new MySqlConnection(connectionString))
            {

                conn.Open();
                using (MySqlCommand cmd = new MySqlCommand(procName, conn))
                {
                    MySqlTransaction tx = conn.BeginTransaction(IsolationLevel.ReadUncommitted);
                    cmd.Transaction = tx;
                    cmd.CommandText = procName;
                    //设置命令类型  
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddRange(parameters);
                    using (MySqlDataAdapter da = new MySqlDataAdapter())
                    {
                        DataSet ds = new DataSet();
                        try
                        {
                            da.SelectCommand = cmd;
                            da.Fill(ds, procName);
                            // Because the commit comes before the table checks, each early return
                            // below hands back a result whose transaction is already committed.
                            tx.Commit();
                            if (ds == null || ds.Tables == null)
                            {
                                return dt;
                            }

                            if (ds.Tables == null)
                            {
                                return dt; ;
                            }

                            if (!(ds.Tables.Count > 0))
                            {
                                return dt;
                            }

                            dt = ds.Tables[0];
                        }
                        catch (MySqlException ex)
                        {
                            tx.Rollback();
                            if (IsMonitor) stopwatch.Stop();
                            throw ex;
                        }
                        catch (Exception err)
                        {
                            tx.Rollback();
                            if (IsMonitor) stopwatch.Stop();
                            throw err;
                        }
                        finally
                        {
                            // Runs on every path, including the early returns: it disposes the
                            // command and the transaction and closes the connection. The enclosing
                            // using blocks then dispose them again.
                            cmd.Dispose();
                            tx.Dispose();
                            conn.Close();
                        }
                    }
                }
            }
            if (IsMonitor)
            {
                stopwatch.Stop();
                Log.MonitorLog(string.Format("执行:【{0}】{1} 花费时间:{2}毫秒", procName, Environment.NewLine, stopwatch.Elapsed.TotalMilliseconds));
            }
            return dt;
        }

        #endregion 分页的执行方法,不推荐使用

        #region 存储结构
        public static object RunProcedure(string storedProcName, MySqlParameter[] parameters)
        {
            // Executes a stored procedure and returns the first column of its first row, or null
            // when it yields no rows. The initial new object() is replaced before any return, and
            // a null parameters array adds nothing. The connection is opened outside the try, so
            // an open failure escapes without a monitor line.
            object obj = new object();
            Stopwatch stopwatch = null;
            if (IsMonitor)
            {
                stopwatch = new Stopwatch();
                stopwatch.Reset();
                stopwatch.Start();
            }
            using (MySqlConnection conn = new MySqlConnection(connectionString))
            {
                conn.Open();
                using (MySqlCommand cmd = new MySqlCommand(storedProcName, conn))
                {
                    try
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        if (parameters != null)
                            cmd.Parameters.AddRange(parameters);
                        obj = cmd.ExecuteScalar();
                        return obj;
                    }
                    catch (MySqlException ex)
                    {
                        if (IsMonitor) stopwatch.Stop();
                        throw ex;
                    }
                    catch (Exception err)
                    {
                        if (IsMonitor) stopwatch.Stop();
                        throw err;
                    }
                    finally
                    {
                        cmd.Dispose();
                        conn.Close();
                        // Unlike RunProcDT, the timing line is written from finally, so it appears
                        // for both successful and failed executions. On failure the catch has
                        // already stopped the stopwatch.
                        if (IsMonitor)
                        {
                            stopwatch.Stop();
                            Log.MonitorLog(string.Format("执行:【{0}】{1} 花费时间:{2}毫秒", storedProcName, Environment.NewLine, stopwatch.Elapsed.TotalMilliseconds));
                        }
                    }
                }
            }
        }
        #endregion 存储结构

        #region 操作查询

        /// <summary>
        /// 执行SQL，常用于Insert Update Delete
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public static int ExecuteSql(string sql, MySqlParameter[] parameters)
        {
            // Uses the shared connectionString and no transaction; the count comes straight from
            // ExecuteNonQuery.
            int val = ExecuteNonQuery(connectionString, CommandType.Text, sql, parameters);
            return val;
        }

        /// <summary>
        /// 执行SQL，常用于Insert Update Delete
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public static int ExecuteSql(string connectionString, string sql, MySqlParameter[] parameters)
        {
            // Here the connectionString parameter shadows the static field, so this overload
            // targets whatever database the caller passes. An empty value makes
            // CheckConnectionString throw.
            if (!CheckConnectionString(connectionString))
            {
                return 0;
            }
            return ExecuteNonQuery(connectionString, CommandType.Text, sql, parameters);

        }


        /// <summary>
        /// 执行SQL，常用于Insert Update Delete
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public static int ExecuteSql(string sql)
        {
            return ExecuteNonQuery(connectionString, CommandType.Text, sql, null);
        }

        /// <summary>
        /// 查询记录，返回DataTable
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public static DataTable QueryTable(string safeSql)
        {
            // Returns only the first result set. For a statement with none, the caller gets a new
            // DataTable with no columns and no rows. Errors from GetDataSet are not caught here.
            DataTable dt = new DataTable();
            DataSet ds = GetDataSet(connectionString, CommandType.Text, safeSql, null);
            if (ds == null || ds.Tables == null)
            {
                return dt;
            }
            if (!(ds.Tables.Count > 0))
            {
                return dt;
            }
            dt = ds.Tables[0];
            return dt;
        }

        /// <summary>
        /// 查询记录，返回DataTable
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public static DataTable QueryTable(string safeSql, MySqlParameter[] param)
        {
            DataTable dt = new DataTable();
            DataSet ds = GetDataSet(connectionString, CommandType.Text, safeSql, param);
            if (ds == null || ds.Tables == null)
            {
                return dt;
            }
            if (!(ds.Tables.Count > 0))
            {
                return dt;
            }
            dt = ds.Tables[0];
            return dt;
        }

        /// <summary>
        /// 查询多个表，返回DataSet
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public static DataSet Query(string safeSql)
        {
            // Returns every result set the statement produces, one DataTable per set, in order.
            DataSet ds = GetDataSet(connectionString, CommandType.Text, safeSql, null);
            return ds;
        }

        /// <summary>
        /// 查询多个表，返回DataSet
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public static DataSet Query(string safeSql, MySqlParameter[] param)
        {
            DataSet ds = GetDataSet(connectionString, CommandType.Text, safeSql, param);
            return ds;
        }
        #endregion

        #region 存在判断
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public static bool Exists(string strSql)
        {
            // Treats the scalar as a count. Null (no rows) and DBNull give false; any other value
            // is parsed as an int and is true unless it is 0. For example, "select count(1) from t
            // where id=7" returning 1 gives true. A scalar that is not an integer, such as a name
            // or 1.5, makes int.Parse throw a FormatException.
            object obj = GetSingle(strSql);
            int cmdresult;
            if ((Object.Equals(obj, null)) || (Object.Equals(obj, System.DBNull.Value)))
            {
                cmdresult = 0;
            }
            else
            {
                cmdresult = int.Parse(obj.ToString());
            }
            if (cmdresult == 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public static bool Exists(CommandInfo commandInfo)
        {
            // Forwards CommandText and MyParameters; a null commandInfo throws before any query
            // runs.
            return Exists(commandInfo.CommandText, commandInfo.MyParameters);
        }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public static bool Exists(string strSql, params MySqlParameter[] cmdParms)
        {
            // Parses the scalar the same way as the one-argument Exists, with cmdParms bound
            // through GetSingle.
            object obj = GetSingle(strSql, cmdParms);
            int cmdresult;
            if ((Object.Equals(obj, null)) || (Object.Equals(obj, System.DBNull.Value)))
            {
                cmdresult = 0;
            }
            else
            {
                cmdresult = int.Parse(obj.ToString());
            }
            if (cmdresult == 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        #endregion 存在判断

        #region 获取最大值
        /// <summary>
        /// 获取可用ID
        /// </summary>
        /// <param name="softid">项目软件id</param>
        /// <param name="FieldName">字段名称</param>
        /// <param name="TableName">表名称</param>
        /// <returns></returns>
        public static int GetMaxID(int softid, string FieldName, string TableName)
        {
            // Builds "select max( ifnull(F,0))+1 from T" by concatenation. ifnull maps null values
            // to 0, so a column holding only nulls gives 1. max over an empty table is NULL, and
            // NULL+1 stays NULL, which comes back as DBNull. Example: a largest value of 41 gives
            // 42.
            string strsql = "select max( ifnull(" + FieldName + ",0))+1 from " + TableName;
            object obj = GetSingle(strsql);
            if (obj == null || obj == DBNull.Value)
            {
                // The empty-table case returns 1, the same value a column of only nulls produces.
                return 1;
            }
            else
            {
                // The scalar is converted through its text, so a result beyond int.MaxValue makes
                // int.Parse throw an OverflowException.
                return int.Parse(obj.ToString());
            }
        }
        #endregion 获取最大值

        /// <summary>
        /// 根据From字段和Where条件，计算得到查询的结果条数
        /// </summary>
        /// <param name="From">表名称</param>
        /// <param name="Where">条件字符串</param>
        /// <returns>条数</returns>
        public static int GetCount(int? softid, string From, string Where)
        {
            // Builds and runs the same count query as GetCount(From, Where), with the same
            // concatenation and the same empty-Where handling.
            int count = 0;
            string sql = string.Format("select count(1) from {0}", From);
            if (!string.IsNullOrEmpty(Where))
            {
                sql += " where " + Where;
            }
            count = Convert.ToInt32(GetSingle(sql));
            return count;
        }

        #region 检查连接通过性
        /// <summary>
        /// 检查连接通过性
        /// </summary>
        /// <param name="connectionstring">连接字符串</param>
        /// <returns>bool</returns>
        public static bool CheckConnectionString(string connectionString)
        {
            // Only checks that the string is non-empty; it never opens a connection. Null or empty
            // throws an Exception, and any other string, even a malformed one, returns true.
            bool succ = false;
            if (string.IsNullOrEmpty(connectionString))
            {
                throw new Exception("数据库连接串不能为空!");
            }
            else
            {
                succ = true;
            }
            return succ;
        }
        #endregion 检查连接通过性
    }
}
