/*
 * Declares two property-bag classes, po_master and po_detail, whose properties each read and write
 * a private backing field with no checks and no computed values. Both classes have softid and
 * sheet_no properties of the same names and types, but nothing here links a po_detail instance to
 * a po_master one or keeps detail instances ordered by sheet_sort. Many backing fields carry
 * initializers instead of the bare language defaults. A new object therefore starts with amounts
 * of 0 and flags of "0", and in po_detail with zk_rate and curr_pack of 1.
 */
using System;

namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// No member depends on another. For example, setting approve_flag leaves approve_date
    /// unchanged, and the reverse holds too, so keeping related values consistent is up to the
    /// caller.
    /// </summary>
    public class po_master
    {
        private int _softid;
        public int softid
        {
            get { return _softid; }
            set { _softid = value; }
        }
        private string _sheet_no;
        public string sheet_no
        {
            get { return _sheet_no; }
            set { _sheet_no = value; }
        }
        private string _sup_no;
        public string sup_no
        {
            get { return _sup_no; }
            set { _sup_no = value; }
        }
        private string _branch_no;
        public string branch_no
        {
            get { return _branch_no; }
            set { _branch_no = value; }
        }
        /// <summary>
        /// sheet_amt starts at 0 rather than null, but it can still be set to null explicitly. A
        /// reader that treats null differently from 0 sees 0 on a fresh instance.
        /// </summary>
        private Nullable<decimal> _sheet_amt = 0.00000000m;
        public Nullable<decimal> sheet_amt
        {
            get { return _sheet_amt; }
            set { _sheet_amt = value; }
        }
        private string _oper_id;
        public string oper_id
        {
            get { return _oper_id; }
            set { _oper_id = value; }
        }
        private string _deal_man;
        public string deal_man
        {
            get { return _deal_man; }
            set { _deal_man = value; }
        }
        /// <summary>
        /// None of the five date properties (oper_date, approve_date, pay_date, dh_date,
        /// valid_date) has an initializer, so each is null until assigned. Nothing checks any order
        /// among them, such as approve_date coming after oper_date.
        /// </summary>
        private Nullable<DateTime> _oper_date;
        public Nullable<DateTime> oper_date
        {
            get { return _oper_date; }
            set { _oper_date = value; }
        }
        private Nullable<DateTime> _approve_date;
        public Nullable<DateTime> approve_date
        {
            get { return _approve_date; }
            set { _approve_date = value; }
        }
        private Nullable<DateTime> _pay_date;
        public Nullable<DateTime> pay_date
        {
            get { return _pay_date; }
            set { _pay_date = value; }
        }
        /// <summary>
        /// approve_flag, order_flag and order_type are strings that default to "0" rather than
        /// null, so a fresh instance already carries a flag value. Assigning null replaces it with
        /// null.
        /// </summary>
        private string _approve_flag = "0";
        public string approve_flag
        {
            get { return _approve_flag; }
            set { _approve_flag = value; }
        }
        private string _order_flag = "0";
        public string order_flag
        {
            get { return _order_flag; }
            set { _order_flag = value; }
        }
        private string _order_type = "0";
        public string order_type
        {
            get { return _order_type; }
            set { _order_type = value; }
        }
        private string _m_memo;
        public string m_memo
        {
            get { return _m_memo; }
            set { _m_memo = value; }
        }
        private Nullable<DateTime> _dh_date;
        public Nullable<DateTime> dh_date
        {
            get { return _dh_date; }
            set { _dh_date = value; }
        }
        private Nullable<DateTime> _valid_date;
        public Nullable<DateTime> valid_date
        {
            get { return _valid_date; }
            set { _valid_date = value; }
        }
        /// <summary>
        /// coin_code and the string properties after it have no initializer and stay null until
        /// set.
        /// </summary>
        private string _coin_code;
        public string coin_code
        {
            get { return _coin_code; }
            set { _coin_code = value; }
        }
        private string _cm_branch;
        public string cm_branch
        {
            get { return _cm_branch; }
            set { _cm_branch = value; }
        }
        private string _ystype_no;
        public string ystype_no
        {
            get { return _ystype_no; }
            set { _ystype_no = value; }
        }
        private string _voucher_no;
        public string voucher_no
        {
            get { return _voucher_no; }
            set { _voucher_no = value; }
        }
        private string _computer_name;
        public string computer_name
        {
            get { return _computer_name; }
            set { _computer_name = value; }
        }
        private string _appr_text;
        public string appr_text
        {
            get { return _appr_text; }
            set { _appr_text = value; }
        }
    }
    /// <summary>
    /// sheet_sort is a non-nullable int, so every row built without setting it reads 0. Such rows
    /// cannot be told apart by that property.
    /// </summary>
    public class po_detail
    {
        private int _softid;
        public int softid
        {
            get { return _softid; }
            set { _softid = value; }
        }
        private string _sheet_no;
        public string sheet_no
        {
            get { return _sheet_no; }
            set { _sheet_no = value; }
        }
        private int _sheet_sort;
        public int sheet_sort
        {
            get { return _sheet_sort; }
            set { _sheet_sort = value; }
        }
        private string _item_id;
        public string item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }
        private string _input_bar;
        public string input_bar
        {
            get { return _input_bar; }
            set { _input_bar = value; }
        }
        /// <summary>
        /// Every Nullable&lt;decimal&gt; quantity and amount from max_pack through sub_amt starts
        /// at 0 instead of null. To hold null, a caller must assign it explicitly.
        /// </summary>
        private Nullable<decimal> _max_pack = 0.00000000m;
        public Nullable<decimal> max_pack
        {
            get { return _max_pack; }
            set { _max_pack = value; }
        }
        private Nullable<decimal> _max_qty = 0.00000000m;
        public Nullable<decimal> max_qty
        {
            get { return _max_qty; }
            set { _max_qty = value; }
        }
        private string _unit_no;
        public string unit_no
        {
            get { return _unit_no; }
            set { _unit_no = value; }
        }
        private Nullable<decimal> _base_qty = 0.00000000m;
        public Nullable<decimal> base_qty
        {
            get { return _base_qty; }
            set { _base_qty = value; }
        }
        private Nullable<decimal> _sub_qty = 0.00000000m;
        public Nullable<decimal> sub_qty
        {
            get { return _sub_qty; }
            set { _sub_qty = value; }
        }
        private Nullable<decimal> _give_qty = 0.00000000m;
        public Nullable<decimal> give_qty
        {
            get { return _give_qty; }
            set { _give_qty = value; }
        }
        private Nullable<decimal> _so_qty = 0.00000000m;
        public Nullable<decimal> so_qty
        {
            get { return _so_qty; }
            set { _so_qty = value; }
        }
        private Nullable<decimal> _so_give_qty = 0.00000000m;
        public Nullable<decimal> so_give_qty
        {
            get { return _so_give_qty; }
            set { _so_give_qty = value; }
        }
        private Nullable<decimal> _real_prc = 0.00000000m;
        public Nullable<decimal> real_prc
        {
            get { return _real_prc; }
            set { _real_prc = value; }
        }
        /// <summary>
        /// zk_rate is one of two fields that default to 1, the other being curr_pack. The remaining
        /// numeric initializers in this class use 0.
        /// </summary>
        private Nullable<decimal> _zk_rate = 1.00000000m;
        public Nullable<decimal> zk_rate
        {
            get { return _zk_rate; }
            set { _zk_rate = value; }
        }
        /// <summary>
        /// sub_amt is stored, not derived: nothing here recomputes it from the quantities, real_prc
        /// or zk_rate, so it keeps whatever was last assigned.
        /// </summary>
        private Nullable<decimal> _sub_amt = 0.00000000m;
        public Nullable<decimal> sub_amt
        {
            get { return _sub_amt; }
            set { _sub_amt = value; }
        }
        /// <summary>
        /// valid_date in po_detail is separate from po_master.valid_date. Assigning one never
        /// changes the other.
        /// </summary>
        private Nullable<DateTime> _valid_date;
        public Nullable<DateTime> valid_date
        {
            get { return _valid_date; }
            set { _valid_date = value; }
        }
        private string _m_memo;
        public string m_memo
        {
            get { return _m_memo; }
            set { _m_memo = value; }
        }
        /// <summary>
        /// curr_pack defaults to 1 while max_pack defaults to 0, so a fresh row reports different
        /// values for the two.
        /// </summary>
        private Nullable<decimal> _curr_pack = 1.00000000m;
        public Nullable<decimal> curr_pack
        {
            get { return _curr_pack; }
            set { _curr_pack = value; }
        }
        private string _color_no;
        public string color_no
        {
            get { return _color_no; }
            set { _color_no = value; }
        }
        private string _cm_no;
        public string cm_no
        {
            get { return _cm_no; }
            set { _cm_no = value; }
        }
        /// <summary>
        /// From org_prc through tax_amt the decimals are non-nullable and have no initializer.
        /// Unlike the Nullable&lt;decimal&gt; fields above, they read 0 when unassigned and cannot
        /// hold null.
        /// </summary>
        private decimal _org_prc;
        public decimal org_prc
        {
            get { return _org_prc; }
            set { _org_prc = value; }
        }
        private decimal _real_nprice;
        public decimal real_nprice
        {
            get { return _real_nprice; }
            set { _real_nprice = value; }
        }
        private decimal _sub_namt;
        public decimal sub_namt
        {
            get { return _sub_namt; }
            set { _sub_namt = value; }
        }
        private decimal _tax_rate;
        public decimal tax_rate
        {
            get { return _tax_rate; }
            set { _tax_rate = value; }
        }
        /// <summary>
        /// tax_amt is independent of tax_rate and sub_namt, because no member computes any one of
        /// them from the others.
        /// </summary>
        private decimal _tax_amt;
        public decimal tax_amt
        {
            get { return _tax_amt; }
            set { _tax_amt = value; }
        }
    }
}
