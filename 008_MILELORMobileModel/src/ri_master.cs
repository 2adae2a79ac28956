/*
 * Carries the header data of a sheet as plain mutable state; each private field backs a property
 * that stores and returns its value untouched. Only sheet_amt, repay_amt and approve_flag have
 * initializers; the other reference and nullable fields begin null, and softid begins at 0. The
 * class is marked [Serializable], so runtime serialization copies the private fields directly.
 * sheet_amt and repay_amt are two stored fields, and nothing here derives one from the other or
 * from any detail rows.
 */
using System;
namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// master:进货单主表 实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public class ri_master
    {
        /// <summary>
        /// No work in the constructor. The field initializers supply the only defaults, so a fresh
        /// object has approve_flag "0" and both amounts at 0.
        /// </summary>
        public ri_master()
        { }
        #region Model
        /// <summary>
        /// Plain int, so it reads 0 until set and cannot be null, unlike the nullable amounts and
        /// dates.
        /// </summary>
        private int _softid;
        private string _sheet_no;
        private string _cust_no;
        private string _voucher_no;
        private string _branch_no;
        /// <summary>
        /// Both amounts start at 0 with eight-place scale, so an unset total prints "0.00000000"
        /// yet compares equal to 0m.
        /// </summary>
        private decimal? _sheet_amt = 0.00000000M;
        private decimal? _repay_amt = 0.00000000M;
        private string _oper_id;
        private string _deal_man;
        /// <summary>
        /// All four dates are nullable with no default, so each stays null until a caller assigns
        /// it, rather than holding DateTime.MinValue.
        /// </summary>
        private DateTime? _oper_date;
        private DateTime? _approve_date;
        /// <summary>
        /// The status is a string, not a number. It starts as "0", and any check must compare
        /// strings, so "0" matches but " 0" or "00" does not.
        /// </summary>
        private string _approve_flag = "0";
        private DateTime? _pay_date;
        private string _m_memo;
        private string _send_addr;
        private string _cm_branch;
        private string _jh;
        private string _computer_name;
        private string _appr_text;
        /// <summary>
        /// Named coin_no here as in ro_master, whereas ss_master uses coin_code; code that maps
        /// properties by name must use the name each class declares.
        /// </summary>
        private string _coin_no;
        public int softid
        {
            set { _softid = value; }
            get { return _softid; }
        }
        /// <summary>
        /// 进货单编号
        /// </summary>
        public string sheet_no
        {
            set { _sheet_no = value; }
            get { return _sheet_no; }
        }
        /// <summary>
        /// 入库时填写的税票编号 加上了输入约束
        /// </summary>
        public string voucher_no
        {
            // The setter accepts any string, including null or empty, without checking it.
            set { _voucher_no = value; }
            get { return _voucher_no; }
        }
        /// <summary>
        /// 供应商编码
        /// </summary>
        public string cust_no
        {
            set { _cust_no = value; }
            get { return _cust_no; }
        }
        /// <summary>
        /// 机构编码
        /// </summary>
        public string branch_no
        {
            set { _branch_no = value; }
            get { return _branch_no; }
        }
        /// <summary>
        /// 进货总价
        /// </summary>
        public decimal? sheet_amt
        {
            set { _sheet_amt = value; }
            get { return _sheet_amt; }
        }
        /// <summary>
        /// 应付总额
        /// </summary>
        public decimal? repay_amt
        {
            set { _repay_amt = value; }
            get { return _repay_amt; }
        }
        /// <summary>
        /// 经办人
        /// </summary>
        public string oper_id
        {
            set { _oper_id = value; }
            get { return _oper_id; }
        }
        /// <summary>
        /// 采购员
        /// </summary>
        public string deal_man
        {
            set { _deal_man = value; }
            get { return _deal_man; }
        }
        /// <summary>
        /// 经办日期
        /// </summary>
        public DateTime? oper_date
        {
            set { _oper_date = value; }
            get { return _oper_date; }
        }
        /// <summary>
        /// 审核日期
        /// </summary>
        public DateTime? approve_date
        {
            set { _approve_date = value; }
            get { return _approve_date; }
        }
        /// <summary>
        /// 当前状态
        /// </summary>
        public string approve_flag
        {
            set { _approve_flag = value; }
            get { return _approve_flag; }
        }
        /// <summary>
        /// 付款日期
        /// </summary>
        public DateTime? pay_date
        {
            set { _pay_date = value; }
            get { return _pay_date; }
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
        /// 送货地址
        /// </summary>
        public string send_addr
        {
            set { _send_addr = value; }
            get { return _send_addr; }
        }
        /// <summary>
        /// 操作员机构
        /// </summary>
        public string cm_branch
        {
            set { _cm_branch = value; }
            get { return _cm_branch; }
        }
        /// <summary>
        /// 经手人
        /// </summary>
        public string jh
        {
            set { _jh = value; }
            get { return _jh; }
        }
        /// <summary>
        /// 电脑名
        /// </summary>
        public string computer_name
        {
            set { _computer_name = value; }
            get { return _computer_name; }
        }
        /// <summary>
        /// 审核者
        /// </summary>
        public string appr_text
        {
            set { _appr_text = value; }
            get { return _appr_text; }
        }
        /// <summary>
        /// 币种
        /// </summary>
        public string coin_no
        {
            set { _coin_no = value; }
            get { return _coin_no; }
        }
        #endregion Model

    }
}
