/*
 * Wraps SqlClient calls against SQL Server in static helpers. Each helper resolves a connection
 * string from a subsystem id through MySqlDBConfig.GetConnectionString, runs a text command, a
 * stored procedure or a transactional batch, and returns a scalar, a DataTable or paging metadata.
 * Every public method either creates its own SqlConnection in a using block or delegates to one
 * that does. Work is timed with a Stopwatch whose milliseconds go to SqlLog.SqlLogWrite, and every
 * catch block logs with an extra "99" argument and rethrows. The PrepareCommand overloads bind
 * connection, text, transaction and parameters to a command, and HidePassword strips the password
 * from connection strings before they reach a log line.
 */
using MILELOR.Utility;
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient; //这里是 sqlserver相关

namespace MILELOR.DBUtility
{
    /// <summary>
    /// Has only static members and no fields, so calls share no state of their own; each public
    /// call works on the connection it opens.
    /// </summary>
    public class DBHelperMSSQL
    {
        #region 其他

        #region PrepareCommand
        /// <summary>
        /// Readies cmd for a text command. It opens connection unless its State is already Open,
        /// attaches it, cmdText and the optional trans, forces CommandType.Text, and appends every
        /// element of cmdParms. A null Value on an Input or InputOutput parameter becomes
        /// DBNull.Value before the parameter is added. The caller's SqlParameter objects themselves
        /// are added, so callers clear cmd.Parameters after a successful run. A null cmdParms adds
        /// nothing.
        /// </summary>
        private static void PrepareCommand(SqlCommand cmd, SqlConnection connection, SqlTransaction trans, string cmdText, SqlParameter[] cmdParms)
        {
            // The stopwatch only feeds the elapsed time of a failed open or setup into the error
            // log line; a successful run logs nothing here.
            System.Diagnostics.Stopwatch stopw = new System.Diagnostics.Stopwatch();
            stopw.Reset();
            stopw.Start();
            try
            {
                // Checking State lets a caller pass a connection it already opened. A closed
                // connection is opened here and stays open after return, so closing it is left to
                // the caller's using block or finally.
                if (connection.State != ConnectionState.Open)
                {
                    connection.Open();
                }

                cmd.Connection = connection;
                cmd.CommandText = cmdText;

                if (trans != null)
                {
                    cmd.Transaction = trans;
                }

                // CommandType is always Text in this overload; stored procedures go through the
                // overload that takes a CommandType.
                cmd.CommandType = CommandType.Text;

                if (cmdParms != null)
                {
                    foreach (SqlParameter parameter in cmdParms)
                    {
                        // Only Input or InputOutput parameters with a C# null Value are rewritten.
                        // Output and ReturnValue parameters pass as given, and a Value already set
                        // to DBNull.Value is not null and stays as is. A null element of cmdParms
                        // throws NullReferenceException at the Direction check, which this catch
                        // does not handle.
                        if ((parameter.Direction == ParameterDirection.InputOutput || parameter.Direction == ParameterDirection.Input) && parameter.Value == null)
                        {
                            parameter.Value = DBNull.Value;
                        }
                        cmd.Parameters.Add(parameter);
                    }
                }
            }
            catch (SqlException ex)
            {
                stopw.Stop();

                // Only SqlException is caught and logged here; other exception types leave the
                // method without this log line. The connection string in the line passes through
                // HidePassword first.
                SqlLog.SqlLogWrite("在执行方法PrepareCommand(SqlCommand cmd, SqlConnection connection, SqlTransaction trans, string cmdText, SqlParameter[] cmdParms)中connection.Open()异常：" + "[连接串为]" + (connection == null ? "" : HidePassword(connection.ConnectionString)) + "[执行SQL为]" + cmdText + "[具体异常]" + ex.ToString(), stopw.Elapsed.TotalMilliseconds, "99");
                throw ex;
            }
            finally
            {
                stopw.Stop();
            }
        }

        /// <summary>
        /// 依据参数，对SqlCommand的相关属性赋值
        /// </summary>
        private static void PrepareCommand(SqlCommand cmd, SqlConnection conn, SqlTransaction trans, CommandType cmdType, string cmdText, SqlParameter[] cmdParms)
        {
            // Overload with an explicit CommandType, used by ExecuteScalarTranCommit. Unlike the
            // text overload, it leaves null parameter values untouched, catches every exception
            // type but only around Open, and times nothing except the open. A caller that already
            // opened conn skips the open and the stopwatch entirely.
            if (conn.State != ConnectionState.Open)
            {
                System.Diagnostics.Stopwatch stopw = new System.Diagnostics.Stopwatch();
                stopw.Reset();
                stopw.Start();
                try
                {
                    conn.Open();
                }
                catch (Exception ex)
                {
                    stopw.Stop();
                    SqlLog.SqlLogWrite("在执行方法PrepareCommand(SqlCommand cmd, SqlConnection conn, SqlTransaction trans, CommandType cmdType, string cmdText, SqlParameter[] cmdParms)中connection.Open()异常：" + "[连接串为]" + (conn == null ? "" : HidePassword(conn.ConnectionString)) + "[执行SQL为]" + cmdText + "[具体异常]" + ex.ToString(), stopw.Elapsed.TotalMilliseconds, "99");
                    throw ex;
                }
                finally
                {
                    stopw.Stop();
                }
                stopw.Stop();
            }
            // cmd.CommandTimeout is not touched, so it keeps whatever the caller set or the
            // SqlCommand default.
            cmd.Connection = conn;
            cmd.CommandText = cmdText;
            if (trans != null)
            {
                cmd.Transaction = trans;
            }
            cmd.CommandType = cmdType;


            if (cmdParms != null)
            {
                foreach (SqlParameter parameter in cmdParms)
                {
                    // Parameters are added exactly as given, with no DBNull.Value conversion of
                    // null values.
                    cmd.Parameters.Add(parameter);
                }
            }
        }
        #endregion PrepareCommand

