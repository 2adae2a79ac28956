/*
 * Holds one pos_deal row as plain get/set properties, with no validation. It is declared in
 * MILELOR.Mobile.Model, not MILELOR.Mobile.Model.DBModel like the neighbouring entities, so code
 * using it must import that namespace. softid is a non-nullable int starting at 0, and work_amt
 * starts at a zero of scale 8. appr_flag has no initializer and starts null, unlike the
 * approve_flag fields elsewhere that default to "0".
 */
using System;

namespace MILELOR.Mobile.Model
{
	/// <summary>
	/// 实体类pos_deal 。(属性说明自动提取数据库表的说明信息)
	/// </summary>
	[Serializable]
	public class pos_deal
	{
		public pos_deal()
		{}
		#region Model
		private int _softid;
		private string _deal_no;
		private string _jh_no;
		private string _branch_no;
		private string _oper_id;
		/// <summary>
		/// work_amt is stored as assigned; nothing here totals it from other rows, and the 8-digit
		/// scale only affects how the initial zero prints.
		/// </summary>
		private decimal? _work_amt=0.00000000M;
		/// <summary>
		/// start_date and end_date are independent nullable values, and nothing checks that
		/// end_date is not earlier than start_date.
		/// </summary>
		private DateTime? _start_date;
		private DateTime? _end_date;
		private string _appr_flag;
		private DateTime? _appr_date;
		/// <summary>
		/// 
		/// </summary>
		public int softid
		{
			set{ _softid=value;}
			get{return _softid;}
		}
		/// <summary>
		/// pos机号
		/// </summary>
		public string deal_no
		{
			set{ _deal_no=value;}
			get{return _deal_no;}
		}
		/// <summary>
		/// 
		/// </summary>
		public string jh_no
		{
			set{ _jh_no=value;}
			get{return _jh_no;}
		}
		/// <summary>
		/// 店铺代码
		/// </summary>

		public string branch_no
		{
			set{ _branch_no=value;}
			get{return _branch_no;}
		}
		/// <summary>
		/// 营业员
		/// </summary>
		public string oper_id
		{
			set{ _oper_id=value;}
			get{return _oper_id;}
		}
		/// <summary>
		/// 总金额
		/// </summary>
		public decimal? work_amt
		{
			set{ _work_amt=value;}
			get{return _work_amt;}
		}
		/// <summary>
		/// 开始时间
		/// </summary>
		public DateTime? start_date
		{
			set{ _start_date=value;}
			get{return _start_date;}
		}
		/// <summary>
		/// 上传日期
		/// </summary>
		public DateTime? end_date
		{
			set{ _end_date=value;}
			get{return _end_date;}
		}
		/// <summary>
		/// 审核标志
		/// </summary>
		public string appr_flag
		{
			set{ _appr_flag=value;}
			get{return _appr_flag;}
		}
		/// <summary>
		/// 审核日期
		/// </summary>
		public DateTime? appr_date
		{
			set{ _appr_date=value;}
			get{return _appr_date;}
		}
		#endregion Model

	}
}
