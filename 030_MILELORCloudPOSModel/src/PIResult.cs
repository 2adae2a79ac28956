/*
 * Row shapes for a sheet made of a header and lines. pi_masterResult is the header, and
 * pi_detailResult is one line with quantities, amounts, dates and item display text. Each line may
 * carry pi_detailmore rows keyed by sheet_no, sheet_sort, voucher_sort, color_id, cm_id and
 * item_id. pi_detailmoreResult has the same fields as pi_detailmore except ret_qty. Nearly every
 * value is nullable, so a missing column stays null rather than zero.
 */
using System;
using System.Collections.Generic;

namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// Uses explicit backing fields instead of auto-properties, but the accessors add no logic.
    /// Apart from the ret_qty default it behaves like a plain property bag.
    /// </summary>
    public class pi_detailmore
    {
        private int? _softid;
        private string _sheet_no;
        private int? _sheet_sort;
        private int? _voucher_sort;
        private int? _color_id;
        private int? _cm_id;
        private int? _item_id;
        private decimal? _detail_qty;
        private decimal? _give_qty;
        /// <summary>
        /// Unlike every other field in this class, ret_qty starts at zero (written with eight
        /// decimal places) instead of null, so reading it on a fresh object gives 0.
        /// </summary>
        private decimal? _ret_qty = 0.00000000m;

        public int? softid
        {
            get { return _softid; }
            set { _softid = value; }
        }

        public string sheet_no
        {
            get { return _sheet_no; }
            set { _sheet_no = value; }
        }

        public int? sheet_sort
        {
            get { return _sheet_sort; }
            set { _sheet_sort = value; }
        }

        public int? voucher_sort
        {
            get { return _voucher_sort; }
            set { _voucher_sort = value; }
        }

        public int? color_id
        {
            get { return _color_id; }
            set { _color_id = value; }
        }

        public int? cm_id
        {
            get { return _cm_id; }
            set { _cm_id = value; }
        }

        public int? item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }

        public decimal? detail_qty
        {
            get { return _detail_qty; }
            set { _detail_qty = value; }
        }

        public decimal? give_qty
        {
            get { return _give_qty; }
            set { _give_qty = value; }
        }

        public decimal? ret_qty
        {
            get { return _ret_qty; }
            set { _ret_qty = value; }
        }
    }

    /// <summary>
    /// Matches pi_detailmore field for field and type for type but has no ret_qty. Copying one of
    /// these into a pi_detailmore leaves ret_qty at its 0 default.
    /// </summary>
    public class pi_detailmoreResult
    {
        public int? softid { get; set; }
        public string sheet_no { get; set; }
        public int? sheet_sort { get; set; }
        public int? voucher_sort { get; set; }
        public int? color_id { get; set; }
        public int? cm_id { get; set; }
        public int? item_id { get; set; }
        public decimal? detail_qty { get; set; }
        public decimal? give_qty { get; set; }
    }

    public class pi_detailResult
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
        public decimal? sale_prc { get; set; }
        public decimal? sale_amt { get; set; }
        public decimal? zk_rate { get; set; }
        public decimal? org_amt { get; set; }
        public decimal? sub_amt { get; set; }
        public DateTime? birth_date { get; set; }
        public DateTime? valid_date { get; set; }
        public string m_memo { get; set; }
        public decimal? curr_pack { get; set; }
        public string voucher_no { get; set; }
        /// <summary>
        /// voucher_sort is the only non-nullable number on this class, so it reads 0 when no value
        /// was supplied, while the other numeric fields read null.
        /// </summary>
        public int voucher_sort { get; set; }
        public decimal? ret_qty { get; set; }
        public string item_subno { get; set; }
        public string item_barcode { get; set; }
        public string item_name { get; set; }
        public string item_size { get; set; }
        public int? guid { get; set; }
        public int? isimport{get;set;}
        public string qtys { get; set; }
        public int? color_id { get; set; }
        public string color_name { get; set; }
        public int? cm_id { get; set; }
        public string cm_name{get;set;}
        public string colorcm_bar { get; set; }
        public string _cm_qty { get; set; }
        public string _cm_other { get; set; }
        public string _cm_flag { get; set; }
        /// <summary>
        /// Has no initializer, so it stays null until assigned; code that walks the nested rows
        /// must check for null first.
        /// </summary>
        public List<pi_detailmore> piDetailmoreList { get; set; }

    }

    /// <summary>
    /// The name fields sup_name, branch_name, oper_name and deal_man_name sit beside the matching
    /// codes sup_no, branch_no, oper_id and deal_man.
    /// </summary>
    public class pi_masterResult
    {
        public int? softid { get; set; }
        public string sheet_no { get; set; }
        public string voucher_no { get; set; }
        public string sup_no { get; set; }
        public string branch_no { get; set; }
        public decimal? sheet_amt { get; set; }
        public string oper_id { get; set; }
        public string deal_man { get; set; }
        public DateTime? oper_date { get; set; }
        public DateTime? approve_date { get; set; }
        public DateTime? pay_date { get; set; }
        public string approve_flag { get; set; }
        public string m_memo { get; set; }
        public string pos_frm { get; set; }
        public string ret_flag { get; set; }
        public int? guid { get; set; }
        public string sup_name { get; set; }
        public string branch_name { get; set; }
        public string oper_name { get; set; }
        public string deal_man_name { get; set; }
    }

}
