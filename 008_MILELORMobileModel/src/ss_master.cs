/*
 * Holds the header of a sheet as serializable mutable state; each property simply stores and
 * returns its private field with no validation. Three status strings, approve_flag, order_flag and
 * order_type, all default to "0", and sheet_amt defaults to 0. Every other nullable or reference
 * field starts null. The flags are separate strings that nothing here keeps in step, so setting
 * order_flag does not change order_type or approve_flag.
 */
using System;
namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// master:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public  class ss_master
    {
        /// <summary>
        /// Empty body; a new instance gets its three "0" flags and the zero sheet_amt from the
        /// field initializers.
        /// </summary>
        public ss_master()
        { }
        #region Model
        /// <summary>
        /// Non-nullable int, 0 until set.
        /// </summary>
        private int _softid;
        private string _sheet_no;
        private string _cust_no;
        private string _branch_no;
        /// <summary>
        /// The only amount on this header. Its zero default has eight-place scale, so it prints
        /// "0.00000000" until set.
        /// </summary>
        private decimal? _sheet_amt = 0.00000000M;
        private string _oper_id;
        private string _deal_man;
        private DateTime? _oper_date;
        /// <summary>
        /// send_date, like the other dates, is nullable with no default and stays null until
        /// assigned.
        /// </summary>
        private DateTime? _send_date;
        private DateTime? _approve_date;
        private string _approve_flag = "0";
        /// <summary>
        /// Stored as a string, so code testing it must compare against "0" or "1" as text. The
        /// setter does no check, so any other text is accepted too.
        /// </summary>
        private string _order_flag = "0";
        /// <summary>
        /// Also a string defaulting to "0". It is independent of order_flag, so assigning one
        /// leaves the other at whatever it held, e.g. order_flag "1" with order_type still "0".
        /// </summary>
        private string _order_type = "0";
        private string _m_memo;
        private string _send_addr;
        private string _cm_branch;
        private string _computer_name;
        private string _appr_text;
        /// <summary>
        /// Named coin_code here, while ri_master and ro_master use coin_no, so mapping by property
        /// name between them has to handle this difference.
        /// </summary>
        private string _coin_code;
        public int softid
        {
            set { _softid = value; }
            get { return _softid; }
        }
        /// <summary>
        /// 销售单编号
        /// </summary>
        public string sheet_no
        {
            set { _sheet_no = value; }
            get { return _sheet_no; }
        }
        /// <summary>
        /// 客户编码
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
        /// 销售总价
        /// </summary>
        public decimal? sheet_amt
        {
            set { _sheet_amt = value; }
            get { return _sheet_amt; }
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
        /// 业务员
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
        /// 发货日期
        /// </summary>
        public DateTime? send_date
        {
            set { _send_date = value; }
            get { return _send_date; }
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
        /// 当单状态
        /// </summary>
        public string approve_flag
        {
            set { _approve_flag = value; }
            get { return _approve_flag; }
        }
        /// <summary>
        /// 0 销售单[销售单查单中有数据] 1订货[需要更新相应的数量]
        /// </summary>
        public string order_flag
        {
            set { _order_flag = value; }
            get { return _order_flag; }
        }
        /// <summary>
        /// 0 为送货单 1订货单存销售中间表
        /// </summary>
        public string order_type
        {
            set { _order_type = value; }
            get { return _order_type; }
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
        public string coin_code
        {
            set { _coin_code = value; }
            get { return _coin_code; }
        }
        #endregion Model

    }
}
