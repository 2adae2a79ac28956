namespace MILELOR.Utility
{
    /// <summary>
    /// 服务状态(SvrManager.Type的返回值)
    /// </summary>
    public enum SvrState
    {
        /// <summary>
        /// 未安装
        /// </summary>
        None = 1,
        /// <summary>
        /// 已停止
        /// </summary>
        Stopped = 2,
        /// <summary>
        /// 运行中
        /// </summary>
        Running = 3,
        /// <summary>
        /// 已暂停
        /// </summary>
        Paused = 4,
    }
}
