namespace MILELOR.Cloud.POS.Model.DalneNiaApiModel
{
    /// <summary>
    /// Property names are serialized as written, so renaming one changes the JSON key sent.
    /// </summary>
    public class CheckPayCodeRequest
    {
        /// <summary>
        /// 用户ID
        /// </summary>
        public string userId { get; set; }
        /// <summary>
        /// 支付码
        /// </summary>
        public string payCode { get; set; }
        /// <summary>
        /// 支付码类型
        /// </summary>
        public string validType { get; set; }
    }
}
