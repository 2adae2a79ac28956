namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// 微信退款请求参数
    /// </summary>
    public class WXRefundParam
    {
        public string type { get; set; }
        public string transaction_id { get; set; }
        public string out_trade_no { get; set; }
        public string total_fee { get; set; }
        public string refund_fee { get; set; }
        public string refund_no { get; set; }
        public string appid { get; set; }
        public string mch_id { get; set; }
        public string sub_mch_id { get; set; }
        public string wx_key { get; set; }
        public string user_ip { get; set; }
    }
}
