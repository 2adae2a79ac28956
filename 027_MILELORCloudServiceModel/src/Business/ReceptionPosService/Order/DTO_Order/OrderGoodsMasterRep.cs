using System.Collections.Generic;
using MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.Order.Entity;

namespace MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.Order.DTO_Order
{
    /// <summary>
    /// 订单查询主信息应答
    /// </summary>
    public class OrderGoodsMasterRep:Entity.pos_master_order
    {
        /// <summary>
        /// 订单商品子项
        /// </summary>
        public List<OrderGoodsDetailRep> details { get; set; }
        /// <summary>
        /// 订单支付子项
        /// </summary>
        public List<OrderGoodsPayRep> pays { get; set; }
    }
}
