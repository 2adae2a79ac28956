namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// 微信退款结果
    /// </summary>
    public class WXRefundInf
    {
        public string appid { get; set; }
        public string mch_id { get; set; }
        public string nonce_str { get; set; }
        public string sign { get; set; }
        public string transaction_id { get; set; }
        public string out_refund_no { get; set; }
        public string refund_id { get; set; }
        public string refund_fee { get; set; }
        public string settlement_refund_fee { get; set; }
        public string total_fee { get; set; }
        public string settlement_total_fee { get; set; }
        public string fee_type { get; set; }
        public string cash_fee { get; set; }
        public string cash_fee_type { get; set; }
        public string cash_refund_fee { get; set; }
        public string coupon_type_0 { get; set; }
        public string coupon_refund_fee { get; set; }
        public string coupon_refund_fee_0 { get; set; }
        public string coupon_refund_count { get; set; }
        public string coupon_refund_id_0 { get; set; }
    }
}
