/*
 * Holds one operator log entry as a serializable set of properties. Each property reads and writes
 * its own private field, except softid, which is auto-implemented.
 */
using System;

namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// Marked serializable so runtime formatters can persist an instance. They capture its fields,
    /// including the private ones below and softid's hidden backing field.
    /// </summary>
    [Serializable]
    public  class pos_t_operator_logParam
    {
        /// <summary>
        /// flow_no is a decimal and _oper_date a non-nullable DateTime, so a new instance holds 0
        /// and DateTime.MinValue until they are set. All string fields start as null.
        /// </summary>
        private decimal _flow_no;
        private string _casher_no;
        private DateTime _oper_date;
        private string _power_man;
        private string _oper_type;
        private string _dj_no;
        private string _jh;
        private string _oper_text;
        private string _other1;
        private string _other2;
        private string _other3;
        private string _branch_no;
        public int softid { get; set; }
        public decimal flow_no { get { return _flow_no; } set { _flow_no = value; } }

        public string casher_no { get { return _casher_no; } set { _casher_no = value; } }
        public DateTime oper_date { get { return _oper_date; } set { _oper_date = value; } }
        public string power_man { get { return _power_man; } set { _power_man = value; } }
        public string oper_type { get { return _oper_type; } set { _oper_type = value; } }
        public string dj_no { get { return _dj_no; } set { _dj_no = value; } }
        public string jh { get { return _jh; } set { _jh = value; } }
        public string oper_text { get { return _oper_text; } set { _oper_text = value; } }
        public string other1 { get { return _other1; } set { _other1 = value; } }
        public string other2 { get { return _other2; } set { _other2 = value; } }
        public string other3 { get { return _other3; } set { _other3 = value; } }
        public string branch_no { get { return _branch_no; } set { _branch_no = value; } }

    }
}
