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
        unit = 15,
        // Tile layouts of 042's sale panels: UCtrlSale (item_No, itme_Name, item_Price, item_Buyer,
        // imgItem) and UCtrlSaleNew (商品名称, 库存, 价格, 单位, 商品 — its comments name each slot:
        // name, stock, price, unit, picture). item_Buyer sits in the slot UCtrlSaleNew gives 单位.
        item_No = item_subno,
        itme_Name = item_name,
        item_Price = RMB,
        item_Buyer = unit,
        imgItem = IMG,
        商品名称 = item_name,
        价格 = RMB,
        单位 = unit,
        商品 = IMG,
        库存 = 16
    }
}
