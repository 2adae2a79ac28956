namespace MILELOR.Cloud.POS.Model.DalneNiaApiModel
{
    /// <summary>
    /// Whole-order refund response; the item-level variant is RefundFeeItemResponse.
    /// </summary>
    public class RefundFeeResponse
    {
        public string msg { get; set; }  
        public int code { get; set; } 
        /// <summary>
        /// Null when the response carries no data, so check before reading its fields.
        /// </summary>
        public RefundFeeResponseData data { get; set; }
        public bool success { get; set; }
    }

    /// <summary>
    /// 全单退
    /// </summary>
    public class RefundFeeResponseData
    {
        /// <summary>
        /// 退款金额
        /// </summary>
        public decimal refundAccuracyAmount { get; set; }
        /// <summary>
        /// 订单号
        /// </summary>
        public string orderNumber { get; set; }
        /// <summary>
        /// 退还税的小智宝
        /// </summary>
        public object taxChiobeansAmount { get; set; }
        /// <summary>
        /// （退款）冻结小智宝金额，例子：1元传参100，0.1元传10，0.01元传1
        /// </summary>
        public int freezeChiobeanAmout { get; set; }
        /// <summary>
        /// 退小返成功后，退购物达人销售额流水，支付成功后才有数据
        /// </summary>
        public object settlementRefundPv { get; set; }
        /// <summary>
        /// 退回积分抵扣金额
        /// </summary>
        public decimal deductionScoreAmount { get; set; }
        /// <summary>
        /// 是否是首单
        /// </summary>
        public bool isFirst { get; set; }
        /// <summary>
        /// 退小返订单号
        /// </summary>
        public object refundOrderNo { get; set; }
        /// <summary>
        /// 抵扣现金
        /// </summary>
        public int deductCashAmount { get; set; }
        /// <summary>
        /// 退还小智宝：example：1.34元，传值134
        /// </summary>
        public decimal refundPayChiobeansAmount { get; set; }
        /// <summary>
        /// 退款金额
        /// </summary>
        public decimal refundAmount { get; set; }
        /// <summary>
        /// 运费
        /// </summary>
        public int freightAmount { get; set; }
        /// <summary>
        ///首单还是返购： 返还消费人小智宝:CONSUMER（小智宝）;返还分享人小智宝:SHARER（小智宝）;返还消费人优惠券CONSUMER（优惠券）;返还分享人优惠券:SHARER（优惠券）
        /// </summary>
        public object firstType { get; set; }
        /// <summary>
        /// 积分不生效小智宝
        /// </summary>
        public decimal scoreNotEffectiveChiobeansAmount { get; set; }
        /// <summary>
        /// 最大可退款金额
        /// </summary>
        public int maxRefundableAmount { get; set; }
        /// <summary>
        /// 首单退款返销售额
        /// </summary>
        public object firstOrderRefundPv { get; set; }
        /// <summary>
        /// 退款返小智宝金额
        /// </summary>
        public decimal refundChiobeansAmount { get; set; }
        /// <summary>
        /// Has no description; as an object it receives a JSON token or null.
        /// </summary>
        public object firstOrderRefundProfitBeans { get; set; }
        /// <summary>
        /// 退小返成功后，退购物达人有效小智宝流水，支付成功后才有数据
        /// </summary>
        public object settlementRefundEffectiveBeans { get; set; }
        /// <summary>
        /// 运费退回小智宝
        /// </summary>
        public int freightChiobeansAmount { get; set; }
        /// <summary>
        /// 扣减小智宝金额：example：1.34元，传值134
        /// </summary>
        public decimal deductionChiobeansAmount { get; set; }
        /// <summary>
        /// 用户可用小智宝
        /// </summary>
        public int userAvaChiobeansAmount { get; set; }
        /// <summary>
        /// 退还税金额
        /// </summary>
        public object taxAmount { get; set; }
        /// <summary>
        /// 退款小智宝单号
        /// </summary>
        public object refundSn { get; set; }
        /// <summary>
        /// 是否是最后一大小返
        /// </summary>
        public bool lastRefund { get; set; }
    }

    /// <summary>
    /// 部分退
    /// </summary>
    public class RefundFeeItemResponse
    {
        /// <summary>
        /// Same envelope as RefundFeeResponse, but data has a different shape.
        /// </summary>
        public string msg { get; set; }
        public int code { get; set; }
        public RefundFeeItemData data { get; set; }
        public bool success { get; set; }
    }

    /// <summary>
    /// Compared with RefundFeeResponseData, several fields are object here: orderNumber,
    /// deductCashAmount, freightAmount, freightChiobeansAmount and userAvaChiobeansAmount. Callers
    /// must convert those tokens. freezeChiobeanAmout is a decimal here but an int in the
    /// whole-order type. This type adds suplsScoreChiobeansAmount and items.
    /// </summary>
    public class RefundFeeItemData
    {
        /// <summary>
        /// 退款金额
        /// </summary>
        public object refundAccuracyAmount { get; set; }
        /// <summary>
        /// 订单号
        /// </summary>
        public object orderNumber { get; set; }
        /// <summary>
        /// 退还税的小智宝
        /// </summary>
        public object taxChiobeansAmount { get; set; }
        /// <summary>
        /// （退款）冻结小智宝金额，例子：1元传参100，0.1元传10，0.01元传1
        /// </summary>
        public decimal freezeChiobeanAmout { get; set; }
        /// <summary>
        /// 退补偿积分小智宝数量
        /// </summary>
        public int suplsScoreChiobeansAmount { get; set; }
        /// <summary>
        /// 退小返成功后，退购物达人销售额流水，支付成功后才有数据
        /// </summary>
        public object settlementRefundPv { get; set; }
        /// <summary>
        /// 退回积分抵扣金额
        /// </summary>
        public decimal deductionScoreAmount { get; set; }
        /// <summary>
        /// 是否是首单
        /// </summary>
        public bool isFirst { get; set; }
        /// <summary>
        /// 退小返订单号
        /// </summary>
        public object refundOrderNo { get; set; }
        /// <summary>
        /// 抵扣现金
        /// </summary>
        public object deductCashAmount { get; set; }
        /// <summary>
        /// 退还小智宝：example：1.34元，传值134
        /// </summary>
        public decimal refundPayChiobeansAmount { get; set; }
        /// <summary>
        /// 退款金额
        /// </summary>
        public decimal refundAmount { get; set; }
        /// <summary>
        /// 运费
        /// </summary>
        public object freightAmount { get; set; }
        /// <summary>
        ///首单还是返购： 返还消费人小智宝:CONSUMER（小智宝）;返还分享人小智宝:SHARER（小智宝）;返还消费人优惠券CONSUMER（优惠券）;返还分享人优惠券:SHARER（优惠券）
        /// </summary>
        public object firstType { get; set; }
        /// <summary>
        /// 积分不生效小智宝
        /// </summary>
        public decimal scoreNotEffectiveChiobeansAmount { get; set; }
        /// <summary>
        /// 最大可退款金额
        /// </summary>
        public int maxRefundableAmount { get; set; }
        /// <summary>
        /// 首单退款返销售额
        /// </summary>
        public object firstOrderRefundPv { get; set; }
        /// <summary>
        /// 退款返小智宝金额
        /// </summary>
        public decimal refundChiobeansAmount { get; set; }
        /// <summary>
        /// Has no description; as an object it receives a JSON token or null.
        /// </summary>
        public object firstOrderRefundProfitBeans { get; set; }
        /// <summary>
        /// 退小返成功后，退购物达人有效小智宝流水，支付成功后才有数据
        /// </summary>
        public object settlementRefundEffectiveBeans { get; set; }
        /// <summary>
        /// 运费退回小智宝
        /// </summary>
        public object freightChiobeansAmount { get; set; }
        /// <summary>
        /// 扣减小智宝金额：example：1.34元，传值134
        /// </summary>
        public decimal deductionChiobeansAmount { get; set; }
        /// <summary>
        /// 用户可用小智宝
        /// </summary>
        public object userAvaChiobeansAmount { get; set; }
        /// <summary>
        /// 退还税金额
        /// </summary>
        public object taxAmount { get; set; }
        //退货商品的详细
        public Item[] items { get; set; }
        /// <summary>
        /// 退款小智宝单号
        /// </summary>
        public object refundSn { get; set; }
        /// <summary>
        /// 是否是最后一大小返
        /// </summary>
        public bool lastRefund { get; set; }
    }

    /// <summary>
    /// Same fields as RefundFeeItem but a separate type used in responses. salePrice is in fen, so
    /// 3.50 yuan is 350.
    /// </summary>
    public class Item
    {
        /// <summary>
        /// 销售价格(分)
        /// </summary>
        public decimal salePrice { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        public decimal qty { get; set; }
        /// <summary>
        /// 商品ID
        /// </summary>
        public string skuId { get; set; }
    }
}