        /// <summary>
        /// 去掉连接串中的密码，用于写日志
        /// </summary>
        private static string HidePassword(string connectionString)
        {
            // Null or empty input comes back unchanged without being parsed.
            if (string.IsNullOrEmpty(connectionString))
            {
                return connectionString;
            }
            try
            {
                // SqlConnectionStringBuilder parses the string and rebuilds it without the
                // Password key, keeping the other keywords for the log. If the string cannot be
                // parsed, the catch returns an empty string rather than the raw text, so the log
                // line is still written.
                SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(connectionString);
                builder.Remove("Password");
                return builder.ConnectionString;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        #endregion 其他

        #region <<ExecuteScalar>>

        /// <summary>
        /// //执行命令，返回单个值
        /// </summary>
        /// <param name="connectionString">连接字符串</param>
        /// <param name="safeSql">SqlCommand命令,使用前面加@标示参数</param>
        /// <param name="sps">一个有效的参数数组</param>
        /// <returns>单个值</returns>
        public static object ExecuteScalar(System.String connectionString, string safeSql, params SqlParameter[] sps)
        {
            // Runs safeSql as a text command on a new connection with no transaction and returns
            // the first column of the first row. Both a missing row (null) and a SQL NULL
            // (DBNull.Value) come back as C# null, so callers cannot tell them apart. A successful
            // run writes no log line. Only a failure is logged, with the time since the stopwatch
            // started, and then rethrown.
            object result = null;

            // Connection and command are both scoped to this call, so the connection closes even
            // when an exception is rethrown.
            using (SqlConnection cn = new SqlConnection(connectionString))
            {
                using (SqlCommand cmd = new SqlCommand())
                {
                    System.Diagnostics.Stopwatch stopw = new System.Diagnostics.Stopwatch();
                    stopw.Reset();
                    stopw.Start();
                    try
                    {
                        // The timeout is set before PrepareCommand because that method never
                        // changes CommandTimeout.
                        cmd.CommandTimeout = MySqlDBConfig.GetCommandTimeout();

                        PrepareCommand(cmd, cn, null, safeSql, sps);
                        result = cmd.ExecuteScalar();
                        // A SqlParameter can sit in only one command's collection at a time.
                        // Clearing detaches the caller's sps so they can be passed to another
                        // command; otherwise adding them there throws.
                        cmd.Parameters.Clear();

                        // Example: select max(Id) on an empty table yields DBNull.Value, which
                        // becomes null here. A query that returns no rows yields null directly.
                        if (object.Equals(result, null) || object.Equals(result, DBNull.Value))
                        {
                            result = null;
                        }
                    }
                    catch (Exception ex)
                    {
                        stopw.Stop();

                        SqlLog.SqlLogWrite(SqlLog.GetSqlLogWriteSqlException(safeSql, ex, ex.Message), stopw.Elapsed.TotalMilliseconds, "99");

                        throw ex;
                    }

                }
            }

            return result;
        }

        /// <summary>
        /// 执行一条计算查询结果语句，返回查询结果（object）。
        /// </summary>
        /// <param name="connectionString">数据库连接字符串</param>
        /// <param name="cmdType">命令类型(存储过程, 文本, 等等)</param>
        /// <param name="cmdText">存储过程名称或者sql命令语句</param>
        /// <param name="commandParameters">执行命令所用参数的集合</param>
        /// <returns>查询结果（object）</returns>
        public static object ExecuteScalarTranCommit(string connectionString, CommandType cmdType, string cmdText, params SqlParameter[] commandParameters)
        {
            // Runs one command inside its own transaction and commits after ExecuteScalar returns,
            // so the command's changes are kept only when execution succeeds. Unlike
            // ExecuteScalar, the result is returned raw, so a SQL NULL arrives as DBNull.Value.
            // CommandTimeout is never set, so the SqlCommand default applies. cmd is created
            // outside the using block and disposed in the finally.
            SqlCommand cmd = new SqlCommand();
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                System.Diagnostics.Stopwatch stopw = new System.Diagnostics.Stopwatch();
                stopw.Reset();
                stopw.Start();
                try
                {
                    // Opened explicitly because BeginTransaction needs an open connection.
                    // PrepareCommand then finds it open and skips its own open.
                    conn.Open();
                }
                catch (Exception ex)
                {
                    stopw.Stop();
                    SqlLog.SqlLogWrite(SqlLog.GetSqlLogWriteSqlException(cmdText, ex, ex.Message), stopw.Elapsed.TotalMilliseconds, "99");
                    throw ex;
                }
                finally
                {
                    stopw.Stop();
                }
                // A new stopwatch is started, so the success log measures transaction start,
                // execution and commit but not the open.
                stopw = new System.Diagnostics.Stopwatch();
                stopw.Reset();
                stopw.Start();
                // BeginTransaction sits outside the try, so if starting the transaction fails, the
                // rollback and log of the catch below are skipped and the using block disposes the
                // connection.
                SqlTransaction tran = conn.BeginTransaction();

                try
                {
                    PrepareCommand(cmd, conn, tran, cmdType, cmdText, commandParameters);

                    object val = cmd.ExecuteScalar();
                    tran.Commit();

                    cmd.Parameters.Clear();

                    stopw.Stop();

                    // The success line logs cmdText only, without parameter values.
                    SqlLog.SqlLogWrite(cmdText, stopw.Elapsed.TotalMilliseconds);

                    return val;
                }
                catch (Exception ex)
                {
                    // Rolls back whatever the command did before the exception, then logs and
                    // rethrows.
                    tran.Rollback();
                    stopw.Stop();

                    SqlLog.SqlLogWrite(SqlLog.GetSqlLogWriteSqlException(cmdText, ex, ex.Message), stopw.Elapsed.TotalMilliseconds, "99");

                    throw ex;
                }
                finally
                {
                    // The finally runs after both return and throw and releases command,
                    // transaction and connection; the using block disposes the connection again.
                    stopw.Stop();
                    cmd.Dispose();
                    tran.Dispose();
                    conn.Close();
                }
            }
        }


        /// <summary>
        /// //执行命令，返回单个值
        /// </summary>
        /// <param name="softid">子系统ID，如果使用连接串则传null值</param>
        /// <param name="sql">SqlCommand命令, 使用前面加@标示参数</param>
        /// <returns>单个值</returns>
        public static object GetSingleObj(int? softid, string sql)
        {
            // Resolves the connection string for softid, always passing null as the second
            // argument, and runs sql through ExecuteScalar with an empty parameter array. Null and
            // DBNull results both come back as null.
            string connectionString = MySqlDBConfig.GetConnectionString(softid, null);

            return ExecuteScalar(connectionString, sql);
        }

        /// <summary>
        /// 执行一条计算查询结果语句，返回查询结果（object）
        /// </summary>
        /// <param name="softid">子系统ID，如果使用连接串则传null值</param>
        /// <param name="sql">质询字符</param>
        /// <returns>object</returns>
        public static object GetSingleObjTranCommit(int? softid, string sql)
        {
            // Same lookup as GetSingleObj, but sql runs through ExecuteScalarTranCommit inside a
            // committed transaction. The trailing null reaches PrepareCommand as a null parameter
            // array, so no parameters are added. A SQL NULL result comes back as DBNull.Value.
            string connectionString = MySqlDBConfig.GetConnectionString(softid, null);
            return ExecuteScalarTranCommit(connectionString, CommandType.Text, sql, null);
        }

        /// <summary>
        /// //执行命令，返回单个值
        /// </summary>
        /// <param name="softid">子系统ID</param>
        /// <param name="sql">SqlCommand命令, 使用前面加@标示参数</param>
        /// <param name="sps">一个有效的参数数组</param>
        /// <returns>单个值</returns>
        public static object GetSingleObj(int? softid, string sql, params SqlParameter[] sps)
        {
            // Parameterised form of GetSingleObj. sps goes through to ExecuteScalar, which turns
            // null values into DBNull.Value and clears the collection after a successful run.
            string connectionString = MySqlDBConfig.GetConnectionString(softid, null);

            return ExecuteScalar(connectionString, sql, sps);
        }

        #endregion <<ExecuteScalar>>

        #region GetCount
        /// <summary>
        /// 返回记录数
        /// </summary>
        /// <param name="softid">子系统ID，如果使用连接串则传null值</param>
        /// <param name="From">查询表名称或视图名称</param>
        /// <param name="Where">条件部分,可以为空</param>
        /// <returns>返回数量</returns>
        public static int GetCount(int? softid, string From, string Where)
        {
            // Builds select count(1) from From, appends where Where only when Where is non-empty,
            // and converts the scalar with Convert.ToInt32. From and Where are inserted verbatim
            // as SQL text. Example: From "Orders" and Where "Status=1" give select count(1) from
            // Orders where Status=1. Convert.ToInt32 turns the null that GetSingleObj returns for
            // no value into 0.
            int count = 0;
            string Sql = string.Format("select count(1) from {0}", From);
            if (!string.IsNullOrEmpty(Where))
            {
                Sql = Sql + " where " + Where;
            }
            count = Convert.ToInt32(DBHelperMSSQL.GetSingleObj(softid, Sql));
            return count;
        }
        #endregion GetCount

        #region GetDT

        /// <summary>
        /// 获取数据表（DataTable）,通过DataAdapter填充
        /// </summary>
        /// <param name="softid">子系统ID，如果使用连接串则传null值</param>
        /// <param name="safeSql">查询字符串</param>
        /// <returns>DataTable</returns>
        public static DataTable GetDT(int? softid, string safeSql)
        {
            // Fills a DataTable from a parameterless text query. The connection is opened
            // explicitly before Fill, so the adapter leaves it open and the finally closes it. A
            // failed open is logged with the masked connection string but without the SQL text.
            DataTable dt = new DataTable();
            string connectionString = MySqlDBConfig.GetConnectionString(softid, null);

            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                // The adapter builds its SelectCommand from safeSql and connection; this overload
                // cannot attach parameters.
                SqlDataAdapter dataAdapter = new SqlDataAdapter(safeSql, connection);

                System.Diagnostics.Stopwatch stopw = new System.Diagnostics.Stopwatch();
                stopw.Reset();
                stopw.Start();

                try
                {
                    try
                    {
                        #region
                        connection.Open();
                    }
                    catch (Exception ex)
                    {
                        stopw.Stop();

                        SqlLog.SqlLogWrite("在执行方法GetDT(int? softid, string safeSql)中connection.Open()异常：" + "[连接串为]" + (connection == null ? "" : HidePassword(connection.ConnectionString)) + "[具体异常]" + ex.ToString(), stopw.Elapsed.TotalMilliseconds, "99");

                        throw ex;
                    }
                    #endregion

                    // The timeout goes on the adapter's own SelectCommand, because no separate
                    // command object exists in this overload.
                    dataAdapter.SelectCommand.CommandTimeout = MySqlDBConfig.GetCommandTimeout();

                    // Fill loads only the first result set into dt. A query with no rows still
                    // yields its columns, with zero rows.
                    dataAdapter.Fill(dt);
                }
                catch (SqlException ex)
                {
                    stopw.Stop();
                    SqlLog.SqlLogWrite("在执行方法GetDT(int? softid, string safeSql)中发生异常：" + "[连接串为]" + HidePassword(connectionString) + "[执行SQL为]" + safeSql + "[具体异常]" + ex.ToString(), stopw.Elapsed.TotalMilliseconds, "99");
                    throw ex;
                }
                finally
                {
                    stopw.Stop();
                    dataAdapter.Dispose();
                    connection.Close();
                }

            }

            return dt;
        }

