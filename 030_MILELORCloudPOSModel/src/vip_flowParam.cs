/*
 * Mirrors the vip_flow members with nullable types and no initial values, so every unset member
 * stays null. A caller can therefore tell an omitted value from zero, or from the "NULL" text that
 * vip_flow starts with.
 */
using System;

namespace MILELOR.Cloud.POS.Model
{
    public class vip_flowParam
    {
        public int? softid { get; set; }

        public int? flow_id { get; set; }

        public string vip_no { get; set; }

        public string branch_no { get; set; }

        public string jh_no { get; set; }

        public DateTime? oper_date { get; set; }

        public string oper_id { get; set; }

        public string oper_type { get; set; }

        public decimal? vip_integral { get; set; }

        public decimal? vip_amt { get; set; }

        public decimal? spare_cash { get; set; }

        public string sheet_no { get; set; }

        public string oper_txt { get; set; }
    }
}
