namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 已结算销售支付汇总: one row of the view pos_v_deal_sum, with the payment's name.
    /// </summary>
    public class pos_v_deal_sum
    {
        public decimal paysum { get; set; }
        public string pay_way { get; set; }
        public string pay_name { get; set; }
        public decimal realsum { get; set; }
        public decimal orgsum { get; set; }
        public string sheet_type { get; set; }
    }
}
