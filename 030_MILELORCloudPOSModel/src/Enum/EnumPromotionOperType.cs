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
        OrderRecalculate,

        // ---- Names the Cloud service (056) gives: single-item pricing is SingleItem; multi-item
        // (combination) pricing is a kind of its own.
        SingleItemPriceCalculation = SingleItem,
        ItemsPriceCalculation = 3
    }
}
