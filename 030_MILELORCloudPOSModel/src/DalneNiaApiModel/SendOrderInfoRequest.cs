namespace MILELOR.Cloud.POS.Model.DalneNiaApiModel
{
    /// <summary>
    /// paymentPrice and actualPaymentPrice are in fen: 25.80 yuan is sent as 2580. The discount
    /// amounts below have no stated unit. Both arrays are null until assigned.
    /// </summary>
    public class SendOrderInfoRequest
    {
        /// <summary>
        ///门店ID
        /// </summary>
        public string shopId { get; set; }
        /// <summary>
        /// 销售流水号
        /// </summary>
        public string saleNo { get; set; }
        /// <summary>
        /// 机器号
        /// </summary>
        public string cashNo { get; set; }
        /// <summary>
        /// 用户ID
        /// </summary>
        public string userId { get; set; }
        /// <summary>
        /// 商品总金额：单位：分
        /// </summary>
        public decimal paymentPrice { get; set; }
        /// <summary>
        /// 订单总计金额：单位：分
        /// </summary>
        public decimal actualPaymentPrice { get; set; }
        /// <summary>
        /// 商品列表
        /// </summary>
        public Orderitemlist[] orderItemList { get; set; }
        /// <summary>
        /// 支付方式列表
        /// </summary>
        public Paylist[] payList { get; set; }
        /// <summary>
        /// 优惠金额
        /// </summary>
        public decimal reduceAmount { get; set; }
        /// <summary>
        /// 平台优惠券
        /// </summary>
        public decimal platformAmount { get; set; }
        /// <summary>
        /// 会员折扣金额
        /// </summary>
        public decimal memberAmount { get; set; }
        /// <summary>
        /// 优惠券优惠金额
        /// </summary>
        public decimal shopCouponAmount { get; set; }
        /// <summary>
        /// 销售折扣金额
        /// </summary>
        public decimal discountAmount { get; set; }
        /// <summary>
        /// 虚拟券最低充值金额，平台优惠券满减金额
        /// </summary>
        public decimal platformCouponAmount { get; set; }
    }

    /// <summary>
    /// marketPrice and salePrice are in fen, but price and itemActualPaymentPrice have no stated
    /// unit. recTime is plain text with no format enforced.
    /// </summary>
    public class Orderitemlist
    {
        /// <summary>
        /// 销售流水里的verID  
        /// </summary>
        public string orderItemId { get; set; }
        /// <summary>
        /// 实际支付金额
        /// </summary>
        public decimal itemActualPaymentPrice { get; set; }
        /// <summary>
        /// 商品ID
        /// </summary>
        public string skuId { get; set; }
        /// <summary>
        /// 记录时间
        /// </summary>
        public string recTime { get; set; }
        /// <summary>
        /// 销售数量
        /// </summary>
        public decimal saleNum { get; set; }
        /// <summary>
        /// 标准价格
        /// </summary>
        public decimal price { get; set; }
        /// <summary>
        /// 市场价格（原价）（单位：分）
        /// </summary>
        public decimal marketPrice { get; set; }
        /// <summary>
        /// 销售价格(分) 当特价处理
        /// </summary>
        public decimal salePrice { get; set; }// 针对特价（特价和一般的商品要分开处理  ，设置System_SpecialType为特价的时候传 还有一个分摊的 scoreAmount会产生坑 不要乱加）
    }

    /// <summary>
    /// amount has no stated unit here; payType is sent as a free string.
    /// </summary>
    public class Paylist
    {
        public string payType { get; set; }
        public decimal amount { get; set; }
    }
}
