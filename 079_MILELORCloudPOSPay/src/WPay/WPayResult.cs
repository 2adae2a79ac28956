namespace MILELOR.Cloud.POS.Pay.WPay
{
    /// <summary>
    /// 威支付接口返回结果
    /// </summary>
    public class WPayResult
    {
        /// <summary>
        /// 成功标志 true成功 false失败
        /// </summary>
        public bool bResult { get; set; }
        /// <summary>
        /// 成功或失败原因
        /// </summary>
        public string msg { get; set; }
        /// <summary>
        /// 状态码
        /// </summary>
        public string status { get; set; }

        public string QRCode { get; set; }
        public string refundNo { get; set; }
        public string payType { get; set; }
        public string platOrderNo { get; set; }
    }
}
