namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 单据金额查询参数
    /// </summary>
    public class SePosOrderParam
    {
        public int softid { get; set; }
        public string dealNo { get; set; }
        public string orderflag { get; set; }
    }
}
