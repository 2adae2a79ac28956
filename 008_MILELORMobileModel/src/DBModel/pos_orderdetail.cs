/*
 * Mutable serializable record that only stores values. The empty constructor leaves setup to the
 * field initializers. The properties neither validate input nor compute amounts from quantities
 * and prices, so every total must be filled in by the code that builds the object.
 */
using System;

namespace MILELOR.Mobile.Model.DBModel
{
	/// <summary>
	/// pos_orderdetail:实体类
	/// </summary>
	[Serializable]
    public class pos_orderdetail
    {
		public pos_orderdetail()
		{}
		#region Model
		private int _softid;
		private string _sheet_no;
		private int _sheet_sort;
		private DateTime? _oper_date;
		/// <summary>
		/// Here item_id is a nullable int, while mo_detail declares a member of the same name as a
		/// string. Copying between the two types therefore needs an explicit conversion that
		/// handles null on this side and non-numeric text on the other.
		/// </summary>
		private int? _item_id;
		private string _input_bar;
		private string _sell_way;
		private string _unit_type;
		private string _unit_no;
		/// <summary>
		/// Of the nullable decimals, only this one starts at 1.00000000. The rest start at zero
		/// with the same eight-place scale, which decimal keeps when the value is printed.
		/// </summary>
		private decimal? _unit_pack=1.00000000M;
		private decimal? _sub_qty=0.00000000M;
		private decimal? _org_prc=0.00000000M;
		private decimal? _real_prc=0.00000000M;
		private decimal? _org_amt=0.00000000M;
		private decimal? _real_amt=0.00000000M;
		/// <summary>
		/// The string fields and _oper_date have no initializer and are null on a new object.
		/// </summary>
		private string _spec_type;
		private string _spec_sheet;
		private decimal? _vip_integral=0.00000000M;
		private string _sale_man;
		private decimal? _ml_amt=0.00000000M;
		private string _power_id;
		private string _sale_memo;
		public int softid
		{
			set{ _softid=value;}
			get{return _softid;}
		}
		public string sheet_no
		{
			set{ _sheet_no=value;}
			get{return _sheet_no;}
		}
		public int sheet_sort
		{
			set{ _sheet_sort=value;}
			get{return _sheet_sort;}
		}
		public DateTime? oper_date
		{
			set{ _oper_date=value;}
			get{return _oper_date;}
		}
		public int? item_id
		{
			set{ _item_id=value;}
			get{return _item_id;}
		}
		public string input_bar
		{
			set{ _input_bar=value;}
			get{return _input_bar;}
		}
		public string sell_way
		{
			set{ _sell_way=value;}
			get{return _sell_way;}
		}
		public string unit_type
		{
			set{ _unit_type=value;}
			get{return _unit_type;}
		}
		public string unit_no
		{
			set{ _unit_no=value;}
			get{return _unit_no;}
		}
		public decimal? unit_pack
		{
			set{ _unit_pack=value;}
			get{return _unit_pack;}
		}
		public decimal? sub_qty
		{
			set{ _sub_qty=value;}
			get{return _sub_qty;}
		}
		public decimal? org_prc
		{
			set{ _org_prc=value;}
			get{return _org_prc;}
		}
		public decimal? real_prc
		{
			set{ _real_prc=value;}
			get{return _real_prc;}
		}
		public decimal? org_amt
		{
			set{ _org_amt=value;}
			get{return _org_amt;}
		}
		public decimal? real_amt
		{
			set{ _real_amt=value;}
			get{return _real_amt;}
		}
		public string spec_type
		{
			set{ _spec_type=value;}
			get{return _spec_type;}
		}
		public string spec_sheet
		{
			set{ _spec_sheet=value;}
			get{return _spec_sheet;}
		}
		public decimal? vip_integral
		{
			set{ _vip_integral=value;}
			get{return _vip_integral;}
		}
		public string sale_man
		{
			set{ _sale_man=value;}
			get{return _sale_man;}
		}
		public decimal? ml_amt
		{
			set{ _ml_amt=value;}
			get{return _ml_amt;}
		}
		public string power_id
		{
			set{ _power_id=value;}
			get{return _power_id;}
		}
		public string sale_memo
		{
			set{ _sale_memo=value;}
			get{return _sale_memo;}
		}
		#endregion Model

	}
}
