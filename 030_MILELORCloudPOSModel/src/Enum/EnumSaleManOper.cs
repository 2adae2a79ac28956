namespace MILELOR.Cloud.POS.Model.Enum
{
    using System;

    /// <summary>
    /// Values are implicit, 0 to 3; inserting a member shifts later ones.
    /// </summary>
    public enum EnumSaleManOper
    {
        Choice,
        AddShop,
        Settle,
        Delete
    }
}
