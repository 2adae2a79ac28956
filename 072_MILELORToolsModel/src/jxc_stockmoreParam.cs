namespace MILELOR.Tools.Model
{
    /// <summary>
    /// 多规格库存查询参数
    /// </summary>
    public class jxc_stockmoreParam
    {
        public int softid { get; set; }
        public string branch_no { get; set; }
        public int item_id { get; set; }
        public int color_id { get; set; }
        public int cm_id { get; set; }
    }
}
