namespace MILELOR.Mobile.Model.DBModel
{
    /// <summary>
    /// 盘点表.盘点单单据明细表
    /// </summary>
    public class pi_detail
    {
        /// <summary>
        /// 数据库唯一标识
        /// 
        /// 字段信息 数据类型:int 更新处理:无 键值:True 
        /// </summary>
        public int softid { get { return _softid; } set { _softid = value; } }
        /// <summary>
        /// Part of the key with sheet_no and sheet_sort. As a plain int it reads 0 until set, so an
        /// unset id cannot be told from an id of 0.
        /// </summary>
        private int _softid;

        /// <summary>
        /// 盘点单号分区键
        /// 
        /// 字段信息 数据类型:varchar(13) 更新处理:无 键值:True 
        /// </summary>
        public string sheet_no { get { return _sheet_no; } set { _sheet_no = value; } }
        /// <summary>
        /// Key field. The property accepts a string of any length; the 13-character limit belongs
        /// to the column and applies only when the row is stored.
        /// </summary>
        private string _sheet_no;

        /// <summary>
        /// 依盘点单序号：1,2,3...
        /// 
        /// 字段信息 数据类型:int 更新处理:无 键值:True 
        /// </summary>
        public int sheet_sort { get { return _sheet_sort; } set { _sheet_sort = value; } }
        /// <summary>
        /// Numbers the lines within one sheet_no, starting at 1. With softid and sheet_no it forms
        /// the key, so two lines of one sheet must not share it. Like softid, it reads 0 until set.
        /// </summary>
        private int _sheet_sort;

        /// <summary>
        /// 商品编码
        /// 
        /// 字段信息 数据类型:varchar(16) 更新处理:无 
        /// </summary>
        public string item_id { get { return _item_id; } set { _item_id = value; } }
        private string _item_id;

        /// <summary>
        /// 商品条码
        /// 
        /// 字段信息 数据类型:varchar(32) 更新处理:无 
        /// </summary>
        public string input_bar { get { return _input_bar; } set { _input_bar = value; } }
        private string _input_bar;

        /// <summary>
        /// 库存量
        /// 
        /// 字段信息 数据类型:numeric(20, 8) 更新处理:无 
        /// </summary>
        public decimal? max_pack { get { return _max_pack; } set { _max_pack = value; } }
        /// <summary>
        /// A new line starts at 0, but the setter also accepts null. Code reading this or any other
        /// nullable quantity here must still handle null.
        /// </summary>
        private decimal? _max_pack = 0.00000000M;

        /// <summary>
        /// 库存量
        /// 
        /// 字段信息 数据类型:numeric(20, 8) 更新处理:无 
        /// </summary>
        public decimal? max_qty { get { return _max_qty; } set { _max_qty = value; } }
        /// <summary>
        /// numeric(20, 8) keeps at most 12 digits before the point and 8 after. A decimal can hold
        /// more of either, so the column sets the limit on what is stored.
        /// </summary>
        private decimal? _max_qty = 0.00000000M;

        /// <summary>
        /// 单位编号, 对应Unit_Info.Unit_No
        /// 
        /// 字段信息 数据类型:varchar(4) 更新处理:无 
        /// </summary>
        public string unit_no { get { return _unit_no; } set { _unit_no = value; } }
        private string _unit_no;

        /// <summary>
        /// 盘赠量
        /// 
        /// 字段信息 数据类型:numeric(20, 8) 更新处理:无 
        /// </summary>
        public decimal? in_qty { get { return _in_qty; } set { _in_qty = value; } }
        private decimal? _in_qty = 0.00000000M;

        /// <summary>
        /// 盘亏量
        /// 
        /// 字段信息 数据类型:numeric(20, 8) 更新处理:无 
        /// </summary>
        public decimal? sub_qty { get { return _sub_qty; } set { _sub_qty = value; } }
        private decimal? _sub_qty = 0.00000000M;

        /// <summary>
        /// 赠品量
        /// 
        /// 字段信息 数据类型:numeric(20, 8) 更新处理:无 
        /// </summary>
        public decimal? give_qty { get { return _give_qty; } set { _give_qty = value; } }
        private decimal? _give_qty = 0.00000000M;

        /// <summary>
        /// 进价
        /// 
        /// 字段信息 数据类型:numeric(20, 8) 更新处理:无 
        /// </summary>
        public decimal? org_prc { get { return _org_prc; } set { _org_prc = value; } }
        private decimal? _org_prc = 0.00000000M;

