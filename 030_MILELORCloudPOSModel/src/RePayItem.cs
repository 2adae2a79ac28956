/*
 * Pairs a pos_pay record with its sort position, pay way, display name and a decimal ReAmt amount.
 */
namespace MILELOR.Cloud.POS.Model
{
    public class RePayItem
    {
        public int Sort { get; set; }

        public pos_pay Pay { get; set; }

        public string PayWay { get; set; }

        public string PayName { get; set; }

        public decimal ReAmt { get; set; }
    }
}
