/*
 * Holds one detail line of a sheet: item identity and display text, unit, quantities, org_prc and
 * real_prc, amounts, a valid date, a memo, and color and cm fields. Its fields are a subset of
 * pi_detailResult with the same names and types. It lacks sale_prc, sale_amt, birth_date,
 * curr_pack, voucher_no, voucher_sort, ret_qty, isimport and piDetailmoreList. Every value is
 * nullable or a string, so absent data stays null.
 */
using System;

namespace MILELOR.Cloud.POS.Model
{
    public class oo_detailResult
    {
        public int? softid { get; set; }
        public string sheet_no { get; set; }
        public int? sheet_sort { get; set; }
        public int? item_id { get; set; }
        public string input_bar { get; set; }
        public decimal? max_pack { get; set; }
        public decimal? max_qty { get; set; }
        public string unit_no { get; set; }
        public decimal? in_qty { get; set; }
        public decimal? sub_qty { get; set; }
        public decimal? give_qty { get; set; }
        public decimal? org_prc { get; set; }
        public decimal? real_prc { get; set; }
        public decimal? zk_rate { get; set; }
        public decimal? sub_amt { get; set; }
        public decimal? org_amt { get; set; }
        public DateTime? valid_date { get; set; }
        public string m_memo { get; set; }
        public string item_subno { get; set; }
        public string item_barcode { get; set; }
        public string item_name { get; set; }
        public string item_size { get; set; }
        public int? guid { get; set; }
        public string qtys { get; set; }
        public int? color_id { get; set; }
        public string color_name { get; set; }
        public int? cm_id { get; set; }
        public string cm_name{get;set;}
        public string colorcm_bar { get; set; }
        public string _cm_qty { get; set; }
        public string _cm_other { get; set; }
        public string _cm_flag { get; set; }
    }

}
