/*
 * Holds one item record as a flat set of nullable fields with plain get/set properties, plus three
 * lists for colours, barcodes and pack details. The only logic is in the field initializers, which
 * run for each new instance before the empty constructor body. Prices start at 0M, several string
 * flags start at fixed codes, and update_time records the moment of construction. Fields with no
 * initializer, including all three lists, stay null until a caller assigns them, so any reader
 * must expect null as well as the defaults.
 */
using System;
using System.Collections.Generic;

namespace MILELOR.Mobile.Model
{
	//bi_t_item_info
	public class bi_t_item_infoParam
	{
		/// <summary>
		/// The empty body relies on the field initializers, so `new bi_t_item_infoParam()` already
		/// has price = 0M, display_flag = "2" and have_stock = "1" before any property is set.
		/// </summary>
		public bi_t_item_infoParam()
		{}
		#region Model
		/// <summary>
		/// With no initializer, softid stays null until assigned, unlike the price fields below.
		/// </summary>
		private int? _softid;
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
		/// Price fields start at 0M rather than null, so a fresh instance reports zero prices. The
		/// nullable setter still accepts null, so readers must handle both 0 and null.
		/// </summary>
		private decimal? _price=0M;
		private decimal? _base_price=0M;
		private decimal? _sale_price=0M;
		/// <summary>
		/// String flags start at fixed codes: combine_sta "0", display_flag "2", have_stock "1",
		/// allow_discount "1", change_price "1" and item_flag "0". Any of them can be overwritten
		/// with any string, including null.
		/// </summary>
		private string _combine_sta="0";
		private string _display_flag="2";
		private string _item_other1;
		private string _sup_no;
		private string _have_stock="1";
		private string _allow_discount="1";
		private string _change_price="1";
		private string _item_flag="0";
		private decimal? _integral_rate=0M;
		private string _data_lock="0";
		private decimal? _vip_price=0M;
		private string _counter_code="0";
		/// <summary>
		/// DateTime.Now is read once per instance when it is constructed, giving local time. It is
		/// not refreshed when other properties change later, so two objects built at different
		/// moments carry different stamps.
		/// </summary>
		private DateTime? _update_time=DateTime.Now;
		private string _barcode;
		/// <summary>
		/// The extra price tiers base_price2 to base_price5 and vip_price2 to vip_price3 share the
		/// 0M default of base_price and vip_price.
		/// </summary>
		private decimal? _base_price2=0M;
		private decimal? _base_price3=0M;
		private decimal? _base_price4=0M;
		private decimal? _base_price5=0M;
		private decimal? _vip_price2=0M;
		private decimal? _vip_price3=0M;
		private decimal? _valid_day=0M;
		/// <summary>
		/// abc, sale_no and cost_type all default to "A", while sn_flag has no initializer and
		/// starts null.
		/// </summary>
		private string _abc="A";
		private string _sn_flag;
		private string _sale_no="A";
		private decimal? _ly_kl = 0M;
		private string _cost_type="A";
		/// <summary>
		/// The create and modify dates have no initializer and start null. Only update_time gets an
		/// automatic value.
		/// </summary>
		private DateTime? _create_date;
		private string _create_man;
		private DateTime? _modify_date;
		private string _modify_man;
		private decimal? _tip_day1=0M;
		private decimal? _tip_day2=0M;
		/// <summary>
		/// The tax rates, weight and ps_dominate_qty have no default, so they are null, not 0,
		/// until set. This differs from the price fields above.
		/// </summary>
		private decimal? _item_in_tax;
		private decimal? _item_out_tax;
		private string _integral_type="0";
		private decimal? _weight;
		private string _fb_quit_branch;
		private string _item_flag_jf;
		private string _ps_dominate;
		private decimal? _ps_dominate_qty;
		private string _cmgrp_no;
		private string _colorcm_bar;
		private string _colorcm_type;
		private string _item_season;
		private string _item_mianliao;
		private string _item_deliao;
		private string _item_stuff;
		private string _isfreedelivery;
		/// <summary>
		/// The colour list is not created here and is null on a new instance. A caller must assign
		/// a list before adding to it or iterating it.
		/// </summary>
		private List<bi_t_item_color> _biItemColorList; 
		/// <summary>
		/// bottom_sale_price and item_useday default to 0M, but item_rate, bottom_order_qty and
		/// unit_factor just after them start null.
		/// </summary>
		private decimal? _bottom_sale_price=0M;
		private decimal? _item_useday=0M;
		private decimal? _item_rate;
		private decimal? _bottom_order_qty;
		private string _oper_id;
		private string _branch_no;
		private decimal? _unit_factor;
		private string _colorgrp_no;

