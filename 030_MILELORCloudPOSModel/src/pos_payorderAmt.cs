/*
 * Totals of money received and refunded, each with a breakdown by pay_way held in pos_paySumAmt
 * rows.
 */
using MILELOR.Utility.database;
using System.Collections.Generic;

namespace MILELOR.Cloud.POS.Model
{
    public class pos_payorderAmt
    {
        public decimal RecAmt { get; set; }

        /// <summary>
        /// Both lists start empty, so callers can Add without a null check. RecAmt and RefundAmt
        /// are not computed from these lists, so the caller must keep them in step.
        /// </summary>
        public List<pos_paySumAmt> RecAmtInfo { get; set; } = new List<pos_paySumAmt>();
        /// <summary>
        /// 退款金额
        /// </summary>
        public decimal RefundAmt { get; set; }

        public List<pos_paySumAmt> RefundAmtInfo { get; set; } = new List<pos_paySumAmt>();
    }

    public class pos_paySumAmt
    {
        public string pay_way { get; set; }

        public string pay_name { get; set; }

        public decimal pay_amt { get; set; }
    }
}
