/*
 * Carries one sheet header: number, supplier, branch, amounts, operator, handler, dates, approval
 * flag, valid date, memo and status, plus a date range and the detail rows. Properties only pass
 * values to their backing fields. sheet_amt and order_amt are not derived from LstDetail, so
 * callers must keep totals and rows in step.
 */
using System;
using System.Collections.Generic;

namespace MILELOR.Food.Model
{
    public class po_masterParam : IParam
    {
        #region ++++ 结构体 ++++
        /// <summary>
        /// softid and branch_no take SysParam's values when each instance is built.
        /// </summary>
        private int _softid = SysParam.softId; 
        private string _sheet_no; 
        private string _sup_no; 
        private string _sup_name; 
        private string _branch_no = SysParam.BranchNo; 
        private string _branch_name; 
        /// <summary>
        /// Both amounts are nullable but start at 0.
        /// </summary>
        private decimal? _sheet_amt = 0;
        private decimal? _order_amt = 0;
        private string _oper_id; 
        private string _deal_man; 
        private DateTime? _oper_date; 
        private DateTime? _approve_date; 
        /// <summary>
        /// approve_flag starts as the string "0"; every other string field starts null.
        /// </summary>
        private string _approve_flag = "0"; 
        private DateTime? _valid_date; 
        private string _m_memo; 
        private string _order_status;
        #endregion ---- 结构体 ----
        #region ++++属性++++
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
        public string sup_no
        {
            get { return _sup_no; }
            set { _sup_no = value; }
        }
        public string sup_name
        {
            get { return _sup_name; }
            set { _sup_name = value; }
        }
        public string branch_no
        {
            get { return _branch_no; }
            set { _branch_no = value; }
        }
        public string branch_name
        {
            get { return _branch_name; }
            set { _branch_name = value; }
        }
        public decimal? sheet_amt
        {
            get { return _sheet_amt; }
            set { _sheet_amt = value; }
        }
        public decimal? order_amt
        {
            get { return _order_amt; }
            set { _order_amt = value; }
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
        /// <summary>
        /// oper_date, approve_date and valid_date are nullable and start null.
        /// </summary>
        public DateTime? oper_date
        {
            get { return _oper_date; }
            set { _oper_date = value; }
        }
        public DateTime? approve_date
        {
            get { return _approve_date; }
            set { _approve_date = value; }
        }
        /// <summary>
        /// Any string is accepted; nothing here checks it against known flag values or sets
        /// approve_date along with it.
        /// </summary>
        public string approve_flag
        {
            get { return _approve_flag; }
            set { _approve_flag = value; }
        }
        public DateTime? valid_date
        {
            get { return _valid_date; }
            set { _valid_date = value; }
        }
        public string m_memo
        {
            get { return _m_memo; }
            set { _m_memo = value; }
        }
        public string order_status
        {
            get { return _order_status; }
            set { _order_status = value; }
        }

        #endregion
        #region ++++  虚字段 ++++
        /// <summary>
        /// begindate and enddate have no backing fields and no defaults, so they start null.
        /// </summary>
        public DateTime? begindate { get; set; }
        public DateTime? enddate { get; set; }

        /// <summary>
        /// Starts null rather than empty, so check for null before iterating.
        /// </summary>
        public List<po_detailParam> LstDetail { get; set; }
        #endregion
    }
}
