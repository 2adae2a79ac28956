using MILELOR.Utility;

namespace MILELOR.Cloud.POS.Model.SettleAccount
{
    /// <summary>
    /// One payment line collected while settling. GetPayFlow turns it into a pos_pay record.
    /// </summary>
    public class PaymentDetails
    {
        /// <summary>
        /// Line order within the payment list.
        /// </summary>
        public int Sort { get; set; }
        /// <summary>
        /// 已付
        /// </summary>
        public decimal PayAccepted { get; set; }
        /// <summary>
        /// 付款
        /// </summary>
        public decimal PayAmount { get; set; }
        /// <summary>
        /// 支付方式
        /// </summary>
        public string pay_way { get; set; }
        /// <summary>
        /// 支付方式
        /// </summary>
        public string pay_name { get; set; }
        /// <summary>
        /// 卡号/支付宝单号 
        /// </summary>
        public string CardNo { get; set; }
        /// <summary>
        /// IC券/VIP券
        /// </summary>
        public string VisaNo { get; set; }
        /// <summary>
        /// 优惠券号码
        /// </summary>
        public string CoinNo { get; set; }
        /// <summary>
        /// 优惠券汇率
        /// </summary>
        public decimal Coinrate { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Memo { get; set; }
        /// <summary>
        /// 赠送金额
        /// </summary>
        public decimal GivePay { get; set; }

        /// <summary>
        /// 微信反扫二维码
        /// </summary>
        public string visa_no { get; set; }

        /// <summary>
        /// 获取支付流水
        /// </summary>
        /// <returns></returns>
        public pos_pay GetPayFlow()
        {
            // Only the card number, amount, pay way, softid and memo are copied. Other fields such
            // as PayAccepted, CoinNo, VisaNo and GivePay are not carried over.
            pos_pay payFlow = new pos_pay();
            payFlow.card_no = CardNo;
            payFlow.pay_amt = PayAmount;
            payFlow.pay_way = this.pay_way;
            // softid comes from a global setting, not from this object. ToStringEx is used for the
            // conversion.
            payFlow.softid = SysPara.softid.ToStringEx();
            payFlow.pay_memo = Memo;
            // Only for pay_way "200" is the memo also stored in vipin_id. For every other pay way
            // vipin_id is left unset.
            if (payFlow.pay_way == "200")
                payFlow.vipin_id = payFlow.pay_memo;
            return payFlow;
        }
    }
}
