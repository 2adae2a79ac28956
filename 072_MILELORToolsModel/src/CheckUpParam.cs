namespace MILELOR.Tools.Model
{
    /// <summary>
    /// 盘点上传数据
    /// </summary>
    public class CheckUpParam
    {
        public int softId { get; set; }
        public string branchNo { get; set; }
        public string batch { get; set; }
        public int flowId { get; set; }
        public string subNo { get; set; }
        public string barcode { get; set; }
        public decimal qnty { get; set; }
        public string inputDate { get; set; }
    }
}
