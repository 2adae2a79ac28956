namespace MILELOR.Cloud.POS.BLL.ShopMall
{
    /// <summary>
    /// 备用
    /// </summary>
    public class Param
    {
        /// <summary>
        /// Token
        /// </summary>
        public string Token { get; set; }
        /// <summary>
        /// 操作方法
        /// </summary>
        public string Action { get; set; }
        /// <summary>
        /// 参数
        /// </summary>
        public string ParmJson { get; set; }
    }
}
