/*
 * Adds one Type_id string to BaseParam, null unless set.
 */
namespace MILELOR.Cloud.POS.ShopMall.Model.ParamModel
{
    public class VipTypeInfoParam : BaseParam
    {
        public string Type_id { set; get; }
    }
}
