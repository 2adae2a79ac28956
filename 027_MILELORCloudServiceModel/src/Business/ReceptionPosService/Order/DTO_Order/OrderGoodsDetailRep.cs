namespace MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.Order.DTO_Order
{
    /// <summary>
    /// 订单查询商品子项应答
    /// </summary>
    public class OrderGoodsDetailRep: Entity.pos_detail_order
    {
    }
}
