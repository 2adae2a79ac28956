/*
 * Carries softid, vip_no and ck_type through expression-bodied properties. No value is checked;
 * softid reads 0 and both strings read null until set.
 */
namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 主控台-VIP管理-VIP资料-VIP卡Param类
    /// </summary>
    public class vip_ckinfoParam
    {
        private int _softid;
        private string _vip_no;
        private string _ck_type;

        public int softid {
            get => _softid;
            set => _softid = value;
        }
        public string vip_no {
            get => _vip_no;
            set => _vip_no = value;
        }
        public string ck_type {
            get => _ck_type;
            set => _ck_type = value;
        }
    } //end Class
} //end namespace
