namespace MILELOR.Pay
{
    /// <summary>
    /// Reply shape for face calls. PayService never deserializes into it, so callers parse
    /// pRespond.data themselves.
    /// </summary>
    public class AIFaceResult
    {
        /// <summary>
        /// 返回码
        /// </summary>
        public string ret_code { get; set; }

        /// <summary>
        /// xml返回码
        /// </summary>
        public string ret_info { get; set; }

        /// <summary>
        /// 返回数据
        /// </summary>
        public string ret_data { get; set; }

        /// <summary>
        /// 请求参数
        /// </summary>
        public string param { get; set; }
    }
}
