namespace MILELOR.Cloud.POS.BLL.ShopMall
{
    /// <summary>
    /// Holds the box code used for the token.
    /// </summary>
    public class RSAToken
    {
        /// <summary>
        /// 盒子编号
        /// </summary>
        public string SimpleCode { get; set; }
    }
}
