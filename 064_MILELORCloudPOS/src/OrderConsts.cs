namespace MILELOR.Cloud.POS
{
    /// <summary>
    /// 商品单位: the unit types of a sale line ("A" the small unit, "B" the big unit).
    /// </summary>
    public static class OrderConsts
    {
        public const string Item_unit_A = "A";
        public const string Item_unit_B = "B";
    }
}
