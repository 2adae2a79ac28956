namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 商品颜色尺码参数
    /// </summary>
    public class bi_itemcolorcmparam
    {
        public int sortid { get; set; }
        public int itemId { get; set; }
        public int? colorId { get; set; }
        public int? cmId { get; set; }
        public int pageIndex { get; set; }
        public int pageSize { get; set; }
    }
}
