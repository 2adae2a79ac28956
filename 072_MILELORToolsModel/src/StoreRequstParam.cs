using System;
namespace MILELOR.Tools.Model
{
    /// <summary>
    /// 转库单查询参数 (BizStoreRequst, sent as JSON)
    /// </summary>
    public class StoreRequstParam
    {
        public string sheetNo { get; set; }
        public string branchNo { get; set; }
        public DateTime? begin { get; set; }
        public DateTime? end { get; set; }
        public int indexPage { get; set; }
        public int pageSize { get; set; }
        public bool IsStock { get; set; } = false;
    }
}
