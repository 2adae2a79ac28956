namespace MILELOR.Cloud.POS.Pay
{
    /// <summary>
    /// 支付接口返回结果
    /// </summary>
    public class PayResult
    {
        /// <summary>
        /// 成功标志
        /// </summary>
        public bool status { get; set; }
        /// <summary>
        /// 成功或失败原因
        /// </summary>
        public string msg { get; set; }
        /// <summary>
        /// 支付平台流水号
        /// </summary>
        public string trade_no { get; set; }
        /// <summary>
        /// 退款单号
        /// </summary>
        public string refund_id { get; set; }
        /// <summary>
        /// 退款渠道
        /// </summary>
        public string refund_channel { get; set; }
        /// <summary>
        /// 二维码 (the CaiYang WeChat change: the code the customer scans, printed on the receipt)
        /// </summary>
        public System.Drawing.Image QRCode { get; set; }
    }
}
