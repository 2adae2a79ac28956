using System;

namespace MILELOR.Cloud.POS.Model.Item
{
	/// <summary>
	/// 打包详情bi_t_item_pack_detail	/// </summary>
	public class bi_t_item_pack_detail
	{
		#region Model
		/// <summary>
		/// Unlike bi_t_item_info, these setters store prices unrounded, so values copied between
		/// the two classes can differ after rounding.
		/// </summary>
		private string _master_no;
		private string _item_no;
		/// <summary>
		/// pack_num is a decimal, so a fractional pack quantity is representable.
		/// </summary>
		private decimal _pack_num;
		private decimal _price;
		private string _memo;
		private decimal _base_price;
		private decimal _in_price;
		private decimal _vip_price;
		/// <summary>
		/// Non-nullable, so an unset value reads as DateTime.MinValue.
		/// </summary>
		private DateTime _update_time;
		private decimal _base_price2;
		private decimal _base_price3;
		private decimal _base_price4;
		private decimal _base_price5;
		private decimal _vip_price2;
		private decimal _vip_price3;
		private string _color_no;
		private string _cm_no;
		/// <summary>
		/// color_no, cm_no and unit_no are plain strings that default to null.
		/// </summary>
		private string _unit_no;
		/// <summary>
		/// 商品打包单号
		/// </summary>
		public string master_no
		{
			set{ _master_no=value;}
			get{return _master_no;}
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
		/// 打包数量
		/// </summary>
		public decimal pack_num
		{
			set{ _pack_num=value;}
			get{return _pack_num;}
		}
		/// <summary>
		/// 成交价格
		/// </summary>
		public decimal price
		{
			set{ _price=value;}
			get{return _price;}
		}
		/// <summary>
		/// 备注
		/// </summary>
		public string memo
		{
			set{ _memo=value;}
			get{return _memo;}
		}
		/// <summary>
		/// 零售价格
		/// </summary>
		public decimal base_price
		{
			set{ _base_price=value;}
			get{return _base_price;}
		}
		/// <summary>
		/// 进货价格
		/// </summary>
		public decimal in_price
		{
			set{ _in_price=value;}
			get{return _in_price;}
		}
		/// <summary>
		/// 会员价格
		/// </summary>
		public decimal vip_price
		{
			set{ _vip_price=value;}
			get{return _vip_price;}
		}
		/// <summary>
		/// 更新时间
		/// </summary>
		public DateTime update_time
		{
			set{ _update_time=value;}
			get{return _update_time;}
		}
		/// <summary>
		/// 零售价格二
		/// </summary>
		public decimal base_price2
		{
			set{ _base_price2=value;}
			get{return _base_price2;}
		}
		/// <summary>
		/// 零售价格三
		/// </summary>
		public decimal base_price3
		{
			set{ _base_price3=value;}
			get{return _base_price3;}
		}
		/// <summary>
		/// 零售价格四
		/// </summary>
		public decimal base_price4
		{
			set{ _base_price4=value;}
			get{return _base_price4;}
		}
		/// <summary>
		/// 零售价格五
		/// </summary>
		public decimal base_price5
		{
			set{ _base_price5=value;}
			get{return _base_price5;}
		}
		/// <summary>
		/// 会员价格二
		/// </summary>
		public decimal vip_price2
		{
			set{ _vip_price2=value;}
			get{return _vip_price2;}
		}
		/// <summary>
		/// 会员价格三
		/// </summary>
		public decimal vip_price3
		{
			set{ _vip_price3=value;}
			get{return _vip_price3;}
		}
		/// <summary>
		/// 颜色代码
		/// </summary>
		public string color_no
		{
			set{ _color_no=value;}
			get{return _color_no;}
		}
		/// <summary>
		/// CM号
		/// </summary>
		public string cm_no
		{
			set{ _cm_no=value;}
			get{return _cm_no;}
		}
		/// <summary>
		/// 计量单位
		/// </summary>
		public string unit_no
		{
			set{ _unit_no=value;}
			get{return _unit_no;}
		}
		#endregion Model
	}
}
