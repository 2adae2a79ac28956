/*
 * Carries one detail row as auto-properties with no logic; most numbers and the date are nullable,
 * but softid, sheet_sort and the last four decimals are not.
 */
using System;

namespace MILELOR.Mobile.Model
{
    public class po_detailResult
    {
        public int softid { get; set; }
        public string sheet_no { get; set; }
        public int sheet_sort { get; set; }
        public string item_id { get; set; }
        public string input_bar { get; set; }
        public decimal? max_pack { get; set; }
        public decimal? max_qty { get; set; }
        public string unit_no { get; set; }
        public decimal? base_qty { get; set; }
        public decimal? sub_qty { get; set; }
        public decimal? give_qty { get; set; }
        public decimal? so_qty { get; set; }
        public decimal? so_give_qty { get; set; }
        public decimal? real_prc { get; set; }
        public decimal? zk_rate { get; set; }
        public decimal? sub_amt { get; set; }
        public DateTime? valid_date { get; set; }
        public string m_memo { get; set; }
        public decimal? curr_pack { get; set; }
        public decimal? org_prc { get; set; }
        public decimal? org_amt { get; set; }
        public string barcode { get; set; }
        public string color_no { get; set; }
        public string cm_no { get; set; }
        /// <summary>
        /// real_nprice, sub_namt, tax_rate and tax_amt are plain decimals that read 0 when unset,
        /// and none is computed from the others; for example, setting sub_namt to 100 and tax_rate
        /// to 0.13 leaves tax_amt at 0 until a caller sets it.
        /// </summary>
        public decimal real_nprice { get; set; }
        public decimal sub_namt { get; set; }
        public decimal tax_rate { get; set; }
        public decimal tax_amt { get; set; }
    }
}
