namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 多规格(颜色尺码)库存查询参数
    /// </summary>
    public class jxc_stockmoreParam
    {
        public int softid { get; set; }
        public string branch_no { get; set; }
        public int item_id { get; set; }
        public int? color_id { get; set; }
        public int? cm_id { get; set; }
        public string search_key { get; set; }
        public bool is_all { get; set; }
    }
}
