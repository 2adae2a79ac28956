namespace MILELOR.Mobile.Model.DBModel
{
    /// <summary>
    /// 采购订单.订单明细
    /// </summary>
    public class po_detail
    {
        /// <summary>
        /// 数据库唯一标识
        /// 
        /// 字段信息 数据类型:int 更新处理:无 键值:True 
        /// </summary>
        public int softid { get { return _softid; } set { _softid = value; } }
        /// <summary>
        /// Key field with sheet_no and sheet_sort. It reads 0 until set.
        /// </summary>
        private int _softid;

        /// <summary>
        /// 订单单号
        /// 
        /// 字段信息 数据类型:varchar(13) 更新处理:无 键值:True 
        /// </summary>
        public string sheet_no { get { return _sheet_no; } set { _sheet_no = value; } }
        /// <summary>
        /// Key field. The setter takes any length, while the column holds 13 characters.
        /// </summary>
        private string _sheet_no;

        /// <summary>
        /// 依订单排序:1,2,3...
        /// 
        /// 字段信息 数据类型:int 更新处理:无 键值:True 
        /// </summary>
        public int sheet_sort { get { return _sheet_sort; } set { _sheet_sort = value; } }
        /// <summary>
        /// Line number within one order, starting at 1. Together with sheet_no it identifies the
        /// line, so two lines of one order must not share it.
        /// </summary>
        private int _sheet_sort;

        /// <summary>
        /// 商品编码,对应Item_Info.Item_Id
        /// 
        /// 字段信息 数据类型:varchar(16) 更新处理:无 
        /// </summary>
        public string item_id { get { return _item_id; } set { _item_id = value; } }
        private string _item_id;

        /// <summary>
        /// 商品条码,单品条码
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
        /// A new line starts at 0, but null can still be assigned. Code reading these nullable
        /// amounts must allow for it.
        /// </summary>
        private decimal? _max_pack = 0.00000000M;

        /// <summary>
        /// 库存量
        /// 
        /// 字段信息 数据类型:numeric(20, 8) 更新处理:无 
        /// </summary>
        public decimal? max_qty { get { return _max_qty; } set { _max_qty = value; } }
        private decimal? _max_qty = 0.00000000M;

        /// <summary>
        /// 单位编码,对应Unit_Info.Unit_No
        /// 
        /// 字段信息 数据类型:varchar(4) 更新处理:无 
        /// </summary>
        public string unit_no { get { return _unit_no; } set { _unit_no = value; } }
        private string _unit_no;

        /// <summary>
        /// 订货量
        /// 
        /// 字段信息 数据类型:numeric(20, 8) 更新处理:无 
        /// </summary>
        public decimal? base_qty { get { return _base_qty; } set { _base_qty = value; } }
        /// <summary>
        /// The column keeps at most 12 whole digits and 8 decimals, which is narrower than what
        /// decimal itself can hold.
        /// </summary>
        private decimal? _base_qty = 0.00000000M;

        /// <summary>
        /// 订退量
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
        /// 发货量
        /// 
        /// 字段信息 数据类型:numeric(20, 8) 更新处理:无 
        /// </summary>
        public decimal? so_qty { get { return _so_qty; } set { _so_qty = value; } }
        private decimal? _so_qty = 0.00000000M;

        /// <summary>
        /// 赠品发货量
        /// 
        /// 字段信息 数据类型:numeric(20, 8) 更新处理:无 
        /// </summary>
        public decimal? so_give_qty { get { return _so_give_qty; } set { _so_give_qty = value; } }
        private decimal? _so_give_qty = 0.00000000M;

        /// <summary>
        /// 进价,不含赠品的进价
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
        /// Starts at 1 rather than 0, the same as curr_pack.
        /// </summary>
        private decimal? _zk_rate = 1.00000000M;

        /// <summary>
        /// 进价金额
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
        private System.DateTime? _valid_date;

        /// <summary>
        /// 备注/摘要
        /// 
        /// 字段信息 数据类型:varchar(40) 更新处理:无 
        /// </summary>
        public string m_memo { get { return _m_memo; } set { _m_memo = value; } }
        private string _m_memo;

        /// <summary>
        /// 换算率(现行)
        /// 
        /// 字段信息 数据类型:numeric(20, 8) 更新处理:无 
        /// </summary>
        public decimal? curr_pack { get { return _curr_pack; } set { _curr_pack = value; } }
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
        public string color_no { get; set; }

        /// <summary>
        /// 尺码编号，一般用于服装类库存
        /// 
        /// 字段信息 数据类型:varchar(2) 更新处理:无 
        /// </summary>
        public string cm_no { get; set; }
    } // End of po_detail
}
