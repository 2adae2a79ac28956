/*
 * Defines two detail shapes. po_detailmore is a serializable quantity row keyed by sheet, sort,
 * color, item and cm_id, with explicit backing fields. po_detailResult is a flat line of nullable
 * quantities, prices, amounts and item descriptions that also carries a list of po_detailmore
 * rows.
 */
using System;
using System.Collections.Generic;

namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// Field-based serializers copy the private fields, so renaming them changes the serialized
    /// form.
    /// </summary>
    [Serializable]
    public class po_detailmore
    {
        private int _softid;
        private string _sheet_no;
        private int _sheet_sort;
        private int _voucher_sort;
        /// <summary>
        /// The three ids are nullable and start null, while softid, sheet_sort and voucher_sort are
        /// plain ints that start at 0.
        /// </summary>
        private int? _color_id;
        private int? _cm_id;
        private int? _item_id;
        /// <summary>
        /// The three quantities start at zero written with eight decimal places. Decimal keeps that
        /// scale, so each prints as 0.00000000 until reassigned.
        /// </summary>
        private decimal? _detail_qty = 0.00000000M;
        private decimal? _give_qty = 0.00000000M;
        private decimal? _pi_qty = 0.00000000M;

        public po_detailmore()
        {
        }
        /// <summary>
        /// Each property only reads or writes its field, with no checks, so negative quantities or
        /// null ids pass through unchanged.
        /// </summary>
        public int softid
        {
            set { _softid = value; }
            get { return _softid; }
        }
        public string sheet_no
        {
            set { _sheet_no = value; }
            get { return _sheet_no; }
        }
        public int sheet_sort
        {
            set { _sheet_sort = value; }
            get { return _sheet_sort; }
        }
        public int voucher_sort
        {
            set { _voucher_sort = value; }
            get { return _voucher_sort; }
        }
        public int? color_id
        {
            set { _color_id = value; }
            get { return _color_id; }
        }
        public int? cm_id
        {
            set { _cm_id = value; }
            get { return _cm_id; }
        }
        public int? item_id
        {
            set { _item_id = value; }
            get { return _item_id; }
        }
        /// <summary>
        /// The type is still nullable, so a caller can set null despite the zero start value.
        /// </summary>
        public decimal? detail_qty
        {
            set { _detail_qty = value; }
            get { return _detail_qty; }
        }
        public decimal? give_qty
        {
            set { _give_qty = value; }
            get { return _give_qty; }
        }
        public decimal? pi_qty
        {
            set { _pi_qty = value; }
            get { return _pi_qty; }
        }
    }

    /// <summary>
    /// Every numeric member here is nullable with no initializer and starts null. Even softid and
    /// sheet_sort are int? here, unlike in po_detailmore.
    /// </summary>
    public class po_detailResult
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
        public decimal? pi_qty { get; set; }
        public decimal? sale_prc { get; set; }
        public decimal? sale_amt { get; set; }
        public decimal? org_prc { get; set; }
        public decimal? real_prc { get; set; }
        public decimal? zk_rate { get; set; }
        public decimal? org_amt { get; set; }
        public decimal? sub_amt { get; set; }
        public DateTime? valid_date { get; set; }
        public string m_memo { get; set; }
        public decimal? curr_pack { get; set; }
        public string item_subno { get; set; }
        public string item_barcode { get; set; }
        public string item_name { get; set; }
        public string item_size { get; set; }
        public int? guid { get; set; }

        public int? isimport { get; set; }

        public string qtys { get; set; }
        public int? color_id { get; set; }
        public string color_name { get; set; }
        public int? cm_id { get; set; }
        public string cm_name { get; set; }
        public string colorcm_bar { get; set; }
        /// <summary>
        /// These three members begin with an underscore but are public auto-properties, not backing
        /// fields.
        /// </summary>
        public string _cm_qty { get; set; }
        public string _cm_other { get; set; }
        public string _cm_flag { get; set; }

        /// <summary>
        /// Starts null. Nothing here checks that the nested rows share this line's sheet_no,
        /// sheet_sort or item_id.
        /// </summary>
        public List<po_detailmore> poDetailmoreList { get; set; }

        public po_detailResult()
        {
        }
    }
}
