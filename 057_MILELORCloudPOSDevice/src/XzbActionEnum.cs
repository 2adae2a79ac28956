namespace MILELOR.Cloud.POS.Device
{
    /// <summary>
    /// 操作类型
    /// </summary>
    public enum XzbActionEnum
    {
        /// <summary>
        /// 无操作
        /// </summary>
        None = 0,

        /// <summary>
        /// 开始支付
        /// </summary>
        BeginPay = 1,

        /// <summary>
        /// 撤销支付
        /// </summary>
        CancelPay = 2,
    }
}