        /// <summary>
        /// 获取数据表（DataTable）,通过DataAdapter填充。
        /// @开头的用于参数
        /// 这种方式方便调试
        /// </summary>
        /// <param name="softid">子系统ID</param>
        /// <param name="safeSql">查询字符串</param>
        /// <param name="sps">一个有效的参数数组</param>
        /// <returns>DataTable</returns>
        public static DataTable GetDT(int? softid, string safeSql, params SqlParameter[] sps)
        {
            // Parameterised form. PrepareCommand opens the connection and binds sps before the
            // adapter exists. A failed open is therefore logged by PrepareCommand, outside this
            // method's try, and this finally does not run for it. Because the connection is
            // already open when Fill runs, the adapter leaves it open and the finally closes it.
            DataTable dt = new DataTable();
            string connectionString = MySqlDBConfig.GetConnectionString(softid, null);

            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                SqlCommand cmd = new SqlCommand();
                // The timeout is set first because PrepareCommand leaves CommandTimeout untouched.
                cmd.CommandTimeout = MySqlDBConfig.GetCommandTimeout();
                PrepareCommand(cmd, connection, null, safeSql, sps);

                using (SqlDataAdapter dataAdapter = new SqlDataAdapter(cmd))
                {
                    System.Diagnostics.Stopwatch stopw = new System.Diagnostics.Stopwatch();
                    stopw.Reset();
                    stopw.Start();
                    try
                    {
                        dataAdapter.Fill(dt);
                        // Clearing after Fill detaches sps from this command so the caller can
                        // pass the same SqlParameter objects to another call.
                        cmd.Parameters.Clear();
                    }
                    catch (SqlException ex)
                    {
                        stopw.Stop();
                        SqlLog.SqlLogWrite("在执行方法GetDT(int? softid, string safeSql, params SqlParameter[] sps)中发生异常：" + "[连接串为]" + HidePassword(connectionString) + "[执行SQL为]" + safeSql + "[具体异常]" + ex.ToString(), stopw.Elapsed.TotalMilliseconds, "99");

                        throw ex;
                    }
                    finally
                    {
                        stopw.Stop();
                        dataAdapter.Dispose();
                        cmd.Dispose();
                        connection.Close();
                    }

                }
            }
            return dt;
        }
        #endregion GetDT

        #region 分页

        #region GetDTPage