        /// <summary>
        /// 售价
        /// 
        /// 字段信息 数据类型:numeric(20, 8) 更新处理:无 
        /// </summary>
        public decimal? real_prc { get { return _real_prc; } set { _real_prc = value; } }
        private decimal? _real_prc = 0.00000000M;

        /// <summary>
        /// 折扣百分比
        /// 
        /// 字段信息 数据类型:numeric(20, 8) 更新处理:无 
        /// </summary>
        public decimal? zk_rate { get { return _zk_rate; } set { _zk_rate = value; } }
        /// <summary>
        /// Starts at 1, not 0, as the pack factor does. Multiplied into a price, a rate of 1 leaves
        /// it unchanged (8.50 × 1 = 8.50), while 0 would make it 0.
        /// </summary>
        private decimal? _zk_rate = 1.00000000M;

        /// <summary>
        /// 进价金额
        /// 
        /// 字段信息 数据类型:numeric(20, 8) 更新处理:无 
        /// </summary>
        public decimal? org_amt { get { return _org_amt; } set { _org_amt = value; } }
        private decimal? _org_amt = 0.00000000M;

        /// <summary>
        /// 售价金额
        /// 
        /// 字段信息 数据类型:numeric(20, 8) 更新处理:无 
        /// </summary>
        public decimal? sub_amt { get { return _sub_amt; } set { _sub_amt = value; } }
        private decimal? _sub_amt = 0.00000000M;

        /// <summary>
        /// 效期
        /// 
        /// 字段信息 数据类型:datetime 更新处理:无 
        /// </summary>
        public System.DateTime? valid_date { get { return _valid_date; } set { _valid_date = value; } }
        /// <summary>
        /// There is no default; null means no expiry date was given.
        /// </summary>
        private System.DateTime? _valid_date;

        /// <summary>
        /// 摘要/备注
        /// 
        /// 字段信息 数据类型:varchar(40) 更新处理:无 
        /// </summary>
        public string m_memo { get { return _m_memo; } set { _m_memo = value; } }
        private string _m_memo;

        /// <summary>
        /// 凭证号码
        /// 
        /// 字段信息 数据类型:varchar(60) 更新处理:无 
        /// </summary>
        public string voucher_no { get { return _voucher_no; } set { _voucher_no = value; } }
        private string _voucher_no;

        /// <summary>
        /// 凭证行次
        /// 
        /// 字段信息 数据类型:int 更新处理:无 
        /// </summary>
        public int? voucher_sort { get { return _voucher_sort; } set { _voucher_sort = value; } }
        /// <summary>
        /// Unlike the numeric fields, this has no default; null means the line has no voucher row.
        /// </summary>
        private int? _voucher_sort;

        /// <summary>
        /// 参考进价
        /// 
        /// 字段信息 数据类型:numeric(20, 8) 更新处理:无 
        /// </summary>
        public decimal? cost_prc { get { return _cost_prc; } set { _cost_prc = value; } }
        private decimal? _cost_prc = 0.00000000M;

        /// <summary>
        /// 参考进价金额
        /// 
        /// 字段信息 数据类型:numeric(20, 8) 更新处理:无 
        /// </summary>
        public decimal? cost_amt { get { return _cost_amt; } set { _cost_amt = value; } }
        private decimal? _cost_amt = 0.00000000M;

        /// <summary>
        /// 换算率(现行)
        /// 
        /// 字段信息 数据类型:numeric(20, 8) 更新处理:无 
        /// </summary>
        public decimal? curr_pack { get { return _curr_pack; } set { _curr_pack = value; } }
        /// <summary>
        /// Starts at 1, so a line built without a pack factor counts one unit per pack. A 0 here
        /// would zero any quantity multiplied by it and make any division by it throw.
        /// </summary>
        private decimal? _curr_pack = 1.00000000M;

        /// <summary>
        /// 移动POS订单的免费量
        /// 
        /// 字段信息 数据类型:numeric(20, 8) 更新处理:无 
        /// </summary>
		public decimal? order_freeqty { get ; set ; }

        /// <summary>
        /// 移动POS订单的量
        /// 
        /// 字段信息 数据类型:numeric(20, 8) 更新处理:无 
        /// </summary>
		public decimal? order_qty { get ; set ; }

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
        public string cm_no { get ; set; }

        /// <summary>
        /// 制单时价格
        /// 
        /// 字段信息 数据类型:numeric(20, 8) 更新处理:无 
        /// </summary>
        public decimal? orgi_price { get; set; }
    } // End of pi_detail
}
