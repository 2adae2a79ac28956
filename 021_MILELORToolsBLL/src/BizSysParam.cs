/*
 * Reads and saves system parameters through DalSysParam, and GetSystemValue adds a DataCache layer
 * plus a fallback from the current softid to softid "0". Errors go to Log.WriteDebug and come back
 * as an empty string or false.
 */
using System;
using MILELOR.Utility;
using MILELOR.Tools.DAL;
using MILELOR.Tools.Model;
using MILELOR.Utility.BWSimpleCache;

namespace MILELOR.Tools.BLL
{
    public class BizSysParam
    {
        /// <summary>
        /// 获取系统参数
        /// </summary>
        public static string GetValue(string sysid)
        {
            string str = string.Empty;
            try
            {
                DalSysParam dal = new DalSysParam();
                // The softid is passed as a string; on an exception the method returns an empty
                // string.
                str = dal.GetValue(Utils.ToStringEx(SysPara.softid, false), sysid);
            }
            catch (Exception ex)
            {
                Log.WriteDebug(typeof(BizSysParam), ex);
            }
            return str;
        }

        /// <summary>
        /// 保存系统参数
        /// </summary>
        public static bool SaveValue(Sys_systemParam param)
        {
            bool bResult = false;
            try
            {
                DalSysParam dal = new DalSysParam();
                // Returns false when the data layer throws.
                bResult = dal.SaveValue(param, "down");
            }
            catch (Exception ex)
            {
                Log.WriteDebug(typeof(BizSysParam), ex);
            }
            return bResult;
        }

        /// <summary>
        /// 获取系统参数
        /// </summary>
        public static string GetSystemValue(string sysid)
        {
            string str = string.Empty;
            try
            {
                DalSysParam dal = new DalSysParam();
                // The cache key is sysid alone, not combined with softid. A cached value that is
                // null, empty or whitespace is ignored, and the database is queried again.
                str = Utils.ToStringEx(DataCache.GetCache(sysid), false);
                if (!string.IsNullOrWhiteSpace(str)) return str;

                str = dal.GetSystemValue(Utils.ToStringEx(SysPara.softid, false), sysid);
                if (!string.IsNullOrEmpty(str))
                {
                    return str;
                }
                else
                {
                    // Example: if the current softid has no value for sysid, the value stored
                    // under softid "0" is returned instead.
                    str = dal.GetSystemValue("0", sysid);
                    return str;
                }
            }
            catch (Exception ex)
            {
                Log.WriteDebug(typeof(BizSysParam), ex);
            }
            finally
            {
                // Runs on every path, including the early returns, so the cache is rewritten with
                // str each time. An empty or whitespace value is cached but is never served by the
                // check above.
                DataCache.SetCache(sysid, str);
            }
            return str;
        }
    }
}
