namespace MILELOR.Cloud.POS.BLL.ShopMall
{
    /// <summary>
    /// 销售数据导入（自动升级模块）
    /// </summary>
    public class ImportParam : UPBaseParam
    {
        /// <summary>
        /// 销售信息json
        /// </summary>
        public string JsonInfo { get; set; }
    }
}
