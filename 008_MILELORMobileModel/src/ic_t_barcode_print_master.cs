/*
 * Holds the header of one barcode print sheet as a mutable, serializable object, and each property
 * reads and writes a private field without checks. Field initializers set print_flag, approve_flag
 * and remote_flag to "0" and local_change and old_change to 0. A new sheet therefore starts
 * unprinted and unapproved by the property summaries' own codes. Every other field starts null or
 * 0, max_change and the num fields included. Nothing here computes total_amount from print_price
 * or relates the change counters to one another, so callers must keep them consistent.
 */
using System;

namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// ic_t_barcode_print_master:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public class ic_t_barcode_print_master
    {
        /// <summary>
        /// The constructor body is empty, so the field initializers below set every default on each
        /// new instance.
        /// </summary>
        public ic_t_barcode_print_master()
        { }
        #region Model
        private string _sheet_no;
        private string _branch_no;
        private string _d_branch_no;
        /// <summary>
        /// print_price and total_amount are both nullable and independent. Setting one does not
        /// change the other.
        /// </summary>
        private decimal? _print_price;
        private decimal? _total_amount;
        /// <summary>
        /// print_flag starts as "0", the not-printed state in its summary, and setting it does not
        /// touch oper_date.
        /// </summary>
        private string _print_flag = "0";
        private DateTime? _oper_date;
        private string _oper_id;
        private string _deal_man;
        /// <summary>
        /// approve_flag starts as "0", unapproved, while approve_man and approve_date start null.
        /// Nothing links the flag to the other two.
        /// </summary>
        private string _approve_flag = "0";
        private string _approve_man;
        private DateTime? _approve_date;
        private string _cm_branch;
        private string _other1;
        private string _other2;
        private string _other3;
        private decimal? _num1;
        private decimal? _num2;
        private decimal? _num3;
        /// <summary>
        /// Here max_change is nullable with no initializer, so a new sheet holds null. In
        /// bi_t_supcust_info the field is a non-nullable decimal that reads 0.
        /// </summary>
        private decimal? _max_change;
        private string _cm_flag;
        /// <summary>
        /// local_change starts at 0, but local_date starts null, so a zero count on a fresh sheet
        /// comes without a date.
        /// </summary>
        private decimal? _local_change = 0;
        private DateTime? _local_date;
        /// <summary>
        /// remote_flag starts as "0", and old_change below starts at 0. Together they mark a fresh
        /// sheet as neither downloaded nor changed remotely.
        /// </summary>
        private string _remote_flag = "0";
        private decimal? _old_change = 0;
        private string _create_branch;
        /// <summary>
        /// _softid is a plain int and reads 0 until set. As in bi_t_supcust_info, its property has
        /// no summary.
        /// </summary>
        private int _softid;
        public int softid { get { return _softid; } set { _softid = value; } }
        /// <summary>
        /// 单据号
        /// </summary>
        public string sheet_no
        {
            // Every property here stores and returns its field unchanged, so null and empty values
            // are kept as given.
            set { _sheet_no = value; }
            get { return _sheet_no; }
        }
        /// <summary>
        /// 单位编码(终端所在业务机构)
        /// </summary>
        public string branch_no
        {
            set { _branch_no = value; }
            get { return _branch_no; }
        }
        /// <summary>
        /// 调入单位编码
        /// </summary>
        public string d_branch_no
        {
            set { _d_branch_no = value; }
            get { return _d_branch_no; }
        }
        /// <summary>
        /// 打印单价
        /// </summary>
        public decimal? print_price
        {
            set { _print_price = value; }
            get { return _print_price; }
        }
        /// <summary>
        /// 打印总额
        /// </summary>
        public decimal? total_amount
        {
            set { _total_amount = value; }
            get { return _total_amount; }
        }
        /// <summary>
        /// 打印标志0未打印1已打印
        /// </summary>
        public string print_flag
        {
            set { _print_flag = value; }
            get { return _print_flag; }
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
        /// 操作员
        /// </summary>
        public string oper_id
        {
            set { _oper_id = value; }
            get { return _oper_id; }
        }
        /// <summary>
        /// 经办人
        /// </summary>
        public string deal_man
        {
            set { _deal_man = value; }
            get { return _deal_man; }
        }
        /// <summary>
        /// 审核标志0未审核1已审核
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
        /// 审核日期
        /// </summary>
        public DateTime? approve_date
        {
            set { _approve_date = value; }
            get { return _approve_date; }
        }
        /// <summary>
        /// 中心编码
        /// </summary>
        public string cm_branch
        {
            set { _cm_branch = value; }
            get { return _cm_branch; }
        }
        /// <summary>
        /// 备用01
        /// </summary>
        public string other1
        {
            set { _other1 = value; }
            get { return _other1; }
        }
        /// <summary>
        /// 备用02
        /// </summary>
        public string other2
        {
            set { _other2 = value; }
            get { return _other2; }
        }
        /// <summary>
        /// 备用03
        /// </summary>
        public string other3
        {
            set { _other3 = value; }
            get { return _other3; }
        }
        /// <summary>
        /// 备用04
        /// </summary>
        public decimal? num1
        {
            // num1 to num3 have no initializer and start null, whereas the fields of the same name
            // in bi_t_supcust_info start at 0.
            set { _num1 = value; }
            get { return _num1; }
        }
        /// <summary>
        /// 备用05
        /// </summary>
        public decimal? num2
        {
            set { _num2 = value; }
            get { return _num2; }
        }
        /// <summary>
        /// 备用06
        /// </summary>
        public decimal? num3
        {
            set { _num3 = value; }
            get { return _num3; }
        }
        /// <summary>
        /// 修改次数
        /// </summary>
        public decimal? max_change
        {
            set { _max_change = value; }
            get { return _max_change; }
        }
        /// <summary>
        /// 中心标志9中心更新
        /// </summary>
        public string cm_flag
        {
            // cm_flag has no default and starts null. The value 9, which the summary describes as
            // a center update, is only ever stored when a caller sets it.
            set { _cm_flag = value; }
            get { return _cm_flag; }
        }
        /// <summary>
        /// 本地修改次数
        /// </summary>
        public decimal? local_change
        {
            set { _local_change = value; }
            get { return _local_change; }
        }
        /// <summary>
        /// 本地修改日期
        /// </summary>
        public DateTime? local_date
        {
            set { _local_date = value; }
            get { return _local_date; }
        }
        /// <summary>
        /// 后台修改标志1已下载
        /// </summary>
        public string remote_flag
        {
            set { _remote_flag = value; }
            get { return _remote_flag; }
        }
        /// <summary>
        /// 后台修改次数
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
        #endregion Model

    }
}
