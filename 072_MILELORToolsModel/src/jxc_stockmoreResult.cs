namespace MILELOR.Tools.Model
{
    /// <summary>
    /// 多规格(颜色尺码)库存
    /// </summary>
    public class jxc_stockmoreResult
    {
        public int color_id { get; set; }
        public string color_name { get; set; }
        public int cm_id { get; set; }
        public string cm_name { get; set; }
        public string colorcm_bar { get; set; }
        public decimal stock_qty { get; set; }
    }
}
