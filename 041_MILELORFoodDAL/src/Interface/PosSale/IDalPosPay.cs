using MILELOR.Food.Model;

namespace MILELOR.Food.DAL.Interface.PosSale
{
    /// <summary>
    /// 付款方式
    /// </summary>
    public interface IDalPosPay
    {
        /// <summary>
        /// 退款
        /// </summary>
        /// <param name="pay"></param>
        /// <returns></returns>
        bool RefundPay(pos_pay pay);
    }
}
