namespace MILELOR.Mobile.Model.DBModel
{
    /// <summary>
    /// 移动POSTF-销售单单据明细表
    /// </summary>
	[System.Serializable()]
	public class pos_orderpay
	{
		/// <summary>
		/// 数据库唯一标识
		/// 
		/// 字段信息 数据类型:int 更新处理:无 键值:True 
		/// </summary>
		public int softid { get { return _softid; } set { _softid = value; }}
		/// <summary>
		/// The class is marked Serializable, so binary serialization stores these private fields by
		/// name. Renaming one breaks data serialized earlier.
		/// </summary>
		private int _softid;

		/// <summary>
		/// 送货单号写"!", 此栏位为分区键,提升查询效能
		/// 
		/// 字段信息 数据类型:varchar(13) 更新处理:无 键值:True 
		/// </summary>
		public string sheet_no { get { return _sheet_no; } set { _sheet_no = value; }}
		private string _sheet_no;

		/// <summary>
		/// 依送货单排序,1,2...
		/// 
		/// 字段信息 数据类型:int 更新处理:无 键值:True 
		/// </summary>
		public int sheet_sort { get { return _sheet_sort; } set { _sheet_sort = value; }}
		private int _sheet_sort;

		/// <summary>
		/// 付款日
		/// 
		/// 字段信息 数据类型:datetime 更新处理:无 
		/// </summary>
		public System.DateTime? oper_date { get { return _oper_date; } set { _oper_date = value; }}
		private System.DateTime? _oper_date;

		/// <summary>
		/// Cs_Pay_Type.pay_typeCN=现金. CD=支票. CC=信用卡CU=礼卷. CX=抹零.CT=点数.LP礼金
		/// 
		/// 字段信息 数据类型:varchar(2) 更新处理:无 
		/// </summary>
		public string pay_type { get { return _pay_type; } set { _pay_type = value; }}
		/// <summary>
		/// The column holds two characters, and every code listed above fits in that.
		/// </summary>
		private string _pay_type;

		/// <summary>
		/// 使用卡号
		/// 
		/// 字段信息 数据类型:varchar(19) 更新处理:无 
		/// </summary>
		public string pay_way { get { return _pay_way; } set { _pay_way = value; }}
		private string _pay_way;

		/// <summary>
		/// CB_IDVDEFI 的常规默认类别为'卡定义'
		/// 
		/// 字段信息 数据类型:varchar(13) 更新处理:无 
		/// </summary>
		public string card_no { get { return _card_no; } set { _card_no = value; }}
		private string _card_no;

		/// <summary>
		/// 付款金额
		/// 
		/// 字段信息 数据类型:numeric(20, 8) 更新处理:无 
		/// </summary>
		public decimal? pay_amt { get { return _pay_amt; } set { _pay_amt = value; }}
		/// <summary>
		/// A new payment line starts at 0, but the setter still accepts null, so readers must
		/// handle it.
		/// </summary>
		private decimal? _pay_amt = 0.00000000M;

		/// <summary>
		/// SqlText: m_memo,varchar(50),YES
		/// 摘要/备注
		/// 
		/// 字段信息 数据类型:varchar(50) 更新处理:无 
		/// </summary>
		public string pay_memo { get { return _pay_memo; } set { _pay_memo = value; }}
		private string _pay_memo;

	} // End of pos_orderpay
}
