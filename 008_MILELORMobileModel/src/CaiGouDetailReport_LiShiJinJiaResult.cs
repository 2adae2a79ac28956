/*
 * Carries one row of a report result as plain get/set properties: branch, sheet, trans and sale
 * numbers, sup_ details, item and unit details, money and quantity values, plus page_count. No
 * property validates or derives anything, so each backing field holds exactly what was written to
 * it. Reference-typed and nullable fields start as null, while the non-nullable decimal and int
 * fields start at 0. A zero read back therefore cannot be told apart from a value that was never
 * filled.
 */
using System;
using MILELOR.DMSFrame.Entity;

namespace MILELOR.Mobile.Model
{
    public class CaiGouDetailReport_LiShiJinJiaResult
    {
        /// <summary>
        /// Nullable, so a row without a softid keeps null instead of reading as 0.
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
        /// sheet_no, trans_no and sale_no are stored independently; nothing here checks that they
        /// are non-empty or consistent with each other.
        /// </summary>
        private string _sheet_no;
        public string sheet_no
        {
            get { return _sheet_no; }
            set { _sheet_no = value; }
        }

        private string _trans_no;
        public string trans_no
        {
            get { return _trans_no; }
            set { _trans_no = value; }
        }

        private string _sale_no;
        public string sale_no
        {
            get { return _sale_no; }
            set { _sale_no = value; }
        }

        private string _sup_no;
        public string sup_no
        {
            get { return _sup_no; }
            set { _sup_no = value; }
        }

        private string _sup_name;
        public string sup_name
        {
            get { return _sup_name; }
            set { _sup_name = value; }
        }

        private string _dept_no;
        public string dept_no
        {
            get { return _dept_no; }
            set { _dept_no = value; }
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
        /// Nullable DateTime, unlike the string oper_date in CaiGouRiReportResult, so an unset date
        /// stays null and set dates compare as dates rather than as text.
        /// </summary>
        private DateTime? _oper_date;
        public DateTime? oper_date
        {
            get { return _oper_date; }
            set { _oper_date = value; }
        }

        private string _approve_man;
        public string approve_man
        {
            get { return _approve_man; }
            set { _approve_man = value; }
        }

        /// <summary>
        /// The item fields that follow are plain strings, with no format or length rule enforced
        /// here.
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

        private string _unit_no;
        public string unit_no
        {
            get { return _unit_no; }
            set { _unit_no = value; }
        }

        /// <summary>
        /// Decimal with default 0, so an unfilled unit_factor reads as 0 rather than 1.
        /// </summary>
        private decimal _unit_factor;
        public decimal unit_factor
        {
            get { return _unit_factor; }
            set { _unit_factor = value; }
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
        /// in_money, sale_price and sale_money are independent decimals; sale_money is not computed
        /// from sale_price here, so each must be set by whoever fills the row.
        /// </summary>
        private decimal _in_money;
        public decimal in_money
        {
            get { return _in_money; }
            set { _in_money = value; }
        }

        private decimal _sale_price;
        public decimal sale_price
        {
            get { return _sale_price; }
            set { _sale_price = value; }
        }

        private decimal _sale_money;
        public decimal sale_money
        {
            get { return _sale_money; }
            set { _sale_money = value; }
        }

        /// <summary>
        /// sup_type and the sup_ contact fields below are plain strings on each instance, so every
        /// row holds its own copy regardless of how many rows share one sup_no.
        /// </summary>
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
        /// real_in_qty, real_in_price and minus_money are not tied to in_money or to each other by
        /// any formula in this class.
        /// </summary>
        private decimal _real_in_qty;
        public decimal real_in_qty
        {
            get { return _real_in_qty; }
            set { _real_in_qty = value; }
        }

        private decimal _real_in_price;
        public decimal real_in_price
        {
            get { return _real_in_price; }
            set { _real_in_price = value; }
        }

        private decimal _minus_money;
        public decimal minus_money
        {
            get { return _minus_money; }
            set { _minus_money = value; }
        }
        /// <summary>
        /// page_count lives on the row itself rather than on a wrapper, so any paging total has to
        /// be read from a row, and an empty result list has no page_count to read.
        /// </summary>
        private int _page_count;
        public int page_count
        {
            get { return _page_count; }
            set { _page_count = value; }
        }
    }
}
