/*
 * Wraps System.Data.SQLite access to one database file under the application's startup folder. An
 * instance can keep a shared Connection, which OpenConnection creates lazily and CloseConnection
 * releases, and CreateCommand builds commands on it, enlisting the Transaction property when that
 * is set. ExecuteDataTable and the list-based ExecuteNonQuery ignore this shared state and open a
 * fresh connection for each call; ExecuteNonQuery runs all its statements in one transaction.
 */
using System;
using System.Data.SQLite;
using System.Data.Common;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MILELOR.Food.Transfer.Instal
{
    public class DbHelperSQLite
    {
        /// <summary>
        /// 获取或设置DB连接字符串

        /// </summary>
        private string upConStr = string.Format("Data Source={0}\\Update\\updata\\DB\\SqlScript.pos", Application.StartupPath);
        /// <summary>
        /// Set once by the constructor; both the shared Connection and the one-argument
        /// ExecuteDataTable read it.
        /// </summary>
        private string ConnectionString { set; get; }

        public DbHelperSQLite()
        {
            ConnectionString = upConStr;    //获得DB连接字符串
        }

        /// <summary>
        /// When true, CheckDisposed makes CloseConnection and OpenConnection throw
        /// ObjectDisposedException.
        /// </summary>
        private bool _disposed = false;         //指定当前DB实例(this)是否被释放

        //auto check if disposed;if disposed,throw exception.
        private void CheckDisposed()
        {
            if (_disposed)
            {
                throw new ObjectDisposedException("");      //如果对象已经销毁 [数据库实例已经销毁]
            }
        }

        /// <summary>
        /// 获取对象事务属性[和对象绑定]
        /// </summary>
        public SQLiteTransaction Transaction
        {
            get;
            private set;
        }

        /// <summary>
        /// 数据库Connection
        /// </summary>
        public SQLiteConnection Connection
        {
            get;
            private set;
        }



        /// <summary>
        /// 关闭数据库Connection,如果开启的话
        /// </summary>
        public void CloseConnection()
        {
            CheckDisposed();    //检查数据库是否已经销毁

            // While a Transaction is set the connection stays open, so commands enlisted in that
            // transaction keep their connection.
            if (Transaction == null)
            {
                if (Connection != null)
                {
                    Connection.Close();
                    Connection.Dispose();
                    // Clearing the reference makes the next OpenConnection build a new connection.
                    Connection = null;
                }
            }
        }

        /// <summary>
        /// 打开数据库Connection,如果关闭的话(启动程序第一步打开DB)
        /// </summary>
        public void OpenConnection()
        {
            CheckDisposed();    //检查DB实例是否已经销毁

            //1. 如果和数据建立连接  [只有Connection处于Close或者即将被Close该状态才可以和数据建立连接]
            if (Connection == null)
            {
                Connection = new SQLiteConnection();                //创建一个DB连接对象
                Connection.ConnectionString = ConnectionString;     //  获取连接字符串  -- 设置与数据库建立连接的参数
            }

            //2. 检查Connection是否和数据库建立了连接[如果DB连接没有和数据库建立连接，则重新连接]
            if (Connection.State != ConnectionState.Open)
            {
                Connection.Open();      //建立和Connection(Close or  to Close)
            }
        }


        #region DataTable的方式查询
        /// <summary>
        /// DataTable的方式查询
        /// </summary>
        /// <param name="commandText"></param>
        /// <returns></returns>
        public DataTable ExecuteDataTable(string commandText)
        {
            // Opens its own connection from ConnectionString, separate from the shared Connection,
            // and disposes it before the filled table is returned.
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(ConnectionString))
                {
                    using (SQLiteCommand cmd = conn.CreateCommand())
                    {
                        cmd.CommandText = commandText;
                        cmd.CommandType = System.Data.CommandType.Text;
                        conn.Open();

                        SQLiteDataAdapter da = new SQLiteDataAdapter(cmd);
                        da.SelectCommand = cmd;
                        DataTable dt = new DataTable();
                        da.Fill(dt);

                        return dt;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// DataTable的方式查询
        /// </summary>
        /// <param name="commandText"></param>
        /// <returns></returns>
        public DataTable ExecuteDataTable(string commandText, string conn)
        {
            // Same as the other overload, but conn here is a connection string, not a connection
            // object.
            try
            {
                using (SQLiteConnection connn = new SQLiteConnection(conn))
                {
                    using (SQLiteCommand cmd = connn.CreateCommand())
                    {
                        cmd.CommandText = commandText;
                        cmd.CommandType = System.Data.CommandType.Text;
                        connn.Open();

                        SQLiteDataAdapter da = new SQLiteDataAdapter(cmd);
                        da.SelectCommand = cmd;
                        DataTable dt = new DataTable();
                        da.Fill(dt);

                        return dt;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        #endregion

        /// <summary>
        /// 创建SQLiteCommand命令(封装)
        /// </summary>
        /// <param name="commandType"></param>
        /// <param name="commandText"></param>
        /// <param name="commandParameters"></param>
        /// <returns></returns>
        private SQLiteCommand CreateCommand(CommandType commandType, string commandText, params DbParameter[] commandParameters)
        {

            // OpenConnection must have run first, because the command is created from the shared
            // Connection.
            SQLiteCommand cmd = Connection.CreateCommand();

            cmd.CommandText = commandText;
            cmd.CommandType = commandType;

            if (commandParameters != null)
                cmd.Parameters.AddRange(commandParameters);         //给SQL命令加入参数

            if (Transaction != null)
            {
                cmd.Transaction = Transaction;     //注册SQL命令事务
            }

            return cmd;
        }

        /// <summary>
        /// 执行SQL执行[是否成功执行SQL? Retutn T/F]
        /// </summary>
        /// <param name="commandText"></param>
        /// <returns></returns>
        public bool ExecuteNonQuery(string connectionString, List<string> commandText)
        {
            bool Boolmsg = false;

            // A null or empty connection string throws ArgumentNullException before any connection
            // is made.
            if (connectionString == null || connectionString.Length == 0)
            {
                throw new ArgumentNullException("connectionString");
            }

            using (SQLiteConnection con = new SQLiteConnection(connectionString))
            {
                con.Open();
                // This local Transaction hides the Transaction property, so the batch never uses
                // or changes the instance's shared transaction.
                SQLiteTransaction Transaction = con.BeginTransaction();
                SQLiteCommand cmd = con.CreateCommand();

                try
                {
                    cmd.Transaction = Transaction;

                    // All statements share one command and one transaction; Commit runs only after
                    // every statement has succeeded, and an SQLiteException rolls all of them back
                    // before it is rethrown.
                    for (int i = 0; i < commandText.Count; i++)
                    {
                        cmd.CommandText = commandText[i];
                        cmd.ExecuteNonQuery();
                    }
                    Transaction.Commit();
                    Boolmsg = true;
                }
                catch (SQLiteException ex)
                {
                    Boolmsg = false;
                    Transaction.Rollback();
                    throw ex;
                }
                finally
                {
                    cmd.Dispose();
                    Transaction.Dispose();
                }
            }
            return Boolmsg;
        }
    }
}
