/*
 * Carries softid, branchNo, tk_no and viptype_no through expression-bodied properties with no
 * checks. Like vip_cktypeParam, it spells the branch member branchNo. softid reads 0 until set,
 * and the strings read null until set.
 */
namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 主控台-VIP管理-VIP资料-套卡资料Param类
    /// </summary>
    public class vip_tkParam
    {
        private int _softid;
        private string _branchNo;
        private string _tk_no;
        private string _viptype_no;

        public int softid {
            get => _softid;
            set => _softid = value;
        }
        public string branchNo {
            get => _branchNo;
            set => _branchNo = value;
        }
        public string tk_no {
            get => _tk_no;
            set => _tk_no = value;
        }
        public string viptype_no {
            get => _viptype_no;
            set => _viptype_no = value;
        }
    } //end Class
} //end namespace
