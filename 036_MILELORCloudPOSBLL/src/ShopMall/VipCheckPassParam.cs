namespace MILELOR.Cloud.POS.BLL.ShopMall
{
    /// <summary>
    /// 会员密码校验参数实体
    /// </summary>
    public class VipCheckPassParam : BaseParam
    {
        /// <summary>
        /// 密码
        /// </summary>
        public string Pass { get; set; }
        /// <summary>
        /// 会员卡号
        /// </summary>
        public string VipNo { get; set; }
    }
}
