namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 商品详细: one sale line in a scan payment's goods list (sent as JSON in goods_detail);
    /// the same fields as 079's TxPay goods_details. Price is in cents.
    /// </summary>
    public class goods_detail
    {
        /// <summary>
        /// 商品编号
        /// </summary>
        public string goods_id { set; get; }
        /// <summary>
        /// 商品名
        /// </summary>
        public string goods_name { set; get; }
        /// <summary>
        /// quantity
        /// </summary>
        public decimal quantity { set; get; }
        /// <summary>
        /// 金额
        /// </summary>
        public int price { set; get; }
    }
}
