namespace MILELOR.Cloud.POS.Pay
{
    /// <summary>
    /// 支付接口配置（PayApi按PayType、PayVersion选用接口）
    /// </summary>
    public class PayConfig
    {
        /// <summary>
        /// 0微信1支付宝
        /// </summary>
        public int PayType { get; set; }
        /// <summary>
        /// 接口版本：1旧版 2新版
        /// </summary>
        public int PayVersion { get; set; }
        /// <summary>
        /// 日志记录级别
        /// </summary>
        public int LOG_LEVENL { get; set; }

        public string AliPID { get; set; }
        public string AliKey { get; set; }
        public string AliAPPID { get; set; }
        public string AliMerchant_private_key { get; set; }
        public string AliMerchant_public_key { get; set; }
        public string Alipay_public_key { get; set; }

        public string WxAPPID { get; set; }
        public string WxMCHID { get; set; }
        public string WxSUB_MCHID { get; set; }
        public string WxKEY { get; set; }
        public string WxSSLCERT_PASSWORD { get; set; }
    }
}
