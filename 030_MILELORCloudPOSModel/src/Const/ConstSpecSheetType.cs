/*
 * Names two-letter string codes; six of them, PC, PE, PG, PS, PV and PY, equal the same-spelled
 * codes of ConstPromotionType.
 */
namespace MILELOR.Cloud.POS.Model.Const
{
    public static class ConstSpecSheetType
    {
        public const string Cls_Brand = "PC";
        public const string BiggerDiscount = "PE";
        public const string BuyOneGiveOne = "PG";
        public const string ResaleSpecial = "PS";
        public const string TimeSpec_Item = "SI";
        public const string TimeSpec_Cls = "SC";
        public const string TimeSpec_Brand = "SP";
        public const string VipSpecial = "PV";
        public const string BuyHundredAddOne_Give = "PY";
        /// <summary>
        /// Same name prefix as PY above, but a code of its own.
        /// </summary>
        public const string BuyHundredAddOne_Over = "PX";
        public const string FullNumberSpecial = "ME";
        public const string WholeSpecial = "QC";
    }
}
