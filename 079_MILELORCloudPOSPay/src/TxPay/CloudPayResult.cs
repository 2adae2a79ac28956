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
        /// <summary>
        /// 支付方式
        /// </summary>
        private int _payType = 1;
        public int payType { get { return _payType; } set { _payType = value; } }
        /// <summary>
        /// 交易订单编号
        /// </summary>
        public string trandNo { set; get; }
        /// <summary>
        /// 交易单据号
        /// </summary>
        public int retNum { set; get; }
    }
}
