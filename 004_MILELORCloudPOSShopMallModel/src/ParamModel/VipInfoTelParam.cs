/*
 * Adds one Tel string to BaseParam, null unless set.
 */
namespace MILELOR.Cloud.POS.ShopMall.Model.ParamModel
{
    public class VipInfoTelParam : BaseParam
    {
        public string Tel { set; get; }
    }
}
