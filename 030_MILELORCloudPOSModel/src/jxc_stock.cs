/*
 * Serializable stock row for each branch and item; quantity, cost price and cost amount are
 * nullable, so null differs from zero.
 */
using System;

namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 商品库存
    /// </summary>
    [Serializable]
    public class jxc_stock
    {
        public int softid { get; set; }
        public string branch_no { get; set; }

        public string branch_name { get; set; }
        public int item_id { get; set; }
        public string item_name { get; set; }
        public decimal? stock_qty { get; set; }

        /// <summary>
        /// cost_amt is stored, not computed from stock_qty and cost_prc.
        /// </summary>
        public decimal? cost_prc { get; set; }
        public decimal? cost_amt { get; set; }

    }
}
