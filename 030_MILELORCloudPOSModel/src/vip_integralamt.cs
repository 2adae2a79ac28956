/*
 * vip_integralamt describes one integral rule through its branch and viptype scope, amount
 * thresholds, integral value, optional start and end dates and targeting text.
 * resultVipIntegralAmt carries the outcome figures and the id of the rule that produced them.
 * Neither class contains any matching or calculation logic.
 */
using System;

namespace MILELOR.Cloud.POS.Model
{
    public class vip_integralamt
    {
        /// <summary>
        /// orderNo is typed as decimal, not as an integer.
        /// </summary>
        public decimal orderNo { get; set; }

        public int softid { get; set; }

        public int rule_id { get; set; }

        public string branch_no { get; set; }

        public string viptype_no { get; set; }

        /// <summary>满足消费金额满足的积分</summary>
        public decimal set_integral { get; set; }

        /// <summary>满足消费金额</summary>
        public decimal set_amt { get; set; }

        /// <summary>最低金额</summary>
        public decimal low_amt { get; set; }

        /// <summary>
        /// Nullable, so a rule may carry no start or end date, and this class does not check that
        /// the start comes before the end.
        /// </summary>
        public DateTime? start_date { get; set; }

        public DateTime? end_date { get; set; }

        /// <summary>
        /// setvip_type and setvip_str are free text whose format is not checked here.
        /// </summary>
        public string setvip_type { get; set; }

        public string setvip_str { get; set; }

        public string memo { get; set; }
    }

    /// <summary> 返回详细金额积分等 </summary>
    public class resultVipIntegralAmt
    {
        /// <summary>消费多余的钱金额</summary>
        public decimal amt { get; set; }

        /// <summary>消费能得到的总积分</summary>
        public decimal integral { get; set; }

        /// <summary>匹配那条规则</summary>
        public int ruleId { get; set; }
    }
}
