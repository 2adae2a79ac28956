/*
 * Holds a single SimpleCode string and does not derive from BaseParam.
 */
namespace MILELOR.Cloud.POS.ShopMall.Model.ParamModel
{
    public class RSAToken
    {
        public string SimpleCode { set; get; } 
    }
}
