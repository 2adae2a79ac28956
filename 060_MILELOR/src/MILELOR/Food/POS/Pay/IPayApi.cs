/*
 * Declares the general payment interface, covering card and scan payment, query, cancel, refund
 * and order download. Every operation takes a PayParam and returns a PayResult, so callers handle
 * each result the same way. It also declares the pay type and version enums.
 */
using MILELOR.Food.Model;
using MILELOR.Food.POS.Pay;

namespace MILELOR.Food.POS.Pay
{
    /// <summary>
    /// 付款接口（支持刷卡以及扫码）
    /// </summary>
    public interface IPayApi
    {
        PayResult SwingCardPay(PayParam param);
        PayResult GetPayImage(PayParam param);
        PayResult OrderQuery(PayParam param);
        PayResult CancelOrder(PayParam param);
        /// <summary>
        /// 退款
        /// </summary>
        PayResult Refund(PayParam param);
        //退款查询
        PayResult RefundQuery(PayParam param);
        //下载支付接口返回的流水数据
        PayResult DownOrders(PayParam param);
        
    }
    /// <summary>
    /// 支付类型
    /// </summary>
    public enum PayType
    {
        /// <summary>
        /// WxPay is 0, so an uninitialized PayType reads as WxPay.
        /// </summary>
        WxPay=0,
        AliPay=1
    }

    public enum PayVersion
    {
        /// <summary>
        /// Values start at 1, so an uninitialized PayVersion holds 0 and matches neither member.
        /// </summary>
        One=1,
        Two=2
    }
}
