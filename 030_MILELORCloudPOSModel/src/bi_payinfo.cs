/*
 * Describes one payment method for a merchant: code, name and type, several text flags, an
 * optional default value and zk_rate, and last_date and last_change. Each property stores and
 * returns its private field unchanged, with no checks.
 */
using System;

namespace MILELOR.Cloud.POS.Model
{
    public partial class bi_payinfo
    {

        #region  Set data

        private int _softid;
        public int softid
        {
            set { _softid = value; }
            get { return _softid; }
        }
        private string _pay_way;
        public string pay_way
        {
            set { _pay_way = value; }
            get { return _pay_way; }
        }
        private string _pay_name;
        public string pay_name
        {
            set { _pay_name = value; }
            get { return _pay_name; }
        }
        private string _pay_type;
        public string pay_type
        {
            set { _pay_type = value; }
            get { return _pay_type; }
        }
        private System.Nullable<DateTime> _last_date;
        public System.Nullable<DateTime> last_date
        {
            set { _last_date = value; }
            get { return _last_date; }
        }
        /// <summary>
        /// last_date and last_change are nullable and start null, so a record never stamped has
        /// neither a date nor a change number.
        /// </summary>
        private System.Nullable<int> _last_change;
        public System.Nullable<int> last_change
        {
            set { _last_change = value; }
            get { return _last_change; }
        }
        /// <summary>
        /// is_system, display_flag, is_integral and is_zk are strings, so the type does not limit
        /// them to fixed flag values.
        /// </summary>
        private string _is_system;
        public string is_system
        {
            set { _is_system = value; }
            get { return _is_system; }
        }
        private Nullable<decimal> _default_value;
        public System.Nullable<decimal> default_value
        {
            set { _default_value = value; }
            get { return _default_value; }
        }
        private string _display_flag;
        public string display_flag
        {
            set { _display_flag = value; }
            get { return _display_flag; }
        }

        private string _is_integral;
        public string is_integral
        {
            set { _is_integral = value; }
            get { return _is_integral; }
        }

        private string _is_zk;
        public string is_zk
        {
            set { _is_zk = value; }
            get { return _is_zk; }
        }

        /// <summary>
        /// Nullable&lt;decimal&gt; and System.Nullable&lt;decimal&gt; name the same type; zk_rate
        /// stays independent of is_zk, and setting one never changes the other.
        /// </summary>
        private Nullable<decimal> _zk_rate;
        public Nullable<decimal> zk_rate
        {
            set { _zk_rate = value; }
            get { return _zk_rate; }
        }

        #endregion
    }
}
