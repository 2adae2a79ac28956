/*
 * Holds one kitchen-type parameter record: the kitchen code and name, its store, rule and memo,
 * and the printer settings used for it, such as printer number, copies, spacing, print type, cut
 * command, port, baud rate and protocol. Each property is a plain get/set over its own private
 * field, with no checks or conversion, so whatever is assigned is read back unchanged. Every
 * numeric and date field is nullable and starts as null, so readers must treat null as not set
 * rather than as zero. The class derives from PagingEntity.
 */
using System;

using MILELOR.DMSFrame.Entity;

namespace MILELOR.Printer.Model
{
    /// <summary>
    /// 厨房类型参数表
    /// </summary>
    public class bi_cookroomParam : PagingEntity
    {
        #region Model
        private int? _softid;
        private string _cookroom_no;
        private string _cookroom_name;
        private string _branch_no;
        private string _print_no;
        private string _cookroom_memo;
        /// <summary>
        /// Starts null; the class sets no default time, so a record only has an update time once a
        /// caller assigns one.
        /// </summary>
        private DateTime? _last_date;
        private int? _last_change;
        private string _cookroom_rule;
        /// <summary>
        /// Copy count; no lower bound is enforced, so zero or negative numbers are stored as given,
        /// and null is possible when nothing was assigned.
        /// </summary>
        private int? _print_num;
        /// <summary>
        /// A separate value from _cookroom_no; nothing in this class keeps the two in step, so
        /// changing one leaves the other as it was.
        /// </summary>
        private string _cookroom_no2;
        private int? _print_line;
        private string _print_type;
        /// <summary>
        /// The cut command is kept as plain text; the class neither checks nor converts it, so any
        /// string, including an empty one, is accepted.
        /// </summary>
        private string _cut_cmd;
        private string _print_name;
        private string _print_id;
        private string _print_port;
        /// <summary>
        /// Baud rate is held as a string, not a number; the class does not parse or validate it, so
        /// any text can be stored here.
        /// </summary>
        private string _baud_rate;
        private string _print_agreement;
        private string _other_agreement;
        /// <summary>
        /// Like _stopbits, a nullable int, so an unset value stays null instead of becoming 0.
        /// </summary>
        private int? _databits;
        private int? _stopbits;
        private string _print_model;
        /// <summary>
        /// 交易引擎编号
        /// </summary>
        public int? softid
        {
            set { _softid = value; }
            get { return _softid; }
        }
        /// <summary>
        /// 厨房类型
        /// </summary>
        public string cookroom_no
        {
            set { _cookroom_no = value; }
            get { return _cookroom_no; }
        }
        /// <summary>
        /// 厨房类型名称
        /// </summary>
        public string cookroom_name
        {
            set { _cookroom_name = value; }
            get { return _cookroom_name; }
        }
        /// <summary>
        /// 门店编码
        /// </summary>
        public string branch_no
        {
            set { _branch_no = value; }
            get { return _branch_no; }
        }
        /// <summary>
        /// 打印机1
        /// </summary>
        public string print_no
        {
            set { _print_no = value; }
            get { return _print_no; }
        }
        /// <summary>
        /// 摘要
        /// </summary>
        public string cookroom_memo
        {
            set { _cookroom_memo = value; }
            get { return _cookroom_memo; }
        }
        /// <summary>
        /// 最后更新时间
        /// </summary>
        public DateTime? last_date
        {
            set { _last_date = value; }
            get { return _last_date; }
        }
        /// <summary>
        /// 最后更新人
        /// </summary>
        public int? last_change
        {
            set { _last_change = value; }
            get { return _last_change; }
        }
        /// <summary>
        /// 出单规则
        /// </summary>
        public string cookroom_rule
        {
            set { _cookroom_rule = value; }
            get { return _cookroom_rule; }
        }
        /// <summary>
        /// 打印份数
        /// </summary>
        public int? print_num
        {
            set { _print_num = value; }
            get { return _print_num; }
        }
        /// <summary>
        /// 厨打类型
        /// </summary>
        public string cookroom_no2
        {
            set { _cookroom_no2 = value; }
            get { return _cookroom_no2; }
        }
        /// <summary>
        /// 打印间距
        /// </summary>
        public int? print_line
        {
            set { _print_line = value; }
            get { return _print_line; }
        }
        /// <summary>
        /// 打印方式
        /// </summary>
        public string print_type
        {
            set { _print_type = value; }
            get { return _print_type; }
        }
        /// <summary>
        /// 自动切纸命令
        /// </summary>
        public string cut_cmd
        {
            set { _cut_cmd = value; }
            get { return _cut_cmd; }
        }
        /// <summary>
        /// print_name has no doc comment; it is stored apart from print_no and print_id, and the
        /// class keeps no link between the three.
        /// </summary>
        public string print_name
        {
            set { _print_name = value; }
            get { return _print_name; }
        }
        /// <summary>
        /// 打印ID
        /// </summary>
        public string print_id
        {
            set { _print_id = value; }
            get { return _print_id; }
        }
        /// <summary>
        /// 打印端口
        /// </summary>
        public string print_port
        {
            set { _print_port = value; }
            get { return _print_port; }
        }
        /// <summary>
        /// 波特率
        /// </summary>
        public string baud_rate
        {
            set { _baud_rate = value; }
            get { return _baud_rate; }
        }
        /// <summary>
        /// 打印协议
        /// </summary>
        public string print_agreement
        {
            set { _print_agreement = value; }
            get { return _print_agreement; }
        }
        /// <summary>
        /// 设备配置其他账    套选择编码
        /// </summary>
        public string other_agreement
        {
            set { _other_agreement = value; }
            get { return _other_agreement; }
        }
        public int? databits
        {
            set { _databits = value; }
            get { return _databits; }
        }
        public int? stopbits
        {
            set { _stopbits = value; }
            get { return _stopbits; }
        }
        /// <summary>
        /// 打印机类型
        /// </summary>
        public string print_model
        {
            set { _print_model = value; }
            get { return _print_model; }
        }
        #endregion


    }
}
