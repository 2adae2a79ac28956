/*
 * Holds one item record as a flat, serializable data carrier: a long run of private backing
 * fields, each exposed through a public property whose getter and setter pass the value straight
 * through with no checks or conversion. Many fields start with initializer defaults (zero for most
 * prices, fixed codes such as "0", "1", "2" or "A" for string flags, the current time for
 * update_time), while the rest begin as null. Three list properties carry child records for
 * colors, prices and barcodes; they also start as null and are handed out by reference. No member
 * calls any other, so the order in which properties are set does not matter.
 */
using System;
using System.Collections.Generic;

namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// The attribute lets runtime serializers that honour it, such as BinaryFormatter, persist the
    /// private fields; that path fills the fields from the stream instead of running the
    /// initializers below.
    /// </summary>
    [Serializable]
  public  class itemInfoResult
    {
      /// <summary>
      /// softid sits apart from the other fields and starts as null because it has no initializer;
      /// the property stores whatever is assigned, null included.
      /// </summary>
      private System.Nullable<int> _softid;
      public System.Nullable<int> softid
      {
          get { return _softid; }
          set { _softid = value;}
      }
      
        
        private string _item_no;
        private string _item_subno;
        private string _item_name;
        private string _item_subname;
        private string _item_clsno;
        private string _item_brand;
        private string _item_brandname;
        private string _unit_no;
        private string _item_size;
        private string _product_area;
        /// <summary>
        /// Price fields start at 0 rather than null, so a fresh object reports HasValue true with
        /// value 0; code that treats null as "not set" cannot tell an unpriced item from one priced
        /// at zero unless a setter assigns null explicitly.
        /// </summary>
        private System.Nullable<decimal> _price=0;
        private System.Nullable<decimal> _base_price=0;
        private System.Nullable<decimal> _sale_price=0;
        /// <summary>
        /// Flag-like values are kept as strings, not bools or enums, with fixed starting codes;
        /// comparisons must use the string form, for example have_stock == "1", since the setters
        /// accept any text, including null or an unknown code.
        /// </summary>
        private string _combine_sta="0";
        private string _display_flag="2";
        private string _item_other1;
        private string _sup_no;
        private string _have_stock="1";
        private string _allow_discount="1";
        private string _change_price="1";
        private string _item_flag="0";
        private System.Nullable<decimal> _integral_rate=0;
        private string _data_lock="0";
        private System.Nullable<decimal> _vip_price=0;
        private string _counter_code="0";
        /// <summary>
        /// DateTime.Now is read when each instance is constructed, so the value is local time and
        /// differs between objects created at different moments; it is not refreshed when other
        /// properties change.
        /// </summary>
        private System.Nullable<DateTime> _update_time=DateTime.Now;
        private string _barcode;
        private System.Nullable<decimal> _base_price2 = 0;
        private System.Nullable<decimal> _base_price3 = 0;
        private System.Nullable<decimal> _base_price4 = 0;
        private System.Nullable<decimal> _base_price5 = 0; 
        private System.Nullable<decimal> _vip_price2 = 0;
        private System.Nullable<decimal> _vip_price3 =0;
        private System.Nullable<decimal> _valid_day=0;
        private string _abc="A";
        private string _sn_flag;
        private string _sale_no="A";
        private System.Nullable<decimal> _ly_kl = 0;
        private string _cost_type="A";
        /// <summary>
        /// The create and modify stamps have no initializer and stay null until assigned, unlike
        /// update_time above.
        /// </summary>
        private System.Nullable<DateTime> _create_date;
        private string _create_man;
        private System.Nullable<DateTime> _modify_date;
        private string _modify_man;
        private System.Nullable<decimal> _tip_day1=0;
        private System.Nullable<decimal> _tip_day2= 0;
        /// <summary>
        /// The tax rates, _weight and _item_rate have no initializer and begin as null; lifted
        /// decimal arithmetic on them yields null rather than failing, so price * item_out_tax is
        /// null until both are set.
        /// </summary>
        private System.Nullable<decimal> _item_in_tax;
        private System.Nullable<decimal> _item_out_tax;
        private string _integral_type="0";
        private System.Nullable<decimal> _weight;
        private string _fb_quit_branch;
        private string _item_flag_jf;
        private System.Nullable<decimal> _item_rate;
        /// <summary>
        /// _bottom_sale_price and _item_useday start at 0 while _bottom_order_qty and
        /// _ps_dominate_qty start as null, so the two groups read differently before assignment.
        /// </summary>
        private System.Nullable<decimal> _bottom_sale_price=0;
        private System.Nullable<decimal> _item_useday = 0;
        private System.Nullable<decimal> _bottom_order_qty;
        private string _cmgrp_no;
        private string _colorcm_bar;
        private System.Nullable<decimal> _ps_dominate_qty;
        private string _colorcm_type;
        private string _item_season;
        private string _item_mianliao;
        private string _item_deliao;
        private string _item_stuff;
        private string _isfreedelivery;
        /// <summary>
        /// The three child lists start as null, not empty; iterating or calling Add on a fresh
        /// object throws NullReferenceException until a list is assigned.
        /// </summary>
        private List<bi_t_item_color> _bi_item_colorList;
        private List<bi_t_item_price> _bi_item_priceList;
        private string _oper_id;
        private string _branch_no;
        /// <summary>
        /// _unit_factor starts as null, so a conversion such as qty * unit_factor stays null until
        /// it is set.
        /// </summary>
        private System.Nullable<decimal> _unit_factor;
        private string _colorgrp_no;
        private List<bi_t_item_smbarcode> _item_barcode_list;
        private string _create_branch;
      

        /// <summary>
        /// _ps_dominate is declared apart from the main field block but behaves the same: no
        /// initializer, so it starts as null.
        /// </summary>
        private string _ps_dominate;
        public string item_no
        {
            get { return _item_no; }
            set {_item_no = value;}
        }

        public string item_subno
        {
            get { return _item_subno; }
            set {_item_subno = value;}
        }

        public string item_name
        {
            get { return _item_name; }
            set {_item_name = value;}
        }

        public string item_subname
        {
            get { return _item_subname; }
            set {_item_subname = value;}
        }

        public string item_clsno
        {
            get { return _item_clsno; }
            set {_item_clsno = value;}
        }

        public string item_brand
        {
            get { return _item_brand; }
            set {_item_brand = value;}
        }

        public string item_brandname
        {
            get { return _item_brandname; }
            set {_item_brandname = value;}
        }

        public string unit_no
        {
            get { return _unit_no; }
            set {_unit_no = value;}
        }

        public string item_size
        {
            get { return _item_size; }
            set {_item_size = value;}
        }

        public string product_area
        {
            get { return _product_area; }
            set {_product_area = value;}
        }

        /// <summary>
        /// Like every property here, the setter stores the value unchanged: assigning null replaces
        /// the 0 default, and negative amounts are accepted as well.
        /// </summary>
        public System.Nullable<decimal> price
        {
            get { return _price; }
            set {_price = value;}
        }

        public System.Nullable<decimal> base_price
        {
            get { return _base_price; }
            set {_base_price = value;}
        }

        public System.Nullable<decimal> sale_price
        {
            get { return _sale_price; }
            set {_sale_price = value;}
        }

        public string combine_sta
        {
            get { return _combine_sta; }
            set {_combine_sta = value;}
        }

        public string display_flag
        {
            get { return _display_flag; }
            set {_display_flag = value;}
        }

        public string item_other1
        {
            get { return _item_other1; }
            set {_item_other1 = value;}
        }

        public string sup_no
        {
            get { return _sup_no; }
            set {_sup_no = value;}
        }

        public string have_stock
        {
            get { return _have_stock; }
            set {_have_stock = value;}
        }

        public string allow_discount
        {
            get { return _allow_discount; }
            set {_allow_discount = value;}
        }

        public string change_price
        {
            get { return _change_price; }
            set {_change_price = value;}
        }

        public string item_flag
        {
            get { return _item_flag; }
            set {_item_flag = value;}
        }

        public System.Nullable<decimal> integral_rate
        {
            get { return _integral_rate; }
            set {_integral_rate = value;}
        }

        public string data_lock
        {
            get { return _data_lock; }
            set {_data_lock = value;}
        }

        public System.Nullable<decimal> vip_price
        {
            get { return _vip_price; }
            set {_vip_price = value;}
        }

        public string counter_code
        {
            get { return _counter_code; }
            set {_counter_code = value;}
        }

        /// <summary>
        /// The setter overwrites the construction-time stamp; assigning null leaves the record with
        /// no update time.
        /// </summary>
        public System.Nullable<DateTime> update_time
        {
            get { return _update_time; }
            set {_update_time = value;}
        }

        public string barcode
        {
            get { return _barcode; }
            set {_barcode = value;}
        }

        /// <summary>
        /// base_price2 to base_price5 and vip_price2, vip_price3 are independent fields that each
        /// start at 0; nothing here derives one from another or from base_price or vip_price.
        /// </summary>
        public System.Nullable<decimal> base_price2
        {
            get { return _base_price2; }
            set {_base_price2 = value;}
        }

        public System.Nullable<decimal> base_price3
        {
            get { return _base_price3; }
            set {_base_price3 = value;}
        }

        public System.Nullable<decimal> base_price4
        {
            get { return _base_price4; }
            set {_base_price4 = value;}
        }

        public System.Nullable<decimal> base_price5
        {
            get { return _base_price5; }
            set {_base_price5 = value;}
        }

        public System.Nullable<decimal> vip_price2
        {
            get { return _vip_price2; }
            set {_vip_price2 = value;}
        }

        public System.Nullable<decimal> vip_price3
        {
            get { return _vip_price3; }
            set {_vip_price3 = value;}
        }

        public System.Nullable<decimal> valid_day
        {
            get { return _valid_day; }
            set {_valid_day = value;}
        }

        /// <summary>
        /// abc, sale_no and cost_type each default to "A"; a caller that never sets them sends "A",
        /// not null.
        /// </summary>
        public string abc
        {
            get { return _abc; }
            set {_abc = value;}
        }

        public string sn_flag
        {
            get { return _sn_flag; }
            set {_sn_flag = value;}
        }

        public string sale_no
        {
            get { return _sale_no; }
            set {_sale_no = value;}
        }

        public System.Nullable<decimal> ly_kl
        {
            get { return _ly_kl; }
            set {_ly_kl = value;}
        }

        public string cost_type
        {
            get { return _cost_type; }
            set {_cost_type = value;}
        }

        public System.Nullable<DateTime> create_date
        {
            get { return _create_date; }
            set {_create_date = value;}
        }

        public string create_man
        {
            get { return _create_man; }
            set {_create_man = value;}
        }

        public System.Nullable<DateTime> modify_date
        {
            get { return _modify_date; }
            set {_modify_date = value;}
        }

        public string modify_man
        {
            get { return _modify_man; }
            set {_modify_man = value;}
        }

        public System.Nullable<decimal> tip_day1
        {
            get { return _tip_day1; }
            set {_tip_day1 = value;}
        }

        public System.Nullable<decimal> tip_day2
        {
            get { return _tip_day2; }
            set {_tip_day2 = value;}
        }

        public System.Nullable<decimal> item_in_tax
        {
            get { return _item_in_tax; }
            set {_item_in_tax = value;}
        }

        public System.Nullable<decimal> item_out_tax
        {
            get { return _item_out_tax; }
            set {_item_out_tax = value;}
        }

        public string integral_type
        {
            get { return _integral_type; }
            set {_integral_type = value;}
        }

        public System.Nullable<decimal> weight
        {
            get { return _weight; }
            set {_weight = value;}
        }

        public string fb_quit_branch
        {
            get { return _fb_quit_branch; }
            set {_fb_quit_branch = value;}
        }

        public string item_flag_jf
        {
            get { return _item_flag_jf; }
            set {_item_flag_jf = value;}
        }

        /// <summary>
        /// 主供商
        /// </summary>
        public string ps_dominate
        {
            get { return _ps_dominate; }
            set { _ps_dominate = value; }
        }
        public System.Nullable<decimal> ps_dominate_qty
        {
            get { return _ps_dominate_qty; }
            set { _ps_dominate_qty = value; }
        }
        public string cmgrp_no
        {
            get { return _cmgrp_no; }
            set { _cmgrp_no = value; }
        }
        public string colorcm_bar
        {
            get { return _colorcm_bar; }
            set { _colorcm_bar = value; }
        }
        public string colorcm_type
        {
            get { return _colorcm_type; }
            set { _colorcm_type = value; }
        }
        public string item_season
        {
            get { return _item_season; }
            set { _item_season = value; }
        }
        public string item_mianliao
        {
            get { return _item_mianliao; }
            set { _item_mianliao = value; }
        }
        public string item_deliao
        {
            get { return _item_deliao; }
            set { _item_deliao = value; }
        }
        public string item_stuff
        {
            get { return _item_stuff; }
            set { _item_stuff = value; }
        }
        public string isfreedelivery
        {
            get { return _isfreedelivery; }
            set { _isfreedelivery = value; }
        }

        /// <summary>
        /// 商品颜色
        /// </summary>
        public List<bi_t_item_color> bi_item_colorList
        {
            // The getter returns the stored list reference itself, so changes a caller makes to
            // that list show through this object, and the setter keeps the caller's list instead
            // of copying it.
            get { return _bi_item_colorList; }
            set { _bi_item_colorList = value; }
        }
        /// <summary>
        /// 商品价格
        /// </summary>
        public List<bi_t_item_price> bi_item_priceList
        {
            // Same reference behaviour as bi_item_colorList; it also starts as null.
            get { return _bi_item_priceList; }
            set { _bi_item_priceList = value; }
        }


        public System.Nullable<decimal> bottom_sale_price
        {
            get { return _bottom_sale_price; }
            set {_bottom_sale_price = value;}
        }

        public System.Nullable<decimal> item_useday
        {
            get { return _item_useday; }
            set {_item_useday = value;}
        }

        public System.Nullable<decimal> item_rate
        {
            get { return _item_rate; }
            set {_item_rate = value;}
        }

        public System.Nullable<decimal> bottom_order_qty
        {
            get { return _bottom_order_qty; }
            set {_bottom_order_qty = value;}
        }

        public string oper_id
        {
            get { return _oper_id; }
            set { _oper_id = value; }
        }

        public string branch_no
        {
            get { return _branch_no; }
            set { _branch_no = value; }
        }

        public System.Nullable<decimal> unit_factor
        {
            get { return _unit_factor; }
            set { _unit_factor = value; }
        }
        public string colorgrp_no
        {
            get { return _colorgrp_no; }
            set { _colorgrp_no = value; }
        }
        /// <summary>
        /// Also null until assigned and shared by reference with whoever sets it.
        /// </summary>
        public List<bi_t_item_smbarcode> item_barcode_list
        {
            get { return _item_barcode_list; }
            set { _item_barcode_list = value; }
        }
        /// <summary>
        /// create_branch ends the record; like the other text fields without an initializer it
        /// reads as null until set.
        /// </summary>
        public string create_branch
        {
            get { return _create_branch; }
            set { _create_branch = value; }
        }

    }
}
