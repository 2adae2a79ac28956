namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// Error codes that PosProxy puts (by name) into Result.sErrCode when a service call fails.
    /// </summary>
    public enum ResultCode
    {
        /// <summary>
        /// 网络无法连接
        /// </summary>
        NetNotConn,
        /// <summary>
        /// 其他异常
        /// </summary>
        OtherEx
    }
}
