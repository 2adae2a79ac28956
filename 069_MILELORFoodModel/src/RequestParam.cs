namespace MILELOR.Food.Model
{
    /// <summary>
    /// 请求参数
    /// </summary>
    public class RequestParam : IParam
    {

        /// <summary>
        /// json
        /// </summary>
        public string Json { get; set; }

        /// <summary>
        /// md5
        /// </summary>
        public string Md5 { get; set; }

        /// <summary>
        /// key
        /// </summary>
        public string key { get; set; }

    }

}
