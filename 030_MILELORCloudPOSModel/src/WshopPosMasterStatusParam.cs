namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 网店订单状态变更参数
    /// </summary>
    public class WshopPosMasterStatusParam
    {
        public int softId { get; set; }
        public string branchNo { get; set; }
        public string sheetNo { get; set; }
        public string status { get; set; }
        public int statusMold { get; set; }
        public string expressNo { get; set; }
        public string operId { get; set; }
    }
}
