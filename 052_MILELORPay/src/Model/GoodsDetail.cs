namespace MILELOR.Pay.Model
{
    /// <summary>
    /// 商品
    /// </summary>
    public class GoodsDetail
    {
        /// <summary>
        /// 商品编号
        /// </summary> 
        public string goods_id { get; set; } = string.Empty;

        /// <summary>
        /// 微信侧商品编码
        /// </summary>
        public string wxpay_goods_id { get; set; } = string.Empty;

        /// <summary>
        /// 商品名称
        /// </summary> 
        public string goods_name { get; set; } = string.Empty;

        /// <summary>
        /// 数量
        /// </summary>
        public int quantity { get; set; }

        /// <summary>
        /// 单价（金额：分）
        /// </summary> 
        public int price { get; set; }
    }
}
