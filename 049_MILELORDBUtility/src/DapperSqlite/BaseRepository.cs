/*
 * Wraps SQLite access for each DbOperate database in plain, batched and transactional write
 * methods and in typed, scalar and DataTable read methods. Every write method leases a connection
 * from DBConManager under a fresh GUID, blocks in Wait while a read on the same database has its
 * flag raised, and releases the GUID in finally. Every read method takes a query connection by
 * database alone, raises a per-database flag in the shared DBConManager.isQuery dictionary through
 * IsQuery, and lowers it and releases the connection in finally. Several methods use the leased
 * connection only for its connection string and open their own SQLiteConnection. Errors are logged
 * through Log and rethrown, except inside the transaction of ExecuteSqlsTran_ExecBool, where they
 * become a false result.
 */
using MILELOR.DBUtility;
using MILELOR.DBUtility.DapperSqlite;
using MILELOR.Utility;
using Dapper;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;

namespace MILELOR.DBUtility.DapperSqlite
{
    /// <summary>
    /// Holds no instance fields, so readers and writers coordinate only through the static lock
    /// below and DBConManager's static isQuery dictionary, and separate BaseRepository instances
    /// see each other's query flags.
    /// </summary>
    public class BaseRepository
    {
        /// <summary>
        /// 获取配置文件数据库重读次数
        /// </summary>
        /// <returns></returns>
        int GetReTryNum()
        {
            // Falls back to 100 when the Retrynum setting is missing, empty or not an integer:
            // "abc" keeps 100, while "0" or "-5" parse and are passed on unchanged.
            int num = 100;

            string retrynum = ConfigurationManager.AppSettings["Retrynum"];

            if (!string.IsNullOrEmpty(retrynum))
            {
                int trynum;
                if (int.TryParse(retrynum, out trynum))
                    num = trynum;
            }

            return num;
        }

        /// <summary>
        /// Static, so every instance serialises access to the shared DBConManager.isQuery
        /// dictionary, including its lazy creation.
        /// </summary>
        private static readonly object isQueryLock = new object();

        /// <summary>
        /// 判断某数据库是否正在被查询
        /// </summary>
        /// <returns></returns>
        bool IsQuery(DbOperate dbType, bool isQuerymothod = false, bool isdefault = false)
        {
            // Serves as both getter and setter: with isQuerymothod false it returns the stored
            // flag for dbType, and with true it stores isdefault and returns it. A database seen
            // for the first time is registered with isdefault in either mode, so a plain read on a
            // new key records and returns false.
            var setresult = isdefault;

            lock (isQueryLock)
            {
            // Creating the dictionary inside the lock keeps two first callers from each installing
            // their own instance.
            if (DBConManager.isQuery == null) DBConManager.isQuery = new Dictionary<DbOperate, bool>();

            if (DBConManager.isQuery.ContainsKey(dbType))
            {
                if (isQuerymothod)
                {
                    DBConManager.isQuery[dbType] = isdefault;
                }
                else
                {
                    setresult = DBConManager.isQuery[dbType];
                }
            }
            else
            {
                DBConManager.isQuery.Add(dbType, isdefault);
            }
            }

            return setresult;
        }

        /// <summary>
        /// 阻塞，防止增删改进，查询已经被查询
        /// </summary>
        void Wait(DbOperate dbType)
        {
            // Polls the flag every 100 ms with no upper bound and writes a debug line each round,
            // so a write waits as long as a read on the same database keeps its flag raised; Wait
            // itself never changes the flag.
            if (IsQuery(dbType))
            {
                while (IsQuery(dbType))
                {
                    Log.WriteDebug(string.Format("{0}库正在被查询，无法被增删改，请稍候", Enum.GetName(typeof(DbOperate), dbType)));
                    System.Threading.Thread.Sleep(100);
                }
            }
        }

