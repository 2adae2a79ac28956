/*
 * Holds one item row as a mutable set of columns. Every property is a plain get/set over its own
 * private field, with no validation, conversion or cross-field logic, so a getter returns exactly
 * what was last assigned. Every value-type column is nullable and none has an initializer, so a
 * new instance reports null everywhere rather than zero. That lets a caller tell an unset price
 * from a stored 0. Each unprefixed price has a big_ counterpart, and there are three vip price
 * levels. All of them are stored independently and never derived from each other.
 */
using System;

namespace MILELOR.Mobile.Model.DBModel
{
	/// <summary>
	/// 实体类bi_item 。(属性说明自动提取数据库表的说明信息)
	/// </summary>
	[Serializable]
	public class bi_item
	{
		/// <summary>
		/// The constructor sets nothing, so every field starts as null. It also supplies the public
		/// parameterless constructor that reflection-based mappers and serializers need.
		/// </summary>
		public bi_item()
		{}
		#region Model
		/// <summary>
		/// Because the class is [Serializable], a formatter such as BinaryFormatter writes these
		/// private fields by name. Renaming a backing field therefore breaks reading data that was
		/// serialized earlier. softid is nullable here, unlike the non-nullable softid in
		/// pi_master, po_master, pos_deal and so_master.
		/// </summary>
		private int? _softid;
		/// <summary>
		/// item_id is a string, and comparing it with == in C# is ordinal and case-sensitive.
		/// Values that differ only in case, padding or leading zeros count as different codes.
		/// </summary>
		private string _item_id;
		private string _cls_no;
		private string _brand_no;
		private string _item_flag;
		private string _item_subno;
		private string _item_barcode;
		private string _item_name;
		private string _item_alias;
		private string _py_code;
		private string _unit_no;
		private string _maxunit_no;
		/// <summary>
		/// unit_factor is stored but never applied. A row with unit_factor 12 and sale_prc 2 still
		/// has big_saleprc null, not 24, unless whoever fills the row assigns it.
		/// </summary>
		private decimal? _unit_factor;
		private string _item_size;
		/// <summary>
		/// Prices are decimal, so base-10 values such as 0.1 are held exactly and the assigned
		/// scale is kept; 2.50 reads back as 2.50 and prints that way.
		/// </summary>
		private decimal? _in_prc;
		private decimal? _sale_prc;
		private decimal? _vip_prc;
		private string _sup_no;
		private string _item_status;
		private decimal? _integral_rate;
		/// <summary>
		/// These flags are strings rather than booleans, so no set of allowed values is enforced.
		/// Code that tests them must handle null as well as whatever codes the stored data uses.
		/// </summary>
		private string _sale_flag;
		private string _stock_flag;
		private string _zk_flag;
		/// <summary>
		/// item_sort is a nullable int, so sorting on it must decide where nulls go; here null is
		/// not treated as 0.
		/// </summary>
		private int? _item_sort;
		/// <summary>
		/// last_date is stored as assigned, with no time-zone or Kind conversion.
		/// </summary>
		private DateTime? _last_date;
		private int? _last_change;
		private string _big_barcode;
		private decimal? _big_inprc;
		private decimal? _big_saleprc;
		private decimal? _big_vipprc;
		private decimal? _cust_prc;
		private decimal? _big_custprc;
		private decimal? _dist_prc;
		private decimal? _big_distprc;
		private string _ps_dominate;
		/// <summary>
		/// ps_dominate_qty is a nullable decimal with no range check, so zero and negative values
		/// are accepted.
		/// </summary>
		private decimal? _ps_dominate_qty;
		private string _yyy_tc_type;
		private decimal? _yyy_tc_v;
		private decimal? _togo_prc;
		private decimal? _big_togoprc;
		private string _print_flag;
		private string _itemcs_flag;
		private string _cs_flag;
		/// <summary>
		/// The second and third vip price levels are separate nullable fields. When one is null,
		/// nothing in this class falls back to vip_prc or sale_prc.
		/// </summary>
		private decimal? _vip_prc2;
		private decimal? _big_vipprc2;
		private decimal? _vip_prc3;
		private decimal? _big_vipprc3;
		/// <summary>
		/// 
		/// </summary>
		public int? softid
		{
			set{ _softid=value;}
			get{return _softid;}
		}

