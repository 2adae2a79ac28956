/*
 * Caches one DbHelper per softid in a static dictionary so callers reuse a helper instead of
 * building a new one each time. GetDbHelper checks the cache under a lock. On a miss it checks
 * again and adds a new helper inside a second lock, so two threads racing on the same softid end
 * with one cached helper.
 */
using MILELOR.DBUtility;
using MILELOR.Food.DAL.ZalmeRia;
using MILELOR.Food.Model;
using MILELOR.Utility;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace MILELOR.Food.DAL.ZalmeRia
{
    public static class AliStaticModel
    {
        /// <summary>
        /// 获取Ali连接对象
        /// </summary>
        /// <param name="softid"></param>
        /// <returns></returns>
        public static DbHelper GetDbHelper(int? softid)
        {
            Log.WriteDebug(typeof(AliStaticModel), $"softid:{softid}");
            DbHelper dbHelper;
            bool found;
            lock (locker)
            {
                // softid.Value throws InvalidOperationException when softid is null, before any
                // lookup.
                found = isExist(softid.Value, out dbHelper);
            }
            if (found)
            {
                Log.WriteDebug($"softid:{softid.Value} NO:1");
                return dbHelper;
            }
            else
            {
                lock (locker)
                {
                    // Another thread may have added the helper between the two locks. This second
                    // check returns that helper instead of adding a duplicate key, which
                    // Dictionary.Add would reject with an exception.
                    if (isExist(softid.Value, out dbHelper))
                    {
                        Log.WriteDebug($"softid:{softid.Value} NO:2");
                        return dbHelper;
                    }
                    dbHelper = new DbHelper(softid.Value);
                    Log.WriteDebug($"softid:{softid.Value} NO:3");
                    AliDB.Add(softid.Value, dbHelper);
                    return dbHelper;
                }
            }
        }
        /// <summary>
        /// 获取已缓存的数据库连接对象
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="connstr"></param>
        /// <returns></returns>
        private static bool isExist(int softid, out DbHelper connstr)
        {
            bool rs = false;
            connstr = null;
            // A linear scan over the dictionary, so both lookups run inside the lock.
            foreach (var item in AliDB)
            {
                if (item.Key == softid)
                {
                    connstr = item.Value;
                    rs = true;
                    break;
                }
            }
            return rs;
        }
        /// <summary>
        /// Keyed by softid; this class adds entries and never removes them.
        /// </summary>
        public static Dictionary<int, DbHelper> AliDB = new Dictionary<int, DbHelper>();
        private static object locker = new object();
    }
}