        /// <summary>
        /// 返回DataTable分页数据
        /// 默认分页每页记录数为10条
        /// </summary>
        /// <param name="softid">子系统ID，如果使用连接串则传null值</param>
        /// <param name="PageIndex">当前页码</param>
        /// <param name="PageSize">每页记录数</param>
        /// <param name="Select">需要查询的字段</param>
        /// <param name="From">要查询的表名或者视图名</param>
        /// <param name="Where">条件部分</param>
        /// <param name="OrderBy">排序部分</param>
        /// <param name="Message">返回查询信息</param>
        /// <param name="BoolReturn">查询是否成功</param>
        /// <param name="TotalCount">返回总记录数</param>
        /// <param name="TotalPage">返回总页数</param>
        /// <param name="Sql">执行Sql语句</param>
        /// <returns>DataTable</returns>
        public static DataTable GetDTPage(int? softid, int PageIndex, int PageSize, string Select, string From, string Where, string OrderBy, out int TotalCount, out int TotalPage, out bool BoolReturn, out string Message, out string Sql)
        {
            // Pages an ad hoc query with ROW_NUMBER. It validates the parts, counts matching rows
            // with GetCount, and only when the count is positive builds and runs the page query
            // through GetDT. BoolReturn is false only when Select, From or OrderBy is empty.
            // Exceptions from the count or page query propagate instead of setting it.
            DataTable dt = new DataTable();
            // Non-positive inputs are replaced before any bound is computed: PageIndex becomes 1
            // and PageSize 10. PageIndex 0 with PageSize -5 therefore behaves like page 1 of size
            // 10.
            PageIndex = PageIndex <= 0 ? 1 : PageIndex;
            PageSize = PageSize <= 0 ? 10 : PageSize;
            BoolReturn = false;
            Message = "查询失败!";

            //这个范围适合于Sqlserver数据库表
            int _from = (PageIndex - 1) * PageSize;
            // _to and _f are the first and last row numbers of the page, both inclusive and
            // 1-based like ROW_NUMBER. For PageIndex 3 and PageSize 10 they are 21 and 30. The
            // products use int arithmetic, so very large PageIndex and PageSize values exceed the
            // int range.
            int _to = (PageIndex - 1) * PageSize + 1;
            int _f = PageIndex * PageSize;

            //验证 开始 结束
            if (string.IsNullOrEmpty(Select))
            {
                // Each failed check returns the empty dt with TotalCount and TotalPage 0, an empty
                // Sql and a message naming the missing part. Where is the only clause allowed to
                // be empty.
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
            // OrderBy is required because it becomes the ROW_NUMBER() OVER(order by ...) clause,
            // which SQL Server does not accept without an ordering.
            if (string.IsNullOrEmpty(OrderBy))
            {
                Message = "OrderBy部分不能为空!";
                TotalCount = 0;
                TotalPage = 0;
                Sql = string.Empty;
                return dt;
            }

            //总数量
            TotalCount = GetCount(softid, From, Where);

            // The count and the page query are separate statements on separate connections. A zero
            // count skips the page query and reports success with an empty table and an empty Sql.
            if (TotalCount <= 0)
            {
                TotalPage = 0;
                BoolReturn = true;
                Message = "查询成功!";
                Sql = string.Empty;
                return dt;
            }

            //总页数
            TotalPage = TotalCount % PageSize > 0 ? (TotalCount / PageSize + 1) : TotalCount / PageSize;

            // TotalPage above is a ceiling division: 45 rows at 10 per page give 45 % 10 = 5, so
            // 45 / 10 + 1 = 5 pages, and 40 rows give exactly 4. A PageIndex beyond TotalPage is
            // not rejected and returns an empty page.
            if (string.IsNullOrEmpty(Where))
            {
                // The inner query numbers rows in OrderBy order as _rows, and the outer query
                // keeps rows between _to and _f. The outer list is *, so the returned table
                // carries _rows as its first column. Example: Select "Id,Name", From "T", OrderBy
                // "Id", page 2 of 10 gives select * from (select ROW_NUMBER() OVER(order by Id)as
                // _rows,Id,Name from T)_aaaa where _rows between 11 and 20.
                Sql = string.Format("select {0} from (select ROW_NUMBER() OVER(order by {1})as _rows,{2} from {3})_aaaa where _rows between {4} and {5}", "*", OrderBy, Select, From, _to, _f);
            }

            else
            {
                // With a filter, the where clause goes inside the derived table, so numbering
                // covers only matching rows, the same set GetCount counted.
                Sql = string.Format("select {0} from (select ROW_NUMBER() OVER(order by {1})as _rows,{2} from {3} where {4})_aaaa where _rows between {5} and {6}", "*", OrderBy, Select, From, Where, _to, _f);
            }

            //分页查询
            dt = GetDT(softid, Sql);
            // Success is set only after GetDT returns; the out Sql holds the page query that ran.
            BoolReturn = true;
            Message = "查询成功!";
            return dt;
        }

        #endregion GetDTPage

        #region GetPrDTPage
        /// <summary>
        /// 获取分页数据（获取的是表格的第一部分数据）
        /// </summary>
        /// <param name="softid">子系统ID，如果使用连接串则传null值</param>
        /// <param name="PageIndex">开始页码</param>
        /// <param name="PageSize">每页记录数</param>
        /// <param name="TotalCount">总行数</param>
        /// <param name="TotalPage">总页数</param>
        /// <param name="BoolReturn">返回是否成功</param>
        /// <param name="Message">返回信息</param>
        /// <param name="Sql">返回TSQL</param>
        /// <param name="TotDT">返回DataTable</param>
        /// <param name="HPDT">返回DataTable</param>
        /// <param name="PrName">需要执行的存储过程名称</param>
        /// <param name="Sps">执行SQL命令的参数列表</param>
        /// <returns></returns>
        public static DataTable GetPrDTPage(int? softid,
                                            int PageIndex,
                                            int PageSize,
                                            out int TotalCount,
                                            out int TotalPage,
                                            out bool BoolReturn,
                                            out string Message,
                                            out string Sql,
                                            out DataTable TotDT,
                                            out DataTable HPDT,
                                            string PrName,
                                            params SqlParameter[] Sps)
        {
            // Runs stored procedure PrName for one page and reads up to three result sets. The
            // first becomes the returned rows, the second (TotDT) supplies the total from column
            // 记录数 in its first row, and the third is returned as HPDT. The procedure receives
            // @v_softid, @from, @to and @first_flag "1", followed by the caller's non-null Sps.
            // The stopwatch spans the whole call, so the success log time includes connecting and
            // filling.
            System.Diagnostics.Stopwatch stopw = new System.Diagnostics.Stopwatch();
            stopw.Reset();
            stopw.Start();

            DataTable dt = new DataTable();
            // These defaults are what an early return hands back: empty tables, zero counts, empty
            // Sql and the failure message with BoolReturn false.
            PageIndex = PageIndex <= 0 ? 1 : PageIndex;
            PageSize = PageSize <= 0 ? 10 : PageSize;
            TotalCount = 0;
            TotalPage = 0;
            Sql = string.Empty;
            TotDT = new DataTable();
            HPDT = new DataTable();
            BoolReturn = false;
            Message = "查询失败!";

            //这个范围适合于Sqlserver数据库表
            int _from = (PageIndex - 1) * PageSize;
            int _to = (PageIndex - 1) * PageSize + 1;
            int _f = PageIndex * PageSize;


            //这个范围适合于存储过程
            int _PrFrom = PageSize * (PageIndex - 1);
            // The procedure bounds are _PrFrom = PageSize * (PageIndex - 1) and _PrTo = PageSize *
            // PageIndex. For PageIndex 3 and PageSize 10 the procedure receives @from 20 and @to
            // 30, one lower at the start than _to.
            int _PrTo = PageSize * (PageIndex);


            //验证  开始  结束
            if (string.IsNullOrEmpty(PrName))
            {
                Message = "存储过程名称 不能为空!";
                TotalCount = 0;
                TotalPage = 0;
                Sql = string.Empty;
                return dt;
            }

            // The connection string is looked up after the name check, so an empty PrName returns
            // before any configuration read.
            string connectionString = MySqlDBConfig.GetConnectionString(softid, null);

            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                // The connection is never opened here; SqlDataAdapter.Fill opens it for the fill
                // and closes it again.
                SqlCommand cmd = connection.CreateCommand();
                try
                {
                    cmd.CommandTimeout = MySqlDBConfig.GetCommandTimeout();

                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.CommandText = PrName;

                    #region 参数

                    // AddWithValue infers each parameter's SQL type from the CLR value: the bounds
                    // as int and @first_flag as a string. These four names must match the
                    // procedure's parameter names.
                    cmd.Parameters.AddWithValue("@v_softid", softid);
                    cmd.Parameters.AddWithValue("@from", _PrFrom);
                    cmd.Parameters.AddWithValue("@to", _PrTo);
                    cmd.Parameters.AddWithValue("@first_flag", "1");

                    // Caller parameters follow the four built-in ones. Null entries are skipped,
                    // and unlike PrepareCommand, a null Value is not turned into DBNull.Value.
                    if (Sps != null && Sps.Length > 0)
                    {
                        foreach (SqlParameter s in Sps)
                        {
                            if (s == null)
                            {
                                continue;
                            }

                            cmd.Parameters.Add(s);
                        }
                    }
                    #endregion 参数

                    DataSet dsprogid = new DataSet();
                    SqlDataAdapter ap = new SqlDataAdapter(cmd);
                    // Fill loads each result set into its own table, Tables[0], Tables[1] and so
                    // on, in the order the procedure returns them.
                    ap.Fill(dsprogid);
                    int n = 0;

                    //第一结果集存放的是表格数据
                    if (!(dsprogid != null && dsprogid.Tables != null && dsprogid.Tables.Count > 0))
                    {
                        // With no result set at all, the method returns the empty dt with
                        // BoolReturn still false and the failure message after logging PrName and
                        // the time. The finally still clears and disposes the command.
                        stopw.Stop();
                        SqlLog.SqlLogWrite(PrName, stopw.Elapsed.TotalMilliseconds);
                        return dt;
                    }

                    //第一部分：表格部分
                    dt = dsprogid.Tables[0];
                    n = dsprogid.Tables.Count;

                    if (!(n < 1))
                    {
                        // Until the second set is checked, the total defaults to the row count of
                        // the first set, which is what a procedure returning only one table ends
                        // with. Example: 7 rows at PageSize 10 end as TotalCount 7 and TotalPage
                        // 1.
                        TotalCount = dt.Rows.Count;
                        TotalPage = 1;
                    }
                    //第二部分：统计部分
                    //第二结果集存放的是 总记录以及总页数
                    if (!(n < 2))
                    {
                        TotDT = dsprogid.Tables[1];

                        if (!(TotDT != null && TotDT.Rows != null && TotDT.Rows.Count > 0))
                        {
                            TotalCount = dt.Rows.Count;
                            TotalPage = 1;
                        }
                        else
                        {
                            // The 记录数 value of the first row is read through UtilityHandler.ToInt
                            // with 0 as the second argument and replaces the row count. TotalPage
                            // is recomputed from it after the using block. Example: 45 at PageSize
                            // 20 gives 45 % 20 = 5, so 2 + 1 = 3 pages. A TotDT without a 记录数
                            // column makes the DataRow indexer throw, which the catch logs and
                            // rethrows.
                            TotalCount = UtilityHandler.ToInt(TotDT.Rows[0]["记录数"], 0).Value;
                        }
                    }

                    //第三部分： 合计&平均值
                    if (!(n < 3))
                    {
                        // HPDT is replaced only when a third result set exists; otherwise the
                        // empty default table is returned.
                        HPDT = dsprogid.Tables[2];
                    }
                }
                catch (SqlException ex)
                {
                    stopw.Stop();
                    // Sql is still empty here because it is assigned only after success, so the
                    // [执行SQL为] part of this line carries no text.
                    SqlLog.SqlLogWrite("在执行方法GetPrDTPage(int? softid, int PageIndex, int PageSize, out int TotalCount, out int TotalPage, out bool BoolReturn, out string Message, out string Sql, out DataTable TotDT, out DataTable HPDT, string PrName, params SqlParameter[] Sps)中发生异常：" + "[连接串为]" + HidePassword(connectionString) + "[执行SQL为]" + Sql + "[具体异常]" + ex.ToString(), stopw.Elapsed.TotalMilliseconds, "99");

                    throw ex;
                }
                catch (Exception ex)
                {
                    stopw.Stop();
                    SqlLog.SqlLogWrite("在执行方法GetPrDTPage(int? softid, int PageIndex, int PageSize, out int TotalCount, out int TotalPage, out bool BoolReturn, out string Message, out string Sql, out DataTable TotDT, out DataTable HPDT, string PrName, params SqlParameter[] Sps)中发生异常：" + "[连接串为]" + HidePassword(connectionString) + "[执行SQL为]" + Sql + "[具体异常]" + ex.ToString(), stopw.Elapsed.TotalMilliseconds, "99");

                    throw ex;
                }
                finally
                {
                    // Clearing releases the caller's Sps objects from this command so they can
                    // join another command later. It runs on success, on the early return and on
                    // failure.
                    cmd.Parameters.Clear();
                    cmd.Dispose();
                }
            }


            // A total of zero, for example an empty first set with no TotDT, still counts as
            // success, with TotalPage 0 and an empty Sql.
            if (TotalCount <= 0)
            {
                TotalPage = 0;
                BoolReturn = true;
                Message = "查询成功!";
                Sql = string.Empty;

                stopw.Stop();

                SqlLog.SqlLogWrite(string.Format("Exec {0}", PrName), stopw.Elapsed.TotalMilliseconds);

                return dt;
            }


            //总页数
            TotalPage = TotalCount % PageSize > 0 ? (TotalCount / PageSize + 1) : TotalCount / PageSize;

            // Sql records only Exec plus the procedure name, for the log and the caller; parameter
            // values are not in it.
            Sql = string.Format("Exec {0}", PrName);
            BoolReturn = true;
            Message = "查询成功!";

            stopw.Stop();
            SqlLog.SqlLogWrite(Sql, stopw.Elapsed.TotalMilliseconds);

            return dt;
        }