		/// <summary>
		/// The barcode and pack-detail lists are also null until assigned, like the colour list.
		/// </summary>
		private List<bi_t_item_smbarcode> _item_barcode_list;

		private List<bi_t_item_pack_detailParam> _item_pack_detail_list;
		/// <summary>
		/// Every property here is a plain pass-through to its field, with no validation or
		/// conversion, so any value, null included, is stored exactly as given.
		/// </summary>
		public int? softid
		{
			set{ _softid=value;}
			get{return _softid;}
		}
		public string item_no
		{
			set{ _item_no=value;}
			get{return _item_no;}
		}
		public string item_subno
		{
			set{ _item_subno=value;}
			get{return _item_subno;}
		}
		public string item_name
		{
			set{ _item_name=value;}
			get{return _item_name;}
		}
		public string item_subname
		{
			set{ _item_subname=value;}
			get{return _item_subname;}
		}
		public string item_clsno
		{
			set{ _item_clsno=value;}
			get{return _item_clsno;}
		}
		public string item_brand
		{
			set{ _item_brand=value;}
			get{return _item_brand;}
		}
		public string item_brandname
		{
			set{ _item_brandname=value;}
			get{return _item_brandname;}
		}
		public string unit_no
		{
			set{ _unit_no=value;}
			get{return _unit_no;}
		}
		public string item_size
		{
			set{ _item_size=value;}
			get{return _item_size;}
		}
		public string product_area
		{
			set{ _product_area=value;}
			get{return _product_area;}
		}
		public decimal? price
		{
			set{ _price=value;}
			get{return _price;}
		}
		public decimal? base_price
		{
			set{ _base_price=value;}
			get{return _base_price;}
		}
		public decimal? sale_price
		{
			set{ _sale_price=value;}
			get{return _sale_price;}
		}
		public string combine_sta
		{
			set{ _combine_sta=value;}
			get{return _combine_sta;}
		}
		public string display_flag
		{
			set{ _display_flag=value;}
			get{return _display_flag;}
		}
		public string item_other1
		{
			set{ _item_other1=value;}
			get{return _item_other1;}
		}
		public string sup_no
		{
			set{ _sup_no=value;}
			get{return _sup_no;}
		}
		public string have_stock
		{
			set{ _have_stock=value;}
			get{return _have_stock;}
		}
		public string allow_discount
		{
			set{ _allow_discount=value;}
			get{return _allow_discount;}
		}
		public string change_price
		{
			set{ _change_price=value;}
			get{return _change_price;}
		}
		public string item_flag
		{
			set{ _item_flag=value;}
			get{return _item_flag;}
		}
		public decimal? integral_rate
		{
			set{ _integral_rate=value;}
			get{return _integral_rate;}
		}
		public string data_lock
		{
			set{ _data_lock=value;}
			get{return _data_lock;}
		}
		public decimal? vip_price
		{
			set{ _vip_price=value;}
			get{return _vip_price;}
		}
		public string counter_code
		{
			set{ _counter_code=value;}
			get{return _counter_code;}
		}
		/// <summary>
		/// The setter can replace the construction-time stamp or clear it to null. The class never
		/// updates it by itself.
		/// </summary>
		public DateTime? update_time
		{
			set{ _update_time=value;}
			get{return _update_time;}
		}
		public string barcode
		{
			set{ _barcode=value;}
			get{return _barcode;}
		}
		public decimal? base_price2
		{
			set{ _base_price2=value;}
			get{return _base_price2;}
		}
		public decimal? base_price3
		{
			set{ _base_price3=value;}
			get{return _base_price3;}
		}
		public decimal? base_price4
		{
			set{ _base_price4=value;}
			get{return _base_price4;}
		}
		public decimal? base_price5
		{
			set{ _base_price5=value;}
			get{return _base_price5;}
		}
		public decimal? vip_price2
		{
			set{ _vip_price2=value;}
			get{return _vip_price2;}
		}
		public decimal? vip_price3
		{
			set{ _vip_price3=value;}
			get{return _vip_price3;}
		}
		public decimal? valid_day
		{
			set{ _valid_day=value;}
			get{return _valid_day;}
		}
		public string abc
		{
			set{ _abc=value;}
			get{return _abc;}
		}
		public string sn_flag
		{
			set{ _sn_flag=value;}
			get{return _sn_flag;}
		}
		public string sale_no
		{
			set{ _sale_no=value;}
			get{return _sale_no;}
		}
		public decimal? ly_kl
		{
			set{ _ly_kl=value;}
			get{return _ly_kl;}
		}
		public string cost_type
		{
			set{ _cost_type=value;}
			get{return _cost_type;}
		}
		public DateTime? create_date
		{
			set{ _create_date=value;}
			get{return _create_date;}
		}
		public string create_man
		{
			set{ _create_man=value;}
			get{return _create_man;}
		}
		public DateTime? modify_date
		{
			set{ _modify_date=value;}
			get{return _modify_date;}
		}
		public string modify_man
		{
			set{ _modify_man=value;}
			get{return _modify_man;}
		}
		public decimal? tip_day1
		{
			set{ _tip_day1=value;}
			get{return _tip_day1;}
		}
		public decimal? tip_day2
		{
			set{ _tip_day2=value;}
			get{return _tip_day2;}
		}
		public decimal? item_in_tax
		{
			set{ _item_in_tax=value;}
			get{return _item_in_tax;}
		}
		public decimal? item_out_tax
		{
			set{ _item_out_tax=value;}
			get{return _item_out_tax;}
		}
		public string integral_type
		{
			set{ _integral_type=value;}
			get{return _integral_type;}
		}
		public decimal? weight
		{
			set{ _weight=value;}
			get{return _weight;}
		}
		public string fb_quit_branch
		{
			set{ _fb_quit_branch=value;}
			get{return _fb_quit_branch;}
		}
		public string item_flag_jf
		{
			set{ _item_flag_jf=value;}
			get{return _item_flag_jf;}
		}
		public string ps_dominate
		{
			set{ _ps_dominate=value;}
			get{return _ps_dominate;}
		}
		public decimal? ps_dominate_qty
		{
			set{ _ps_dominate_qty=value;}
			get{return _ps_dominate_qty;}
		}
		public string cmgrp_no
		{
			set{ _cmgrp_no=value;}
			get{return _cmgrp_no;}
		}
		public string colorcm_bar
		{
			set{ _colorcm_bar=value;}
			get{return _colorcm_bar;}
		}
		public string colorcm_type
		{
			set{ _colorcm_type=value;}
			get{return _colorcm_type;}
		}
		public string item_season
		{
			set{ _item_season=value;}
			get{return _item_season;}
		}
		public string item_mianliao
		{
			set{ _item_mianliao=value;}
			get{return _item_mianliao;}
		}
		public string item_deliao
		{
			set{ _item_deliao=value;}
			get{return _item_deliao;}
		}
		public string item_stuff
		{
			set{ _item_stuff=value;}
			get{return _item_stuff;}
		}
		public string isfreedelivery
		{
			set{ _isfreedelivery=value;}
			get{return _isfreedelivery;}
		}

