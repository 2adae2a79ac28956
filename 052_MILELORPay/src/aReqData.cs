namespace MILELOR.Pay
{
    /// <summary>
    /// Outer envelope passed to the native request call. The data field holds Base64 JSON, and sign
    /// is built from data and timestamp. item_id and randstr do not enter the signature.
    /// </summary>
    public class aReqData
    {
        /// <summary>
        ///     商品ID
        /// </summary>
        public string item_id { get; set; } = string.Empty;

        /// <summary>
        ///     处理方法
        /// </summary>
        public string buss_id { get; set; } =string.Empty;

        /// <summary>
        ///     请求数据
        /// </summary>
        public string data { get; set; } =string.Empty;

        /// <summary>
        ///     校验串
        /// </summary>
        public string sign { get; set; } = string.Empty;

        /// <summary>
        ///     随机数(防重放用)
        /// </summary>
        public string randstr { get; set; } =string.Empty;

        /// <summary>
        ///     时间戳(防重放用)
        /// </summary>
        public string timestamp { get; set; } = string.Empty;
    }
}
