/*
 * Holds six values in plain field-backed properties that pass values through unchanged. order_no,
 * order_name, order_memo, ck_type and ck_name carry the same names and types as members of
 * order_flowResult. softid reads 0 until assigned, and every string reads null until assigned.
 */
namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 主控台-基础资料-预约资料-预约项目Result类
    /// </summary>
    public class order_infoResult
    {
        private int _softid;
        private string _order_no;
        /// <summary>
        /// order_name is not derived from order_no; each must be set on its own.
        /// </summary>
        private string _order_name;
        private string _order_memo;
        private string _ck_type;
        private string _ck_name;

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
        public string order_name
        {
            set { _order_name = value; }
            get { return _order_name; }
        }
        public string order_memo
        {
            set { _order_memo = value; }
            get { return _order_memo; }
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
