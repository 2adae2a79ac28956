namespace MILELOR.Cloud.POS.BLL.ShopMall
{
    /// <summary>
    /// wmb_type is a free string, and its values are not checked here.
    /// </summary>
    public class WMVipTypeInfoParam : BaseParam
    {
        /// <summary>
        /// 外卖类型
        /// </summary>
        public string wmb_type { get; set; }
    }
}
