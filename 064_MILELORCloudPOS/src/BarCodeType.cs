namespace MILELOR.Cloud.POS
{
    /// <summary>
    /// 电子秤条码类型 (elebarCodeType): "07" is the barcode that holds the weight, whose price is
    /// never doubled (the other sale screens compare with "07").
    /// </summary>
    public static class BarCodeType
    {
        public const string QIWEI = "07";
    }
}
