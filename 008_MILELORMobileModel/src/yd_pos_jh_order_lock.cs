/*
 * Holds one yd_pos_jh_order_lock record as plain properties over private fields, with no logic or
 * checks.
 */
namespace MILELOR.Mobile.Model
{
	/// <summary>
	/// 表yd_pos_jh_order_lock的数据结构
	/// </summary>
	public class yd_pos_jh_order_lock
	{
		#region 表字段属性
		/// <summary>
		/// softid is the only non-string value and reads 0 until it is set.
		/// </summary>
		private int _softid;
		public int softid
		{
			set{ _softid=value;}
			get{return _softid;}
		}

		private string _sheet_no;
		public string sheet_no
		{
			set{ _sheet_no=value;}
			get{return _sheet_no;}
		}

		private string _branch_no;
		public string branch_no
		{
			set{ _branch_no=value;}
			get{return _branch_no;}
		}

		private string _oper_id;
		public string oper_id
		{
			set{ _oper_id=value;}
			get{return _oper_id;}
		}

		private string _oper_name;
		public string oper_name
		{
			set{ _oper_name=value;}
			get{return _oper_name;}
		}

		private string _deal_id;
		public string deal_id
		{
			set{ _deal_id=value;}
			get{return _deal_id;}
		}

		private string _deal_name;
		public string deal_name
		{
			set{ _deal_name=value;}
			get{return _deal_name;}
		}

		/// <summary>
		/// Here oper_date is a string, not a DateTime? as in bt_masterResult. No date parsing or
		/// validation takes place, and the text is stored as given.
		/// </summary>
		private string _oper_date;
		public string oper_date
		{
			set{ _oper_date=value;}
			get{return _oper_date;}
		}

		private string _devices_id;
		public string devices_id
		{
			set{ _devices_id=value;}
			get{return _devices_id;}
		}
		#endregion Model
        
	}
}
