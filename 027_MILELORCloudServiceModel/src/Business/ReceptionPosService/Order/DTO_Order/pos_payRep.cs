namespace MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.Order.DTO_Order
{
    /// <summary>
    /// 收款方式资料应答
    /// </summary>
    public class pos_payRep : Entity.pos_pay
    {
    }
}
