namespace MILELOR.Mobile.Model.DBModel
{
	/// <summary>
	/// 移动内部调货TF-单据主档
	/// </summary>
	[System.Serializable()]
	public class mi_master
	{
		/// <summary>
		/// 数据库唯一标识
		/// 
		/// 字段信息 数据类型:int 更新处理:无 键值:True 
		/// </summary>
		public int softid { get { return _softid; } set { _softid = value; }}
		/// <summary>
		/// The class is marked Serializable, so binary serialization writes these private fields by
		/// name. Renaming one breaks data serialized earlier.
		/// </summary>
		private int _softid;

		/// <summary>
		/// 单据号
		/// 
		/// 字段信息 数据类型:varchar(13) 更新处理:无 键值:True 
		/// </summary>
		public string sheet_no { get { return _sheet_no; } set { _sheet_no = value; }}
		private string _sheet_no;

		/// <summary>
		/// 调出机构
		/// 
		/// 字段信息 数据类型:varchar(6) 更新处理:无 
		/// </summary>
		public string branch_no { get { return _branch_no; } set { _branch_no = value; }}
		private string _branch_no;

		/// <summary>
		/// 调入机构
		/// 
		/// 字段信息 数据类型:varchar(6) 更新处理:无 
		/// </summary>
		public string d_branch_no { get { return _d_branch_no; } set { _d_branch_no = value; }}
		/// <summary>
		/// Both branch codes must fit the 6-character columns, but neither setter checks the
		/// length.
		/// </summary>
		private string _d_branch_no;

		/// <summary>
		/// N/A
		/// 
		/// 字段信息 数据类型:varchar(13) 更新处理:无 
		/// </summary>
		public string mo_sheet { get { return _mo_sheet; } set { _mo_sheet = value; }}
		private string _mo_sheet;

		/// <summary>
		/// 调货总额
		/// 
		/// 字段信息 数据类型:numeric(20, 8) 更新处理:无 
		/// </summary>
		public decimal? sheet_amt { get { return _sheet_amt; } set { _sheet_amt = value; }}
		/// <summary>
		/// A new header starts at 0, but the setter accepts null.
		/// </summary>
		private decimal? _sheet_amt = 0.00000000M;

		/// <summary>
		/// 操作员ID
		/// 
		/// 字段信息 数据类型:varchar(12) 更新处理:无 
		/// </summary>
		public string oper_id { get { return _oper_id; } set { _oper_id = value; }}
		private string _oper_id;

		/// <summary>
		/// 经办人
		/// 
		/// 字段信息 数据类型:varchar(12) 更新处理:无 
		/// </summary>
		public string deal_man { get { return _deal_man; } set { _deal_man = value; }}
		private string _deal_man;

		/// <summary>
		/// 制单日
		/// 
		/// 字段信息 数据类型:datetime 更新处理:无 
		/// </summary>
		public System.DateTime? oper_date { get { return _oper_date; } set { _oper_date = value; }}
		private System.DateTime? _oper_date;

		/// <summary>
		/// 审核日期
		/// 
		/// 字段信息 数据类型:datetime 更新处理:无 
		/// </summary>
		public System.DateTime? approve_date { get { return _approve_date; } set { _approve_date = value; }}
		private System.DateTime? _approve_date;

		/// <summary>
		/// 付款日
		/// 
		/// 字段信息 数据类型:datetime 更新处理:无 
		/// </summary>
		public System.DateTime? pay_date { get { return _pay_date; } set { _pay_date = value; }}
		private System.DateTime? _pay_date;

		/// <summary>
		/// 0-未审核 1-已审核
		/// 
		/// 字段信息 数据类型:char(1) 更新处理:无 
		/// </summary>
		public string approve_flag { get { return _approve_flag; } set { _approve_flag = value; }}
		/// <summary>
		/// A new header starts as "0", meaning not approved. The flag is a one-character string, so
		/// compare it with "0" and "1", not with numbers.
		/// </summary>
		private string _approve_flag="0";

		/// <summary>
		/// 摘要/备注
		/// 
		/// 字段信息 数据类型:varchar(40) 更新处理:无 
		/// </summary>
		public string m_memo { get { return _m_memo; } set { _m_memo = value; }}
		private string _m_memo;

	} // End of mi_master

}
