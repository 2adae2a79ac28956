/*
 * Holds one record as field-backed properties, plus a tk_status auto-property, with no checks.
 * sale_prc and give_integral are nullable, while limit_branch, viptype_flag and tk_status are free
 * strings.
 */
namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 主控台-VIP管理-VIP资料-套卡资料Result类
    /// </summary>
    public class vip_tkResult
    {
        private int _softid;
        private string _tk_no;
        /// <summary>
        /// tk_name is stored separately from tk_no and is not looked up from it.
        /// </summary>
        private string _tk_name;
        /// <summary>
        /// sale_prc and give_integral are decimal?, so null stays distinct from 0m.
        /// </summary>
        private decimal? _sale_prc;
        /// <summary>
        /// limit_branch and viptype_flag accept any string; no format or value set is enforced.
        /// </summary>
        private string _limit_branch;
        private decimal? _give_integral;
        private string _viptype_flag;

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
        public string tk_name
        {
            set { _tk_name = value; }
            get { return _tk_name; }
        }
        public decimal? sale_prc
        {
            set { _sale_prc = value; }
            get { return _sale_prc; }
        }
        public string limit_branch
        {
            set { _limit_branch = value; }
            get { return _limit_branch; }
        }
        public decimal? give_integral
        {
            set { _give_integral = value; }
            get { return _give_integral; }
        }
        public string viptype_flag
        {
            set { _viptype_flag = value; }
            get { return _viptype_flag; }
        }
        /// <summary>
        /// 套卡状态（"00"停用，042 FrmTKAdd只列其余状态）
        /// </summary>
        public string tk_status { get; set; }
    } //end Class
} //end namespace
