using System.Collections.Generic;

namespace MILELOR.Cloud.POS.Model.DalneNiaApiModel
{
    /// <summary>
    /// Shared base for whole-order refund requests and, through RefundFeeItemRequest, item refunds.
    /// </summary>
    public  class RefundFeeRequest  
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
        /// 用户ID
        /// </summary>
        public string userId { get; set; }
    }

    public class RefundFeeItemRequest : RefundFeeRequest
    {
        /// <summary>
        /// A public field, not a property, initialized to an empty list; Json.NET serializes it, so
        /// an unfilled request sends an empty array.
        /// </summary>
        public List<RefundFeeItem>  items = new List<RefundFeeItem>();
    }

    /// <summary>
    /// qty is a decimal, so fractional quantities fit. salePrice is in fen despite the decimal
    /// type: 3.50 yuan is 350.
    /// </summary>
    public class RefundFeeItem
    {
        /// <summary>
        /// 商品ID
        /// </summary>
        public string skuId { get; set; }
        /// <summary>
        /// 退货数量
        /// </summary>
        public decimal qty{ get; set; }
        /// <summary>
        /// 销售价格(分)
        /// </summary>
        public decimal salePrice { get; set; }
    }
}
