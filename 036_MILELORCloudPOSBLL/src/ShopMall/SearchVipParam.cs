namespace MILELOR.Cloud.POS.BLL.ShopMall
{
    /// <summary>
    /// 查询会员实体
    /// </summary>
    public class SearchVipParam : BaseParam
    {
        /// <summary>
        /// 会员卡号
        /// </summary>
        public string VipNo { get; set; }
        /// <summary>
        /// 会员名
        /// </summary>
        public string VipName { get; set; }
        /// <summary>
        /// 会员电话
        /// </summary>
        public string Tel { get; set; }
        /// <summary>
        /// 会员生日
        /// </summary>
        public string VipBirth { get; set; }
        /// <summary>
        /// 动态条件
        /// </summary>
        public string Where { get; set; }
    }
}
