/*
 * Holds one row of a daily sales report as settable properties: softid, branch, the sale date,
 * qty/amt/namt totals for the sale, give/sour and ret groups, colour and size codes, and item
 * attributes such as prices, brand, supplier and rates. Every member except sale_date is a private
 * field behind a get/set pair with no checks, so whatever the caller assigns, including null
 * strings or negative amounts, is stored as given. sale_date keeps the sale_dates string in step
 * with the DateTime, writing the formatted text both when the date is set and whenever it is read.
 */
using MILELOR.Utility;
using System;

namespace MILELOR.Mobile.Model
{
   public class QianTaiPayDailyReportResult
   {
       /// <summary>
       /// Nullable, so a row can carry no softid at all, whereas the non-nullable numeric fields
       /// below default to 0.
       /// </summary>
       int? _softid;
       public int? softid
       {
           get { return _softid; }
           set { _softid = value; }
       }
       
       /// <summary>
       /// Defaults to DateTime.MinValue when never assigned, so reading sale_date before any set
       /// writes the formatted MinValue text into sale_dates.
       /// </summary>
       DateTime _sale_date;
       public DateTime sale_date
       {
           // The getter has a side effect: every read overwrites sale_dates with the formatted
           // date, so a string assigned directly to sale_dates lasts only until the next read of
           // sale_date. HH gives a 24-hour clock, and in a custom format string the colon is the
           // current culture's time separator while the hyphens are literal.
           get { sale_dates = _sale_date.ToString("yyyy-MM-dd HH:mm:ss"); return _sale_date; }
           // Setting the date refreshes sale_dates at once, so code that reads only sale_dates
           // sees the new value without calling the getter.
           set { _sale_date = value; sale_dates = _sale_date.ToString("yyyy-MM-dd HH:mm:ss"); }
       }

       /// <summary>
       /// Stays null until sale_date is set or read; it can also be assigned directly, and may then
       /// differ from sale_date until one of those accessors runs again.
       /// </summary>
       string _sale_dates;
       public string sale_dates
       {
           get { return _sale_dates; }
           set { _sale_dates = value; }
       }
       
       string _branch_no;
       public string branch_no
       {
           get { return _branch_no; }
           set { _branch_no = value; }
       }
       
       string _branch_name;
       public string branch_name
       {
           get { return _branch_name; }
           set { _branch_name = value; }
       }
       
       /// <summary>
       /// 销货量
       /// </summary>
       decimal _sale_qty;
       public decimal sale_qty
       {
           get { return _sale_qty; }
           set { _sale_qty = value; }
       }
       
       /// <summary>
       /// 销货金额
       /// </summary>
       decimal? _sale_amt;
       /// <summary>
       /// Unlike the other amounts, sale_amt is nullable, so readers must handle null here, while
       /// the remaining decimals default to 0.
       /// </summary>
       public decimal? sale_amt
       {
           get { return _sale_amt; }
           set { _sale_amt = value; }
       }
       
       /// <summary>
       /// None of the qty, amt or namt values is computed from another; each is stored exactly as
       /// assigned, so any relation among them depends on whoever fills the object.
       /// </summary>
       decimal _sale_namt;
       public decimal sale_namt
       {
           get { return _sale_namt; }
           set { _sale_namt = value; }
       }
       
       /// <summary>
       /// 送货量
       /// </summary>
       decimal _give_qty;
       public decimal give_qty
       {
           get { return _give_qty; }
           set { _give_qty = value; }
       }
       
       /// <summary>
       /// 送货金额
       /// </summary>
       decimal _sour_amt;
       public decimal sour_amt
       {
           get { return _sour_amt; }
           set { _sour_amt = value; }
       }
       
       decimal _sour_namt;
       public decimal sour_namt
       {
           get { return _sour_namt; }
           set { _sour_namt = value; }
       }
       
       /// <summary>
       /// 退货量
       /// </summary>
       decimal _ret_qty;
       public decimal ret_qty
       {
           get { return _ret_qty; }
           set { _ret_qty = value; }
       }
       
       /// <summary>
       /// 退货金额
       /// </summary>
       decimal _ret_amt;
       public decimal ret_amt
       {
           get { return _ret_amt; }
           set { _ret_amt = value; }
       }
       
       decimal _ret_namt;
       public decimal ret_namt
       {
           get { return _ret_namt; }
           set { _ret_namt = value; }
       }
       
       /// <summary>
       /// sale_rqty, sale_ramt and sale_rnamt follow the same qty/amt/namt pattern and, like the
       /// others, are stored without validation or derivation.
       /// </summary>
       decimal _sale_rqty;
       public decimal sale_rqty
       {
           get { return _sale_rqty; }
           set { _sale_rqty = value; }
       }
       
       decimal _sale_ramt;
       public decimal sale_ramt
       {
           get { return _sale_ramt; }
           set { _sale_ramt = value; }
       }
       
       decimal _sale_rnamt;
       public decimal sale_rnamt
       {
           get { return _sale_rnamt; }
           set { _sale_rnamt = value; }
       }
       
