/*
 * Holds one record's values as public read/write properties, each backed by its own private field.
 * The getters and setters only read and store, with no validation, conversion, rounding or
 * computation, so a value always comes back exactly as it was set. Nothing in the class links one
 * field to another, so any consistency between quantities, prices and amounts must be kept by the
 * code that fills it.
 */
using System;

namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// With no declared constructor, a new instance has softid and sheet_sort at 0 and every other
    /// member at null until a caller assigns it.
    /// </summary>
    public class ri_detailResult
    {
        /// <summary>
        /// softid and sheet_sort are the only non-nullable members, so an unassigned one reads as 0
        /// and cannot be told apart from a real 0.
        /// </summary>
        private int _softid;
        private string _sheet_no;
        private int _sheet_sort;
        private string _item_id;
        private string _input_bar;
        /// <summary>
        /// For these nullable decimals, null means no value and is distinct from 0; C# lifted
        /// arithmetic turns any null operand into a null result, so for example a null max_qty
        /// times 2 gives null, not 0.
        /// </summary>
        private decimal? _max_pack;
        private decimal? _max_qty;
        private string _unit_no;
        private decimal? _in_qty;
        private decimal? _sub_qty;
        private decimal? _give_qty;
        private decimal? _org_prc;
        private decimal? _real_prc;
        private decimal? _zk_rate;
        private decimal? _org_amt;
        private decimal? _sub_amt;
        /// <summary>
        /// Null here means no date is set; it is not converted to DateTime.MinValue or any other
        /// default.
        /// </summary>
        private DateTime? _valid_date;
        private string _m_memo;
        private string _voucher_no;
        /// <summary>
        /// Unlike sheet_sort, voucher_sort is nullable, so a missing value reads as null rather
        /// than 0.
        /// </summary>
        private int? _voucher_sort;
        private decimal? _cost_prc;
        private decimal? _cost_amt;
        private decimal? _curr_pack;
        private decimal? _tax;
        private decimal? _real_nprice;
        private decimal? _sub_namt;
        private decimal? _tax_amt;
        private string _color_no;
        private string _cm_no;
        private string _barcode;

        public int softid
        {
            get { return _softid; }
            set { _softid = value; }
        }
        public string sheet_no
        {
            get { return _sheet_no; }
            set { _sheet_no = value; }
        }
        public int sheet_sort
        {
            get { return _sheet_sort; }
            set { _sheet_sort = value; }
        }
        public string item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }
        public string input_bar
        {
            get { return _input_bar; }
            set { _input_bar = value; }
        }
        /// <summary>
        /// Setters store the decimal as given, keeping its scale; 1.50 stays 1.50 and is not
        /// normalized to 1.5.
        /// </summary>
        public decimal? max_pack
        {
            get { return _max_pack; }
            set { _max_pack = value; }
        }
        public decimal? max_qty
        {
            get { return _max_qty; }
            set { _max_qty = value; }
        }
        public string unit_no
        {
            get { return _unit_no; }
            set { _unit_no = value; }
        }
        public decimal? in_qty
        {
            get { return _in_qty; }
            set { _in_qty = value; }
        }
        public decimal? sub_qty
        {
            get { return _sub_qty; }
            set { _sub_qty = value; }
        }
        public decimal? give_qty
        {
            get { return _give_qty; }
            set { _give_qty = value; }
        }
        public decimal? org_prc
        {
            get { return _org_prc; }
            set { _org_prc = value; }
        }
        public decimal? real_prc
        {
            get { return _real_prc; }
            set { _real_prc = value; }
        }
        public decimal? zk_rate
        {
            get { return _zk_rate; }
            set { _zk_rate = value; }
        }
        /// <summary>
        /// org_amt is never derived here; changing in_qty, org_prc or zk_rate leaves it at whatever
        /// was last assigned.
        /// </summary>
        public decimal? org_amt
        {
            get { return _org_amt; }
            set { _org_amt = value; }
        }
        public decimal? sub_amt
        {
            get { return _sub_amt; }
            set { _sub_amt = value; }
        }
        public DateTime? valid_date
        {
            get { return _valid_date; }
            set { _valid_date = value; }
        }
        public string m_memo
        {
            get { return _m_memo; }
            set { _m_memo = value; }
        }
        public string voucher_no
        {
            get { return _voucher_no; }
            set { _voucher_no = value; }
        }
        public int? voucher_sort
        {
            get { return _voucher_sort; }
            set { _voucher_sort = value; }
        }
        public decimal? cost_prc
        {
            get { return _cost_prc; }
            set { _cost_prc = value; }
        }
        public decimal? cost_amt
        {
            get { return _cost_amt; }
            set { _cost_amt = value; }
        }
        public decimal? curr_pack
        {
            get { return _curr_pack; }
            set { _curr_pack = value; }
        }
        public decimal? tax
        {
            get { return _tax; }
            set { _tax = value; }
        }
        /// <summary>
        /// Each price or amount member is set independently, so setting real_nprice does not change
        /// real_prc or any other field.
        /// </summary>
        public decimal? real_nprice
        {
            get { return _real_nprice; }
            set { _real_nprice = value; }
        }
        public decimal? sub_namt
        {
            get { return _sub_namt; }
            set { _sub_namt = value; }
        }
        public decimal? tax_amt
        {
            get { return _tax_amt; }
            set { _tax_amt = value; }
        }
        public string color_no
        {
            get { return _color_no; }
            set { _color_no = value; }
        }
        public string cm_no
        {
            get { return _cm_no; }
            set { _cm_no = value; }
        }
        /// <summary>
        /// barcode and input_bar are separate fields; assigning one never updates the other, and
        /// either may be null or empty.
        /// </summary>
        public string barcode
        {
            get { return _barcode; }
            set { _barcode = value; }
        }
    }

}
