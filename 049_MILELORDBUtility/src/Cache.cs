using System;
using System.Web;
using System.Web.Caching;

namespace MILELOR.DBUtility
{
    /// <summary>
    /// 缓存相关的操作类
    /// </summary>
    public class Cache
    {
        /// <summary>
        /// 获取当前应用程序指定CacheKey的Cache值，没有返回null
        /// </summary>
        public static object GetCache(string CacheKey)
        {
            return HttpRuntime.Cache[CacheKey];
        }

        /// <summary>
        /// 设置当前应用程序指定CacheKey的Cache值
        /// </summary>
        public static void SetCache(string CacheKey, object objObject)
        {
            HttpRuntime.Cache.Insert(CacheKey, objObject);
        }

        /// <summary>
        /// 设置当前应用程序指定CacheKey的Cache值，带过期时间
        /// </summary>
        public static void SetCache(string CacheKey, object objObject, DateTime absoluteExpiration, TimeSpan slidingExpiration)
        {
            HttpRuntime.Cache.Insert(CacheKey, objObject, null, absoluteExpiration, slidingExpiration);
        }

        /// <summary>
        /// 设置依赖文件的Cache值，文件改动后缓存失效
        /// </summary>
        /// <param name="fileName">站点虚拟路径，如~/file/xx.xml</param>
        public static void SetCacheDependency(string CacheKey, object objObject, string fileName)
        {
            CacheDependency dep = new CacheDependency(HttpContext.Current.Server.MapPath(fileName));
            HttpRuntime.Cache.Insert(CacheKey, objObject, dep);
        }
    }
}
