namespace MILELOR.Cloud.POS.Model.Control
{
    /// <summary>
    /// Holds the same four amounts as PayDisplayOrderInfo but has no FlowNo; all default to 0.
    /// </summary>
    public class PayDisplayModel
    {
        /// <summary>
        /// 支付-标准-实收
        /// </summary>
        public decimal Accepted { get; set; }
        /// <summary>
        /// 支付-标准-找零
        /// </summary>
        public decimal GiveChange { get; set; }
        /// <summary>
        /// 支付-标准-应收
        /// </summary>
        public decimal Receivable { get; set; }
        /// <summary>
        /// 支付-标准-赠卡
        /// </summary>
        public decimal ZCAmt { get; set; }
    }
}
