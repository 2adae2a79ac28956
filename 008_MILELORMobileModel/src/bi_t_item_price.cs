/*
 * Holds one price row keyed by branch, item and price type, with the price value, change counters,
 * timestamps and a nullable review key. Each field sits behind a plain get/set property with no
 * checks.
 */
using System;

namespace MILELOR.Mobile.Model
{
	/// <summary>
	/// 商品价格表
	/// </summary>
	public class bi_t_item_price
	{
		private string _branch_no;
		private string _item_no;
		private string _price_type;
		private decimal _item_price=0;
		/// <summary>
		/// update_time is stamped with the local clock when the object is constructed, so an
		/// instance that is never given a value carries its creation time rather than
		/// DateTime.MinValue.
		/// </summary>
		private DateTime _update_time=DateTime.Now;
		private decimal _max_change=0;
		private string _last_branch;
		private decimal? _local_change=0;
		private DateTime? _local_date;
		private string _remote_flag="0";
		private string _cm_branch;
		private decimal? _old_change=0;
		private int? _s_pskey;
		/// <summary>
		/// local_version, unlike update_time, is a non-nullable DateTime with no initializer, so it
		/// stays DateTime.MinValue until set; local_date and s_pskey stay null instead.
		/// </summary>
		private DateTime _local_version;
		public string branch_no
		{
			set{ _branch_no=value;}
			get{return _branch_no;}
		}
		public string item_no
		{
			set{ _item_no=value;}
			get{return _item_no;}
		}
		public string price_type
		{
			set{ _price_type=value;}
			get{return _price_type;}
		}
		public decimal item_price
		{
			set{ _item_price=value;}
			get{return _item_price;}
		}
		public DateTime update_time
		{
			set{ _update_time=value;}
			get{return _update_time;}
		}
		public decimal max_change
		{
			set{ _max_change=value;}
			get{return _max_change;}
		}
		public string last_branch
		{
			set{ _last_branch=value;}
			get{return _last_branch;}
		}
		public decimal? local_change
		{
			set{ _local_change=value;}
			get{return _local_change;}
		}
		public DateTime? local_date
		{
			set{ _local_date=value;}
			get{return _local_date;}
		}
		public string remote_flag
		{
			set{ _remote_flag=value;}
			get{return _remote_flag;}
		}
		public string cm_branch
		{
			set{ _cm_branch=value;}
			get{return _cm_branch;}
		}
		public decimal? old_change
		{
			set{ _old_change=value;}
			get{return _old_change;}
		}
		/// <summary>
		/// 审核主键
		/// </summary>
		public int? s_pskey
		{
			set{ _s_pskey=value;}
			get{return _s_pskey;}
		}
		public DateTime local_version
		{
			set{ _local_version=value;}
			get{return _local_version;}
		}
	}
}
