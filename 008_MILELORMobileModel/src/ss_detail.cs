/*
 * Holds one detail row of a sheet as serializable mutable state; each property is a bare get/set
 * pair over its private field, with no checks and no computed values. Its layout follows
 * ri_detail, but it has base_qty in place of in_qty, tax_rate in place of tax, adds so_qty and
 * so_give_qty, and drops org_amt, orgi_price and the cost and voucher fields. Most decimal fields
 * start at 0, zk_rate and curr_pack start at 1, and the tax-related fields start null. org_prc is
 * the one non-nullable decimal, so unlike every other decimal here it can never hold null.
 */
using System;
namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// 实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public  class ss_detail
    {
        /// <summary>
        /// An empty body; all starting values come from field initializers, which run first.
        /// </summary>
        public ss_detail()
        { }
        #region Model
        /// <summary>
        /// Non-nullable int like sheet_sort, so both read 0 until set.
        /// </summary>
        private int _softid;
        private string _sheet_no;
        private int _sheet_sort;
        private string _item_id;
        private string _input_bar;
        /// <summary>
        /// Initializers written 0.00000000M keep eight decimal places of scale, so an untouched
        /// value prints "0.00000000" while still equal to 0.
        /// </summary>
        private decimal? _max_pack = 0.00000000M;
        /// <summary>
        /// max_qty and base_qty are independent stored fields even though both carry the same
        /// existing description. Setting one leaves the other unchanged, e.g. max_qty 2 leaves
        /// base_qty at 0.
        /// </summary>
        private decimal? _max_qty = 0.00000000M;
        private string _unit_no;
        private decimal? _base_qty = 0.00000000M;
        private decimal? _sub_qty = 0.00000000M;
        private decimal? _give_qty = 0.00000000M;
        /// <summary>
        /// so_qty and so_give_qty default to 0 like the other quantities, and no code here links
        /// them to give_qty or sub_qty.
        /// </summary>
        private decimal? _so_qty = 0.00000000M;
        private decimal? _so_give_qty = 0.00000000M;
        private decimal? _real_prc = 0.00000000M;
        /// <summary>
        /// tax_rate, real_nprice, sub_namt and tax_amt have no initializer and stay null until set,
        /// so absent tax data can be told apart from a zero rate.
        /// </summary>
        private decimal? _tax_rate;
        private decimal? _real_nprice;
        private decimal? _sub_namt;
        private decimal? _tax_amt;
        /// <summary>
        /// Defaults to 1, as does curr_pack, while sub_amt defaults to 0. sub_amt is never
        /// recomputed from real_prc, base_qty or this rate.
        /// </summary>
        private decimal? _zk_rate = 1.00000000M;
        private decimal? _sub_amt = 0.00000000M;
        private DateTime? _valid_date;
        private string _m_memo;
        private decimal? _curr_pack = 1.00000000M;
        private string _color_no;
        private string _cm_no;
        /// <summary>
        /// Plain decimal, so it cannot be null and reads 0 when unset. A null source value cannot
        /// be kept here as null and has to become a number such as 0, unlike in the nullable fields
        /// above.
        /// </summary>
        private decimal _org_prc;
        public int softid
        {
            set { _softid = value; }
            get { return _softid; }
        }
        /// <summary>
        /// 单号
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
        /// 出库数量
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
        /// 出库数量
        /// </summary>
        public decimal? base_qty
        {
            set { _base_qty = value; }
            get { return _base_qty; }
        }
        /// <summary>
        /// 替出数量
        /// </summary>
        public decimal? sub_qty
        {
            set { _sub_qty = value; }
            get { return _sub_qty; }
        }
        /// <summary>
        /// 赠送数量
        /// </summary>
        public decimal? give_qty
        {
            set { _give_qty = value; }
            get { return _give_qty; }
        }
        /// <summary>
        /// 销售数量
        /// </summary>
        public decimal? so_qty
        {
            set { _so_qty = value; }
            get { return _so_qty; }
        }
        /// <summary>
        /// 赠送销售量
        /// </summary>
        public decimal? so_give_qty
        {
            set { _so_give_qty = value; }
            get { return _so_give_qty; }
        }
        /// <summary>
        /// 实际售价
        /// </summary>
        public decimal? real_prc
        {
            set { _real_prc = value; }
            get { return _real_prc; }
        }
        /// <summary>
        /// 增值税率
        /// </summary>
        public decimal? tax_rate
        {
            set { _tax_rate = value; }
            get { return _tax_rate; }
        }
        /// <summary>
        /// 不含税售价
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
        /// 增值税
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
        /// 小计金额
        /// </summary>
        public decimal? sub_amt
        {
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
        /// 当前件装量
        /// </summary>
        public decimal? curr_pack
        {
            set { _curr_pack = value; }
            get { return _curr_pack; }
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
        /// <summary>
        /// 原销售价
        /// </summary>
        public decimal org_prc
        {
            set { _org_prc = value; }
            get { return _org_prc; }
        }
        #endregion Model

    }
}
