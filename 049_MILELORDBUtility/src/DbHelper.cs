/*
 * Wraps ADO.NET access to one SQL Server database per instance. Each DbHelper starts with a
 * connection string taken from a softId or passed in. Its DbFactory is always the SqlClient
 * factory, so even the provider-neutral methods create SqlClient objects. Public methods open a
 * fresh connection per call and go through a PrepareCommand or PrepareProcCommand overload, or
 * through BuildQueryCommand, which attaches the parameters and returns a log line; they then
 * execute and close. When the Monitor app setting is "1", each call is timed with a Stopwatch, and
 * the log line, elapsed milliseconds and any error go to Log.AliMonitorLog. The transaction
 * methods reuse one command across a list of statements and commit only after the whole list has
 * run.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using MILELOR.Utility;
using System.Configuration;
using System.Data.Common;
using System.IO;
using MySql.Data.MySqlClient;
using System.Data.SQLite;

namespace MILELOR.DBUtility
{

    /// <summary>
    /// 通用数据访问类
    /// </summary>
    public class DbHelper
    {

        /// <summary>
        /// 默认的数据库连接字符串
        /// </summary>
        public string ConnStr
        {
            // Reads the same strCon field that the execution methods use directly, so a value set
            // here also applies to ExecuteSql, QueryTable and the others, not only to GetSingle
            // and GetSqlConnection.
            get
            {
                return strCon;
            }
            set
            {
                strCon = value;
            }
        }



        /// <summary>
        /// Looks for Monitor.ini first in the application base directory, then in its bin
        /// subfolder, and returns the full path of the first one found; when neither exists the
        /// result is string.Empty. Nothing is cached, so each read checks the file system again.
        /// </summary>
        public string MonitorFile
        {
            get
            {
                string result = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Monitor.ini");
                if (!File.Exists(result))
                {
                    result = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "bin", "Monitor.ini");
                }
                if (!File.Exists(result))
                {
                    return string.Empty;
                }
                return result;
            }
        }

        /// <summary>
        /// Reads the Monitor app setting only on the first access per instance and caches it; only
        /// a value equal to "1" after Utils.ToStringEx turns monitoring on. Any exception while
        /// reading is swallowed and the finally block still marks the setting as loaded, so a
        /// failed read leaves monitoring off for the lifetime of this instance.
        /// </summary>
        public bool IsMonitor
        {
            get
            {
                try
                {
                    if (!IsLoadMonitor)
                    {
                        var re = Utils.ToStringEx(ConfigurationManager.AppSettings["Monitor"]);

                        Log.WriteDebug("是否监控SQL：" + re);
                        isMonitor = (re == "1" ? true : false);
                        IsLoadMonitor = true;
                    }
                }
                catch
                {
                }
                finally
                {
                    IsLoadMonitor = true;
                }
                return isMonitor;
            }


        }
        private string strCon = string.Empty;
        private DbProviderFactory _dbFactory;
        /// <summary>
        /// Set once IsMonitor has tried to read configuration, whether or not the read succeeded;
        /// it is per instance, so each DbHelper created through GetDbHelper reads the setting
        /// again.
        /// </summary>
        private bool IsLoadMonitor = false;

        /// <summary>
        /// Every method checks IsMonitor before creating its Stopwatch and again before stopping
        /// it; since this value cannot change after the first load, sw is non-null whenever the
        /// later check is true.
        /// </summary>
        private bool isMonitor = false;

        /// <summary>
        /// Stays at -1 unless a constructor supplies a value; QueryTablePage switches on it.
        /// </summary>
        private int softId = -1;






        /// <summary>
        /// Both constructors assign SqlClientFactory.Instance and nothing else reassigns it, so
        /// connections, commands, adapters and parameters created from it are SqlClient objects.
        /// </summary>
        public DbProviderFactory DbFactory
        {
            get { return _dbFactory; }
        }

        /// <summary>
        /// Resolves the connection string through PubConstant.GetConStr for the given softId once,
        /// at construction; later changes to that source are not seen by this instance unless
        /// ConnStr is set.
        /// </summary>
        public DbHelper(int softId)
        {
            this.softId = softId;
            _dbFactory = SqlClientFactory.Instance;
            strCon = PubConstant.GetConStr(softId);
        }

        /// <summary>
        /// Uses the supplied connection string as is; softId is kept only for QueryTablePage.
        /// </summary>
        public DbHelper(int softId, string connStr)
        {
            this.softId = softId;
            _dbFactory = SqlClientFactory.Instance;
            strCon = connStr;
        }

        /// <summary>
        /// 获取连接对象
        /// </summary>
        public static DbHelper GetDbHelper(int? softid)
        {
            // softid.Value throws InvalidOperationException when softid is null. A new instance is
            // returned on every call, so no connection or monitoring state is shared between
            // callers.
            return new DbHelper(softid.Value);
        }

        /// <summary>
        /// 获取连接对象
        /// </summary>
        public static DbHelper Instance(int? softid)
        {
            return GetDbHelper(softid);
        }



        /// <summary>
        /// 创建连接对象
        /// </summary>
        public SqlConnection GetSqlConnection
        {
            // Each read of this property creates a new, unopened SqlConnection; the caller must
            // open and dispose it.
            get { return new SqlConnection(ConnStr); }
        }


        #region 执行简单SQL语句

        /// <summary>
        /// 执行一条计算查询结果语句，返回查询结果（object）。
        /// </summary>
        /// <param name="SQLString">计算查询结果语句</param>
        /// <returns>查询结果（object）</returns>
        public object GetSingle(CommandInfo command)
        {
            // Unpacks only the command text and parameters and delegates; the command type in
            // CommandInfo is not consulted here, so the text always runs as a text command.
            string SQLString = command.CommandText;
            DbParameter[] cmdParms = command.Parameters;
            return GetSingle(SQLString, cmdParms);
        }

        /// <summary>
        /// Returns the first column of the first row, or null when there is no row or the value is
        /// DBNull, so callers need only one null check. The connection is opened inside
        /// PrepareCommand and closed in finally even when ExecuteScalar throws.
        /// </summary>
        public object GetSingle(string sqlstr, params DbParameter[] cmdParms)
        {
            using (DbConnection conn = DbFactory.CreateConnection())
            {
                conn.ConnectionString = ConnStr;
                using (DbCommand cmd = DbFactory.CreateCommand())
                {
                    string monitorMsg = string.Empty;
                    System.Diagnostics.Stopwatch sw = null;
                    // The elapsed time includes opening the connection, because PrepareCommand
                    // opens it after the watch starts.
                    if (IsMonitor)
                    {
                        sw = new System.Diagnostics.Stopwatch();
                        sw.Reset();
                        sw.Start();
                    }

                    try
                    {
                        // This call binds to the DbCommand overload, which opens conn, adds the
                        // parameters and returns the text later written to the monitor log.
                        monitorMsg = PrepareCommand(cmd, conn, null, sqlstr, cmdParms);
                        object obj = cmd.ExecuteScalar();
                        // Detaching the parameters lets the caller pass the same DbParameter
                        // objects to another command; SqlClient refuses a parameter that is still
                        // owned by another collection.
                        cmd.Parameters.Clear();
                        if (IsMonitor)
                        {
                            sw.Stop();
                            Log.AliMonitorLog(string.Format("执行:【{0}】{1} 花费时间:{2}毫秒", monitorMsg, Environment.NewLine, sw.Elapsed.TotalMilliseconds));

                        }
                        // Example: SELECT COUNT(*) yielding 5 returns 5; a SELECT with no rows
                        // yields null; a row whose column is NULL yields DBNull.Value, which is
                        // mapped to null.
                        if ((Object.Equals(obj, null)) || (Object.Equals(obj, System.DBNull.Value)))
                        {
                            return null;
                        }
                        else
                        {
                            return obj;
                        }
                    }
                    catch (System.Exception e)
                    {
                        // Failures are logged with the prepared text, the exception message and
                        // the elapsed time before being rethrown; if PrepareCommand itself threw,
                        // monitorMsg is still empty in that entry.
                        if (IsMonitor)
                        {
                            sw.Stop();
                            Log.AliMonitorLog(string.Format("执行:【{0}】{1}错误：{2} 花费时间:{3}毫秒", monitorMsg, Environment.NewLine, e.Message, sw.Elapsed.TotalMilliseconds));

                        }
                        throw e;
                    }
                    finally
                    {
                        if (conn.State != ConnectionState.Closed)
                        {
                            conn.Close();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Like GetSingle(CommandInfo), only the text and parameters of the command are used.
        /// </summary>
        public bool Exists(CommandInfo command)
        {
            string SQLString = command.CommandText;
            DbParameter[] cmdParms = command.Parameters;
            return Exists(SQLString, cmdParms);

        }
        /// <summary>
        /// 是否存在
        /// </summary>
        /// <param name="strSql"></param>
        /// <returns></returns>
        public bool Exists(string strSql, params DbParameter[] cmdParms)
        {

            // The query should return a single integer such as a count: null or DBNull counts as
            // 0, and any other value goes through int.Parse on its text, so "abc" or "2.5" throws
            // FormatException.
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
            // Any nonzero result, including a negative one, means true. Example: SELECT COUNT(1)
            // returning 3 gives true; returning 0 or no row gives false.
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
        /// 执行SQL语句，返回是否执行成功
        /// </summary>
        /// <param name="sqlstr">SQL语句</param>
        /// <returns>是否执行成功</returns>
        public bool ExecuteSql(string sqlstr, params DbParameter[] cmdParms)
        {
            // Either returns true or throws: result becomes false only in the catch block, which
            // always rethrows. Only SqlException gets a monitor entry; other exceptions propagate
            // without one, but the finally block still closes the connection.
            bool result = false;
            using (DbConnection conn = DbFactory.CreateConnection())
            {
                conn.ConnectionString = strCon;
                using (DbCommand cmd = DbFactory.CreateCommand())
                {
                    string monitorMsg = string.Empty;
                    System.Diagnostics.Stopwatch sw = null;
                    if (IsMonitor)
                    {
                        sw = new System.Diagnostics.Stopwatch();
                        sw.Reset();
                        sw.Start();
                    }
                    try
                    {
                        monitorMsg = PrepareCommand(cmd, conn, null, sqlstr, cmdParms);
                        // The affected row count is discarded, so an UPDATE that matches no rows
                        // still reports success; ExecuteSqlCount returns the count when it
                        // matters.
                        cmd.ExecuteNonQuery();
                        if (IsMonitor)
                        {
                            sw.Stop();
                            Log.AliMonitorLog(string.Format("执行:【{0}】{1} 花费时间:{2}毫秒", monitorMsg, Environment.NewLine, sw.Elapsed.TotalMilliseconds));

                        }
                        cmd.Parameters.Clear();
                        result = true;
                        return result;
                    }
                    catch (System.Data.SqlClient.SqlException e)
                    {
                        result = false;
                        if (conn.State != ConnectionState.Closed)
                        {
                            conn.Close();
                        }

                        if (IsMonitor)
                        {
                            sw.Stop();
                            Log.AliMonitorLog(string.Format("执行:【{0}】{1}错误：{2} 花费时间:{3}毫秒", monitorMsg, Environment.NewLine, e.Message, sw.Elapsed.TotalMilliseconds));

                        }
                        throw e;
                    }
                    finally
                    {
                        if (conn.State != ConnectionState.Closed)
                        {
                            conn.Close();
                        }

                    }
                }
            }
        }

        /// <summary>
        /// 执行查询，返回受影响的行数。方便传参
        /// </summary>
        /// <param name="sqlstr">sql语句</param>
        /// <param name="cmdParms">参数</param>
        /// <returns></returns>
        public int ExecuteSqlCount(string sqlstr, params DbParameter[] cmdParms)
        {
            // Returns ExecuteNonQuery's result: the rows changed by INSERT, UPDATE or DELETE, or
            // -1 for other statement kinds and when the server suppresses row counts. There is no
            // finally block; disposing the connection at the end of the using statement closes it
            // on every path.
            using (DbConnection conn = DbFactory.CreateConnection())
            {
                conn.ConnectionString = strCon;
                using (DbCommand cmd = DbFactory.CreateCommand())
                {
                    string monitorMsg = string.Empty;
                    System.Diagnostics.Stopwatch sw = null;
                    if (IsMonitor)
                    {
                        sw = new System.Diagnostics.Stopwatch();
                        sw.Reset();
                        sw.Start();
                    }
                    try
                    {
                        monitorMsg = PrepareCommand(cmd, conn, null, sqlstr, cmdParms);
                        int rows = cmd.ExecuteNonQuery();
                        if (IsMonitor)
                        {
                            sw.Stop();
                            Log.AliMonitorLog(string.Format("执行:【{0}】{1} 花费时间:{2}毫秒", monitorMsg, Environment.NewLine, sw.Elapsed.TotalMilliseconds));

                        }
                        cmd.Parameters.Clear();
                        return rows;
                    }
                    catch (System.Data.SqlClient.SqlException e)
                    {
                        if (IsMonitor)
                        {
                            sw.Stop();
                            Log.AliMonitorLog(string.Format("执行:【{0}】{1}错误：{2} 花费时间:{3}毫秒", monitorMsg, Environment.NewLine, e.Message, sw.Elapsed.TotalMilliseconds));

                        }
                        if (conn.State != ConnectionState.Closed)
                        {
                            conn.Close();
                        }
                        throw e;
                    }
                }
            }
        }




        #endregion



        #region 执行多条SQL语句，实现数据库事务。
        /// <summary>
        /// Runs every CommandInfo in one SqlClient transaction and treats a statement that affects
        /// no rows as a failure: it rolls back, stops there and returns false. Returns true after
        /// committing when every statement reported at least one row, including when the list is
        /// empty. Exceptions are logged, rolled back and rethrown.
        /// </summary>
        public bool NewExecuteSqlTran(List<CommandInfo> sqlLst)
        {
            bool result = true;
            using (SqlConnection conn = new SqlConnection(strCon))
            {
                try
                {
                    // A failed open is rethrown before any transaction exists, so nothing needs
                    // rolling back at this point.
                    conn.Open();
                }
                catch (System.Exception e)
                {
                    throw e;
                }
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    // One SqlCommand serves all statements; each Prepare call overwrites its text,
                    // type and transaction, and the parameter collection has to be cleared between
                    // statements so one statement's parameters are not sent with the next.
                    SqlCommand cmd = new SqlCommand();

                    string tmpSQL = string.Empty;
                    string tmpPara = "";
                    string monitorMsg = string.Empty;
                    System.Diagnostics.Stopwatch sw = null;
                    if (IsMonitor)
                    {
                        sw = new System.Diagnostics.Stopwatch();
                        sw.Reset();
                        sw.Start();
                    }
                    try
                    {
                        //循环
                        foreach (var cmdSql in sqlLst)
                        {
                            tmpSQL = cmdSql.CommandText;
                            SqlParameter[] cmdParms = cmdSql.Parameters;
                            // Because cmd, conn, trans and cmdParms are SqlClient types, these
                            // calls bind to the static SqlClient overloads of PrepareProcCommand
                            // and PrepareCommand.
                            if (cmdSql.cmdType == CommandType.StoredProcedure)
                                monitorMsg = PrepareProcCommand(cmd, conn, trans, tmpSQL, cmdParms);
                            else
                                monitorMsg = PrepareCommand(cmd, conn, trans, tmpSQL, cmdParms);
                            if (cmdSql.Parameters != null)
                            {
                                //组织日志内容
                                foreach (var p in cmdSql.Parameters)
                                {
                                    // tmpPara is not reset per statement, so on failure it lists
                                    // the values of every statement run so far, each followed by a
                                    // comma; a null value adds just the comma.
                                    tmpPara += p.Value?.ToString() + ",";
                                }

                            }

                            // This log call runs for every statement whether or not monitoring is
                            // enabled.
                            Log.AliMonitorLog("SQL:" + tmpSQL + ",paramter:" + monitorMsg);
                            int cmdResult = cmd.ExecuteNonQuery();
                            // Example: with three statements where the second updates 0 rows, the
                            // first is rolled back with it, the third never runs and the method
                            // returns false. A statement that reports -1, such as a procedure
                            // running with row counts suppressed, also takes this failure branch.
                            if (cmdResult > 0)
                                cmd.Parameters.Clear();
                            //如果结果返回受影响行数0，执行失败
                            else
                            {
                                Log.WriteLog(typeof(DbHelper), "循环语句-未执行成功:" + tmpSQL);
                                Log.WriteLog(typeof(DbHelper), "循环语句-参数:" + tmpPara);
                                trans.Rollback();
                                if (IsMonitor)
                                {
                                    sw.Stop();
                                    Log.AliMonitorLog(string.Format("执行:【{0}】{1} 花费时间:{2}毫秒", monitorMsg, Environment.NewLine, sw.Elapsed.TotalMilliseconds));

                                }
                                if (conn.State != ConnectionState.Closed)
                                {
                                    conn.Close();
                                }
                                result = false;
                                break;
                            }
                        }
                        // Commit happens only when the loop finished without taking the zero-row
                        // branch, which has already rolled back and closed the connection.
                        if (result == true)
                        {
                            // On this success path no timing entry is written; the Stopwatch
                            // result is logged only on the zero-row and exception paths.
                            trans.Commit();
                        }
                    }
                    catch (System.Exception e)
                    {
                        if (IsMonitor)
                        {
                            sw.Stop();
                            Log.AliMonitorLog(string.Format("执行:【{0}】{1}错误：{2} 花费时间:{3}毫秒", monitorMsg, Environment.NewLine, e.Message, sw.Elapsed.TotalMilliseconds));

                        }
                        result = false;
                        Log.WriteDebug(typeof(DbHelper), "循环语句:" + tmpSQL);
                        Log.WriteLog(typeof(DbHelper), "循环语句-参数:" + tmpPara);
                        Log.WriteLog(typeof(DbHelper), e.Message);
                        // Rolls back everything executed in this transaction before rethrowing, so
                        // no partial batch is committed.
                        trans.Rollback();
                        if (conn.State != ConnectionState.Closed)
                        {
                            conn.Close();
                        }
                        throw e;
                    }
                    finally
                    {
                        if (conn.State != ConnectionState.Closed)
                        {
                            conn.Close();
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Opens conn only when it is not already open, so repeated calls inside a transaction
        /// reuse the same open connection. It then sets the text, the transaction and
        /// CommandType.Text and appends the parameters. Returns a log line with the database name,
        /// the SQL and one name:value line per parameter.
        /// </summary>
        private static string PrepareCommand(SqlCommand cmd, SqlConnection conn, SqlTransaction trans, string cmdText, SqlParameter[] cmdParms)
        {
            if (conn.State != ConnectionState.Open)
                conn.Open();
            cmd.Connection = conn;
            cmd.CommandText = cmdText;

            if (trans != null)
                cmd.Transaction = trans;

            cmd.CommandType = CommandType.Text;

            string tmp = string.Empty;
            if (cmdParms != null)
            {

                foreach (SqlParameter parm in cmdParms)
                {
                    // A null Value would leave the input parameter without a value for SqlClient,
                    // so DBNull.Value is put in to send SQL NULL; this changes the caller's
                    // parameter object.
                    if ((parm.Direction == ParameterDirection.InputOutput || parm.Direction == ParameterDirection.Input) &&
                        (parm.Value == null))
                    {
                        parm.Value = DBNull.Value;
                    }
                    // Parameters are added in array order and are not cloned, so the same object
                    // must not sit in another command's collection at the same time.
                    cmd.Parameters.Add(parm);
                    tmp += Environment.NewLine + parm.ParameterName + ":" + Utils.ToStringEx(parm.Value);
                }
            }
            return "账套：" + conn.Database + Environment.NewLine + " sql:" + cmdText + " " + Environment.NewLine + " parameter:" + tmp;
        }
        /// <summary>
        /// Same steps as the SqlClient PrepareCommand but with CommandType.StoredProcedure, so
        /// cmdText is the procedure name; the log line labels it as a stored procedure.
        /// </summary>
        private static string PrepareProcCommand(SqlCommand cmd, SqlConnection conn, SqlTransaction trans, string cmdText, SqlParameter[] cmdParms)
        {
            if (conn.State != ConnectionState.Open)
                conn.Open();
            cmd.Connection = conn;
            cmd.CommandText = cmdText;

            if (trans != null)
                cmd.Transaction = trans;

            cmd.CommandType = CommandType.StoredProcedure;

            string tmp = string.Empty;
            if (cmdParms != null)
            {

                foreach (SqlParameter parm in cmdParms)
                {
                    if ((parm.Direction == ParameterDirection.InputOutput || parm.Direction == ParameterDirection.Input) &&
                        (parm.Value == null))
                    {
                        parm.Value = DBNull.Value;
                    }
                    cmd.Parameters.Add(parm);
                    tmp += Environment.NewLine + parm.ParameterName + ":" + Utils.ToStringEx(parm.Value);
                }
            }
            return "账套：" + conn.Database + Environment.NewLine + " 存储过程:" + cmdText + " " + Environment.NewLine + " parameter:" + tmp;
        }
        /// <summary>
        /// Provider-neutral version used with factory-created objects by ExecuteSqlTran and
        /// RunProcedure(string, DbParameter[]); a null parameter array is accepted and adds
        /// nothing.
        /// </summary>
        private string PrepareProcCommand(DbCommand cmd, DbConnection conn, DbTransaction trans, string cmdText, DbParameter[] cmdParms)
        {
            if (conn.State != ConnectionState.Open)
                conn.Open();
            cmd.Connection = conn;
            cmd.CommandText = cmdText;

            if (trans != null)
                cmd.Transaction = trans;

            cmd.CommandType = CommandType.StoredProcedure;

            string tmp = string.Empty;
            if (cmdParms != null)
            {

                foreach (DbParameter parm in cmdParms)
                {
                    if ((parm.Direction == ParameterDirection.InputOutput || parm.Direction == ParameterDirection.Input) &&
                        (parm.Value == null))
                    {
                        parm.Value = DBNull.Value;
                    }
                    cmd.Parameters.Add(parm);
                    tmp += Environment.NewLine + parm.ParameterName + ":" + Utils.ToStringEx(parm.Value);
                }
            }
            return "账套：" + conn.Database + Environment.NewLine + " 存储过程:" + cmdText + " " + Environment.NewLine + " parameter:" + tmp;
        }
        /// <summary>
        /// Provider-neutral text-command version used by GetSingle, ExecuteSql, ExecuteSqlCount,
        /// QueryTable and ExecuteSqlTran; its log line has no line break between the database name
        /// and the SQL.
        /// </summary>
        private string PrepareCommand(DbCommand cmd, DbConnection conn, DbTransaction trans, string cmdText, DbParameter[] cmdParms)
        {
            if (conn.State != ConnectionState.Open)
                conn.Open();
            cmd.Connection = conn;
            cmd.CommandText = cmdText;

            if (trans != null)
                cmd.Transaction = trans;

            cmd.CommandType = CommandType.Text;

            string tmp = string.Empty;
            if (cmdParms != null)
            {

                foreach (DbParameter parm in cmdParms)
                {
                    if ((parm.Direction == ParameterDirection.InputOutput || parm.Direction == ParameterDirection.Input) &&
                        (parm.Value == null))
                    {
                        parm.Value = DBNull.Value;
                    }
                    cmd.Parameters.Add(parm);
                    tmp += Environment.NewLine + parm.ParameterName + ":" + Utils.ToStringEx(parm.Value);
                }
            }
            return "账套：" + conn.Database + " sql:" + cmdText + " " + Environment.NewLine + " parameter:" + tmp;
        }

        /// <summary>
        /// Runs all commands in one transaction on a single reused command and returns the total
        /// rows affected, counting only positive results. A statement that changes no rows does not
        /// abort the batch; only an exception rolls back, and it is rethrown after the failing text
        /// and parameter values are logged.
        /// </summary>
        public int ExecuteSqlTran(List<CommandInfo> cmdList)
        {
            using (DbConnection conn = DbFactory.CreateConnection())
            {
                conn.ConnectionString = strCon;
                // The connection is open before the transaction starts, so the Prepare calls find
                // it open and do not reopen it.
                conn.Open();
                using (DbTransaction trans = conn.BeginTransaction())
                {
                    DbCommand cmd = DbFactory.CreateCommand();
                    string lsLog = "";
                    CommandInfo lsInfo = null;
                    string monitorMsg = string.Empty;
                    System.Diagnostics.Stopwatch sw = null;
                    if (IsMonitor)
                    {
                        sw = new System.Diagnostics.Stopwatch();
                        sw.Reset();
                        sw.Start();
                    }
                    try
                    {
                        //循环
                        int count = 0;
                        foreach (var myDE in cmdList)
                        {
                            lsInfo = myDE;
                            lsLog = myDE.CommandText;
                            string cmdText = myDE.CommandText;
                            DbParameter[] cmdParms = myDE.Parameters;
                            if (myDE.cmdType == CommandType.StoredProcedure)
                                monitorMsg += Environment.NewLine + PrepareProcCommand(cmd, conn, trans, cmdText, cmdParms);
                            else
                                monitorMsg += Environment.NewLine + PrepareCommand(cmd, conn, trans, cmdText, cmdParms);

                            int val = cmd.ExecuteNonQuery();
                            // Example: results 2, -1 and 3 give count 5; the -1 from a statement
                            // without a row count is skipped rather than subtracted.
                            if (val > 0)
                            {
                                count += val;
                            }
                            // Clearing after each command keeps every statement's parameters
                            // separate on the shared command and frees them for reuse by the
                            // caller.
                            cmd.Parameters.Clear();
                        }
                        // Commit runs only after every command executed; the timing entry is
                        // written after the commit.
                        trans.Commit();
                        if (IsMonitor)
                        {
                            sw.Stop();
                            Log.AliMonitorLog(string.Format("执行:【{0}】{1} 花费时间:{2}毫秒", monitorMsg, Environment.NewLine, sw.Elapsed.TotalMilliseconds));

                        }
                        return count;
                    }
                    catch (System.Exception exc)
                    {
                        if (IsMonitor)
                        {
                            sw.Stop();
                            Log.AliMonitorLog(string.Format("执行:【{0}】{1}错误：{2} 花费时间:{3}毫秒", monitorMsg, Environment.NewLine, exc.Message, sw.Elapsed.TotalMilliseconds));

                        }
                        Log.WriteLog(typeof(DbHelperSQL), "循环语句-错误信息:" + exc.Message);
                        Log.WriteLog(typeof(DbHelperSQL), "循环语句-未执行成功:" + lsLog);
                        // lsInfo is the command that was being prepared or executed when the
                        // exception occurred; its parameter values are logged comma-separated.
                        if (lsInfo.Parameters != null)
                        {
                            string tmpPara = "";
                            foreach (var para in lsInfo.Parameters)
                            {
                                tmpPara += para.Value?.ToString() + ",";

                            }
                            Log.WriteLog(typeof(DbHelperSQL), "循环语句-参数:" + tmpPara);
                        }
                        trans.Rollback();
                        throw exc;
                    }
                }
            }
        }



        /// <summary>
        /// Executes plain SQL strings without parameters in one transaction and returns the sum of
        /// the ExecuteNonQuery results. Entries whose trimmed length is 0 or 1, such as "" or ";",
        /// are skipped. The command keeps its default text command type.
        /// </summary>
        public int ExecuteSqlTran(List<String> SQLStringList)
        {
            using (DbConnection conn = DbFactory.CreateConnection())
            {
                conn.ConnectionString = strCon;
                conn.Open();
                DbCommand cmd = DbFactory.CreateCommand();
                cmd.Connection = conn;
                DbTransaction tx = conn.BeginTransaction();
                cmd.Transaction = tx;
                string lsSql = string.Empty;
                string monitorMsg = string.Empty;
                System.Diagnostics.Stopwatch sw = null;
                if (IsMonitor)
                {
                    sw = new System.Diagnostics.Stopwatch();
                    sw.Reset();
                    sw.Start();
                }
                try
                {
                    int count = 0;
                    for (int n = 0; n < SQLStringList.Count; n++)
                    {
                        lsSql = SQLStringList[n];
                        if (lsSql.Trim().Length > 1)
                        {

                            cmd.CommandText = lsSql;
                            // Results are summed as returned, so a statement reporting -1 lowers
                            // the total: 4 rows followed by -1 gives 3.
                            count += cmd.ExecuteNonQuery();
                        }
                    }
                    // Commit happens only after every string ran; any exception rolls back the
                    // whole list, logs the failing string and rethrows.
                    tx.Commit();
                    if (IsMonitor)
                    {
                        sw.Stop();
                        // The monitor entry is the whole list joined with semicolons, skipped
                        // entries included.
                        Log.AliMonitorLog(string.Format("执行:【{0}】{1} 花费时间:{2}毫秒", string.Join(";", SQLStringList), Environment.NewLine, sw.Elapsed.TotalMilliseconds));

                    }
                    return count;
                }
                catch (System.Exception exc)
                {
                    if (IsMonitor)
                    {
                        sw.Stop();
                        Log.AliMonitorLog(string.Format("执行:【{0}】{1}错误：{2} 花费时间:{3}毫秒", string.Join(";", SQLStringList), Environment.NewLine, exc.Message, sw.Elapsed.TotalMilliseconds));

                    }
                    Log.WriteLog(typeof(DbHelper), "失败SQL语句：" + lsSql);
                    tx.Rollback();
                    throw exc;
                }
            }
        }
        #endregion


        #region 执行带参数的SQL语句

        /// <summary>
        /// 														
        /// 执行查询语句，返回DataTable
        /// </summary>
        /// <param name="SQLString">查询语句</param>
        /// <param name="cmdParms">参数</param>
        /// <returns>DataTable</returns>

        public DataTable QueryTable(CommandInfo commandInfo)
        {
            // As in the other CommandInfo overloads, cmdType is not read, so the text always runs
            // as a text command.
            string cmdText = commandInfo.CommandText;
            DbParameter[] cmdParms = commandInfo.Parameters;
            return QueryTable(cmdText, cmdParms);
        }
        /// <summary>
        /// Fills and returns one DataTable from a text query through a factory-created adapter.
        /// Since PrepareCommand has already opened the connection, Fill leaves it open, which is
        /// why the finally block closes it.
        /// </summary>
        public DataTable QueryTable(string SQLString, params DbParameter[] cmdParms)
        {
            using (DbConnection conn = DbFactory.CreateConnection())
            {
                conn.ConnectionString = strCon;
                DbCommand cmd = DbFactory.CreateCommand();
                string monitorMsg = string.Empty;
                System.Diagnostics.Stopwatch sw = null;
                if (IsMonitor)
                {
                    sw = new System.Diagnostics.Stopwatch();
                    sw.Reset();
                    sw.Start();
                }
                try
                {
                    monitorMsg = PrepareCommand(cmd, conn, null, SQLString, cmdParms);
                    using (DbDataAdapter da = DbFactory.CreateDataAdapter())
                    {
                        da.SelectCommand = cmd;
                        DataTable ds = new DataTable();
                        try
                        {
                            da.Fill(ds);
                            if (IsMonitor)
                            {
                                sw.Stop();
                                Log.AliMonitorLog(string.Format("执行:【{0}】{1} 花费时间:{2}毫秒", monitorMsg, Environment.NewLine, sw.Elapsed.TotalMilliseconds));

                            }
                            cmd.Parameters.Clear();
                        }
                        catch (System.Data.SqlClient.SqlException e)
                        {
                            if (IsMonitor)
                            {
                                sw.Stop();
                                Log.AliMonitorLog(string.Format("执行:【{0}】{1}错误：{2} 花费时间:{3}毫秒", monitorMsg, Environment.NewLine, e.Message, sw.Elapsed.TotalMilliseconds));

                            }
                            // A SqlException is replaced by a plain Exception carrying only its
                            // message, so callers cannot catch SqlException or read its error
                            // number here; with monitoring on, the outer catch logs the failure a
                            // second time.
                            throw new Exception(e.Message);
                        }
                        return ds;
                    }
                }
                catch (System.Exception e)
                {
                    if (IsMonitor)
                    {
                        sw.Stop();
                        Log.AliMonitorLog(string.Format("执行:【{0}】{1}错误：{2} 花费时间:{3}毫秒", monitorMsg, Environment.NewLine, e.Message, sw.Elapsed.TotalMilliseconds));

                    }
                    throw e;
                }
                finally
                {
                    if (conn.State != ConnectionState.Closed)
                    {
                        conn.Close();
                    }
                }
            }
        }

        /// <summary>
        /// 执行SQL语句，返回统计条数
        /// </summary>
        /// <param name="iIndexPage">页数</param>
        /// <param name="iPageSize">条数</param>
        /// <param name="sField">返回字段不包含查询条件时使用</param>
        /// <param name="sTableName">数据表名不包含查询后的表名时使用</param>
        /// <param name="sPrimaryKeys">为主键不包含查询后的主键时使用</param>
        /// <returns></returns>
        public DataTable QueryTablePage(int iIndexPage, int iPageSize, string sField, string sTableName, string sPrimaryKeys, string sWhere, params DbParameter[] cmdParms)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            if (string.IsNullOrWhiteSpace(sField))
                sField = "*";

            switch (softId)
            {
                case -1:
                    sb.Append("select {0} from {1} where ");
                    break;
            }

            return null;
        }



        /// <summary>
        /// 执行SQL语句，计算记录数
        /// </summary>
        /// <returns>记录总数</returns>
        public int GetCount(int? softid, String From, String Where)
        {
            // From and Where are inserted into the SQL text as given, and the where clause is
            // added only when Where is non-empty. Example: From "Orders" and Where "State=1" give
            // select count(1) from Orders where State=1.
            int lRet = 0;

            string loSql = "select count(1) from {0}";

            loSql = string.Format(loSql, From);

            if (!String.IsNullOrEmpty(Where))
            {
                loSql += " where " + Where;
            }

            // GetSingle returns null for no row or NULL, and Convert.ToInt32(null) yields 0.
            lRet = Convert.ToInt32(GetSingle(loSql));

            return lRet;
        }

        #endregion





        public int GetMaxID(int softid, string FieldName, string TableName)
        {
            // Returns the next id as the column maximum plus one, with NULL column values counted
            // as 0. Example: a largest value of 41 gives 42; on an empty table MAX yields NULL,
            // GetSingle turns that into null and the method returns 1.
            string strsql = "select max( isnull(" + FieldName + ",0))+1 from " + TableName;
            object obj = GetSingle(strsql);
            if (obj == null)
            {
                return 1;
            }
            else
            {
                // int.Parse on the text of the result throws OverflowException when the value does
                // not fit in an int, for example a bigint above int.MaxValue.
                return int.Parse(obj.ToString());
            }
        }

        /// <summary>
        /// 执行查询，返回DataSet结果集
        /// </summary>
        /// <param name="SQLString">sql</param>
        public DataSet Query(string SQLString, params SqlParameter[] cmdParms)
        {
            // Uses SqlClient types directly, so only SqlParameter arguments are accepted and
            // PrepareCommand binds to its static SqlClient overload. The DataSet gets one table
            // per result set the batch returns. Disposing the connection at the end of the using
            // statement closes it.
            using (SqlConnection conn = new SqlConnection(strCon))
            {
                SqlCommand cmd = new SqlCommand();
                string monitorMsg = string.Empty;
                System.Diagnostics.Stopwatch sw = null;
                if (IsMonitor)
                {
                    sw = new System.Diagnostics.Stopwatch();
                    sw.Reset();
                    sw.Start();
                }
                try
                {
                    monitorMsg = PrepareCommand(cmd, conn, null, SQLString, cmdParms);
                    using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                    {
                        DataSet ds = new DataSet();
                        try
                        {
                            da.Fill(ds);
                            if (IsMonitor)
                            {
                                sw.Stop();
                                Log.AliMonitorLog(string.Format("执行:【{0}】{1} 花费时间:{2}毫秒", monitorMsg, Environment.NewLine, sw.Elapsed.TotalMilliseconds));

                            }
                            cmd.Parameters.Clear();
                        }
                        catch (System.Data.SqlClient.SqlException e)
                        {
                            if (IsMonitor)
                            {
                                sw.Stop();
                                Log.AliMonitorLog(string.Format("执行:【{0}】{1}错误：{2} 花费时间:{3}毫秒", monitorMsg, Environment.NewLine, e.Message, sw.Elapsed.TotalMilliseconds));

                            }
                            // As in QueryTable, a SqlException reaches the caller as a plain
                            // Exception with only its message.
                            throw new Exception(e.Message);
                        }
                        return ds;
                    }
                }
                catch (System.Exception e)
                {
                    if (IsMonitor)
                    {
                        sw.Stop();
                        Log.AliMonitorLog(string.Format("执行:【{0}】{1}错误：{2} 花费时间:{3}毫秒", monitorMsg, Environment.NewLine, e.Message, sw.Elapsed.TotalMilliseconds));

                    }
                    throw e;
                }
            }
        }



        /// <summary>
        /// 执行存储过程，返回DataTable
        /// </summary>
        /// <param name="storedProcName">存储过程名</param>
        /// <param name="parameters">存储过程参数</param>
        /// <param name="tableName">DataSet结果中的表名</param>
        /// <returns>DataSet</returns>
        public DataTable RunProcedureDT(string storedProcName, DbParameter[] parameters, string tableName)
        {
            // Returns the table named tableName from the filled DataSet, or null when the
            // procedure returned no result set; further result sets land in tables named
            // tableName1, tableName2 and so on and are not returned.
            DataSet dataSet = RunProcedure(storedProcName, parameters, tableName);
            if (dataSet != null && dataSet.Tables.Contains(tableName))
                return dataSet.Tables[tableName];
            return null;
        }

        /// <summary>
        /// 执行存储过程，返回DataSet
        /// </summary>
        /// <param name="storedProcName">存储过程名</param>
        /// <param name="parameters">存储过程参数</param>
        /// <param name="tableName">DataSet结果中的表名</param>
        /// <returns>DataSet</returns>
        public DataSet RunProcedure(string storedProcName, DbParameter[] parameters, string tableName)
        {
            // Runs a stored procedure through BuildQueryCommand and fills its result sets into a
            // new DataSet, the first under tableName. The connection is opened before the command
            // is built and closed after the fill; on exceptions the using statement disposes it.
            using (DbConnection connection = DbFactory.CreateConnection())
            {
                connection.ConnectionString = strCon;
                DataSet dataSet = new DataSet();
                string monitorMsg = string.Empty;
                System.Diagnostics.Stopwatch sw = null;
                if (IsMonitor)
                {
                    sw = new System.Diagnostics.Stopwatch();
                    sw.Reset();
                    sw.Start();
                }
                try
                {
                    connection.Open();
                    DbDataAdapter sqlDA = DbFactory.CreateDataAdapter();
                    // BuildQueryCommand needs a non-null parameters array; it skips null elements
                    // and returns the log text through its out argument.
                    sqlDA.SelectCommand = BuildQueryCommand(connection, storedProcName, parameters, out monitorMsg);
                    sqlDA.Fill(dataSet, tableName);
                    connection.Close();
                    if (IsMonitor)
                    {
                        sw.Stop();
                        Log.AliMonitorLog(string.Format("执行:【{0}】{1} 花费时间:{2}毫秒", monitorMsg, Environment.NewLine, sw.Elapsed.TotalMilliseconds));

                    }
                    return dataSet;
                }
                catch (System.Exception e)
                {
                    if (IsMonitor)
                    {
                        sw.Stop();
                        Log.AliMonitorLog(string.Format("执行:【{0}】{1}错误：{2} 花费时间:{3}毫秒", monitorMsg, Environment.NewLine, e.Message, sw.Elapsed.TotalMilliseconds));

                    }
                    throw e;
                }
            }
        }
        /// <summary>
        /// 执行存储过程返回受影响的行数，返回该行的第一行第一列，可以用于返回SCOPE_IDENTITY();
        /// </summary>
        /// <param name="storedProcName">存储过程名</param>
        /// <param name="parameters">存储过程参数</param>
        /// <returns>第一行第一列的值</returns>
        public object RunProcedure(string storedProcName, DbParameter[] parameters)
        {
            // Returns the first column of the first row the procedure produces; unlike GetSingle,
            // DBNull.Value is returned as is and null comes back only when there is no row.
            object obj = new object();


            using (DbConnection connection = DbFactory.CreateConnection())
            {
                connection.ConnectionString = strCon;
                string monitorMsg = string.Empty;
                System.Diagnostics.Stopwatch sw = null;
                if (IsMonitor)
                {
                    sw = new System.Diagnostics.Stopwatch();
                    sw.Reset();
                    sw.Start();
                }
                try
                {
                    connection.Open();
                    DbCommand cmd = DbFactory.CreateCommand();
                    // This binds to the DbCommand overload of PrepareProcCommand, which accepts a
                    // null parameter array, unlike BuildQueryCommand.
                    monitorMsg = PrepareProcCommand(cmd, connection, null, storedProcName, parameters);
                    obj = cmd.ExecuteScalar();
                    if (IsMonitor)
                    {
                        sw.Stop();
                        Log.AliMonitorLog(string.Format("执行:【{0}】{1} 花费时间:{2}毫秒", monitorMsg, Environment.NewLine, sw.Elapsed.TotalMilliseconds));

                    }
                    return obj;
                }
                catch (System.Exception e)
                {
                    if (IsMonitor)
                    {
                        sw.Stop();
                        Log.AliMonitorLog(string.Format("执行:【{0}】{1}错误：{2} 花费时间:{3}毫秒", monitorMsg, Environment.NewLine, e.Message, sw.Elapsed.TotalMilliseconds));

                    }
                    throw e;
                }
            }
        }

        /// <summary>
        /// 执行存储过程，返回存储过程的返回值(RETURN)
        /// </summary>
        /// <param name="storedProcName">存储过程名</param>
        /// <param name="parameters">存储过程参数</param>
        /// <returns>返回值</returns>
        public object RunProcedureGetReturn(string storedProcName, DbParameter[] parameters)
        {
            // Reads the integer RETURN status of a stored procedure: a ReturnValue parameter
            // created by the factory is appended after the caller's parameters and its Value is
            // read after ExecuteNonQuery. No monitoring is done here; the using statement closes
            // the connection.
            using (DbConnection connection = DbFactory.CreateConnection())
            {
                connection.ConnectionString = strCon;
                connection.Open();
                string monitorMsg;
                DbCommand cmd = BuildQueryCommand(connection, storedProcName, parameters, out monitorMsg);
                DbParameter returnValue = DbFactory.CreateParameter();
                returnValue.Direction = ParameterDirection.ReturnValue;
                cmd.Parameters.Add(returnValue);
                cmd.ExecuteNonQuery();
                return returnValue.Value;
            }
        }

        /// <summary>
        /// 构建 SqlCommand 对象(用来返回一个结果集，而不是一个整数值)
        /// </summary>
        /// <param name="connection">数据库连接</param>
        /// <param name="sText">存储过程名</param>
        /// <param name="parameters">存储过程参数</param>
        /// <returns>SqlCommand</returns>
        private DbCommand BuildQueryCommand(DbConnection connection, string sText, IDataParameter[] parameters, out string cmdTextAndPara)
        {
            // Creates a stored-procedure command on the given connection without opening it and
            // adds the non-null parameters, replacing null input values with DBNull.Value. The out
            // argument first holds the bare procedure name and is overwritten with the full log
            // line just before returning.
            DbCommand command = DbFactory.CreateCommand();
            command.Connection = connection;

            command.CommandText = sText;
            command.CommandType = CommandType.StoredProcedure;
            string tmp = string.Empty;
            cmdTextAndPara = sText;
            // A foreach over a null array throws, so callers must pass an array, which may be
            // empty.
            foreach (DbParameter parameter in parameters)
            {
                if (parameter != null)
                {
                    // 检查未分配值的输入参数,将其分配以DBNull.Value.
                    if ((parameter.Direction == ParameterDirection.InputOutput || parameter.Direction == ParameterDirection.Input) &&
                        (parameter.Value == null))
                    {
                        parameter.Value = DBNull.Value;
                    }
                    tmp += Environment.NewLine + parameter.ParameterName + ":" + Utils.ToStringEx(parameter.Value);
                    command.Parameters.Add(parameter);
                }
            }
            cmdTextAndPara = "账套：" + connection.Database + " 存储过程:" + sText + " " + Environment.NewLine + " parameter:" + tmp;
            return command;
        }

    }
}
