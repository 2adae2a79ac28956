/*
 * Carries one row of a detail report as a flat, mutable record: each private field is reached only
 * through a same-named public property whose getter returns it and whose setter overwrites it. No
 * member computes, checks or links values, so amounts, prices and dates stay exactly as the
 * filling code set them. The class declares no constructor, so a new instance starts with every
 * string and Nullable field null and every decimal and int field zero. Callers may set the
 * properties in any order.
 */
using System;

namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// Instances hold no references to other objects and share no static state, so two rows never
    /// affect each other. The class defines no clone and no equality of its own, so Equals and ==
    /// compare references, and copying a row means copying each property.
    /// </summary>
    public class CaiGouDetailReportResult
    {
        /// <summary>
        /// softid is Nullable int, so an unset value reads as null rather than zero. Callers must
        /// check HasValue or use GetValueOrDefault before doing arithmetic, because reading .Value
        /// while it is null throws InvalidOperationException.
        /// </summary>
        private Nullable<int> _softid;
        /// <summary>
        /// String fields start as null, not empty, so code that calls string methods on a property
        /// of a freshly created row must allow for null. The setters accept null and empty strings
        /// alike.
        /// </summary>
        private string _branch_no;
        private string _branch_name;
        private string _sheet_no;
        private string _voucher_no;
        private string _trans_no;
        private string _sale_no;
        private string _sup_no;
        private string _sup_name;
        private string _dept_no;
        private string _oper_id;
        private string _deal_man;
        /// <summary>
        /// oper_date, approve_date and valid_date are Nullable DateTime, so a missing date stays
        /// null instead of falling back to DateTime.MinValue. Any less-than or greater-than
        /// comparison yields false when either side is null, and a date filter over these fields
        /// has to account for that.
        /// </summary>
        private Nullable<System.DateTime> _oper_date;
        private string _approve_man;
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
        /// The amount fields from here on are plain decimal, not Nullable, so an absent amount and
        /// a real zero both read as 0m. decimal keeps base-10 digits exactly, so adding 0.10m three
        /// times gives 0.30m with no binary rounding error.
        /// </summary>
        private decimal _in_price;
        private decimal _in_qty;
        /// <summary>
        /// in_money is stored on its own and is never recomputed from in_price and in_qty. With
        /// in_price 2.50m and in_qty 4m, it stays 0m until something assigns it a value such as
        /// 10.00m, and a later change to either factor leaves it as it was.
        /// </summary>
        private decimal _in_money;
        private decimal _tax;
        private decimal _real_nprice;
        private decimal _sub_namt;
        private decimal _tax_amt;
        private decimal _sale_price;
        private decimal _sale_money;
        private decimal _balance_money;
        private Nullable<System.DateTime> _approve_date;
        private Nullable<System.DateTime> _valid_date;
        private string _sup_type;
        private string _region_no;
        private string _sup_man;
        private string _sup_addr;
        private string _zip;
        private string _sup_tel;
        private string _sup_fax;
        private string _sup_email;
        /// <summary>
        /// The three ms_other strings and the three other strings are independent slots. Nothing in
        /// this class reads them or ties one to another.
        /// </summary>
        private string _ms_other1;
        private string _ms_other2;
        private string _ms_other3;
        private string _other1;
        private string _other2;
        private string _other3;
        /// <summary>
        /// price, item_price, item_base_price, item_sale_price, item_vip_price and the earlier
        /// sale_price are separate decimals that are never synced. Setting sale_price to 9.90m, for
        /// example, leaves item_sale_price unchanged.
        /// </summary>
        private decimal _price;
        private decimal _item_price;
        private decimal _item_base_price;
        private decimal _item_sale_price;
        private decimal _item_vip_price;
        /// <summary>
        /// item_valid_day is a decimal rather than an int, so fractional values such as 1.5m are
        /// kept as given. Code that needs whole days must round or truncate the value itself.
        /// </summary>
        private decimal _item_valid_day;
        private string _oper_name;
        private string _oper_status;
        private string _memo;
        /// <summary>
        /// sheet_sort is a non-nullable int, so an unset value reads as 0 and cannot be told apart
        /// from an explicit 0.
        /// </summary>
        private int _sheet_sort;
        private string _approveed_id;
        /// <summary>
        /// barcode is kept apart from item_barcode. The two are read and written independently and
        /// may hold different values.
        /// </summary>
        private string _barcode;
        /// <summary>
        /// credit_amt is held as text, unlike the decimal amount fields above, so the class does no
        /// numeric parsing. A reader that needs a number has to parse it and handle null, empty or
        /// non-numeric content.
        /// </summary>
        private string _credit_amt;
        private string _sale_man;
        /// <summary>
        /// page_count is stored on each row as an int. Nothing in this class keeps it equal across
        /// rows of the same result.
        /// </summary>
        private int _page_count;

        /// <summary>
        /// The getter and setter go straight to _softid. Assigning null clears the value, and an
        /// assigned int converts implicitly to a Nullable holding it.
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

        public string sheet_no  
        {  
              get  
              {  
                  return this._sheet_no;}  
              set  
              {  
                  this._sheet_no = value;
              }  
          }  

        public string voucher_no  
        {  
              get  
              {  
                  return this._voucher_no;}  
              set  
              {  
                  this._voucher_no = value;
              }  
          }  

        public string trans_no  
        {  
              get  
              {  
                  return this._trans_no;}  
              set  
              {  
                  this._trans_no = value;
              }  
          }  

        public string sale_no  
        {  
              get  
              {  
                  return this._sale_no;}  
              set  
              {  
                  this._sale_no = value;
              }  
          }  

        public string sup_no  
        {  
              get  
              {  
                  return this._sup_no;}  
              set  
              {  
                  this._sup_no = value;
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

        public string dept_no  
        {  
              get  
              {  
                  return this._dept_no;}  
              set  
              {  
                  this._dept_no = value;
              }  
          }  

        public string oper_id  
        {  
              get  
              {  
                  return this._oper_id;}  
              set  
              {  
                  this._oper_id = value;
              }  
          }  

        public string deal_man  
        {  
              get  
              {  
                  return this._deal_man;}  
              set  
              {  
                  this._deal_man = value;
              }  
          }  

        /// <summary>
        /// An assigned DateTime is stored with its Kind unchanged. The property does no time zone
        /// conversion and does not cut the value down to its date part.
        /// </summary>
        public Nullable<System.DateTime> oper_date  
        {  
              get  
              {  
                  return this._oper_date;}  
              set  
              {  
                  this._oper_date = value;
              }  
          }  

        public string approve_man  
        {  
              get  
              {  
                  return this._approve_man;}  
              set  
              {  
                  this._approve_man = value;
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

        /// <summary>
        /// in_price accepts any decimal, negative values included, because the setter does no range
        /// check.
        /// </summary>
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

        /// <summary>
        /// tax is a plain decimal, and no unit or scale is enforced here, so readers get it in
        /// whatever form the filling code used.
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

        public decimal real_nprice  
        {  
              get  
              {  
                  return this._real_nprice;}  
              set  
              {  
                  this._real_nprice = value;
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

        /// <summary>
        /// tax_amt is not derived from tax or sub_namt. Each of the three holds only what was last
        /// assigned to it.
        /// </summary>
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

        public decimal sale_price  
        {  
              get  
              {  
                  return this._sale_price;}  
              set  
              {  
                  this._sale_price = value;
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

        /// <summary>
        /// balance_money is likewise stored, not computed from in_money or sale_money. Changing
        /// those two leaves it untouched.
        /// </summary>
        public decimal balance_money  
        {  
              get  
              {  
                  return this._balance_money;}  
              set  
              {  
                  this._balance_money = value;
              }  
          }  

        public Nullable<System.DateTime> approve_date  
        {  
              get  
              {  
                  return this._approve_date;}  
              set  
              {  
                  this._approve_date = value;
              }  
          }  

        public Nullable<System.DateTime> valid_date  
        {  
              get  
              {  
                  return this._valid_date;}  
              set  
              {  
                  this._valid_date = value;
              }  
          }  

        /// <summary>
        /// sup_type is a string, so any value is accepted. The class defines no list of allowed
        /// codes.
        /// </summary>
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
        /// zip is text rather than a number, so leading zeros are kept exactly as written.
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

        public string ms_other1  
        {  
              get  
              {  
                  return this._ms_other1;}  
              set  
              {  
                  this._ms_other1 = value;
              }  
          }  

        public string ms_other2  
        {  
              get  
              {  
                  return this._ms_other2;}  
              set  
              {  
                  this._ms_other2 = value;
              }  
          }  

        public string ms_other3  
        {  
              get  
              {  
                  return this._ms_other3;}  
              set  
              {  
                  this._ms_other3 = value;
              }  
          }  

        public string other1  
        {  
              get  
              {  
                  return this._other1;}  
              set  
              {  
                  this._other1 = value;
              }  
          }  

        public string other2  
        {  
              get  
              {  
                  return this._other2;}  
              set  
              {  
                  this._other2 = value;
              }  
          }  

        public string other3  
        {  
              get  
              {  
                  return this._other3;}  
              set  
              {  
                  this._other3 = value;
              }  
          }  

        public decimal price  
        {  
              get  
              {  
                  return this._price;}  
              set  
              {  
                  this._price = value;
              }  
          }  

        public decimal item_price  
        {  
              get  
              {  
                  return this._item_price;}  
              set  
              {  
                  this._item_price = value;
              }  
          }  

        public decimal item_base_price  
        {  
              get  
              {  
                  return this._item_base_price;}  
              set  
              {  
                  this._item_base_price = value;
              }  
          }  

        public decimal item_sale_price  
        {  
              get  
              {  
                  return this._item_sale_price;}  
              set  
              {  
                  this._item_sale_price = value;
              }  
          }  

        public decimal item_vip_price  
        {  
              get  
              {  
                  return this._item_vip_price;}  
              set  
              {  
                  this._item_vip_price = value;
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

        public string oper_name  
        {  
              get  
              {  
                  return this._oper_name;}  
              set  
              {  
                  this._oper_name = value;
              }  
          }  

        public string oper_status  
        {  
              get  
              {  
                  return this._oper_status;}  
              set  
              {  
                  this._oper_status = value;
              }  
          }  

        public string memo  
        {  
              get  
              {  
                  return this._memo;}  
              set  
              {  
                  this._memo = value;
              }  
          }  

        public int sheet_sort  
        {  
              get  
              {  
                  return this._sheet_sort;}  
              set  
              {  
                  this._sheet_sort = value;
              }  
          }  

        public string approveed_id  
        {  
              get  
              {  
                  return this._approveed_id;}  
              set  
              {  
                  this._approveed_id = value;
              }  
          }  

        public string barcode  
        {  
              get  
              {  
                  return this._barcode;}  
              set  
              {  
                  this._barcode = value;
              }  
          }  

        public string credit_amt  
        {  
              get  
              {  
                  return this._credit_amt;}  
              set  
              {  
                  this._credit_amt = value;
              }  
          }  

        public string sale_man  
        {  
              get  
              {  
                  return this._sale_man;}  
              set  
              {  
                  this._sale_man = value;
              }  
          }  

        /// <summary>
        /// Like every property here, page_count has a public getter and setter, so any holder of
        /// the row can change it after the row is filled.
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
