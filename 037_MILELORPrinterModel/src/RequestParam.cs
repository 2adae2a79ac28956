namespace MILELOR.Printer.Model
{
   /// <summary>
    /// Api访问参数
    /// </summary>
    public class RequestParam
    {
        /// <summary>
        /// Json数据
        /// </summary>
        public string Json { get; set; }
        /// <summary>
        /// 标记
        /// </summary>
        public string Md5 { get; set; }
        /// <summary>
        /// 私钥
        /// </summary>
        public string key { get; set; }
    }
}
