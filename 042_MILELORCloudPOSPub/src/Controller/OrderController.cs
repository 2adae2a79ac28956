using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model.Item;

namespace MILELOR.Cloud.POS.Pub.Controller
{
    /// <summary>
    /// 订单行控制器：改价、打折前的校验与单品打折。
    /// </summary>
    public class OrderController
    {
        /// <summary>
        /// 检查订单行能否改价（打折）
        /// </summary>
        /// <param name="orderItem">订单行</param>
        /// <param name="IsDisCount">是否打折（不允许打折的商品不能打折）</param>
        public bool CheckEditPrice(OrderItemControl orderItem, bool IsDisCount)
        {
            if (orderItem?.bi_T_Item_Info == null)
            {
                MessageBoxEx.Show("请选择商品！");
                return false;
            }
            if (orderItem.Give)
            {
                MessageBoxEx.Show("赠送商品不能修改价格！");
                return false;
            }
            if (IsDisCount && orderItem.bi_T_Item_Info.zk_flag == "0")
            {
                MessageBoxEx.Show("该商品不允许打折！");
                return false;
            }
            if (!IsDisCount && orderItem.bi_T_Item_Info.chgprc_flag == "0")
            {
                MessageBoxEx.Show("该商品不允许改价！");
                return false;
            }
            return true;
        }

        /// <summary>
        /// 单品打折
        /// </summary>
        /// <param name="orderItem">订单行</param>
        /// <param name="discount">折扣百分比（FrmDiscount 的 Discount），0 到 100 之间（100 为原价）</param>
        public bool OperationDisCount(OrderItemControl orderItem, decimal discount)
        {
            if (discount <= 0 || discount > 100)
            {
                MessageBoxEx.Show("请输入正确的折扣！");
                return false;
            }
            orderItem.Discount = discount / 100;
            return true;
        }
    }
}
