/*
 * Same fields as VipPayAmtParam plus a decimal PayGiveAmt beside PayAmt; both amounts are zero and
 * sDateTime DateTime.MinValue unless set.
 */
using System;

namespace MILELOR.Cloud.POS.ShopMall.Model.ParamModel
{
    public class VipPosSalePayParam : BaseParam
    {
        public string VipNo { set; get; }
        public string BranchJg { set; get; }
        public string OperID { set; get; }
        public string SheetNo { set; get; }
        public decimal PayAmt { set; get; }
        public decimal PayGiveAmt { set; get; }

        public string Memo { set; get; }
        public DateTime sDateTime { set; get; }
    }
}
