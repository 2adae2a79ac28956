/*
 * Carries softid, ck_type and viptype_no through expression-bodied properties with no checks.
 * softid reads 0 and both strings read null until set.
 */
namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 主控台-VIP管理-VIP资料-次卡满减赠送明细Param类
    /// </summary>
    public class vip_ckfullParam
    {
        private int _softid;
        private string _ck_type;
        private string _viptype_no;

        public int softid {
            get => _softid;
            set => _softid = value;
        }
        public string ck_type {
            get => _ck_type;
            set => _ck_type = value;
        }
        public string viptype_no {
            get => _viptype_no;
            set => _viptype_no = value;
        }
    } //end Class
} //end namespace
