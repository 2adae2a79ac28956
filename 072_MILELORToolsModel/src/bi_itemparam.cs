namespace MILELOR.Tools.Model
{
    /// <summary>
    /// 商品查询参数
    /// </summary>
    public class bi_itemparam
    {
        public int sortid { get; set; }
        public string brand_no { get; set; }
        public string sechkey { get; set; }
        public string itemCls { get; set; }
        public string parent_no { get; set; }
        /// <summary>
        /// 0-分类, 1-品牌, 2-供应商
        /// </summary>
        public int typeChoice { get; set; }
        public bool isSechStopGoods { get; set; }
        /// <summary>
        /// true 全匹配, false 模糊匹配
        /// </summary>
        public bool queryType { get; set; }
        public int pageIndex { get; set; }
        public int pageSize { get; set; }
    }
}
