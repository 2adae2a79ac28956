namespace MILELOR.Cloud.POS.BLL
{
    /// <summary>
    /// The extension forms of BizCommon's number formatting and BizSystem's setting lookup that the
    /// print and sale code calls.
    /// </summary>
    public static class BizCommonEx
    {
        public static string FormatQty(this decimal value)
        {
            return BizCommon.FormatQty(value);
        }

        public static string FormatWeight(this decimal value)
        {
            return BizCommon.FormatWeight(value);
        }

        public static string TrimZero(this string value)
        {
            return BizCommon.TrimZero(value);
        }

        public static string TrimZero(this decimal value)
        {
            return BizCommon.TrimZero(value.ToString());
        }

        /// <summary>
        /// The value of the system setting whose id this is (SysIds).
        /// </summary>
        public static string GetValue(this string sysid)
        {
            return BizSystem.GetValue(sysid);
        }
    }
}
