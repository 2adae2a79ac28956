/*
 * Adds card, branch, operator, sheet and note strings, a decimal PayAmt and an sDateTime to
 * BaseParam; sDateTime is DateTime.MinValue unless set.
 */
using System;

namespace MILELOR.Cloud.POS.ShopMall.Model.ParamModel
{
    public class VipPayAmtParam : BaseParam
    {
        public string VipNo { set; get; }
        public string BranchJg { set; get; }
        public string OperID { set; get; }
        public string SheetNo { set; get; }
        public decimal PayAmt { set; get; }
        public string Memo { set; get; }
        public DateTime sDateTime { set; get; }
    }
}
