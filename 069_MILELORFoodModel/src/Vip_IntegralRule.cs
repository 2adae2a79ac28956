/*
 * Member points rule entity made of plain properties over private fields, with defaults set by the
 * field initializers and no logic in any accessor.
 */
using System;

namespace MILELOR.Food.Model
{
    /// <summary>
    /// 会员积分规则实体
    /// </summary>
    public class Vip_IntegralRule
    {

        /// <summary>
        /// Copied from SysParam.softId when the rule object is constructed; later changes to the
        /// static value do not reach existing rules.
        /// </summary>
        private int _softid = SysParam.softId;
        public int softid
        {
            get { return _softid; }
            set { _softid = value; }
        }
        private int _rule_id;
        public int rule_id
        {
            get { return _rule_id; }
            set { _rule_id = value; }
        }
        /// <summary>
        /// rule_type and rate_type both start as the text "00", so comparisons are against strings,
        /// not numbers.
        /// </summary>
        private string _rule_type = "00";
        public string rule_type
        {
            get { return _rule_type; }
            set { _rule_type = value; }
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
        private string _data_no;
        public string data_no
        {
            get { return _data_no; }
            set { _data_no = value; }
        }
        /// <summary>
        /// New rules have is_integral set to the text "1" unless the caller changes it.
        /// </summary>
        private string _is_integral = "1";
        public string is_integral
        {
            get { return _is_integral; }
            set { _is_integral = value; }
        }
        /// <summary>
        /// Nullable, but starts at 0 rather than null, so a fresh rule reads 0 until null is
        /// assigned explicitly; more_amt and last_change follow the same pattern.
        /// </summary>
        private System.Nullable<decimal> _integral_rate = 0;
        public System.Nullable<decimal> integral_rate
        {
            get { return _integral_rate; }
            set { _integral_rate = value; }
        }
        private string _rate_type = "00";
        public string rate_type
        {
            get { return _rate_type; }
            set { _rate_type = value; }
        }
        private System.Nullable<decimal> _more_amt = 0;
        public System.Nullable<decimal> more_amt
        {
            get { return _more_amt; }
            set { _more_amt = value; }
        }
        /// <summary>
        /// Unlike the numeric fields, last_date has no default and stays null until set.
        /// </summary>
        private System.Nullable<DateTime> _last_date;
        public System.Nullable<DateTime> last_date
        {
            get { return _last_date; }
            set { _last_date = value; }
        }
        private System.Nullable<int> _last_change = 0;
        public System.Nullable<int> last_change
        {
            get { return _last_change; }
            set { _last_change = value; }
        }
    }
}
