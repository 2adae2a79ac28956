using System.Collections.Generic;
using MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.Order.Entity;

namespace MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.Order.DTO_WXOrder
{
    /// <summary>
    /// 查询微商城的订单查询应答
    /// </summary>
    public class wshop_t_ordersRep: BaseClass.BaseResponsePagingRep
    {
        /// <summary>
        /// 微信订单查询接口应答
        /// </summary>
        public List<wshop_t_order> orders { get; set; }
    }

}
