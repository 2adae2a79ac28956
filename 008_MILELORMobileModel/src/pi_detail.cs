namespace MILELOR.Mobile.Model
{
    using System;
    
    /// <summary>
    /// One line of a stock-receipt sheet; sheet_no and sheet_sort place it within its header.
    /// </summary>
    public class pi_detail
    {
        public int softid { get; set; }
        public string sheet_no { get; set; }
        public int sheet_sort { get; set; }
        public string item_id { get; set; }
        public string input_bar { get; set; }
        public Nullable<decimal> max_pack { get; set; } = 0.00000000m;
        public Nullable<decimal> max_qty { get; set; } = 0.00000000m;
        public string unit_no { get; set; }
        public Nullable<decimal> in_qty { get; set; } = 0.00000000m;
        public Nullable<decimal> sub_qty { get; set; } = 0.00000000m;
        public Nullable<decimal> give_qty { get; set; } = 0.00000000m;
        public Nullable<decimal> org_prc { get; set; } = 0.00000000m;
        public Nullable<decimal> real_prc { get; set; } = 0.00000000m;
        /// <summary>
        /// Starts at 1, not 0, so multiplying by an untouched rate leaves the other factor
        /// unchanged, e.g. 5.00 × 1 = 5.00.
        /// </summary>
        public Nullable<decimal> zk_rate { get; set; } = 1.00000000m;
        public Nullable<decimal> org_amt { get; set; } = 0.00000000m;
        public Nullable<decimal> sub_amt { get; set; } = 0.00000000m;
        public Nullable<System.DateTime> valid_date { get; set; }
        public string m_memo { get; set; }
        public string voucher_no { get; set; }
        public Nullable<int> voucher_sort { get; set; }
        public Nullable<decimal> cost_prc { get; set; } = 0.00000000m;
        public Nullable<decimal> cost_amt { get; set; } = 0.00000000m;
        /// <summary>
        /// Starts at 1 for the same reason: an untouched factor leaves a product unchanged.
        /// </summary>
        public Nullable<decimal> curr_pack { get; set; } = 1.00000000m;
		/// <summary>
		/// These three have no initializer, so they start null, unlike the zeroed amounts above.
		/// </summary>
		public Nullable<decimal> order_freeqty { get; set; }
        public Nullable<decimal> order_qty { get; set; }
        public string color_no { get; set; }
        public string cm_no { get; set; }
        public Nullable<decimal> orgi_price { get; set; }
        public Nullable<System.DateTime> begin_date { get; set; }
        /// <summary>
        /// Plain decimals cannot be null and start at 0 without an initializer.
        /// </summary>
        public decimal real_nprice { get; set; }
        public decimal sub_namt { get; set; }
        public decimal tax { get; set; }
        public decimal tax_amt { get; set; }
        public string batch_no { get; set; }
    }
}
