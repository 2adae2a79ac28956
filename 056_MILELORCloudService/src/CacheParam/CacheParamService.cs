/*
 * Resolves system parameter values by number through a static MCache named SyParamCache, loading
 * misses from DalSystem through a fallback chain that runs from the current branch to the shared
 * 0000 branch, then to software-level and global values. GetCacheValue wraps the lookup and
 * records each parameter number that produced a non-empty value in DickeyValuesLocal, so
 * RefreshAllCache can clear the cache and re-read those numbers. All state is static and shared,
 * and SyncObj serialises the lookups and the record of numbers. Callers can drop or overwrite
 * entries through RemoveCache, RemoveAllCache and AddCacheSet.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Utility;
using MILELOR.Utility.BWMemoryCaChe;

namespace MILELOR.Cloud.Service.CacheParam
{
    /// <summary>
    /// 参数服务
    /// </summary>
    public class CacheParamService
    {
        /// <summary>
        /// Guards the cache lookup and DickeyValuesLocal; the lock is re-entrant, so GetCacheValue
        /// can call GetSysCacheValue while RefreshAllCache holds it without deadlocking.
        /// </summary>
        protected static readonly object SyncObj = new object();
        private static MCache LocalCache = null;

        static CacheParamService()
        {
            if (LocalCache == null)
                LocalCache = new MCache("SyParamCache");
            DickeyValuesLocal = new Dictionary<string, string>();
        }

        private static DalSystem dalsystem = new DalSystem();

        public static bool BoolCacheValue(string sysid, bool bBranch = false)

        {
            try
            {
                // True only for the exact string "1"; an empty value, "0" or the single space
                // returned after a lookup error all give false.
                return (GetCacheValue(sysid, bBranch) == "1");
            }
            catch (Exception ex)
            {
                throw new Exception("参数bool比较异常，" + ex);
            }
        }
        /// <summary>
        /// 获取参数缓存值
        /// 不区分门店
        /// </summary>
        /// <param name="sysid">参数编号</param>
        /// <param name="bBranch"></param>
        /// <returns></returns>
        public static string GetCacheValue(string sysid, bool bBranch = false)
        {
            string value = GetSysCacheValue(sysid, bBranch);
            if (!string.IsNullOrEmpty(value))
            {
                lock (SyncObj)
                {
                    // Only the key is used later, by RefreshAllCache; a number that is already
                    // recorded keeps its first value.
                    if (!DickeyValuesLocal.ContainsKey(sysid))
                        DickeyValuesLocal.Add(sysid, value);
                }
            }
            return value;
        }

        /// <summary>
        /// 获取参数缓存值
        /// </summary>
        /// <param name="sysid"></param>
        /// <param name="bBranch"></param>
        /// <returns></returns>
        public static string GetSysCacheValue(string sysid, bool bBranch = false)
        {
            lock (SyncObj)
            {
                string ret = string.Empty;
                try
                {
                    // Branch lookups use the key sysid|0000 so they do not share an entry with the
                    // fallback lookup of the same number; RemoveCache drops both forms.
                    object value = LocalCache.Get(bBranch ? sysid + "|0000" : sysid, (sysID) =>
                    {
                        //获取门店参数值
                        if (bBranch)
                            return dalsystem.GetBranchValue(SysPara.softid.ToStringEx(), "0000", sysid);
                        else
                        {
                            // Fallback order is current branch, shared branch 0000, current
                            // software id, then software id "0"; the first non-empty result is
                            // returned, and the last lookup's result is returned even if empty.
                            ret = dalsystem.GetBranchValue(SysPara.softid.ToStringEx(), SysPara.BranchNo, sysid);
                            if (!string.IsNullOrEmpty(ret))
                                return ret;
                            else
                            {
                                ret = dalsystem.GetBranchValue(SysPara.softid.ToStringEx(), "0000", sysid);
                                if (!string.IsNullOrEmpty(ret))
                                    return ret;
                                else
                                {
                                    ret = dalsystem.GetValue(SysPara.softid.ToStringEx(), sysid);

                                    if (!string.IsNullOrEmpty(ret))
                                        return ret;
                                    else
                                    {
                                        ret = dalsystem.GetValue("0", sysid);
                                        return ret;
                                    }
                                }
                            }
                        }
                    });

                    return Convert.ToString(value);
                }
                catch (Exception ex)
                {
                    MILELOR.Utility.Log.WriteLog(typeof(CacheParamService), "参数值：" + sysid + ex);
                    // The error is logged with the parameter number and a single space is
                    // returned, which GetCacheValue then records like a real value.
                    return " ";
                }
            }
        }

        /// <summary>
        /// 刷新指定Key的值
        /// </summary>
        public static void RemoveCache(string key)
        {
            LocalCache.Remove(key);
            LocalCache.Remove(key + "|0000");
        }

        /// <summary>
        /// 清除参数缓存,并重新添加所有参数
        /// </summary>
        public static void RefreshAllCache()
        {
            // Clearing first makes each reload go back to the database. The dictionary is
            // enumerated under SyncObj, and GetCacheValue never adds here because each key already
            // exists, so it is not modified mid-loop. Every number is reloaded with bBranch false.
            RemoveAllCache();//清空缓存
            //加载所有被获取过的参数
            lock (SyncObj)
            {
                foreach (var kv in DickeyValuesLocal)
                {
                    GetCacheValue(kv.Key);
                }
            }
        }

        /// <summary>
        /// 清除所有参数缓存
        /// </summary>
        public static void RemoveAllCache()
        {
            LocalCache.Clear();
        }

        private static List<string> LstSysParamCache = null;//需要缓存的参数
        private static Dictionary<string, string> DickeyValuesLocal = null;
        #region 缓存大量参数
        /// <summary>
        /// 初始化默认参数缓存
        /// </summary>
        public static void InitDefaultCache()
        {
            List<string> Parms = new List<string>();
            if (LstSysParamCache == null)
                LstSysParamCache = new List<string>();
            LstSysParamCache.AddRange(Parms);

            if (LstSysParamCache != null && LstSysParamCache.Count > 0)
            {
                foreach (var item in LstSysParamCache)
                    GetCacheValue(item);
            }
        }
        #endregion
        /// <summary>
        /// 强行设置某个值,不理逻辑，只存进去，供测试
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public static void AddCacheSet(string key, object value, TimeSpan? slidingExpireTime = null, TimeSpan? absoluteExpireTime = null)
        {
            try
            {
                // Bypasses the fallback chain and DickeyValuesLocal, and swallows exceptions, so a
                // failed write goes unnoticed.
                LocalCache.Set(key, value, slidingExpireTime, absoluteExpireTime);
            }
            catch (Exception)
            {
            }
        }
        public static void GetCacheSet(string key)
        {
            try
            {
                var m = LocalCache.GetOrDefault(key);
            }
            catch (Exception)
            {
            }
        }
    }
}