        /// <summary>
        /// Same flow as the overload with HPDT, minus the third result set: any table after the
        /// second is ignored. It differs at the edges: a zero total returns without a success log
        /// line, the no-result-set return logs Exec PrName instead of the bare name, and the catch
        /// blocks dispose the command before logging.
        /// </summary>
        public static DataTable GetPrDTPage(int? softid,
                                            int PageIndex,
                                            int PageSize,
                                            out int TotalCount,
                                            out int TotalPage,
                                            out bool BoolReturn,
                                            out string Message,
                                            out string Sql,
                                            out DataTable TotDT,
                                            string PrName,
                                            params SqlParameter[] Sps)
        {
            System.Diagnostics.Stopwatch stopw = new System.Diagnostics.Stopwatch();
            stopw.Reset();
            stopw.Start();

            DataTable dt = new DataTable();
            PageIndex = PageIndex <= 0 ? 1 : PageIndex;
            PageSize = PageSize <= 0 ? 10 : PageSize;
            TotalCount = 0;
            TotalPage = 0;
            Sql = string.Empty;
            TotDT = new DataTable();
            BoolReturn = false;
            Message = "查询失败!";

            //这个范围适合于Sqlserver数据库表
            int _from = (PageIndex - 1) * PageSize;
            int _to = (PageIndex - 1) * PageSize + 1;
            int _f = PageIndex * PageSize;


            //这个范围适合于存储过程
            int _PrFrom = PageSize * (PageIndex - 1);
            // Same bounds as the HPDT overload: page 2 of 20 sends @from 20 and @to 40.
            int _PrTo = PageSize * (PageIndex);


            //验证     开始    结束
            if (string.IsNullOrEmpty(PrName))
            {
                Message = "存储过程名称 不能为空!";
                TotalCount = 0;
                TotalPage = 0;
                Sql = string.Empty;
                return dt;
            }

            string connectionString = MySqlDBConfig.GetConnectionString(softid, null);

            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                SqlCommand cmd = connection.CreateCommand();
                try
                {
                    #region

                    cmd.CommandTimeout = MySqlDBConfig.GetCommandTimeout();

                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.CommandText = PrName;

                    #region 参数

                    // Built-in parameters come before the caller's, with the same names and values
                    // as in the HPDT overload.
                    cmd.Parameters.AddWithValue("@v_softid", softid);
                    cmd.Parameters.AddWithValue("@from", _PrFrom);
                    cmd.Parameters.AddWithValue("@to", _PrTo);
                    cmd.Parameters.AddWithValue("@first_flag", "1");

                    if (Sps != null && Sps.Length > 0)
                    {
                        foreach (SqlParameter s in Sps)
                        {
                            if (s == null)
                            {
                                continue;
                            }

                            cmd.Parameters.Add(s);
                        }
                    }
                    #endregion 参数

                    DataSet dsprogid = new DataSet();
                    SqlDataAdapter ap = new SqlDataAdapter(cmd);
                    ap.Fill(dsprogid);
                    int n = 0;

                    //第一结果集存放的是表格数据
                    if (!(dsprogid != null && dsprogid.Tables != null && dsprogid.Tables.Count > 0))
                    {

                        stopw.Stop();
                        SqlLog.SqlLogWrite(string.Format("Exec {0}", PrName), stopw.Elapsed.TotalMilliseconds);
                        return dt;
                    }

                    //第一部分：表格部分
                    dt = dsprogid.Tables[0];
                    n = dsprogid.Tables.Count;

                    if (!(n < 1))
                    {
                        TotalCount = dt.Rows.Count;
                        TotalPage = 1;
                    }
                    //第二部分：统计部分
                    //第二结果集存放的是 总记录以及总页数
                    if (!(n < 2))
                    {
                        TotDT = dsprogid.Tables[1];
                        if (!(TotDT != null && TotDT.Rows != null && TotDT.Rows.Count > 0))
                        {
                            TotalCount = dt.Rows.Count;
                            TotalPage = 1;
                        }
                        else
                        {
                            // The total comes from the 记录数 column of TotDT's first row, as in the
                            // HPDT overload.
                            TotalCount = UtilityHandler.ToInt(TotDT.Rows[0]["记录数"], 0).Value;
                        }
                    }

                    #endregion
                }
                catch (SqlException ex)
                {
                    stopw.Stop();
                    cmd.Dispose();
                    SqlLog.SqlLogWrite("在执行方法GetPrDTPage(int? softid, int PageIndex, int PageSize, out int TotalCount, out int TotalPage, out bool BoolReturn, out string Message, out string Sql, out DataTable TotDT, string PrName, params SqlParameter[] Sps)中发生异常：" + "[连接串为]" + HidePassword(connectionString) + "[执行SQL为]" + Sql + "[具体异常]" + ex.ToString(), stopw.Elapsed.TotalMilliseconds, "99");

                    throw ex;
                }
                catch (Exception ex)
                {
                    stopw.Stop();
                    cmd.Dispose();
                    SqlLog.SqlLogWrite("在执行方法GetPrDTPage(int? softid, int PageIndex, int PageSize, out int TotalCount, out int TotalPage, out bool BoolReturn, out string Message, out string Sql, out DataTable TotDT, string PrName, params SqlParameter[] Sps)中发生异常：" + "[连接串为]" + HidePassword(connectionString) + "[执行SQL为]" + Sql + "[具体异常]" + ex.ToString(), stopw.Elapsed.TotalMilliseconds, "99");

                    throw ex;
                }
                finally
                {
                    stopw.Stop();
                    cmd.Parameters.Clear();
                    cmd.Dispose();
                }
            }

