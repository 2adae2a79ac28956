namespace MILELOR.Food.POS.Base
{
    /// <summary>
    /// The print_style numbers of the templates FrmSetup offers: the bill (14) and pre-bill (24) of PrintType, and
    /// the table list (21), which FrmSetup's combos read from the same filtered list.
    /// </summary>
    public enum POSPrintStyle
    {
        BillAccount = 14,
        CookLableN = 21,
        PreplayTheBill = 24,
        // The names FrmSetupNew reads (as PrintStyle) for the same three templates.
        结账小票打印模式 = BillAccount,
        清单打印模式 = CookLableN,
        预打账单打印模式 = PreplayTheBill
    }
}
