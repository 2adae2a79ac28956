namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// One gift promotion row for a product, with the product's name, barcode, unit, category and
    /// brand. softid is nullable here, unlike the order and receipt headers, so callers must handle
    /// null. Promotion values are nullable decimals.
    /// </summary>
    public class pos_giftResult
    {
        /// <summary>
        /// 自增
        /// </summary>
        public int? softid { get; set; }
        /// <summary>
        /// 商品编号
        /// </summary>
        public string item_no { get; set; }
        /// <summary>
        /// 折扣
        /// </summary>
        public decimal? give_num { get; set; }
        /// <summary>
        /// 赠送积分
        /// </summary>
        public decimal? min_point { get; set; }
        /// <summary>
        /// 消费额
        /// </summary>
        public decimal? more_money { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string memo { get; set; }
        /// <summary>
        /// 商品名称
        /// </summary>
        public string item_name { get; set; }
        /// <summary>
        /// 商品子编号
        /// </summary>
        public string item_subno { get; set; }
        /// <summary>
        /// 商品条码
        /// </summary>
        public string item_barcode { get; set; }
        /// <summary>
        /// 商品单位
        /// </summary>
        public string item_unit_no { get; set; }
        /// <summary>
        /// 商品品类
        /// </summary>
        public string item_clsno { get; set; }
        /// <summary>
        /// 商品品牌
        /// </summary>
        public string item_brand { get; set; }
    }
}
