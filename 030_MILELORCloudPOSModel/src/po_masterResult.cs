/*
 * Holds a sheet header: sheet number, supplier, branch, amounts, operator and handler codes, three
 * nullable dates, and string status flags. It also carries display names for the supplier, branch,
 * operator and handler.
 */
using System;

namespace MILELOR.Cloud.POS.Model
{
    public class po_masterResult
    {
        public int? softid { get; set; }
        public string sheet_no { get; set; }
        public string sup_no { get; set; }
        public string branch_no { get; set; }
        public decimal? sheet_amt { get; set; }
        public decimal? order_amt { get; set; }
        public string oper_id { get; set; }
        public string deal_man { get; set; }
        /// <summary>
        /// The three dates are nullable, so an unset date is null rather than DateTime.MinValue.
        /// </summary>
        public DateTime? oper_date { get; set; }
        public DateTime? approve_date { get; set; }
        public DateTime? valid_date { get; set; }
        public string approve_flag { get; set; }
        public string m_memo { get; set; }
        public string ret_flag { get; set; }
        public string order_status { get; set; }
        public int? guid { get; set; }

        /// <summary>
        /// The name members sit beside the codes they describe, and nothing here fills one from the
        /// other.
        /// </summary>
        public string sup_name { get; set; }
        public string branch_name { get; set; }
        public string oper_name { get; set; }
        public string deal_man_name { get; set; }

        public po_masterResult()
        {
        }
    }
}