        /// <summary>
        /// guid holds an int?, not a System.Guid, and stays null until assigned. Being declared
        /// among the properties rather than with the other fields does not change how it is stored
        /// or serialized.
        /// </summary>
        private int? _guid;
        /// <summary>
        /// 
        /// </summary>
        public int? guid
        {
            set { _guid = value; }
            get { return _guid; }
        }
		/// <summary>
		/// 商品代码
		/// </summary>
		public string item_id
		{
			set{ _item_id=value;}
			get{return _item_id;}
		}
		/// <summary>
		/// 
		/// </summary>
		public string cls_no
		{
			set{ _cls_no=value;}
			get{return _cls_no;}
		}
		/// <summary>
		/// 
		/// </summary>
		public string brand_no
		{
			set{ _brand_no=value;}
			get{return _brand_no;}
		}
		/// <summary>
		/// 
		/// </summary>
		public string item_flag
		{
			set{ _item_flag=value;}
			get{return _item_flag;}
		}
		/// <summary>
		/// 名目编码
		/// </summary>
		public string item_subno
		{
			set{ _item_subno=value;}
			get{return _item_subno;}
		}
		/// <summary>
		/// 条码
		/// </summary>
		public string item_barcode
		{
			set{ _item_barcode=value;}
			get{return _item_barcode;}
		}
		/// <summary>
		/// 
		/// </summary>
		public string item_name
		{
			set{ _item_name=value;}
			get{return _item_name;}
		}
		/// <summary>
		/// 
		/// </summary>
		public string item_alias
		{
			set{ _item_alias=value;}
			get{return _item_alias;}
		}
		/// <summary>
		/// 
		/// </summary>
		public string py_code
		{
			set{ _py_code=value;}
			get{return _py_code;}
		}
		/// <summary>
		/// 单位
		/// </summary>
		public string unit_no
		{
			set{ _unit_no=value;}
			get{return _unit_no;}
		}
		/// <summary>
		/// 大包装单位
		/// </summary>
		public string maxunit_no
		{
			set{ _maxunit_no=value;}
			get{return _maxunit_no;}
		}
		/// <summary>
		/// 包装含量
		/// </summary>
		public decimal? unit_factor
		{
			set{ _unit_factor=value;}
			get{return _unit_factor;}
		}
		/// <summary>
		/// 
		/// </summary>
		public string item_size
		{
			set{ _item_size=value;}
			get{return _item_size;}
		}
		/// <summary>
		/// 
		/// </summary>
		public decimal? in_prc
		{
			set{ _in_prc=value;}
			get{return _in_prc;}
		}
		/// <summary>
		/// 
		/// </summary>
		public decimal? sale_prc
		{
			set{ _sale_prc=value;}
			get{return _sale_prc;}
		}
		/// <summary>
		/// 当前pos的会员价
		/// </summary>
		public decimal? vip_prc
		{
			set{ _vip_prc=value;}
			get{return _vip_prc;}
		}
		/// <summary>
		/// 
		/// </summary>
		public string sup_no
		{
			set{ _sup_no=value;}
			get{return _sup_no;}
		}
		/// <summary>
		/// 
		/// </summary>
		public string item_status
		{
			set{ _item_status=value;}
			get{return _item_status;}
		}
		/// <summary>
		/// 
		/// </summary>
		public decimal? integral_rate
		{
			set{ _integral_rate=value;}
			get{return _integral_rate;}
		}
		/// <summary>
		/// 
		/// </summary>
		public string sale_flag
		{
			set{ _sale_flag=value;}
			get{return _sale_flag;}
		}
		/// <summary>
		/// 
		/// </summary>
		public string stock_flag
		{
			set{ _stock_flag=value;}
			get{return _stock_flag;}
		}
		/// <summary>
		/// 
		/// </summary>
		public string zk_flag
		{
			set{ _zk_flag=value;}
			get{return _zk_flag;}
		}
		/// <summary>
		/// 
		/// </summary>
		public int? item_sort
		{
			set{ _item_sort=value;}
			get{return _item_sort;}
		}
		/// <summary>
		/// 
		/// </summary>
		public DateTime? last_date
		{
			set{ _last_date=value;}
			get{return _last_date;}
		}
		/// <summary>
		/// 
		/// </summary>
		public int? last_change
		{
			set{ _last_change=value;}
			get{return _last_change;}
		}
		/// <summary>
		/// 
		/// </summary>
		public string big_barcode
		{
			set{ _big_barcode=value;}
			get{return _big_barcode;}
		}
		/// <summary>
		/// 
		/// </summary>
		public decimal? big_inprc
		{
			set{ _big_inprc=value;}
			get{return _big_inprc;}
		}
		/// <summary>
		/// 
		/// </summary>
		public decimal? big_saleprc
		{
			set{ _big_saleprc=value;}
			get{return _big_saleprc;}
		}
		/// <summary>
		/// 
		/// </summary>
		public decimal? big_vipprc
		{
			set{ _big_vipprc=value;}
			get{return _big_vipprc;}
		}
		/// <summary>
		/// 
		/// </summary>
		public decimal? cust_prc
		{
			set{ _cust_prc=value;}
			get{return _cust_prc;}
		}
		/// <summary>
		/// 
		/// </summary>
		public decimal? big_custprc
		{
			set{ _big_custprc=value;}
			get{return _big_custprc;}
		}
		/// <summary>
		/// 
		/// </summary>
		public decimal? dist_prc
		{
			set{ _dist_prc=value;}
			get{return _dist_prc;}
		}
		/// <summary>
		/// 
		/// </summary>
		public decimal? big_distprc
		{
			set{ _big_distprc=value;}
			get{return _big_distprc;}
		}
		/// <summary>
		/// 
		/// </summary>
		public string ps_dominate
		{
			set{ _ps_dominate=value;}
			get{return _ps_dominate;}
		}
		/// <summary>
		/// 
		/// </summary>
		public decimal? ps_dominate_qty
		{
			set{ _ps_dominate_qty=value;}
			get{return _ps_dominate_qty;}
		}
		/// <summary>
		/// 
		/// </summary>
		public string yyy_tc_type
		{
			set{ _yyy_tc_type=value;}
			get{return _yyy_tc_type;}
		}
		/// <summary>
		/// 
		/// </summary>
		public decimal? yyy_tc_v
		{
			set{ _yyy_tc_v=value;}
			get{return _yyy_tc_v;}
		}
		/// <summary>
		/// 
		/// </summary>
		public decimal? togo_prc
		{
			set{ _togo_prc=value;}
			get{return _togo_prc;}
		}
		/// <summary>
		/// 
		/// </summary>
		public decimal? big_togoprc
		{
			set{ _big_togoprc=value;}
			get{return _big_togoprc;}
		}
		/// <summary>
		/// 
		/// </summary>
		public string print_flag
		{
			set{ _print_flag=value;}
			get{return _print_flag;}
		}
		/// <summary>
		/// 
		/// </summary>
		public string itemcs_flag
		{
			set{ _itemcs_flag=value;}
			get{return _itemcs_flag;}
		}
		/// <summary>
		/// 
		/// </summary>
		public string cs_flag
		{
			set{ _cs_flag=value;}
			get{return _cs_flag;}
		}
		/// <summary>
		/// VIP2价
		/// </summary>
		public decimal? vip_prc2
		{
			set{ _vip_prc2=value;}
			get{return _vip_prc2;}
		}
		/// <summary>
		/// VIP2价
		/// </summary>
		public decimal? big_vipprc2
		{
			set{ _big_vipprc2=value;}
			get{return _big_vipprc2;}
		}
		/// <summary>
		/// VIP3价
		/// </summary>
		public decimal? vip_prc3
		{
			set{ _vip_prc3=value;}
			get{return _vip_prc3;}
		}
		/// <summary>
		/// VIP3价
		/// </summary>
		public decimal? big_vipprc3
		{
			set{ _big_vipprc3=value;}
			get{return _big_vipprc3;}
		}
        /// <summary>
        /// spec_type is a free-form string with no initializer, so it reads null until set.
        /// </summary>
        private string _spec_type;
        /// <summary>
        /// 特价类型
        /// </summary>
        public string spec_type
        {
            get { return _spec_type; }
            set { _spec_type = value; }
        }

        /// <summary>
        /// is_integral is a string flag kept apart from integral_rate. Nothing here ties the two
        /// together, so a row can carry a rate whatever the flag holds, and callers must decide
        /// which one governs.
        /// </summary>
        private string _is_integral;
        /// <summary>
        /// 是否积点
        /// </summary>
        public string is_integral
        {
            get { return _is_integral; }
            set { _is_integral = value; }
        }

        #endregion Model

    }
}
