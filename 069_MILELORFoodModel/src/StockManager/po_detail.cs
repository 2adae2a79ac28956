using System;

namespace MILELOR.Food.Model.StockManager
{
    /// <summary>
    /// Order line. curr_pack defaults to 1 here, while on pi_detail it starts as null.
    /// </summary>
    [Serializable]
    public class po_detail
    {
        private int _softid = SysParam.softId;//来源
        private string _sheet_no;//入库单号
        private int _sheet_sort;//序号
        /// <summary>
        /// item_id is nullable here, unlike the non-null int on pi_detail.
        /// </summary>
        private int? _item_id;//菜品编号
        private string _input_bar;//输入码
        private decimal? _max_pack = 0;//最小包装单位数量
        private decimal? _max_qty = 0;//最小包装数量
        private string _unit_no;//单位编号
        private decimal? _in_qty = 0;//按输入码数量入库数量
        private decimal? _curr_pack=1;//存储比例
        private decimal? _sub_qty = 0;//遗失数量
        private decimal? _give_qty = 0;//赠送数量
        private decimal? _org_prc = 0;//原单价
        private decimal? _org_amt = 0;//原金额
        private decimal? _real_prc = 0;//成交价
        private decimal? _zk_rate = 1;//折扣率
        private decimal? _sub_amt = 0;//成交金额
        private decimal? _pi_qty = 0;//进货数量
        private DateTime? _valid_date;//有效期
        private string _m_memo;//备注
       
        /// <summary>
        /// 来源
        /// </summary>
        public int softid { get { return _softid; } set { _softid = value; } }
        /// <summary>
        /// 入库单号
        /// </summary>
        public string sheet_no { get { return _sheet_no; } set { _sheet_no = value; } }
        /// <summary>
        /// 序号
        /// </summary>
        public int sheet_sort { get { return _sheet_sort; } set { _sheet_sort = value; } }
        /// <summary>
        /// 菜品编号
        /// </summary>
        public int? item_id { get { return _item_id; } set { _item_id = value; } }
        /// <summary>
        /// 输入码
        /// </summary>
        public string input_bar { get { return _input_bar; } set { _input_bar = value; } }
        /// <summary>
        /// 最小包装单位数量
        /// </summary>
        public decimal? max_pack { get { return _max_pack; } set { _max_pack = value; } }
        /// <summary>
        /// 最小包装单位
        /// </summary>
        public decimal? max_qty { get { return _max_qty; } set { _max_qty = value; } }
        /// <summary>
        /// 单位编号
        /// </summary>
        public string unit_no { get { return _unit_no; } set { _unit_no = value; } }
        /// <summary>
        /// 按输入码数量入库数量
        /// </summary>
        public decimal? in_qty { get { return _in_qty; } set { _in_qty = value; } }
        /// <summary>
        /// 存储比例
        /// </summary>
        public decimal? curr_pack { get { return _curr_pack; } set { _curr_pack = value; } }
        /// <summary>
        /// 遗失数量
        /// </summary>
        public decimal? sub_qty { get { return _sub_qty; } set { _sub_qty = value; } }
        /// <summary>
        /// 赠送数量
        /// </summary>
        public decimal? give_qty { get { return _give_qty; } set { _give_qty = value; } }
        /// <summary>
        /// 原单价
        /// </summary>
        public decimal? org_prc { get { return _org_prc; } set { _org_prc = value; } }
        /// <summary>
        /// 原金额
        /// </summary>
        public decimal? org_amt { get { return _org_amt; } set { _org_amt = value; } }
        /// <summary>
        /// 成交价
        /// </summary>
        public decimal? real_prc { get { return _real_prc; } set { _real_prc = value; } }
        /// <summary>
        /// 折扣率
        /// </summary>
        public decimal? zk_rate { get { return _zk_rate; } set { _zk_rate = value; } }
        /// <summary>
        /// 成交金额
        /// </summary>
        public decimal? sub_amt { get { return _sub_amt; } set { _sub_amt = value; } }
        /// <summary>
        /// 进货数量
        /// </summary>
        public decimal? pi_qty { get { return _pi_qty; } set { _pi_qty = value; } }
        /// <summary>
        /// 有效期
        /// </summary>
        public DateTime? valid_date { get { return _valid_date; } set { _valid_date = value; } }
        /// <summary>
        /// 备注
        /// </summary>
        public string m_memo { get { return _m_memo; } set { _m_memo = value; } }
    }
}
