using System.Collections.Generic;

namespace MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.Order.DTO_Order
{
    /// <summary>
    /// 订单查询应答
    /// </summary>
    public class OrderGoodsInfoRep: BaseClass.BaseResponsePagingRep
    {
        /// <summary>
        /// 订单信息
        /// </summary>
        public List<OrderGoodsMasterRep> masters { get; set; }
    }
}
