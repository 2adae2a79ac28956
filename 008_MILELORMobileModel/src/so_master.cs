/*
 * Holds one record of values as a mutable serializable data object whose properties read and write
 * their backing fields directly, with no validation or computed members. Unlike so_detail, some
 * fields here are non-nullable or start with a set value, so a new instance is not all null:
 * softid reads 0, two dates read DateTime.MinValue, sheet_amt starts at 0 and approve_flag starts
 * as the string "0".
 */
namespace MILELOR.Mobile.Model
{
    using System;

    [Serializable]
    public class so_master
    {
        /// <summary>
        /// A plain int, so an unset value reads 0 and cannot be told apart from a real 0, unlike
        /// the nullable softid in so_detail.
        /// </summary>
        private int _softid;
        private string _sheet_no;
        private string _order_sheet;
        private string _cust_no;
        private string _branch_no;
        /// <summary>
        /// Starts at 0 rather than null, yet the field stays nullable, so a caller can still assign
        /// null.
        /// </summary>
        private System.Nullable<decimal> _sheet_amt = 0;
        /// <summary>
        /// Field initializers run only through construction. An instance that the runtime formatter
        /// rebuilds takes this value, and the 0 above, from the stream instead, because that path
        /// runs no constructor or initializer.
        /// </summary>
        private string _approve_flag = "0";
        private string _oper_id;
        private string _deal_man;
        /// <summary>
        /// Non-nullable, so an unset date reads as DateTime.MinValue, and code that needs to mean
        /// "no date" must check for that value.
        /// </summary>
        private DateTime _oper_date;
        private DateTime _pay_date;
        private string _m_memo;
        /// <summary>
        /// The only date in the class that can hold no value; it stays null until assigned.
        /// </summary>
        private DateTime? _approve_date;
        private string _ret_flag;

        public so_master()
        {

        }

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

        public string cust_no
        {
            get { return _cust_no; }
            set { _cust_no = value; }
        }

        public string order_sheet
        {
            get { return _order_sheet; }
            set { _order_sheet = value; }
        }

        public System.Nullable<decimal> sheet_amt
        {
            get { return _sheet_amt; }
            set { _sheet_amt = value; }
        }

        public string approve_flag
        {
            get { return _approve_flag; }
            set { _approve_flag = value; }
        }

        public string oper_id
        {
            get { return _oper_id; }
            set { _oper_id = value; }
        }

        public string deal_man
        {
            get { return _deal_man; }
            set { _deal_man = value; }
        }

        public DateTime oper_date
        {
            get { return _oper_date; }
            set { _oper_date = value; }
        }

        public DateTime pay_date
        {
            get { return _pay_date; }
            set { _pay_date = value; }
        }

        public string m_memo
        {
            get { return _m_memo; }
            set { _m_memo = value; }
        }

        public DateTime? approve_date
        {
            get { return _approve_date; }
            set { _approve_date = value; }
        }

        public string ret_flag
        {
            get { return _ret_flag; }
            set { _ret_flag = value; }
        }

        private string _cm_branch;
        public string cm_branch
        {
            get { return _cm_branch; }
            set { _cm_branch = value; }
        }

        private string _jh;
        public string jh
        {
            get { return _jh; }
            set { _jh = value; }
        }

        private string _send_addr;
        public string send_addr
        {
            get { return _send_addr; }
            set { _send_addr = value; }
        }

        private string _ystype_no;
        public string ystype_no
        {
            get { return _ystype_no; }
            set { _ystype_no = value; }
        }

        private string _computer_name;
        public string computer_name
        {
            get { return _computer_name; }
            set { _computer_name = value; }
        }

        private string _appr_text;
        public string appr_text
        {
            get { return _appr_text; }
            set { _appr_text = value; }
        }

        private string _coin_no;
        public string coin_no
        {
            get { return _coin_no; }
            set { _coin_no = value; }
        }
    }
}
