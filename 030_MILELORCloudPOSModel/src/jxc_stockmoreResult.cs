namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 多规格(颜色尺码、批次)库存
    /// </summary>
    public class jxc_stockmoreResult
    {
        public int softid { get; set; }
        public string branch_no { get; set; }
        public int item_id { get; set; }
        public string item_name { get; set; }
        public string item_subno { get; set; }
        public int color_id { get; set; }
        public string color_name { get; set; }
        public int cm_id { get; set; }
        public string cm_name { get; set; }
        public string colorcm_bar { get; set; }
        public decimal stock_qty { get; set; }
        public decimal sale_prc { get; set; }
        /// <summary>
        /// 批次号、生产日期、有效期
        /// </summary>
        public string pc_no { get; set; }
        public string birth_date { get; set; }
        public string valid_date { get; set; }
    }
}
