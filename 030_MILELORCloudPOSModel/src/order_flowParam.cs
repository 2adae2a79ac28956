/*
 * Holds one set of values as a mutable object: each property reads and writes its own private
 * field, with no checks, trimming or conversion. Null, empty or repeated strings are stored
 * exactly as given, so any rule about them has to live in the code that fills or reads the object.
 * Dates and times are plain strings, so their format is whatever the caller writes; nothing here
 * parses or compares them. Members share names and types with order_flowResult, except order_type,
 * which exists only here.
 */
namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 主控台-业务中心-预约管理-门店预约-预约流水Param类
    /// </summary>
    public class order_flowParam
    {
        /// <summary>
        /// An int field starts at 0, so an object whose softid was never set reads 0 and cannot be
        /// told apart from one set to 0.
        /// </summary>
        private int _softid;
        private string _order_date;
        /// <summary>
        /// flow_id is a non-nullable int like softid, so it also reads 0 until assigned.
        /// </summary>
        private int _flow_id;
        private string _order_no;
        /// <summary>
        /// start_time and end_time are independent strings; nothing orders them, so an end of
        /// "09:00" with a start of "10:00" is kept as given.
        /// </summary>
        private string _start_time;
        private string _end_time;
        /// <summary>
        /// oper_date is a string here, while the sale and pay types below hold their oper_date as
        /// DateTime, so moving a value between them needs an explicit conversion.
        /// </summary>
        private string _oper_date;
        private string _order_content;
        private string _vip_no;
        private string _cust_name;
        private string _cust_tel;
        private string _order_memo;
        private string _branch_jg;
        private string _srv_man;
        private string _oper_id;
        /// <summary>
        /// order_status is free text; no set of allowed values is enforced.
        /// </summary>
        private string _order_status;
        /// <summary>
        /// order_type has no matching member in order_flowResult, so a value placed here has no
        /// slot to go to in that type.
        /// </summary>
        private string _order_type;

        public int softid
        {
            set { _softid = value; }
            get { return _softid; }
        }
        public string order_date
        {
            set { _order_date = value; }
            get { return _order_date; }
        }
        public int flow_id
        {
            set { _flow_id = value; }
            get { return _flow_id; }
        }
        public string order_no
        {
            set { _order_no = value; }
            get { return _order_no; }
        }
        public string start_time
        {
            set { _start_time = value; }
            get { return _start_time; }
        }
        public string end_time
        {
            set { _end_time = value; }
            get { return _end_time; }
        }
        public string oper_date
        {
            set { _oper_date = value; }
            get { return _oper_date; }
        }
        public string order_content
        {
            set { _order_content = value; }
            get { return _order_content; }
        }
        public string vip_no
        {
            set { _vip_no = value; }
            get { return _vip_no; }
        }
        public string cust_name
        {
            set { _cust_name = value; }
            get { return _cust_name; }
        }
        public string cust_tel
        {
            set { _cust_tel = value; }
            get { return _cust_tel; }
        }
        public string order_memo
        {
            set { _order_memo = value; }
            get { return _order_memo; }
        }
        public string branch_jg
        {
            set { _branch_jg = value; }
            get { return _branch_jg; }
        }
        public string srv_man
        {
            set { _srv_man = value; }
            get { return _srv_man; }
        }
        public string oper_id
        {
            set { _oper_id = value; }
            get { return _oper_id; }
        }
        public string order_status
        {
            set { _order_status = value; }
            get { return _order_status; }
        }
        /// <summary>
        /// The expression-bodied accessors behave exactly like the block-bodied ones above: a
        /// straight read and a straight write of the field.
        /// </summary>
        public string order_type {
            get => _order_type;
            set => _order_type = value;
        }
    } //end Class
} //end namespace
