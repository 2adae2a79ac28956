/*
 * Adds one wmb_type string to BaseParam, null unless set.
 */
namespace MILELOR.Cloud.POS.ShopMall.Model.ParamModel
{
    public class WMVipTypeInfoParam : BaseParam
    {
        public string wmb_type { set; get; }
    }
}
