/*
 * Holds one record's values as plain get/set properties over private fields, with no validation or
 * computed members. softid is a plain int defaulting to 0; amounts and dates are nullable so
 * missing values read as null, and every string starts null.
 */
using System;
using MILELOR.DMSFrame.Entity;

namespace MILELOR.Mobile.Model
{
    public class ro_masterResult
    {
        int _softid;
        public int softid
        {
            set { this._softid = value; }
            get { return this._softid; }
        }
        string _sheet_no;
        public string sheet_no
        {
            set { this._sheet_no = value; }
            get { return this._sheet_no; }
        }
        string _voucher_no;
        public string voucher_no
        {
            set { this._voucher_no = value; }
            get { return this._voucher_no; }
        }
        string _cust_no;
        public string cust_no
        {
            set { this._cust_no = value; }
            get { return this._cust_no; }
        }
        string _branch_no;
        public string branch_no
        {
            set { this._branch_no = value; }
            get { return this._branch_no; }
        }
        /// <summary>
        /// sheet_amt and repay_amt are stored separately and nothing here relates them, so a
        /// repay_amt of 150 with a sheet_amt of 100 is kept unchanged; any check or difference must
        /// be computed by the caller.
        /// </summary>
        decimal? _sheet_amt;
        public decimal? sheet_amt
        {
            set { this._sheet_amt = value; }
            get { return this._sheet_amt; }
        }
        decimal? _repay_amt;
        public decimal? repay_amt
        {
            set { this._repay_amt = value; }
            get { return this._repay_amt; }
        }
        string _oper_id;
        public string oper_id
        {
            set { this._oper_id = value; }
            get { return this._oper_id; }
        }
        string _deal_man;
        public string deal_man
        {
            set { this._deal_man = value; }
            get { return this._deal_man; }
        }
        DateTime? _oper_date;
        public DateTime? oper_date
        {
            set { this._oper_date = value; }
            get { return this._oper_date; }
        }
        DateTime? _approve_date;
        public DateTime? approve_date
        {
            set { this._approve_date = value; }
            get { return this._approve_date; }
        }
        /// <summary>
        /// pay_date has no link in code to oper_date or approve_date; no ordering between the three
        /// dates is enforced.
        /// </summary>
        DateTime? _pay_date;
        public DateTime? pay_date
        {
            set { this._pay_date = value; }
            get { return this._pay_date; }
        }
        string _approve_flag;
        public string approve_flag
        {
            set { this._approve_flag = value; }
            get { return this._approve_flag; }
        }
        string _m_memo;
        public string m_memo
        {
            set { this._m_memo = value; }
            get { return this._m_memo; }
        }
        /// <summary>
        /// Plain string like approve_flag; setting it does not clear or alter any other property.
        /// </summary>
        string _del_flag;
        public string del_flag
        {
            set { this._del_flag = value; }
            get { return this._del_flag; }
        }
    }
}
