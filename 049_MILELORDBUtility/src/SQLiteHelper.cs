/*
 * Wraps one SQLite database and runs text commands against it through ADO.NET; the database is
 * chosen at construction by mapping a DbOperate value onto one of three file paths. Each query
 * method opens the shared Connection on demand, builds its command with CreateCommand and closes
 * the connection in a finally block, so outside a transaction every call gets a fresh connection.
 * BeginTransaction opens the connection and stores a Transaction. While it is set, CloseConnection
 * leaves the connection open and CreateCommand enlists each new command, until CommitTransaction
 * or RollbackTransaction clears it and closes the connection. Reader results become lists either
 * as single-column values or by matching column names to property names, and Dispose releases any
 * transaction and connection so that later checked calls throw ObjectDisposedException.
 */
using System;
using System.Collections;
using System.Data;
using System.Collections.Generic;
using System.Reflection;
using System.IO;

using System.Data.SQLite;
using System.Data.Common;
using MILELOR.Utility;

namespace MILELOR.DBUtility
{
	/// <summary>
	/// An instance holds at most one Connection and one Transaction, both instance properties that
	/// every call reads and replaces, so calls on one instance depend on each other's open or
	/// closed state.
	/// </summary>
	public class DbHelperSQLite : IDisposable
	{
        #region 定义连接字符串

