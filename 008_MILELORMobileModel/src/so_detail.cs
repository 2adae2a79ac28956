/*
 * Holds one row of values as a mutable data object. Every field is a nullable number, a nullable
 * date or a string, and each public property reads or writes its backing field directly, with no
 * checks, defaults or calculations. Nothing here derives one value from another, so any relation
 * between the quantities, prices and amounts has to be kept by the code that fills the object. The
 * class is marked serializable, so its private fields, not its properties, make up the serialized
 * form.
 */
namespace MILELOR.Mobile.Model
{
    using System;

    /// <summary>
    /// Serializable makes the type usable with the runtime formatters, which write every instance
    /// field by name. Renaming, retyping or removing a field changes that form and can stop data
    /// written earlier from deserializing.
    /// </summary>
    [Serializable]
    public class so_detail
    {
        /// <summary>
        /// Nullable types let a reader tell a value that was never supplied (null) from an explicit
        /// zero. For example, an unset quantity reads back as null, not 0, so a reader must check
        /// HasValue before doing arithmetic with it.
        /// </summary>
        private System.Nullable<int> _softid;
        private string _sheet_no;
        private System.Nullable<int> _sheet_sort;
        private string _voucher_no;
        private System.Nullable<int> _voucher_sort;
        private System.Nullable<decimal> _ro_qty;
        private string _item_id;
        private string _input_bar;
        private System.Nullable<decimal> _max_pack;
        private System.Nullable<decimal> _max_qty;
        private string _unit_no;
        private System.Nullable<decimal> _in_qty;
        private System.Nullable<decimal> _sub_qty;
        private System.Nullable<decimal> _give_qty;
        private System.Nullable<decimal> _org_prc;
        private System.Nullable<decimal> _org_amt;
        private System.Nullable<decimal> _real_prc;
        private System.Nullable<decimal> _zk_rate;
        private System.Nullable<decimal> _sub_amt;
        /// <summary>
        /// Stays null until assigned. No default date is filled in, whereas a plain DateTime would
        /// read as DateTime.MinValue.
        /// </summary>
        private System.Nullable<System.DateTime> _valid_date;
        private string _m_memo;
        private System.Nullable<decimal> _cost_prc;
        private System.Nullable<decimal> _cost_amt;
        private System.Nullable<decimal> _curr_pack;

        /// <summary>
        /// The constructor does nothing, so every field starts as null. The formatter does not call
        /// it when it rebuilds an instance from a stream.
        /// </summary>
        public so_detail()
        {

        }

        /// <summary>
        /// Each property below passes values straight through. The setter stores exactly what it
        /// receives, including null, negative or out-of-range numbers, and the getter returns it
        /// unchanged.
        /// </summary>
        public System.Nullable<int> softid
        {
            get { return _softid; }
            set { _softid = value; }
        }

        public string sheet_no
        {
            get { return _sheet_no; }
            set { _sheet_no = value; }
        }

        public System.Nullable<int> sheet_sort
        {
            get { return _sheet_sort; }
            set { _sheet_sort = value; }
        }

        public string voucher_no
        {
            get { return _voucher_no; }
            set { _voucher_no = value; }
        }

        public System.Nullable<int> voucher_sort
        {
            get { return _voucher_sort; }
            set { _voucher_sort = value; }
        }

        public System.Nullable<decimal> ro_qty
        {
            get { return _ro_qty; }
            set { _ro_qty = value; }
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

        public System.Nullable<decimal> max_pack
        {
            get { return _max_pack; }
            set { _max_pack = value; }
        }

        public System.Nullable<decimal> max_qty
        {
            get { return _max_qty; }
            set { _max_qty = value; }
        }

        public string unit_no
        {
            get { return _unit_no; }
            set { _unit_no = value; }
        }

        public System.Nullable<decimal> in_qty
        {
            get { return _in_qty; }
            set { _in_qty = value; }
        }

        public System.Nullable<decimal> sub_qty
        {
            get { return _sub_qty; }
            set { _sub_qty = value; }
        }

        public System.Nullable<decimal> give_qty
        {
            get { return _give_qty; }
            set { _give_qty = value; }
        }

        public System.Nullable<decimal> org_prc
        {
            get { return _org_prc; }
            set { _org_prc = value; }
        }

        public System.Nullable<decimal> org_amt
        {
            get { return _org_amt; }
            set { _org_amt = value; }
        }

        public System.Nullable<decimal> real_prc
        {
            get { return _real_prc; }
            set { _real_prc = value; }
        }

        public System.Nullable<decimal> zk_rate
        {
            get { return _zk_rate; }
            set { _zk_rate = value; }
        }

        public System.Nullable<decimal> sub_amt
        {
            get { return _sub_amt; }
            set { _sub_amt = value; }
        }


        public System.Nullable<System.DateTime> valid_date
        {
            get { return _valid_date; }
            set { _valid_date = value; }
        }

        public string m_memo
        {
            get { return _m_memo; }
            set { _m_memo = value; }
        }

        public System.Nullable<decimal> cost_prc
        {
            get { return _cost_prc; }
            set { _cost_prc = value; }
        }

        public System.Nullable<decimal> cost_amt
        {
            get { return _cost_amt; }
            set { _cost_amt = value; }
        }

        public System.Nullable<decimal> curr_pack
        {
            get { return _curr_pack; }
            set { _curr_pack = value; }
        }

        /// <summary>
        /// OptionalField tells the formatter not to fail when it reads a stream written without
        /// this field, and in that case the field stays null. A field without this attribute is
        /// expected to be present in the stream.
        /// </summary>
        [System.Runtime.Serialization.OptionalField]
        private System.Nullable<decimal> _new_sale_price;
        public System.Nullable<decimal> new_sale_price
        {
            get { return _new_sale_price; }
            set { _new_sale_price = value; }
        }

        /// <summary>
        /// These fields are declared beside their properties rather than at the top of the class.
        /// Their position has no effect on serialization, which matches fields by name.
        /// </summary>
        private System.Nullable<decimal> _sale_tax;
        public System.Nullable<decimal> sale_tax
        {
            get { return _sale_tax; }
            set { _sale_tax = value; }
        }

        private System.Nullable<decimal> _real_nprice;
        public System.Nullable<decimal> real_nprice
        {
            get { return _real_nprice; }
            set { _real_nprice = value; }
        }

        private System.Nullable<decimal> _sub_namt;
        public System.Nullable<decimal> sub_namt
        {
            get { return _sub_namt; }
            set { _sub_namt = value; }
        }

        private System.Nullable<decimal> _tax_amt;
        public System.Nullable<decimal> tax_amt
        {
            get { return _tax_amt; }
            set { _tax_amt = value; }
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

        private System.Nullable<decimal> _order_freeqty;
        public System.Nullable<decimal> order_freeqty
        {
            get { return _order_freeqty; }
            set { _order_freeqty = value; }
        }
    }
}
