/*
 * Holds one record's values as independent get/set properties backed by private fields, with no
 * validation, conversion or cross-field rules, so any mix of values, including nulls, can be
 * stored. Dates, valid_day and all strings are nullable, while softid is a plain int.
 */
using System;
using MILELOR.DMSFrame.Entity;

namespace MILELOR.Mobile.Model
{
    public class plan_masterResult
    {
        /// <summary>
        /// Non-nullable, unlike SechParam.softid: a new instance reports 0 here until assigned, so
        /// 0 cannot be told apart from a missing value.
        /// </summary>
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
        string _branch_no;
        public string branch_no
        {
            set { this._branch_no = value; }
            get { return this._branch_no; }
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
        /// <summary>
        /// Nullable DateTime, so an unset date reads as null instead of DateTime.MinValue.
        /// </summary>
        DateTime? _oper_date;
        public DateTime? oper_date
        {
            set { this._oper_date = value; }
            get { return this._oper_date; }
        }
        /// <summary>
        /// Independent of approve_flag: nothing here keeps the approval date and flag consistent,
        /// so either can be set without the other.
        /// </summary>
        DateTime? _approve_date;
        public DateTime? approve_date
        {
            set { this._approve_date = value; }
            get { return this._approve_date; }
        }
        /// <summary>
        /// Stored as decimal? rather than an integer type, so fractional values and null are both
        /// accepted without rounding.
        /// </summary>
        decimal? _valid_day;
        public decimal? valid_day
        {
            set { this._valid_day = value; }
            get { return this._valid_day; }
        }
        string _approve_man;
        public string approve_man
        {
            set { this._approve_man = value; }
            get { return this._approve_man; }
        }
        string _other1;
        public string other1
        {
            set { this._other1 = value; }
            get { return this._other1; }
        }
        string _other2;
        public string other2
        {
            set { this._other2 = value; }
            get { return this._other2; }
        }
        /// <summary>
        /// Kept as a free string; the class imposes no set of allowed values, so any text, empty or
        /// null, is stored as given.
        /// </summary>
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
        string _other3;
        public string other3
        {
            set { this._other3 = value; }
            get { return this._other3; }
        }
        string _cm_branch;
        public string cm_branch
        {
            set { this._cm_branch = value; }
            get { return this._cm_branch; }
        }
        string _computer_name;
        public string computer_name
        {
            set { this._computer_name = value; }
            get { return this._computer_name; }
        }
        string _appr_text;
        public string appr_text
        {
            set { this._appr_text = value; }
            get { return this._appr_text; }
        }
        string _sale_no;
        public string sale_no
        {
            set { this._sale_no = value; }
            get { return this._sale_no; }
        }
    }
}
