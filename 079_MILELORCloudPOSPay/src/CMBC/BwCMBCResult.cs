namespace MILELOR.Cloud.POS.Pay.CMBC
{
    /// <summary>
    /// 民生银行接口返回结果
    /// </summary>
    public class BwCMBCResult
    {
        /// <summary>
        /// 调用结果
        /// </summary>
        public bool bResult { set; get; }
        /// <summary>
        /// 交易状态 (a refund counts as done only at "21")
        /// </summary>
        public string status { set; get; }
        /// <summary>
        /// 返回提示
        /// </summary>
        public string msg { set; get; }

        /// <summary>
        /// 交易状态说明: "21" is 退款成功; a result without a status tells that the call failed.
        /// </summary>
        public string statusChinese()
        {
            if (string.IsNullOrEmpty(status))
                return "调用失败";
            if (status == "21")
                return "退款成功";
            return status;
        }
    }
}
