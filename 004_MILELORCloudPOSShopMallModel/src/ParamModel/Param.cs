/*
 * Carries Token, Action and ParmJson as plain strings; ParmJson is not parsed here.
 */
namespace MILELOR.Cloud.POS.ShopMall.Model.ParamModel
{
    public class Param
    {
        public string Token { get; set; }
        public string Action { set; get; }

        public string ParmJson { set; get; }
    }
}
