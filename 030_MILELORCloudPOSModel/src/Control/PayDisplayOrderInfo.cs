namespace MILELOR.Cloud.POS.Model.Control
{
    /// <summary>
    /// Same four amounts as PayDisplayModel plus FlowNo. Amounts default to 0 and FlowNo to null.
    /// </summary>
    public class PayDisplayOrderInfo
    {
        /// <summary>
        /// 支付-标准-实收
        /// </summary>
        public decimal Accepted   { get; set; }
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
        /// <summary>
        /// flowno
        /// </summary>
        public string FlowNo { get; set; }
    }
}
