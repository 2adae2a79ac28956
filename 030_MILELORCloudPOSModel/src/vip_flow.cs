/*
 * Row model for VIP card transaction flow records, where each public property reads and writes its
 * own private field with no checks. The fields start with preset values. The strings hold the
 * four-letter text "NULL", the nullable amounts hold 0, and the integers and the date take their
 * type defaults. As a result, an unset string is not a null reference. Null or empty checks will
 * not spot it, and any code that copies the values will pass the literal text along.
 */
using System;

namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// VIP卡交易流水表(VipCard_Flow)
    /// </summary>
    public class vip_flow
    {
        #region Model

        /// <summary>
        /// Value type without an initializer, so softid, like flow_id, is 0 until assigned.
        /// </summary>
        private int _softid;

        private int _flow_id;

        /// <summary>
        /// Initialised to the text "NULL", so string.IsNullOrEmpty on a fresh instance returns
        /// false for vip_no and every other string field here.
        /// </summary>
        private string _vip_no = "NULL";

        private string _branch_no = "NULL";

        private string _jh_no = "NULL";

        /// <summary>
        /// DateTime is a value type, so an unset oper_date is DateTime.MinValue rather than null,
        /// whereas vip_flowParam declares this member as DateTime?.
        /// </summary>
        private DateTime _oper_date;

        private string _oper_id = "NULL";

        private string _oper_type = "NULL";

        /// <summary>
        /// The nullable amount fields start at 0, so a new record shows zero integral, amount and
        /// spare cash until they are set. A later assignment can still make them null.
        /// </summary>
        private decimal? _vip_integral = 0M;

        private decimal? _vip_amt = 0M;

        private decimal? _spare_cash = 0M;

        private string _sheet_no = "NULL";

        /// <summary>
        /// Like the other string fields, oper_txt holds "NULL" until replaced, so text built from
        /// an unset record contains that word.
        /// </summary>
        private string _oper_txt = "NULL";


        public int softid
        {
            set { _softid = value; }
            get { return _softid; }
        }

        public int flow_id
        {
            set { _flow_id = value; }
            get { return _flow_id; }
        }

        public string vip_no
        {
            set { _vip_no = value; }
            get { return _vip_no; }
        }

        public string branch_no
        {
            set { _branch_no = value; }
            get { return _branch_no; }
        }

        public string jh_no
        {
            set { _jh_no = value; }
            get { return _jh_no; }
        }

        public DateTime oper_date
        {
            set { _oper_date = value; }
            get { return _oper_date; }
        }

        public string oper_id
        {
            set { _oper_id = value; }
            get { return _oper_id; }
        }

        public string oper_type
        {
            set { _oper_type = value; }
            get { return _oper_type; }
        }

        public decimal? vip_integral
        {
            set { _vip_integral = value; }
            get { return _vip_integral; }
        }

        public decimal? vip_amt
        {
            set { _vip_amt = value; }
            get { return _vip_amt; }
        }

        public decimal? spare_cash
        {
            set { _spare_cash = value; }
            get { return _spare_cash; }
        }

        public string sheet_no
        {
            set { _sheet_no = value; }
            get { return _sheet_no; }
        }

        public string oper_txt
        {
            set { _oper_txt = value; }
            get { return _oper_txt; }
        }
        #endregion Model

    }
}
