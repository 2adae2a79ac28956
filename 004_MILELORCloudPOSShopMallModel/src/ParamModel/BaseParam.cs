/*
 * Supplies bizType, DB and JsonData to each param class derived from it.
 */
namespace MILELOR.Cloud.POS.ShopMall.Model.ParamModel
{
    public class BaseParam
    {
        public string bizType { set; get; }
        public string DB { set; get; }
        public bool JsonData { set; get; }
    }
}
