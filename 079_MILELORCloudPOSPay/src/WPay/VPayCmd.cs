namespace MILELOR.Cloud.POS.Pay.WPay
{
    /// <summary>
    /// The platform ids that callers pass to new VPayParam(aPlatId) by name (064 FrmMainNewAI); the
    /// ordinary one is 0, which falls back to SysPara.VPayPlatId, as FrmMainNew passes 0.
    /// </summary>
    public static class VPayCmd
    {
        public const int Ordinary = 0;
    }
}
