/*
 * Response to sending an order, in the same msg, code, success and data shape as the other
 * responses. Its data holds only the score.
 */
namespace MILELOR.Cloud.POS.Model.DalneNiaApiModel
{
    public class SendOrderInfoResponse
    {
        public int code { get; set; }
        public string msg { get; set; }
        /// <summary>
        /// Null when the payload has no data object, so read success before using score.
        /// </summary>
        public OrderInfoResponse data { get; set; }
        public bool success { get; set; }
    }

    public class OrderInfoResponse
    {
        /// <summary>
        /// 本笔直接成功的积分（支付成功时返回）
        /// </summary>
        public decimal score { get; set; }
    }
}
