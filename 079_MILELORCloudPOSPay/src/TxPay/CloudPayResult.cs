namespace MILELOR.Cloud.POS.Pay.TxPay
{
    /// <summary>
    /// 云支付 返回结果
    /// </summary>
    public class CloudPayResult
    {
        /// <summary>
        /// 返回结果
        /// </summary>
        public bool bResult { set; get; }
        /// <summary>
        /// 返回提示结果
        /// </summary>
        public string msg { set; get; }
    }
}
