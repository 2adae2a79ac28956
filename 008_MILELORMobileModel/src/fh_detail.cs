/*
 * Holds one row of detail values in private fields behind pass-through properties. Some fields
 * start with set values rather than the type default. The nullable org_qty, real_qty, ok_qty and
 * sheet_sort start at 0, and color_no and cm_no start as the string "0". The other nullable values
 * start null, while curr_pack is a plain decimal that starts at 0 and can never be null.
 */
using System;

namespace MILELOR.Mobile.Model
{
    public class fh_detail
    {
        /// <summary>
        /// Does nothing beyond the field initializers, which run before this body, so construction
        /// would be the same without it.
        /// </summary>
        public fh_detail()
        {
        }

        private string _sheet_no;
        private string _unit_no;
        private string _item_id;
        private decimal _curr_pack;
        private string _voucher_no;
        /// <summary>
        /// Starts at 0, so a new instance reports 0 rather than null, yet the setter still accepts
        /// null.
        /// </summary>
        private decimal? _org_qty = 0;
        private DateTime? _org_time;
        private decimal? _real_qty = 0;
        private DateTime? _real_time;
        private decimal? _ok_qty = 0;
        private string _m_memo;
        private string _barcode;
        private int? _sheet_sort = 0;
        /// <summary>
        /// Starts as the string "0", not null, so a null test will not find an unset color_no or
        /// cm_no.
        /// </summary>
        private string _color_no = "0";
        private string _cm_no = "0";
        private decimal? _in_price;
        /// <summary>
        /// Stored as given, and nothing here multiplies in_price by a quantity. Under lifted
        /// arithmetic, a caller computing 2.5m * null gets null, so leaving in_price or a quantity
        /// null makes such a product null.
        /// </summary>
        private decimal? _sub_amt;
        private decimal? _tax;

        public string sheet_no
        {
            get { return _sheet_no; }
            set { _sheet_no = value; }
        }
        public string item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }
        public string unit_no
        {
            get { return _unit_no; }
            set { _unit_no = value; }
        }
        public decimal curr_pack
        {
            get { return _curr_pack; }
            set { _curr_pack = value; }
        }
        public string voucher_no
        {
            get { return _voucher_no; }
            set { _voucher_no = value; }
        }
        public decimal? org_qty
        {
            get { return _org_qty; }
            set { _org_qty = value; }
        }
        public DateTime? org_time
        {
            get { return _org_time; }
            set { _org_time = value; }
        }
        public decimal? real_qty
        {
            get { return _real_qty; }
            set { _real_qty = value; }
        }
        public DateTime? real_time
        {
            get { return _real_time; }
            set { _real_time = value; }
        }
        public decimal? ok_qty
        {
            get { return _ok_qty; }
            set { _ok_qty = value; }
        }
        public string m_memo
        {
            get { return _m_memo; }
            set { _m_memo = value; }
        }
        public string barcode
        {
            get { return _barcode; }
            set { _barcode = value; }
        }
        public int? sheet_sort
        {
            get { return _sheet_sort; }
            set { _sheet_sort = value; }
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
        public decimal? in_price
        {
            get { return _in_price; }
            set { _in_price = value; }
        }
        public decimal? sub_amt
        {
            get { return _sub_amt; }
            set { _sub_amt = value; }
        }
        public decimal? tax
        {
            get { return _tax; }
            set { _tax = value; }
        }
    }
}
