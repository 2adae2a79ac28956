namespace MILELOR.Cloud.POS.BLL.ShopMall
{
    /// <summary>
    /// 基类
    /// </summary>
    public class BaseParam:ZDParam
    {
        /// <summary>
        /// 活动类型
        /// </summary>
        public string bizType { get; set; }
    }
}
