/*
 * Lazily builds and hands out two shared SQLite helpers, one created for editing and one for
 * querying. Each sits behind its own lock, so concurrent first callers get a single instance.
 * CloseDbAll closes and drops both, then clears the connection pools, so the next Up or Down
 * access builds a new helper.
 */
using MILELOR.DBUtility;

namespace MILELOR.Cloud.POS.DAL
{
    public static class DBProxy
    {
        private static DbHelperSQLite up;
        private static DbHelperSQLite down;
        public static DbHelperSQLite Up
        {
            get
            {
                lock (lockup)
                {
                    if (up == null)
                    {
                        up = new DbHelperSQLite(DbOperate.Edit);
                    }
                    return up;
                }
            }
        }
        public static DbHelperSQLite Down
        {
            get
            {
                lock (lockdown)
                {
                    if (down == null)
                    {
                        down = new DbHelperSQLite(DbOperate.Query);
                    }
                    return down;
                }
            }
        }

        private readonly static object lockup = new object();
        private readonly static object lockdown = new object();
        /// <summary>
        /// 关闭数据库
        /// </summary>
        public static void CloseDbAll()
        {
            // Each lock is taken and released in turn, never both at once. Setting the field to
            // null makes the next getter call create a fresh helper.
            lock (lockdown)
            {
                if (down != null)
                {
                    down.Close();
                    down = null;
                }
            }
            lock (lockup)
            {
                if (up != null)
                {
                    up.Close();
                    up = null;
                }
            }
            //清除数据库连接池
            System.Data.SQLite.SQLiteConnection.ClearAllPools();
        }
    }
}
