/*
 * Wraps MySQL access behind static methods that borrow a connection from ConnectionPool, run one
 * command or a batch, and hand the connection back through closeConnection in a finally block.
 * Single commands go through PrepareCommand, which opens the connection when needed and binds
 * text, type, an optional transaction and parameters. Scalar reads run inside a transaction that
 * is committed right after the read. Batch methods reuse one command object inside one
 * transaction, commit only after every entry has run, and roll back on any exception. The borrowed
 * connection is kept in the thread-static conn field, so each method sets it before use on its own
 * thread.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using MySql.Data.MySqlClient;
using System.Collections.Generic;
namespace MILELOR.DBUtility
{
    public static class PoolDBHelperMySQL
    {
        #region 新增的Command相关函数
        /// <summary>
        /// Returns the affected-row count from cmd.ExecuteNonQuery, with no transaction; a null
        /// commandParameters array is allowed because PrepareCommand skips binding when it is null.
        /// </summary>
        public static int ExecuteNonQuery(CommandType cmdType, string cmdText, params MySqlParameter[] commandParameters)
        {
            int val = 0;
            MySqlCommand cmd = new MySqlCommand();

            try
            {
                // The pooled connection is written to the thread-static conn so the finally block
                // returns the same object; PrepareCommand opens it if it is not already open.
                conn = ConnectionPool.GetPool().getConnection();
                PrepareCommand(cmd, conn, null, cmdType, cmdText, commandParameters);
                val = cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                cmd.Dispose();
                // Clearing the collection detaches the caller's parameter objects from this
                // command after execution.
                cmd.Parameters.Clear();

                // Runs on success and on failure alike, so the connection goes back to the pool
                // even when the statement throws.
                ConnectionPool.GetPool().closeConnection(conn);
            }
            return val;
        }

        /// <summary>
        /// Fills a new DataSet with every result set the command produces, one DataTable per result
        /// set in order; QueryTable and Query are thin wrappers over this.
        /// </summary>
        public static DataSet GetDataSet(CommandType cmdType, string cmdText, params MySqlParameter[] commandParameters)
        {
            MySqlCommand cmd = new MySqlCommand();
            MySqlDataAdapter da = null;

            try
            {
                conn = ConnectionPool.GetPool().getConnection();

                PrepareCommand(cmd, conn, null, cmdType, cmdText, commandParameters);
                da = new MySqlDataAdapter(cmd);
                DataSet ds = new DataSet();
                da.Fill(ds);
                // The DataSet is handed back before finally runs, and disposing the adapter and
                // returning the connection afterwards does not affect the rows already filled into
                // it.
                return ds;
            }
            catch (SqlException e)
            {
                throw e;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                if (da != null)
                {
                    da.Dispose();
                }

                cmd.Dispose();
                cmd.Parameters.Clear();

                ConnectionPool.GetPool().closeConnection(conn);
            }
        }

        /// <param name="cmdText">存储过程名或T-SQL语句</param>
        /// <param name="cmdType">命令类型 Text 或  StoredProcedure</param>
        /// <param name="commandParameters">Parameters to bind to the command</param>
        /// <returns>The first column of the first row in the result set</returns>
        public static object ExecuteScalar(CommandType cmdType, string cmdText, params MySqlParameter[] commandParameters)
        {
            // Reads the first column of the first row inside its own transaction, which is
            // committed right after the read, or rolled back on any exception before rethrowing.
            MySqlCommand cmd = new MySqlCommand();
            conn = ConnectionPool.GetPool().getConnection();
            // BeginTransaction runs before PrepareCommand, so on this path the connection handed
            // out by the pool must already be open; the open step in PrepareCommand comes after
            // this call.
            MySqlTransaction trans = conn.BeginTransaction();

            try
            {
                PrepareCommand(cmd, conn, trans, cmdType, cmdText, commandParameters);
                object val = cmd.ExecuteScalar();
                trans.Commit();
                return val;
            }
            catch (Exception e)
            {
                trans.Rollback();

                throw e;
            }
            finally
            {
                cmd.Dispose();
                trans.Dispose();
                cmd.Parameters.Clear();

                ConnectionPool.GetPool().closeConnection(conn);
            }
        }

        /// <summary>
        /// Follows the same steps as ExecuteScalar: borrow a connection, begin a transaction, read
        /// one value, commit, and roll back and rethrow on failure.
        /// </summary>
        public static object ExecuteScalarTranCommit(CommandType cmdType, string cmdText, params MySqlParameter[] commandParameters)
        {
            MySqlCommand cmd = new MySqlCommand();
            conn = ConnectionPool.GetPool().getConnection();
            MySqlTransaction trans = conn.BeginTransaction();

            try
            {
                PrepareCommand(cmd, conn, trans, cmdType, cmdText, commandParameters);
                object val = cmd.ExecuteScalar();
                trans.Commit();
                return val;
            }
            catch (Exception e)
            {
                trans.Rollback();

                throw e;
            }
            finally
            {
                cmd.Dispose();
                trans.Dispose();
                cmd.Parameters.Clear();

                ConnectionPool.GetPool().closeConnection(conn);
            }
        }

        /// <summary>
        /// 准备用来执行一个命令的参数
        /// </summary>
        /// <param name="cmd">SqlCommand 对象</param>
        /// <param name="conn">SqlConn 对象</param>
        /// <param name="trans">SqlTransaction 对象</param>
        /// <param name="cmdType">执行命令的类型 (存储过程, T-SQL, 等等)</param>
        /// <param name="cmdText">存储过程名称或者T-SQL 命令行, e.g. Select * from Products</param>
        /// <param name="cmdParms">执行命令所需的sql语句对应参数</param>
        private static void PrepareCommand(MySqlCommand cmd, MySqlConnection conn, MySqlTransaction trans, CommandType cmdType, string cmdText, MySqlParameter[] cmdParms)
        {
            // Opens the connection only when its state is not Open, so a connection the pool
            // already opened is reused as is; an exception from Open propagates to the caller's
            // catch and finally blocks.
            if (conn.State != ConnectionState.Open)
            {
                System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();
                sw.Reset();
                sw.Start();
                try
                {
                    conn.Open();
                }
                catch (Exception e)
                {
                    sw.Stop();

                    throw e;
                }
                sw.Stop();
            }

            cmd.Connection = conn;
            cmd.CommandText = cmdText;
            // Transaction is assigned only when one is passed, so ExecuteNonQuery and GetDataSet
            // run without one.
            if (trans != null)
                cmd.Transaction = trans;
            cmd.CommandType = cmdType;

            // Parameters are appended, not replaced, so the command must start with an empty
            // collection; every caller creates a fresh MySqlCommand.
            if (cmdParms != null)
            {
                foreach (MySqlParameter parameter in cmdParms)
                {
                    cmd.Parameters.Add(parameter);
                }
            }
        }
        #endregion

        #region 执行简单SQL语句
        /// <summary>
        /// 执行SQL语句，返回查询结果的第一行第一列
        /// </summary>
        /// <param name="sql">SQL语句</param>
        /// <returns>查询结果</returns>
        public static object GetSingle(string sql)
        {
            // Passing null as the params array gives PrepareCommand a null cmdParms, which it
            // skips; the read still runs in a committed transaction via ExecuteScalar.
            object returnObj = ExecuteScalar(CommandType.Text, sql, null);

            return returnObj;
        }
        /// <summary>
        /// 执行SQL语句，返回查询结果的第一行第一列
        /// </summary>
        /// <param name="sql">SQL语句</param>
        /// <returns>查询结果</returns>
        public static object GetSingleObjTranCommit(string sql)
        {
            // Delegates to ExecuteScalarTranCommit, which takes the same steps as ExecuteScalar.
            object returnObj = ExecuteScalarTranCommit(CommandType.Text, sql, null);

            return returnObj;
        }
        /// <summary>
        /// 执行SQL语句，返回查询结果的第一行第一列
        /// </summary>
        /// <param name="sql">SQL语句</param>
        /// <returns>查询结果</returns>
        public static object GetSingle(string sql, MySqlParameter[] param)
        {
            // param may be null; each parameter is bound to the command and detached again in
            // ExecuteScalar's finally block.
            object returnObj = ExecuteScalar(CommandType.Text, sql, param);

            return returnObj;
        }

        /// <summary>
        /// Builds the count query by concatenation: From="orders", Where="status=1" gives "select
        /// count(1) from orders where status=1"; a null or empty Where drops the clause and counts
        /// every row.
        /// </summary>
        public static int GetCount(string From, string Where)
        {
            int v_ret = 0;
            string strsql = string.Format("select count(1) from {0}", From);
            if (!string.IsNullOrEmpty(Where))
            {
                strsql += " where " + Where;
            }

            // Convert.ToInt32 narrows the returned count to int; a count above int.MaxValue throws
            // OverflowException.
            v_ret = Convert.ToInt32(GetSingle(strsql));

            return v_ret;
        }

        /// <summary>
        /// Same query shape as GetCount(From, Where), but the Where text may hold placeholders that
        /// are filled from param.
        /// </summary>
        public static int GetCount(string From, string Where, MySqlParameter[] param)
        {
            int v_ret = 0;
            string strsql = string.Format("select count(1) from {0}", From);
            if (!string.IsNullOrEmpty(Where))
            {
                strsql += " where " + Where;
            }

            v_ret = Convert.ToInt32(GetSingle(strsql, param));

            return v_ret;
        }

        /// <summary>
        /// 执行sql语句，实现数据库事务。
        /// </summary>
        /// <param name="listcmd">多条SQL语句</param>
        /// <returns></returns>
        public static int ExeSqlTran(List<CommandInfo> listcmd)
        {
            // A null or empty list returns 0 without borrowing a connection; otherwise all entries
            // run on one command inside one transaction and the result is the sum of their
            // affected rows.
            int result = 0;
            if (listcmd != null)
            {
                if (listcmd.Count > 0)
                {
                    // One command object is reused for every entry, so its parameters are cleared
                    // after each run; CommandType is never set here and stays at its default,
                    // Text.
                    MySqlCommand cmd = new MySqlCommand();
                    conn = ConnectionPool.GetPool().getConnection();
                    cmd.Connection = conn;
                    MySqlTransaction tx = conn.BeginTransaction();
                    cmd.Transaction = tx;

                    try
                    {
                        foreach (CommandInfo mysqlcmdinfo in listcmd)
                        {
                            // Entries with a null or empty CommandText are skipped and add nothing
                            // to the total.
                            if (string.IsNullOrEmpty(mysqlcmdinfo.CommandText))
                            {
                                continue;
                            }
                            cmd.CommandText = mysqlcmdinfo.CommandText;
                            if (mysqlcmdinfo.MyParameters != null)
                            {
                                foreach (MySqlParameter para in mysqlcmdinfo.MyParameters)
                                {
                                    cmd.Parameters.Add(para);
                                }
                            }
                            result += cmd.ExecuteNonQuery();

                            // Clearing only when parameters were added still leaves the collection
                            // empty for the next entry, since nothing was added otherwise.
                            if (mysqlcmdinfo.MyParameters != null)
                                cmd.Parameters.Clear();

                        }
                        // Commit happens only after every entry has run; example: entries
                        // affecting 2, 0 and 3 rows commit and return 5.
                        tx.Commit();
                    }
                    catch (SqlException ex)
                    {
                        // Any failure rolls back every entry already run in this batch and
                        // rethrows, so the caller never receives a partial count.
                        tx.Rollback();
                        result = 0;
                        throw ex;
                    }
                    catch (Exception ex)
                    {
                        tx.Rollback();
                        result = 0;
                        throw ex;
                    }
                    finally
                    {
                        cmd.Dispose();
                        tx.Dispose();

                        cmd.Parameters.Clear();

                        ConnectionPool.GetPool().closeConnection(conn);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// 执行sql语句，实现数据库事务。
        /// </summary>
        /// <param name="cmdinfo">SQL语句</param>
        /// <returns></returns>
        public static int ExecuteSqlTran(CommandInfo cmdinfo)
        {
            // Runs a single CommandInfo inside its own transaction and returns its affected-row
            // count; a null cmdinfo throws inside the try and is rolled back and rethrown.
            int result = 0;

            conn = ConnectionPool.GetPool().getConnection();
            MySqlCommand cmd = new MySqlCommand();
            cmd.Connection = conn;
            MySqlTransaction tx = conn.BeginTransaction();
            cmd.Transaction = tx;

            try
            {
                // An empty CommandText returns -1 without executing anything or committing; the
                // finally block still disposes the transaction and returns the connection.
                if (string.IsNullOrEmpty(cmdinfo.CommandText))
                {
                    result = -1;
                    return result;
                }

                cmd.CommandText = cmdinfo.CommandText;

                if (cmdinfo.MyParameters != null)
                {
                    foreach (MySqlParameter para in cmdinfo.MyParameters)
                    {
                        cmd.Parameters.Add(para);
                    }
                }
                result += cmd.ExecuteNonQuery();
                if (cmdinfo.MyParameters != null)
                    cmd.Parameters.Clear();

                tx.Commit();
            }
            catch (SqlException ex)
            {
                tx.Rollback();
                result = 0;
                throw ex;
            }
            catch (Exception ex)
            {
                tx.Rollback();
                result = 0;
                throw ex;
            }
            finally
            {
                cmd.Dispose();
                tx.Dispose();


                cmd.Parameters.Clear();

                ConnectionPool.GetPool().closeConnection(conn);
            }
            return result;
        }
        public static int ExecuteSqlTran(List<CommandInfo> listcmd)
        {
            // Works like ExeSqlTran but also sets each entry's CommandType, so stored procedures
            // and plain SQL can be mixed in one transaction.
            int result = 0;
            if (listcmd != null)
            {
                if (listcmd.Count > 0)
                {
                    MySqlCommand cmd = new MySqlCommand();
                    conn = ConnectionPool.GetPool().getConnection();
                    cmd.Connection = conn;
                    MySqlTransaction tx = conn.BeginTransaction();
                    cmd.Transaction = tx;

                    try
                    {
                        foreach (CommandInfo mysqlcmdinfo in listcmd)
                        {
                            if (string.IsNullOrEmpty(mysqlcmdinfo.CommandText))
                            {
                                continue;
                            }
                            cmd.CommandText = mysqlcmdinfo.CommandText;
                            // The type must be set on every pass because the command is shared;
                            // StoredProcedure is kept and any other cmdType value falls back to
                            // Text.
                            if (mysqlcmdinfo.cmdType == CommandType.StoredProcedure)
                                cmd.CommandType = CommandType.StoredProcedure;
                            else
                                cmd.CommandType = CommandType.Text;
                            if (mysqlcmdinfo.MyParameters != null)
                            {
                                foreach (MySqlParameter para in mysqlcmdinfo.MyParameters)
                                {
                                    cmd.Parameters.Add(para);
                                }
                            }
                            result += cmd.ExecuteNonQuery();

                            if (mysqlcmdinfo.MyParameters != null)
                                cmd.Parameters.Clear();
                        }
                        tx.Commit();
                    }
                    catch (SqlException ex)
                    {
                        tx.Rollback();
                        result = 0;
                        throw ex;
                    }
                    catch (Exception ex)
                    {
                        tx.Rollback();
                        result = 0;
                        throw ex;
                    }
                    finally
                    {
                        cmd.Dispose();
                        tx.Dispose();


                        cmd.Parameters.Clear();
                        ConnectionPool.GetPool().closeConnection(conn);
                    }
                }
            }
            return result;
        }
        public static bool NewExecuteSqlTran(List<CommandInfo> listcmd)
        {
            // Returns true only when at least one entry ran and every entry that ran affected one
            // or more rows; a null or empty list, or a list holding only empty texts, returns
            // false.
            int result = 0;
            if (listcmd != null)
            {
                if (listcmd.Count > 0)
                {
                    MySqlCommand cmd = new MySqlCommand();
                    conn = ConnectionPool.GetPool().getConnection();
                    cmd.Connection = conn;
                    MySqlTransaction tx = conn.BeginTransaction();
                    cmd.Transaction = tx;

                    try
                    {
                        foreach (CommandInfo mysqlcmdinfo in listcmd)
                        {
                            if (string.IsNullOrEmpty(mysqlcmdinfo.CommandText))
                            {
                                continue;
                            }

                            cmd.CommandText = mysqlcmdinfo.CommandText;


                            if (mysqlcmdinfo.MyParameters != null)
                            {
                                foreach (MySqlParameter para in mysqlcmdinfo.MyParameters)
                                {
                                    cmd.Parameters.Add(para);
                                }
                            }
                            // An entry affecting zero rows counts as failure: example, entries
                            // affecting 2, 1 and 0 rows roll back all three and return false.
                            int val = cmd.ExecuteNonQuery();
                            if (val > 0)
                            {
                                result = result + val;
                            }
                            else
                            {
                                // The rollback happens here inside the try, and the early return
                                // still passes through finally, which clears parameters and
                                // returns the connection.
                                tx.Rollback();
                                result = 0;
                                return result > 0;//不影响行数就是执行失败，需要回滚
                            }
                            if (mysqlcmdinfo.MyParameters != null)
                                cmd.Parameters.Clear();
                        }
                        tx.Commit();
                    }
                    catch (SqlException ex)
                    {
                        tx.Rollback();
                        result = 0;
                        throw ex;
                    }
                    catch (Exception ex)
                    {
                        tx.Rollback();
                        result = 0;
                        throw ex;
                    }
                    finally
                    {
                        cmd.Dispose();
                        tx.Dispose();

                        cmd.Parameters.Clear();
                        ConnectionPool.GetPool().closeConnection(conn);
                    }
                }
            }
            return result > 0;
        }

        /// <summary>
        /// 执行sql语句，实现数据库事务。
        /// </summary>
        /// <param name="listSql">多条SQL语句</param>
        /// <returns></returns>
        public static int ExecuteSqlTran(List<string> listSql)
        {
            // Runs raw SQL strings, with no parameters, in one transaction on one command and
            // returns the summed affected rows; a null or empty list returns 0 without borrowing a
            // connection.
            int result = 0;
            if (listSql != null)
            {
                if (listSql.Count > 0)
                {
                    MySqlCommand cmd = new MySqlCommand();
                    conn = ConnectionPool.GetPool().getConnection();
                    cmd.Connection = conn;
                    MySqlTransaction tx = conn.BeginTransaction();
                    cmd.Transaction = tx;

                    try
                    {
                        foreach (string sqlstr in listSql)
                        {
                            if (string.IsNullOrEmpty(sqlstr))
                            {
                                continue;
                            }
                            cmd.CommandText = sqlstr;
                            result += cmd.ExecuteNonQuery();
                        }
                        tx.Commit();
                    }
                    catch (SqlException ex)
                    {
                        tx.Rollback();
                        result = 0;
                        throw ex;
                    }
                    catch (Exception ex)
                    {
                        tx.Rollback();
                        result = 0;
                        throw ex;
                    }
                    finally
                    {
                        cmd.Dispose();
                        tx.Dispose();

                        cmd.Parameters.Clear();
                        ConnectionPool.GetPool().closeConnection(conn);
                    }
                }
            }
            return result;
        }
        public static int New_ExecuteSqlTran(List<string> listSql)
        {
            // Same as ExecuteSqlTran(List<string>), but the first statement that affects no rows
            // rolls back the whole batch and returns 0, the same value returned for a null or
            // empty list.
            int result = 0;
            if (listSql != null)
            {
                if (listSql.Count > 0)
                {
                    MySqlCommand cmd = new MySqlCommand();
                    conn = ConnectionPool.GetPool().getConnection();
                    cmd.Connection = conn;
                    MySqlTransaction tx = conn.BeginTransaction();
                    cmd.Transaction = tx;

                    try
                    {
                        foreach (string sqlstr in listSql)
                        {
                            if (string.IsNullOrEmpty(sqlstr))
                            {
                                continue;
                            }
                            cmd.CommandText = sqlstr;
                            int val = cmd.ExecuteNonQuery();
                            if (val > 0)
                            {
                                result = result + val;
                            }
                            else
                            {
                                tx.Rollback();
                                result = 0;
                                return result;//不影响行数就是执行失败，需要回滚
                            }
                        }
                        tx.Commit();
                    }
                    catch (SqlException ex)
                    {
                        tx.Rollback();
                        result = 0;
                        throw ex;
                    }
                    catch (Exception ex)
                    {
                        tx.Rollback();
                        result = 0;
                        throw ex;
                    }
                    finally
                    {
                        cmd.Dispose();
                        tx.Dispose();

                        cmd.Parameters.Clear();
                        ConnectionPool.GetPool().closeConnection(conn);
                    }
                }
            }
            return result;
        }

        #endregion

        #region 执行带参数的SQL语句

        /// <summary>
        /// 执行SQL语句，返回影响的记录数
        /// </summary>
        /// <param name="sql">SQL语句</param>
        /// <returns>影响的记录数</returns>
        public static int ExecuteSql(string sql, MySqlParameter[] parameters)
        {
            // Runs without a transaction through ExecuteNonQuery and returns the affected-row
            // count; parameters may be null.
            int val = ExecuteNonQuery(CommandType.Text, sql, parameters);
            return val;
        }


        /// <summary>
        /// 执行SQL语句，返回影响的记录数
        /// </summary>
        /// <param name="connectionString">数据库连接字符串</param>
        /// <param name="sql">SQL语句</param>
        /// <returns>影响的记录数</returns>
        public static int ExecuteSql(string connectionString, string sql, MySqlParameter[] parameters)
        {

            // Forwards sql and parameters to ExecuteNonQuery as a Text command.
            return ExecuteNonQuery(CommandType.Text, sql, parameters);

        }


        /// <summary>
        /// 执行SQL语句，返回影响的记录数
        /// </summary>
        /// <param name="sql">SQL语句</param>
        /// <returns>影响的记录数</returns>
        public static int ExecuteSql(string sql)
        {
            // Forwards to ExecuteNonQuery with a null parameter array, so no binding takes place.
            return ExecuteNonQuery(CommandType.Text, sql, null);
        }

        #endregion

        #region 获取DataTable


        public static DataTable QueryTable(string safeSql)
        {
            // Returns a DataTable in both cases: the first result set when there is one, otherwise
            // a new empty table, as for a statement that produces no result set.
            DataTable table = new DataTable();
            DataSet ds = PoolDBHelperMySQL.GetDataSet(CommandType.Text, safeSql, null);
            if (ds == null || ds.Tables == null)
            {
                return table;
            }
            if (ds.Tables.Count <= 0)
            {
                return table;
            }
            // Result sets after the first are dropped; Query returns all of them.
            table = ds.Tables[0];

            return table;
        }

        public static DataTable QueryTable(string safeSql, MySqlParameter[] param)
        {
            // Same as QueryTable(string), with parameters bound from param, which may be null.
            DataTable table = new DataTable();
            DataSet ds = PoolDBHelperMySQL.GetDataSet(CommandType.Text, safeSql, param);
            if (ds == null || ds.Tables == null)
            {
                return table;
            }
            if (ds.Tables.Count <= 0)
            {
                return table;
            }
            table = ds.Tables[0];

            return table;
        }


        /// <summary>
        /// query方法将直接调用GetDataSet。不用改动之前所有代码
        /// </summary>
        /// <param name="safeSql"></param>
        /// <returns></returns>
        public static DataSet Query(string safeSql)
        {
            // Returns the whole DataSet from GetDataSet, so multi-statement text yields one table
            // per result set.
            DataSet ds = PoolDBHelperMySQL.GetDataSet(CommandType.Text, safeSql, null);
            return ds;

        }

        /// <summary>
        /// query方法将直接调用GetDataSet。不用改动之前所有代码
        /// </summary>
        /// <param name="safeSql"></param>
        /// <returns></returns>
        public static DataSet Query(string safeSql, MySqlParameter[] param)
        {
            DataSet ds = PoolDBHelperMySQL.GetDataSet(CommandType.Text, safeSql, param);
            return ds;

        }
        #endregion

        #region 判断记录是否存在
        /// <summary>
        /// 判断记录是否存在 单个条件
        /// </summary>
        /// <param name="strSql"></param>
        /// <returns>存在返回true，不存在返回false</returns>
        public static bool Exists(string strSql)
        {
            // Treats the first column of the first row as a count: null (no rows) or DBNull gives
            // false, 0 gives false, and any other integer, negative included, gives true.
            object obj = PoolDBHelperMySQL.GetSingle(strSql);
            int cmdresult;
            if ((Object.Equals(obj, null)) || (Object.Equals(obj, System.DBNull.Value)))
            {
                cmdresult = 0;
            }
            else
            {
                // int.Parse on the value's text throws FormatException for a non-numeric first
                // column, such as a name, and OverflowException beyond the int range.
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
        /// 判断记录是否存在 含参数
        /// </summary>
        /// <param name="strSql"></param>
        /// <returns>存在返回true，不存在返回false</returns>
        public static bool Exists(string strSql, params MySqlParameter[] cmdParms)
        {
            // Same rules as Exists(string), with cmdParms bound to the query.
            object obj = PoolDBHelperMySQL.GetSingle(strSql, cmdParms);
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
        #endregion


        #region 获取最大ID
        /// <summary>
        /// 获得后ID
        /// </summary>
        /// <param name="FieldName">字段名称</param>
        /// <param name="TableName">表名称</param>
        /// <returns>返回最大ID值</returns>
        public static int GetMaxID(int softid, string FieldName, string TableName)
        {
            // Example: field values 3 and 7 make the query return 8; rows where the field is NULL
            // count as 0 through ifnull.
            string strsql = "select max( ifnull(" + FieldName + ",0))+1 from " + TableName;

            object obj = PoolDBHelperMySQL.GetSingle(strsql);
            // On an empty table MAX yields NULL and NULL+1 stays NULL, which arrives as DBNull, so
            // the first ID returned is 1.
            if (obj == null || obj == DBNull.Value)
            {
                return 1;
            }
            else
            {
                return int.Parse(obj.ToString());
            }
        }

        #endregion

        #region 获取记录总数
        /// <summary>
        /// 获得数据表的行数
        /// </summary>
        /// <param name="From">数据表名称</param>
        /// <returns>数据库中该表的总行数</returns> 
        public static int GetCount(int? softid, string From, string Where)
        {
            // Builds and runs the same query as GetCount(From, Where).
            int v_ret = 0;
            string strsql = string.Format("select count(1) from {0}", From);
            if (!string.IsNullOrEmpty(Where))
            {
                strsql += " where " + Where;
            }

            v_ret = Convert.ToInt32(GetSingle(strsql));

            return v_ret;
        }
        #endregion

        #region 检查连接字符串
        /// <summary>
        /// 检查连接串是否为空
        /// </summary>
        /// <param name="connectionString">连接串</param>
        /// <returns></returns>
        public static bool CheckConnectionString(string connectionString)
        {
            // Throws for a null or empty string; a whitespace-only string passes, and the method
            // never returns false.
            bool iscan = false;
            if (string.IsNullOrEmpty(connectionString))
            {
                throw new Exception("数据库连接串不能为空!");
            }
            iscan = true;
            return iscan;
        }
        #endregion

        /// <summary>
        /// Thread-static: each thread has its own slot, so calls on different threads do not
        /// overwrite each other's borrowed connection; every method assigns it before use.
        /// </summary>
        [ThreadStatic]
        private static MySqlConnection conn = null;

        /// <summary>
        /// Read once when the class is first initialized, so a later PubConstant.ClearString does
        /// not change this copy.
        /// </summary>
        public static string connectionString = PubConstant.ConnectionString;
    }
}