        /// <summary>
        /// Runs each statement on its own with Dapper, with no transaction and no check of affected
        /// rows.
        /// </summary>
        public void Execute(List<string> ListSql, DbOperate dbType = DbOperate.Ver)
        {
            // The same GUID goes to GetConnectionByType and, in finally, to SetDBUnUser, so the
            // lease is released on success and failure alike.
            string guid = Guid.NewGuid().ToString("N");
            try
            {
                int reTryNum = GetReTryNum();

                using (IDbConnection conn = DBConManager.GetConnectionByType(guid, dbType, reTryNum))
                {
                    // A null list yields a null count, the comparison is false and nothing runs; a
                    // failure at index 2 leaves statements 0 and 1 applied.
                    for (int i = 0; i < ListSql?.Count; i++)
                    {
                        // Checked before every statement, so a read that starts in the middle of
                        // the batch pauses the remaining statements.
                        Wait(dbType);

                        conn.Execute(ListSql[i]);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
                throw ex;
            }
            finally
            {
                // Runs after the using block has already disposed the connection.
                DBConManager.SetDBUnUser(guid, dbType);
            }
        }

        /// <summary>
        /// Returns the affected-row count reported by the SQLite provider for one optionally
        /// parameterised statement.
        /// </summary>
        public int ExecuteNonQuery(string commandText, DbOperate dbType = DbOperate.Ver, params DbParameter[] commandParameters)
        {
            string guid = Guid.NewGuid().ToString("N");
            try
            {
                int reTryNum = GetReTryNum();
                using (IDbConnection conn = DBConManager.GetConnectionByType(guid, dbType, reTryNum))
                {
                    // Only the connection string of the leased connection is used; the command
                    // runs on this separately opened SQLiteConnection, which the inner finally
                    // closes.
                    using (SQLiteConnection dbConnection = new SQLiteConnection(conn.ConnectionString))
                    {
                        try
                        {
                            Wait(dbType);

                            dbConnection.Open();

                            SQLiteCommand cmd = new SQLiteCommand(commandText, dbConnection);

                            cmd.CommandType = CommandType.Text;
                            // With no parameters the text runs as plain SQL.
                            if (commandParameters != null) cmd.Parameters.AddRange(commandParameters);
                            return cmd.ExecuteNonQuery();
                        }
                        catch (Exception ex)
                        {
                            // A failure is logged here and again by the outer catch before it
                            // reaches the caller.
                            Log.WriteLog(GetType(), "sql语句：" + commandText + " 错误：" + ex);
                            throw ex;
                        }
                        finally
                        {
                            dbConnection.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), "sql语句：" + commandText + " 错误：" + ex);
                throw ex;
            }
            finally
            {
                DBConManager.SetDBUnUser(guid, dbType);
            }
        }

        /// <summary>
        /// Single statement without a result; Dapper opens the leased connection if it is closed.
        /// </summary>
        public void Execute(string Sql, object obj = null, DbOperate dbType = DbOperate.Ver)
        {
            string guid = Guid.NewGuid().ToString("N");
            try
            {
                int reTryNum = GetReTryNum();
                using (IDbConnection conn = DBConManager.GetConnectionByType(guid, dbType, reTryNum))
                {
                    Wait(dbType);

                    // Dapper binds the properties of obj to the named parameters in Sql; a null
                    // obj runs the SQL without parameters.
                    conn.Execute(Sql, obj);
                };
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), "sql语句：" + Sql + " 错误：" + ex);
                throw ex;
            }
            finally
            {
                DBConManager.SetDBUnUser(guid, dbType);
            }
        }

        /// <summary>
        /// Unlike the list overload, this one does not throw when nothing changes.
        /// </summary>
        public int ExecuteCount(string Sql, object obj = null, DbOperate dbType = DbOperate.Ver)
        {
            string guid = Guid.NewGuid().ToString("N");
            try
            {
                int reTryNum = GetReTryNum();
                using (IDbConnection conn = DBConManager.GetConnectionByType(guid, dbType, reTryNum))
                {
                    Wait(dbType);

                    // Returns Dapper's affected-row count, for example 0 for an UPDATE whose WHERE
                    // matches no row.
                    return conn.Execute(Sql, obj);
                };
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), "sql：" + Sql + "，错误：" + ex);
                throw ex;
            }
            finally
            {
                DBConManager.SetDBUnUser(guid, dbType);
            }
        }

