namespace MILELOR.Cloud.POS.Model.Control
{
    /// <summary>
    /// Implicit values run 0 to 7 in declaration order.
    /// </summary>
    public enum ItemType
    {
        Name,
        Pig,
        Unit,
        Price,
        Specs,
        BarCode,
        ItemNumber,
        Page,

        // ---- Members named by 042's DrawControl (UserPage, ItemControl); appended after the
        // originals with new numbers.
        Pager = 8,
        IMG = 9,
        item_name = 10,
        RMB = 11,
        item_barcode = 12,
        item_subno = 13,
        item_size = 14,
        unit = 15
    }
}
