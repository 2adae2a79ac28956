namespace MILELOR.Cloud.POS.BLL.ShopMall
{
    /// <summary>
    /// 查询会员是否可以赠送积分
    /// </summary>
    public  class BranchCanIntegral:BaseParam
    {
        /// <summary>
        /// 会员卡号
        /// </summary>
        public string VipNo { get; set; }
        /// <summary>
        /// 分店机构号
        /// </summary>
        public string BranchJg { get; set; }
    }
}
