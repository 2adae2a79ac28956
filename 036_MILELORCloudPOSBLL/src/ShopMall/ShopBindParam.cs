namespace MILELOR.Cloud.POS.BLL.ShopMall
{
    /// <summary>
    /// 绑定设备参数实体
    /// </summary>
    public class ShopBindParam:BaseParam
    {
        /// <summary>
        /// 盒子类型
        /// </summary>
        public string software { get; set; }
        /// <summary>
        /// 盒子版本号
        /// </summary>
        public string versionMumber { get; set; }
        /// <summary>
        /// 绑定码
        /// </summary>
        public string bindCode { get; set; }
    }
}
