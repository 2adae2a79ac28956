/*
 * Holds string keys, each spelling its own identifier exactly, case included. A key's text changes
 * only when its literal is edited; renaming the identifier alone leaves it as it was. Because C#
 * inlines const values into callers at compile time, an edited key reaches other assemblies only
 * once they are rebuilt.
 */
namespace MILELOR.Cloud.POS.Model.Const
{
    public static class ConstSystem
    {
        public const string IsMoreDiscount = "IsMoreDiscount";
        public const string vipzk_bdjnotzk = "vipzk_bdjnotzk";
        /// <summary>
        /// The pos_ keys are lower case with underscores, unlike the mixed-case keys around them;
        /// an ordinal comparison treats a key and a recased form of it as different.
        /// </summary>
        public const string pos_vipspeccontrol = "pos_vipspeccontrol";
        public const string pos_vipspeclimit = "pos_vipspeclimit";
        public const string pos_plu_vipzk = "pos_plu_vipzk";
        public const string pos_plu_spec = "pos_plu_spec";
        public const string pos_modprc_vip = "pos_modprc_vip";
        public const string IsMoneyRudPriceAmt = "IsMoneyRudPriceAmt";
        public const string moneyround = "moneyround";
        public const string price_length = "price_length";
        public const string decimals_length = "decimals_length";
        public const string lessinPrice = "lessinPrice";
        public const string refundMoeny = "refundMoeny";
        public const string posReceiptTimes = "posReceiptTimes";
        public const string PosMustInputToItem = "PosMustInputToItem";
        public const string PosMustInputSaleNo = "PosMustInputSaleNo";
        public const string PosMustInputItemNo = "PosMustInputItemNo";
        /// <summary>
        /// The ele keys share a prefix but are not contiguous, with allowVipTallSale between them;
        /// declaration order has no effect on a const's value.
        /// </summary>
        public const string elebarCodeType = "elebarCodeType";
        public const string elescalageAmt = "elescalageAmt";
        public const string elescalageQty = "elescalageQty";
        public const string allowVipTallSale = "allowVipTallSale";
        public const string elescalageStart = "elescalageStart";
        public const string elenumStart = "elenumStart";
        public const string PvLessInPrice = "PvLessInPrice";
        public const string elenumChangePrice = "elenumChangePrice";
        public const string posInFetchNoExit = "posInFetchNoExit";
        public const string CanSellNoCodeItem = "CanSellNoCodeItem";
        public const string CanSellCreateItem = "CanSellCreateItem";
        public const string IsMoneyZero = "IsMoneyZero";
        public const string IsCheckStock = "IsCheckStock";
        public const string IsShowStock = "IsShowStock";
        public const string czItemUpdateQty = "czItemUpdateQty";
        public const string ExePOSOneSheetItem = "ExePOSOneSheetItem";
        public const string ScanItemAdd = "ScanItemAdd";
        public const string IsPayHq = "IsPayHq";
        public const string IsScanPay = "IsScanPay";
        public const string CheckBarCodeLast = "CheckBarCodeLast";
        public const string ItemIntegral = "ItemIntegral";
    }
}
