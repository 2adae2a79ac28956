/*
 * Plain mutable holder with no constructor, no [Serializable] attribute and no field initializers,
 * so every member starts as null and stays null until a caller sets it. Each property simply reads
 * or writes its backing field, with no parsing, trimming or range checks. Every value-type member
 * is nullable, so null can be told apart from a real 0, and code that reads a member has to handle
 * null first.
 */
using System;

namespace MILELOR.Mobile.Model
{
    public class vip_infoParam
    {
        /// <summary>
        /// softid is nullable here, unlike the non-nullable softid of the DBModel records.
        /// Assigning this value to one of those needs a null check or a fallback such as
        /// GetValueOrDefault.
        /// </summary>
        private int? _softid;
        public int? softid
        {
            get { return _softid; }
            set { _softid = value; }
        }
        private string _vip_no;
        public string vip_no
        {
            get { return _vip_no; }
            set { _vip_no = value; }
        }
        private string _vipin_id;
        public string vipin_id
        {
            get { return _vipin_id; }
            set { _vipin_id = value; }
        }
        private string _vip_pass;
        public string vip_pass
        {
            get { return _vip_pass; }
            set { _vip_pass = value; }
        }
        private string _viptype_no;
        public string viptype_no
        {
            get { return _viptype_no; }
            set { _viptype_no = value; }
        }
        private string _vip_name;
        public string vip_name
        {
            get { return _vip_name; }
            set { _vip_name = value; }
        }
        private string _vip_sex;
        public string vip_sex
        {
            get { return _vip_sex; }
            set { _vip_sex = value; }
        }
        private string _vip_addr;
        public string vip_addr
        {
            get { return _vip_addr; }
            set { _vip_addr = value; }
        }
        private string _vip_zip;
        public string vip_zip
        {
            get { return _vip_zip; }
            set { _vip_zip = value; }
        }
        private string _vip_tel;
        public string vip_tel
        {
            get { return _vip_tel; }
            set { _vip_tel = value; }
        }
        private string _vip_mobile;
        public string vip_mobile
        {
            get { return _vip_mobile; }
            set { _vip_mobile = value; }
        }
        private string _vip_fax;
        public string vip_fax
        {
            get { return _vip_fax; }
            set { _vip_fax = value; }
        }
        private string _vip_email;
        public string vip_email
        {
            get { return _vip_email; }
            set { _vip_email = value; }
        }
        private string _vip_qq;
        public string vip_qq
        {
            get { return _vip_qq; }
            set { _vip_qq = value; }
        }
        private string _vip_wx;
        public string vip_wx
        {
            get { return _vip_wx; }
            set { _vip_wx = value; }
        }
        /// <summary>
        /// The birth dates and start_date and end_date are kept as strings, not DateTime, so no
        /// format is enforced. This class does no conversion to a date, so empty or malformed text
        /// passes through unchanged.
        /// </summary>
        private string _birth_date;
        public string birth_date
        {
            get { return _birth_date; }
            set { _birth_date = value; }
        }
        private string _birth_date2;
        public string birth_date2
        {
            get { return _birth_date2; }
            set { _birth_date2 = value; }
        }
        private string _vip_status;
        public string vip_status
        {
            get { return _vip_status; }
            set { _vip_status = value; }
        }
        private string _valid_flag;
        public string valid_flag
        {
            get { return _valid_flag; }
            set { _valid_flag = value; }
        }
        private string _start_date;
        public string start_date
        {
            get { return _start_date; }
            set { _start_date = value; }
        }
        private string _end_date;
        public string end_date
        {
            get { return _end_date; }
            set { _end_date = value; }
        }
        /// <summary>
        /// Unlike the DBModel records, these nullable decimals have no zero default and start as
        /// null.
        /// </summary>
        private decimal? _vip_totamt;
        public decimal? vip_totamt
        {
            get { return _vip_totamt; }
            set { _vip_totamt = value; }
        }
        private string _is_integral;
        public string is_integral
        {
            get { return _is_integral; }
            set { _is_integral = value; }
        }
        private decimal? _vip_integral;
        public decimal? vip_integral
        {
            get { return _vip_integral; }
            set { _vip_integral = value; }
        }
        private int? _sale_nums;
        public int? sale_nums
        {
            get { return _sale_nums; }
            set { _sale_nums = value; }
        }
        private string _is_spare;
        public string is_spare
        {
            get { return _is_spare; }
            set { _is_spare = value; }
        }
        private decimal? _spare_amt;
        public decimal? spare_amt
        {
            get { return _spare_amt; }
            set { _spare_amt = value; }
        }
        private string _pub_branch;
        public string pub_branch
        {
            get { return _pub_branch; }
            set { _pub_branch = value; }
        }
        private string _vip_memo;
        public string vip_memo
        {
            get { return _vip_memo; }
            set { _vip_memo = value; }
        }
        private string _py_code;
        public string py_code
        {
            get { return _py_code; }
            set { _py_code = value; }
        }
        private string _had_consume;
        public string had_consume
        {
            get { return _had_consume; }
            set { _had_consume = value; }
        }
        /// <summary>
        /// begindate and enddate are nullable DateTime values, separate from the string start_date
        /// and end_date above. Nothing in this class checks that the first comes before the second.
        /// </summary>
        private DateTime? _begindate;
        public DateTime? begindate
        {
            get { return _begindate; }
            set { _begindate = value; }
        }
        private DateTime? _enddate;
        public DateTime? enddate
        {
            get { return _enddate; }
            set { _enddate = value; }
        }
        /// <summary>
        /// searchtype is a nullable int and showall a string, and neither is checked against a set
        /// of allowed values. Whatever the caller assigns is kept as is, including null for an
        /// unset value.
        /// </summary>
        private int? _searchtype;
        public int? searchtype
        {
            get { return _searchtype; }
            set { _searchtype = value; }
        }
        private string _keyword;
        public string keyword
        {
            get { return _keyword; }
            set { _keyword = value; }
        }
        private string _showall;
        public string showall
        {
            get { return _showall; }
            set { _showall = value; }
        }
        /// <summary>
        /// The getter returns the array itself and the setter keeps the caller's array, so changing
        /// an element through either reference changes what this object holds. A null array and an
        /// empty array are also different states.
        /// </summary>
        private string[] _vip_nos;
        public string[] vip_nos
        {
            get { return _vip_nos; }
            set { _vip_nos = value; }
        }
        /// <summary>
        /// least_amt stays null unless set, so a null here is distinct from zero.
        /// </summary>
        private decimal? _least_amt;
        public decimal? least_amt
        {
            get { return _least_amt; }
            set { _least_amt = value; }
        }
    }
}
