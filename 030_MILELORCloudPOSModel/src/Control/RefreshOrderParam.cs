/*
 * Carries the order item row to refresh, whether it is the last index, and a working list of item
 * controls.
 */
using MILELOR.Cloud.POS.Model.Item;
using System.Collections.Generic;

namespace MILELOR.Cloud.POS.Model.Control
{
    public class RefreshOrderParam
    {
        /// <summary>
        /// 当前订单的item
        /// </summary>
        public OrderItemControl orderItem { get; set; }

        /// <summary>
        /// 是否是集合中的最大行
        /// </summary>
        public bool IsMaxIndex { get; set; }
        

        /// <summary>
        /// A list of other row controls that the refresh can work through, set by the caller.
        /// </summary>
        public List<OrderItemControl> TmpItemControls { get; set; }
    }
}
