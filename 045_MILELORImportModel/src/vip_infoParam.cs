/*
 * Carries the values of one member entry as a flat set of properties over private fields, with no
 * validation: every setter accepts any value, including null. softId is a plain int starting at 0;
 * every other member is a string starting as null, including the dates and flags.
 */
namespace MILELOR.Import.Model
{
    public class vip_infoparam
    {
        /// <summary>
        /// Because softId cannot be null, an unset value and an explicit 0 look the same to a
        /// consumer.
        /// </summary>
        private int _softId;    //企业ID
        private string _pub_branch;
        private string _viptype_no;
        private string _vip_no;     //会员卡号
        private string _vipin_id;   //会员证件号
        private string _vip_name;   //会员姓名
        private string _vip_pass;   //会员登录密码
        /// <summary>
        /// birth_date and birth_date2 are both strings, so nothing here keeps the month in
        /// birth_date consistent with the full date in birth_date2; that is left to whoever sets
        /// them.
        /// </summary>
        private string _birth_date; //生日月份
        private string _birth_date2;    //完整出生日期
        private string _vip_mobile; //手机号
        private string _vip_sex;   //性别
        private string _py_code;
        /// <summary>
        /// is_integral and is_spare are flag-like strings, so any value is stored exactly as given.
        /// </summary>
        private string _is_integral;
        private string _is_spare;
        private string _vip_tel;
        private string _vip_addr;
        private string _vip_memo;
        private string _vip_wx;
        public int softId { get { return _softId; } set { _softId = value; } }
        public string pub_branch { get { return _pub_branch; } set { _pub_branch = value; } }
        public string viptype_no { get { return _viptype_no; } set { _viptype_no = value; } }
        public string vip_no { get { return _vip_no; } set { _vip_no = value; } }
        public string vipin_id { get { return _vipin_id; } set { _vipin_id = value; } }
        public string vip_name { get { return _vip_name; } set { _vip_name = value; } }
        public string vip_pass { get { return _vip_pass; } set { _vip_pass = value; } }
        public string birth_date { get { return _birth_date; } set { _birth_date = value; } }
        public string birth_date2 { get { return _birth_date2; } set { _birth_date2 = value; } }
        public string vip_mobile { get { return _vip_mobile; } set { _vip_mobile = value; } }
        public string vip_sex { get { return _vip_sex; } set { _vip_sex = value; } }
        public string py_code { get { return _py_code; } set { _py_code = value; } }
        public string is_integral { get { return _is_integral; } set { _is_integral = value; } }
        public string is_spare { get { return _is_spare; } set { _is_spare = value; } }
        public string vip_tel { get { return _vip_tel; } set { _vip_tel = value; } }
        public string vip_addr { get { return _vip_addr; } set { _vip_addr = value; } }
        public string vip_memo { get { return _vip_memo; } set { _vip_memo = value; } }
        public string vip_wx { get { return _vip_wx; } set { _vip_wx = value; } }
    }
}
