namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 数据上传请求: what kind of data (upInfo) and the data itself as JSON.
    /// </summary>
    public class PosUpDataParam
    {
        public string softId { get; set; }
        public string upInfo { get; set; }
        public string userID { get; set; }
        public string updata { get; set; }
        public int DataClearVerion { get; set; }
    }
}
