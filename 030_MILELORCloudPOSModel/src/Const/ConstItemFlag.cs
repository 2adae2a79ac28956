/*
 * Two-digit string codes "00" to "03"; Normal's "00" is also ConstItemCsFlag.Normal's value.
 */
namespace MILELOR.Cloud.POS.Model.Const
{
    public static class ConstItemFlag
    {
        public const string Normal = "00";
        public const string Weight = "01";
        public const string CalculationCopies = "02";
        public const string IndefinitePrice = "03";
    }
}
