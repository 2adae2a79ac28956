/*
 * Holds a sheet header as mutable state; each property is a bare get/set pair over its private
 * field, with no checks or derived values. Only sheet_amt (0) and approve_flag ("0") have
 * defaults. other1 to other3, the branch fields, the dates and valid_day start null, and softid
 * starts at 0. The class has no [Serializable] attribute, so runtime binary serialization rejects
 * it, while property-based serializers do not need that attribute.
 */
using System;
namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// 实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    public class th_t_plan_master
    {
        /// <summary>
        /// No constructor work; the field initializers are the only source of defaults.
        /// </summary>
        public th_t_plan_master()
        { }

        #region Model
        /// <summary>
        /// Non-nullable int, 0 until set.
        /// </summary>
        private int _softid;
        private string _sheet_no;
        private string _branch_no;
        /// <summary>
        /// Zero default written with eight-place scale, so an unset total prints "0.00000000" yet
        /// equals 0.
        /// </summary>
        private decimal? _sheet_amt = 0.00000000M;
        private string _oper_id;
        private string _deal_man;
        private DateTime? _oper_date;
        private DateTime? _approve_date;
        /// <summary>
        /// Nullable decimal with no default, so null means unset. There is no range check, so 0 or
        /// negative values are stored as given.
        /// </summary>
        private decimal? _valid_day;
        private string _approve_man;
        /// <summary>
        /// other1, other2 and other3 are free strings with no defaults. Each is null until set, and
        /// any text, not just a yes/no value, is accepted.
        /// </summary>
        private string _other1;
        private string _other2;
        private string _other3;
        /// <summary>
        /// create_branch and cm_branch sit beside branch_no as three separate fields, and nothing
        /// here copies one into another.
        /// </summary>
        private string _create_branch;
        private string _cm_branch;
        private string _computer_name;
        private string _appr_text;
        private string _sale_no;
        /// <summary>
        /// String flag defaulting to "0". Checks must compare text, so the string "0" matches but
        /// the number 0 does not.
        /// </summary>
        private string _approve_flag = "0";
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
        /// 审核日期
        /// </summary>
        public DateTime? approve_date
        {
            set { _approve_date = value; }
            get { return _approve_date; }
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
        /// 审批人
        /// </summary>
        public string approve_man
        {
            set { _approve_man = value; }
            get { return _approve_man; }
        }
        /// <summary>
        /// 批发方式
        /// </summary>
        public string other1
        {
            set { _other1 = value; }
            get { return _other1; }
        }
        /// <summary>
        /// 已补点
        /// </summary>
        public string other2
        {
            set { _other2 = value; }
            get { return _other2; }
        }
        /// <summary>
        /// 已做单
        /// </summary>
        public string approve_flag
        {
            set { _approve_flag = value; }
            get { return _approve_flag; }
        }
        /// <summary>
        /// 是否配送
        /// </summary>
        public string other3
        {
            set { _other3 = value; }
            get { return _other3; }
        }
        /// <summary>
        /// 销售方机构
        /// </summary>
        public string create_branch
        {
            set { _create_branch = value; }
            get { return _create_branch; }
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
        #endregion Model

    }
}
