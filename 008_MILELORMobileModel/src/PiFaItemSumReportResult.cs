/*
 * Holds one row of a summary report as a flat set of read/write properties, with no base type, no
 * constructor and no methods. Each property forwards straight to its own private field without
 * validation or conversion, so the object is filled by whatever maps results into it and read back
 * as-is by whatever consumes it. Unset strings stay null, unset numeric properties stay 0, and
 * only softid can be null. Branch, item, price and supplier columns sit side by side, so one
 * instance carries all of them together.
 */
namespace MILELOR.Mobile.Model
{
    public class PiFaItemSumReportResult
    {
        /// <summary>
        /// This is the only nullable number in the row, so a row can report no softid at all,
        /// whereas LoginUserResult and tz_t_master declare softid as a plain int that defaults to
        /// 0.
        /// </summary>
        private int? _softid;
        private string _branch_no;
        private string _branch_name;
        /// <summary>
        /// Counts such as sheet_qty are int while the quantities and money below are decimal, so a
        /// fractional value needs an explicit cast before it can be assigned here, and that cast
        /// truncates it.
        /// </summary>
        private int _sheet_qty;
        /// <summary>
        /// The quantity and money fields use decimal, which keeps base-ten amounts exact when
        /// summed or compared; being non-nullable, they read 0 when nothing was assigned, so an
        /// empty source value and a real zero look the same.
        /// </summary>
        private decimal _sale_qnty;
        private decimal _sale_money;
        private decimal _tax_amt;
        private decimal _s_sale_qnty;
        private decimal _s_sale_money;
        private decimal _t_sale_qnty;
        private decimal _t_sale_money;
        /// <summary>
        /// The item codes are kept as strings rather than numbers, so leading zeros in values like
        /// item_no or item_barcode survive unchanged.
        /// </summary>
        private string _item_no;
        private string _item_name;
        private string _item_subno;
        private string _item_barcode;
        private string _item_clsno;
        private string _item_brand;
        private string _item_brandname;
        private string _item_unit_no;
        private string _item_size;
        private string _item_product_area;
        /// <summary>
        /// Each price is its own non-nullable decimal, so a price the source never fills stays 0
        /// rather than null, and code that picks a price cannot tell an absent one from a zero one.
        /// </summary>
        private decimal _item_price;
        private decimal _item_sale_price;
        private decimal _item_base_price;
        /// <summary>
        /// The numbered variants item_base_price2 to item_base_price5 and item_vip_price2 to
        /// item_vip_price3 are independent fields; nothing here ties them to item_base_price or
        /// item_vip_price or keeps them in any order.
        /// </summary>
        private decimal _item_base_price2;
        private decimal _item_base_price3;
        private decimal _item_base_price4;
        private decimal _item_base_price5;
        private decimal _item_vip_price;
        private decimal _item_vip_price2;
        private decimal _item_vip_price3;
        private string _item_counter_code;
        private string _cust_no;
        /// <summary>
        /// The supplier fields are plain strings with no format checks, so sup_tel, zip, sup_email
        /// and the rest are stored exactly as given, including empty or malformed text.
        /// </summary>
        private string _sup_name;
        private string _sup_type;
        private string _region_no;
        private string _sup_man;
        private string _sup_addr;
        private string _zip;
        private string _sup_tel;
        private string _sup_fax;
        private string _sup_email;
        private string _sup_acct_back;
        private string _sup_acct_no;
        private string _sup_tax_no;
        /// <summary>
        /// page_count lives on each row rather than on a wrapper, so every row carries its own copy
        /// and nothing here keeps those copies equal across rows.
        /// </summary>
        private int _page_count;

        /// <summary>
        /// Returns the stored int? unchanged; reading .Value when it is null throws
        /// InvalidOperationException, so check HasValue or use GetValueOrDefault first.
        /// </summary>
        public int? softid
        {
            set { _softid = value; }
            get { return _softid; }
        }

        public string branch_no
        {
            set { _branch_no = value; }
            get { return _branch_no; }
        }
        
        public string branch_name
        {
            set { _branch_name = value; }
            get { return _branch_name; }
        }

        public int sheet_qty
        {
            set { _sheet_qty = value; }
            get { return _sheet_qty; }
        }

        /// <summary>
        /// The decimal passes through untouched with no rounding, so its scale is whatever the
        /// caller assigned; for example, 1.50m reads back as 1.50 with both decimal places kept.
        /// </summary>
        public decimal sale_qnty
        {
            set { _sale_qnty = value; }
            get { return _sale_qnty; }
        }