		/// <summary>
		/// The property name bi_item_colorList differs from the field name _biItemColorList, so
		/// code that binds by member name must use the property name.
		/// </summary>
		public List<bi_t_item_color> bi_item_colorList
		{
			get { return _biItemColorList; }
			set { _biItemColorList = value; }
		}

		public decimal? bottom_sale_price
		{
			set{ _bottom_sale_price=value;}
			get{return _bottom_sale_price;}
		}
		public decimal? item_useday
		{
			set{ _item_useday=value;}
			get{return _item_useday;}
		}
		public decimal? item_rate
		{
			set{ _item_rate=value;}
			get{return _item_rate;}
		}
		public decimal? bottom_order_qty
		{
			set{ _bottom_order_qty=value;}
			get{return _bottom_order_qty;}
		}
		public string oper_id
		{
			set{ _oper_id=value;}
			get{return _oper_id;}
		}
		public string branch_no
		{
			set{ _branch_no=value;}
			get{return _branch_no;}
		}
		public decimal? unit_factor
		{
			set{ _unit_factor=value;}
			get{return _unit_factor;}
		}
		public string colorgrp_no
		{
			set{ _colorgrp_no=value;}
			get{return _colorgrp_no;}
		}

		/// <summary>
		/// The setter stores the reference it is given. Changes made later through the caller's
		/// list are therefore visible through this property, and the reverse also holds.
		/// </summary>
		public List<bi_t_item_smbarcode> item_barcode_list
		{
			get { return _item_barcode_list; }
			set { _item_barcode_list = value; }
		}
		/// <summary>
		/// Like the other lists, this returns whatever reference was last assigned, or null if none
		/// was.
		/// </summary>
		public List<bi_t_item_pack_detailParam> item_pack_detail_list
		{
			get { return _item_pack_detail_list; }
			set { _item_pack_detail_list = value; }
		}
		#endregion Model
	}
}
