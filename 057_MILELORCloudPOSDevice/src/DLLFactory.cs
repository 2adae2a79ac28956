namespace MILELOR.Cloud.POS.Device
{
    /// <summary>
    /// Hands 042's ucWegihtNew the 容大-AURORA scale SDK for a scale model (容大AURORA-S1, -Y1, -Y2,
    /// -S1_O). Every model goes through the one 容大 binding, EBRongDa (a stand-in: no scale is
    /// attached, see its top).
    /// </summary>
    public static class DLLFactory
    {
        public static EBRongDa __Connect(string scaleName)
        {
            return new EBRongDa();
        }
    }
}
