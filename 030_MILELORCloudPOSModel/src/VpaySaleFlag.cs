namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// The pay_status of a VPay result as 019 FrmMainFood compares it: 11 is a payment made (the
    /// value the Cloud pay screens test).
    /// </summary>
    public enum VpaySaleFlag
    {
        Success = 11
    }
}
