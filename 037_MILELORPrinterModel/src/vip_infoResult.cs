/*
 * Holds one member record as a flat set of get/set properties, each backed by its own private
 * field and returning exactly what was last stored. Nothing here validates, parses or derives
 * values: dates are strings, flags such as valid_flag, is_integral and is_spare are strings, and
 * amounts are nullable decimals. Unassigned reference and nullable fields read as null, while
 * Is_Datevalid reads false and jiajian_type reads 0.
 */
namespace MILELOR.Printer.Model
{
    public class vip_infoResult
    {
        private int? _softid;
        private string _vip_no;
        private string _vipin_id;
        private string _vip_pass;
        private string _viptype_no;
        private string _vip_name;
        private string _vip_sex;
        private string _vip_addr;
        private string _vip_zip;
        private string _vip_tel;
        private string _vip_mobile;
        private string _vip_fax;
        private string _vip_email;
        private string _vip_qq;
        private string _vip_wx;
        private string _birth_date;
        private string _birth_date2;
        private string _vip_status;
        private string _valid_flag;
        private string _start_date;
        private string _end_date;
        private bool _is_datevalid;
        private decimal? _vip_totamt;
        private string _is_integral;
        private decimal? _vip_integral;
        private int? _sale_nums;
        private string _is_spare;
        private decimal? _spare_amt;
        private string _pub_branch;
        private string _pub_date;
        private string _vip_memo;
        private string _viptype_name;
        private string _pub_branch_name;      
        private decimal? _add_cash;
        private decimal? _give_amt;
        private string _add_memo;
        private decimal? _jiajian_cons_amount;
        private int _jiajian_type;
        private string _oper_id;
        private string _branch_no;
        private string _pay_way_name;
        private string _deal_no;


        /// <summary>
        /// Nullable, unlike the int softid in SysPara and Sys_systemParam; copying it into either
        /// needs .Value or a cast, which throws InvalidOperationException when it is null.
        /// </summary>
        public int? softid
        {
            get { return _softid; }
            set { _softid = value; }
        }

        public string vip_no
        {
            get { return _vip_no; }
            set { _vip_no = value; }
        }

        public string vipin_id
        {
            get { return _vipin_id; }
            set { _vipin_id = value; }
        }

        public string vip_pass
        {
            get { return _vip_pass; }
            set { _vip_pass = value; }
        }

        public string viptype_no
        {
            get { return _viptype_no; }
            set { _viptype_no = value; }
        }

        public string vip_name
        {
            get { return _vip_name; }
            set { _vip_name = value; }
        }

        public string vip_sex
        {
            get { return _vip_sex; }
            set { _vip_sex = value; }
        }

        public string vip_addr
        {
            get { return _vip_addr; }
            set { _vip_addr = value; }
        }

        public string vip_zip
        {
            get { return _vip_zip; }
            set { _vip_zip = value; }
        }

        public string vip_tel
        {
            get { return _vip_tel; }
            set { _vip_tel = value; }
        }

        public string vip_mobile
        {
            get { return _vip_mobile; }
            set { _vip_mobile = value; }
        }

        public string vip_fax
        {
            get { return _vip_fax; }
            set { _vip_fax = value; }
        }

        public string vip_email
        {
            get { return _vip_email; }
            set { _vip_email = value; }
        }

        public string vip_qq
        {
            get { return _vip_qq; }
            set { _vip_qq = value; }
        }

        public string vip_wx
        {
            get { return _vip_wx; }
            set { _vip_wx = value; }
        }

        /// <summary>
        /// Both birth date fields are strings, so any format passes through unchanged and comparing
        /// them is string comparison, not date comparison.
        /// </summary>
        public string birth_date
        {
            get { return _birth_date; }
            set { _birth_date = value; }
        }

        public string birth_date2
        {
            get { return _birth_date2; }
            set { _birth_date2 = value; }
        }

        public string vip_status
        {
            get { return _vip_status; }
            set { _vip_status = value; }
        }

        public string valid_flag
        {
            get { return _valid_flag; }
            set { _valid_flag = value; }
        }

