using System;

namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 取单商品：商品信息加上单据行上的实际价格、金额、特价单和营业员
    /// </summary>
    [Serializable]
    public class pos_bi_item : bi_item
    {
        /// <summary>
        /// 折扣后实际价格
        /// </summary>
        public decimal? real_prc { get; set; }
        /// <summary>
        /// 单品实际金额
        /// </summary>
        public decimal? real_amt { get; set; }
        /// <summary>
        /// 特价类型
        /// </summary>
        public string spec_type { get; set; }
        /// <summary>
        /// 特价单号
        /// </summary>
        public string spec_sheet { get; set; }
        public string power_id { get; set; }
        /// <summary>
        /// 原售价（取单时带回）
        /// </summary>
        public decimal sale_prc1 { get; set; }
        /// <summary>
        /// 折扣码
        /// </summary>
        public string zk_barcode { get; set; }
        /// <summary>
        /// 扫码称重
        /// </summary>
        public bool scanWeight { get; set; }
        /// <summary>
        /// 营业员
        /// </summary>
        public string sale_man { get; set; }
        /// <summary>
        /// 套菜明细数量 (the quantity of a set-meal part, its cs_qty) and the stock found when a held
        /// sale is taken back (019's food sale screens).
        /// </summary>
        public decimal gd_qty { get; set; }
        public decimal stock_qty { get; set; }
    }
}
