/*
 * Holds the header of a sheet as mutable state in the same shape as ri_master, but with sup_no in
 * place of cust_no, no send_addr or jh, and the added fields valid_day, approve_man, other1 and
 * sale_no. Every property is a bare get/set pair over its private field, so values pass through
 * unchecked and nothing is derived. Unlike ri_master, it carries no [Serializable] attribute, so
 * runtime binary serialization refuses its instances. XML or JSON serializers that work from
 * public properties do not depend on that attribute.
 */
using System;
namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// 采购退货master实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    public class ro_master
    {
        /// <summary>
        /// Nothing runs in the constructor; approve_flag "0" and the two zero amounts come from the
        /// field initializers.
        /// </summary>
        public ro_master()
        { }

        #region Model
        /// <summary>
        /// Non-nullable int, 0 until set.
        /// </summary>
        private int _softid;
        private string _sheet_no;
        private string _voucher_no;
        /// <summary>
        /// ri_master has cust_no where this class has sup_no, so copying between the two by
        /// matching property names skips this value.
        /// </summary>
        private string _sup_no;
        private string _branch_no;
        /// <summary>
        /// Starts at 0 with eight-place scale. repay_amt is a separate stored field, and changing
        /// one never updates the other.
        /// </summary>
        private decimal? _sheet_amt = 0.00000000M;
        private decimal? _repay_amt = 0.00000000M;
        private string _oper_id;
        private string _deal_man;
        private DateTime? _oper_date;
        private DateTime? _approve_date;
        private DateTime? _pay_date;
        /// <summary>
        /// Nullable decimal with no default, so it is null rather than 0 until set. Because there
        /// is no check, fractional values such as 1.5 are accepted.
        /// </summary>
        private decimal? _valid_day;
        private string _approve_man;
        /// <summary>
        /// Plain string with no default and no check on allowed values; any text, null or empty is
        /// stored as given.
        /// </summary>
        private string _other1;
        private string _cm_branch;
        private string _computer_name;
        private string _appr_text;
        private string _sale_no;
        /// <summary>
        /// Named coin_no, matching ri_master but not ss_master, where the corresponding property is
        /// coin_code.
        /// </summary>
        private string _coin_no;
        /// <summary>
        /// String status defaulting to "0", so comparisons must be against the string "0", not the
        /// number 0.
        /// </summary>
        private string _approve_flag = "0";
        private string _m_memo;
        public int softid
        {
            set { _softid = value; }
            get { return _softid; }
        }
        /// <summary>
        /// 采购退货单号
        /// </summary>
        public string sheet_no
        {
            set { _sheet_no = value; }
            get { return _sheet_no; }
        }
        /// <summary>
        /// 税票单号
        /// </summary>
        public string voucher_no
        {
            set { _voucher_no = value; }
            get { return _voucher_no; }
        }
        /// <summary>
        /// 供应商编码
        /// </summary>
        public string sup_no
        {
            set { _sup_no = value; }
            get { return _sup_no; }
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
        /// 销售总价
        /// </summary>
        public decimal? sheet_amt
        {
            set { _sheet_amt = value; }
            get { return _sheet_amt; }
        }
        /// <summary>
        /// 退货总额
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
        /// 付款日期
        /// </summary>
        public DateTime? pay_date
        {
            set { _pay_date = value; }
            get { return _pay_date; }
        }
        /// <summary>
        /// 有效天数
        /// </summary>
        public decimal? valid_day
        {
            set { _valid_day = value; }
            get { return _valid_day; }
        }
        /// <summary>
        /// 审核人
        /// </summary>
        public string approve_man
        {
            set { _approve_man = value; }
            get { return _approve_man; }
        }
        /// <summary>
        /// 采购退货类型[预留]
        /// </summary>
        public string other1
        {
            set { _other1 = value; }
            get { return _other1; }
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
        /// 备注
        /// </summary>
        public string m_memo
        {
            set { _m_memo = value; }
            get { return _m_memo; }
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
        /// 销售员
        /// </summary>
        public string sale_no
        {
            set { _sale_no = value; }
            get { return _sale_no; }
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
