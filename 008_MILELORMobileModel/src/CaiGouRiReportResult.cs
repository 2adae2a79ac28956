/*
 * Holds one row of a summary result as plain get/set properties: branch, an oper_date string,
 * several decimal quantity, money and tax values, item details, sup_ details, item_valid_day,
 * sheet_no_sum and page_count. Nothing is computed or checked inside the class, so the values are
 * exactly what is assigned. Unset strings and softid read as null, and unset decimals and ints
 * read as 0.
 */
using MILELOR.DMSFrame.Entity;

namespace MILELOR.Mobile.Model
{
    public class CaiGouRiReportResult
    {
        /// <summary>
        /// Nullable, so a missing softid stays distinct from 0.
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

        /// <summary>
        /// Kept as a string, unlike the DateTime? oper_date in
        /// CaiGouDetailReport_LiShiJinJiaResult, so no date parsing happens here and any comparison
        /// on this field works on text; under ordinal comparison "9" sorts after "10".
        /// </summary>
        private string _oper_date;
        public string oper_date
        {
            get { return _oper_date; }
            set { _oper_date = value; }
        }

        /// <summary>
        /// in_qty, in_money, sale_money, sub_namt, tax_amt and minus_money are separate decimals;
        /// the class derives none of them from the others, so whoever fills the row must keep
        /// related values consistent.
        /// </summary>
        private decimal _in_qty;
        public decimal in_qty
        {
            get { return _in_qty; }
            set { _in_qty = value; }
        }

        private decimal _in_money;
        public decimal in_money
        {
            get { return _in_money; }
            set { _in_money = value; }
        }

        private decimal _sale_money;
        public decimal sale_money
        {
            get { return _sale_money; }
            set { _sale_money = value; }
        }

        private decimal _sub_namt;
        public decimal sub_namt
        {
            get { return _sub_namt; }
            set { _sub_namt = value; }
        }

        private decimal _tax_amt;
        public decimal tax_amt
        {
            get { return _tax_amt; }
            set { _tax_amt = value; }
        }

        private decimal _minus_money;
        public decimal minus_money
        {
            get { return _minus_money; }
            set { _minus_money = value; }
        }

        /// <summary>
        /// The a_, e_ and f_ prefixed quantities and moneys, along with notax_money, are likewise
        /// plain decimals with no relation enforced between them.
        /// </summary>
        private decimal _a_in_qty;
        public decimal a_in_qty
        {
            get { return _a_in_qty; }
            set { _a_in_qty = value; }
        }

        private decimal _a_in_money;
        public decimal a_in_money
        {
            get { return _a_in_money; }
            set { _a_in_money = value; }
        }

        private decimal _notax_money;
        public decimal notax_money
        {
            get { return _notax_money; }
            set { _notax_money = value; }
        }

        private decimal _e_in_qty;
        public decimal e_in_qty
        {
            get { return _e_in_qty; }
            set { _e_in_qty = value; }
        }

        private decimal _f_in_qty;
        public decimal f_in_qty
        {
            get { return _f_in_qty; }
            set { _f_in_qty = value; }
        }

        private decimal _f_in_money;
        public decimal f_in_money
        {
            get { return _f_in_money; }
            set { _f_in_money = value; }
        }

        /// <summary>
        /// The item strings follow; here the unit is named item_unit_no, whereas the detail result
        /// names it unit_no, so mapping code that copies between the two classes must use the
        /// differing names.
        /// </summary>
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
        /// in_price and tax are per-row decimals with default 0; neither is applied to in_money or
        /// tax_amt inside this class.
        /// </summary>
        private decimal _in_price;
        public decimal in_price
        {
            get { return _in_price; }
            set { _in_price = value; }
        }

        private decimal _tax;
        public decimal tax
        {
            get { return _tax; }
            set { _tax = value; }
        }

        /// <summary>
        /// Named supcust_no here; the detail result class has no supcust_no and carries sup_no next
        /// to sup_name instead.
        /// </summary>
        private string _supcust_no;
        public string supcust_no
        {
            get { return _supcust_no; }
            set { _supcust_no = value; }
        }

        private string _sup_name;
        public string sup_name
        {
            get { return _sup_name; }
            set { _sup_name = value; }
        }
        //供应商类型
        private string _sup_type;
        public string sup_type
        {
            get { return _sup_type; }
            set { _sup_type = value; }
        }

        private string _region_no;
        public string region_no
        {
            get { return _region_no; }
            set { _region_no = value; }
        }

        private string _sup_man;
        public string sup_man
        {
            get { return _sup_man; }
            set { _sup_man = value; }
        }

        private string _sup_addr;
        public string sup_addr
        {
            get { return _sup_addr; }
            set { _sup_addr = value; }
        }

        private string _zip;
        public string zip
        {
            get { return _zip; }
            set { _zip = value; }
        }

        private string _sup_tel;
        public string sup_tel
        {
            get { return _sup_tel; }
            set { _sup_tel = value; }
        }

        private string _sup_fax;
        public string sup_fax
        {
            get { return _sup_fax; }
            set { _sup_fax = value; }
        }

        private string _sup_email;
        public string sup_email
        {
            get { return _sup_email; }
            set { _sup_email = value; }
        }

        /// <summary>
        /// Decimal, so fractional values are allowed and an unset item_valid_day reads as 0.
        /// </summary>
        private decimal _item_valid_day;
        public decimal item_valid_day
        {
            get { return _item_valid_day; }
            set { _item_valid_day = value; }
        }
        /// <summary>
        /// sheet_no_sum is an int defaulting to 0; this class has no sheet_no field of its own,
        /// only this int.
        /// </summary>
        private int _sheet_no_sum;
        public int  sheet_no_sum
        {
            get { return _sheet_no_sum; }
            set { _sheet_no_sum = value; }
        }
        /// <summary>
        /// page_count is carried on the row itself, so an empty list of these results has no
        /// page_count to read.
        /// </summary>
        private int _page_count;
        public int page_count
        {
            get { return _page_count; }
            set { _page_count = value; }
        }
    }
}
