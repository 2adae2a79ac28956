/*
 * Stores one pm_t_dmspec_master record as public properties over private fields, with no
 * constructor, validation or derived values. Fields keep whatever is assigned, including a
 * start_date later than end_date, because nothing compares them. Unlike mo_detail and vip_lqtype
 * it has no [Serializable] attribute.
 */
using System;

namespace MILELOR.Mobile.Model
{
    public class pm_t_dmspec_master
    {
        /// <summary>
        /// softid is a non-nullable int and reads 0 on a new instance.
        /// </summary>
        private int _softid;
        public int softid
        {
            get { return _softid; }
            set { _softid = value; }
        }
        private string _sheet_no;
        public string sheet_no
        {
            set { _sheet_no = value; }
            get { return _sheet_no; }
        }
        private string _peridos_no;
        public string peridos_no
        {
            set { _peridos_no = value; }
            get { return _peridos_no; }
        }
        private string _dm_memo;
        public string dm_memo
        {
            set { _dm_memo = value; }
            get { return _dm_memo; }
        }
        /// <summary>
        /// The date fields are DateTime?, so unset dates are null, and callers must check HasValue
        /// before reading .Value.
        /// </summary>
        private DateTime? _start_date;
        public DateTime? start_date
        {
            set { _start_date = value; }
            get { return _start_date; }
        }
        private DateTime? _end_date;
        public DateTime? end_date
        {
            set { _end_date = value; }
            get { return _end_date; }
        }
        private DateTime? _oper_date;
        public DateTime? oper_date
        {
            set { _oper_date = value; }
            get { return _oper_date; }
        }
        private string _oper_id;
        public string oper_id
        {
            set { _oper_id = value; }
            get { return _oper_id; }
        }
        /// <summary>
        /// approve_flag, approve_date and approve_man are set independently; changing the flag does
        /// not fill in or clear the date or the name.
        /// </summary>
        private string _approve_flag;
        public string approve_flag
        {
            set { _approve_flag = value; }
            get { return _approve_flag; }
        }
        private DateTime? _approve_date;
        public DateTime? approve_date
        {
            set { _approve_date = value; }
            get { return _approve_date; }
        }
        private string _approve_man;
        public string approve_man
        {
            set { _approve_man = value; }
            get { return _approve_man; }
        }
        private string _memo;
        public string memo
        {
            set { _memo = value; }
            get { return _memo; }
        }
        /// <summary>
        /// other1 to other3 and num1 to num3 are three extra strings and three nullable decimals,
        /// all null until set. The class gives them no further meaning.
        /// </summary>
        private string _other1;
        public string other1
        {
            set { _other1 = value; }
            get { return _other1; }
        }
        private string _other2;
        public string other2
        {
            set { _other2 = value; }
            get { return _other2; }
        }
        private string _other3;
        public string other3
        {
            set { _other3 = value; }
            get { return _other3; }
        }
        private decimal? _num1;
        public decimal? num1
        {
            set { _num1 = value; }
            get { return _num1; }
        }
        private decimal? _num2;
        public decimal? num2
        {
            set { _num2 = value; }
            get { return _num2; }
        }
        private decimal? _num3;
        public decimal? num3
        {
            set { _num3 = value; }
            get { return _num3; }
        }
        private string _create_branch;
        public string create_branch
        {
            set { _create_branch = value; }
            get { return _create_branch; }
        }
        /// <summary>
        /// local_date is nullable like the other dates and is not filled from oper_date.
        /// </summary>
        private DateTime? _local_date;
        public DateTime? local_date
        {
            set { _local_date = value; }
            get { return _local_date; }
        }
        /// <summary>
        /// org_flag starts as "0", so a new instance has a value here while stop_flag, the next
        /// flag, starts null.
        /// </summary>
        private string _org_flag = "0";
        public string org_flag
        {
            set { _org_flag = value; }
            get { return _org_flag; }
        }
        private string _stop_flag;
        public string stop_flag
        {
            set { _stop_flag = value; }
            get { return _stop_flag; }
        }


        /// <summary>
        /// Both fields are declared before either property. That order has no effect on behavior,
        /// and both read null until set.
        /// </summary>
        private string _computer_name;
        private string _appr_text;
        public string computer_name
        {
            get { return _computer_name; }
            set { _computer_name = value; }
        }
        public string appr_text
        {
            get { return _appr_text; }
            set { _appr_text = value; }
        }
    }
}
