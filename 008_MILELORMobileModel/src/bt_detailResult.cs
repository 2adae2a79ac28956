/*
 * A single result record stored as get/set properties over private fields, with no logic beyond
 * holding values. Most numeric members and the date are nullable (decimal?, DateTime?), so a
 * missing value stays null instead of becoming 0; softid and sheet_sort are plain ints that
 * default to 0. The second region adds storage and stock members in two sets, the plain ones and
 * the _d ones, and the class does nothing to keep the two sets consistent.
 */
using System;

namespace MILELOR.Mobile.Model
{
    public  class bt_detailResult
    {
        /// <summary>
        /// softid and sheet_sort are non-nullable ints, so an unassigned value reads as 0 and
        /// cannot be told apart from a real 0.
        /// </summary>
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
        private string _item_no;
        public string item_no
        {
            get { return _item_no; }
            set { _item_no = value; }
        }
        private string _item_subno;
        public string item_subno
        {
            get { return _item_subno; }
            set { _item_subno = value; }
        }
        /// <summary>
        /// unit_factor and the quantity, price, discount and amount members below are independent
        /// decimal? values. Nothing derives sub_amount from the others: for example, setting
        /// order_qnty to 10 and in_price to 2 leaves sub_amount null until it is set, so any
        /// relation between them must be kept by the code that fills them.
        /// </summary>
        private decimal? _unit_factor;
        public decimal? unit_factor
        {
            get { return _unit_factor; }
            set { _unit_factor = value; }
        }
        private string _unit_no;
        public string unit_no
        {
            get { return _unit_no; }
            set { _unit_no = value; }
        }
        private decimal? _order_qnty;
        public decimal? order_qnty
        {
            get { return _order_qnty; }
            set { _order_qnty = value; }
        }
        private decimal? _sub_qty;
        public decimal? sub_qty
        {
            get { return _sub_qty; }
            set { _sub_qty = value; }
        }
        private decimal? _out_qty;
        public decimal? out_qty
        {
            get { return _out_qty; }
            set { _out_qty = value; }
        }
        private decimal? _mo_give_qty;
        public decimal? mo_give_qty
        {
            get { return _mo_give_qty; }
            set { _mo_give_qty = value; }
        }
        private decimal? _in_price;
        public decimal? in_price
        {
            get { return _in_price; }
            set { _in_price = value; }
        }
        private decimal? _discount;
        public decimal? discount
        {
            get { return _discount; }
            set { _discount = value; }
        }
        private decimal? _sub_amount;
        public decimal? sub_amount
        {
            get { return _sub_amount; }
            set { _sub_amount = value; }
        }
        /// <summary>
        /// valid_date is nullable, so a record without a date holds null rather than
        /// DateTime.MinValue.
        /// </summary>
        private DateTime? _valid_date;
        public DateTime? valid_date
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
        private string _barcode;
        public string barcode
        {
            get { return _barcode; }
            set { _barcode = value; }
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

        #region  商品扩展
        /// <summary>
        /// source_price sits beside in_price but is a separate field; changing one never updates
        /// the other.
        /// </summary>
        private decimal? _source_price;
        public decimal? source_price
        {
            get { return _source_price; }
            set { _source_price = value; }
        }

        private string _storage_no;
        /// <summary>
        /// 库存地点编号
        /// </summary>
        public string storage_no
        {
            get { return _storage_no; }
            set { _storage_no = value; }
        }

        private string _storage_name;
        /// <summary>
        /// 库存地点名称
        /// </summary>
        public string storage_name
        {
            get { return _storage_name; }
            set { _storage_name = value; }
        }

        /// <summary>
        /// stock_qty is decimal?, so null can mark an unknown level while 0 marks a known empty
        /// one. Check HasValue or use ?? before arithmetic, because adding to a null decimal? gives
        /// null: with stock_qty null, stock_qty + 5 is still null.
        /// </summary>
        private decimal? _stock_qty;
        /// <summary>
        /// 库存量
        /// </summary>
        public decimal? stock_qty
        {
            get { return _stock_qty; }
            set { _stock_qty = value; }
        }

        /// <summary>
        /// The _d members mirror storage_no, storage_name and stock_qty for a second location. They
        /// are set independently, so they may be null while the first set is filled, and vice
        /// versa.
        /// </summary>
        private string _storage_no_d;
        /// <summary>
        /// 调入地点
        /// </summary>
        public string storage_no_d
        {
            get { return _storage_no_d; }
            set { _storage_no_d = value; }
        }

        private string _storage_name_d;
        /// <summary>
        /// 调入仓库名称
        /// </summary>
        public string storage_name_d
        {
            get { return _storage_name_d; }
            set { _storage_name_d = value; }
        }


        private decimal? _stock_qty_d;
        /// <summary>
        /// 调入库存量
        /// </summary>
        public decimal? stock_qty_d
        {
            get { return _stock_qty_d; }
            set { _stock_qty_d = value; }
        }
        #endregion
    }

}
