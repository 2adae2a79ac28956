/*
 * Holds one record's values as plain properties, each backed by a private field. No setter checks
 * or converts its value, so any caller can set and read the properties independently, in any
 * order. Only work_amt has a starting value; every other field starts at its type's default.
 */
using System;

namespace MILELOR.Cloud.POS.Model
{
    public class pos_deal
    {
        private int _softid;
        public int softid
        {
            set { _softid = value; }
            get { return _softid; }
        }
        private string _deal_no;
        public string deal_no
        {
            set { _deal_no = value; }
            get { return _deal_no; }
        }
        private string _jh_no;
        public string jh_no
        {
            set { _jh_no = value; }
            get { return _jh_no; }
        }
        private string _branch_no;
        public string branch_no
        {
            set { _branch_no = value; }
            get { return _branch_no; }
        }
        private string _oper_id;
        public string oper_id
        {
            set { _oper_id = value; }
            get { return _oper_id; }
        }
        /// <summary>
        /// Stored as text, not parsed, so nothing checks the format or that it comes before
        /// end_date.
        /// </summary>
        private string _start_date;
        public string start_date
        {
            set { _start_date = value; }
            get { return _start_date; }
        }
        /// <summary>
        /// Starts at 0 instead of null, so a new instance reports a zero amount until a caller
        /// assigns null explicitly.
        /// </summary>
        private decimal? _work_amt = 0M;
        public decimal? work_amt
        {
            set { _work_amt = value; }
            get { return _work_amt; }
        }

        private string _end_date;
        public string end_date
        {
            set { _end_date = value; }
            get { return _end_date; }
        }
        private string _appr_flag;
        public string appr_flag
        {
            set { _appr_flag = value; }
            get { return _appr_flag; }
        }
        /// <summary>
        /// Unlike start_date and end_date, this is a nullable DateTime, and it stays null until
        /// set.
        /// </summary>
        private DateTime? _appr_date;
        public DateTime? appr_date
        {
            set { _appr_date = value; }
            get { return _appr_date; }
        }
        /// <summary>
        /// Has no initializer, so it starts null, unlike work_amt.
        /// </summary>
        private decimal? _deal_amt;
        public decimal? deal_amt
        {
            set { _deal_amt = value; }
            get { return _deal_amt; }
        }

    }
}
