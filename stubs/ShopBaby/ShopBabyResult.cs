// Stand-in: the answer of the ShopBaby coupon service to a look-up or a redemption, as its callers
// read it (return_code "SUCCESS" when the coupon was found or redeemed; return_msg the reason otherwise).
namespace MILELOR.Cloud.POS.Pay.ShopBaby
{
    public class ShopBabyResult
    {
        public string return_code { get; set; }

        public string return_msg { get; set; }

        /// <summary>The amount the coupon takes off (a look-up's answer on success).</summary>
        public decimal discount_amt { get; set; }
    }
}
