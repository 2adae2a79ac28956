namespace MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.Order.DTO_Order
{
    /// <summary>
    /// 订单查询支付信息应答
    /// </summary>
    public class OrderGoodsPayRep : Entity.pos_pay_order
    {
    }
}
