/*
 * String codes; PC, PE, PG, PS, PV and PY are also ConstSpecSheetType values, while the three PT_
 * codes appear only here.
 */
namespace MILELOR.Cloud.POS.Model.Const
{
    public static class ConstPromotionType
    {
        public const string PC = "PC";
        public const string PE = "PE";
        public const string PG = "PG";
        public const string PS = "PS";
        public const string PT_I = "PT_I";
        public const string PT_C = "PT_C";
        public const string PT_B = "PT_B";
        public const string PV = "PV";
        public const string PY = "PY";
    }
}
