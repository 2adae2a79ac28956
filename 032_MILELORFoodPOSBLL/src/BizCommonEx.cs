namespace MILELOR.Food.POS.BLL
{
    /// <summary>
    /// The extension forms of BizCommon's number formatting that the print code calls.
    /// </summary>
    public static class BizCommonEx
    {
        public static string FormatQty(this decimal value)
        {
            return BizCommon.FormatQty(value);
        }

        public static string FormatPrice(this decimal value)
        {
            return BizCommon.FormatPrice(value);
        }

        public static string TrimZero(this string value)
        {
            return BizCommon.TrimZero(value);
        }
    }
}
