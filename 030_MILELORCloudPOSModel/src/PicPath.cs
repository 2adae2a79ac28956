namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 商品图片路径
    /// </summary>
    public class PicPath
    {
        public string itemId { get; set; }
        public string bigPic { get; set; }
        public string smallPic { get; set; }
        public string pic_sort { get; set; }
        // Member pictures (042 FrmVipInfo/FrmVipInfoNew): the member whose picture is fetched, and which size ("small" or big).
        public string vip_no { get; set; }
        public string imageType { get; set; }
    }
}
