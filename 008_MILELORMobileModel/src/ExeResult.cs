namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// 执行结果集
    /// </summary>
    public class ExeResult
    {
        /// <summary>
        /// 执行结果
        /// </summary>
        public bool status { get; set; }
        /// <summary>
        /// 已经降到最大的数量
        /// </summary>
        public int maxOnline { get; set; }
        /// <summary>
        /// 结果消息
        /// </summary>
        public string message { get; set; }
        /// <summary>
        /// 结果时间
        /// </summary>
        public string time { get; set; }
    }
}
