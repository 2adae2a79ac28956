namespace MILELOR.Cloud.POS.Transfer.Model
{
    /// <summary>
    /// 网络请求失败时 Result.sErrCode 的取值
    /// </summary>
    public enum WarnEnum
    {
        /// <summary>
        /// 网络无法连接
        /// </summary>
        NetConnectErrorNo,
        /// <summary>
        /// 网络异常
        /// </summary>
        NetErrorNo
    }
}
