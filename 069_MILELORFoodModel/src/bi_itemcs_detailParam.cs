/*
 * Holds one swap option for a combo child: the main item, the child and the replacement (chg_id),
 * with order, quantity and surcharge amount. All members are plain stored values. softid is seeded
 * per instance from SysParam.softId.
 */
using System;

namespace MILELOR.Food.Model
{
	/// <summary>
	/// bi_itemcs_detailParam:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
    public class bi_itemcs_detailParam : IParam
	{
        public bi_itemcs_detailParam(){}

        public int softid { get { return _softid; } set { _softid = value; } }
        /// <summary>
        /// The value is copied from SysParam.softId at construction.
        /// </summary>
        private int _softid = SysParam.softId;

        #region Model
        private int _item_id;
		private int _child_id;
		/// <summary>
		/// This int starts at 0 until set.
		/// </summary>
		private int _chg_id;
		/// <summary>
		/// Unlike the combo line's sort_id, this one has no initializer and reads null.
		/// </summary>
		private Nullable<int> _sort_id;
		/// <summary>
		/// The quantity starts at 1, and the surcharge below starts at 0. Both accept null.
		/// </summary>
		private Nullable<decimal> _cs_qty = 1;
		private Nullable<decimal> _add_amt = 0;
		private Nullable<DateTime> _last_date;
		private Nullable<int> _last_change = 0;

		/// <summary>
		/// 主菜式code
		/// </summary>
		public int item_id
		{
			set{ _item_id=value;}
			get{return _item_id;}
		}
		/// <summary>
		/// 菜式子项code
		/// </summary>
		public int child_id
		{
			set{ _child_id=value;}
			get{return _child_id;}
		}
		/// <summary>
		/// 更改选数菜式code
		/// </summary>
		public int chg_id
		{
			set{ _chg_id=value;}
			get{return _chg_id;}
		}
		/// <summary>
		/// 菜式排序号
		/// </summary>
		public Nullable<int> sort_id
		{
			set{ _sort_id=value;}
			get{return _sort_id;}
		}
		/// <summary>
		/// 子菜式数量
		/// </summary>
		public Nullable<decimal> cs_qty
		{
			set{ _cs_qty=value;}
			get{return _cs_qty;}
		}
		/// <summary>
		/// 菜式加价额
		/// </summary>
		public Nullable<decimal> add_amt
		{
			set{ _add_amt=value;}
			get{return _add_amt;}
		}
		/// <summary>
		/// 定位更改日期
		/// </summary>
		public Nullable<DateTime> last_date
		{
			set{ _last_date=value;}
			get{return _last_date;}
		}
		/// <summary>
		/// 定位修改方式
		/// </summary>
		public Nullable<int> last_change
		{
			set{ _last_change=value;}
			get{return _last_change;}
		}
		#endregion Model
	}
}
