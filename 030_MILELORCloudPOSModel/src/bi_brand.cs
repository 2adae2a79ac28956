namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 品牌
    /// </summary>
    public class bi_brand
    {
        public string brand_no { get; set; }
        public string brand_name { get; set; }
    }
}
