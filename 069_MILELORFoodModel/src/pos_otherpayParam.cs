/*
 * Two IParam models for delivery-platform payments. pos_otherpayParam defines a payment way by
 * flow id, name, type and memo. pos_otherpay_flow records one payment for a deal_no, with branch,
 * operator, date, pay_type and amount. The flow class also carries pay_name and m_memo, the same
 * names as the descriptive fields of pos_otherpayParam, as auto-properties. Both classes copy
 * softid from SysParam at construction, and the flow class also copies branch_no.
 */
using System;


namespace MILELOR.Food.Model
{
    /// <summary>
    /// 外卖平台付款方式维护
    /// </summary>
    public class pos_otherpayParam : IParam
    {
        private int _softid = SysParam.softId;
        /// <summary>
        /// 索引
        /// </summary>
        private int _flow_id;
        /// <summary>
        /// 付款方式
        /// </summary>
        private string _pay_name;
        /// <summary>
        /// 类型
        /// </summary>
        private string _pay_type;
        /// <summary>
        /// 备注
        /// </summary>
        private string _m_memo;

        public int softid
        {
            get { return _softid; }
            set { _softid = value; }
        }
        /// <summary>
        /// A non-nullable int, so an unset flow_id reads 0.
        /// </summary>
        public int flow_id
        {
            get { return _flow_id; }
            set { _flow_id = value; }
        }
        public string pay_name
        {
            get { return _pay_name; }
            set { _pay_name = value; }
        }
        /// <summary>
        /// No default, so it stays null until set.
        /// </summary>
        public string pay_type
        {
            get { return _pay_type; }
            set { _pay_type = value; }
        }
        public string m_memo
        {
            get { return _m_memo; }
            set { _m_memo = value; }
        }
    }

    /// <summary>
    /// 外卖平台付款交易记录
    /// </summary>
    public class pos_otherpay_flow : IParam
    {
        private int _softid = SysParam.softId;
        /// <summary>
        /// 索引
        /// </summary>
        private int _flow_id;

        /// <summary>
        /// Copied from SysParam.BranchNo at construction; pos_otherpayParam has no branch field.
        /// </summary>
        private string _branch_no = SysParam.BranchNo;

        /// <summary>
        /// 台位
        /// </summary>
        private string _deal_no;
        /// <summary>
        /// 操作员
        /// </summary>
        private string _oper_id;
        /// <summary>
        /// 日期
        /// </summary>
        private DateTime? _oper_date;
        /// <summary>
        /// 付款方式
        /// </summary>
        private string _pay_type;
        /// <summary>
        /// 金额
        /// </summary>
        private decimal? _pay_amt;

        public int softid { get { return _softid; } set { _softid = value; } }
        public int flow_id { get { return _flow_id; } set { _flow_id = value; } }

        public string branch_no { get { return _branch_no; } set { _branch_no = value; } }

        public string deal_no { get { return _deal_no; } set { _deal_no = value; } }
        public string oper_id { get { return _oper_id; } set { _oper_id = value; } }
        /// <summary>
        /// Nullable, so a record with no date reads null.
        /// </summary>
        public DateTime? oper_date { get { return _oper_date; } set { _oper_date = value; } }
        public string pay_type { get { return _pay_type; } set { _pay_type = value; } }
        /// <summary>
        /// Nullable, so an unset amount reads null and not 0.
        /// </summary>
        public decimal? pay_amt { get { return _pay_amt; } set { _pay_amt = value; } }

        /// <summary>
        /// Auto-properties with no backing fields, unlike the properties above them.
        /// </summary>
        public string pay_name { get; set; }
        public string m_memo { get; set; }
    }
}
