namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// 物料售价表
    /// </summary>
    public class biCustPrice
    {
        /// <summary>
        /// 物料主键
        /// </summary>
        public string item_id { get; set; }
        /// <summary>
        /// 客户编号
        /// </summary>
        public string cust_no { get; set; }
        /// <summary>
        /// 底价
        /// </summary>
        public decimal bottom_price { get; set; }
        /// <summary>
        /// 顶价
        /// </summary>
        public decimal top_price { get; set; }
        /// <summary>
        /// 最近一次价格
        /// </summary>
        public decimal last_price { get; set; }
        /// <summary>
        /// 现价
        /// </summary>
        public decimal price { get; set; }
        /// <summary>
        /// 最新调价
        /// </summary>
        public decimal new_sale_price { get; set; }
    }
}
