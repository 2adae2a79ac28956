namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 商品图片
    /// </summary>
    public class bi_picParam
    {
        public int softid { get; set; }
        public int item_id { get; set; }
        public int? pic_sort { get; set; }
        public string pic_path { get; set; }
        public string vip_no { get; set; }
    }
}
