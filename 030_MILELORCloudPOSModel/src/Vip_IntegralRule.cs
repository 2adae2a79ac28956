namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 会员积分规则
    /// </summary>
    public class Vip_IntegralRule
    {
        public int softid { get; set; }
        public string rule_type { get; set; }
        public string rate_type { get; set; }
        public decimal integral_rate { get; set; }
        public decimal more_amt { get; set; }
    }
}
