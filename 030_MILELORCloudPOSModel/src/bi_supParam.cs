namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 供应商查询条件
    /// </summary>
    public class bi_supParam
    {
        public int softid { get; set; }
        // Paging asked for by 042's purchase screens (FrmBuyInbound, FrmBuyOutbound, FrmSelPI, FrmSelPO).
        public int pageIndex { get; set; }
        public int pageSize { get; set; }
    }
}
