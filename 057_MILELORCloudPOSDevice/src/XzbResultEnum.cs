namespace MILELOR.Cloud.POS.Device
{
    /// <summary>
    /// 操作结果
    /// </summary>
    public enum XzbResultEnum
    {
        /// <summary>
        /// 空状态，无意义
        /// </summary>
        None = 0,

        /// <summary>
        /// 支付成功
        /// </summary>
        PaySucc = 1,

        /// <summary>
        /// 支付失败
        /// </summary>
        PayFail = 2,

        /// <summary>
        /// 支付超时
        /// </summary>
        PayTimeOut = 3,

        /// <summary>
        /// 支付被取消
        /// </summary>
        PayCancel = 4,

        /// <summary>
        /// 撤销成功
        /// </summary>
        CancelSucc = 5,

        /// <summary>
        /// 撤销失败
        /// </summary>
        CancelFail = 6,

        /// <summary>
        /// 未知状态
        /// </summary>
        Unknown = 7,

        /// <summary>
        /// 支付成功 (042 FrmPayXzb's name for PaySucc)
        /// </summary>
        ZfSuccess = PaySucc,

        /// <summary>
        /// 064 FrmPayNew's names for PaySucc, PayTimeOut, PayFail and Unknown
        /// </summary>
        Success = PaySucc,
        PayOverTime = PayTimeOut,
        Fail = PayFail,
        Unknow = Unknown,
    }
}
