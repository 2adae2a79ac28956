namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 订单查询参数
    /// </summary>
    public class PosOrderParam
    {
        public int softid { get; set; }
        public string branchNo { get; set; }
        public string sheetNo { get; set; }
        public string beginDate { get; set; }
        public string getAll_flag { get; set; }
        public string appFlag { get; set; }
        public string orderflag { get; set; }
        public string item_ver { get; set; }
        public string s_type { get; set; }
        public string voucher_no { get; set; }
        public int PageIndex { get; set; }
        public int PageSize { get; set; }
    }
}
