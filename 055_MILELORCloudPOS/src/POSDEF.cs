namespace MILELOR.Cloud.POS
{
    /// <summary>
    /// The POS constants the weighing edition's FrmCommon compares with, written from that caller:
    /// the unit types (A the small unit, B the big one), the rounding setting IsMoneyRudPriceAmt
    /// "2" (a line's amount rounded, the rest kept in round_amt), the price-change grant A9 and
    /// the weighed item flags 01 and 05.
    /// </summary>
    public static class POSDEF
    {
        public const string UnitTypeA = "A";
        public const string UnitTypeB = "B";
        public const string RudPrice_2 = "2";
        public const string FUNC_A9 = "A9";
        public const string ITEMFLAG_01 = "01";
        public const string ITEMFLAG_05 = "05";
    }
}
