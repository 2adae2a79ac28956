/*
 * Defines the parameter objects for a pi sheet. pi_masterParam carries one sheet's header, with
 * codes, amounts, operators, approval fields and a query date range, and holds its rows in
 * LstDetail as pi_detailParam objects. Each detail row carries item identity, quantities, prices,
 * amounts and a validity date, plus item descriptions that are not table columns. Both classes
 * take softid from SysParam when constructed, and the master also takes the branch number. Most
 * numeric amounts start at zero rather than null, and no property computes its value from another.
 */
using System;
using System.Collections.Generic;

namespace MILELOR.Food.Model
{
    /// <summary>pi_detail(pi_detail)</summary>
    public class pi_detailParam : IParam
    {
        /// <summary>
        /// softid is copied from SysParam when each row is constructed; later changes to SysParam
        /// do not reach existing rows.
        /// </summary>
        private int _softid = SysParam.softId;
        /// <summary>
        /// Nullable quantities and amounts start at 0, so they read as 0 rather than null until a
        /// caller explicitly sets null.
        /// </summary>
        private System.Nullable<decimal> _max_pack = 0;
        private System.Nullable<decimal> _max_qty = 0;
        private System.Nullable<decimal> _in_qty = 0;
        private System.Nullable<decimal> _sub_qty = 0;
        private System.Nullable<decimal> _give_qty = 0;
        private System.Nullable<decimal> _org_prc = 0;
        private System.Nullable<decimal> _org_amt = 0;
        /// <summary>
        /// Prices and amounts are decimal?, so lifted arithmetic on them yields null if any operand
        /// has been set to null.
        /// </summary>
        private System.Nullable<decimal> _real_prc = 0;
        private System.Nullable<decimal> _sale_amt = 0;
        /// <summary>
        /// The discount rate alone defaults to 1, not 0, and no amount is recalculated from it.
        /// org_amt, sale_amt and sub_amt keep whatever the caller assigns, so the caller must keep
        /// them consistent with prices and quantities.
        /// </summary>
        private System.Nullable<decimal> _zk_rate = 1;
        private System.Nullable<decimal> _sub_amt = 0;
        /// <summary>
        /// curr_pack also starts at 0, and no check keeps it within max_pack.
        /// </summary>
        private System.Nullable<decimal> _curr_pack = 0;
        /// <summary>软件ID</summary>
        public int softid
        {
            set { _softid = value; }
            get { return _softid; }
        }
        private string _sheet_no;
        /// <summary>单据编码</summary>
        public string sheet_no
        {
            set { _sheet_no = value; }
            get { return _sheet_no; }
        }
        /// <summary>
        /// Unlike the amounts, sheet_sort, item_id and valid_date have no initializer and start
        /// null.
        /// </summary>
        private System.Nullable<int> _sheet_sort;
        /// <summary>序号</summary>
        public System.Nullable<int> sheet_sort
        {
            set { _sheet_sort = value; }
            get { return _sheet_sort; }
        }
        /// <summary>
        /// item_id is nullable here, whereas jxc_stockParam uses a plain int that defaults to 0.
        /// </summary>
        private System.Nullable<int> _item_id;
        /// <summary>商品ID</summary>
        public System.Nullable<int> item_id
        {
            set { _item_id = value; }
            get { return _item_id; }
        }
        private string _input_bar;
        /// <summary>输入条码</summary>
        public string input_bar
        {
            set { _input_bar = value; }
            get { return _input_bar; }
        }
        /// <summary>最大件数</summary>
        public System.Nullable<decimal> max_pack
        {
            set { _max_pack = value; }
            get { return _max_pack; }
        }
        /// <summary>最大数量</summary>
        public System.Nullable<decimal> max_qty
        {
            set { _max_qty = value; }
            get { return _max_qty; }
        }
        private string _unit_no;
        /// <summary>计量单位</summary>
        public string unit_no
        {
            set { _unit_no = value; }
            get { return _unit_no; }
        }
        /// <summary>入库数量</summary>
        public System.Nullable<decimal> in_qty
        {
            set { _in_qty = value; }
            get { return _in_qty; }
        }
        /// <summary>退货数量</summary>
        public System.Nullable<decimal> sub_qty
        {
            set { _sub_qty = value; }
            get { return _sub_qty; }
        }
        /// <summary>赠品数量</summary>
        public System.Nullable<decimal> give_qty
        {
            set { _give_qty = value; }
            get { return _give_qty; }
        }
        /// <summary>原始单价</summary>
        public System.Nullable<decimal> org_prc
        {
            set { _org_prc = value; }
            get { return _org_prc; }
        }
        /// <summary>原始金额</summary>
        public System.Nullable<decimal> org_amt
        {
            set { _org_amt = value; }
            get { return _org_amt; }
        }
        /// <summary>实际单价</summary>
        public System.Nullable<decimal> real_prc
        {
            set { _real_prc = value; }
            get { return _real_prc; }
        }
        /// <summary>销售金额</summary>
        public System.Nullable<decimal> sale_amt
        {
            set { _sale_amt = value; }
            get { return _sale_amt; }
        }
        /// <summary>折扣比率</summary>
        public System.Nullable<decimal> zk_rate
        {
            set { _zk_rate = value; }
            get { return _zk_rate; }
        }
        /// <summary>实际金额</summary>
        public System.Nullable<decimal> sub_amt
        {
            set { _sub_amt = value; }
            get { return _sub_amt; }
        }
        private System.Nullable<DateTime> _valid_date;
        /// <summary>有效期</summary>
        public System.Nullable<DateTime> valid_date
        {
            set { _valid_date = value; }
            get { return _valid_date; }
        }
        private string _m_memo;
        /// <summary>备注</summary>
        public string m_memo
        {
            set { _m_memo = value; }
            get { return _m_memo; }
        }
        /// <summary>已交件数</summary>
        public System.Nullable<decimal> curr_pack
        {
            set { _curr_pack = value; }
            get { return _curr_pack; }
        }

