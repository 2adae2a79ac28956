namespace MILELOR.Cloud.POS.BLL.ShopMall
{
    /// <summary>
    /// 获取卡信息参数实体
    /// </summary>
    public class StampInfoParam:BaseParam
    {
        /// <summary>
        /// 消册卡编码
        /// </summary>
        public string StampNo { get; set; }
    }
}
