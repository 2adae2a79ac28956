/*
 * Carries a set of filter and paging values as one object. Every property is a plain read/write
 * pair over its own private field, with no validation, defaults or conversion, so each value comes
 * back exactly as it was set. Nothing in the class links one property to another or needs them
 * assigned in any order.
 */
namespace MILELOR.Mobile.Model
{
	public class LianSuoReportParam
	{
		#region 表字段属性
		/// <summary>
		/// softid is nullable, so an unset value stays null rather than 0, and a caller can tell
		/// "not given" apart from an explicit 0.
		/// </summary>
		private int? _softid;
		public int? softid
		{
			set{ _softid=value;}
			get{return _softid;}
		}

		private string _branch_type;
		public string branch_type
		{
			set{ _branch_type=value;}
			get{return _branch_type;}
		}

		private string _branch_no;
		public string branch_no
		{
			set{ _branch_no=value;}
			get{return _branch_no;}
		}

		private string _d_branch_type;
		public string d_branch_type
		{
			set{ _d_branch_type=value;}
			get{return _d_branch_type;}
		}

		private string _d_branch_no;
		public string d_branch_no
		{
			set{ _d_branch_no=value;}
			get{return _d_branch_no;}
		}

		private string _sech_key;
		public string sech_key
		{
			set{ _sech_key=value;}
			get{return _sech_key;}
		}

		private string _item_name;
		public string item_name
		{
			set{ _item_name=value;}
			get{return _item_name;}
		}

		/// <summary>
		/// Unlike softid, cls_grade is a non-nullable int. A new instance holds 0 here, so an unset
		/// cls_grade cannot be told apart from an explicit 0.
		/// </summary>
		private int _cls_grade;
		public int cls_grade
		{
			set{ _cls_grade=value;}
			get{return _cls_grade;}
		}

		private string _clsno_type;
		public string clsno_type
		{
			set{ _clsno_type=value;}
			get{return _clsno_type;}
		}

		private string _item_clsno;
		public string item_clsno
		{
			set{ _item_clsno=value;}
			get{return _item_clsno;}
		}

		private string _item_brand;
		public string item_brand
		{
			set{ _item_brand=value;}
			get{return _item_brand;}
		}

		private string _oper_id;
		public string oper_id
		{
			set{ _oper_id=value;}
			get{return _oper_id;}
		}

		private string _deal_man;
		public string deal_man
		{
			set{ _deal_man=value;}
			get{return _deal_man;}
		}

		private string _sup_no;
		public string sup_no
		{
			set{ _sup_no=value;}
			get{return _sup_no;}
		}

		/// <summary>
		/// beginDate and endDate are kept as strings with no parsing or format check. Any text
		/// assigned is stored as is, and any conversion to a date is left to whoever reads it.
		/// </summary>
		private string _beginDate;
		public string  beginDate
		{
			set{ _beginDate=value;}
			get{return _beginDate;}
		}

		private string _endDate;
		public string  endDate
		{
			set{ _endDate=value;}
			get{return _endDate;}
		}

		private string _sale_no;
		public string sale_no
		{
			set{ _sale_no=value;}
			get{return _sale_no;}
		}

		private string _other1;
		public string other1
		{
			set{ _other1=value;}
			get{return _other1;}
		}

		private string _item_product_area;
		public string item_product_area
		{
			set{ _item_product_area=value;}
			get{return _item_product_area;}
		}

		private string _flow_no;
		public string flow_no
		{
			set{ _flow_no=value;}
			get{return _flow_no;}
		}

		private string _del_flag;
		public string del_flag
		{
			set{ _del_flag=value;}
			get{return _del_flag;}
		}

		private string _item_display_flag;
		public string item_display_flag
		{
			set{ _item_display_flag=value;}
			get{return _item_display_flag;}
		}

		/// <summary>
		/// pageIndex and page_count are plain ints that default to 0. Nothing here checks that they
		/// are positive or that pageIndex stays within page_count.
		/// </summary>
		private int _pageIndex;
		public int pageIndex
		{
			set{ _pageIndex=value;}
			get{return _pageIndex;}
		}
        private string _is_query;
        public string is_query
        {
            set { _is_query = value; }
            get { return _is_query; }
        }

        private int _page_count;
        public int page_count
        {
            set { _page_count = value; }
            get { return _page_count; }
        }



		#endregion Model

	}
}
