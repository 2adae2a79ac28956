/*
 * Bundles Real_Amt and Vip_Type with one spec_amtfree_result and a list of spec_amtgive_result;
 * AmtFree and ListAmtGive both stay null until assigned.
 */
namespace MILELOR.Food.Model.PromotionModuleModel
{
    public class PromotionModel : IParam
    {
        public int? softid { get; set; } = SysParam.softId;

        public decimal Real_Amt { get; set; }

        public string Vip_Type { get; set; }

        public spec_amtfree_result AmtFree { get; set; }

        public System.Collections.Generic.List<spec_amtgive_result> ListAmtGive { get; set; }
    }
}
