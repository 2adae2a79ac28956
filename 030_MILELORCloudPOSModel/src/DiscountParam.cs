namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// What the food discount window hands its sale screen (019 FrmMainFood, FrmMainMilkTea):
    /// disWay "discountAmt" (an amount) or "discountRate" (a percentage) for disValue, disType the
    /// kind of discount ("discount" ...), isdisCancel a cancel of the discount.
    /// </summary>
    public class DiscountParam
    {
        public string disWay { get; set; }
        public decimal disValue { get; set; }
        public string disType { get; set; }
        public bool isdisCancel { get; set; }
    }
}
