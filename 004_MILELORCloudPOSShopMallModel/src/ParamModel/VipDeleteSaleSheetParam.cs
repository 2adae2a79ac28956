/*
 * Adds sheet, card, branch, operator, amount and note strings to BaseParam; PayAmt is a string,
 * not a decimal.
 */
namespace MILELOR.Cloud.POS.ShopMall.Model.ParamModel
{
    public class VipDeleteSaleSheetParam : BaseParam
    {
        public string SheetNo { set; get; }
        public string VipNo { set; get; }
        public string BranchJg { set; get; }

        public string OperID { set; get; }

        public string PayAmt { set; get; }

        public string Memo { set; get; }
    }
}
