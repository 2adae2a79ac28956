namespace MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.Deal.DTO_Deal
{
    /// <summary>
    /// One payment line of a transaction. One transaction can return several of these, one per
    /// payment.
    /// </summary>
    public class DealFlowsRep
    {
        /// <summary>
        /// 支付类型
        /// </summary>
        public string pay_way { get; set; }
        /// <summary>
        /// 支付金额
        /// </summary>
        public decimal pay_amt { get; set; }
        /// <summary>
        /// 交易类型
        /// </summary>
        public string deal_type { get; set; }
    }
}
