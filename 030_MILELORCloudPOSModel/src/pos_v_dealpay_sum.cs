namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 交班付款方式汇总(pos_v_dealpay_sum)
    /// </summary>
    public class pos_v_dealpay_sum
    {
        public string sheet_type { get; set; }
        public string pay_way { get; set; }
        public string pay_name { get; set; }
        public decimal paysum { get; set; }
    }
}
