/*
 * Points-multiplier setting entity per branch and member type, with a date range, a week string, a
 * multiplier and a rate type. The values are held in private fields behind plain accessors, with
 * initializer defaults.
 */
using System;

namespace MILELOR.Food.Model
{
    /// <summary>
    /// 积分倍数设定
    /// </summary>
    public class vip_integraldou
    {
        /// <summary>
        /// Copied from SysParam.softId at construction.
        /// </summary>
        private int _softid=SysParam.softId;
        public int softid
        {
            get { return _softid; }
            set { _softid = value; }
        }
        private int _dou_id;
        public int dou_id
        {
            get { return _dou_id; }
            set { _dou_id = value; }
        }
        /// <summary>
        /// dou_type and rate_type both default to the text "00".
        /// </summary>
        private string _dou_type="00";
        public string dou_type
        {
            get { return _dou_type; }
            set { _dou_type = value; }
        }
        private string _branch_no;
        public string branch_no
        {
            get { return _branch_no; }
            set { _branch_no = value; }
        }
        private string _viptype_no;
        public string viptype_no
        {
            get { return _viptype_no; }
            set { _viptype_no = value; }
        }
        /// <summary>
        /// start_date and end_date have no default, so a new setting reads null for both until
        /// assigned.
        /// </summary>
        private System.Nullable<DateTime> _start_date;
        public System.Nullable<DateTime> start_date
        {
            get { return _start_date; }
            set { _start_date = value; }
        }
        private System.Nullable<DateTime> _end_date;
        public System.Nullable<DateTime> end_date
        {
            get { return _end_date; }
            set { _end_date = value; }
        }
        /// <summary>
        /// Defaults to seven '1' characters; the accessors do not check its length or contents, so
        /// any string can be stored.
        /// </summary>
        private string _week_str="1111111";
        public string week_str
        {
            get { return _week_str; }
            set { _week_str = value; }
        }
        /// <summary>
        /// Starts at 1 rather than 0, so a new setting carries a multiplier of one until changed;
        /// it can still be set to null.
        /// </summary>
        private System.Nullable<decimal> _dou_nums=1;
        public System.Nullable<decimal> dou_nums
        {
            get { return _dou_nums; }
            set { _dou_nums = value; }
        }
        private string _rate_type="00";
        public string rate_type
        {
            get { return _rate_type; }
            set { _rate_type = value; }
        }
        private System.Nullable<DateTime> _last_date;
        public System.Nullable<DateTime> last_date
        {
            get { return _last_date; }
            set { _last_date = value; }
        }
        /// <summary>
        /// last_change starts at 0, while last_date stays null.
        /// </summary>
        private System.Nullable<int> _last_change=0;
        public System.Nullable<int> last_change
        {
            get { return _last_change; }
            set { _last_change = value; }
        }

    }
}
