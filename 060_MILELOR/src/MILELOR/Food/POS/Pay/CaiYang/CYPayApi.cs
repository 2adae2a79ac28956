/*
 * Validates a CaiYang payment request and hands it to one of four ICYComInterface implementations,
 * chosen once in the constructor from the configuration's payType. Callers construct CYPayApi with
 * a configuration and then call GetPayResult. Every field check runs before any service call, so a
 * request with a missing field never reaches the network.
 */
using MILELOR.Food.POS.Pay.CaiYang;

namespace MILELOR.Food.POS.Pay.CaiYang
{
    public class CYPayApi
    {   
        /// <summary>
        /// Set only by the constructor. It stays null when payType matches none of the four handled
        /// cases, so GetPayResult needs one of those types.
        /// </summary>
        public ICYComInterface payApi = null;
       
        public CYPayApi(CYPayConfig config)
        {
            
            switch (config.payType)
            {
                case CYPayType.CYAlipay:
                    payApi = new CYAlipayDeposit();     
                    break;
                case CYPayType.CYBarCode:
                    payApi = new CYBarCodePay();
                    break;
                case CYPayType.CYWXChange:
                    payApi = new CYWXChange();
                    break;
                case CYPayType.CYWXRedTop:
                    payApi = new CYWXRedTop();
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// 收银台付款
        /// </summary>
        /// <param name="config"></param>
        public PayResult GetPayResult(CYPayConfig config)
        {
            PayResult result = new PayResult();
            // Status starts false, so every early return below reports failure. The checks run in
            // this order, and only the first missing field is reported.
            result.status = false;
            if (string.IsNullOrEmpty(config.AppId))
            {
                result.msg = "AppId 不能为空";
                return result;
            }
            if (string.IsNullOrEmpty(config.storeCode))
            {
                result.msg = "storeCode 不能为空";
                return result;
            }
            if (string.IsNullOrEmpty(config.macAddr))
            {
                result.msg = "macAddr 不能为空";
                return result;
            }
            if (string.IsNullOrEmpty(config.AppKey))
            {
                result.msg = "AppKey 不能为空";
                return result;
            }
            if (string.IsNullOrEmpty(config.uid))
            {
                result.msg = "uid 唯一标示不能为空";
                return result;
            }
            if (string.IsNullOrEmpty(config.orderNo))
            {
                result.msg = "单号 不能为空";
                return result;
            }
            // Zero is rejected as well as negative amounts.
            if (config.amount <= 0)
            {
                result.msg = "金额 不能为负数";
                return result;
            }

            // The result, success or failure, comes entirely from the chosen implementation, which
            // works from the config passed to this call.
            result = this.payApi.ReturnSubmitMassage(config);

            return result;
        }
    }

}
