namespace MILELOR.Cloud.POS.Pay
{
    /// <summary>
    /// Stand-in for the WeChat Pay and Alipay gateways (their SDKs and servers are in no part and
    /// no registry). Every request answers "not available", so no payment is ever taken as paid.
    /// </summary>
    public class GatewayPayApi : IPayApi
    {
        private readonly PayConfig config;

        public GatewayPayApi(PayConfig config)
        {
            this.config = config;
        }

        private PayResult Unavailable()
        {
            return new PayResult
            {
                status = false,
                msg = (config.PayType == 0 ? "微信" : "支付宝") + "支付接口不可用！"
            };
        }

        public PayResult SwingCardPay(PayParam param) { return Unavailable(); }
        public PayResult OrderQuery(PayParam param) { return Unavailable(); }
        public PayResult CancelOrder(PayParam param) { return Unavailable(); }
        public PayResult Refund(PayParam param) { return Unavailable(); }
        public PayResult RefundQuery(PayParam param) { return Unavailable(); }
    }
}
