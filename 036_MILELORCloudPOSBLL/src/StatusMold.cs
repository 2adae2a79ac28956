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
        SendStatus = 3
    }
}
