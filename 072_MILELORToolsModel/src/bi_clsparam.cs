namespace MILELOR.Tools.Model
{
    /// <summary>
    /// 分类(供应商、品牌)查询参数
    /// </summary>
    public class bi_clsparam
    {
        public int sortid { get; set; }
        public int pageIndex { get; set; }
        public int pageSize { get; set; }
        public string parentNo { get; set; }
    }
}
