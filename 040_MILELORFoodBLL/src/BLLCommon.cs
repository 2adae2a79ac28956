using System;
using MILELOR.Utility;

namespace MILELOR.Food.BLL
{
    /// <summary>
    /// 业务层公共方法
    /// </summary>
    public static class BLLCommon
    {
        /// <summary>
        /// 记录出错日志
        /// </summary>
        public static void SaveLog(Type type, string msg, Exception ex)
        {
            Log.WriteLog(type, msg + "：" + ex);
        }
    }
}
