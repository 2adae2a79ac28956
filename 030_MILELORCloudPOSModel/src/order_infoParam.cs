/*
 * Carries softid, order_no and branch_no through plain field-backed properties with no checks.
 * softid reads 0 until set, and both strings read null until set.
 */
namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 主控台-基础资料-预约资料-预约项目Param类
    /// </summary>
    public class order_infoParam
    {
        private int _softid;
        private string _order_no;
        private string _branch_no;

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
        public string branch_no
        {
            set { _branch_no = value; }
            get { return _branch_no; }
        }
    } //end Class
} //end namespace
