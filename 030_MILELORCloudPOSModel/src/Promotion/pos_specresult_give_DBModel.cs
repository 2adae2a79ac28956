/*
 * Serializable model of one gift row of a promotion. A gift row ties a sheet_no and sheet_sort to
 * a gift type, an item id, an add-on purchase price and a gift quantity. Each field sits behind a
 * get/set property that returns it unchanged, with no validation.
 * pos_specresult.pos_Specresult_Gives holds lists of these rows.
 */
using System;

namespace MILELOR.Cloud.POS.Model.Promotion
{
	/// <summary>
	/// 产品的客户端数据库_促销活动赠送信息：pos_specresult_give	/// </summary>
	[Serializable]
    public class pos_specresult_give_DBModel
	{
		#region Model
		private int _softid;
		private string _sheet_no;
		private int? _sheet_sort;
		private string _give_type;
		private int? _item_id;
		/// <summary>
		/// add_amt and give_amtqty are nullable decimals, so an absent price or quantity reads null
		/// rather than 0.
		/// </summary>
		private decimal? _add_amt;
		private decimal? _give_amtqty;
		private DateTime? _last_date;
		/// <summary>
		/// last_change is a non-nullable int, so an unset value reads 0.
		/// </summary>
		private int _last_change;
		/// <summary>
		/// 序号
		/// </summary>
		public int softid
		{
			set{ _softid=value;}
			get{return _softid;}
		}
		/// <summary>
		/// 单据号码
		/// </summary>
		public string sheet_no
		{
			set{ _sheet_no=value;}
			get{return _sheet_no;}
		}
		/// <summary>
		/// 序号
		/// </summary>
		public int? sheet_sort
		{
			set{ _sheet_sort=value;}
			get{return _sheet_sort;}
		}
		/// <summary>
		/// 赠送类型
		/// </summary>
		public string give_type
		{
			set{ _give_type=value;}
			get{return _give_type;}
		}
		/// <summary>
		/// 货品序号
		/// </summary>
		public int? item_id
		{
			set{ _item_id=value;}
			get{return _item_id;}
		}
		/// <summary>
		/// 加价购价格(金额，件数)
		/// </summary>
		public decimal? add_amt
		{
			set{ _add_amt=value;}
			get{return _add_amt;}
		}
		/// <summary>
		/// 赠送数量
		/// </summary>
		public decimal? give_amtqty
		{
			set{ _give_amtqty=value;}
			get{return _give_amtqty;}
		}
		/// <summary>
		/// 最后操作日期
		/// </summary>
		public DateTime? last_date
		{
			set{ _last_date=value;}
			get{return _last_date;}
		}
		/// <summary>
		/// 操作标识
		/// </summary>
		public int last_change
		{
			set{ _last_change=value;}
			get{return _last_change;}
		}
		#endregion Model

	}
}
