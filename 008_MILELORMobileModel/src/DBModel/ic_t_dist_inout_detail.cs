/*
 * Holds one ic_t_dist_inout_detail row as plain get/set properties over private fields, with no
 * checks or derived values. Unlike the other entity classes, most numeric fields start from
 * explicit defaults rather than null. Quantities, prices, amounts and num1 to num3 begin at 0,
 * discount begins at 1, and pscy_sheet begins as the string "0". tax, inoutap_qty, valid_date and
 * voucher_sheet_sort begin as null. A partly filled instance therefore reports 0 for unset
 * quantities, and a reader cannot tell an unset quantity from a stored zero.
 */
using System;

namespace MILELOR.Mobile.Model.DBModel
{
	/// <summary>
	/// 实体类ic_t_dist_inout_detail 。(属性说明自动提取数据库表的说明信息)
	/// </summary>
	[Serializable]
	public class ic_t_dist_inout_detail
	{
		public ic_t_dist_inout_detail()
		{}
		#region Model
		/// <summary>
		/// flow_id is a non-nullable decimal, so it defaults to 0 and can never be null. A row with
		/// no assigned id cannot be told apart from a row whose id really is 0.
		/// </summary>
		private decimal _flow_id;
		private string _sheet_no;
		private string _item_no;
		private string _unit_no;
		/// <summary>
		/// These initializers run whenever an instance is created with new. BinaryFormatter
		/// deserialization skips field initializers and constructors and restores the serialized
		/// values instead. unit_factor starts at 0, so dividing a decimal by it before a real
		/// factor is assigned throws DivideByZeroException.
		/// </summary>
		private decimal? _unit_factor=0;
		private decimal? _inout_qty=0;
		private decimal? _real_qty=0;
		private decimal? _in_price=0;
		private decimal? _out_price=0;
		private decimal? _sub_amount=0;
		/// <summary>
		/// tax has no initializer, so it reads null until set, while sub_amount beside it reads 0.
		/// </summary>
		private decimal? _tax;
		private DateTime? _valid_date;
		private string _barcode;
		private decimal? _cost_price=0;
		private string _other1;
		private string _other2;
		private string _other3;
		private decimal? _num1=0;
		private decimal? _num2=0;
		private decimal? _num3=0;
		/// <summary>
		/// sheet_sort is a non-nullable int starting at 0. Two new lines that are never numbered
		/// therefore share the same value.
		/// </summary>
		private int _sheet_sort=0;
		private string _voucher_no;
		private string _dhsheet_no;
		private decimal? _order_freeqty=0;
		/// <summary>
		/// pscy_sheet defaults to the string "0", which is not equal to null or to the empty
		/// string, so checks must compare against "0" exactly.
		/// </summary>
		private string _pscy_sheet="0";
		private decimal? _inoutap_qty;
		private string _chest_no;
		/// <summary>
		/// discount starts at 1 rather than 0 like its decimal neighbours. A caller that multiplies
		/// by it keeps an untouched line's price (10 × 1 = 10), where a 0 default would zero it.
		/// </summary>
		private decimal? _discount=1;
		/// <summary>
		/// voucher_sheet_sort is nullable and uninitialized, unlike the non-nullable sheet_sort
		/// above.
		/// </summary>
		private int? _voucher_sheet_sort;
		/// <summary>
		/// 
		/// </summary>
		public decimal flow_id
		{
			set{ _flow_id=value;}
			get{return _flow_id;}
		}
		/// <summary>
		/// 
		/// </summary>
		public string sheet_no
		{
			set{ _sheet_no=value;}
			get{return _sheet_no;}
		}
		/// <summary>
		/// 
		/// </summary>
		public string item_no
		{
			set{ _item_no=value;}
			get{return _item_no;}
		}
		/// <summary>
		/// 
		/// </summary>
		public string unit_no
		{
			set{ _unit_no=value;}
			get{return _unit_no;}
		}
		/// <summary>
		/// 
		/// </summary>
		public decimal? unit_factor
		{
			set{ _unit_factor=value;}
			get{return _unit_factor;}
		}
		/// <summary>
		/// 
		/// </summary>
		public decimal? inout_qty
		{
			set{ _inout_qty=value;}
			get{return _inout_qty;}
		}
		/// <summary>
		/// 
		/// </summary>
		public decimal? real_qty
		{
			set{ _real_qty=value;}
			get{return _real_qty;}
		}
		/// <summary>
		/// 
		/// </summary>
		public decimal? in_price
		{
			set{ _in_price=value;}
			get{return _in_price;}
		}
		/// <summary>
		/// 
		/// </summary>
		public decimal? out_price
		{
			set{ _out_price=value;}
			get{return _out_price;}
		}
		/// <summary>
		/// 
		/// </summary>
		public decimal? sub_amount
		{
			set{ _sub_amount=value;}
			get{return _sub_amount;}
		}
		/// <summary>
		/// 
		/// </summary>
		public decimal? tax
		{
			set{ _tax=value;}
			get{return _tax;}
		}
		/// <summary>
		/// 
		/// </summary>
		public DateTime? valid_date
		{
			set{ _valid_date=value;}
			get{return _valid_date;}
		}
		/// <summary>
		/// 
		/// </summary>
		public string barcode
		{
			set{ _barcode=value;}
			get{return _barcode;}
		}
		/// <summary>
		/// 
		/// </summary>
		public decimal? cost_price
		{
			set{ _cost_price=value;}
			get{return _cost_price;}
		}
		/// <summary>
		/// 
		/// </summary>
		public string other1
		{
			set{ _other1=value;}
			get{return _other1;}
		}
		/// <summary>
		/// 
		/// </summary>
		public string other2
		{
			set{ _other2=value;}
			get{return _other2;}
		}
		/// <summary>
		/// 
		/// </summary>
		public string other3
		{
			set{ _other3=value;}
			get{return _other3;}
		}
		/// <summary>
		/// 
		/// </summary>
		public decimal? num1
		{
			set{ _num1=value;}
			get{return _num1;}
		}
		/// <summary>
		/// 
		/// </summary>
		public decimal? num2
		{
			set{ _num2=value;}
			get{return _num2;}
		}
		/// <summary>
		/// 
		/// </summary>
		public decimal? num3
		{
			set{ _num3=value;}
			get{return _num3;}
		}
		/// <summary>
		/// 
		/// </summary>
		public int sheet_sort
		{
			set{ _sheet_sort=value;}
			get{return _sheet_sort;}
		}
		/// <summary>
		/// 
		/// </summary>
		public string voucher_no
		{
			set{ _voucher_no=value;}
			get{return _voucher_no;}
		}
		/// <summary>
		/// 
		/// </summary>
		public string dhsheet_no
		{
			set{ _dhsheet_no=value;}
			get{return _dhsheet_no;}
		}
		/// <summary>
		/// 
		/// </summary>
		public decimal? order_freeqty
		{
			set{ _order_freeqty=value;}
			get{return _order_freeqty;}
		}
		/// <summary>
		/// 
		/// </summary>
		public string pscy_sheet
		{
			set{ _pscy_sheet=value;}
			get{return _pscy_sheet;}
		}
		/// <summary>
		/// 
		/// </summary>
		public decimal? inoutap_qty
		{
			set{ _inoutap_qty=value;}
			get{return _inoutap_qty;}
		}
		/// <summary>
		/// 
		/// </summary>
		public string chest_no
		{
			set{ _chest_no=value;}
			get{return _chest_no;}
		}
		/// <summary>
		/// 
		/// </summary>
		public decimal? discount
		{
			set{ _discount=value;}
			get{return _discount;}
		}
		/// <summary>
		/// 
		/// </summary>
		public int? voucher_sheet_sort
		{
			set{ _voucher_sheet_sort=value;}
			get{return _voucher_sheet_sort;}
		}
		#endregion Model

	}
}
