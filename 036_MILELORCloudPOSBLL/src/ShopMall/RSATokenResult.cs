namespace MILELOR.Cloud.POS.BLL.ShopMall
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
