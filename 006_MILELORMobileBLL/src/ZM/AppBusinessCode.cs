namespace MILELOR.Mobile.BLL.ZM
{
    /// <summary>
    /// 业务返回码 that this edition writes into Result.sErrCode as numbers (the same codes the other
    /// editions write as literals: 2002 data access error, 7002 barcode not found, 7003 barcode exists).
    /// </summary>
    public static class AppBusinessCode
    {
        public const int NoView2002 = 2002;
        public const int NotError7002 = 7002;
        public const int NotError7003 = 7003;
    }
}
