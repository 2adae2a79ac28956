namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 商品颜色尺码
    /// </summary>
    public class bi_itemcolorcm : bi_itemcolorcm_base
    {
        public string color_no { get; set; }
        public string color_name { get; set; }
        public string cm_no { get; set; }
        public string cm_name { get; set; }
        public string colorcm_bar { get; set; }
        public decimal item_qty { get; set; }
        public int last_change { get; set; }
    }
}
