/*
 * Adds card, branch, operator, sheet, note and date fields plus a decimal SheetAmt to BaseParam.
 */
using System;

namespace MILELOR.Cloud.POS.ShopMall.Model.ParamModel
{
    public class VipSaleSheetParam : BaseParam
    {
        public string VipNo { set; get; }
        public string BranchJg { set; get; }
        public string OperID { set; get; }
        public string SheetNo { set; get; }
        public decimal SheetAmt { set; get; }
        /// <summary>
        /// Nullable, so an unset integral stays null and can be told apart from an explicit zero.
        /// </summary>
        public decimal? VipIntegral { set; get; }
        public string Memo { set; get; }
        public DateTime sDateTime { set; get; }
    }
}
