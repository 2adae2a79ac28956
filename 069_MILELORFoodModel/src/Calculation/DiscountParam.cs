/*
 * Carries the inputs for a discount step as plain settable properties: two flags plus IsPosBar, a
 * sort number, two decimal amounts, branch and member numbers, and the sale and member objects.
 */
namespace MILELOR.Food.Model.Calculation
{
    public class DiscountParam : IParamEx
    {
        public bool ISFind { get; set; }
        public int sheet_sort { get; set; }
        public decimal discount { get; set; }
        public string branchNo { get; set; }
        public decimal FreeAmt { get; set; }
        public string Vip_no { get; set; }
        public bool ISPosTrade { get; set; }
        public bool IsPosBar { get; set; }
        public PosSaleParam PosSale { get; set; }
        public MILELOR.Food.Model.ShopMall.ZDVipInfo VipInfo { get; set; }
    }
}
