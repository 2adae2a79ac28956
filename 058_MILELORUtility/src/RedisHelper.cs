using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using StackExchange.Redis;

namespace MILELOR.Utility
{
    /// <summary>
    /// Redis实体缓存:每个实体类型的列表以JSON存在键"urn:"+类型全名下
    /// </summary>
    public class RedisHelper
    {
        /// <summary>
        /// Redis地址
        /// </summary>
        public static string Host { get; set; } = "127.0.0.1";

        /// <summary>
        /// Redis端口
        /// </summary>
        public static int Port { get; set; } = 6379;

        private static ConnectionMultiplexer connection;
        private static string connectionKey;
        private static readonly object lockObj = new object();

        /// <summary>
        /// 当前Host和Port的连接,地址改变时重新连接
        /// </summary>
        private static IDatabase GetDatabase()
        {
            lock (lockObj)
            {
                string key = Host + ":" + Port;
                if (connection == null || connectionKey != key)
                {
                    if (connection != null)
                        connection.Dispose();
                    connection = ConnectionMultiplexer.Connect(key);
                    connectionKey = key;
                }
                return connection.GetDatabase();
            }
        }

        private static string KeyOf<T>()
        {
            return "urn:" + typeof(T).FullName;
        }

        /// <summary>
        /// 取T的全部实体,没有存过返回null
        /// </summary>
        public static List<T> GetEntitys<T>()
        {
            RedisValue value = GetDatabase().StringGet(KeyOf<T>());
            return value.IsNull ? null : JsonConvert.DeserializeObject<List<T>>(value);
        }

        /// <summary>
        /// 存入T的全部实体(替换原有的)
        /// </summary>
        public static void StoreEntity<T>(IEnumerable<T> list)
        {
            GetDatabase().StringSet(KeyOf<T>(), JsonConvert.SerializeObject(list));
        }

        /// <summary>
        /// 删除T的全部实体
        /// </summary>
        public static void DeleteEntity<T>()
        {
            GetDatabase().KeyDelete(KeyOf<T>());
        }

        /// <summary>
        /// 按条件查找T的实体
        /// </summary>
        public static IEnumerable<T> SearchEntitys<T>(Func<T, bool> predicate)
        {
            return (GetEntitys<T>() ?? new List<T>()).Where(predicate);
        }
    }
}
