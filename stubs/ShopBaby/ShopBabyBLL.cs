// Stand-in for the ShopBaby coupon client: no coupon service can be reached here, so no coupon is
// found or redeemed; the pay screens then take no payment with one and refuse to save a sale that
// pays with one.
using MILELOR.Cloud.POS.Pay.ShopBaby;

namespace MILELOR.Cloud.POS.BLL
{
    public class ShopBabyBLL
    {
        /// <summary>
        /// 店宝贝卡券核销 of couponCode against sheet sheetNo.
        /// </summary>
        public ShopBabyResult ShopBabyCouponUse(string couponCode, string sheetNo)
        {
            return new ShopBabyResult { return_code = "FAIL", return_msg = "店宝贝卡券服务不可用" };
        }

        /// <summary>
        /// 店宝贝卡券查询: the amount coupon couponCode takes off sheet sheetNo (064 FrmPayScanShopBaby).
        /// </summary>
        public ShopBabyResult ShopBabyCouponQuery(string couponCode, string sheetNo)
        {
            return new ShopBabyResult { return_code = "FAIL", return_msg = "店宝贝卡券服务不可用" };
        }
    }
}
