/*
 * Picks one payment implementation in the constructor from the config: PayType 0 selects
 * WxPayOldApi or WxPayApi, and PayType 1 selects AliPayOldApi or AliPayApi, by PayVersion 1 or 2.
 */
using MILELOR.Food.POS.Pay.Ali;
using MILELOR.Food.POS.Pay.Wx;

namespace MILELOR.Food.POS.Pay
{
    /// <summary>
    /// 支付接口
    /// </summary>
    public class PayApi
    {
        /// <summary>
        /// 支付接口配置
        /// </summary>
        public IPayApi payApi =null;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="config"></param>
        public PayApi(PayConfig config)
        {
            // Any other PayType or PayVersion matches no branch and leaves payApi null.
            if (config.PayType == 0)
            {
                if (config.PayVersion == 1)
                {
                    payApi = new WxPayOldApi(config);
                }
                else if (config.PayVersion == 2)
                {
                    payApi = new WxPayApi(config);
                }
            }
            else if (config.PayType == 1)
            {
                if (config.PayVersion == 1)
                {
                    payApi = new AliPayOldApi(config);
                }
                else if (config.PayVersion == 2)
                {
                    payApi = new AliPayApi(config);
                }
            }
        }
    }
}
