/*
 * Holds one detail line of a sheet as plain settable properties, keyed by softid, sheet_no and
 * sheet_sort, with quantities, prices, amounts, dates and codes.
 */
using System;

namespace MILELOR.Mobile.Model
{
    public class mo_detailResult
    {
        public int softid { get; set; }
        public string sheet_no { get; set; }
        public int sheet_sort { get; set; }
        public string item_id { get; set; }
        public string input_bar { get; set; }
        /// <summary>
        /// Most numeric and date fields from here on are nullable, so null means no value was
        /// supplied and is distinct from zero. softid and sheet_sort are plain ints and default to
        /// 0.
        /// </summary>
        public decimal? max_pack { get; set; }
        public decimal? max_qty { get; set; }
        public string unit_no { get; set; }
        public decimal? base_qty { get; set; }
        public decimal? sub_qty { get; set; }
        public decimal? org_prc { get; set; }
        public decimal? org_amt { get; set; }
        public decimal? real_prc { get; set; }
        public decimal? zk_rate { get; set; }
        public decimal? sub_amt { get; set; }
        public DateTime? valid_date { get; set; }
        public string m_memo { get; set; }
        public decimal? mi_qty { get; set; }
        public string voucher_no { get; set; }
        public int? voucher_sort { get; set; }
        public decimal? curr_pack { get; set; }
        public string color_no { get; set; }
        public string cm_no { get; set; }
        public decimal? item_sale_price { get; set; }
    }
}