		/// <summary>
		/// 主库连接字符串
		/// 
		/// </summary>
		string downConStr = string.Format("Data Source={0}", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PosData", "Down.pos"));

		/// <summary>
		/// 上传库连接字符串
		/// </summary>
		string upConStr = string.Format("Data Source={0}", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PosData", "Up.pos"));

		/// <summary>
		/// 日志库连接字符串
		/// </summary>
		string logConStr = string.Format("Data Source={0}DB\\log.db", AppDomain.CurrentDomain.BaseDirectory);
        #endregion

        /// <summary>
        /// 连接字符串
        /// </summary>
		internal string ConnectionString { get; private set; }

        /// <summary>
        /// 是否已释放
        /// </summary>
        private bool _disposed = false;

        /// <summary>
        /// 构造函数(主库)
        /// </summary>
		public DbHelperSQLite() : this(DbOperate.Down)
		{
		}

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="type"></param>
		public DbHelperSQLite(DbOperate type)
		{
			// Membership in a case group, not the spelling of the member, decides the file: Down
			// and up both land on Down.pos, Up and down both land on Up.pos, and only Log reaches
			// the log database. A member that is not listed in any group falls into default and
			// leaves ConnectionString null.
			switch (type)
			{
				case DbOperate.Down:
				case DbOperate.BASE:
				case DbOperate.Base:
				case DbOperate.Basic:
				case DbOperate.Business:
				case DbOperate.ChangSha:
				case DbOperate.DB_DOWN:
				case DbOperate.Dapper:
				case DbOperate.DefaultConn:
				case DbOperate.POS_DB:
				case DbOperate.PosBasicData:
				case DbOperate.QUERY:
				case DbOperate.Query:
				case DbOperate.Read:
				case DbOperate.ReadConnection:
				case DbOperate.SA:
				case DbOperate.SQLITE:
				case DbOperate.SQLite:
				case DbOperate.SqLiteDs:
				case DbOperate.SqlLite:
				case DbOperate.Sqlite_BackOffice:
				case DbOperate.Sys:
				case DbOperate.Update:
				case DbOperate.Ver:
				case DbOperate.WriteOne:
				case DbOperate.download:
				case DbOperate.read:
				case DbOperate.up:
					// Down.pos sits in the PosData folder under the application base directory.
					ConnectionString = downConStr;
					break;

				case DbOperate.Up:
				case DbOperate.Bus:
				case DbOperate.DB_UP:
				case DbOperate.DM:
				case DbOperate.Default:
				case DbOperate.Edit:
				case DbOperate.EntityFramework:
				case DbOperate.Insert:
				case DbOperate.POS:
				case DbOperate.SQLite_up:
				case DbOperate.Sale:
				case DbOperate.Sqlite_POS:
				case DbOperate.UnityConnection:
				case DbOperate.Write:
				case DbOperate.Writer:
				case DbOperate.down:
				case DbOperate.upload:
				case DbOperate.write:
					// Up.pos sits in the same PosData folder.
					ConnectionString = upConStr;
					break;

				case DbOperate.Log:
					// The log path is built by plain concatenation of the base directory and
					// DB\log.db, so it relies on BaseDirectory ending with a separator.
					ConnectionString = logConStr;
					break;
				// Every named member is listed above, so only a value cast from an integer outside
				// the enum reaches this branch, and ConnectionString then stays null.
				default:
					break;
			}
		}

        /// <summary>
        /// 析构函数
        /// </summary>
        ~DbHelperSQLite()
		{
			//关闭连接并释放所占用的资源
			CloseConnection();

			// CloseConnection runs first, while _disposed is still false, because CheckDisposed
			// throws once the flag is set; Dispose(false) then only sets the flag without touching
			// Connection or Transaction.
			Dispose(false);
		}

        /// <summary>
        /// 数据库连接
        /// </summary>
		public SQLiteConnection Connection { get; private set; }
        /// <summary>
        /// 数据库事务
        /// </summary>
		public SQLiteTransaction Transaction { get; private set; }

        #region Connection&Transaction

        /// <summary>
        /// 打开数据库连接
        /// </summary>
		public void OpenConnection()
		{
			CheckDisposed();

            //创建一个数据库连接
			if (Connection == null)
			{
				// The connection object is created lazily and reused while it exists;
				// CloseConnection disposes and nulls it, so the next call builds a new one from
				// ConnectionString.
				Connection = new SQLiteConnection();
				Connection.ConnectionString = ConnectionString;
			}

            //打开数据库连接
			if (Connection.State != ConnectionState.Open)
			{
				// Opening only when the state is not Open lets commands run inside a transaction
				// reuse that transaction's connection.
				Connection.Open();
			}
		}

        /// <summary>
        /// 关闭数据库连接
        /// </summary>
		public void CloseConnection()
		{
			CheckDisposed();

            //如果事务存在就不能关闭
			if (Transaction == null)
			{
				// While a transaction is pending the connection is kept open, which is what lets
				// each Execute method's finally block call this without ending the transaction.
				if (Connection != null)
				{
					Connection.Dispose();
					// Nulling the reference makes OpenConnection create a new connection instead
					// of reopening the disposed one.
					Connection = null;
				}
			}
		}

        /// <summary>
        /// 关闭数据库连接
        /// </summary>
		public void Close()
		{
			// Behaves exactly like CloseConnection, including leaving the connection open during a
			// transaction.
			CloseConnection();
		}

        /// <summary>
        /// 开始事务
        /// </summary>
		public void BeginTransaction()
		{
			CheckDisposed();

            //开启数据库连接，防止乱调用事务
			OpenConnection();

            //如果这个事务没有创建
			if (Transaction == null)
			{
				// A second BeginTransaction while one is pending does nothing, so there is no
				// nesting and the first Commit or Rollback ends the whole unit.
				Transaction = Connection.BeginTransaction();
			}
		}

        /// <summary>
        /// 提交事务
        /// </summary>
		public void CommitTransaction()
		{
			// Without a pending transaction both CommitTransaction and RollbackTransaction return
			// without doing anything.
			CheckDisposed();

            //如果这个事务被创建了
			if (Transaction != null)
			{
                //执行事务提交
				Transaction.Commit();
                //释放事务
                Transaction.Dispose();
				// The transaction must be cleared before CloseConnection, otherwise the null check
				// there would keep the connection open.
				Transaction = null;

                //关闭连接
				CloseConnection();
			}
        }

        /// <summary>
        /// 回滚事务
        /// </summary>
		public void RollbackTransaction()
		{
			CheckDisposed();

            //如果这个事务被创建了
			if (Transaction != null)
			{
                //回滚
				Transaction.Rollback();

				//释放事务
				Transaction.Dispose();
				// The transaction is cleared before closing for the same reason as in
				// CommitTransaction.
				Transaction = null;

				//关闭连接
				CloseConnection();
			}
		}

		/// <summary>
		/// 检测是否已经释放资源
		/// </summary>
		private void CheckDisposed()
		{
			if (_disposed)
			{
				// Only methods that call CheckDisposed throw after disposal; the ExecuteSqlTran
				// overloads do not call it.
				throw new ObjectDisposedException("MILELOR.DBUtility.DbHelperSQLite");
			}
		}

        #endregion

        #region DataTable

        /// <summary>
        /// 执行SQL语句，返回DataTable
        /// </summary>
        /// <param name="commandInfo">命令块</param>
        /// <returns>DataTable</returns>
		public DataTable ExecuteDataTable(CommandInfo commandInfo)
		{
			// 检测是否已经释放资源
			CheckDisposed();

			// The connection opened here is closed in finally unless a transaction is pending, in
			// which case CreateCommand enlists the command in it and the connection stays open.
			try
			{
				// 打开数据库连接
				OpenConnection();
				// 创建SQL语句
				var cmd = CreateCommand(CommandType.Text, commandInfo.strSql, commandInfo.SqliteParameters);

				//新建适配器
				var adapter = new SQLiteDataAdapter(cmd);
				//指定data的命令
				adapter.SelectCommand = cmd;
				//新建表
				var dataTable = new DataTable();
				//执行查询
				adapter.Fill(dataTable);

				// The adapter fills the table while the connection is still open; the returned
				// DataTable is disconnected and remains usable after finally closes the
				// connection.
				return dataTable;
			}
			catch (Exception e)
			{
				throw e;
			}
			finally
			{
				// 关闭数据库连接
				CloseConnection();
			}
        }

        /// <summary>
        /// 执行SQL语句，返回DataTable
        /// </summary>
        /// <param name="commandText">命令文本</param>
        /// <param name="parameters">参数</param>
        /// <returns>DataTable</returns>
		public DataTable ExecuteDataTable(string commandText, params SQLiteParameter[] parameters)
		{
			// 检测是否已经释放资源
			CheckDisposed();

			// Same flow as the CommandInfo overload, with the text and parameters passed in
			// directly.
			try
			{
				// 打开数据库连接
				OpenConnection();
				// 创建SQL语句
				var cmd = CreateCommand(CommandType.Text, commandText, parameters);

				//新建适配器
				var adapter = new SQLiteDataAdapter(cmd);
				//指定data的命令
				adapter.SelectCommand = cmd;
				//新建表
				var dataTable = new DataTable();
				//执行查询
				adapter.Fill(dataTable);

				return dataTable;
			}
			catch (Exception e)
			{
				throw e;
			}
			finally
			{
				// 关闭数据库连接
				CloseConnection();
			}
		}

        /// <summary>
        /// 执行SQL语句，返回DataTable
        /// </summary>
        /// <param name="commandText">命令文本</param>
        /// <param name="parameters">参数</param>
        /// <returns>DataTable</returns>
		public DataTable ExecuteDataTableNew(string commandText, params SQLiteParameter[] parameters)
		{
			// Pure alias of ExecuteDataTable(string, params SQLiteParameter[]).
			return ExecuteDataTable(commandText, parameters);
		}

        #endregion 
        
        #region 自增列

        /// <summary>
        /// 获取字段最大值加1
        /// </summary>
        /// <param name="sFieldName">自增字段名称</param>
        /// <param name="sTableName">表名称</param>
        /// <returns></returns>
        public int GetMaxID(string sFieldName, string sTableName)
        {
            // The field and table names are spliced into the text as given. Example:
            // GetMaxID("id", "t") runs select max(id)+1 from t, and if the largest id is 41 the
            // result is 42.
            string strsql = "select max(" + sFieldName + ")+1 from " + sTableName;
            object obj = GetSingle(strsql);
            // On an empty table max() is NULL and NULL+1 stays NULL, which arrives as DBNull, so
            // numbering starts at 1.
            if (obj == null || obj == DBNull.Value)
            {
                return 1;
            }
            else
            {
                // Convert.ToInt32 throws OverflowException when the value is outside the Int32
                // range.
                return Convert.ToInt32(obj);
            }
        }

        #endregion 

        #region 常规单条输出

        /// <summary>
        /// 执行一条SQL语句，返回数据结合中的第一行第一列
        /// </summary>
        /// <param name="commandText">实现静态SQL或者存储过程</param>
        /// <returns>数据集结果中的首行首列，忽略其他行列。如果结果集为空，则返回空(nulll)引用</returns>
        public object GetSingle(string commandText)
        {
            // Each GetSingle overload returns ExecuteScalar's result unchanged: null when the
            // query yields no row, and DBNull.Value when the first cell is NULL.
            object obj = new { };
            CheckDisposed();
            try
            {
                OpenConnection();
                // An empty parameter array is passed, so the command carries no parameters.
                var cmd = CreateCommand(CommandType.Text, commandText, new SQLiteParameter[] { });
                obj = cmd.ExecuteScalar();
                return obj;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// 执行SQL语句，返回数据集结果中的第一行第一列
        /// </summary>
        /// <param name="commandInfo">命令块</param>
        /// <returns>数据集结果中的首行首列</returns>
        public object GetSingle(CommandInfo commandInfo)
        {
            object obj = new { };
            CheckDisposed();
            try
            {
                OpenConnection();
                var cmd = CreateCommand(CommandType.Text, commandInfo.strSql, commandInfo.SqliteParameters);
                obj = cmd.ExecuteScalar();
                return obj;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// 执行一条SQL语句，返回数据结合中的第一行第一列
        /// </summary>
        /// <param name="commandText">实现静态SQL或者存储过程</param>
        /// <param name="parameters">参数</param>
        /// <returns>数据集结果中的首行首列，忽略其他行列。如果结果集为空，则返回空(nulll)引用</returns>
        public object GetSingle(string commandText, SQLiteParameter[] parameters)
        {
            object obj = new { };
            CheckDisposed();
            try
            {
                OpenConnection();
                var cmd = CreateCommand(CommandType.Text, commandText, parameters);
                obj = cmd.ExecuteScalar();
                return obj;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                CloseConnection();
            }
        }
        #endregion 

        #region Exists

        /// <summary>
        /// 执行SQL语句，判断是够存在
        /// </summary>
        /// <param name="strSql">SQL语句</param>
        /// <returns>存在返回True</returns>
        public bool Exists(string strSql)
        {
            // The scalar is read as a number: null or DBNull count as 0, and 0 means false.
            // int.Parse on the text form needs an integer rendering, so a scalar such as 2.5 or a
            // non-numeric string throws FormatException. Example: a count(*) query returning 3
            // gives true.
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
        /// 执行SQL语句，判断是够存在
        /// </summary>
        /// <param name="commandInfo">命令块</param>
        /// <returns>存在返回True</returns>
        public bool Exists(CommandInfo commandInfo)
        {
            // Same zero-versus-nonzero rule as the string overload, applied to the command's SQL
            // and its parameters.
            object obj = GetSingle(commandInfo.strSql, commandInfo.SqliteParameters);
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
        /// 执行带参数的SQL语句，判断是否存在
        /// </summary> 
        public bool Exists(string strSql, params SQLiteParameter[] cmdParms)
        {
            // Same rule again; when no parameters are passed, params supplies an empty array
            // rather than null.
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

        #endregion 

        #region DataSet

        /// <summary>
        /// 执行SQL语句，返回DataSet
        /// </summary>
        /// <param name="commandInfo">命令块</param>
        /// <returns>DataSet</returns>
		public DataSet ExecuteDataSet(CommandInfo commandInfo)
		{
			// 检测是否已经释放资源
			CheckDisposed();

			// A DataSet fill creates one table per result set, so several SELECT statements in one
			// text yield several tables.
			try
			{
				// 打开数据库连接
				OpenConnection();

				SQLiteCommand cmd = CreateCommand(CommandType.Text, commandInfo.strSql, commandInfo.SqliteParameters);
				//新建适配器
				var adapter = new SQLiteDataAdapter(cmd);
				//指定data的命令
				adapter.SelectCommand = cmd;
				//新建表
				var dataSet = new DataSet();
				//执行查询
				adapter.Fill(dataSet);

				return dataSet;
			}
			catch (Exception e)
			{
				throw e;
			}
			finally
			{
				// 关闭数据库连接
				CloseConnection();
			}
        }
        
        /// <summary>
		/// 执行SQL语句，返回DataSet
		/// </summary>
		/// <param name="commandText">命令</param>
		/// <param name="commandParameters">参数</param>
		/// <returns>DataSet</returns>
		public DataSet ExecuteDataSet(string commandText, params SQLiteParameter[] commandParameters)
		{
			// 检测是否已经释放资源
			CheckDisposed();

			// Same flow as the CommandInfo overload.
			try
			{
				// 打开数据库连接
				OpenConnection();

				SQLiteCommand cmd = CreateCommand(CommandType.Text, commandText, commandParameters);
				//新建适配器
				var adapter = new SQLiteDataAdapter(cmd);
				//指定data的命令
				adapter.SelectCommand = cmd;
				//新建表
				var dataSet = new DataSet();
				//执行查询
				adapter.Fill(dataSet);

				return dataSet;
			}
			catch (Exception e)
			{
				throw e;
			}
			finally
			{
				// 关闭数据库连接
				CloseConnection();
			}
        }
        
        #endregion

        #region ExecuteNonQuery

        /// <summary>
        /// 执行SQL语句，受影响的行数
        /// </summary>
        /// <param name="commandInfo">命令块</param>
        /// <returns>受影响的行数</returns>
        public int ExecuteNonQuery(CommandInfo commandInfo)
		{
			// 检测是否已经释放资源
			CheckDisposed();

			// The row count comes straight from ExecuteNonQuery; inside a pending transaction the
			// connection stays open after the finally block.
			try
			{
				// 打开数据库连接
				OpenConnection();

				// 生成命令
				var cmd = CreateCommand(CommandType.Text, commandInfo.strSql, commandInfo.SqliteParameters);

                //返回结果
				return cmd.ExecuteNonQuery();
			}
			catch (Exception e)
			{
				throw e;
			}
			finally
			{
				// 关闭数据库连接
				CloseConnection();
			}
        }

		/// <summary>
		/// 执行SQL语句，受影响的行数
        /// 执行等价UPDATE, INSERT, DELETE三类SQL语句，如果其他类型的语句也可执行，返回值总是返回-1.
		/// </summary>
		/// <param name="commandText">命令文本</param>
		/// <param name="commandParameters">参数</param>
		/// <returns>受影响的行数</returns>
		public int ExecuteNonQuery(string commandText, params SQLiteParameter[] commandParameters)
		{
			// 检测是否已经释放资源
			CheckDisposed();

			// Same flow as the CommandInfo overload, with explicit text and parameters.
			try
			{
				// 打开数据库连接
				OpenConnection();

				// 生成命令
				var cmd = CreateCommand(CommandType.Text, commandText, commandParameters);

                //返回结果
				return cmd.ExecuteNonQuery();
			}
			catch (Exception e)
			{
				throw e;
			}
			finally
			{
				// 关闭数据库连接
				CloseConnection();
			}
        }

        /// <summary>
        /// 在当前事务中执行SQL语句
        /// </summary>
        /// <param name="commandInfo">命令块</param>
        /// <returns>0</returns>
        public int ExecuteSqlTran(CommandInfo commandInfo)
        {
            // This does not open the connection or check disposal. CreateCommand uses Connection
            // directly, so a live connection must already exist, as BeginTransaction provides.
            try
            {
                // 生成命令
                var cmd = CreateCommand(CommandType.Text, commandInfo.strSql, commandInfo.SqliteParameters);
                //设置Command的事务
                cmd.Transaction = Transaction;
                //执行命令
                int result = cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                throw e;
            }

            // Returns 0 whatever the number of affected rows.
            return 0;
        }

        /// <summary>
        /// 在当前事务中执行多条SQL语句
        /// </summary>
        /// <param name="commandInfos">命令块列表</param>
        /// <returns>0</returns>
        public int ExecuteSqlTran(List<CommandInfo> commandInfos)
        {
            // Statements run in list order on the same transaction. An exception from any
            // statement stops the loop and propagates, and the earlier statements stay applied in
            // the pending transaction until the caller commits or rolls back. The summed count is
            // kept in result, but the method returns 0.
            int result = 0;
            try
            {
                foreach (CommandInfo info in commandInfos)
                {
                    // 生成命令
                    var cmd = CreateCommand(CommandType.Text, info.strSql, info.SqliteParameters);
                    //设置Command的事务
                    cmd.Transaction = Transaction;
                    result += cmd.ExecuteNonQuery();
                }
            }
            catch (Exception e)
            {
                throw e;
            }

            return 0;
        }

        /// <summary>
        /// 在当前事务中执行SQL语句
        /// </summary>
        /// <param name="cmdText">命令文本</param>
        /// <param name="commandParameters">参数</param>
        /// <returns>0</returns>
        public int ExecuteSqlTran(string cmdText, params SQLiteParameter[] commandParameters)
        {
            // Same as the CommandInfo overload: the connection is not opened, the command joins
            // the current Transaction, and the method returns 0.
            try
            {
                // 生成命令
                var cmd = CreateCommand(CommandType.Text, cmdText, commandParameters);
                //设置Command的事务
                cmd.Transaction = Transaction;
                //执行命令
                int result = cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                throw e;
            }

            return 0;
        }
        #endregion

        #region ExecuteScalar

        /// <summary>
        /// 执行查询语句，返回第一行第一列值
        /// </summary>
        /// <param name="commandInfo">命令块</param>
        /// <returns>第一行第一列值</returns>
        public object ExecuteScalar(CommandInfo commandInfo)
        {
            // 检测是否已经释放资源
            CheckDisposed();

            // Returns the scalar unchanged, with the same null and DBNull meaning as GetSingle.
            try
            {
                // 打开数据库连接
                OpenConnection();

                // 生成命令
                var cmd = CreateCommand(CommandType.Text, commandInfo.strSql, commandInfo.SqliteParameters);

                return cmd.ExecuteScalar();
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                // 关闭数据库连接
                CloseConnection();
            }
        }

        /// <summary>
        /// 执行查询语句，返回第一行第一列值 
        /// </summary>
        /// <param name="commandText">载入并执行批量的SQL语句</param>
        /// <param name="commandParameters">执行SQL语句命令的参数</param>
        /// <returns>第一行第一列值</returns>
		public object ExecuteScalar(string commandText, params DbParameter[] commandParameters)
		{
			// 检测是否已经释放资源
			CheckDisposed();

			// Same flow as the CommandInfo overload, taking base DbParameter values.
			try
			{
                // 打开数据库连接
                OpenConnection();

                // 生成命令
				SQLiteCommand cmd = CreateCommand(CommandType.Text, commandText, commandParameters);

				return cmd.ExecuteScalar();
			}
			catch (Exception e)
			{
				throw e;
			}
			finally
			{
				// 关闭数据库连接
				CloseConnection();
			}
        }

        #endregion

        #region List<T>,IList<T>

        /// <summary>
        /// 执行DbDataReader，返回泛型结合
        /// </summary>
        /// <typeparam name="T">泛型</typeparam>
        /// <param name="commandType">命令类型</param>
        /// <param name="commandText">命令语句</param>
        /// <param name="commandParameters">参数列表</param>
        /// <returns>泛型结合</returns>
		public IList<T> ExecuteReaderList<T>(CommandType commandType, string commandText, params DbParameter[] commandParameters)
		{
			// 检测是否已经释放资源
			CheckDisposed();

			// The reader is consumed completely inside using, before finally closes the
			// connection, so the list is fully built when it is returned.
			try
			{
				// 打开数据库连接
				OpenConnection();

				// 生成命令
				var cmd = CreateCommand(commandType, commandText, commandParameters);
				//执行DataReader
				using (DbDataReader dataReader = cmd.ExecuteReader())
				{
					//创建结果
					var result = ToList<T>(dataReader);

					return result;
				}
			}
			catch (Exception e)
			{
				throw e;
			}
			finally
			{
				// 关闭数据库连接
				CloseConnection();
			}
        }

        /// <summary>
        /// 执行DbDataReader，返回对象
        /// </summary>
        /// <typeparam name="T">泛型</typeparam>
        /// <param name="commandType">命令类型</param>
        /// <param name="commandText">命令语句</param>
        /// <param name="commandParameters">参数</param>
        /// <returns>对象实体</returns>
		public T ExecuteReaderObject<T>(CommandType commandType, string commandText, params DbParameter[] commandParameters)
		{
			// An empty result throws ArgumentOutOfRangeException from list[0]; when several rows
			// come back, all are mapped and only the first is returned.
			var list = ExecuteReaderList<T>(commandType, commandText, commandParameters);
			return list[0];
        }

        /// <summary>
        /// 执行DbDataReader，返回泛型结合
        /// </summary>
        /// <typeparam name="T">泛型</typeparam>
        /// <param name="commandText">命令语句</param>
        /// <param name="commandParameters">参数</param>
        /// <returns>泛型结合</returns>
		public IList<T> ExecuteList<T>(string commandText, params DbParameter[] commandParameters)
		{
			// Shortcut that fixes the command type to CommandType.Text.
			return ExecuteReaderList<T>(CommandType.Text, commandText, commandParameters);
        }
        #endregion

        #region protected

        /// <summary>
        /// 创建DbCommand对象
        /// </summary>
        /// <param name="commandType">命令类型（存储过程、命令文本、表地址等）</param>
        /// <param name="commandText">命令语句</param>
        /// <param name="commandParameters">参数</param>
        /// <returns>DbCommand对象</returns>
		private SQLiteCommand CreateCommand(CommandType commandType, string commandText, params DbParameter[] commandParameters)
		{
			// Relies on Connection already being set, so callers open the connection or begin a
			// transaction first.
			SQLiteCommand cmd = Connection.CreateCommand();
			//设置语句类型
			cmd.CommandText = commandText;
			// 设置命令类型
			cmd.CommandType = commandType;
			// 添加参数
			if (commandParameters != null) cmd.Parameters.AddRange(commandParameters);
			//如果事务已经创建，就设置该命令的事务
			if (Transaction != null)
			{
				// Enlisting here is what ties commands from the plain Execute methods into a
				// pending transaction.
				cmd.Transaction = Transaction;
			}

			return cmd;
		}

        /// <summary>
        /// 将SqlDataReader数据转类至List<></summary>
        /// <typeparam name="T">泛型</typeparam>
        ///<param name="dbDataReader">DbDataReader</param>
        /// <returns>泛型结合</returns>
		private IList<T> ToList<T>(DbDataReader dbDataReader)
		{
			var type = typeof(T);
			IList<T> result = null;

			// Value types and string are read from the first column of each row; any other type is
			// treated as an entity filled by name. Nullable<int> counts as a value type and takes
			// the first branch.
			if (type.IsValueType || type == typeof(string))
			{
				result = CreateValue<T>(dbDataReader, type);
			}
			else
			{
				result = CreateObject<T>(dbDataReader, type);
			}

			// The reader is disposed here, and ExecuteReaderList's using block disposes it again.
			dbDataReader.Dispose();

			return result;
        }

        /// <summary>
        /// 创建对象
        /// </summary>
        /// <typeparam name="T">泛型</typeparam>
        /// <param name="dbDataReader"></param>
        /// <param name="type">类型</param>
        /// <returns>泛型实体</returns>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Unrestricted = true)]
		private IList<T> CreateObject<T>(DbDataReader dbDataReader, Type type)
		{
			// Properties are fetched once and scanned for every column; matching uses
			// string.Equals, so column and property names must match exactly, including case.
			IList<T> result = new List<T>();
			//获取该泛型的属性
			PropertyInfo[] propertyInfoArray = type.GetProperties();

            //读取执行DbDataReader返回的数据
			while (dbDataReader.Read())
			{
				T local;
				try
				{
					//构造实例
					local = Activator.CreateInstance<T>();
				}
				catch
				{
					// Types without a usable parameterless constructor are created uninitialized:
					// no constructor or field initializer runs, and every field keeps its zero
					// default.
					local = (T)System.Runtime.Serialization.FormatterServices
						.GetUninitializedObject(type);
				}
				//循环遍历表中值
				for (int i = 0; i < dbDataReader.FieldCount; i++)
				{
					//获得字段名
					string dbName = dbDataReader.GetName(i);

					// Columns with no matching property are ignored, and properties with no
					// matching column keep their initial values.
					foreach (PropertyInfo propertyInfo in propertyInfoArray)
					{
						//如果字段名等于属性名
						if (dbName.Equals(propertyInfo.Name))
						{
							//设置实例的值为对应名称的值
							object dbValue = dbDataReader[propertyInfo.Name];
							// A NULL cell leaves the property at its initial value instead of
							// assigning null.
							if (dbValue != DBNull.Value)
							{
								// Nullable properties are converted to their underlying type, so
								// an int? property receives Convert.ChangeType(value,
								// typeof(int)); for example a SQLite integer 5 read as long
								// becomes int 5. A failed conversion throws out through
								// ExecuteReaderList.
								Type targetType = Nullable.GetUnderlyingType(propertyInfo.PropertyType) ?? propertyInfo.PropertyType;
								propertyInfo.SetValue(local, Convert.ChangeType(dbValue, targetType), null);
							}
							//跳出循环
							break;
						}
					}
				}
				//将实体对象放进结果集中
				result.Add(local);
			}

			return result;
		}

        /// <summary>
        /// 创建类型
        /// </summary>
        /// <typeparam name="T">泛型</typeparam>
        /// <param name="dbDataReader">DbDataReaer</param>
        /// <param name="type">类型</param>
        /// <returns>泛型类实体</returns>
		private IList<T> CreateValue<T>(DbDataReader dbDataReader, Type type)
		{
			IList<T> result = new List<T>();

            //读取执行结果中的数据
			while (dbDataReader.Read())
			{
				//转换值类型
				object dbValue = dbDataReader[0];
				// Only column 0 is used. NULL maps to default(T) for value types, which is 0 for
				// int and null for int?; any other value is converted to T, or to its underlying
				// type when T is nullable.
				T value = (dbValue == DBNull.Value && type.IsValueType)
					? default(T)
					: (T)Convert.ChangeType(dbValue, Nullable.GetUnderlyingType(type) ?? type);
				//将实体对象放进结果集中
				result.Add(value);
			}

			return result;
        }
        #endregion 




        /// <summary>
        /// The flag is set before anything is released, so a repeated call returns at once; managed
        /// members are released only when disposing is true.
        /// </summary>
        protected virtual void Dispose(bool disposing)
		{
			//如果已经释放资源，返回
			if (_disposed)
			{
				//已经释放资源
				return;
			}

            //(只调用此方法一次)，释放SqlTransaction和SqlConnection的资源
			_disposed = true;

            //如果是主动调用此方法的，
			if (disposing)
			{
                //如果事务已经创建
				if (Transaction != null)
				{
					// A transaction still pending here is disposed without Commit being called.
					Transaction.Dispose();
					Transaction = null;
				}

                //如果连接已经创建
				if (Connection != null)
				{
					Connection.Dispose();
					Connection = null;
				}
			}
		}
		/// <summary>
		/// Used by using blocks; after it, methods that call CheckDisposed throw
		/// ObjectDisposedException.
		/// </summary>
		public void Dispose()
		{
            //(只调用此方法一次)，释放资源
			Dispose(true);
            //请求垃圾回收器不要调用指定对象的Finalize方法
			GC.SuppressFinalize(this);
		}
	}

    /// <summary>
    /// 数据库操作类型
    /// </summary>
    public enum DbOperate
    {
        /// <summary>
        /// 主库操作
        /// </summary>
        Down,
        /// <summary>
        /// 日志库操作
        /// </summary>
        Log,
        /// <summary>
        /// These members have no comment of their own; the database each one uses is set only by
        /// the constructor's case groups.
        /// </summary>
        BASE,
        Base,
        Basic,
        Bus,
        Business,
        ChangSha,
        DB_DOWN,
        DB_UP,
        DM,
        Dapper,
        Default,
        DefaultConn,
        Edit,
        EntityFramework,
        Insert,
        POS,
        POS_DB,
        PosBasicData,
        QUERY,
        Query,
        Read,
        ReadConnection,
        SA,
        SQLITE,
        SQLite,
        SQLite_up,
        Sale,
        SqLiteDs,
        SqlLite,
        Sqlite_BackOffice,
        Sqlite_POS,
        Sys,
        UnityConnection,
        Up,
        Update,
        Ver,
        Write,
        WriteOne,
        Writer,
        down,
        download,
        read,
        up,
        upload,
        write
    };
}
