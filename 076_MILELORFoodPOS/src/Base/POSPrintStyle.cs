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
        PreplayTheBill = 24
    }
}
