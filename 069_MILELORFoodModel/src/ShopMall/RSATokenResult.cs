// Food-side copy of MILELOR.Cloud.POS.ShopMall.Model.ResultModel.RSATokenResult (004), for ZDUnitiy here:
// this layer cannot reference 004.
namespace MILELOR.Food.Model.ShopMall
{
    /// <summary>
    /// Holds the token reply as one string in GetRSATokenResult; the property name must match the
    /// reply field.
    /// </summary>
    public class RSATokenResult
    {
        public string GetRSATokenResult { get; set; }
    }
}
