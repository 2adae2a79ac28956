/*
 * Defines a key-value cache contract whose Get method reads through to a caller-supplied factory
 * on a miss and stores the result, so subclasses only supply lookup, store, removal and clearing.
 * Misses are serialized under one lock and rechecked before the factory runs.
 */
using System;

namespace MILELOR.Utility.BWMemoryCaChe
{
    public abstract class CacheBase
    {
        /// <summary>
        /// Static, so one lock is shared by every cache instance of every subclass; a miss in one
        /// cache blocks factory calls in all others.
        /// </summary>
        protected static readonly object SyncObj = new object();

        public abstract object GetOrDefault(string key);
        public abstract void Set(string key, object value, TimeSpan? slidingExpireTime = null, TimeSpan? absoluteExpireTime = null);
        public abstract void Remove(string key);
        public abstract void Clear();

        public virtual object Get(string key, Func<string, object> factory)
        {
            string cacheKey = key;
            object value = this.GetOrDefault(key);

            if (value == null)
            {
                lock (SyncObj)
                {
                    //double check
                    value = this.GetOrDefault(key);
                    if (value != null)
                    {
                        return value;
                    }

                    value = factory(key);

                    if (value == null)
                    {
                        this.Set(cacheKey, " ");// 不存在的 key 也放中缓存，不然会被回源到 DB 造成 DB 压力过大
                        return " ";
                    }
                    else
                    {
                        this.Set(cacheKey, value);
                    }
                }
            }

            return value;
        }

        public virtual void Dispose()
        {
            // nothing
        }
    }
}
