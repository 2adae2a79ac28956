namespace MILELOR.Cloud.POS.Model.DalneNiaApiModel
{
    /// <summary>
    /// Same four identifying fields as RefundFeeRequest but a separate type, so changes to one do
    /// not carry over to the other.
    /// </summary>
    public class RevokeRequest
    {
        /// <summary>
        ///门店ID
        /// </summary>
        public string shopId { get; set; }
        /// <summary>
        /// 机器号
        /// </summary>
        public string cashNo { get; set; }
        /// <summary>
        /// 订单号
        /// </summary>
        public string saleNo { get; set; }
        /// <summary>
        /// 用户号
        /// </summary>
        public string userId { get; set; }
    }
}
