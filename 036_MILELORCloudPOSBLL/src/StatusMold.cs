using System.ComponentModel;

namespace MILELOR.Cloud.POS.BLL
{
    /// <summary>
    /// 状态类型
    /// </summary>
    public enum StatusMold
    {
        /// <summary>
        /// 订单
        /// </summary>
        [Description("订单状态")]
        OrderStatus = 1,
        /// <summary>
        /// 支付
        /// </summary>
        [Description("支付状态")]
        PayStatus = 2,
        /// <summary>
        /// 配送
        /// </summary>
        [Description("发货状态")]
        SendStatus = 3,
        // 055 FrmSenderOrder sets the order, delivery and pay states under these names (its
        // FrmOrderDetail passes OrderStatus in the same calls).
        状态 = OrderStatus,
        配送状态 = SendStatus,
        支付状态 = PayStatus,
        // 064 FrmSenderOrder: appMaster the order, appSubMaster the delivery, paymentMold the pay
        // state; 064 FrmOrderDetail marks the order taken with IsPos (055's passes OrderStatus).
        appMaster = OrderStatus,
        appSubMaster = SendStatus,
        paymentMold = PayStatus,
        IsPos = OrderStatus
    }
}
