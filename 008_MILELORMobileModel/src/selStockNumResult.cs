/*
 * Holds one flat record of item, branch, price, tax, stock quantity and amount, storage and code
 * values as read-write properties. Each property passes straight through to its own private field,
 * with no logic in between. Nothing in the class derives, checks or links one value to another, so
 * the code that fills an instance decides what the values mean and keeps them consistent. A new
 * instance starts with every string null, every decimal and int at zero, and softid null.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.Objects;

namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// Instances have no behaviour beyond storing values: setting a property overwrites its field,
    /// and reading it returns exactly what was last set, including null for strings.
    /// </summary>
    public class selStockNumResult
    {
        /// <summary>
        /// softid is the only nullable number in the class, so unlike the decimal and int members
        /// it can tell "no value" (null) apart from zero.
        /// </summary>
        private int? _softid;
        public int? softid 
        {
            get { return _softid; }
            set { _softid = value; }
        }
        private string _branch_no;
        public string branch_no 
        {
            get { return _branch_no; }
            set { _branch_no = value; }
        }
        private string _branch_name;
        public string branch_name 
        {
            get { return _branch_name; }
            set { _branch_name = value; }
        }
        private string _item_no;
        public string item_no 
        {
            get { return _item_no; }
            set { _item_no = value; }
        }
        private string _item_name;
        public string item_name 
        {
            get { return _item_name; }
            set { _item_name = value; }
        }
        private string _item_subno;
        public string item_subno 
        {
            get { return _item_subno; }
            set { _item_subno = value; }
        }
        private string _item_subname;
        public string item_subname 
        {
            get { return _item_subname; }
            set { _item_subname = value; }
        }
        private string _item_barcode;
        public string item_barcode 
        {
            get { return _item_barcode; }
            set { _item_barcode = value; }
        }
        private string _item_clsno;
        public string item_clsno 
        {
            get { return _item_clsno; }
            set { _item_clsno = value; }
        }
        private string _item_brand;
        public string item_brand 
        {
            get { return _item_brand; }
            set { _item_brand = value; }
        }
        private string _item_brandname;
        public string item_brandname 
        {
            get { return _item_brandname; }
            set { _item_brandname = value; }
        }
        private string _item_unit_no;
        public string item_unit_no 
        {
            get { return _item_unit_no; }
            set { _item_unit_no = value; }
        }
        private string _item_size;
        public string item_size 
        {
            get { return _item_size; }
            set { _item_size = value; }
        }
        private string _item_product_area;
        public string item_product_area 
        {
            get { return _item_product_area; }
            set { _item_product_area = value; }
        }
        /// <summary>
        /// The decimal members default to 0, so an unset price reads the same as a real price of 0.
        /// Code that needs to tell those cases apart must track it separately.
        /// </summary>
        private decimal _item_price;
        public decimal item_price 
        {
            get { return _item_price; }
            set { _item_price = value; }
        }
        private decimal _item_base_price;
        public decimal item_base_price 
        {
            get { return _item_base_price; }
            set { _item_base_price = value; }
        }
        private decimal _item_sale_price;
        public decimal item_sale_price 
        {
            get { return _item_sale_price; }
            set { _item_sale_price = value; }
        }
        private decimal _item_vip_price;
        public decimal item_vip_price 
        {
            get { return _item_vip_price; }
            set { _item_vip_price = value; }
        }
        private string _item_sup_no;
        public string item_sup_no 
        {
            get { return _item_sup_no; }
            set { _item_sup_no = value; }
        }
        private string _item_counter_code;
        public string item_counter_code 
        {
            get { return _item_counter_code; }
            set { _item_counter_code = value; }
        }
        private string _item_combine_sta;
        public string item_combine_sta 
        {
            get { return _item_combine_sta; }
            set { _item_combine_sta = value; }
        }
        /// <summary>
        /// item_in_tax and item_out_tax are plain decimals with no range enforced, so negative or
        /// very large values are stored as given.
        /// </summary>
        private decimal _item_in_tax;
        public decimal item_in_tax 
        {
            get { return _item_in_tax; }
            set { _item_in_tax = value; }
        }
        private decimal _item_out_tax;
        public decimal item_out_tax 
        {
            get { return _item_out_tax; }
            set { _item_out_tax = value; }
        }
        /// <summary>
        /// stock_qty, cost_price and stock_amt are stored separately, and stock_amt is not computed
        /// from the other two. For example, setting stock_qty to 5 and cost_price to 2 leaves
        /// stock_amt at 0 until it is set itself.
        /// </summary>
        private decimal _stock_qty;
        public decimal stock_qty 
        {
            get { return _stock_qty; }
            set { _stock_qty = value; }
        }
        private decimal _cost_price;
        public decimal cost_price 
        {
            get { return _cost_price; }
            set { _cost_price = value; }
        }
        private decimal _stock_amt;
        public decimal stock_amt 
        {
            get { return _stock_amt; }
            set { _stock_amt = value; }
        }
        private decimal _item_sale_amt;
        public decimal item_sale_amt 
        {
            get { return _item_sale_amt; }
            set { _item_sale_amt = value; }
        }
        private decimal _minus_amt;
        public decimal minus_amt 
        {
            get { return _minus_amt; }
            set { _minus_amt = value; }
        }
        private decimal _notax_money;
        public decimal notax_money 
        {
            get { return _notax_money; }
            set { _notax_money = value; }
        }
        /// <summary>
        /// max_qty and min_qty are not compared with each other or with stock_qty, so a min_qty
        /// above max_qty is accepted as set.
        /// </summary>
        private decimal _max_qty;
        public decimal max_qty 
        {
            get { return _max_qty; }
            set { _max_qty = value; }
        }
        private decimal _min_qty;
        public decimal min_qty 
        {
            get { return _min_qty; }
            set { _min_qty = value; }
        }
        /// <summary>
        /// spec_flag is a plain int with no allowed set of values enforced; any int is stored.
        /// </summary>
        private int _spec_flag;
        public int spec_flag 
        {
            get { return _spec_flag; }
            set { _spec_flag = value; }
        }
        private string _storage_no;
        public string storage_no 
        {
            get { return _storage_no; }
            set { _storage_no = value; }
        }
        private string _storage_name;
        public string storage_name 
        {
            get { return _storage_name; }
            set { _storage_name = value; }
        }
        /// <summary>
        /// colorcm_barcode, color_no and cm_no are independent strings, so setting one does not
        /// update or clear the others.
        /// </summary>
        private string _colorcm_barcode;
        public string colorcm_barcode 
        {
            get { return _colorcm_barcode; }
            set { _colorcm_barcode = value; }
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
        /// page_count sits on each record rather than on a collection, so every instance in a list
        /// carries its own copy. It is 0 when never set.
        /// </summary>
        private int _page_count;
        public int page_count 
        {
            get { return _page_count; }
            set { _page_count = value; }
        }
        }
}
