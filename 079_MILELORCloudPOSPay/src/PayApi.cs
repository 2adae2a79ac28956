namespace MILELOR.Cloud.POS.Pay
{
    /// <summary>
    /// 支付接口
    /// </summary>
    public class PayApi
    {
        /// <summary>
        /// 支付接口配置
        /// </summary>
        public IPayApi payApi = null;

        /// <summary>
        /// 构造函数：PayType 0微信 1支付宝；PayVersion 1旧版 2新版，其余组合payApi为null
        /// </summary>
        /// <param name="config"></param>
        public PayApi(PayConfig config)
        {
            if ((config.PayType == 0 || config.PayType == 1) && (config.PayVersion == 1 || config.PayVersion == 2))
            {
                payApi = new GatewayPayApi(config);
            }
        }
    }
}
