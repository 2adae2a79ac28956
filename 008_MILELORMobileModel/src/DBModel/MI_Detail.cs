namespace MILELOR.Mobile.Model.DBModel
{
    /// <summary>
    /// 商品内部调货.单据明细表
    /// </summary>
	[System.Serializable()]
	public class mi_detail
	{
		/// <summary>
		/// 数据库的唯一标识
		/// 
		/// 字段信息 数据类型:int 更新处理:无 键值:True 
		/// </summary>
		public int softid { get { return _softid; } set { _softid = value; }}
		/// <summary>
		/// The class is marked Serializable, and binary serialization keys on these private field
		/// names. Renaming one breaks existing serialized data.
		/// </summary>
		private int _softid;

		/// <summary>
		/// 单据号码
		/// 
		/// 字段信息 数据类型:varchar(13) 更新处理:无 键值:True 
		/// </summary>
		public string sheet_no { get { return _sheet_no; } set { _sheet_no = value; }}
		private string _sheet_no;

		/// <summary>
		/// 依单排序
		/// 
		/// 字段信息 数据类型:int 更新处理:无 键值:True 
		/// </summary>
		public int sheet_sort { get { return _sheet_sort; } set { _sheet_sort = value; }}
		/// <summary>
		/// Line number within sheet_no. With softid and sheet_no it forms the key, so it must not
		/// repeat within one sheet.
		/// </summary>
		private int _sheet_sort;

		/// <summary>
		/// 商品编码,对应Item_Info.Item_Id
		/// 
		/// 字段信息 数据类型:varchar(16) 更新处理:无 
		/// </summary>
		public string item_id { get { return _item_id; } set { _item_id = value; }}
		private string _item_id;

		/// <summary>
		/// 商品条码,单品条码
		/// 
		/// 字段信息 数据类型:varchar(32) 更新处理:无 
		/// </summary>
		public string input_bar { get { return _input_bar; } set { _input_bar = value; }}
		private string _input_bar;

		/// <summary>
		/// 库存量
		/// 
		/// 字段信息 数据类型:numeric(20, 8) 更新处理:无 
		/// </summary>
		public decimal? max_pack { get { return _max_pack; } set { _max_pack = value; }}
		private decimal? _max_pack = 0.00000000M;

		/// <summary>
		/// 库存量
		/// 
		/// 字段信息 数据类型:numeric(20, 8) 更新处理:无 
		/// </summary>
		public decimal? max_qty { get { return _max_qty; } set { _max_qty = value; }}
		private decimal? _max_qty = 0.00000000M;

		/// <summary>
		/// 单位编号,对应Unit_Info.Unit_No
		/// 
		/// 字段信息 数据类型:varchar(4) 更新处理:无 
		/// </summary>
		public string unit_no { get { return _unit_no; } set { _unit_no = value; }}
		private string _unit_no;

		/// <summary>
		/// 调货量
		/// 
		/// 字段信息 数据类型:numeric(20, 8) 更新处理:无 
		/// </summary>
		public decimal? base_qty { get { return _base_qty; } set { _base_qty = value; }}
		/// <summary>
		/// A new line starts at 0, but null can still be assigned, so code reading these quantities
		/// must handle it.
		/// </summary>
		private decimal? _base_qty = 0.00000000M;

		/// <summary>
		/// 收货量
		/// 
		/// 字段信息 数据类型:numeric(20, 8) 更新处理:无 
		/// </summary>
		public decimal? mo_qty { get { return _mo_qty; } set { _mo_qty = value; }}
		private decimal? _mo_qty = 0.00000000M;

		/// <summary>
		/// 损坏量
		/// 
		/// 字段信息 数据类型:numeric(20, 8) 更新处理:无 
		/// </summary>
		public decimal? sub_qty { get { return _sub_qty; } set { _sub_qty = value; }}
		private decimal? _sub_qty = 0.00000000M;

		/// <summary>
		/// 进价
		/// 
		/// 字段信息 数据类型:numeric(20, 8) 更新处理:无 
		/// </summary>
		public decimal? org_prc { get { return _org_prc; } set { _org_prc = value; }}
		private decimal? _org_prc = 0.00000000M;

		/// <summary>
		/// 售价
		/// 
		/// 字段信息 数据类型:numeric(20, 8) 更新处理:无 
		/// </summary>
		public decimal? real_prc { get { return _real_prc; } set { _real_prc = value; }}
		private decimal? _real_prc = 0.00000000M;

		/// <summary>
		/// 折扣百分比
		/// 
		/// 字段信息 数据类型:numeric(20, 8) 更新处理:无 
		/// </summary>
		public decimal? zk_rate { get { return _zk_rate; } set { _zk_rate = value; }}
		/// <summary>
		/// Starts at 1 rather than 0, the same as curr_pack.
		/// </summary>
		private decimal? _zk_rate = 1.00000000M;

		/// <summary>
		/// 进价金额
		/// 
		/// 字段信息 数据类型:numeric(20, 8) 更新处理:无 
		/// </summary>
		public decimal? org_amt { get { return _org_amt; } set { _org_amt = value; }}
		private decimal? _org_amt = 0.00000000M;

		/// <summary>
		/// 售价金额
		/// 
		/// 字段信息 数据类型:numeric(20, 8) 更新处理:无 
		/// </summary>
		public decimal? sub_amt { get { return _sub_amt; } set { _sub_amt = value; }}
		private decimal? _sub_amt = 0.00000000M;

		/// <summary>
		/// 效期
		/// 
		/// 字段信息 数据类型:datetime 更新处理:无 
		/// </summary>
		public System.DateTime? valid_date { get { return _valid_date; } set { _valid_date = value; }}
		private System.DateTime? _valid_date;

		/// <summary>
		/// 摘要/备注
		/// 
		/// 字段信息 数据类型:varchar(40) 更新处理:无 
		/// </summary>
		public string m_memo { get { return _m_memo; } set { _m_memo = value; }}
		private string _m_memo;

		/// <summary>
		/// 凭证单号
		/// 
		/// 字段信息 数据类型:varchar(20) 更新处理:无 
		/// </summary>
		public string voucher_no { get { return _voucher_no; } set { _voucher_no = value; }}
		/// <summary>
		/// This column holds 20 characters, fewer than the 60 of voucher_no on pi_detail, so a
		/// value taken from a count line may not fit.
		/// </summary>
		private string _voucher_no;

		/// <summary>
		/// 凭证行次
		/// 
		/// 字段信息 数据类型:int 更新处理:无 
		/// </summary>
		public int? voucher_sort { get { return _voucher_sort; } set { _voucher_sort = value; }}
		/// <summary>
		/// No default is set; null means there is no voucher row.
		/// </summary>
		private int? _voucher_sort;

		/// <summary>
		/// 换算率(现行)
		/// 
		/// 字段信息 数据类型:numeric(20, 8) 更新处理:无 
		/// </summary>
		public decimal? curr_pack
		{ get { return _curr_pack; } set { _curr_pack = value; } }
		/// <summary>
		/// Starts at 1, so a line with no pack factor set converts one to one. A 0 would zero any
		/// product with it and make any division by it throw.
		/// </summary>
		private decimal? _curr_pack = 1.00000000M;

        /// <summary>
        /// 颜色编号
        /// 
        /// 字段信息 数据类型:varchar(8) 更新处理:无 
        /// </summary>
		public string color_no { get ; set ; }

        /// <summary>
        /// 尺码编号，一般用于服装类库存
        /// 
        /// 字段信息 数据类型:varchar(2) 更新处理:无 
        /// </summary>
		public string cm_no { get ; set ; }
	} // End of mi_detail
}
