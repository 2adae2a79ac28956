/*
 * Serializable header record for a purchase plan sheet. Each property wraps a private backing
 * field with no validation, and the last two members are auto-properties outside that field list.
 * The operation date is non-nullable, so an unset one reads as DateTime.MinValue. The approval
 * date and the numeric fields are nullable and start null.
 */
using System;
namespace MILELOR.Mobile.Model
{
	/// <summary>
	/// cg_t_plan_master:采购配货表主表
	/// </summary>
	[Serializable]
	public partial class cg_t_plan_master
	{
		/// <summary>
		/// The empty constructor leaves every field at its type default, so strings are null,
		/// softid is 0 and _oper_date is DateTime.MinValue.
		/// </summary>
		public cg_t_plan_master()
		{}
		#region Model
		private int _softid;
		private string _sheet_no;
		private string _branch_no;
		private string _deal_man;
		private string _trans_no;
		private string _oper_id;
		/// <summary>
		/// The public property for this field is spelled oper_Date with a capital D, so any
		/// name-based mapping must use that spelling rather than oper_date.
		/// </summary>
		private DateTime _oper_date;
		private string _approve_flag;
		private string _approve_man;
		private string _other1;
		private string _other2;
		private string _other3;
		/// <summary>
		/// These nullable decimals keep null apart from zero. Arithmetic on them is lifted: for
		/// example, 5 + null gives null, so callers need HasValue or a fallback before summing.
		/// </summary>
		private decimal? _num1;
		private decimal? _num2;
		private decimal? _num3;
		private string _cm_branch;
		private decimal? _max_change;
		private decimal? _valid_day;
		private string _create_branch;
		private string _do_flag;
		/// <summary>
		/// Nullable, unlike _oper_date, so a sheet with no approval reads null here instead of
		/// DateTime.MinValue.
		/// </summary>
		private DateTime? _approve_date;
		public int softid
		{
			set{ _softid = value;}
			get{return _softid;}
		}
		/// <summary>
		/// 单号
		/// </summary>
		public string sheet_no
		{
			set{ _sheet_no=value;}
			get{return _sheet_no;}
		}
		/// <summary>
		/// 门店
		/// </summary>
		public string branch_no
		{
			set{ _branch_no=value;}
			get{return _branch_no;}
		}
		/// <summary>
		/// 经办人
		/// </summary>
		public string deal_man
		{
			set{ _deal_man=value;}
			get{return _deal_man;}
		}
		/// <summary>
		/// 传输方式
		/// </summary>
		public string trans_no
		{
			set{ _trans_no=value;}
			get{return _trans_no;}
		}
		/// <summary>
		/// 操作人
		/// </summary>
		public string oper_id
		{
			set{ _oper_id=value;}
			get{return _oper_id;}
		}
		/// <summary>
		/// 操作日期
		/// </summary>
		public DateTime oper_Date
		{
			set{ _oper_date=value;}
			get{return _oper_date;}
		}
		/// <summary>
		/// 审核标志
		/// </summary>
		public string approve_flag
		{
			set{ _approve_flag=value;}
			get{return _approve_flag;}
		}
		/// <summary>
		/// 审核人
		/// </summary>
		public string approve_man
		{
			set{ _approve_man=value;}
			get{return _approve_man;}
		}
		/// <summary>
		/// 备用1
		/// </summary>
		public string other1
		{
			set{ _other1=value;}
			get{return _other1;}
		}
		/// <summary>
		/// 备用2
		/// </summary>
		public string other2
		{
			set{ _other2=value;}
			get{return _other2;}
		}
		/// <summary>
		/// 备用3
		/// </summary>
		public string other3
		{
			set{ _other3=value;}
			get{return _other3;}
		}
		public decimal? num1
		{
			set{ _num1=value;}
			get{return _num1;}
		}
		public decimal? num2
		{
			set{ _num2=value;}
			get{return _num2;}
		}
		public decimal? num3
		{
			set{ _num3=value;}
			get{return _num3;}
		}
		/// <summary>
		/// 区域门店
		/// </summary>
		public string cm_branch
		{
			set{ _cm_branch=value;}
			get{return _cm_branch;}
		}
		/// <summary>
		/// 最大调货数量系数
		/// </summary>
		public decimal? max_change
		{
			set{ _max_change=value;}
			get{return _max_change;}
		}
		/// <summary>
		/// 可用库存天数
		/// </summary>
		public decimal? valid_day
		{
			set{ _valid_day=value;}
			get{return _valid_day;}
		}
		/// <summary>
		/// 制单门店
		/// </summary>
		public string create_branch
		{
			set{ _create_branch=value;}
			get{return _create_branch;}
		}
		/// <summary>
		/// 是否缺品作业
		/// </summary>
		public string do_flag
		{
			set{ _do_flag=value;}
			get{return _do_flag;}
		}
		/// <summary>
		/// 审核日期
		/// </summary>
		public DateTime? approve_date
		{
			set{ _approve_date=value;}
			get{return _approve_date;}
		}
        /// <summary>
        /// These two share their names with the matching members of ApproveParam, and sit outside
        /// the field-backed region above.
        /// </summary>
        public string computer_name { get; set; }
        public string appr_text { get; set; }
		#endregion Model

	}
}
