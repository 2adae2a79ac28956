/*
 * Adds one Where string to BaseParam; nothing here checks its content.
 */
namespace MILELOR.Cloud.POS.ShopMall.Model.ParamModel
{
    public class VipInfoWhereParam : BaseParam
    {
        public string Where { set; get; }
    }
}
