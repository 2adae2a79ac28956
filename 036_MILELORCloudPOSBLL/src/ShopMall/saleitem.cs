namespace MILELOR.Cloud.POS.BLL.ShopMall
{
    /// <summary>
    /// 销售
    /// </summary>
    public class saleitem
    {
        /// <summary>
        /// 商品编号
        /// </summary>
        public string item_subno { get; set; }
        /// <summary>
        /// 营业日期
        /// </summary>
        public string oper_date { get; set; }
        /// <summary>
        /// 销售数量
        /// </summary>
        public decimal sale_qnty { get; set; }
        /// <summary>
        /// 销售单价
        /// </summary>
        public decimal sale_price { get; set; }
        /// <summary>
        /// 单品金额
        /// </summary>
        public decimal sale_amount { get; set; }
        /// <summary>
        /// 外卖单号
        /// </summary>
        public string shop_sheetno { get; set; }
    }
}
