/*
 * Declares the payment contract for this channel, where each operation takes a CYPayConfig and
 * returns its own result type, together with a numbered payment-type enum.
 */
namespace MILELOR.Food.POS.Pay.CaiYang
{
    public interface ICYComInterface
    {
        /// <summary>
        /// 判断是否继续刷卡
        /// </summary>
        PayResult ReturnSubmitMassage(CYPayConfig payConfig);
        /// <summary>
        /// 提交订单
        /// </summary>
        CYSubmitOrderResult SubmitOrder(CYPayConfig payConfig);
        /// <summary>
        /// 退款
        /// </summary>
        CYRefundOrderResult RefundOrder(CYPayConfig payConfig);
        /// <summary>
        /// 查询支付结果
        /// </summary>
        CYQueryOrderResult QueryOrder(CYPayConfig payConfig);
        


    }
    /// <summary>
    /// Values start at 1, so an uninitialized CYPayType holds 0 and matches no named member.
    /// </summary>
    public enum CYPayType
    {
        CYAlipay = 1,
        CYBarCode=2,
        CYWXRedTop=3,
        CYWXChange=4
    }
}