        public decimal sale_money
        {
            set { _sale_money = value; }
            get { return _sale_money; }
        }

        public decimal tax_amt
        {
            set { _tax_amt = value; }
            get { return _tax_amt; }
        }

        public decimal s_sale_qnty
        {
            set { _s_sale_qnty = value; }
            get { return _s_sale_qnty; }
        }

        public decimal s_sale_money
        {
            set { _s_sale_money = value; }
            get { return _s_sale_money; }
        }

        public decimal t_sale_qnty
        {
            set { _t_sale_qnty = value; }
            get { return _t_sale_qnty; }
        }

        public decimal t_sale_money
        {
            set { _t_sale_money = value; }
            get { return _t_sale_money; }
        }

        public string item_no
        {
            set { _item_no = value; }
            get { return _item_no; }
        }

        public string item_name
        {
            set { _item_name = value; }
            get { return _item_name; }
        }

        public string item_subno
        {
            set { _item_subno = value; }
            get { return _item_subno; }
        }

        public string item_barcode
        {
            set { _item_barcode = value; }
            get { return _item_barcode; }
        }

        public string item_clsno
        {
            set { _item_clsno = value; }
            get { return _item_clsno; }
        }

        public string item_brand
        {
            set { _item_brand = value; }
            get { return _item_brand; }
        }

        public string item_brandname
        {
            set { _item_brandname = value; }
            get { return _item_brandname; }
        }

        public string item_unit_no
        {
            set { _item_unit_no = value; }
            get { return _item_unit_no; }
        }

        public string item_size
        {
            set { _item_size = value; }
            get { return _item_size; }
        }

        public string item_product_area
        {
            set { _item_product_area = value; }
            get { return _item_product_area; }
        }

        public decimal item_price
        {
            set { _item_price = value; }
            get { return _item_price; }
        }

        public decimal item_sale_price
        {
            set { _item_sale_price = value; }
            get { return _item_sale_price; }
        }
        
        public decimal item_base_price
        {
            set { _item_base_price = value; }
            get { return _item_base_price; }
        }

        public decimal item_base_price2
        {
            set { _item_base_price2 = value; }
            get { return _item_base_price2; }
        }

        public decimal item_base_price3
        {
            set { _item_base_price3 = value; }
            get { return _item_base_price3; }
        }

        public decimal item_base_price4
        {
            set { _item_base_price4 = value; }
            get { return _item_base_price4; }
        }

        public decimal item_base_price5
        {
            set { _item_base_price5 = value; }
            get { return _item_base_price5; }
        }

        public decimal item_vip_price
        {
            set { _item_vip_price = value; }
            get { return _item_vip_price; }
        }

        public decimal item_vip_price2
        {
            set { _item_vip_price2 = value; }
            get { return _item_vip_price2; }
        }

        public decimal item_vip_price3
        {
            set { _item_vip_price3 = value; }
            get { return _item_vip_price3; }
        }

        public string item_counter_code
        {
            set { _item_counter_code = value; }
            get { return _item_counter_code; }
        }

        public string cust_no
        {
            set { _cust_no = value; }
            get { return _cust_no; }
        }

        public string sup_name
        {
            set { _sup_name = value; }
            get { return _sup_name; }
        }

        public string sup_type
        {
            set { _sup_type = value; }
            get { return _sup_type; }
        }

        public string region_no
        {
            set { _region_no = value; }
            get { return _region_no; }
        }

        public string sup_man
        {
            set { _sup_man = value; }
            get { return _sup_man; }
        }

        public string sup_addr
        {
            set { _sup_addr = value; }
            get { return _sup_addr; }
        }

        public string zip
        {
            set { _zip = value; }
            get { return _zip; }
        }

        public string sup_tel
        {
            set { _sup_tel = value; }
            get { return _sup_tel; }
        }

        public string sup_fax
        {
            set { _sup_fax = value; }
            get { return _sup_fax; }
        }

        public string sup_email
        {
            set { _sup_email = value; }
            get { return _sup_email; }
        }

        public string sup_acct_back
        {
            set { _sup_acct_back = value; }
            get { return _sup_acct_back; }
        }

        public string sup_acct_no
        {
            set { _sup_acct_no = value; }
            get { return _sup_acct_no; }
        }

        public string sup_tax_no
        {
            set { _sup_tax_no = value; }
            get { return _sup_tax_no; }
        }
        /// <summary>
        /// Like every property in this row, it accepts any int, including 0 or a negative value,
        /// with no range check.
        /// </summary>
        public int page_count
        {
            set { _page_count = value; }
            get { return _page_count; }
        }
    }
}
