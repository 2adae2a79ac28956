/*
 * Holds a sheet header as get/set properties over private fields with no checks. It shares
 * sheet_no, voucher_no and m_memo with the lines in fh_detail. approve_flag starts as "0", while
 * approve_man and approve_date start null.
 */
using System;

namespace MILELOR.Mobile.Model.DBModel
{
    public class fh_master
    {
        /// <summary>
        /// softid is a non-nullable int, so a new header reads 0 rather than null.
        /// </summary>
        private int _softid;
        public int softid
        {
            set { _softid = value; }
            get { return _softid; }
        }
        private string _sheet_no;
        public string sheet_no
        {
            set { _sheet_no = value; }
            get { return _sheet_no; }
        }
        private string _branch_no;
        public string branch_no
        {
            set { _branch_no = value; }
            get { return _branch_no; }
        }
        private string _d_branch_no;
        public string d_branch_no
        {
            set { _d_branch_no = value; }
            get { return _d_branch_no; }
        }
        private string _voucher_no;
        public string voucher_no
        {
            set { _voucher_no = value; }
            get { return _voucher_no; }
        }
        private string _deal_man;
        public string deal_man
        {
            set { _deal_man = value; }
            get { return _deal_man; }
        }
        private string _oper_id;
        public string oper_id
        {
            set { _oper_id = value; }
            get { return _oper_id; }
        }
        private DateTime? _oper_date;
        public DateTime? oper_date
        {
            set { _oper_date = value; }
            get { return _oper_date; }
        }
        /// <summary>
        /// Starts null and is not computed from any fh_detail amounts, so whoever loads or builds
        /// the header must set it.
        /// </summary>
        private decimal? _sheet_amt;
        public decimal? sheet_amt
        {
            set { _sheet_amt = value; }
            get { return _sheet_amt; }
        }
        private string _m_memo;
        public string m_memo
        {
            set { _m_memo = value; }
            get { return _m_memo; }
        }
        /// <summary>
        /// Defaults to the string "0", unlike pf_t_pick_out_master.approve_flag, which starts null.
        /// Code that compares against "0" therefore sees a fresh fh_master differently from a fresh
        /// pick-out header.
        /// </summary>
        private string _approve_flag = "0";
        public string approve_flag
        {
            set { _approve_flag = value; }
            get { return _approve_flag; }
        }
        private string _approve_man;
        public string approve_man
        {
            set { _approve_man = value; }
            get { return _approve_man; }
        }
        /// <summary>
        /// Nothing ties approve_date or approve_man to approve_flag, so changing the flag leaves
        /// them as they were.
        /// </summary>
        private DateTime? _approve_date;
        public DateTime? approve_date
        {
            set { _approve_date = value; }
            get { return _approve_date; }
        }


    }
}
