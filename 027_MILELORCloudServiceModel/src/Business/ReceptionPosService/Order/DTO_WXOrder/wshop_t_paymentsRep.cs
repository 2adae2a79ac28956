namespace MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.Order.DTO_WXOrder
{
    /// <summary>
    /// 订单支付信息查询应答
    /// </summary>
   public class wshop_t_paymentsRep: Entity.wshop_t_payment
    {
       
    }

   
}
