/*
 * Carries one sheet record as sixteen settable properties, each a bare get/set over its own
 * private field with no validation or change tracking. String and nullable members start as null
 * and softid starts at 0. approve_flag is the only member with a non-null starting value. Whatever
 * is last assigned is exactly what a reader gets back.
 */
using System;

namespace MILELOR.Mobile.Model
{
    public class fh_master
    {
        /// <summary>
        /// softid is an Int32 with no initializer, so an unset softid is 0 and cannot be told apart
        /// from an assigned 0.
        /// </summary>
        private Int32 _softid;

        public Int32 softid
        {
	        get { return _softid;}
	        set { _softid = value;}
        }
        private String _sheet_no;

        public String sheet_no
        {
	        get { return _sheet_no;}
	        set { _sheet_no = value;}
        }
        private String _branch_no;

        public String branch_no
        {
	        get { return _branch_no;}
	        set { _branch_no = value;}
        }
        private String _d_branch_no;

        public String d_branch_no
        {
	        get { return _d_branch_no;}
	        set { _d_branch_no = value;}
        }
        private String _voucher_no;

        public String voucher_no
        {
	        get { return _voucher_no;}
	        set { _voucher_no = value;}
        }
        private String _deal_man;

        public String deal_man
        {
	        get { return _deal_man;}
	        set { _deal_man = value;}
        }
        private String _oper_id;

        public String oper_id
        {
	        get { return _oper_id;}
	        set { _oper_id = value;}
        }
        /// <summary>
        /// oper_date and approve_date are DateTime?, so both stay null until assigned. Readers must
        /// check HasValue before taking Value.
        /// </summary>
        private DateTime? _oper_date;

        public DateTime? oper_date
        {
	        get { return _oper_date;}
	        set { _oper_date = value;}
        }
        /// <summary>
        /// sheet_amt is left null when no amount has been assigned, and here null and 0 are
        /// distinct.
        /// </summary>
        private Decimal? _sheet_amt;

        public Decimal? sheet_amt
        {
	        get { return _sheet_amt;}
	        set { _sheet_amt = value;}
        }
        private String _m_memo;

        public String m_memo
        {
	        get { return _m_memo;}
	        set { _m_memo = value;}
        }
        /// <summary>
        /// approve_flag starts as "0", so a new instance already reports "0" without any
        /// assignment. mo_masterResult's approve_flag has no initializer and starts as null.
        /// </summary>
        private String _approve_flag = "0";

        public String approve_flag
        {
	        get { return _approve_flag;}
	        set { _approve_flag = value;}
        }
        private String _approve_man;

        public String approve_man
        {
	        get { return _approve_man;}
	        set { _approve_man = value;}
        }
        private DateTime? _approve_date;

        public DateTime? approve_date
        {
	        get { return _approve_date;}
	        set { _approve_date = value;}
        }
        private String _cm_branch;

        public String cm_branch
        {
	        get { return _cm_branch;}
	        set { _cm_branch = value;}
        }
        private String _computer_name;
	
        public String computer_name
        {
	        get { return _computer_name;}
	        set { _computer_name = value;}
        }
        private String _appr_text;
	
        public String appr_text
        {
	        get { return _appr_text;}
	        set { _appr_text = value;}
        }
    }
}
