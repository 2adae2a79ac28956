/*
 * Lazily creates two shared SQLite helpers, one built from DbOperate.Up and one from
 * DbOperate.Down, each guarded by its own lock so concurrent callers get the same instance.
 * CloseDbAll closes, disposes and clears both, so the next property access builds a fresh helper,
 * and then clears the SQLite connection pools.
 */
using MILELOR.DBUtility;
using System.Data.SqlClient;
using System.Data.SQLite;

namespace MILELOR.Cloud.POS.Transfer.DAL
{
    /// <summary>
    /// 数据库访问代理
    /// 在此进行多数据库的切换
    /// </summary>
    public static class DBProxy
    {

        //主数据库对象
        private static readonly object lockup = new object();
        private static DbHelperSQLite up;
        public static DbHelperSQLite Up
        {
            get
            {
                lock (lockup)
                {
                    // Checked inside the lock, because another thread may have created the
                    // helper, or CloseDbAll cleared it, while this one waited.
                    if (up == null)
                    {
                        up = new DbHelperSQLite(DbOperate.Up);
                    }
                    return up;
                }
            }
        }

        //从数据库对象
        private static readonly object lockdown = new object();
        private static DbHelperSQLite down;
        public static DbHelperSQLite Down
        {
            get
            {
                lock (lockdown)
                {
                    if (down == null)
                    {
                        // Same lazy pattern as Up, under a separate lock so the two helpers never
                        // block each other.
                        down = new DbHelperSQLite(DbOperate.Down);
                    }
                    return down;
                }
            }
        }

        public static void CloseDbAll()
        {
            // Each lock is taken and released in turn, never nested, so this cannot deadlock
            // against a getter holding the other lock.
            lock (lockdown)
            {
                if (down != null)
                {
                    down.Close();
                    down.Dispose();
                    // Clearing the field makes the next Down access build a new helper instead of
                    // returning the disposed one.
                    down = null;
                }
            }
            lock (lockup)
            {
                if (up != null)
                {
                    up.Close();
                    up.Dispose();
                    up = null;
                }
            }
            // Runs after both helpers are closed, so pooled connections they returned to the pool
            // are also closed.
            SQLiteConnection.ClearAllPools();
        }
    }
}
