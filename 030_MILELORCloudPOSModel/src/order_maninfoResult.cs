/*
 * Holds softid, order_no, branch_jg, srv_man and oper_name in plain field-backed properties.
 * Nothing is validated or derived here: softid reads 0 until set, and the strings read null until
 * set.
 */
namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 主控台-基础资料-预约资料-预约技师组/技师Result类
    /// </summary>
    public class order_maninfoResult
    {
        private int _softid;
        private string _order_no;
        private string _branch_jg;
        /// <summary>
        /// srv_man and oper_name are stored independently, so setting one does not fill in the
        /// other.
        /// </summary>
        private string _srv_man;
        private string _oper_name;

        public int softid
        {
            set { _softid = value; }
            get { return _softid; }
        }
        public string order_no
        {
            set { _order_no = value; }
            get { return _order_no; }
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
        public string oper_name
        {
            set { _oper_name = value; }
            get { return _oper_name; }
        }
    } //end Class
} //end namespace
