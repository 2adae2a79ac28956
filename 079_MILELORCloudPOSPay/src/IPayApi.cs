namespace MILELOR.Cloud.POS.Pay
{
    /// <summary>
    /// 付款接口（刷卡付款、查询、撤销、退款）
    /// </summary>
    public interface IPayApi
    {
        PayResult SwingCardPay(PayParam param);
        PayResult OrderQuery(PayParam param);
        PayResult CancelOrder(PayParam param);
        /// <summary>
        /// 退款
        /// </summary>
        PayResult Refund(PayParam param);
        //退款查询
        PayResult RefundQuery(PayParam param);
    }
}
