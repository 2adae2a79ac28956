/*
 * Adds one VipNo string to BaseParam, null unless set.
 */
namespace MILELOR.Cloud.POS.ShopMall.Model.ParamModel
{
    public class VipInfoParam : BaseParam
    {
        public string VipNo { set; get; }
    }
}
