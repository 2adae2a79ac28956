namespace MILELOR.Food.Model
{
    /// <summary>
    /// Error codes the till puts in BizResult.sErrCode.
    /// </summary>
    public enum ErrorCodes
    {
        DBNoRecord = 1,
    }
}
