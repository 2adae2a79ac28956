/*
 * Adds sheet, card, branch, operator, note and date fields to BaseParam.
 */
using System;

namespace MILELOR.Cloud.POS.ShopMall.Model.ParamModel
{
    public class VipCancelSheetParam : BaseParam
    {
        public string SheetNo { set; get; }

        public string VipNo { set; get; }

        public string BranchJg { set; get; }

        public string OperID { set; get; }

        /// <summary>
        /// SheetAmt and VipIntegral are strings here, unlike the decimal fields in
        /// VipRetSheetParam.
        /// </summary>
        public string SheetAmt { set; get; }

        public string VipIntegral { set; get; }

        public string Memo { set; get; }

        public DateTime sDateTime { set; get; }
    }
}