        #region 表外字段
        /// <summary>
        /// 单件数量
        /// </summary>
        public decimal unit_factory { get; set; }
        /// <summary>
        /// 规格
        /// </summary>
        public string item_size { get; set; }

        /// <summary>
        /// 主条码
        /// </summary>
        public string item_barcode { get; set; }

        /// <summary>
        /// 商品编码
        /// </summary>
        public string item_subno { get; set; }
        /// <summary>
        /// 商品名称
        /// </summary>
        public string item_name { get; set; }
        #endregion
    }

    /// <summary>
    /// The sheet header's sheet_amt is stored as given and is not summed from LstDetail.
    /// </summary>
    public class pi_masterParam : IParam
    {
        private string _sheet_no;
        private string _sup_no;
        /// <summary>
        /// Defaults to SysParam.BranchNo at construction; current_branch_no has no default.
        /// </summary>
        private string _branch_no = SysParam.BranchNo;
        /// <summary>
        /// The voucher_no property reads and writes this public field, so both names share one
        /// value.
        /// </summary>
        public string _voucher_no;
        private System.Nullable<decimal> _sheet_amt = 0;
        private string _oper_id;
        private string _deal_man;
        /// <summary>
        /// oper_date, like the other dates, is nullable; begindate and enddate are separate bounds
        /// and do not filter or change it here.
        /// </summary>
        private System.Nullable<DateTime> _oper_date;
        private System.Nullable<DateTime> _approve_date;
        private System.Nullable<DateTime> _pay_date;
        /// <summary>
        /// approve_flag starts as the string "0", and approve_date and pay_date start null.
        /// </summary>
        private string _approve_flag = "0";
        private string _m_memo;

        /// <summary>软件ID</summary>
        public int softid { get; set; } = SysParam.softId;

        /// <summary>当前门店</summary>
        public string _current_branch_no { set; get; }

        /// <summary>当前门店</summary>
        public string current_branch_no
        {
            // current_branch_no forwards to the public auto-property _current_branch_no, so both
            // names read and write the same value.
            set { _current_branch_no = value; }
            get { return _current_branch_no; }
        }
        /// <summary>单据编码</summary>
        public string sheet_no
        {
            set { _sheet_no = value; }
            get { return _sheet_no; }
        }
        /// <summary>厂商编码</summary>
        public string sup_no
        {
            set { _sup_no = value; }
            get { return _sup_no; }
        }
        /// <summary>机构编码</summary>
        public string branch_no
        {
            set { _branch_no = value; }
            get { return _branch_no; }
        }
        public string voucher_no
        {
            set { _voucher_no = value; }
            get { return _voucher_no; }
        }
        /// <summary>单据金额</summary>
        public System.Nullable<decimal> sheet_amt
        {
            set { _sheet_amt = value; }
            get { return _sheet_amt; }
        }
        /// <summary>经手人</summary>
        public string oper_id
        {
            set { _oper_id = value; }
            get { return _oper_id; }
        }
        /// <summary>负责人</summary>
        public string deal_man
        {
            set { _deal_man = value; }
            get { return _deal_man; }
        }
        /// <summary>入库日期</summary>
        public System.Nullable<DateTime> oper_date
        {
            set { _oper_date = value; }
            get { return _oper_date; }
        }
        /// <summary>审核日期</summary>
        public System.Nullable<DateTime> approve_date
        {
            set { _approve_date = value; }
            get { return _approve_date; }
        }
        /// <summary>审核状态</summary>
        public string approve_flag
        {
            set { _approve_flag = value; }
            get { return _approve_flag; }
        }
        /// <summary>付款日期</summary>
        public System.Nullable<DateTime> pay_date
        {
            set { _pay_date = value; }
            get { return _pay_date; }
        }
        /// <summary>备注</summary>
        public string m_memo
        {
            set { _m_memo = value; }
            get { return _m_memo; }
        }

        /// <summary>
        /// Display names are separate fields, not looked up from branch_no, sup_no, oper_id,
        /// deal_man or approve_flag; they hold whatever the caller or loader puts in them.
        /// </summary>
        public string branch_name { get; set; }

        public string sup_name { get; set; }

        public string oper_name { get; set; }

        public string deal_man_name { get; set; }

        public string approve_flag_name { get; set; }

        /// <summary>
        /// 单据日期开始
        /// </summary>
        public DateTime? begindate { set; get; }

        /// <summary>
        /// 单据日期结束
        /// </summary>
        public DateTime? enddate { set; get; }

        /// <summary>
        /// Stays null until assigned, so it must be created before rows are added. Nothing here
        /// links the rows to this header's sheet_no, so each row's sheet_no is set independently.
        /// </summary>
        public List<pi_detailParam> LstDetail { get; set; }
    }
}
