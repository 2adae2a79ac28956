namespace MILELOR.Utility
{
    /// <summary>
    /// 支付接口日志
    /// </summary>
    public class PayLog
    {
        /// <summary>
        /// 日志等级:0不输出日志;1只输出错误信息;2输出错误和正常信息;3输出错误、正常和调试信息
        /// </summary>
        public static int LOG_LEVENL = 3;

        /// <summary>
        /// 错误信息,写入支付日志
        /// </summary>
        public static void Error(string className, string content)
        {
            if (LOG_LEVENL >= 1)
                Log.WritePayLog("ERROR " + className + content);
        }
    }
}
