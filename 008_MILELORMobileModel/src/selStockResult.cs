/*
 * Carries one row of item, price, tax, quantity and storage values plus page_count, all held as
 * private fields behind pass-through properties. No property computes anything, so totals such as
 * stock_amt or cost_namt are only what the filler assigned, not values derived from stock_qty and
 * cost_price. Apart from softid, the numeric members are non-nullable decimals and ints, so a
 * column that was never set reads as 0.
 */
namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// 库存查询实体
    /// </summary>
   public class selStockResult
    {  
   
		#region Model
		/// <summary>
		/// softid is the only nullable numeric member here, unlike bt_detailResult.softid, which is
		/// a plain int; code copying between the two must decide what a null becomes.
		/// </summary>
		private int? _softid;
        /// <summary>
        /// Branch, item, brand and classification codes and names are free strings with no length
        /// or format check; item_no and item_subno are separate fields, and nothing links one to
        /// the other.
        /// </summary>
        private string _branch_no;
        private string _branch_name;
        private string _item_no;
        private string _item_name;
        private string _item_subno;
        private string _item_subname;
        private string _item_barcode;
        private string _item_clsno;
        private string _item_brand;
        private string _item_brandname;
        private string _item_unit_no;
        private string _item_size;
        private string _item_product_area;
        /// <summary>
        /// The four prices are non-nullable decimals with no ordering enforced between them. For
        /// example, a row can hold item_sale_price 5 and item_vip_price 8 without complaint, and an
        /// unset price reads as 0 rather than null.
        /// </summary>
        private decimal _item_price;
        private decimal _item_base_price;
        private decimal _item_sale_price;
        private decimal _item_vip_price;
        private string _item_sup_no;
        private string _item_counter_code;
        private string _item_combine_sta;
        /// <summary>
        /// item_in_tax and item_out_tax are stored as given and are not applied to any price in
        /// this class.
        /// </summary>
        private decimal _item_in_tax;
        private decimal _item_out_tax;
        /// <summary>
        /// stock_qty, cost_price, stock_amt and cost_namt are independent. stock_amt is not
        /// computed: with stock_qty 10 and cost_price 3 it still reads 0 until assigned, so any
        /// relation between them must be kept by the code that sets them.
        /// </summary>
        private decimal _stock_qty;
        private decimal _cost_price;
        private decimal _stock_amt;
        private decimal _cost_namt;
        /// <summary>
        /// The quantity fields from pf_order_qty through r_stock_qty are separate decimals, and
        /// none is summed into stock_qty or r_stock_qty here. All default to 0, so a zero may mean
        /// either an empty count or a value never set.
        /// </summary>
        private decimal _pf_order_qty;
        private decimal _pf_out_qty;
        private decimal _cg_out_qty;
        private decimal _oo_out_qty;
        private decimal _db_out_qty;
        private decimal _split_out_qty;
        private decimal _pos_out_qty;
        private decimal _r_pos_stock_qty;
        private decimal _ps_online_qty;
        private decimal _zp_out_qty;
        private decimal _mo_out_qty;
        private decimal _r_stock_qty;
        /// <summary>
        /// storage_no and storage_name are not checked against each other; either may be null while
        /// the other is set.
        /// </summary>
        private string _storage_no;
        private string _storage_name;
        /// <summary>
        /// pi_in_qty, cs_out_qty, pos_order_qty and oper_qty follow the same rule as the quantities
        /// above: they are plain decimals that default to 0, with no derived value.
        /// </summary>
        private decimal _pi_in_qty;
        private decimal _cs_out_qty;
        private decimal _pos_order_qty;
        private decimal _oper_qty;
        /// <summary>
        /// colorcm_barcode is kept apart from item_barcode, color_no and cm_no, and nothing builds
        /// it from them, so updating color_no or cm_no leaves it unchanged.
        /// </summary>
        private string _colorcm_barcode;
        private string _color_no;
        private string _cm_no;
        /// <summary>
        /// _page_count is an int held per instance, so each row carries its own copy and nothing in
        /// the class keeps those copies equal across rows; an unset value reads as 0.
        /// </summary>
        private int _page_count;

        /// <summary>
        /// Each property below only reads or writes its matching private field. The fields are
        /// private and can be renamed freely, but the public property names are what outside code
        /// refers to, so renaming a property breaks those references.
        /// </summary>
        public int? softid
        {
            get { return _softid; }
            set { _softid = value; }
        }
        public string branch_no
        {
            get { return _branch_no; }
            set { _branch_no = value; }
        }
        public string branch_name
        {
            get { return _branch_name; }
            set { _branch_name = value; }
        }
        public string item_no
        {
            get { return _item_no; }
            set { _item_no = value; }
        }
        public string item_name
        {
            get { return _item_name; }
            set { _item_name = value; }
        }
        public string item_subno
        {
            get { return _item_subno; }
            set { _item_subno = value; }
        }
        public string item_subname
        {
            get { return _item_subname; }
            set { _item_subname = value; }
        }
        public string item_barcode
        {
            get { return _item_barcode; }
            set { _item_barcode = value; }
        }
        public string item_clsno
        {
            get { return _item_clsno; }
            set { _item_clsno = value; }
        }
        public string item_brand
        {
            get { return _item_brand; }
            set { _item_brand = value; }
        }
        public string item_brandname
        {
            get { return _item_brandname; }
            set { _item_brandname = value; }
        }
        public string item_unit_no
        {
            get { return _item_unit_no; }
            set { _item_unit_no = value; }
        }
        public string item_size
        {
            get { return _item_size; }
            set { _item_size = value; }
        }
        public string item_product_area
        {
            get { return _item_product_area; }
            set { _item_product_area = value; }
        }
        public decimal item_price
        {
            get { return _item_price; }
            set { _item_price = value; }
        }
        public decimal item_base_price
        {
            get { return _item_base_price; }
            set { _item_base_price = value; }
        }
        public decimal item_sale_price
        {
            get { return _item_sale_price; }
            set { _item_sale_price = value; }
        }
        public decimal item_vip_price
        {
            get { return _item_vip_price; }
            set { _item_vip_price = value; }
        }
        public string item_sup_no
        {
            get { return _item_sup_no; }
            set { _item_sup_no = value; }
        }
        public string item_counter_code
        {
            get { return _item_counter_code; }
            set { _item_counter_code = value; }
        }
        public string item_combine_sta
        {
            get { return _item_combine_sta; }
            set { _item_combine_sta = value; }
        }
        public decimal item_in_tax
        {
            get { return _item_in_tax; }
            set { _item_in_tax = value; }
        }
        public decimal item_out_tax
        {
            get { return _item_out_tax; }
            set { _item_out_tax = value; }
        }
        public decimal stock_qty
        {
            get { return _stock_qty; }
            set { _stock_qty = value; }
        }
        public decimal cost_price
        {
            get { return _cost_price; }
            set { _cost_price = value; }
        }
        public decimal stock_amt
        {
            get { return _stock_amt; }
            set { _stock_amt = value; }
        }
        public decimal cost_namt
        {
            get { return _cost_namt; }
            set { _cost_namt = value; }
        }
        public decimal pf_order_qty
        {
            get { return _pf_order_qty; }
            set { _pf_order_qty = value; }
        }
        public decimal pf_out_qty
        {
            get { return _pf_out_qty; }
            set { _pf_out_qty = value; }
        }
        public decimal cg_out_qty
        {
            get { return _cg_out_qty; }
            set { _cg_out_qty = value; }
        }
        public decimal oo_out_qty
        {
            get { return _oo_out_qty; }
            set { _oo_out_qty = value; }
        }
        public decimal db_out_qty
        {
            get { return _db_out_qty; }
            set { _db_out_qty = value; }
        }
        public decimal split_out_qty
        {
            get { return _split_out_qty; }
            set { _split_out_qty = value; }
        }
        public decimal pos_out_qty
        {
            get { return _pos_out_qty; }
            set { _pos_out_qty = value; }
        }
        public decimal r_pos_stock_qty
        {
            get { return _r_pos_stock_qty; }
            set { _r_pos_stock_qty = value; }
        }
        public decimal ps_online_qty
        {
            get { return _ps_online_qty; }
            set { _ps_online_qty = value; }
        }
        public decimal zp_out_qty
        {
            get { return _zp_out_qty; }
            set { _zp_out_qty = value; }
        }
        public decimal mo_out_qty
        {
            get { return _mo_out_qty; }
            set { _mo_out_qty = value; }
        }
        public decimal r_stock_qty
        {
            get { return _r_stock_qty; }
            set { _r_stock_qty = value; }
        }
        public string storage_no
        {
            get { return _storage_no; }
            set { _storage_no = value; }
        }
        public string storage_name
        {
            get { return _storage_name; }
            set { _storage_name = value; }
        }
        public decimal pi_in_qty
        {
            get { return _pi_in_qty; }
            set { _pi_in_qty = value; }
        }
        public decimal cs_out_qty
        {
            get { return _cs_out_qty; }
            set { _cs_out_qty = value; }
        }
        public decimal pos_order_qty
        {
            get { return _pos_order_qty; }
            set { _pos_order_qty = value; }
        }
        /// <summary>
        /// Like every setter here, this one stores any value, negative numbers included, with no
        /// range check.
        /// </summary>
        public decimal oper_qty
        {
            get { return _oper_qty; }
            set { _oper_qty = value; }
        }
        public string colorcm_barcode
        {
            get { return _colorcm_barcode; }
            set { _colorcm_barcode = value; }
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
        /// 总条数
        /// </summary>
        public int page_count
        {
            get { return _page_count; }
            set { _page_count = value; }
        }
		#endregion Model

    }

}
