/*
 * Holds one row linking an item number to a color number, plus a sort order, a display flag,
 * change counters, a local timestamp, a remote flag and a branch field. Every member is a plain
 * field behind a get/set property, and nothing is validated.
 */
using System;

namespace MILELOR.Mobile.Model
{
	/// <summary>
	///商品颜色表
	/// </summary>
    [Serializable]
	public class bi_t_item_color
	{
		private string _item_no;
		private string _color_no;
		/// <summary>
		/// New instances start with sort_id 0, display_flag "1", remote_flag "0" and both change
		/// counters at 0, while local_date starts null.
		/// </summary>
		private int _sort_id = 0;
		private string _display_flag = "1";
		private decimal? _local_change=0;
		private DateTime? _local_date;
		private string _remote_flag = "0";
		private string _cm_branch;
		private decimal? _old_change=0;
		public bi_t_item_color()
		{ }
		public string item_no
		{
			set{ _item_no=value;}
			get{return _item_no;}
		}
		public string color_no
		{
			set{ _color_no=value;}
			get{return _color_no;}
		}
		public int sort_id
		{
			set{ _sort_id=value;}
			get{return _sort_id;}
		}
		public string display_flag
		{
			set{ _display_flag=value;}
			get{return _display_flag;}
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
	}
}
