// Food-side copy of MILELOR.Cloud.POS.ShopMall.Model.ResultModel.RequestResult (004), for ZDUnitiy here:
// this layer cannot reference 004.
namespace MILELOR.Food.Model.ShopMall
{
    /// <summary>
    /// Wraps the raw service reply as one string in SrvRequestResult, left for the caller to parse.
    /// </summary>
    public class RequestResult
    {
        public string SrvRequestResult { get; set; }
    }
}
