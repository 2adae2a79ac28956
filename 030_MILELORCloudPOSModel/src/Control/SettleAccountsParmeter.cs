/*
 * Carries the whole-order amount, a deduction amount and the payment code and code type used when
 * settling an order.
 */
using System;

namespace MILELOR.Cloud.POS.Model.Control
{
    public class SettleAccountsParmeter
    {
        /// <summary>
        /// 当前支付的总金额
        /// </summary>
        public Decimal WholeOrderPrice { get; set; }

        /// <summary>
        ///  当前支付方式
        /// </summary>
        public Decimal BuyMDeductionNPric { get; set; }
        public string PayCodeType { get; set; }
        public string pay_code{ get; set; }
    }
}
