/*
 * Carries softid, branchNo and ck_type through expression-bodied properties with no checks. The
 * branch member is spelled branchNo, not branch_no, so code that matches members by name treats
 * the two as different.
 */
namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 主控台-VIP管理-VIP资料-卡型资料Param类
    /// </summary>
    public class vip_cktypeParam
    {
        private int _softid;
        private string _branchNo;
        private string _ck_type;

        public int softid {
            get => _softid;
            set => _softid = value;
        }
        public string branchNo {
            get => _branchNo;
            set => _branchNo = value;
        }
        public string ck_type {
            get => _ck_type;
            set => _ck_type = value;
        }
    } //end Class
} //end namespace
