/*
 * Implements the cache on a named System.Runtime.Caching.MemoryCache, turning optional expiry
 * spans into an item policy on each Set. Clear swaps the underlying store for a fresh one with the
 * same name, so the name is kept for that reuse.
 */
using System;
using System.Runtime.Caching;

namespace MILELOR.Utility.BWMemoryCaChe
{
    public class MCache : CacheBase
    {
        private MemoryCache _memoryCache;
        private string strName = string.Empty;

        public MCache(string Name)
        {
            this.strName = Name;
            this._memoryCache = new MemoryCache(Name);
        }

        public override object GetOrDefault(string key)
        {
            if (this._memoryCache.Contains(key))
            {
                object ChkValue = this._memoryCache.Get(key);
                if (ChkValue == null)
                    return "";
                else
                    return this._memoryCache.Get(key);
            }
            else
            {
                // Absent keys fall here, and MemoryCache.Get returns null for them, which
                // CacheBase.Get treats as a miss.
                return this._memoryCache.Get(key);
            }
        }

        public override void Set(
            string key,
            object value,
            TimeSpan? slidingExpireTime = null,
            TimeSpan? absoluteExpireTime = null)
        {
            if (value == null)
            {
                throw new Exception("不能插入控制到缓存!");
            }

            CacheItemPolicy cacheItemPolicy = new CacheItemPolicy();

            // Absolute expiry wins when both spans are given, and MemoryCache rejects a policy
            // carrying both, so only one is ever set; for example, an absolute span of 10 minutes
            // expires the entry then, however often it is read.
            if (absoluteExpireTime != null)
            {
                cacheItemPolicy.AbsoluteExpiration = DateTimeOffset.Now.Add(absoluteExpireTime.Value);
            }
            else if (slidingExpireTime != null)
            {
                cacheItemPolicy.SlidingExpiration = slidingExpireTime.Value;
            }
            else
            {
                //default expire time  5 days
                cacheItemPolicy.AbsoluteExpiration = DateTimeOffset.Now.Add(TimeSpan.FromDays(5));
            }

            this._memoryCache.Set(key, value, cacheItemPolicy);
        }

        public override void Remove(string key)
        {
            this._memoryCache.Remove(key);
        }

        public override void Clear()
        {
            // Disposing drops every entry at once, and the new instance starts empty.
            this._memoryCache.Dispose();
            this._memoryCache = new MemoryCache(strName);
        }

        public override void Dispose()
        {
            this._memoryCache.Dispose();

            base.Dispose();
        }
    }
}
