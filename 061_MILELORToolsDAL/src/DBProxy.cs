/*
 * Lazily creates and caches two SQLite helpers, one for DbOperate.up and one for DbOperate.down,
 * each behind its own lock so initializing one never waits on the other. CloseDbAll closes,
 * disposes and nulls both, so the next property read builds a fresh helper.
 */
using MILELOR.DBUtility;
using MILELOR.Tools.Model;
using Dapper;
using System.Data.SQLite;

namespace MILELOR.Tools.DAL
{
    public static class DBProxy
    {
        private static readonly object lockup = new object();
        private static readonly object lockdown = new object();
        private static DbHelperSQLite up = null;
        private static DbHelperSQLite down = null;
        public static DbHelperSQLite Up
        {
            get
            {
                lock (lockup)
                {
                    // Checked inside the lock so that threads that queued behind the
                    // first creator reuse its helper instead of building a second one.
                    if (up == null)
                    {
                        up = new DbHelperSQLite(DbOperate.up);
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
                        down = new DbHelperSQLite(DbOperate.down);
                    }
                    return down;
                }
            }
        }

        /// <summary>
        /// Takes the two locks one after the other, never nested, so it cannot deadlock with the
        /// getters, which each hold a single lock.
        /// </summary>
        public static void CloseDbAll()
        {
            lock (lockdown)
            {
                if (down!=null)
                {
                    down.Close();
                    down.Dispose();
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
            // Runs after both helpers are released so that pooled connections they used are closed
            // too.
            SQLiteConnection.ClearAllPools();
        }
    }
}
