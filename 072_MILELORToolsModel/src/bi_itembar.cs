namespace MILELOR.Tools.Model
{
    /// <summary>
    /// 商品条码
    /// </summary>
    public class bi_itembar
    {
        public int softid { get; set; }
        public int item_id { get; set; }
        public string item_barcode { get; set; }
        public string bar_memo { get; set; }
        public int color_id { get; set; }
        public int cm_id { get; set; }
        public string unit_type { get; set; }
    }
}
