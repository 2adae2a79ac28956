/*
 * Holds one taste entry of a sheet line, identified by softid, sheet number and sort position,
 * with the taste code, name and type, an item id and add_range. Each property is a plain store and
 * read of its field.
 */
using MILELOR.DMSFrame.Entity;


namespace MILELOR.Printer.Model
{
	/// <summary>
	/// 数据对象:pos_detailtaste
	/// </summary>
	public class pos_detailtaste
	{
		#region Model
		private int _softid;
		private string _sheet_no;
		private int _sheet_sort;
		private string _taste_no;
		/// <summary>
		/// Nullable with no default, so it starts null, while softid, sheet_sort and item_id start
		/// at 0.
		/// </summary>
		private decimal? _add_range;
		private int _item_id;
		private string _taste_name;
		private string _taste_type;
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
		public string taste_no
		{
			set{ _taste_no=value;}
			get{return _taste_no;}
		}
		public decimal? add_range
		{
			set{ _add_range=value;}
			get{return _add_range;}
		}
		public int item_id
		{
			set{ _item_id=value;}
			get{return _item_id;}
		}
		public string taste_name
		{
			set{ _taste_name=value;}
			get{return _taste_name;}
		}
		public string taste_type
		{
			set{ _taste_type=value;}
			get{return _taste_type;}
		}
		#endregion Model

	}
}
