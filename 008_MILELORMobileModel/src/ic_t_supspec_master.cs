/*
 * Holds the header of a supplier special-price and points sheet as a serializable record whose
 * properties each read and write one private field with no checks. Detail rows link to the header
 * through sheet_no. The header records the branch, supplier, validity window, operator, approval
 * and posting state. Flag fields are strings and most of them default to "0", while amount fields
 * default to 0. A new instance therefore starts as an unposted, unconfirmed, regular sheet until a
 * caller sets other values.
 */
using System;


namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// ic_t_supspec_master:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public partial class ic_t_supspec_master
    {
        /// <summary>
        /// The constructor body is empty, so state comes from the initializers: softid and bc_amt
        /// are 0, the nullable amounts are 0, spec_type, sour_type, remote_flag, account_flag,
        /// enable_flag and settle_flag are "0", and every other field is null.
        /// </summary>
        public ic_t_supspec_master()
        { }
        #region Model
        private int _softid;
        /// <summary>
        /// softid is a non-nullable int, so a header never reports null here; an unassigned header
        /// reads 0.
        /// </summary>
        public int softid
        {
            get { return _softid; }
            set { _softid = value; }
        }
        private string _sheet_no;
        private string _branch_no;
        private string _sup_no;
        private DateTime? _start_date;
        private DateTime? _end_date;
        private string _start_time;
        private string _end_time;
        private string _oper_id;
        private DateTime? _oper_date;
        private string _approve_flag;
        private DateTime? _approve_date;
        private string _approve_man;
        private string _cm_branch;
        private decimal? _max_change = 0;
        private string _other1;
        private string _other2;
        private string _other3;
        private decimal? _num1 = 0;
        private decimal? _num2 = 0;
        private decimal? _num3 = 0;
        private string _sale_no;
        private string _spec_type = "0";
        private string _sour_type = "0";
        private string _cm_flag;
        private decimal? _local_change = 0;
        private DateTime? _local_date;
        private string _remote_flag = "0";
        private decimal? _old_change = 0;
        private string _create_branch;
        private string _account_flag = "0";
        private string _enable_flag = "0";
        private DateTime? _account_date;
        private decimal _bc_amt = 0;
        private string _settle_flag = "0";
        private string _computer_name;
        /// <summary>
        /// computer_name and appr_text are declared next to their fields and have no summary; both
        /// read null until set.
        /// </summary>
        public string computer_name
        {
            get { return _computer_name; }
            set { this._computer_name = value; }
        }
        private string _appr_text;
        public string appr_text
        {
            set { this._appr_text = value; }
            get { return _appr_text; }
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
        /// 公司代码
        /// </summary>
        public string branch_no
        {
            set { _branch_no = value; }
            get { return _branch_no; }
        }
        /// <summary>
        /// 供应商
        /// </summary>
        public string sup_no
        {
            set { _sup_no = value; }
            get { return _sup_no; }
        }
        /// <summary>
        /// 开始日期
        /// </summary>
        public DateTime? start_date
        {
            // The dates are nullable DateTime while start_time and end_time are strings, so the
            // date and the time of day of the window are held separately. Nothing here checks that
            // the start comes before the end.
            set { _start_date = value; }
            get { return _start_date; }
        }
        /// <summary>
        /// 结束日期
        /// </summary>
        public DateTime? end_date
        {
            set { _end_date = value; }
            get { return _end_date; }
        }
        /// <summary>
        /// 开始时间
        /// </summary>
        public string start_time
        {
            set { _start_time = value; }
            get { return _start_time; }
        }
        /// <summary>
        /// 结束时间
        /// </summary>
        public string end_time
        {
            set { _end_time = value; }
            get { return _end_time; }
        }
        /// <summary>
        /// 操作员
        /// </summary>
        public string oper_id
        {
            set { _oper_id = value; }
            get { return _oper_id; }
        }
        /// <summary>
        /// 操作日期
        /// </summary>
        public DateTime? oper_date
        {
            set { _oper_date = value; }
            get { return _oper_date; }
        }
        /// <summary>
        /// 审核状态
        /// </summary>
        public string approve_flag
        {
            // approve_flag has no default, unlike the other status flags that start at "0", so a
            // new header has no approval value at all.
            set { _approve_flag = value; }
            get { return _approve_flag; }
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
        /// 审核人
        /// </summary>
        public string approve_man
        {
            set { _approve_man = value; }
            get { return _approve_man; }
        }
        /// <summary>
        /// 操作商品分店
        /// </summary>
        public string cm_branch
        {
            set { _cm_branch = value; }
            get { return _cm_branch; }
        }

        /// <summary>
        /// 最大奖励积分
        /// </summary>
        public decimal? max_change
        {
            // Nullable with a default of 0; the setter stores negatives or null unchanged, as does
            // every setter in this class.
            set { _max_change = value; }
            get { return _max_change; }
        }
        /// <summary>
        /// other1
        /// </summary>
        public string other1
        {
            set { _other1 = value; }
            get { return _other1; }
        }
        /// <summary>
        /// other2
        /// </summary>
        public string other2
        {
            set { _other2 = value; }
            get { return _other2; }
        }
        /// <summary>
        /// other3
        /// </summary>
        public string other3
        {
            set { _other3 = value; }
            get { return _other3; }
        }
        /// <summary>
        /// 预留数值1
        /// </summary>
        public decimal? num1
        {
            set { _num1 = value; }
            get { return _num1; }
        }
        /// <summary>
        /// 预留数值2
        /// </summary>
        public decimal? num2
        {
            set { _num2 = value; }
            get { return _num2; }
        }
        /// <summary>
        /// 预留数值3
        /// </summary>
        public decimal? num3
        {
            set { _num3 = value; }
            get { return _num3; }
        }
        /// <summary>
        /// 销售单号
        /// </summary>
        public string sale_no
        {
            set { _sale_no = value; }
            get { return _sale_no; }
        }
        /// <summary>
        /// 特价类型(0.常规 1.销售 2.赠送)
        /// </summary>
        public string spec_type
        {
            // Defaults to "0", the regular type in its summary; any other string is stored as
            // given, since no setter checks it.
            set { _spec_type = value; }
            get { return _spec_type; }
        }
        /// <summary>
        /// 特价来源(0.非促销转入 1.促销转入)
        /// </summary>
        public string sour_type
        {
            set { _sour_type = value; }
            get { return _sour_type; }
        }
        /// <summary>
        /// 生成标志(空值/0.手工录入 1.自动生成)
        /// </summary>
        public string cm_flag
        {
            // cm_flag starts null, which its summary's empty-value case covers together with "0".
            set { _cm_flag = value; }
            get { return _cm_flag; }
        }
        /// <summary>
        /// 本地所剩积分
        /// </summary>
        public decimal? local_change
        {
            // local_change and old_change both start at 0 and are stored independently; this class
            // does not derive one from the other or from max_change.
            set { _local_change = value; }
            get { return _local_change; }
        }
        /// <summary>
        /// 本地修改时间
        /// </summary>
        public DateTime? local_date
        {
            set { _local_date = value; }
            get { return _local_date; }
        }
        /// <summary>
        /// 总部修改标志
        /// </summary>
        public string remote_flag
        {
            // remote_flag defaults to "0" and has no documented code list here; it is stored as a
            // plain string.
            set { _remote_flag = value; }
            get { return _remote_flag; }
        }
        /// <summary>
        /// 上次发行积分
        /// </summary>
        public decimal? old_change
        {
            set { _old_change = value; }
            get { return _old_change; }
        }
        /// <summary>
        /// 创建公司
        /// </summary>
        public string create_branch
        {
            set { _create_branch = value; }
            get { return _create_branch; }
        }
        /// <summary>
        /// 积分是否已记账(0.否 1.是)
        /// </summary>
        public string account_flag
        {
            // Starts at "0", so a new header reads as not yet posted; account_date stays null
            // until set.
            set { _account_flag = value; }
            get { return _account_flag; }
        }
        /// <summary>
        /// 积分特价是否可用(0.部分可用 1.全单可用)
        /// </summary>
        public string enable_flag
        {
            // Defaults to "0", the partly-usable case in its summary.
            set { _enable_flag = value; }
            get { return _enable_flag; }
        }
        /// <summary>
        /// 积分记账日期
        /// </summary>
        public DateTime? account_date
        {
            set { _account_date = value; }
            get { return _account_date; }
        }
        /// <summary>
        /// 上期积分剩余总金额
        /// </summary>
        public decimal bc_amt
        {
            // bc_amt is the only non-nullable amount in this class and defaults to 0, so it can
            // never carry null.
            set { _bc_amt = value; }
            get { return _bc_amt; }
        }
        /// <summary>
        /// 是否确认设定(0.否 1.是)
        /// </summary>
        public string settle_flag
        {
            // Starts at "0", so a new header reads as not confirmed.
            set { _settle_flag = value; }
            get { return _settle_flag; }
        }
        #endregion Model

    }
}
