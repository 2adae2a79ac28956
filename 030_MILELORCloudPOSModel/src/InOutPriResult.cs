/*
 * InOutPriParam holds the inputs (softid, branch_jg, oper_id, sheetNo, voucherNo, supNo, itemId,
 * unitNo and one type selector per value). InOutPriResult holds three nullable decimals for one
 * softid, supNo, itemId and unitNo. PIInfo bundles one pi_masterResult with its list of
 * pi_detailResult rows, plus softid, branch_jg and an int Trade.
 */
using System.Collections.Generic;

namespace MILELOR.Cloud.POS.Model
{
    public class InOutPriResult
    {
        public int softid { get; set; }
        public string supNo { get; set; }
        public int itemId { get; set; }
        public string unitNo { get; set; }
        public decimal? orgPrc { get; set; }
        public decimal? realPrc { get; set; }
        public decimal? salePrc { get; set; }
    }

    public class InOutPriParam
    {
        public int softid { get; set; }

        public string branch_jg { get; set; }

        public string oper_id { get; set; }

        public string sheetNo { get; set; }
        public string voucherNo { get; set; }
        public string supNo { get; set; }

        public int itemId { get; set; }
        public string unitNo { get; set; }

        /// <summary>
        /// Each of the three selectors starts as the string "-1", so a caller that sets none still
        /// sends a value rather than null.
        /// </summary>
        public string OrgPriType { get; set; } = "-1";
        public string RealPriType { get; set; } = "-1";
        public string SalePriType { get; set; } = "-1";
    }

    public class PIInfo
    {
        public int softid { get; set; }
        public string branch_jg { get; set; }
        public int Trade { get; set; }
        public pi_masterResult Master { get; set; }
        public List<pi_detailResult> Details { get; set; }
    }

}
