namespace MILELOR.Tools.Model
{
    /// <summary>
    /// 盘点/库存下载参数
    /// </summary>
    public class PosDownCheckParam
    {
        public int softId { get; set; }
        public string branchNo { get; set; }
        public string clsNo { get; set; }
        public string sechkey { get; set; }
        public int iIndex { get; set; }
        public int iPage { get; set; }
        public bool isSechStopGoods { get; set; }
        public bool IsCheck { get; set; }
        public bool IsStock { get; set; }
        public string TableName { get; set; }
        public bool queryType { get; set; }
        public int typeChoice { get; set; }
        public int item_id { get; set; }
    }
}
