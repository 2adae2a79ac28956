namespace MILELOR.Cloud.POS.BLL.ShopMall
{
    /// <summary>
    /// 卡号查询会员信息
    /// </summary>
    public class VipInfoParam : BaseParam
    {
        /// <summary>
        /// 会员卡号
        /// </summary>
        public string VipNo { get; set; }
    }
}
