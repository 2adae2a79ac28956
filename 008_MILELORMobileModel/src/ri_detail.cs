/*
 * Carries one row of sheet data as plain mutable state. Every private field sits behind a public
 * property whose setter stores the value and whose getter returns it, with no checks, conversions
 * or derived values. Defaults come only from field initializers, since the empty constructor adds
 * nothing: most decimal fields start at 0, two start at 1, and the rest start null. The
 * [Serializable] attribute lets the runtime serializer copy all private fields as they stand.
 * Quantities, prices and amounts are independent fields, so any code filling them must keep them
 * consistent itself.
 */
using System;
namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// detail:进货单明细 实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public class ri_detail
    {
        /// <summary>
        /// The body is empty. Field initializers run before it, so a new instance already holds the
        /// defaults below, e.g. zk_rate is 1 and in_qty is 0.
        /// </summary>
        public ri_detail()
        { }
        #region Model
        /// <summary>
        /// Plain int, so it can't be null and reads 0 until set; the same holds for sheet_sort.
        /// </summary>
        private int _softid;
        private string _sheet_no;
        private int _sheet_sort;
        private string _item_id;
        private string _input_bar;
        /// <summary>
        /// Each literal written as 0.00000000M keeps a scale of eight decimal places, so an
        /// untouched value prints as "0.00000000" rather than "0", though it still compares equal
        /// to 0.
        /// </summary>
        private decimal? _max_pack = 0.00000000M;
        private decimal? _max_qty = 0.00000000M;
        private string _unit_no;
        private decimal? _in_qty = 0.00000000M;
        private decimal? _sub_qty = 0.00000000M;
        private decimal? _give_qty = 0.00000000M;
        private decimal? _org_prc = 0.00000000M;
        private decimal? _real_prc = 0.00000000M;
        /// <summary>
        /// The four fields from tax to tax_amt have no initializer and stay null until assigned. A
        /// reader can therefore tell an unset value from a zero, which it cannot do for max_pack or
        /// org_prc.
        /// </summary>
        private decimal? _tax;
        private decimal? _real_nprice;
        private decimal? _sub_namt;
        private decimal? _tax_amt;
        /// <summary>
        /// Starts at 1 where the neighbouring amounts start at 0. If a caller multiplies by an
        /// untouched value, a price such as 12.50 stays 12.50 instead of dropping to 0.
        /// </summary>
        private decimal? _zk_rate = 1.00000000M;
        private decimal? _org_amt = 0.00000000M;
        private decimal? _sub_amt = 0.00000000M;
        /// <summary>
        /// Nullable date with no default, so a row without one holds null, not DateTime.MinValue.
        /// </summary>
        private DateTime? _valid_date;
        private string _m_memo;
        private string _voucher_no;
        private int? _voucher_sort;
        private decimal? _cost_prc = 0.00000000M;
        private decimal? _cost_amt = 0.00000000M;
        /// <summary>
        /// Also defaults to 1, while max_pack defaults to 0; the two are separate fields and
        /// nothing here copies one into the other.
        /// </summary>
        private decimal? _curr_pack = 1.00000000M;
        /// <summary>
        /// Left null by default, unlike org_prc and cost_prc, which start at 0.
        /// </summary>
        private decimal? _orgi_price;
        private string _color_no;
        private string _cm_no;
        public int softid
        {
            set { _softid = value; }
            get { return _softid; }
        }
        /// <summary>
        /// 销售单号
        /// </summary>
        public string sheet_no
        {
            set { _sheet_no = value; }
            get { return _sheet_no; }
        }
        /// <summary>
        /// 序号
        /// </summary>
        public int sheet_sort
        {
            set { _sheet_sort = value; }
            get { return _sheet_sort; }
        }
        /// <summary>
        /// 商品编码
        /// </summary>
        public string item_id
        {
            set { _item_id = value; }
            get { return _item_id; }
        }
        /// <summary>
        /// 商品条码
        /// </summary>
        public string input_bar
        {
            set { _input_bar = value; }
            get { return _input_bar; }
        }
        /// <summary>
        /// 件装量
        /// </summary>
        public decimal? max_pack
        {
            set { _max_pack = value; }
            get { return _max_pack; }
        }
        /// <summary>
        /// 进货数量
        /// </summary>
        public decimal? max_qty
        {
            set { _max_qty = value; }
            get { return _max_qty; }
        }
        /// <summary>
        /// 单位
        /// </summary>
        public string unit_no
        {
            set { _unit_no = value; }
            get { return _unit_no; }
        }
        /// <summary>
        /// 进货总数
        /// </summary>
        public decimal? in_qty
        {
            set { _in_qty = value; }
            get { return _in_qty; }
        }
        /// <summary>
        /// 替代入库
        /// </summary>
        public decimal? sub_qty
        {
            set { _sub_qty = value; }
            get { return _sub_qty; }
        }
        /// <summary>
        /// 赠品入库
        /// </summary>
        public decimal? give_qty
        {
            set { _give_qty = value; }
            get { return _give_qty; }
        }
        /// <summary>
        /// 批发价
        /// </summary>
        public decimal? org_prc
        {
            set { _org_prc = value; }
            get { return _org_prc; }
        }
        /// <summary>
        /// 实际进价
        /// </summary>
        public decimal? real_prc
        {
            set { _real_prc = value; }
            get { return _real_prc; }
        }
        /// <summary>
        /// 税率
        /// </summary>
        public decimal? tax
        {
            set { _tax = value; }
            get { return _tax; }
        }
        /// <summary>
        /// 不含税进价
        /// </summary>
        public decimal? real_nprice
        {
            set { _real_nprice = value; }
            get { return _real_nprice; }
        }
        /// <summary>
        /// 不含税金额
        /// </summary>
        public decimal? sub_namt
        {
            set { _sub_namt = value; }
            get { return _sub_namt; }
        }
        /// <summary>
        /// 税额
        /// </summary>
        public decimal? tax_amt
        {
            set { _tax_amt = value; }
            get { return _tax_amt; }
        }
        /// <summary>
        /// 折扣率
        /// </summary>
        public decimal? zk_rate
        {
            set { _zk_rate = value; }
            get { return _zk_rate; }
        }
        /// <summary>
        /// 批发金额
        /// </summary>
        public decimal? org_amt
        {
            set { _org_amt = value; }
            get { return _org_amt; }
        }
        /// <summary>
        /// 小计金额
        /// </summary>
        public decimal? sub_amt
        {
            // Setting sub_amt does not recompute it from in_qty, real_prc or zk_rate, and those
            // setters do not touch it. For example, storing in_qty 10 and real_prc 2 leaves
            // sub_amt at 0 until a caller sets it.
            set { _sub_amt = value; }
            get { return _sub_amt; }
        }
        /// <summary>
        /// 有效日期
        /// </summary>
        public DateTime? valid_date
        {
            set { _valid_date = value; }
            get { return _valid_date; }
        }
        /// <summary>
        /// 备注
        /// </summary>
        public string m_memo
        {
            set { _m_memo = value; }
            get { return _m_memo; }
        }
        /// <summary>
        /// 税票编号
        /// </summary>
        public string voucher_no
        {
            set { _voucher_no = value; }
            get { return _voucher_no; }
        }
        /// <summary>
        /// 税票序号
        /// </summary>
        public int? voucher_sort
        {
            set { _voucher_sort = value; }
            get { return _voucher_sort; }
        }
        /// <summary>
        /// 库存价
        /// </summary>
        public decimal? cost_prc
        {
            set { _cost_prc = value; }
            get { return _cost_prc; }
        }
        /// <summary>
        /// 库存额
        /// </summary>
        public decimal? cost_amt
        {
            set { _cost_amt = value; }
            get { return _cost_amt; }
        }
        /// <summary>
        /// 当前件装量
        /// </summary>
        public decimal? curr_pack
        {
            set { _curr_pack = value; }
            get { return _curr_pack; }
        }
        /// <summary>
        /// 原销售价
        /// </summary>
        public decimal? orgi_price
        {
            set { _orgi_price = value; }
            get { return _orgi_price; }
        }
        /// <summary>
        /// 各注
        /// </summary>
        public string color_no
        {
            set { _color_no = value; }
            get { return _color_no; }
        }
        /// <summary>
        /// 批号
        /// </summary>
        public string cm_no
        {
            set { _cm_no = value; }
            get { return _cm_no; }
        }
        #endregion Model

    }
}
