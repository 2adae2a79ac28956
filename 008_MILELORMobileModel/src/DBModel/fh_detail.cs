/*
 * Holds one detail line as get/set properties over private backing fields, with no validation or
 * logic, so every value a caller sets is kept exactly as given, null included. It shares the
 * sheet_no and voucher_no fields that fh_master also carries, and nothing here checks that a
 * line's values match a header.
 */
using System;

namespace MILELOR.Mobile.Model.DBModel
{
    public class fh_detail
    {
        private string _sheet_no;
        public string sheet_no
        {
            set { _sheet_no = value; }
            get { return _sheet_no; }
        }

        private string _item_id;
        public string item_id
        {
            set { _item_id = value; }
            get { return _item_id; }
        }

        private string _unit_no;
        public string unit_no
        {
            set { _unit_no = value; }
            get { return _unit_no; }
        }

        /// <summary>
        /// curr_pack is a non-nullable decimal, so it reads 0 until set and can never hold null,
        /// unlike the quantity fields below.
        /// </summary>
        private decimal _curr_pack;
        public decimal curr_pack
        {
            set { _curr_pack = value; }
            get { return _curr_pack; }
        }

        private string _voucher_no;
        public string voucher_no
        {
            set { _voucher_no = value; }
            get { return _voucher_no; }
        }

        /// <summary>
        /// Starts at 0 rather than null, so a new line reports a zero quantity. Once a caller
        /// stores null, lifted arithmetic yields null: org_qty + real_qty with real_qty null gives
        /// null, not org_qty.
        /// </summary>
        private decimal? _org_qty = 0m;
        public decimal? org_qty
        {
            set { _org_qty = value; }
            get { return _org_qty; }
        }

        private DateTime? _org_time;
        public DateTime? org_time
        {
            set { _org_time = value; }
            get { return _org_time; }
        }

        private decimal? _real_qty = 0m;
        public decimal? real_qty
        {
            set { _real_qty = value; }
            get { return _real_qty; }
        }

        private DateTime? _real_time;
        public DateTime? real_time
        {
            set { _real_time = value; }
            get { return _real_time; }
        }

        /// <summary>
        /// Like org_qty and real_qty, ok_qty starts at 0, and no code here keeps it at or below
        /// either of them.
        /// </summary>
        private decimal? _ok_qty = 0m;
        public decimal? ok_qty
        {
            set { _ok_qty = value; }
            get { return _ok_qty; }
        }

        private string _m_memo;
        public string m_memo
        {
            set { _m_memo = value; }
            get { return _m_memo; }
        }


        private string _barcode;
        /// <summary>
        /// validation条件
        /// </summary>
        public string barcode
        {
            set { _barcode = value; }
            get { return _barcode; }
        }
        private int? _sheet_sort = 0;
        /// <summary>
        /// validation条件
        /// </summary>
        public int? sheet_sort
        {
            set { _sheet_sort = value; }
            get { return _sheet_sort; }
        }
        /// <summary>
        /// Starts as the string "0", so a line created without a colour is already in the case the
        /// inline comment names. Setting it to null or an empty string leaves that case, since
        /// neither equals "0".
        /// </summary>
        private string _color_no = "0";//0非彩色商品
        public string color_no
        {
            set { _color_no = value; }
            get { return _color_no; }
        }
        private string _cm_no = "0";//0非彩色商品
        public string cm_no
        {
            set { _cm_no = value; }
            get { return _cm_no; }
        }
        /// <summary>
        /// Unlike the quantities, the price, amount and tax fields start as null, so sums over them
        /// stay null until each one is set.
        /// </summary>
        private decimal? _in_price;
        public decimal? in_price
        {
            set { _in_price = value; }
            get { return _in_price; }
        }
        private decimal? _sub_amt;
        public decimal? sub_amt
        {
            set { _sub_amt = value; }
            get { return _sub_amt; }
        }
        private decimal? _tax;
        public decimal? tax
        {
            set { _tax = value; }
            get { return _tax; }
        }        

        private decimal? _real_nprice;
        
    }
}