       string _flag;
       public string flag
       {
           get { return _flag; }
           set { _flag = value; }
       }
       
       /// <summary>
       /// colorcm_barcode, color_no and cm_no also appear in QianTaiPayResult with the same types,
       /// so rows of either class can carry the same colour and size codes.
       /// </summary>
       string _colorcm_barcode;
       public string colorcm_barcode
       {
           get { return _colorcm_barcode; }
           set { _colorcm_barcode = value; }
       }
       
       string _color_no;
       public string color_no
       {
           get { return _color_no; }
           set { _color_no = value; }
       }
       
       string _cm_no;
       public string cm_no
       {
           get { return _cm_no; }
           set { _cm_no = value; }
       }
       
       /// <summary>
       /// A plain int defaulting to 0; nothing in this class ties it to the number of rows held.
       /// </summary>
       int _page_count;
       public int page_count
       {
           get { return _page_count; }
           set { _page_count = value; }
       }
       
       /// <summary>
       /// 商品物理字段
       /// </summary>
       decimal _tax_amt;
       public decimal tax_amt
       {
           get { return _tax_amt; }
           set { _tax_amt = value; }
       }
       
       /// <summary>
       /// 零售价
       /// </summary>
       decimal _item_price;
       /// <summary>
       /// The four price fields are independent decimals that are each 0 until assigned, and
       /// nothing enforces any ordering among retail, sale, tag and VIP price.
       /// </summary>
       public decimal item_price
       {
           get { return _item_price; }
           set { _item_price = value; }
       }
       
       /// <summary>
       /// 售价
       /// </summary>
       decimal _item_sale_price;
       public decimal item_sale_price
       {
           get { return _item_sale_price; }
           set { _item_sale_price = value; }
       }
       
       /// <summary>
       /// 吊牌价
       /// </summary>
       decimal _item_base_price;
       public decimal item_base_price
       {
           get { return _item_base_price; }
           set { _item_base_price = value; }
       }
       
       /// <summary>
       /// VIP价
       /// </summary>
       decimal _item_vip_price;
       public decimal item_vip_price
       {
           get { return _item_vip_price; }
           set { _item_vip_price = value; }
       }
       
       /// <summary>
       /// The item string fields default to null, not empty, so callers that concatenate or compare
       /// them need to allow for null.
       /// </summary>
       string _item_no;
       public string item_no
       {
           get { return _item_no; }
           set { _item_no = value; }
       }
       
       string _item_name;
       public string item_name
       {
           get { return _item_name; }
           set { _item_name = value; }
       }
       
       string _item_subno;
       public string item_subno
       {
           get { return _item_subno; }
           set { _item_subno = value; }
       }
       
       string _item_subname;
       public string item_subname
       {
           get { return _item_subname; }
           set { _item_subname = value; }
       }
       
       string _item_barcode;
       public string item_barcode
       {
           get { return _item_barcode; }
           set { _item_barcode = value; }
       }
       
       string _item_clsno;
       public string item_clsno
       {
           get { return _item_clsno; }
           set { _item_clsno = value; }
       }
       
       string _item_brand;
       public string item_brand
       {
           get { return _item_brand; }
           set { _item_brand = value; }
       }
       
       string _item_brandname;
       public string item_brandname
       {
           get { return _item_brandname; }
           set { _item_brandname = value; }
       }
       
       string _item_unit_no;
       public string item_unit_no
       {
           get { return _item_unit_no; }
           set { _item_unit_no = value; }
       }
       
       /// <summary>
       /// 尺码/尺寸
       /// </summary>
       string _item_size;
       public string item_size
       {
           get { return _item_size; }
           set { _item_size = value; }
       }
       
       string _item_product_area;
       public string item_product_area
       {
           get { return _item_product_area; }
           set { _item_product_area = value; }
       }
       
       string _item_sup_no;
       public string item_sup_no
       {
           get { return _item_sup_no; }
           set { _item_sup_no = value; }
       }
       
       string _item_counter_code;
       public string item_counter_code
       {
           get { return _item_counter_code; }
           set { _item_counter_code = value; }
       }
       
       /// <summary>
       /// 出成份率
       /// </summary>
       decimal _item_out_tax;
       /// <summary>
       /// item_out_tax and item_in_tax have no range check, and the class does not fix the scale
       /// their values use.
       /// </summary>
       public decimal item_out_tax
       {
           get { return _item_out_tax; }
           set { _item_out_tax = value; }
       }
       
       /// <summary>
       /// 进项成份率
       /// </summary>
       decimal _item_in_tax;
       public decimal item_in_tax
       {
           get { return _item_in_tax; }
           set { _item_in_tax = value; }
       }
       
       /// <summary>
       /// 厂商类别
       /// </summary>
       string _sup_type;
       /// <summary>
       /// A string rather than an enum, so any value supplied is accepted.
       /// </summary>
       public string sup_type
       {
           get { return _sup_type; }
           set { _sup_type = value; }
       }
    }
}
