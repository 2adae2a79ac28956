/*
 * Holds one record's worth of values as plain field-backed properties that pass values through
 * unchanged on get and set. It repeats order_flowParam's members, apart from order_type, and adds
 * order_name, oper_name, ck_type and ck_name. Each of these paired values is kept separately, so
 * filling an id does not fill its name. Nothing here validates, trims or parses, so strings that
 * look like dates or times are kept as given.
 */
namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 主控台-业务中心-预约管理-门店预约-预约流水Result类
    /// </summary>
    public class order_flowResult
    {
        /// <summary>
        /// softid and flow_id are non-nullable ints, so both read 0 until assigned, and 0 cannot be
        /// told apart from unset.
        /// </summary>
        private int _softid;
        private string _order_date;
        private int _flow_id;
        private string _order_no;
        /// <summary>
        /// start_time and end_time are not compared or parsed here; an end earlier than the start
        /// is stored as given.
        /// </summary>
        private string _start_time;
        private string _end_time;
        /// <summary>
        /// oper_date is a string, unlike the DateTime oper_date of vip_ck_sale and vip_tksale, so
        /// copying between them needs a conversion.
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
        private string _order_status;
        /// <summary>
        /// order_name sits beside order_no with no link between them: setting order_no leaves
        /// order_name null until it is assigned itself.
        /// </summary>
        private string _order_name;
        /// <summary>
        /// oper_name is likewise independent of oper_id; both are kept as separate strings.
        /// </summary>
        private string _oper_name;
        /// <summary>
        /// ck_type and ck_name have the same names and types as members of order_infoResult and
        /// vip_ck_use, but nothing here keeps them consistent with each other.
        /// </summary>
        private string _ck_type;
        private string _ck_name;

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
        public string order_name
        {
            set { _order_name = value; }
            get { return _order_name; }
        }
        public string oper_name
        {
            set { _oper_name = value; }
            get { return _oper_name; }
        }
        public string ck_type
        {
            set { _ck_type = value; }
            get { return _ck_type; }
        }
        public string ck_name
        {
            set { _ck_name = value; }
            get { return _ck_name; }
        }
    } //end Class
} //end namespace
