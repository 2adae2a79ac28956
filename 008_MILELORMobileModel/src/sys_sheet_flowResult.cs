/*
 * Holds four values as plain get/set properties; softid and sheet_value are nullable ints so they
 * start null, and sheet_date is kept as a string.
 */
using MILELOR.DMSFrame.Entity;

namespace MILELOR.Mobile.Model
{
    public class sys_sheet_flowResult
    {
        int? _softid;
        public int? softid
        {
            set { this._softid = value; }
            get { return this._softid; }
        }
        string _sheet_id;
        public string sheet_id
        {
            set { this._sheet_id = value; }
            get { return this._sheet_id; }
        }
        /// <summary>
        /// Stored as text, not DateTime, so no date parsing or format check happens on assignment.
        /// </summary>
        string _sheet_date;
        public string sheet_date
        {
            set { this._sheet_date = value; }
            get { return this._sheet_date; }
        }
        int? _sheet_value;
        public int? sheet_value
        {
            set { this._sheet_value = value; }
            get { return this._sheet_value; }
        }
    }
}
