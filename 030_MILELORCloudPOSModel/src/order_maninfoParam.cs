/*
 * Carries softid, branch_jg and order_no through expression-bodied properties with no checks. It
 * names the branch value branch_jg, where order_infoParam uses branch_no.
 */
namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 主控台-基础资料-预约资料-预约技师组/技师Param类
    /// </summary>
    public class order_maninfoParam
    {
        private int _softid;
        private string _branch_jg;
        private string _order_no;

        public int softid {
            get => _softid;
            set => _softid = value;
        }
        public string branch_jg {
            get => _branch_jg;
            set => _branch_jg = value;
        }
        public string order_no {
            get => _order_no;
            set => _order_no = value;
        }
    } //end Class
} //end namespace
