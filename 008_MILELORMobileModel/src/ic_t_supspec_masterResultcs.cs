/*
 * Carries three data shapes: a wide sheet record with field-initialized defaults, a search
 * parameter, and a small branch/operator parameter. Every property except sup_name reads and
 * writes a private backing field with no logic. Field initializers run when the object is
 * constructed, so an object initializer or a later setter overrides those defaults.
 */
using System;
namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// A fresh instance starts with the flag strings at "0" and most nullable decimals at 0 rather
    /// than null. softid is 0, bc_amt is 0m, and the remaining strings and DateTime? values are
    /// null.
    /// </summary>
    public class ic_t_supspec_masterResultcs
    {
        private int _softid;
        private string _sheet_no;
        private string _branch_no;
        private string _sup_no;
        /// <summary>
        /// Nullable dates make an unset value read as null rather than DateTime.MinValue. Callers
        /// can therefore test HasValue to tell "not set" apart.
        /// </summary>
        private DateTime? _start_date;
        private DateTime? _end_date;
        /// <summary>
        /// Time parts are strings kept apart from start_date and end_date. Nothing combines or
        /// parses them.
        /// </summary>
        private string _start_time;
        private string _end_time;
        private string _oper_id;
        private DateTime? _oper_date;
        private string _approve_flag;
        private DateTime? _approve_date;
        private string _approve_man;
        private string _cm_branch;
        /// <summary>
        /// Initialized to 0, so max_change.HasValue is true on a new object. Assigning null later
        /// makes it null, and reading .Value then throws InvalidOperationException.
        /// </summary>
        private decimal? _max_change = 0;
        private string _other1;
        private string _other2;
        private string _other3;
        private decimal? _num1 = 0;
        private decimal? _num2 = 0;
        private decimal? _num3 = 0;
        private string _sale_no;
        /// <summary>
        /// spec_type, sour_type, remote_flag, account_flag, enable_flag and settle_flag start as
        /// the string "0". cm_flag, print_flag and sheet_status have no initializer and start as
        /// null.
        /// </summary>
        private string _spec_type = "0";
        private string _sour_type = "0";
        private string _cm_flag;
        private decimal? _local_change = 0;
        private DateTime? _local_date;
        private string _remote_flag = "0";
        private decimal? _old_change = 0;
        private string _create_branch;
        private string _account_flag = "0";
        private string _enable_flag = "0";
        private DateTime? _account_date;
        /// <summary>
        /// Unlike the neighbouring decimal? fields, bc_amt is a plain decimal. It can never be null
        /// and reads 0m until set.
        /// </summary>
        private decimal _bc_amt = 0;
        private string _settle_flag = "0";
        private string _print_flag;
        private string _sheet_status;

        public int softid
        {
            get { return _softid; }
            set { _softid = value; }
        }

        public string sheet_no
        {
            get { return _sheet_no; }
            set { _sheet_no = value; }
        }

        public string branch_no
        {
            get { return _branch_no; }
            set { _branch_no = value; }
        }

        public string sup_no
        {
            get { return _sup_no; }
            set { _sup_no = value; }
        }
        /// <summary>
        /// An auto-implemented property whose storage is not among the fields listed above. It
        /// defaults to null.
        /// </summary>
        public string sup_name { get; set; }
        public DateTime? start_date
        {
            get { return _start_date; }
            set { _start_date = value; }
        }

        public DateTime? end_date
        {
            get { return _end_date; }
            set { _end_date = value; }
        }

        public string start_time
        {
            get { return _start_time; }
            set { _start_time = value; }
        }

        public string end_time
        {
            get { return _end_time; }
            set { _end_time = value; }
        }

        public string oper_id
        {
            get { return _oper_id; }
            set { _oper_id = value; }
        }

        public DateTime? oper_date
        {
            get { return _oper_date; }
            set { _oper_date = value; }
        }

        public string approve_flag
        {
            get { return _approve_flag; }
            set { _approve_flag = value; }
        }

        public DateTime? approve_date
        {
            get { return _approve_date; }
            set { _approve_date = value; }
        }

        public string approve_man
        {
            get { return _approve_man; }
            set { _approve_man = value; }
        }

        public string cm_branch
        {
            get { return _cm_branch; }
            set { _cm_branch = value; }
        }

        /// <summary>
        /// The getter hands back the nullable as stored. Arithmetic with a null operand yields
        /// null; for example, max_change 5 plus null gives null, not 5.
        /// </summary>
        public decimal? max_change
        {
            get { return _max_change; }
            set { _max_change = value; }
        }

        public string other1
        {
            get { return _other1; }
            set { _other1 = value; }
        }

        public string other2
        {
            get { return _other2; }
            set { _other2 = value; }
        }

        public string other3
        {
            get { return _other3; }
            set { _other3 = value; }
        }

        public decimal? num1
        {
            get { return _num1; }
            set { _num1 = value; }
        }

        public decimal? num2
        {
            get { return _num2; }
            set { _num2 = value; }
        }

        public decimal? num3
        {
            get { return _num3; }
            set { _num3 = value; }
        }

        public string sale_no
        {
            get { return _sale_no; }
            set { _sale_no = value; }
        }

        public string spec_type
        {
            get { return _spec_type; }
            set { _spec_type = value; }
        }

        public string sour_type
        {
            get { return _sour_type; }
            set { _sour_type = value; }
        }

        public string cm_flag
        {
            get { return _cm_flag; }
            set { _cm_flag = value; }
        }

        /// <summary>
        /// local_change and old_change are independent values. Nothing here compares them with
        /// max_change or updates one when another changes.
        /// </summary>
        public decimal? local_change
        {
            get { return _local_change; }
            set { _local_change = value; }
        }

        public DateTime? local_date
        {
            get { return _local_date; }
            set { _local_date = value; }
        }

        public string remote_flag
        {
            get { return _remote_flag; }
            set { _remote_flag = value; }
        }

        public decimal? old_change
        {
            get { return _old_change; }
            set { _old_change = value; }
        }

        public string create_branch
        {
            get { return _create_branch; }
            set { _create_branch = value; }
        }

        public string account_flag
        {
            get { return _account_flag; }
            set { _account_flag = value; }
        }

        public string enable_flag
        {
            get { return _enable_flag; }
            set { _enable_flag = value; }
        }

        public DateTime? account_date
        {
            get { return _account_date; }
            set { _account_date = value; }
        }

        /// <summary>
        /// The setter takes a non-nullable decimal, so code that maps a nullable source onto bc_amt
        /// must supply a value.
        /// </summary>
        public decimal bc_amt
        {
            get { return _bc_amt; }
            set { _bc_amt = value; }
        }

        /// <summary>
        /// Defaults to "0" from its initializer. Any other string is accepted without checking.
        /// </summary>
        public string settle_flag
        {
            get { return _settle_flag; }
            set { _settle_flag = value; }
        }

        /// <summary>
        /// 单据状态
        /// </summary>
        public string sheet_status
        {
            get { return _sheet_status; }
            set { _sheet_status = value; }
        }
        /// <summary>
        /// 打印标记
        /// </summary>
        public string print_flag
        {
            get { return _print_flag; }
            set { _print_flag = value; }
        }
    }

    /// <summary>
    /// softid here is int?, so null can mean "not supplied". In AppTransParam and the record above,
    /// softid is a plain int that reads 0 when unset.
    /// </summary>
    public class GoodsOthersParam
    {
        private int? _softid;
        public int? softid
        {
            get { return _softid; }
            set { _softid = value; }
        }

        /// <summary>
        /// query, type, branch_no and sech_key are stored untouched, with no trimming, and are null
        /// until assigned.
        /// </summary>
        private string _query;
        public string query
        {
            get { return _query; }
            set { _query = value; }
        }

        private string _type;
        public string type
        {
            get { return _type; }
            set { _type = value; }
        }

        private string _branch_no;
        public string branch_no
        {
            get { return _branch_no; }
            set { _branch_no = value; }
        }

        private string _sech_key;
        public string sech_key
        {
            get { return _sech_key; }
            set { _sech_key = value; }
        }
    }

    /// <summary>
    /// Holds three values with no defaults beyond 0 for softid and null for the two strings.
    /// </summary>
    public class AppTransParam
    {
        private int _softid;
        public int softid
        {
            get { return _softid; }
            set { _softid = value; }
        }

        private string _branch_no;
        public string branch_no
        {
            get { return _branch_no; }
            set { _branch_no = value; }
        }

        private string _oper_id;
        public string oper_id
        {
            get { return _oper_id; }
            set { _oper_id = value; }
        }
    }


}
