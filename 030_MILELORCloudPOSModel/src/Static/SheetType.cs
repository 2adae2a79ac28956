namespace MILELOR.Cloud.POS.Model.Static
{
    /// <summary>
    /// 单据类型（pos_master.sheet_type），as 042 FrmReturnGoodsSelf names them; the numbers are the
    /// SellWay ones that the local sheets carry (11 sale, 31 return sale linked by org_sheet).
    /// </summary>
    public enum SheetType
    {
        Sales = SellWay.Sale,
        SalesSub = SellWay.ReturnGds,
        // The held sale (挂单) that 064's FrmMainAI, FrmMainNew and FrmMainNewAI save, as FrmMain
        // saves it with sheet type 21.
        Local = SellWay.HangUp,
        PosSheetGD = SellWay.HangUp,
        XS = SellWay.HangUp,
        // 064 FrmMainAI (its SellSheetType): a held sale
        NormalFetch = SellWay.HangUp
    }
}
