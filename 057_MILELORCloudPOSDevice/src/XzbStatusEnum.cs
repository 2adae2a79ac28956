namespace MILELOR.Cloud.POS.Device
{
    /// <summary>
    /// 状态枚举
    /// </summary>
    public enum XzbStatusEnum
    {
        /// <summary>
        /// 闲置状态，等待操作
        /// </summary>
        Idle=0,

        /// <summary>
        /// 等待支付确认
        /// </summary>
        WaitForPay = 1,

        /// <summary>
        /// 等待撤销确认
        /// </summary>
        WaitForCancel =2,
    }
}
