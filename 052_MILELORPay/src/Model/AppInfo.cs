using System;

namespace MILELOR.Pay.Model
{
    /// <summary>
    /// Sent directly as the 9999 payload. IntPtr values serialize as numbers.
    /// </summary>
    public class AppInfo
    {
        /// <summary>
        ///     初始化时传入的程序上下文句柄
        /// </summary>
        public IntPtr app_hand { get; set; }

        /// <summary>
        ///     撤消上下文对象句柄
        /// </summary>
        public IntPtr form_hand { get; set; }

        /// <summary>
        ///     撤消上下文对象的消息值
        /// </summary>
        public long form_mid { get; set; }

        /// <summary>
        ///     Tcp端口
        /// </summary>
        public int tcp_port { get; set; }

        /// <summary>
        ///     程序ID（与初始化时相同)
        /// </summary>
        public string soft_id { get; set; } = string.Empty;
    }
}
