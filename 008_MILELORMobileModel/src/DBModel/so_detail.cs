/*
 * Holds one so_detail row as plain get/set properties with no logic. Every field is nullable and
 * uninitialized, so a new line reads null throughout. Quantities, prices and amounts are stored
 * independently and never derived. Setting sub_qty 3 and real_prc 5 leaves sub_amt null, not 15,
 * and org_amt is likewise not computed from org_prc. color_no, cm_no and order_freeqty are
 * declared beside their properties at the end but behave like the others.
 */
using System;

namespace MILELOR.Mobile.Model.DBModel
{
	/// <summary>
	/// 实体类so_detail 。(属性说明自动提取数据库表的说明信息)
	/// </summary>
	[Serializable]
	public class so_detail
	{
		public so_detail()
		{}
		#region Model
		/// <summary>
		/// softid and sheet_sort are nullable ints, so unsaved lines can leave both null; nothing
		/// enforces uniqueness within a sheet.
		/// </summary>
		private int? _softid;
		private string _sheet_no;
		private int? _sheet_sort;
		private string _voucher_no;
		private int? _voucher_sort;
		/// <summary>
		/// ro_qty, in_qty, sub_qty and give_qty are separate values with no sign check; none is
		/// summed into another.
		/// </summary>
		private decimal? _ro_qty;
		private string _item_id;
		private string _input_bar;
		/// <summary>
		/// max_pack, max_qty and curr_pack are not linked. Changing one never updates another, so
		/// callers that need them consistent must set each explicitly.
		/// </summary>
		private decimal? _max_pack;
		private decimal? _max_qty;
		private string _unit_no;
		private decimal? _in_qty;
		private decimal? _sub_qty;
		private decimal? _give_qty;
		private decimal? _org_prc;
		private decimal? _org_amt;
		private decimal? _real_prc;
		/// <summary>
		/// zk_rate has no range check; any decimal, including values above 1 or below 0, is stored
		/// and returned as given.
		/// </summary>
		private decimal? _zk_rate;
		private decimal? _sub_amt;
		private DateTime? _valid_date;
		private string _m_memo;
		/// <summary>
		/// cost_amt is not computed from cost_prc and a quantity, so a line can hold one while the
		/// other is null.
		/// </summary>
		private decimal? _cost_prc;
		private decimal? _cost_amt;
		private decimal? _curr_pack;
		/// <summary>
		/// 
		/// </summary>
		public int? softid
		{
			set{ _softid=value;}
			get{return _softid;}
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
		public int? sheet_sort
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
		public int? voucher_sort
		{
			set{ _voucher_sort=value;}
			get{return _voucher_sort;}
		}
		/// <summary>
		/// 
		/// </summary>
		public decimal? ro_qty
		{
			set{ _ro_qty=value;}
			get{return _ro_qty;}
		}
		/// <summary>
		/// 
		/// </summary>
		public string item_id
		{
			set{ _item_id=value;}
			get{return _item_id;}
		}
		/// <summary>
		/// 
		/// </summary>
		public string input_bar
		{
			set{ _input_bar=value;}
			get{return _input_bar;}
		}
		/// <summary>
		/// 
		/// </summary>
		public decimal? max_pack
		{
			set{ _max_pack=value;}
			get{return _max_pack;}
		}
		/// <summary>
		/// 
		/// </summary>
		public decimal? max_qty
		{
			set{ _max_qty=value;}
			get{return _max_qty;}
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
		public decimal? in_qty
		{
			set{ _in_qty=value;}
			get{return _in_qty;}
		}
		/// <summary>
		/// 
		/// </summary>
		public decimal? sub_qty
		{
			set{ _sub_qty=value;}
			get{return _sub_qty;}
		}
		/// <summary>
		/// 
		/// </summary>
		public decimal? give_qty
		{
			set{ _give_qty=value;}
			get{return _give_qty;}
		}
		/// <summary>
		/// 
		/// </summary>
		public decimal? org_prc
		{
			set{ _org_prc=value;}
			get{return _org_prc;}
		}
		/// <summary>
		/// 
		/// </summary>
		public decimal? org_amt
		{
			set{ _org_amt=value;}
			get{return _org_amt;}
		}
		/// <summary>
		/// 
		/// </summary>
		public decimal? real_prc
		{
			set{ _real_prc=value;}
			get{return _real_prc;}
		}
		/// <summary>
		/// 
		/// </summary>
		public decimal? zk_rate
		{
			set{ _zk_rate=value;}
			get{return _zk_rate;}
		}
		/// <summary>
		/// 
		/// </summary>
		public decimal? sub_amt
		{
			set{ _sub_amt=value;}
			get{return _sub_amt;}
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
		public string m_memo
		{
			set{ _m_memo=value;}
			get{return _m_memo;}
		}
		/// <summary>
		/// 
		/// </summary>
		public decimal? cost_prc
		{
			set{ _cost_prc=value;}
			get{return _cost_prc;}
		}
		/// <summary>
		/// 
		/// </summary>
		public decimal? cost_amt
		{
			set{ _cost_amt=value;}
			get{return _cost_amt;}
		}
		/// <summary>
		/// 
		/// </summary>
		public decimal? curr_pack
		{
			set{ _curr_pack=value;}
			get{return _curr_pack;}
		}

		private string _color_no;
		/// <summary>
		/// 颜色
		/// </summary>
		public string color_no
		{
			get { return _color_no; }
			set { _color_no = value; }
		}

		private string _cm_no;
		/// <summary>
		/// 款式
		/// </summary>
		public string cm_no
		{
			get { return _cm_no; }
			set { _cm_no = value; }
		}

		/// <summary>
		/// order_freeqty here starts null, while the same-named field in ic_t_dist_inout_detail
		/// starts at 0. Code that copies between the two must handle the null.
		/// </summary>
		private decimal? _order_freeqty;
		/// <summary>
		/// 买送套餐
		/// </summary>
		public decimal? order_freeqty
		{
			get { return _order_freeqty; }
			set { _order_freeqty = value; }
		}
		#endregion Model

	}
}