        /// <summary>
        /// start_date and end_date are strings, so string ordering matches chronological order only
        /// when both share one fixed-width, year-first layout.
        /// </summary>
        public string start_date
        {
            get { return _start_date; }
            set { _start_date = value; }
        }

        public string end_date
        {
            get { return _end_date; }
            set { _end_date = value; }
        }

        /// <summary>
        /// Returns only what was assigned; it is not computed from start_date or end_date, so
        /// changing those dates leaves this flag as it was.
        /// </summary>
        public bool Is_Datevalid
        {
            get { return _is_datevalid; }
            set { _is_datevalid = value; }
        }

        /// <summary>
        /// Nullable amounts use lifted operators: with vip_totamt null, vip_totamt + 10 is null and
        /// both vip_totamt &gt; 0 and vip_totamt == 0 are false.
        /// </summary>
        public decimal? vip_totamt
        {
            get { return _vip_totamt; }
            set { _vip_totamt = value; }
        }

        /// <summary>
        /// A string rather than a bool, so tests against it are exact, case-sensitive matches and a
        /// null value matches no flag string.
        /// </summary>
        public string is_integral
        {
            get { return _is_integral; }
            set { _is_integral = value; }
        }

        public decimal? vip_integral
        {
            get { return _vip_integral; }
            set { _vip_integral = value; }
        }

        /// <summary>
        /// On an unset record sale_nums + 1 is null, not 1; (sale_nums ?? 0) + 1 gives 1.
        /// </summary>
        public int? sale_nums
        {
            get { return _sale_nums; }
            set { _sale_nums = value; }
        }

        /// <summary>
        /// Nothing ties this flag to spare_amt, so spare_amt may hold a value whatever is_spare
        /// says.
        /// </summary>
        public string is_spare
        {
            get { return _is_spare; }
            set { _is_spare = value; }
        }

        public decimal? spare_amt
        {
            get { return _spare_amt; }
            set { _spare_amt = value; }
        }

        public string pub_branch
        {
            get { return _pub_branch; }
            set { _pub_branch = value; }
        }

        public string pub_date
        {
            get { return _pub_date; }
            set { _pub_date = value; }
        }

        public string vip_memo
        {
            get { return _vip_memo; }
            set { _vip_memo = value; }
        }

        /// <summary>
        /// Name fields sit beside their code fields (viptype_no, pub_branch) with nothing keeping
        /// each pair in step; changing a code leaves its name unchanged.
        /// </summary>
        public string viptype_name
        {
            get { return _viptype_name; }
            set { _viptype_name = value; }
        }

        public string pub_branch_name
        {
            get { return _pub_branch_name; }
            set { _pub_branch_name = value; }
        }

        /// <summary>
        /// add_cash and give_amt have no combined property here; add_cash + give_amt with 100 and
        /// null gives null, while (add_cash ?? 0) + (give_amt ?? 0) gives 100.
        /// </summary>
        public decimal? add_cash
        {

            get { return _add_cash; }
            set { _add_cash = value; }
        }

        public decimal? give_amt
        {
            get { return _give_amt; }
            set { _give_amt = value; }
        }

        public string add_memo
        {
            get { return _add_memo; }
            set { _add_memo = value; }
        }


        /// <summary>
        /// Nullable while jiajian_type is a plain int, so an unset record has a null amount but a
        /// type of 0, and that 0 cannot be told apart from an assigned 0.
        /// </summary>
        public decimal? jiajian_cons_amount
        {
            get { return _jiajian_cons_amount; }
            set { _jiajian_cons_amount = value; }
        }

       

        public int jiajian_type
        {
            get { return _jiajian_type; }
            set { _jiajian_type = value; }
        }

        /// <summary>
        /// oper_id, branch_no and deal_no are strings like SysPara.operId, SysPara.BranchNo and
        /// SysPara.DealNo, so values copy between them without conversion.
        /// </summary>
        public string oper_id
        {
            get { return _oper_id; }
            set { _oper_id = value; }
        }

        public string branch_no
        {
            get { return _branch_no; }
            set { _branch_no = value; }
        }

        public string pay_way_name
        {
            get { return _pay_way_name; }
            set { _pay_way_name = value; }
        }

        public string deal_no
        {
            get { return _deal_no; }
            set { _deal_no = value; }
        }

    }
}
