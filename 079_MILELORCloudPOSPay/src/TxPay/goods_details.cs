namespace MILELOR.Cloud.POS.Pay.TxPay
{
    /// <summary>
    /// 商品详细
    /// </summary>
    public class goods_details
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
