namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 已结算销售商品汇总: one row of the view pos_v_dealdetail_sum.
    /// </summary>
    public class pos_v_dealdetail_sum
    {
        public decimal realsum { get; set; }
        public decimal orgsum { get; set; }
        public string sheet_type { get; set; }
    }
}
