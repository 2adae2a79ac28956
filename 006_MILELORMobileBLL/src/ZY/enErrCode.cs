namespace MILELOR.Mobile.BLL.ZY
{
    /// <summary>
    /// 返回码 of this edition's goods uploads; the same codes the other editions write as literals in the
    /// same methods (1000 success, 1026 new item failed, 2002 data access error, 7003 barcode exists,
    /// 7002 barcode not found).
    /// </summary>
    public enum enErrCode
    {
        SUCCESS = 1000,
        FAILURE = 1026,
        EXCEPTION = 2002,
        SUBNO_EXIST = 7003,
        SUBNO_NOT_EXIST = 7002
    }
}
