namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 订单付款结果
    /// </summary>
    public class pos_payorderResult
    {
        public string pay_way { get; set; }
        public string pay_name { get; set; }
        public decimal? pay_amt { get; set; }
        public int yfSum { get; set; }
    }
}
