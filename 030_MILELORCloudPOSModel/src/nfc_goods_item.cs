namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 商品数据传输对象
    /// </summary>
    public class nfc_goods_item
    {
        /// <summary>
        /// 商品名
        /// </summary>
        public string title { get; set; }
        /// <summary>
        /// 价格（不支持小数）
        /// </summary>
        public string price { get; set; }
        /// <summary>
        /// 商品的外部编号
        /// </summary>
        public string outGoodsId { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        public string quantity { get; set; }
        
    }

  
}
