/*
 * Holds one promotion detail row, keyed by sheet_no and sheet_sort, that names an item id or a
 * class/brand code. Each field is stored through a get/set property that returns it unchanged.
 */
using System;

namespace MILELOR.Cloud.POS.Model.Promotion
{
	/// <summary>
	/// pos_moreadd_detail:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
    public class pos_moreadd_detail
	{
        /// <summary>
        /// Sets nothing: softid and last_change start at 0, and the nullable fields start at null.
        /// </summary>
        public pos_moreadd_detail()
		{}
		#region Model
		private int _softid;
		private string _sheet_no;
		private int? _sheet_sort;
		private int? _item_id;
		private string _clsbrand_no;
		private DateTime? _last_date;
		/// <summary>
		/// last_change is a non-nullable int here, while sheet_sort and item_id are nullable, so a
		/// missing operation flag reads 0 rather than null.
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
		/// 单据编号
		/// </summary>
		public string sheet_no
		{
			set{ _sheet_no=value;}
			get{return _sheet_no;}
		}
		/// <summary>
		/// 单据序号
		/// </summary>
		public int? sheet_sort
		{
			set{ _sheet_sort=value;}
			get{return _sheet_sort;}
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
		/// 适用分类编号
		/// </summary>
		public string clsbrand_no
		{
			set{ _clsbrand_no=value;}
			get{return _clsbrand_no;}
		}
		/// <summary>
		/// 单据日期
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
