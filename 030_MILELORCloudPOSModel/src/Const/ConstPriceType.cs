/*
 * Ten string codes in two families, A and B, each with the suffixes I, S, V, V2 and V3; every
 * value equals its identifier.
 */
namespace MILELOR.Cloud.POS.Model.Const
{
    public static class ConstPriceType
    {
        public const string AI = "AI";
        public const string AS = "AS";
        public const string AV = "AV";
        public const string AV2 = "AV2";
        public const string AV3 = "AV3";
        public const string BI = "BI";
        public const string BS = "BS";
        public const string BV = "BV";
        public const string BV2 = "BV2";
        public const string BV3 = "BV3";
    }
}
