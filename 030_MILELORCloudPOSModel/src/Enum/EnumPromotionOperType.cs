namespace MILELOR.Cloud.POS.Model.Enum
{
    using System;

    /// <summary>
    /// SingleItem is 0 and is what a default value gives.
    /// </summary>
    public enum EnumPromotionOperType
    {
        SingleItem,
        SettleAccounts,
        OrderRecalculate
    }
}
