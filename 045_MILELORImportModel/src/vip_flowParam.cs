/*
 * Carries the fields of one vip_flowParam entry: identifiers, branch, operator, sheet, text and
 * three decimal amounts. Every property is nullable, so each starts as null and a consumer can
 * tell an unset value from zero. Unlike in pos_master, oper_date is a typed DateTime? rather than
 * text.
 */
using System;

namespace MILELOR.Import.Model
{
    public class vip_flowParam
    {
        /// <summary>
        /// softid is int? here, while pos_master holds it as a string and bi_branch as a plain int,
        /// so values passed between these types need conversion and a null check.
        /// </summary>
        private int? _softid;
        public int? softid { get { return _softid; } set { _softid = value; } }
        private int? _flow_id;
        public int? flow_id { get { return _flow_id; } set { _flow_id = value; } }
        private string _vip_no;
        public string vip_no { get { return _vip_no; } set { _vip_no = value; } }
        private string _branch_no;
        public string branch_no { get { return _branch_no; } set { _branch_no = value; } }
        private string _jh_no;
        public string jh_no { get { return _jh_no; } set { _jh_no = value; } }
        private DateTime? _oper_date;
        public DateTime? oper_date { get { return _oper_date; } set { _oper_date = value; } }
        private string _oper_id;
        public string oper_id { get { return _oper_id; } set { _oper_id = value; } }
        private string _oper_type;
        public string oper_type { get { return _oper_type; } set { _oper_type = value; } }
        private decimal? _vip_integral;
        public decimal? vip_integral { get { return _vip_integral; } set { _vip_integral = value; } }
        private decimal? _vip_amt;
        public decimal? vip_amt { get { return _vip_amt; } set { _vip_amt = value; } }
        private decimal? _spare_cash;
        public decimal? spare_cash { get { return _spare_cash; } set { _spare_cash = value; } }
        private string _sheet_no;
        public string sheet_no { get { return _sheet_no; } set { _sheet_no = value; } }
        private string _oper_txt;
        public string oper_txt { get { return _oper_txt; } set { _oper_txt = value; } }
    }
}
