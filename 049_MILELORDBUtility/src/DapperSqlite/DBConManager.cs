using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Threading;

namespace MILELOR.DBUtility.DapperSqlite
{
    /// <summary>
    /// SQLite连接管理
    /// </summary>
    public static class DBConManager
    {
        /// <summary>
        /// 各数据库是否正在被查询
        /// </summary>
        public static Dictionary<DbOperate, bool> isQuery;

        private static Dictionary<string, IDbConnection> dicConn = new Dictionary<string, IDbConnection>();

        private static Dictionary<string, IDbConnection> dicQueryConn = new Dictionary<string, IDbConnection>();

        /// <summary>
        /// 获取增删改连接，用完后以guid调用SetDBUnUser
        /// </summary>
        public static IDbConnection GetConnectionByType(string guid, DbOperate dbType, int reTryNum)
        {
            IDbConnection conn = OpenConnection(dbType, reTryNum);
            lock (dicConn)
            {
                dicConn[guid] = conn;
            }
            return conn;
        }

        /// <summary>
        /// 释放增删改连接
        /// </summary>
        public static void SetDBUnUser(string guid, DbOperate dbType)
        {
            IDbConnection conn;
            lock (dicConn)
            {
                if (dicConn.TryGetValue(guid, out conn))
                {
                    dicConn.Remove(guid);
                }
            }
            if (conn != null)
            {
                conn.Dispose();
            }
        }

        /// <summary>
        /// 获取查询连接，用完后在同一线程调用SetQueryDBUnUser
        /// </summary>
        public static IDbConnection GetQueryConByType(DbOperate dbType, int reTryNum)
        {
            IDbConnection conn = OpenConnection(dbType, reTryNum);
            lock (dicQueryConn)
            {
                dicQueryConn[QueryKey(dbType)] = conn;
            }
            return conn;
        }

        /// <summary>
        /// 释放查询连接
        /// </summary>
        public static void SetQueryDBUnUser(DbOperate dbType)
        {
            IDbConnection conn;
            lock (dicQueryConn)
            {
                if (dicQueryConn.TryGetValue(QueryKey(dbType), out conn))
                {
                    dicQueryConn.Remove(QueryKey(dbType));
                }
            }
            if (conn != null)
            {
                conn.Dispose();
            }
        }

        private static string QueryKey(DbOperate dbType)
        {
            return dbType + "_" + Thread.CurrentThread.ManagedThreadId;
        }

        /// <summary>
        /// 试开连接，失败时重试reTryNum次；交出时连接已关闭，由调用方打开
        /// </summary>
        private static IDbConnection OpenConnection(DbOperate dbType, int reTryNum)
        {
            string conStr;
            using (DbHelperSQLite helper = new DbHelperSQLite(dbType))
            {
                conStr = helper.ConnectionString;
            }
            for (int i = 0; ; i++)
            {
                SQLiteConnection conn = new SQLiteConnection(conStr);
                try
                {
                    conn.Open();
                    conn.Close();
                    return conn;
                }
                catch (SQLiteException)
                {
                    conn.Dispose();
                    if (i >= reTryNum)
                    {
                        throw;
                    }
                    Thread.Sleep(100);
                }
            }
        }
    }
}
