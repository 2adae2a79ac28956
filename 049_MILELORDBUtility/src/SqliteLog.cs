/*
 * Collects timing records for database calls and writes them as rows into the log_cloud table of a
 * MySQL database. Logging only happens while TestDB is true. The first SetData call starts a
 * one-second timer. The model and DbOperate overloads pass through to the string overload, which
 * turns each record into a parameterized insert and puts it on a shared queue. On each tick, Write
 * drains the queue and runs each insert on its own connection. Failures are swallowed, so an entry
 * that cannot be written is dropped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace MILELOR.DBUtility
{
    public class SqliteLogModel
    {
        /// <summary>
        /// 数据库操作
        /// </summary>
        public DbOperate operate { get; set; }

        /// <summary>
        /// sql语句
        /// </summary>
        public string sql { get; set; }

        /// <summary>
        /// sql执行时间
        /// </summary>
        public long runtime { get; set; }
    }

    public static class SqliteLog
    {
        /// <summary>
        /// The static field keeps the timer referenced so it stays alive and keeps firing. It is
        /// created once and never stopped.
        /// </summary>
        private static Timer timer;
        /// <summary>
        /// While this is false, every SetData overload returns before starting the timer or queuing
        /// anything.
        /// </summary>
        public static bool TestDB { get; set; } = false;
        public static bool IsRun { get; set; } = false;
        /// <summary>
        /// This is set by Write for the length of a drain, so a tick that arrives during a long
        /// drain returns without writing.
        /// </summary>
        public static bool IsWriteing { get; set; } = false;


        public static string SysLogConnString = "Server=203.0.113.10;Port=3306;User Id=root;Password=;database=bwcloudlog;charset=utf8";
        /// <summary>
        /// Callers and the timer thread share this queue. Enqueue and dequeue both lock on the
        /// queue object itself.
        /// </summary>
        static Queue<CommandInfo> Data = new Queue<CommandInfo>();
        /// <summary>
        /// This lock wraps the IsRun check and the set together, so two threads making their first
        /// call at once create only one timer.
        /// </summary>
        private static readonly object timerLock = new object();

        public static void SetData(SqliteLogModel model)
        {
            if (!TestDB)
                return;

            //定时器，写日志
            lock (timerLock)
            if (!IsRun)
            {
                // A due time of 0 fires the first tick at once, and then every 1000 ms.
                timer = new Timer(new TimerCallback(Write), null, 0, 1000);
                IsRun = true;
            }
            SetData(model.operate, model.sql, model.runtime);
        }
        public static void SetData(DbOperate operate, string sql, long runtime)
        {
            if (!TestDB)
                return;

            //定时器，写日志
            lock (timerLock)
            if (!IsRun)
            {
                timer = new Timer(new TimerCallback(Write), null, 0, 1000);
                IsRun = true;
            }

            // This yields the enum member's name, or null when operate is not a defined DbOperate
            // value.
            string dbName = System.Enum.GetName(typeof(DbOperate), operate);
            SetData(dbName, sql, runtime);
        }
        /// <summary>
        /// 数据库访问日志数据：数据库操作名称、sql语句、执行时间(ms)
        /// </summary>
        /// <param name="dbName"></param>
        /// <param name="sql"></param>
        /// <param name="runtime"></param>
        public static void SetData(string dbName, string sql, long runtime)
        {
            try
            {
                if (!TestDB)
                    return;

                //定时器，写日志
                lock (timerLock)
                if (!IsRun)
                {
                    timer = new Timer(new TimerCallback(Write), null, 0, 1000);
                    IsRun = true;
                }

                // The dbtype column is always the literal 'Sqlite'. The other four columns come
                // from parameters.
                string _strsql = "insert into log_cloud(dbtype,dbname,sqlstr,oper_date,runtime)values('Sqlite',@dbname,@sqlstr,@oper_date,@runtime)";
                MySql.Data.MySqlClient.MySqlParameter[] parameters = new MySql.Data.MySqlClient.MySqlParameter[]
                {
                    new MySql.Data.MySqlClient.MySqlParameter("@dbname", dbName),
                    new MySql.Data.MySqlClient.MySqlParameter("@sqlstr", sql.Replace("'", "")),
                    new MySql.Data.MySqlClient.MySqlParameter("@oper_date", DateTime.Now),
                    new MySql.Data.MySqlClient.MySqlParameter("@runtime", runtime)
                };

                lock (Data)
                {
                    Data.Enqueue(new CommandInfo(_strsql, parameters));
                }
            }
            catch { }
        }

        /// <summary>
        /// Returns null once the queue is empty, which is the stop condition of the drain loop in
        /// Write.
        /// </summary>
        private static CommandInfo Next()
        {
            lock (Data)
            {
                return Data.Count > 0 ? Data.Dequeue() : null;
            }
        }

        private static void Write(object state)
        {
            try
            {
                // Each tick writes every queued entry. IsWriteing skips a tick that arrives while a write is still
                // running.
                if (Data.Count > 0 && !IsWriteing)
                {
                    IsWriteing = true;
                    try
                    {
                        CommandInfo cmdInfo;
                        // The loop keeps pulling entries, including ones queued during the drain,
                        // until Next finds the queue empty.
                        while ((cmdInfo = Next()) != null)
                        {
                            // Each entry gets its own connection. An open or execute failure
                            // affects only that entry, and the loop moves on to the next.
                            using (MySql.Data.MySqlClient.MySqlConnection conn = new MySql.Data.MySqlClient.MySqlConnection(SysLogConnString))
                            {
                                try
                                {
                                    conn.Open();
                                    MySql.Data.MySqlClient.MySqlCommand cmd = conn.CreateCommand();
                                    cmd.CommandText = cmdInfo.strSql;
                                    cmd.Parameters.Clear();


                                    if (cmdInfo?.parameters?.Count() > 0)
                                    {
                                        foreach (var item in cmdInfo.parameters)
                                            cmd.Parameters.Add(item);
                                    }
                                    cmd.ExecuteNonQuery();
                                }
                                catch { }
                                finally
                                {
                                    if (conn != null)
                                    {
                                        // This closes explicitly before the using block disposes
                                        // the connection. Only an open or executing connection is
                                        // closed.
                                        if (conn.State == System.Data.ConnectionState.Open || conn.State == System.Data.ConnectionState.Executing)
                                        {
                                            conn.Close();
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch { }
                    finally
                    {
                        // This is reset in finally, so a later tick can drain again even after an
                        // exception.
                        IsWriteing = false;
                    }
                }
            }
            catch { }
        }

    }
}
