namespace MILELOR.Cloud.POS.Transfer.Model
{
    /// <summary>
    /// 商品查询参数 (DalItemInfo)
    /// </summary>
    public class bi_itemparam
    {
        public int sortid { get; set; }
        public string itemCls { get; set; }
        public string parent_no { get; set; }
        public string item_flag { get; set; }
        public string Item_Name { get; set; }
        public string sechkey { get; set; }
        public int pageIndex { get; set; }
        public int pageSize { get; set; }
    }
}
