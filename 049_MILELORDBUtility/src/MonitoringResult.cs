using System.Collections.Generic;

namespace MILELOR.DBUtility
{
    /// <summary>
    /// Sql数据日志的监控配置
    /// </summary>
    public class MonitoringResult
    {
        /// <summary>
        /// 是否开启，1开启
        /// </summary>
        public int? isStart;

        /// <summary>
        /// 最小执行时间(毫秒)
        /// </summary>
        public int? minExecuteTime;

        /// <summary>
        /// 记录的小时
        /// </summary>
        public Dictionary<int, int> DicExecuteHours;
    }
}
