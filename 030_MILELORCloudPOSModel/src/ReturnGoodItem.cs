/*
 * Holds one returnable line: its pos_detail source, sort position, name, quantity, real amount and
 * price, the quantity and amount being returned, and optional package data.
 */
using System.Collections.Generic;

namespace MILELOR.Cloud.POS.Model
{
    public class ReturnGoodItem
    {
        public int Sort { get; set; }

        public pos_detail Detail { get; set; }

        public string ItemName { get; set; }

        public decimal Qty { get; set; }

        public decimal RealAmt { get; set; }

        public decimal RealPrc { get; set; }

        public decimal ReQty { get; set; }

        public decimal ReAmt { get; set; }

        /// <summary>
        /// Both lists start null rather than empty, so callers must check before enumerating them.
        /// </summary>
        public List<bi_item> specPackDetails { get; set; } = null;

        public List<pos_detail> specSaleDetail { get; set; } = null;
        /// <summary>
        /// 套餐堂倌订时仅展示主商品
        /// </summary>
        public bool IsTJDBOnlyShowMain { get; set; } = false;

        /// <summary>
        /// This auto-property is written in expanded form but behaves like the others.
        /// </summary>
        public int Master_id
        {
            get;
            set;
        }
    }
}
