namespace MILELOR.Tools.Model
{
    /// <summary>
    /// 商品颜色尺码
    /// </summary>
    public class bi_itemcolorcm
    {
        public int softid { get; set; }
        public int item_id { get; set; }
        public int color_id { get; set; }
        public int cm_id { get; set; }
        public string colorcm_bar { get; set; }
        public string color_name { get; set; }
        public string cm_name { get; set; }
    }
}
