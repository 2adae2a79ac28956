namespace MILELOR.Tools.Model
{
    /// <summary>
    /// 商品类别
    /// </summary>
    public class bi_cls
    {
        public string cls_no { get; set; }
        public string cls_name { get; set; }
        public string parent_no { get; set; }
    }
}
