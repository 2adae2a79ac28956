namespace MILELOR.Mobile.BLL.ZD
{
    /// <summary>
    /// 自动生成条码的长度（不含校验位）。
    /// BizAndroidGoods compares these with the item_ean setting minus one and cuts the
    /// barcode body to that length, so each value is the barcode length without its check digit.
    /// </summary>
    public enum BarcodeLen
    {
        Ean8 = 7,
        Ean13 = 12
    }
}
