namespace MILELOR.Food.Model
{
    /// <summary>
    /// This class extends bi_itemParam with the actual price and amount after discount, plus stock
    /// figures.
    /// </summary>
    public class pos_bi_item : bi_itemParam
    {
        /// <summary>
        /// 折扣后实际价格
        /// </summary>
        public decimal? real_prc { get; set; }
        /// <summary>
        /// 单品实际实际金额
        /// </summary>
        public decimal? real_amt { get; set; }
        /// <summary>
        /// 特殊类型：7 特殊留养菜按特殊加工单出菜
        /// </summary>
        public string spec_type { get; set; }
        public string spec_sheet { get; set; }
        /// <summary>
        /// 功夫不卖账
        /// </summary>
        public string power_id { get; set; }
        /// <summary>
        /// 库存
        /// </summary>
        public decimal stock_qty { get; set; }
        /// <summary>
        /// 估清
        /// </summary>
        public decimal gd_qty { get; set; }
    }
}
