using MILELOR.Food.Model.WeCharOrderModel;

namespace MILELOR.Food.DAL.Interface
{
    /// <summary>
    /// 点菜宝总部方法
    /// </summary>
    public interface IWXOrderManager
    {
        /// <summary>
        /// 更新订单状态
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branch_no"></param>
        /// <param name="order_no"></param>
        /// <param name="state"></param>
        /// <returns></returns>
        bool UpdateOrderState(int? softid, string branch_no, string order_no, string state);

        /// <summary>
        /// 更新命令 orderState
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="branch_no"></param>
        /// <param name="dr_no"></param>
        /// <param name="order_no"></param>
        /// <param name="state"></param>
        /// <returns></returns>
        DBUtility.CommandInfo UpdateOrderState(int? softid, string branch_no, string order_no, string dr_no, string state);

        /// <summary>
        /// 微信支付信息获取
        /// </summary>
        /// <param name="softid"></param>
        /// <param name="order_no"></param>
        /// <returns></returns>
        wshop_t_order_paymentParam Getpayment(int softid, string order_no);
    }
}
