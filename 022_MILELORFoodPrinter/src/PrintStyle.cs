namespace MILELOR.Food.Printer
{
    /// <summary>
    /// Slip types whose template rows FrmStyleSet shows only for that type, written from its callers:
    /// the template writer tests the same two print_style numbers ("20" return slip, "22" order slip).
    /// </summary>
    public enum PrintStyle
    {
        ReceiptFive = 20,
        OrderChord = 22
    }
}