        /// <summary>
        /// Same batch loop as Execute(List&lt;string&gt;), but each statement must change at least
        /// one row.
        /// </summary>
        public void ExecuteCount(List<string> ListSql, DbOperate dbType = DbOperate.Ver)
        {
            string guid = Guid.NewGuid().ToString("N");
            try
            {
                int reTryNum = GetReTryNum();

                using (IDbConnection conn = DBConManager.GetConnectionByType(guid, dbType, reTryNum))
                {
                    for (int i = 0; i < ListSql?.Count; i++)
                    {
                        Wait(dbType);
                        // A statement affecting no rows stops the batch with an exception; with no
                        // transaction, statements before it stay applied and those after it never
                        // run.
                        if (conn.Execute(ListSql[i]) <= 0)
                            throw new Exception("执行sql语句失败" + ListSql[i] + ",未产生受影响行数！");
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
                throw ex;
            }
            finally
            {
                DBConManager.SetDBUnUser(guid, dbType);
            }
        }

        /// <summary>
        /// Runs one parameterised statement inside its own transaction and returns its affected-row
        /// count.
        /// </summary>
        public int TransExecute(string cmdText, DbOperate dbType = DbOperate.Ver, params SQLiteParameter[] commandParameters)
        {
            string guid = Guid.NewGuid().ToString("N");

            try
            {
                int reTryNum = GetReTryNum();
                using (IDbConnection conn = DBConManager.GetConnectionByType(guid, dbType, reTryNum))
                {
                    using (SQLiteConnection dbConnection = new SQLiteConnection(conn.ConnectionString))
                    {
                        Wait(dbType);

                        dbConnection.Open();
                        // Begun after Wait and Open, so the transaction covers only this command;
                        // Commit keeps its effect and the catch rolls it back.
                        SQLiteTransaction tx = dbConnection.BeginTransaction();
                        try
                        {
                            SQLiteCommand cmd = new SQLiteCommand(cmdText, dbConnection);
                            cmd.Transaction = tx;
                            cmd.CommandType = CommandType.Text;
                            if (commandParameters != null) cmd.Parameters.AddRange(commandParameters);

                            int val = cmd.ExecuteNonQuery();
                            tx.Commit();
                            return val;
                        }
                        catch (Exception ex)
                        {
                            // Rolls back before the exception passes to the outer catch, which
                            // logs it.
                            tx.Rollback();
                            throw ex;
                        }
                        finally
                        {
                            // Disposes the transaction and the connection on every path, after
                            // Commit or Rollback has already run.
                            if (tx != null)
                            {
                                tx.Dispose();
                                tx = null;
                            }
                            dbConnection.Close();
                            dbConnection.Dispose();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
                throw ex;
            }
            finally
            {
                DBConManager.SetDBUnUser(guid, dbType);
            }
        }

        /// <summary>
        /// Runs a list of parameterless statements in one transaction; any failure rolls back all
        /// of them.
        /// </summary>
        public int TransSqliteExecute(List<string> cmdText, DbOperate dbType = DbOperate.Ver)
        {
            string guid = Guid.NewGuid().ToString("N");
            int result = 0;
            try
            {
                int reTryNum = GetReTryNum();
                using (IDbConnection conn = DBConManager.GetConnectionByType(guid, dbType, reTryNum))
                {
                    using (SQLiteConnection dbConnection = new SQLiteConnection(conn.ConnectionString))
                    {
                        Wait(dbType);

                        dbConnection.Open();
                        SQLiteTransaction tx = dbConnection.BeginTransaction();
                        try
                        {
                            // One command object is reused for every statement, with only its text
                            // changing.
                            SQLiteCommand cmd = new SQLiteCommand(dbConnection);
                            cmd.Transaction = tx;
                            cmd.CommandType = CommandType.Text;
                            // A null list throws inside the try and is rolled back like any other
                            // error; an empty list commits nothing and returns 0.
                            foreach (var txt in cmdText)
                            {
                                cmd.CommandText = txt;
                                cmd.ExecuteNonQuery();
                                // Counts statements executed, not rows changed: three statements
                                // that update 10 rows each return 3.
                                result++;
                            }
                            tx.Commit();

                            return result;
                        }
                        catch (Exception ex)
                        {
                            tx.Rollback();
                            throw ex;
                        }
                        finally
                        {
                            if (tx != null)
                            {
                                tx.Dispose();
                                tx = null;
                            }
                            dbConnection.Close();
                            dbConnection.Dispose();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
                throw ex;
            }
            finally
            {
                DBConManager.SetDBUnUser(guid, dbType);
            }
        }

        /// <summary>
        /// 添加 删除 修改
        /// </summary>
        public void TransExecute(List<string> ListSql, DbOperate dbType = DbOperate.Ver, int Num = 5)
        {
            string guid = Guid.NewGuid().ToString("N");
            try
            {
                Num = GetReTryNum();
                //事务处理
                using (IDbConnection conn = DBConManager.GetConnectionByType(guid, dbType, Num))
                {
                    Wait(dbType);
                    // Opens the leased connection explicitly because BeginTransaction needs an
                    // open connection.
                    conn.Open();

                    using (var ts = conn.BeginTransaction())
                    {
                        try
                        {
                            for (int i = 0; i < ListSql?.Count; i++)
                            {
                                // Each statement's error is caught, logged with its SQL and
                                // message, and skipped, so the loop goes on and the transaction
                                // still commits whatever succeeded; only failures outside this
                                // inner catch, such as in Commit, reach the rollback below.
                                try
                                {
                                    conn.Execute(ListSql[i], null, ts);
                                }
                                catch (Exception ex)
                                {
                                    Log.WriteLog(GetType(), "事务批量执行SQL语句出错，出错语句SQL:" + ListSql[i] + ex.Message);
                                }
                            }
                            ts.Commit();
                        }
                        catch (Exception ex)
                        {
                            ts.Rollback();
                            throw ex;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
                throw ex;
            }
            finally
            {
                DBConManager.SetDBUnUser(guid, dbType);
            }
        }

        /// <summary>
        ///  新增 修改
        /// </summary>
        /// <param name="ListSql"></param>
        /// <returns></returns>
        public int TransExecuteCount(List<SqliteParam> ListSql, DbOperate dbType = DbOperate.Ver)
        {
            string guid = Guid.NewGuid().ToString("N");
            int result = 0;
            try
            {
                //事务处理
                int reTryNum = GetReTryNum();
                using (IDbConnection conn = DBConManager.GetConnectionByType(guid, dbType, reTryNum))
                {
                    using (SQLiteConnection dbConnection = new SQLiteConnection(conn.ConnectionString))
                    {
                        Wait(dbType);
                        dbConnection.Open();
                        SQLiteTransaction tx = dbConnection.BeginTransaction();
                        try
                        {
                            SQLiteCommand cmd = new SQLiteCommand(dbConnection);
                            cmd.Transaction = tx;
                            cmd.CommandType = CommandType.Text;
                            // A null list throws here and is rolled back; an empty list commits
                            // and returns 0.
                            foreach (var item in ListSql)
                            {
                                cmd.CommandText = item.SQlModel;

                                // Clearing first makes each item bind only its own Param, not
                                // parameters left over from the previous item.
                                if (cmd.Parameters != null)
                                    cmd.Parameters.Clear();

                                if (item.Param != null)
                                {
                                    cmd.Parameters.AddRange(item.Param);
                                }

                                // Zero affected rows throws, and the catch rolls back the whole
                                // batch: for items changing 1, 0 and 2 rows nothing is kept and
                                // the third never runs.
                                if (cmd.ExecuteNonQuery() <= 0)
                                    throw new Exception("执行sql语句失败" + (item.SQlModel) + ",未产生受影响行数！");
                                // Counts items, so a successful call returns ListSql.Count.
                                result++;
                            }
                            tx.Commit();

                            return result;
                        }
                        catch (Exception ex)
                        {
                            tx.Rollback();
                            throw ex;
                        }
                        finally
                        {
                            if (tx != null)
                            {
                                tx.Dispose();
                                tx = null;
                            }
                            dbConnection.Close();
                            dbConnection.Dispose();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
                throw ex;
            }
            finally
            {
                DBConManager.SetDBUnUser(guid, dbType);
            }
        }

        /// <summary>
        /// 新增 修改
        /// </summary>
        /// <param name="ListSql"></param>
        /// <returns></returns>
        public int TransExecuteCount(List<DapperParam> ListSql, DbOperate dbType = DbOperate.Ver)
        {
            string guid = Guid.NewGuid().ToString("N");
            int result = 0;
            try
            {
                int reTryNum = GetReTryNum();
                using (IDbConnection conn = DBConManager.GetConnectionByType(guid, dbType, reTryNum))
                {
                    Wait(dbType);
                    conn.Open();
                    //事务处理
                    using (var ts = conn.BeginTransaction())
                    {
                        try
                        {
                            // A null list skips the loop, commits an empty transaction and returns
                            // 0.
                            for (int i = 0; i < ListSql?.Count; i++)
                            {
                                // Dapper binds Param within transaction ts; zero affected rows
                                // throws and rolls back every earlier item.
                                if (conn.Execute(ListSql[i].SQlModel, ListSql[i].Param, ts) <= 0)
                                    throw new Exception("执行sql语句失败" + (ListSql[i]?.ToString()) + ",未产生受影响行数！");
                                result++;
                            }
                            ts.Commit();
                        }
                        catch (Exception ex)
                        {
                            ts.Rollback();
                            throw ex;
                        }
                    }
                }

                // Reached only after Commit and after the connection's using block has ended.
                return result;
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
                throw ex;
            }
            finally
            {
                DBConManager.SetDBUnUser(guid, dbType);
            }
        }

        /// <summary>
        /// 事务执行多条带参数的SQL(键为SQL，值为参数)，全部成功提交返回true，出错回滚返回false
        /// </summary>
        public bool ExecuteSqlsTran_ExecBool(Dictionary<string, object> sqls, DbOperate dbType = DbOperate.Ver)
        {
            string guid = Guid.NewGuid().ToString("N");
            try
            {
                int reTryNum = GetReTryNum();
                using (IDbConnection conn = DBConManager.GetConnectionByType(guid, dbType, reTryNum))
                {
                    Wait(dbType);
                    conn.Open();
                    // Opened after Wait, so the whole set runs as one unit once no read holds the
                    // flag.
                    using (var ts = conn.BeginTransaction())
                    {
                        try
                        {
                            // Dictionary keys are unique, so the same SQL text cannot run twice in
                            // one call; statements run in the dictionary's enumeration order. A
                            // null dictionary throws here and ends as false.
                            foreach (var item in sqls)
                            {
                                conn.Execute(item.Key, item.Value, ts);
                            }
                            ts.Commit();
                            return true;
                        }
                        catch (Exception ex)
                        {
                            // Errors inside the transaction are rolled back, logged and reported
                            // as false. Errors raised earlier, while leasing or opening the
                            // connection or beginning the transaction, have no catch and reach the
                            // caller after finally releases the lease.
                            ts.Rollback();
                            Log.WriteLog(GetType(), ex);
                            return false;
                        }
                    }
                }
            }
            finally
            {
                DBConManager.SetDBUnUser(guid, dbType);
            }
        }

        /// <summary>
        /// 新增 修改
        /// </summary>
        /// <param name="ListSql"></param>
        /// <returns></returns>
        public int TransExecuteCount(List<string> ListSql, DbOperate dbType = DbOperate.Ver)
        {
            string guid = Guid.NewGuid().ToString("N");
            int result = 0;
            try
            {
                int reTryNum = GetReTryNum();
                using (IDbConnection conn = DBConManager.GetConnectionByType(guid, dbType, reTryNum))
                {
                    Wait(dbType);
                    conn.Open();
                    //事务处理
                    using (var ts = conn.BeginTransaction())
                    {
                        try
                        {
                            // Same rule as the DapperParam overload: null means no statements, and
                            // any statement changing no rows rolls back the batch.
                            for (int i = 0; i < ListSql?.Count; i++)
                            {
                                if (conn.Execute(ListSql[i], null, ts) <= 0)
                                    throw new Exception("执行sql语句失败" + ListSql[i] + ",未产生受影响行数！");
                                result++;
                            }
                            ts.Commit();
                        }
                        catch (Exception ex)
                        {
                            ts.Rollback();
                            throw ex;
                        }
                    }
                }

                return result;
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
                throw ex;
            }
            finally
            {
                DBConManager.SetDBUnUser(guid, dbType);
            }
        }

        /// <summary>
        /// Returns a single mapped row, or the default of T when there is none.
        /// </summary>
        public T Query<T>(string Sql, DbOperate dbType = DbOperate.Ver)
        {
            try
            {
                int reTryNum = GetReTryNum();
                // Query connections are leased by database alone, with no GUID, and released in
                // finally through SetQueryDBUnUser.
                using (IDbConnection conn = DBConManager.GetQueryConByType(dbType, reTryNum))
                {
                    // Raising the flag makes Wait in every write method on this database block
                    // until finally lowers it.
                    IsQuery(dbType, true, true);

                    // SingleOrDefault gives default(T) for no rows, such as null for a class T or
                    // 0 for int, and throws InvalidOperationException for two or more rows.
                    return conn.Query<T>(Sql).SingleOrDefault();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), "sql语句：" + Sql + " 错误：" + ex);
                throw ex;
            }
            finally
            {
                DBConManager.SetQueryDBUnUser(dbType);
                // Passing isdefault false lowers the flag; this runs even when the query throws.
                IsQuery(dbType, true);
            }
        }

        /// <summary>
        /// An argument typed T selects this overload over the object one, and its properties bind
        /// to the named parameters.
        /// </summary>
        public T Query<T>(string Sql, T model, DbOperate dbType = DbOperate.Ver)
        {
            try
            {
                int reTryNum = GetReTryNum();
                using (IDbConnection conn = DBConManager.GetQueryConByType(dbType, reTryNum))
                {
                    IsQuery(dbType, true, true);

                    return conn.Query<T>(Sql, model).SingleOrDefault();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), "sql语句：" + Sql + " 错误：" + ex);
                throw ex;
            }
            finally
            {
                DBConManager.SetQueryDBUnUser(dbType);
                IsQuery(dbType, true);
            }
        }

        public T Query<T>(string Sql, object obj, DbOperate dbType = DbOperate.Ver)
        {
            try
            {
                int reTryNum = GetReTryNum();
                using (IDbConnection conn = DBConManager.GetQueryConByType(dbType, reTryNum))
                {
                    IsQuery(dbType, true, true);

                    return conn.Query<T>(Sql, obj).SingleOrDefault();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), "sql语句：" + Sql + " 错误：" + ex);
                throw ex;
            }
            finally
            {
                DBConManager.SetQueryDBUnUser(dbType);
                IsQuery(dbType, true);
            }
        }

        /// <summary>
        /// Unlike Query, any number of rows is accepted; no rows give an empty list.
        /// </summary>
        public List<T> QueryList<T>(string Sql, DbOperate dbType = DbOperate.Ver)
        {
            try
            {
                int reTryNum = GetReTryNum();
                using (IDbConnection conn = DBConManager.GetQueryConByType(dbType, reTryNum))
                {
                    IsQuery(dbType, true, true);

                    return conn.Query<T>(Sql)?.ToList();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), "sql语句：" + Sql + " 错误：" + ex);
                throw ex;
            }
            finally
            {
                DBConManager.SetQueryDBUnUser(dbType);
                IsQuery(dbType, true);
            }
        }

        public List<T> QueryList<T>(string Sql, T model, DbOperate dbType = DbOperate.Ver)
        {
            try
            {
                int reTryNum = GetReTryNum();
                using (IDbConnection conn = DBConManager.GetQueryConByType(dbType, reTryNum))
                {
                    IsQuery(dbType, true, true);

                    return conn.Query<T>(Sql, model)?.ToList();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), "sql语句：" + Sql + " 错误：" + ex);
                throw ex;
            }
            finally
            {
                DBConManager.SetQueryDBUnUser(dbType);
                IsQuery(dbType, true);
            }
        }

        public List<T> QueryList<T>(string Sql, object obj, DbOperate dbType = DbOperate.Ver)
        {
            try
            {
                int reTryNum = GetReTryNum();
                using (IDbConnection conn = DBConManager.GetQueryConByType(dbType, reTryNum))
                {
                    IsQuery(dbType, true, true);

                    return conn.Query<T>(Sql, obj)?.ToList();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), "sql语句：" + Sql + " 错误：" + ex);
                throw ex;
            }
            finally
            {
                DBConManager.SetQueryDBUnUser(dbType);
                IsQuery(dbType, true);

            }
        }

        /// <summary>
        /// Maps rows to T through an intermediate conversion instead of Dapper's column-to-property
        /// mapping.
        /// </summary>
        public List<T> QueryObjList<T>(string Sql, T model, DbOperate dbType = DbOperate.Ver)
        {
            try
            {
                List<T> result = new List<T>();
                //进行重试
                int reTryNum = GetReTryNum();
                using (IDbConnection conn = DBConManager.GetQueryConByType(dbType, reTryNum))
                {
                    // Rows are read as object before the flag is raised, so writers are not held
                    // off during the query itself; the flag goes up only when at least one row
                    // came back.
                    var res = conn.Query<object>(Sql, model)?.ToList();
                    if (res?.Count > 0)
                    {
                        IsQuery(dbType, true, true);

                        res.ForEach(t =>
                        {
                            // Each row becomes a T by passing it through JsonHelp.ToString and
                            // then JsonHelp.ToObject<T>.
                            result.Add(MILELOR.Utility.JsonHelp.ToObject<T>(MILELOR.Utility.JsonHelp.ToString(t)));
                        });
                    }
                }
                // No rows give an empty list, never null.
                return result;
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), "sql语句：" + Sql + " 错误：" + ex);
                throw ex;
            }
            finally
            {
                DBConManager.SetQueryDBUnUser(dbType);
                // Lowers the flag even when it was never raised because no rows came back.
                IsQuery(dbType, true);

            }
        }

        /// <summary>
        /// Fills a DataTable through SQLiteDataAdapter on a separately opened connection built from
        /// the leased connection's string.
        /// </summary>
        public DataTable QueryToDataTable_New(string Sql, DbOperate dbType = DbOperate.Ver, params SQLiteParameter[] commandParameters)
        {
            // Created up front, so a query with no rows still returns a table and not null.
            DataTable ds = new DataTable();

            try
            {
                int reTryNum = GetReTryNum();
                using (IDbConnection conn = DBConManager.GetQueryConByType(dbType, reTryNum))
                {
                    using (SQLiteConnection dbConnection = new SQLiteConnection(conn.ConnectionString))
                    {
                        try
                        {
                            IsQuery(dbType, true, true);

                            dbConnection.Open();
                            SQLiteCommand cmd = new SQLiteCommand(Sql, dbConnection);
                            cmd.CommandType = CommandType.Text;
                            if (commandParameters != null) cmd.Parameters.AddRange(commandParameters);

                            SQLiteDataAdapter da = new SQLiteDataAdapter(cmd);
                            da.SelectCommand = cmd;
                            da.Fill(ds);
                        }
                        catch (Exception ex)
                        {
                            Log.WriteLog(GetType(), "sql语句：" + Sql + " 错误：" + ex);
                            throw ex;
                        }
                        finally
                        {
                            dbConnection.Close();
                            // The flag is lowered in the inner finally, before the outer finally
                            // releases the query connection.
                            IsQuery(dbType, true);

                        }
                    }
                    return ds;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), "sql语句：" + Sql + " 错误：" + ex);
                throw ex;
            }
            finally
            {
                DBConManager.SetQueryDBUnUser(dbType);
            }
        }

        /// <summary>
        /// Reads through Dapper's ExecuteReader and hands the reader to DataTableToIDataReader for
        /// conversion.
        /// </summary>
        public DataTable QueryToDataTable(string Sql, object obj, DbOperate dbType = DbOperate.Ver)
        {
            DataTable ds = null;

            try
            {
                int reTryNum = GetReTryNum();
                using (IDbConnection conn = DBConManager.GetQueryConByType(dbType, reTryNum))
                {
                    IsQuery(dbType, true, true);

                    // The reader is consumed inside the using block, while the connection it
                    // depends on is still open.
                    var reader = conn.ExecuteReader(Sql, obj);

                    if (reader != null)
                    {
                        ds = DataTableToIDataReader(reader);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), "sql语句：" + Sql + " 错误：" + ex);
                throw ex;
            }
            finally
            {
                DBConManager.SetQueryDBUnUser(dbType);
                IsQuery(dbType, true);
            }

            // Null only when ExecuteReader returned null; otherwise a table, possibly with no
            // rows.
            return ds;
        }

        /// <summary>
        /// Builds one column per reader field, named and typed from the reader; two result columns
        /// with the same name, such as a.id and b.id both returned as id, make Columns.Add throw
        /// DuplicateNameException. The reader is closed and disposed here, so the caller must not
        /// use it afterwards.
        /// </summary>
        public DataTable DataTableToIDataReader(IDataReader reader)
        {
            DataTable ds = null;
            if (reader == null)
                return ds;

            ds = new DataTable();

            var fieldCount = reader.FieldCount;
            for (int i = 0; i < fieldCount; i++)
            {
                ds.Columns.Add(reader.GetName(i), reader.GetFieldType(i));
            }
            // BeginLoadData suspends notifications, index maintenance and constraints while rows
            // load; EndLoadData restores them once the reader is closed.
            ds.BeginLoadData();

            // One buffer serves every row because LoadDataRow copies the values into the new row,
            // and passing true accepts changes, so loaded rows are Unchanged.
            var values = new object[fieldCount];
            while (reader.Read())
            {
                reader.GetValues(values);
                ds.LoadDataRow(values, true);
            }
            reader.Close();
            reader.Dispose();
            reader = null;
            ds.EndLoadData();

            return ds;
        }

        /// <summary>
        /// 执行聚合查询返回单值
        /// </summary>
        /// <param name="commandText">分页执行 SQL 语句模板:例：Select count(1) From TAB_DIST_STAT Where ReportDate=@ReportDate and SumLevel=1 and LnType=@lntype and StatType=@stattype</param>
        /// <param name="parameters">SQLite 参数数组</param>
        /// <returns>单值</returns>
        public object GetSingle(string commandText, DbOperate dbType = DbOperate.Ver, params SQLiteParameter[] parameters)
        {
            // Replaced by ExecuteScalar, which yields the first column of the first row, null when
            // there are no rows and DBNull.Value when that value is SQL NULL; a count(1) query
            // like the one documented above returns a long.
            object obj = new object();
            try
            {
                int reTryNum = GetReTryNum();
                using (IDbConnection conn = DBConManager.GetQueryConByType(dbType, reTryNum))
                {
                    using (SQLiteConnection dbConnection = new SQLiteConnection(conn.ConnectionString))
                    {
                        try
                        {
                            IsQuery(dbType, true, true);

                            dbConnection.Open();
                            SQLiteCommand cmd = new SQLiteCommand(commandText, dbConnection);
                            cmd.CommandType = CommandType.Text;
                            if (parameters != null) cmd.Parameters.AddRange(parameters);
                            obj = cmd.ExecuteScalar();

                        }
                        catch (Exception ex)
                        {
                            Log.WriteLog(GetType(), "sql语句：" + commandText + " 错误：" + ex);
                            throw ex;
                        }
                        finally
                        {
                            dbConnection.Close();
                            IsQuery(dbType, true);
                        }
                    }
                }
                return obj;
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), "sql语句：" + commandText + " 错误：" + ex);
                throw ex;
            }
            finally
            {
                DBConManager.SetQueryDBUnUser(dbType);
            }
        }

        /// <summary>
        /// Dapper's ExecuteScalar returns the first column of the first row with obj's properties
        /// bound as parameters.
        /// </summary>
        public object QueryToScalar(string Sql, object obj, DbOperate dbType = DbOperate.Ver)
        {
            object result = null;

            try
            {
                int reTryNum = GetReTryNum();
                using (IDbConnection conn = DBConManager.GetQueryConByType(dbType, reTryNum))
                {
                    IsQuery(dbType, true, true);

                    result = conn.ExecuteScalar(Sql, obj);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), "sql语句：" + Sql + " 错误：" + ex);
                throw ex;
            }
            finally
            {
                DBConManager.SetQueryDBUnUser(dbType);
                IsQuery(dbType, true);
            }
            // Stays null when the query throws before assigning, but in that case the catch
            // rethrows, so this line is reached only with the scalar result.
            return result;
        }
    }
}
