namespace MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.Deal.DTO_Deal
{
    /// <summary>
    /// Payment summary for an order deal. yfSum is a count, not an amount, and pay_amt is the money
    /// total.
    /// </summary>
    public class OrderGoodsAmtInfoRep
    {
        public int softid { get; set; }
        /// <summary>
        /// 支付金额
        /// </summary>
        public decimal pay_amt { get; set; }
        /// <summary>
        /// 支付类型
        /// </summary>
        public string pay_way { get; set; }
        /// <summary>
        /// 计数
        /// </summary>
        public int yfSum { get; set; }
    }
}
