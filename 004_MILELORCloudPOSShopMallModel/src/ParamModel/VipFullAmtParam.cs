/*
 * Adds card, operator, branch, salesman, pay-way and note strings plus two decimal amounts,
 * FullAmt and GiveAmt, to BaseParam; both default to zero.
 */
namespace MILELOR.Cloud.POS.ShopMall.Model.ParamModel
{
    public class VipFullAmtParam : BaseParam
    {
        public string VipNo { set; get; }
        public string OperID { set; get; }
        public string BranchJg { set; get; }
        public decimal FullAmt { get; set; }
        public decimal GiveAmt { get; set; }
        public string Memo { set; get; }
        public string SaleMan { set; get; }

        public string PayWay { set; get; }
    }
}
