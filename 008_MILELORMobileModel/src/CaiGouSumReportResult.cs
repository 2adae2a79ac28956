/*
 * Carries one row of a summary report as a flat, mutable record whose public properties each read
 * and write one private field, with no checks or derived values. Compared with
 * CaiGouDetailReportResult, it has no date fields and no sheet_no string. It adds prefixed groups
 * of quantities and amounts under a_, e_ and f_, plus an int sheet_no_sum. A new instance starts
 * with softid and all strings null and every decimal and int zero, and the properties may be set
 * in any order.
 */
using System;

namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// The class shares no base type or interface with CaiGouDetailReportResult. A row of one
    /// cannot be passed where the other is expected, even for the many properties the two have in
    /// common, so converting means copying property by property.
    /// </summary>
    public class CaiGouSumReportResult
    {
        /// <summary>
        /// softid is the only Nullable field here. Reading .Value while it is null throws
        /// InvalidOperationException, so use HasValue or GetValueOrDefault.
        /// </summary>
        private Nullable<int> _softid;
        private string _branch_no;
        private string _branch_name;
        /// <summary>
        /// Every quantity and amount field is a non-nullable decimal, so an absent figure reads as
        /// 0m, the same as a true zero.
        /// </summary>
        private decimal _in_qty;
        private decimal _in_money;
        private decimal _sale_money;
        private decimal _sub_namt;
        private decimal _tax_amt;
        /// <summary>
        /// minus_money is not computed from the other amounts. It holds only what was assigned to
        /// it.
        /// </summary>
        private decimal _minus_money;
        /// <summary>
        /// The a_ fields parallel in_qty, in_money and sub_namt, but none of them is summed into or
        /// derived from the unprefixed fields. With in_qty 10m and a_in_qty 4m, the class simply
        /// stores both as given.
        /// </summary>
        private decimal _a_in_qty;
        private decimal _a_in_money;
        private decimal _a_sub_namt;
        /// <summary>
        /// The e_ group holds only a quantity, with no matching money or sub_namt field, while the
        /// f_ group that follows has all three.
        /// </summary>
        private decimal _e_in_qty;
        private decimal _f_in_qty;
        private decimal _f_in_money;
        private decimal _f_sub_namt;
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
        private decimal _in_price;
        private decimal _tax;
        /// <summary>
        /// The number field is named supcust_no here rather than the sup_no used by
        /// CaiGouDetailReportResult. Code that maps fields between the two classes by name will not
        /// match it.
        /// </summary>
        private string _supcust_no;
        private string _sup_name;
        private string _sup_type;
        private string _region_no;
        private string _sup_man;
        private string _sup_addr;
        private string _zip;
        private string _sup_tel;
        private string _sup_fax;
        private string _sup_email;
        /// <summary>
        /// item_valid_day is a decimal, as in the detail class, so fractional values are kept as
        /// given.
        /// </summary>
        private decimal _item_valid_day;
        /// <summary>
        /// sheet_no_sum is an int rather than a decimal, so an unset value reads as 0. A value
        /// outside int range has to be dealt with by the caller before assignment, because the
        /// setter only takes an int.
        /// </summary>
        private int _sheet_no_sum;
        /// <summary>
        /// page_count is stored on each row. Nothing here keeps it the same across rows.
        /// </summary>
        private int _page_count;

        /// <summary>
        /// Assigning null clears softid, and an assigned int converts implicitly to a Nullable
        /// holding it.
        /// </summary>
        public Nullable<int> softid  
        {  
              get  
              {  
                  return this._softid;}  
              set  
              {  
                  this._softid = value;
              }  
          }  

        public string branch_no  
        {  
              get  
              {  
                  return this._branch_no;}  
              set  
              {  
                  this._branch_no = value;
              }  
          }  

        public string branch_name  
        {  
              get  
              {  
                  return this._branch_name;}  
              set  
              {  
                  this._branch_name = value;
              }  
          }  

        /// <summary>
        /// in_qty accepts any decimal, including negative or fractional values, because the setter
        /// does no range check.
        /// </summary>
        public decimal in_qty  
        {  
              get  
              {  
                  return this._in_qty;}  
              set  
              {  
                  this._in_qty = value;
              }  
          }  

        public decimal in_money  
        {  
              get  
              {  
                  return this._in_money;}  
              set  
              {  
                  this._in_money = value;
              }  
          }  

        public decimal sale_money  
        {  
              get  
              {  
                  return this._sale_money;}  
              set  
              {  
                  this._sale_money = value;
              }  
          }  

        public decimal sub_namt  
        {  
              get  
              {  
                  return this._sub_namt;}  
              set  
              {  
                  this._sub_namt = value;
              }  
          }  

        public decimal tax_amt  
        {  
              get  
              {  
                  return this._tax_amt;}  
              set  
              {  
                  this._tax_amt = value;
              }  
          }  

        public decimal minus_money  
        {  
              get  
              {  
                  return this._minus_money;}  
              set  
              {  
                  this._minus_money = value;
              }  
          }  

        public decimal a_in_qty  
        {  
              get  
              {  
                  return this._a_in_qty;}  
              set  
              {  
                  this._a_in_qty = value;
              }  
          }  

        public decimal a_in_money  
        {  
              get  
              {  
                  return this._a_in_money;}  
              set  
              {  
                  this._a_in_money = value;
              }  
          }  

        public decimal a_sub_namt  
        {  
              get  
              {  
                  return this._a_sub_namt;}  
              set  
              {  
                  this._a_sub_namt = value;
              }  
          }  

        public decimal e_in_qty  
        {  
              get  
              {  
                  return this._e_in_qty;}  
              set  
              {  
                  this._e_in_qty = value;
              }  
          }  

        public decimal f_in_qty  
        {  
              get  
              {  
                  return this._f_in_qty;}  
              set  
              {  
                  this._f_in_qty = value;
              }  
          }  

        public decimal f_in_money  
        {  
              get  
              {  
                  return this._f_in_money;}  
              set  
              {  
                  this._f_in_money = value;
              }  
          }  

        public decimal f_sub_namt  
        {  
              get  
              {  
                  return this._f_sub_namt;}  
              set  
              {  
                  this._f_sub_namt = value;
              }  
          }  

        public string item_no  
        {  
              get  
              {  
                  return this._item_no;}  
              set  
              {  
                  this._item_no = value;
              }  
          }  

        public string item_name  
        {  
              get  
              {  
                  return this._item_name;}  
              set  
              {  
                  this._item_name = value;
              }  
          }  

        public string item_subno  
        {  
              get  
              {  
                  return this._item_subno;}  
              set  
              {  
                  this._item_subno = value;
              }  
          }  

        public string item_subname  
        {  
              get  
              {  
                  return this._item_subname;}  
              set  
              {  
                  this._item_subname = value;
              }  
          }  

        public string item_barcode  
        {  
              get  
              {  
                  return this._item_barcode;}  
              set  
              {  
                  this._item_barcode = value;
              }  
          }  

        public string item_clsno  
        {  
              get  
              {  
                  return this._item_clsno;}  
              set  
              {  
                  this._item_clsno = value;
              }  
          }  

        public string item_brand  
        {  
              get  
              {  
                  return this._item_brand;}  
              set  
              {  
                  this._item_brand = value;
              }  
          }  

        public string item_brandname  
        {  
              get  
              {  
                  return this._item_brandname;}  
              set  
              {  
                  this._item_brandname = value;
              }  
          }  

        public string item_unit_no  
        {  
              get  
              {  
                  return this._item_unit_no;}  
              set  
              {  
                  this._item_unit_no = value;
              }  
          }  

        public string item_size  
        {  
              get  
              {  
                  return this._item_size;}  
              set  
              {  
                  this._item_size = value;
              }  
          }  

        public string item_product_area  
        {  
              get  
              {  
                  return this._item_product_area;}  
              set  
              {  
                  this._item_product_area = value;
              }  
          }  

        public decimal in_price  
        {  
              get  
              {  
                  return this._in_price;}  
              set  
              {  
                  this._in_price = value;
              }  
          }  

        /// <summary>
        /// tax is independent of tax_amt. Setting one never changes the other.
        /// </summary>
        public decimal tax  
        {  
              get  
              {  
                  return this._tax;}  
              set  
              {  
                  this._tax = value;
              }  
          }  

        public string supcust_no  
        {  
              get  
              {  
                  return this._supcust_no;}  
              set  
              {  
                  this._supcust_no = value;
              }  
          }  

        public string sup_name  
        {  
              get  
              {  
                  return this._sup_name;}  
              set  
              {  
                  this._sup_name = value;
              }  
          }  

        public string sup_type  
        {  
              get  
              {  
                  return this._sup_type;}  
              set  
              {  
                  this._sup_type = value;
              }  
          }  

        public string region_no  
        {  
              get  
              {  
                  return this._region_no;}  
              set  
              {  
                  this._region_no = value;
              }  
          }  

        public string sup_man  
        {  
              get  
              {  
                  return this._sup_man;}  
              set  
              {  
                  this._sup_man = value;
              }  
          }  

        public string sup_addr  
        {  
              get  
              {  
                  return this._sup_addr;}  
              set  
              {  
                  this._sup_addr = value;
              }  
          }  

        /// <summary>
        /// zip is text, so leading zeros survive exactly as written.
        /// </summary>
        public string zip  
        {  
              get  
              {  
                  return this._zip;}  
              set  
              {  
                  this._zip = value;
              }  
          }  

        public string sup_tel  
        {  
              get  
              {  
                  return this._sup_tel;}  
              set  
              {  
                  this._sup_tel = value;
              }  
          }  

        public string sup_fax  
        {  
              get  
              {  
                  return this._sup_fax;}  
              set  
              {  
                  this._sup_fax = value;
              }  
          }  

        public string sup_email  
        {  
              get  
              {  
                  return this._sup_email;}  
              set  
              {  
                  this._sup_email = value;
              }  
          }  

        public decimal item_valid_day  
        {  
              get  
              {  
                  return this._item_valid_day;}  
              set  
              {  
                  this._item_valid_day = value;
              }  
          }  

        public int sheet_no_sum  
        {  
              get  
              {  
                  return this._sheet_no_sum;}  
              set  
              {  
                  this._sheet_no_sum = value;
              }  
          }  

        /// <summary>
        /// Every property here, this one included, is publicly settable, so any holder of a row can
        /// change its values after it is filled.
        /// </summary>
        public int page_count  
        {  
              get  
              {  
                  return this._page_count;}  
              set  
              {  
                  this._page_count = value;
              }  
          }  
    }
}
