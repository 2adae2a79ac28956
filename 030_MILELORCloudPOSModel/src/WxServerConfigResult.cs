namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// Carries a certificate password and a key as plain strings. Keep instances out of logs and
    /// printed output.
    /// </summary>
    public class WxServerConfigResult
    {
        /// <summary>
        /// appid
        /// </summary>
        public string WxAPPID { get; set; }

        /// <summary>
        /// 微信商户号
        /// </summary>
        public string WxMCHID { get; set; }

        /// <summary>
        /// 证书密码
        /// </summary>
        public string WxSSLCERT_PASSWORD { get; set; }

        /// <summary>
        /// 秘钥
        /// </summary>
        public string WxKEY { get; set; }
    }
}
