/*
 * Repeats every field and default of ic_t_check_finish field for field, rather than inheriting
 * from it. It adds a nullable softid and descriptive item fields such as unit, factor, barcode,
 * discount, size and names. With no explicit constructor, the field initializers alone supply the
 * string defaults. A change to a field in one class is not reflected in the other.
 */
using System;
namespace MILELOR.Mobile.Model
{
	/// <summary>
	/// 盘点单
	/// </summary>
	[Serializable]
	public partial class ic_t_check_finishResult
    {
		private string _sheet_no;
		private string _item_no;
		private string _branch_no;
		/// <summary>
		/// These initializers give the same defaults as in ic_t_check_finish: "1", "othersup" and
		/// "0". They apply to every instance even though no constructor is declared.
		/// </summary>
		private string _change_flag="1";
		private decimal? _stock_qty;
		private decimal? _real_qty;
		private decimal? _in_price;
		private decimal? _sale_price;
		private string _memo;
		private string _diff_duty="othersup";
		private int? _sheet_sort;
		private string _batch_no="0";
		private string _color_no="0";
		private string _cm_no="0";
		private decimal? _minus_amt;
		private DateTime? _birth_date;
		private DateTime? _valid_date;
		/// <summary>
		/// Non-nullable, so an unset approval date reads as DateTime.MinValue while the two dates
		/// above read null.
		/// </summary>
		private DateTime _approve_date;
		private string _auto_flag="0";
        /// <summary>
        /// Nullable here, unlike the int softid in the other models, so an absent value reads null
        /// instead of 0.
        /// </summary>
        public int? softid { get; set; }
        public string sheet_no 
		{
			set{ _sheet_no=value;}
			get{return _sheet_no;}
		}
		/// <summary>
		/// 商品编码
		/// </summary>
		public string item_no
		{
			set{ _item_no=value;}
			get{return _item_no;}
		}
		/// <summary>
		/// 部门编码
		/// </summary>
		public string branch_no
		{
			set{ _branch_no=value;}
			get{return _branch_no;}
		}
		/// <summary>
		/// 是否登记变量利润
		/// </summary>
		public string change_flag
		{
			set{ _change_flag=value;}
			get{return _change_flag;}
		}
		/// <summary>
		/// 账面数量
		/// </summary>
		public decimal? stock_qty
		{
			set{ _stock_qty=value;}
			get{return _stock_qty;}
		}
		/// <summary>
		/// 盘点数量
		/// </summary>
		public decimal? real_qty
		{
			set{ _real_qty=value;}
			get{return _real_qty;}
		}
		/// <summary>
		/// 账面成本价
		/// </summary>
		public decimal? in_price
		{
			set{ _in_price=value;}
			get{return _in_price;}
		}
		/// <summary>
		/// 账面零售价
		/// </summary>
		public decimal? sale_price
		{
			set{ _sale_price=value;}
			get{return _sale_price;}
		}
		/// <summary>
		/// 注释
		/// </summary>
		public string memo
		{
			set{ _memo=value;}
			get{return _memo;}
		}
		/// <summary>
		/// 盈亏责任
		/// </summary>
		public string diff_duty
		{
			set{ _diff_duty=value;}
			get{return _diff_duty;}
		}
		/// <summary>
		/// 排序
		/// </summary>
		public int? sheet_sort
		{
			set{ _sheet_sort=value;}
			get{return _sheet_sort;}
		}
		/// <summary>
		/// 批号
		/// </summary>
		public string batch_no
		{
			set{ _batch_no=value;}
			get{return _batch_no;}
		}
		/// <summary>
		/// 颜色号
		/// </summary>
		public string color_no
		{
			set{ _color_no=value;}
			get{return _color_no;}
		}
		/// <summary>
		/// cm号
		/// </summary>
		public string cm_no
		{
			set{ _cm_no=value;}
			get{return _cm_no;}
		}
		public decimal? minus_amt
		{
			set{ _minus_amt=value;}
			get{return _minus_amt;}
		}
		public DateTime? birth_date
		{
			set{ _birth_date=value;}
			get{return _birth_date;}
		}
		public DateTime? valid_date
		{
			set{ _valid_date=value;}
			get{return _valid_date;}
		}
		public DateTime approve_date
		{
			set{ _approve_date=value;}
			get{return _approve_date;}
		}
		public string auto_flag
		{
			set{ _auto_flag=value;}
			get{return _auto_flag;}
		}
        public string item_subno { get; set; }
        public string unit_no { get; set; }
        /// <summary>
        /// Non-nullable, so it reads 0 when unset. A quantity of 5 multiplied by an unset factor
        /// gives 0. discount, by contrast, is nullable and reads null.
        /// </summary>
        public decimal unit_factor { get; set; }
        public string barcode { get; set; }
        public decimal? discount { get; set; }
        public string item_size { get; set; }
        public string item_name { get; set; }
        public string item_subname { get; set; }

	}
}
