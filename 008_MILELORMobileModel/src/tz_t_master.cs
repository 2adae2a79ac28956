/*
 * Describes one master record as a serializable object of read/write properties, each backed by
 * its own private field, with no logic in the setters, getters or the empty constructor. A new
 * instance starts with the defaults written in the field declarations: the flags in_flag,
 * approve_flag and remote_flag begin as "0", and num1 to num3, local_change and old_change begin
 * as 0. max_change, cm_flag, every other string and every date start as null. The [Serializable]
 * attribute lets serializers that require it, such as BinaryFormatter, handle the object.
 */
using System;

namespace MILELOR.Mobile.Model
{
    using System;
    /// <summary>
    /// tz_t_master:実体类(属性声明)
    /// </summary>
    [Serializable]
    public class tz_t_master
    {
        /// <summary>
        /// The constructor body does nothing; the defaults come from the field initializers, which
        /// C# runs before this body executes, so every new instance already holds them.
        /// </summary>
        public tz_t_master()
        { }
        #region Model
        /// <summary>
        /// softid is a plain int, so a record that never had it set reports 0 rather than null.
        /// </summary>
        private int _softid;
        private string _sheet_no;
        private string _branch_no;
        private string _sup_no;
        private string _voucher_no;
        private string _deal_man;
        private string _oper_id;
        /// <summary>
        /// The dates are DateTime? with no initializer, so they stay null until assigned, and
        /// reading .Value on one before then throws InvalidOperationException.
        /// </summary>
        private DateTime? _oper_date;
        /// <summary>
        /// in_flag and approve_flag hold "0" or "1" as text, per their summaries, so checks against
        /// them are string comparisons such as in_flag == "1" rather than numeric ones.
        /// </summary>
        private string _in_flag = "0";
        private string _trans_no;
        private string _other1;
        private string _other2;
        private string _other3;
        /// <summary>
        /// num1 to num3 are nullable yet start at 0, so a fresh record holds 0 and only becomes
        /// null if a caller assigns null explicitly.
        /// </summary>
        private decimal? _num1 = 0;
        private decimal? _num2 = 0;
        private decimal? _num3 = 0;
        private string _approve_flag = "0";
        private string _approve_man;
        private DateTime? _approve_date;
        private string _cm_branch;
        /// <summary>
        /// Unlike local_change and old_change, max_change has no initializer, so a new record
        /// starts with null here but 0 in those two; a lifted comparison such as max_change &gt;
        /// local_change is false while max_change is null, so code comparing them must handle that
        /// case.
        /// </summary>
        private decimal? _max_change;
        /// <summary>
        /// cm_flag has no default, so it starts null even though in_flag, approve_flag and
        /// remote_flag start at "0".
        /// </summary>
        private string _cm_flag;
        private decimal? _local_change = 0;
        private DateTime? _local_date;
        private string _remote_flag = "0";
        private decimal? _old_change = 0;
        private string _create_branch;
        /// <summary>
        /// 软件代码
        /// </summary>
        public int softid
        {
            set { _softid = value; }
            get { return _softid; }
        }
        /// <summary>
        /// 单据号 支持单号规则自动编号
        /// </summary>
        public string sheet_no
        {
            set { _sheet_no = value; }
            get { return _sheet_no; }
        }
        /// <summary>
        /// 机构码
        /// </summary>
        public string branch_no
        {
            set { _branch_no = value; }
            get { return _branch_no; }
        }
        /// <summary>
        /// 供应商 或 调出机构（调拨）
        /// </summary>
        public string sup_no
        {
            set { _sup_no = value; }
            get { return _sup_no; }
        }
        /// <summary>
        /// 来往单号
        /// </summary>
        public string voucher_no
        {
            set { _voucher_no = value; }
            get { return _voucher_no; }
        }
        /// <summary>
        /// 经手人
        /// </summary>
        public string deal_man
        {
            set { _deal_man = value; }
            get { return _deal_man; }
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
        /// 证件时间
        /// </summary>
        public DateTime? oper_date
        {
            set { _oper_date = value; }
            get { return _oper_date; }
        }
        /// <summary>
        /// 是否已导入 1 已导入 0 未导入
        /// </summary>
        public string in_flag
        {
            set { _in_flag = value; }
            get { return _in_flag; }
        }
        /// <summary>
        /// 反馈至中心库单号
        /// </summary>
        public string trans_no
        {
            set { _trans_no = value; }
            get { return _trans_no; }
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
        /// num1
        /// </summary>
        public decimal? num1
        {
            // The setter accepts null, which replaces the 0 default from the field declaration.
            set { _num1 = value; }
            get { return _num1; }
        }
        /// <summary>
        /// num2
        /// </summary>
        public decimal? num2
        {
            set { _num2 = value; }
            get { return _num2; }
        }
        /// <summary>
        /// num3
        /// </summary>
        public decimal? num3
        {
            set { _num3 = value; }
            get { return _num3; }
        }
        /// <summary>
        /// o审核，1审核
        /// </summary>
        public string approve_flag
        {
            set { _approve_flag = value; }
            get { return _approve_flag; }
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
        /// 审核时间
        /// </summary>
        public DateTime? approve_date
        {
            set { _approve_date = value; }
            get { return _approve_date; }
        }
        /// <summary>
        /// cm机构
        /// </summary>
        public string cm_branch
        {
            set { _cm_branch = value; }
            get { return _cm_branch; }
        }
        /// <summary>
        /// 程序上次下载此机构cm表的某字段最大值
        /// </summary>
        public decimal? max_change
        {
            // Returns null on a new record; a caller that needs a number can use max_change ?? 0,
            // which gives 0 until a value is stored.
            set { _max_change = value; }
            get { return _max_change; }
        }
        /// <summary>
        /// 10 正常 0 下载时的时间
        /// </summary>
        public string cm_flag
        {
            set { _cm_flag = value; }
            get { return _cm_flag; }
        }
        /// <summary>
        /// 本机构cm表中某字段已经反馈至总部的最大值
        /// </summary>
        public decimal? local_change
        {
            set { _local_change = value; }
            get { return _local_change; }
        }
        /// <summary>
        /// 本机构上次反馈时间
        /// </summary>
        public DateTime? local_date
        {
            set { _local_date = value; }
            get { return _local_date; }
        }
        /// <summary>
        /// 1所有行都已上传  0 部分未上传 一般是网银说用或导入中心后修改 要求其重新上传单据
        /// </summary>
        public string remote_flag
        {
            // Any string is accepted; nothing here restricts remote_flag to the "1" and "0" values
            // its summary describes.
            set { _remote_flag = value; }
            get { return _remote_flag; }
        }
        /// <summary>
        /// 原单的CM字段
        /// </summary>
        public decimal? old_change
        {
            set { _old_change = value; }
            get { return _old_change; }
        }
        /// <summary>
        /// 创建机构
        /// </summary>
        public string create_branch
        {
            set { _create_branch = value; }
            get { return _create_branch; }
        }
        #endregion
        #region Method

        #endregion
    }
}
