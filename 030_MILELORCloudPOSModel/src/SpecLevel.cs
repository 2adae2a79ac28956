namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 阶梯特价数量档
    /// </summary>
    public class SpecLevel
    {
        public decimal? sale_qty { get; set; }
        public string zkprc_type { get; set; }
        public decimal zk_prc { get; set; }
    }
}
