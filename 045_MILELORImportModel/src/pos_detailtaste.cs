/*
 * Holds one taste entry tied to a sheet and item, as private fields behind plain property pairs.
 * No field has an initializer, so strings start null, the ints start 0, add_range starts null and
 * isFetch starts false.
 */
namespace MILELOR.Import.Model
{
	/// <summary>
	/// pos_detailtaste:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
    public class pos_detailtaste
	{
		#region Model
		private int _softid;
        private string _sheet_no;
		private int _sheet_sort;
		private string _taste_no;
		/// <summary>
		/// Nullable, so an unset range stays null rather than 0.
		/// </summary>
		private decimal? _add_range;
		private int _item_id;
		private string _taste_name;
		private string _taste_type;
        #region 商超条码qty_dou
        /// <summary>
        /// Kept as text, so no numeric parsing or check happens here.
        /// </summary>
        private string _qty_dou;
        public string qty_dou
        {
            get { return _qty_dou; }
            set { _qty_dou = value; }
        }
        #endregion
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
		/// <summary>
		/// 做法编号
		/// </summary>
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

        /// <summary>
        /// Starts false until a caller sets it.
        /// </summary>
        private bool _isFetch;
        public bool isFetch
        {
            get { return _isFetch; }
            set { _isFetch = value; }
        }

		#endregion Model

    }
}
