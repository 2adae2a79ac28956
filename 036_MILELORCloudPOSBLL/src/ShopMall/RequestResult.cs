namespace MILELOR.Cloud.POS.BLL.ShopMall
{
    /// <summary>
    /// Wraps the raw service reply as one string in SrvRequestResult, left for the caller to parse.
    /// </summary>
    public class RequestResult
    {
        public string SrvRequestResult { get; set; }
    }
}
