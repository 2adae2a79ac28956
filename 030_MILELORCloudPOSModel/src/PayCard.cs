namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 支付卡
    /// </summary>
    public class PayCard
    {
        public string CardName { get; set; }
        public string CardNo { get; set; }
        public string IsIntegral { get; set; }
        public decimal coin_rate { get; set; }
    }
}
