/*
 * Pairs a Pass string with a VipNo on top of BaseParam.
 */
namespace MILELOR.Cloud.POS.ShopMall.Model.ParamModel
{
    public class VipCheckPassParam : BaseParam
    {
        public string Pass { set; get; }
        public string VipNo { set; get; }
    }
}
