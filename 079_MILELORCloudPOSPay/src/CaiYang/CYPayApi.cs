namespace MILELOR.Cloud.POS.Pay.CaiYang
{
    /// <summary>
    /// The CaiYang pay client of the Cloud pay screens (019 FrmMainMilkTea, 055 FrmPay): the Food
    /// POS's client of the same service (060 CYPayApi), given the Cloud settings and answering
    /// with the Cloud PayResult.
    /// </summary>
    public class CYPayApi
    {
        private readonly MILELOR.Food.POS.Pay.CaiYang.CYPayApi api;

        public CYPayApi(CYPayConfig config)
        {
            api = new MILELOR.Food.POS.Pay.CaiYang.CYPayApi(ToFood(config));
        }

        /// <summary>
        /// 收银台付款
        /// </summary>
        public PayResult GetPayResult(CYPayConfig config)
        {
            MILELOR.Food.POS.Pay.PayResult result = api.GetPayResult(ToFood(config));
            return new PayResult() { status = result.status, msg = result.msg, trade_no = result.trade_no, QRCode = result.QRCode };
        }

        private static MILELOR.Food.POS.Pay.CaiYang.CYPayConfig ToFood(CYPayConfig config)
        {
            return new MILELOR.Food.POS.Pay.CaiYang.CYPayConfig()
            {
                AppId = config.AppId,
                storeCode = config.storeCode,
                macAddr = config.macAddr,
                AppKey = config.AppKey,
                uid = config.uid,
                amount = config.amount,
                orderNo = config.orderNo,
                mobile = config.mobile,
                payType = (MILELOR.Food.POS.Pay.CaiYang.CYPayType)config.payType
            };
        }
    }
}
