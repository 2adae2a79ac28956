namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// The T constraint requires a reference type with a parameterless constructor, matching what a
    /// deserializer needs to build data.
    /// </summary>
    public class SysSingleBizResult<T> where T : class, new()
    {
        /// <summary>
        /// 返回信息
        /// </summary>
        public string resp_mag { get; set; }
        /// <summary>
        /// 返回0000成功 ，9999失败
        /// </summary>
        public string resp_code { get; set; }
        /// <summary>
        /// A single payload object; it may be null when the call fails.
        /// </summary>
        public T data { get; set; }

    }

}
