namespace MILELOR.Food.POS.ServiceModel.WMVIP
{
    /// <summary>
    /// Payload for posting an offline purchase against a takeaway-platform member card.
    /// </summary>
    public class WMVipConsumptionDto
    {
        /// <summary>
        /// 徽收会员卡号
        /// </summary>
        public string aCardNo { get; set; }
        /// <summary>
        /// 徽收流水号
        /// </summary>
        public string aFlowNo { get; set; }
        /// <summary>
        ///消费总额
        /// </summary>
        public double aTotalAmt { get; set; }
        /// <summary>
        /// 实际支付金额
        /// </summary>
        public double aRealAmt { get; set; }
        /// <summary>
        /// 储值支付金额
        /// </summary>
        public double aBalanceAmt { get; set; }
        /// <summary>
        /// 是否积分 0是 1否
        /// </summary>
        public int aIsPoint { get; set; }
        /// <summary>
        /// 积分支付金额
        /// </summary>
        public double aPointAmt { get; set; }
        /// <summary>
        /// 现金支付金额
        /// </summary>
        public double aCashAmt { get; set; }
        /// <summary>
        /// 反充退现金
        /// </summary>
        public double aReturnCashAmt { get; set; }
        /// <summary>
        /// 折扣比例 如果商品在会员活动中则此折扣无效
        /// </summary>
        public int aDiscount { get; set; } = 100;
        /// <summary>
        /// 操作员ID
        /// </summary>
        public string aOperId { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string aRemark { get; set; } = "线下消费";

    }
}
