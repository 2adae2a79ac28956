using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Caching;

namespace MILELOR.Utility.BWSimpleCache
{
    /// <summary>
    /// 进程内数据缓存,缓存项不过期
    /// </summary>
    public class DataCache
    {
        private static readonly MemoryCache cache = new MemoryCache("BWSimpleCache");

        /// <summary>
        /// 取缓存,没有返回null
        /// </summary>
        public static object GetCache(string cacheKey)
        {
            return cache.Get(cacheKey);
        }

        /// <summary>
        /// 设置缓存
        /// </summary>
        public static void SetCache(string cacheKey, object objObject)
        {
            cache.Set(cacheKey, objObject, ObjectCache.InfiniteAbsoluteExpiration);
        }

        /// <summary>
        /// 删除缓存;cacheKey为空时清空全部缓存
        /// </summary>
        public static void DelCache(string cacheKey)
        {
            if (string.IsNullOrEmpty(cacheKey))
            {
                List<string> keys = cache.Select(p => p.Key).ToList();
                foreach (string key in keys)
                    cache.Remove(key);
            }
            else
                cache.Remove(cacheKey);
        }

        /// <summary>
        /// 设置依赖文件的缓存项(值为文件路径),文件改动后该项失效;文件不存在返回false
        /// </summary>
        public static bool SetCacheDependency(string cacheKey, string filePath)
        {
            if (!File.Exists(filePath))
                return false;
            CacheItemPolicy policy = new CacheItemPolicy();
            policy.ChangeMonitors.Add(new HostFileChangeMonitor(new[] { Path.GetFullPath(filePath) }));
            cache.Set(cacheKey, filePath, policy);
            return true;
        }
    }
}
