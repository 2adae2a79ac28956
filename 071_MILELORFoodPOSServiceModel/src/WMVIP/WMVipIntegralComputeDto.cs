namespace MILELOR.Food.POS.ServiceModel.WMVIP
{
    /// <summary>
    /// Payload for adding or moving points on a member card outside a purchase.
    /// </summary>
    public class WMVipIntegralComputeDto
    {
        /// <summary>
        /// 会员卡号
        /// </summary>
        public string aCardNo { get; set; }
        /// <summary>
        /// 流水号
        /// </summary>
        public string aFlowNo { get; set; }
        /// <summary>
        ///移动积分
        /// </summary>
        public int aIntegral { get; set; }
        /// <summary>
        /// 操作员id
        /// </summary>
        public string aOperId { get; set; }
        /// <summary>
        ///备注
        /// </summary>
        public string aRemark { get; set; } = "线下积分";

    }
}
