/*
 * Holds one row as field-backed properties with no validation. It pairs a tk_no with a ck_type,
 * ck_name and two nullable counts. The members match vip_tksale_ck by name and type apart from
 * sheet_no, tk_no and ck_name.
 */
namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 主控台-VIP管理-VIP资料-套卡资料Result类
    /// </summary>
    public class vip_tk_detailResult
    {
        private int _softid;
        private string _tk_no;
        private string _ck_type;
        private string _ck_name;
        /// <summary>
        /// ck_nums and give_nums are int? and independent; an unset count reads null, not 0.
        /// </summary>
        private int? _ck_nums;
        private int? _give_nums;

        public int softid
        {
            set { _softid = value; }
            get { return _softid; }
        }
        public string tk_no
        {
            set { _tk_no = value; }
            get { return _tk_no; }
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
        public int? ck_nums
        {
            set { _ck_nums = value; }
            get { return _ck_nums; }
        }
        public int? give_nums
        {
            set { _give_nums = value; }
            get { return _give_nums; }
        }
    } //end Class
} //end namespace
