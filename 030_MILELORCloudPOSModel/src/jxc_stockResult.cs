namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 库存表
    /// </summary>
    public class jxc_stockResult
    {
        /// <summary>
        /// 商品ID
        /// </summary>
        public int? item_id { get; set; }
        /// <summary>
        /// 商品名
        /// </summary>
        public string item_name { get; set; }
        /// <summary>
        /// 单位
        /// </summary>
        public string unit_no { get; set; }
        /// <summary>
        /// 商品型号
        /// </summary>
        public string item_subno { get; set; }
        /// <summary>
        /// 商品条码
        /// </summary>
        public string item_barcode { get; set; }
        /// <summary>
        /// 商品尺码
        /// </summary>
        public string item_size { get; set; }
        /// <summary>
        /// 门店可用商品库存数量
        /// </summary>
        public decimal stock_qty { get; set; }
        /// <summary>
        /// 流水号
        /// </summary>
        public int flow_id { get; set; }
        /// <summary>
        /// 商品售价
        /// </summary>
        public decimal? sale_prc { get; set; }
        /// <summary>
        /// 供货商编码
        /// </summary>
        public string sup_no { get; set; }
        /// <summary>
        /// 供货商名称
        /// </summary>
        public string sup_name { get; set; }
    }
}
