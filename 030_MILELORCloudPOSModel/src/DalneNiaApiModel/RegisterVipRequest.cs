namespace MILELOR.Cloud.POS.Model.DalneNiaApiModel
{
    /// <summary>
    /// Property names are serialized as written, so renaming one changes the JSON key sent.
    /// </summary>
    public class RegisterVipRequest
    {
        /// <summary>
        /// 门店ID
        /// </summary>
        public string shopId { get; set; }
        /// <summary>
        /// 用户手机号
        /// </summary>
        public string userMobile { get; set; }
        /// <summary>
        /// 验证码
        /// </summary>
        public string registerSmsCode { get; set; }
    }
}
