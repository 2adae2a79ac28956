namespace MILELOR.Cloud.POS.Pay
{
    /// <summary>
    /// 支付接口参数
    /// </summary>
    public class PayParam
    {
        public string out_trade_no { get; set; }//商户订单号
        public string trade_no { get; set; }//支付平台流水号
        public string auth_code { get; set; }//付款条码
        public string total_amount { get; set; }//订单金额
        public string refund_amount { get; set; }//退款金额
        public string subject { get; set; }//订单标题
        public string body { get; set; }//订单描述
        public string operator_id { get; set; }//操作员
        public string store_id { get; set; }//门店编号
        public string terminal_id { get; set; }//终端号
        public string time_expire { get; set; }//支付超时时间
        public object extend_params { get; set; }//扩展参数
    }
}
