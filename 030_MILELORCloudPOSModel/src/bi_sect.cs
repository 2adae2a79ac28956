/*
 * Holds one time section of a merchant: a code, a name, a start time, and last_date and
 * last_change, each property storing its field unchanged.
 */
using System;

namespace MILELOR.Cloud.POS.Model
{
    public partial class bi_sect
    {
        #region  Set data

        private int _softid;
        public int softid
        {
            set { _softid = value; }
            get { return _softid; }
        }
        private string _sect_no;
        public string sect_no
        {
            set { _sect_no = value; }
            get { return _sect_no; }
        }
        private string _sect_name;
        public string sect_name
        {
            set { _sect_name = value; }
            get { return _sect_name; }
        }
        /// <summary>
        /// The start time is plain text, so its format is not checked here.
        /// </summary>
        private string _start_time;
        public string start_time
        {
            set { _start_time = value; }
            get { return _start_time; }
        }
        private System.Nullable<DateTime> _last_date;
        public System.Nullable<DateTime> last_date
        {
            set { _last_date = value; }
            get { return _last_date; }
        }
        /// <summary>
        /// Starts at 0 rather than null, so a new instance reports change 0 while last_date is
        /// still null.
        /// </summary>
        private System.Nullable<int> _last_change = 0;
        public System.Nullable<int> last_change
        {
            set { _last_change = value; }
            get { return _last_change; }
        }

        #endregion
    }
}
