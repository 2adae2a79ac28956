/*
 * Holds one locally stored queue ticket; softid, branch_jg and both dates use explicit backing
 * fields, and softid and branch_jg are read from SysParam when the object is created.
 */
using System;

namespace MILELOR.Food.Model.RowNumber
{
    public class pos_sortdata_local : IParam
    {
        public int softid { get { return _softid; } set { _softid = value; } }
        public string branch_jg { get { return _branch_jg; } set { _branch_jg = value; } }
        public string rownum_no { get; set; }
        public Nullable<DateTime> create_date { get { return _create_date; } set { _create_date = value; } }
        public string sortcls_no { get; set; }
        public Nullable<DateTime> sort_date { get { return _sort_date; } set { _sort_date = value; } }
        public int man_nums { get; set; }
        public string cust_name { get; set; }
        public string cust_tel { get; set; }
        /// <summary>
        /// is_use, is_up and is_phone are strings rather than bools, so their flag values are
        /// whatever text the caller stores.
        /// </summary>
        public string is_use { get; set; }
        public string is_up { get; set; }
        public int Digit { get; set; }
        public string is_phone { get; set; }
        /// <summary>
        /// These backing fields have no initialiser, so create_date and sort_date start null.
        /// </summary>
        private Nullable<DateTime> _create_date;
        private Nullable<DateTime> _sort_date;
        private int _softid = SysParam.softId;
        private string _branch_jg = SysParam.BranchNo;
    }
}
