/*
 * Shapes for member debt and repayment results. VipDebtResult holds a member's total needpay_amt
 * with per-branch rp_vipdebtResult rows. VipRePayResult holds a needpay_amt with VipRePayItem
 * rows, each keyed by two sheet numbers.
 */
using System;
using System.Collections.Generic;

namespace MILELOR.Cloud.POS.Model
{
    public class VipRePayResult
    {
        public int softid { get; set; }
        public string vipNo { get; set; }
        public string operId { get; set; }
        /// <summary>
        /// Not initialised, so this list is null until assigned.
        /// </summary>
        public List<VipRePayItem> Item { get; set; }
        public decimal needpay_amt { get; set; }
    }

    public class VipRePayItem
    {
        /// <summary>
        /// Each item carries its own repay and needed amounts, both non-nullable and starting at 0.
        /// </summary>
        public string pvsheetno { get; set; }
        public string sheetno { get; set; }
        public decimal repay_amt { get; set; }
        public decimal needpay_amt { get; set; }
    }

    public class VipDebtResult
    {
        public int softid { get; set; }
        public string branchNo { get; set; }
        public string vipNo { get; set; }
        public decimal needpay_amt { get; set; }
        /// <summary>
        /// Not initialised, so this list is null until assigned.
        /// </summary>
        public List<rp_vipdebtResult> vipdebt { get; set; }
    }
	
	  public partial class rp_vipdebtResult
    {
        public string branch_no { get; set; }
        public decimal total_amt { get; set; }
        /// <summary>
        /// Nullable here, unlike the matching amount in VipRePayItem, so null and 0 must be
        /// handled separately.
        /// </summary>
        public decimal? repay_amt { get; set; }
    }
}
