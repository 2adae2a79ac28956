/*
 * Holds one record as expression-bodied properties over private fields, with no checks or
 * conversion. Unlike vip_ck_sale, its count is a non-nullable int and its dates are strings. An
 * unset ck_nums therefore reads 0, and dates keep whatever text format the caller supplies.
 */
namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 主控台-VIP管理-VIP资料-VIP卡Model类
    /// </summary>
    public class vip_ck_use
    {
        private int _softid;
        /// <summary>
        /// The branch value is named branch here, while other types use branch_no or branch_jg.
        /// </summary>
        private string _branch;
        private string _ck_type;
        /// <summary>
        /// ck_name and vip_name are not looked up from ck_type or vip_no; each must be assigned
        /// separately.
        /// </summary>
        private string _ck_name;
        private string _vip_no;
        private string _vip_name;
        /// <summary>
        /// oper_date is a string rather than a DateTime, so nothing parses it.
        /// </summary>
        private string _oper_date;
        private string _oper_id;
        /// <summary>
        /// Because ck_nums is an int, 0 cannot be told apart from unset, and negative values are
        /// accepted as given.
        /// </summary>
        private int _ck_nums;
        /// <summary>
        /// oper_txt is free text with no length or content rule.
        /// </summary>
        private string _oper_txt;
        /// <summary>
        /// start_date and end_date are independent strings; a start after the end is stored as
        /// given.
        /// </summary>
        private string _start_date;
        private string _end_date;

        public int softid {
            get => _softid;
            set => _softid = value;
        }
        public string branch {
            get => _branch;
            set => _branch = value;
        }
        public string ck_type {
            get => _ck_type;
            set => _ck_type = value;
        }
        public string ck_name {
            get => _ck_name;
            set => _ck_name = value;
        }
        public string vip_no {
            get => _vip_no;
            set => _vip_no = value;
        }
        public string vip_name {
            get => _vip_name;
            set => _vip_name = value;
        }
        public string oper_date {
            get => _oper_date;
            set => _oper_date = value;
        }
        public string oper_id {
            get => _oper_id;
            set => _oper_id = value;
        }
        public int ck_nums {
            get => _ck_nums;
            set => _ck_nums = value;
        }
        public string oper_txt {
            get => _oper_txt;
            set => _oper_txt = value;
        }
        public string start_date {
            get => _start_date;
            set => _start_date = value;
        }
        public string end_date {
            get => _end_date;
            set => _end_date = value;
        }
    } //end Class
} //end namespace
