/*
 * Adds card, operator, branch, sheet and note strings to BaseParam with three decimals, SheetAmt,
 * PayAmt and VipIntegral, each zero unless set.
 */
namespace MILELOR.Cloud.POS.ShopMall.Model.ParamModel
{
    public class VipRetSheetParam : BaseParam
    {
        public string VipNo { set; get; }
        public string OperID { set; get; }
        public string BranchJg { set; get; }

        public string SheetNo { set; get; }
        public decimal SheetAmt { set; get; }
        public decimal PayAmt { set; get; }
        public decimal VipIntegral { set; get; }
        public string Memo { set; get; }
    }
}