            // Unlike the final path, this success return writes no log line; the stopwatch was
            // already stopped in the finally.
            if (TotalCount <= 0)
            {
                TotalPage = 0;
                BoolReturn = true;
                Message = "查询成功!";
                Sql = string.Empty;

                return dt;
            }


            //总页数
            TotalPage = TotalCount % PageSize > 0 ? (TotalCount / PageSize + 1) : TotalCount / PageSize;

            Sql = string.Format("Exec {0}", PrName);
            BoolReturn = true;
            Message = "查询成功!";

            stopw.Stop();
            SqlLog.SqlLogWrite(Sql, stopw.Elapsed.TotalMilliseconds);

            return dt;
        }
        public static DataTable GetProDTPage(int? softid, int PageIndex, int PageSize, out int TotalCount, out int TotalPage, out bool BoolReturn, out string Message, out string Sql, out DataTable TotDT, string PrName, string OrderBy, string Sps)
        {
            System.Diagnostics.Stopwatch stopw = new System.Diagnostics.Stopwatch();
            stopw.Reset();
            stopw.Start();

            DataTable dt = new DataTable();
            PageIndex = PageIndex <= 0 ? 1 : PageIndex;
            PageSize = PageSize <= 0 ? 10 : PageSize;
            TotalCount = 0;
            TotalPage = 0;
            Sql = string.Empty;
            TotDT = new DataTable();
            BoolReturn = false;
            Message = "查询失败!";

            //这个范围适合于Sqlserver数据库表
            int _from = (PageIndex - 1) * PageSize;
            int _to = (PageIndex - 1) * PageSize + 1;
            int _f = PageIndex * PageSize;


            //这个范围适合于存储过程
            int _PrFrom = PageSize * (PageIndex - 1) + 1;
            // Unlike the other procedure overloads, _PrFrom adds 1 here: PageIndex 1 with PageSize
            // 10 sends from 1 and to 10, and page 2 of 20 sends from 21 and to 40.
            int _PrTo = PageSize * (PageIndex);


            //验证    开始    结束
            if (string.IsNullOrEmpty(PrName))
            {
                Message = "存储过程名称 不能为空!";
                TotalCount = 0;
                TotalPage = 0;
                Sql = string.Empty;
                return dt;
            }

            string connectionString = MySqlDBConfig.GetConnectionString(softid, null);

            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                SqlCommand cmd = connection.CreateCommand();
                try
                {
                    #region

                    cmd.CommandTimeout = MySqlDBConfig.GetCommandTimeout();

                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.CommandText = PrName;

                    #region  参数

                    //格式：{"softid":207001,"from":1,"to":20,"first_flag":1,"sort_col":"ID DESC"}
                    System.Text.StringBuilder sbhelp = new StringBuilder();
                    // AppendFormat writes values without quoting or escaping. softid and the
                    // bounds are unquoted, while first_flag and OrderBy sit inside double quotes,
                    // so a double quote inside OrderBy ends that value early. A null softid
                    // formats as empty text, giving "softid": with no value before the next comma.
                    sbhelp.AppendFormat("\"softid\":{0}", softid);
                    sbhelp.AppendFormat(",\"from\":{0}", _PrFrom);
                    sbhelp.AppendFormat(",\"to\":{0}", _PrTo);
                    sbhelp.AppendFormat(",\"first_flag\":\"{0}\"", "1");//这个为1 表示查询总记录数 是0不查询
                    sbhelp.AppendFormat(",\"sort_col\":\"{0}\"", OrderBy);
                    string sbhelpstr = sbhelp.ToString();//组合后不含{}
                    // Sps must already be comma-separated key:value pairs without braces, because
                    // it is spliced in after a comma and the braces are added afterwards. Example:
                    // softid 207001, page 1 of 20, OrderBy "ID DESC" and Sps "type":2 give
                    // {"softid":207001,"from":1,"to":20,"first_flag":"1","sort_col":"ID
                    // DESC","type":2}.
                    if (!string.IsNullOrEmpty(Sps))
                    {
                        sbhelpstr = sbhelpstr + "," + Sps;
                    }
                    sbhelpstr = "{" + sbhelpstr + "}";

                    cmd.Parameters.AddWithValue("@param", sbhelpstr);//执行的是存储过程没有动态拼接sql

                    // Sql is a readable log form of the call: the procedure name followed directly
                    // by the quoted text. The procedure itself receives the text only through
                    // @param.
                    Sql = string.Format("Exec {0}'{1}'", PrName, sbhelpstr);

                    #endregion 参数

                    DataSet dsprogid = new DataSet();
                    SqlDataAdapter ap = new SqlDataAdapter(cmd);
                    ap.Fill(dsprogid);
                    int n = 0;

                    //第一结果集存放的是表格数据
                    if (!(dsprogid != null && dsprogid.Tables != null && dsprogid.Tables.Count > 0))
                    {
                        // An empty DataSet returns here with BoolReturn false and no log line; Sql
                        // already holds the Exec text.
                        return dt;
                    }

                    //第一部分：表格部分
                    dt = dsprogid.Tables[0];
                    n = dsprogid.Tables.Count;

                    if (!(n < 1))
                    {
                        TotalCount = dt.Rows.Count;
                        TotalPage = 1;
                    }
                    //第二部分：统计部分
                    //第二结果集存放的是 总记录以及总页数
                    if (!(n < 2))
                    {
                        TotDT = dsprogid.Tables[1];
                        if (!(TotDT != null && TotDT.Rows != null && TotDT.Rows.Count > 0))
                        {
                            TotalCount = dt.Rows.Count;
                            TotalPage = 1;
                        }
                        else
                        {
                            // The total is read from column recnums of TotDT's first row, not 记录数
                            // as in GetPrDTPage.
                            TotalCount = UtilityHandler.ToInt(TotDT.Rows[0]["recnums"], 0).Value;
                        }
                    }
                    #endregion
                }
                catch (SqlException ex)
                {
                    stopw.Stop();
                    cmd.Dispose();
                    SqlLog.SqlLogWrite("在执行方法GetProDTPage(int? softid, int PageIndex, int PageSize, out int TotalCount, out int TotalPage, out bool BoolReturn, out string Message, out string Sql, out DataTable TotDT, string PrName, string OrderBy, string Sps)中发生异常：" + "[连接串为]" + HidePassword(connectionString) + "[执行SQL为]" + Sql + "[具体异常]" + ex.ToString(), stopw.Elapsed.TotalMilliseconds, "99");

                    throw ex;
                }
                catch (Exception ex)
                {
                    stopw.Stop();
                    cmd.Dispose();
                    SqlLog.SqlLogWrite("在执行方法GetProDTPage(int? softid, int PageIndex, int PageSize, out int TotalCount, out int TotalPage, out bool BoolReturn, out string Message, out string Sql, out DataTable TotDT, string PrName, string OrderBy, string Sps)中发生异常：" + "[连接串为]" + HidePassword(connectionString) + "[执行SQL为]" + Sql + "[具体异常]" + ex.ToString(), stopw.Elapsed.TotalMilliseconds, "99");

                    throw ex;
                }
                finally
                {
                    stopw.Stop();
                    cmd.Dispose();
                }
            }


            // On a zero total Sql keeps the Exec text, whereas GetPrDTPage clears it.
            if (TotalCount <= 0)
            {
                TotalPage = 0;
                BoolReturn = true;
                Message = "查询成功!";

                stopw.Stop();
                SqlLog.SqlLogWrite(Sql, stopw.Elapsed.TotalMilliseconds);

                return dt;
            }


            // Ceiling division again: recnums 101 at PageSize 20 gives 101 % 20 = 1, so 5 + 1 = 6
            // pages.
            TotalPage = TotalCount % PageSize > 0 ? (TotalCount / PageSize + 1) : TotalCount / PageSize;
            BoolReturn = true;
            Message = "查询成功!";
            stopw.Stop();
            SqlLog.SqlLogWrite(Sql, stopw.Elapsed.TotalMilliseconds);

            return dt;
        }

        public static DataTable GetProDTPage(int? softid, int PageIndex, int PageSize, out int TotalCount, out int TotalPage, out bool BoolReturn, out string Message, out string Sql, out DataTable TotDT, out DataTable HPDT, string PrName, string OrderBy, string Sps)
        {
            System.Diagnostics.Stopwatch stopw = new System.Diagnostics.Stopwatch();
            stopw.Reset();
            stopw.Start();

            DataTable dt = new DataTable();
            PageIndex = PageIndex <= 0 ? 1 : PageIndex;
            PageSize = PageSize <= 0 ? 10 : PageSize;
            TotalCount = 0;
            TotalPage = 0;
            Sql = string.Empty;
            TotDT = new DataTable();
            HPDT = new DataTable();
            BoolReturn = false;
            Message = "查询失败!";

            //这个范围适合于Sqlserver数据库表
            int _from = (PageIndex - 1) * PageSize;
            int _to = (PageIndex - 1) * PageSize + 1;
            int _f = PageIndex * PageSize;


            //这个范围适合于存储过程
            int _PrFrom = PageSize * (PageIndex - 1);
            // These bounds follow GetPrDTPage: from = PageSize * (PageIndex - 1), to = PageSize *
            // PageIndex.
            int _PrTo = PageSize * (PageIndex);


            //验证 开始  结束
            if (string.IsNullOrEmpty(PrName))
            {
                Message = "存储过程名称 不能为空!";
                TotalCount = 0;
                TotalPage = 0;
                Sql = string.Empty;
                return dt;
            }

            string connectionString = MySqlDBConfig.GetConnectionString(softid, null);

            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                SqlCommand cmd = connection.CreateCommand();
                try
                {
                    #region

                    cmd.CommandTimeout = MySqlDBConfig.GetCommandTimeout();

                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.CommandText = PrName;

                    #region  参数

                    //格式：{"softid":207001,"from":1,"to":20,"first_flag":1,"sort_col":"ID DESC"}
                    System.Text.StringBuilder sbhelp = new StringBuilder();
                    sbhelp.AppendFormat("\"softid\":{0}", softid);
                    sbhelp.AppendFormat(",\"from\":{0}", _PrFrom);
                    sbhelp.AppendFormat(",\"to\":{0}", _PrTo);
                    sbhelp.AppendFormat(",\"first_flag\":\"{0}\"", "1");//这个为1 表示查询总记录数 是0不查询
                    sbhelp.AppendFormat(",\"sort_col\":\"{0}\"", OrderBy);
                    string sbhelpstr = sbhelp.ToString();//组合后不含{}
                    if (!string.IsNullOrEmpty(Sps))
                    {
                        sbhelpstr = sbhelpstr + "," + Sps;
                    }
                    // The braces go on after Sps is appended, so the built-in keys and the extras
                    // form one object-like string.
                    sbhelpstr = "{" + sbhelpstr + "}";

                    cmd.Parameters.AddWithValue("@param", sbhelpstr);//执行的是存储过程没有动态拼接sql

                    Sql = string.Format("Exec {0}'{1}'", PrName, sbhelpstr);

                    #endregion 参数

                    DataSet dsprogid = new DataSet();
                    SqlDataAdapter ap = new SqlDataAdapter(cmd);
                    ap.Fill(dsprogid);
                    int n = 0;

                    //第一结果集存放的是表格数据
                    if (!(dsprogid != null && dsprogid.Tables != null && dsprogid.Tables.Count > 0))
                    {
                        return dt;
                    }

                    //第一部分：表格部分
                    dt = dsprogid.Tables[0];
                    n = dsprogid.Tables.Count;

                    if (!(n < 1))
                    {
                        TotalCount = dt.Rows.Count;
                        TotalPage = 1;
                    }
                    //第二部分：统计部分
                    //第二结果集存放的是 总记录以及总页数
                    if (!(n < 2))
                    {
                        TotDT = dsprogid.Tables[1];
                        if (!(TotDT != null && TotDT.Rows != null && TotDT.Rows.Count > 0))
                        {
                            TotalCount = dt.Rows.Count;
                            TotalPage = 1;
                        }
                        else
                        {
                            // As in the overload without HPDT, the total comes from recnums, read
                            // through UtilityHandler.ToInt with 0 as the second argument.
                            TotalCount = UtilityHandler.ToInt(TotDT.Rows[0]["recnums"], 0).Value;
                        }
                    }

                    //第三部分：合计部分
                    if (!(n < 3))
                    {
                        // HPDT stays the empty default when the procedure returns fewer than three
                        // result sets.
                        HPDT = dsprogid.Tables[2];
                    }

                    #endregion
                }
                catch (SqlException ex)
                {
                    stopw.Stop();
                    cmd.Dispose();
                    SqlLog.SqlLogWrite("在执行方法GetProDTPage(int? softid, int PageIndex, int PageSize, out int TotalCount, out int TotalPage, out bool BoolReturn, out string Message, out string Sql, out DataTable TotDT, out DataTable HPDT, string PrName, string OrderBy, string Sps)中发生异常：" + "[连接串为]" + HidePassword(connectionString) + "[执行SQL为]" + Sql + "[具体异常]" + ex.ToString(), stopw.Elapsed.TotalMilliseconds, "99");

                    throw ex;
                }
                catch (Exception ex)
                {
                    stopw.Stop();
                    cmd.Dispose();
                    SqlLog.SqlLogWrite("在执行方法GetProDTPage(int? softid, int PageIndex, int PageSize, out int TotalCount, out int TotalPage, out bool BoolReturn, out string Message, out string Sql, out DataTable TotDT, out DataTable HPDT, string PrName, string OrderBy, string Sps)中发生异常：" + "[连接串为]" + HidePassword(connectionString) + "[执行SQL为]" + Sql + "[具体异常]" + ex.ToString(), stopw.Elapsed.TotalMilliseconds, "99");

                    throw ex;
                }
                finally
                {
                    stopw.Stop();
                    cmd.Dispose();
                }
            }


            // A zero total is success with TotalPage 0; HPDT is still returned as filled.
            if (TotalCount <= 0)
            {
                TotalPage = 0;
                BoolReturn = true;
                Message = "查询成功!";

                stopw.Stop();

                SqlLog.SqlLogWrite(Sql, stopw.Elapsed.TotalMilliseconds);
                return dt;
            }


            TotalPage = TotalCount % PageSize > 0 ? (TotalCount / PageSize + 1) : TotalCount / PageSize;
            BoolReturn = true;
            Message = "查询成功!";

            stopw.Stop();
            SqlLog.SqlLogWrite(Sql, stopw.Elapsed.TotalMilliseconds);

            return dt;
        }


        #endregion GetPrDTPage

        #endregion 分页

        #region 事务处理方法


        #region "替代工具的方法"

        /// <summary>
        /// 执行Sql事务
        /// </summary>
        /// <param name="softid">子系统ID</param>
        /// <param name="listSql">Sql List</param>
        /// <returns>返回受影响行数</returns>
        public static int ExeSqlTran(int? softid, List<String> listSql)
        {
            // Runs each entry of listSql in list order on one connection inside a single
            // transaction and returns the sum of the ExecuteNonQuery results. Any failure rolls
            // back every statement, logs the whole list and rethrows. Statements take no
            // parameters, so each must be complete SQL text.
            int count = 0;

            string connectionString = MySqlDBConfig.GetConnectionString(softid, null);

            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                System.Diagnostics.Stopwatch stopw = new System.Diagnostics.Stopwatch();
                stopw.Reset();
                stopw.Start();
                try
                {
                    // Opened explicitly because BeginTransaction needs an open connection. A
                    // failed open is logged with the masked connection string before any
                    // transaction exists.
                    connection.Open();
                }
                catch (Exception ex)
                {
                    stopw.Stop();
                    SqlLog.SqlLogWrite("在执行方法ExeSqlTran(int? softid, List<String> listSql)中connection.Open()异常：" + "[连接串为]" + (connection == null ? "" : HidePassword(connection.ConnectionString)) + "[具体异常]" + ex.ToString(), stopw.Elapsed.TotalMilliseconds, "99");

                    throw ex;
                }

                // One command object serves all statements and only CommandText changes per
                // statement, so connection, transaction and timeout are set once.
                SqlCommand cmdMySqlCommand = new SqlCommand();
                cmdMySqlCommand.Connection = connection;

                SqlTransaction transaction = connection.BeginTransaction();

                cmdMySqlCommand.Transaction = transaction;

                //设置超时时间
                cmdMySqlCommand.CommandTimeout = MySqlDBConfig.GetCommandTimeout();

                try
                {
                    for (int n = 0; n < listSql.Count; n++)
                    {
                        string strsql = listSql[n];
                        // A null entry becomes an empty string, which the length check below then
                        // skips.
                        strsql = strsql == null ? "" : strsql;

                        //这里加一个判断，SQL语句超过1个字符才执行
                        if (strsql.Trim().Length > 1)
                        {
                            // Only statements whose trimmed length exceeds 1 run, so empty,
                            // whitespace-only and one-character entries such as ";" are skipped
                            // silently.
                            cmdMySqlCommand.CommandText = strsql;
                            // ExecuteNonQuery returns the affected row count for INSERT, UPDATE
                            // and DELETE and -1 for other statements. Example: two updates
                            // touching 3 and 2 rows plus a create table sum to 3 + 2 - 1 = 4.
                            count += cmdMySqlCommand.ExecuteNonQuery();
                        }
                    }

                    // Commit runs once, after the last statement has executed.
                    transaction.Commit();
                }
                catch (SqlException SqlEx)
                {
                    transaction.Rollback();
                    count = 0;

                    stopw.Stop();

                    SqlLog.SqlLogWrite(SqlLog.GetSqlLogWriteSqlException(listSql, SqlEx, SqlEx.Message), stopw.Elapsed.TotalMilliseconds, "99");

                    throw SqlEx;
                }
                catch (Exception e)
                {
                    transaction.Rollback();
                    count = 0;

                    stopw.Stop();

                    SqlLog.SqlLogWrite(SqlLog.GetSqlLogWriteSqlException(listSql, e, e.Message), stopw.Elapsed.TotalMilliseconds, "99");

                    throw e;
                }
                finally
                {
                    cmdMySqlCommand.Dispose();
                    transaction.Dispose();
                    connection.Close();
                }
                stopw.Stop();
                // The success log line carries the full list and the elapsed time, which spans the
                // open, every statement and the commit.
                SqlLog.SqlLogWrite(listSql, stopw.Elapsed.TotalMilliseconds);
            }
            return count;
        }


        #endregion "替代工具的方法"

        #region RunProcObj
        /// <summary>
        /// 执行存储过程，返回单个值
        /// </summary>
        /// <param name="softid">子系统ID，如果使用连接串则传null值</param>
        /// <param name="sql">存储过程名称</param>
        /// <param name="param">参数</param>
        /// <returns>object</returns>
        public static object RunProcObj(int? softid, string sql, SqlParameter[] param)
        {
            // Executes stored procedure sql inside a transaction on its own connection, commits,
            // and returns ExecuteScalar's raw result. That is the first column of the first row,
            // null when the procedure yields no rows, or DBNull.Value for a SQL NULL. The initial
            // new object() is replaced on success and never reaches the caller, because failures
            // are rethrown.
            object result = new object();
            string connectionString = MySqlDBConfig.GetConnectionString(softid, null);

            // The stopwatch starts before the open, so a failed open or failed execution reports
            // the time from here. A successful run writes no log line.
            System.Diagnostics.Stopwatch stopw = new System.Diagnostics.Stopwatch();
            stopw.Reset();
            stopw.Start();


            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                try
                {
                    connection.Open();
                }
                catch (Exception ex)
                {
                    stopw.Stop();
                    SqlLog.SqlLogWrite("在执行方法RunProcObj(int? softid, string sql, SqlParameter[] param)中connection.Open()异常：" + "[连接串为]" + (connection == null ? "" : HidePassword(connection.ConnectionString)) + "[具体异常]" + ex.ToString(), stopw.Elapsed.TotalMilliseconds, "99");

                    throw ex;
                }


                SqlCommand cmd = new SqlCommand();
                cmd.Connection = connection;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = sql;//存储过程名称

                // The transaction wraps the procedure call, so its changes are committed only when
                // ExecuteScalar returns without error.
                SqlTransaction transaction = connection.BeginTransaction();

                cmd.Transaction = transaction;

                cmd.CommandTimeout = MySqlDBConfig.GetCommandTimeout();//设置超时时间

                try
                {
                    // A null param array is treated as empty and null entries are skipped. A null
                    // Value on an Input or InputOutput parameter becomes DBNull.Value, as in the
                    // text PrepareCommand overload.
                    foreach (SqlParameter p in param ?? new SqlParameter[0])
                    {
                        if (p != null)
                        {
                            if ((p.Direction == ParameterDirection.InputOutput || p.Direction == ParameterDirection.Input) && (p.Value == null))
                            {
                                p.Value = DBNull.Value;
                            }
                            cmd.Parameters.Add(p);
                        }
                    }

                    result = cmd.ExecuteScalar();
                    transaction.Commit();
                }
                catch (SqlException ex)
                {
                    transaction.Rollback();
                    stopw.Stop();
                    SqlLog.SqlLogWrite(SqlLog.GetSqlLogWriteSqlException(sql, ex, ex.Message), stopw.Elapsed.TotalMilliseconds, "99");
                    throw ex;
                }
                catch (Exception e)
                {
                    transaction.Rollback();
                    stopw.Stop();
                    SqlLog.SqlLogWrite(SqlLog.GetSqlLogWriteSqlException(sql, e, e.Message), stopw.Elapsed.TotalMilliseconds, "99");

                    throw e;
                }
                finally
                {
                    // Cleanup runs after the commit or the rollback, on both paths.
                    cmd.Dispose();
                    transaction.Dispose();
                    connection.Close();
                }
            }
            return result;
        }




        /// <summary>
        /// Creates a stored-procedure command for procName on connection with the given parameters.
        /// Null entries are skipped and a null Value on an Input or InputOutput parameter becomes
        /// DBNull.Value. It neither opens the connection nor sets a timeout or transaction, and the
        /// returned command is left for the caller to run and dispose.
        /// </summary>
        private static SqlCommand BuildQueryCommand(SqlConnection connection, string procName, IDataParameter[] parameters)
        {
            SqlCommand command = new SqlCommand(procName, connection);
            command.CommandType = CommandType.StoredProcedure;
            if (parameters != null)
            {
                // The foreach casts each IDataParameter to SqlParameter, so an element of any
                // other implementing type throws InvalidCastException. A null element casts to
                // null and is skipped below.
                foreach (SqlParameter parameter in parameters)
                {
                    if (parameter != null)
                    {
                        // Check for derived output value with no value assigned
                        if ((parameter.Direction == ParameterDirection.InputOutput ||
                            parameter.Direction == ParameterDirection.Input) && (parameter.Value == null))
                        {
                            parameter.Value = DBNull.Value;
                        }

                        command.Parameters.Add(parameter);
                    }
                }
            }
            return command;
        }


        #endregion RunProcObj

        #endregion 事务处理方法
    }
}
