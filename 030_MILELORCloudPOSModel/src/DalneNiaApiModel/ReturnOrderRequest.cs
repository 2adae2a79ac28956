using System.Collections.Generic;

namespace MILELOR.Cloud.POS.Model.DalneNiaApiModel
{
    /// <summary>
    /// refundAmount has no stated unit. refundSuccess defaults to false, so it must be set to
    /// report a successful refund.
    /// </summary>
    public class ReturnOrderRequest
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
        /// 退款订单号
        /// </summary>
        public string refundSn { get; set; }
        /// <summary>
        /// 是否退款成功
        /// </summary>
        public bool refundSuccess { get; set; }
        /// <summary>
        /// 退款金额
        /// </summary>
        public decimal refundAmount { get; set; }
        /// <summary>
        /// 用户ID
        /// </summary>
        public string userId { get; set; }
    }

    public class ReturnOrderItemRequest : ReturnOrderRequest
    {
        /// <summary>
        /// A public field initialized to an empty list; Json.NET serializes it, so an unfilled
        /// request sends an empty array.
        /// </summary>
        public List<RefundFeeItem> items = new List<RefundFeeItem>();
    }
}
