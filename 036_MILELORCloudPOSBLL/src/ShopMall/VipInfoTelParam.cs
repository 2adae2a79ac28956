namespace MILELOR.Cloud.POS.BLL.ShopMall
{
    /// <summary>
    /// 手机号码查询会员信息
    /// </summary>
    public class VipInfoTelParam : BaseParam
    {
        /// <summary>
        /// 会员电话
        /// </summary>
        public string Tel { get; set; }
    }
}
