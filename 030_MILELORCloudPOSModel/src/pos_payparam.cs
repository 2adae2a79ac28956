namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 支付查询参数
    /// </summary>
    public class pos_payparam
    {
        public string softid { get; set; }
        public string sheet_no { get; set; }
    }
}
