using MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.Order.Entity;

namespace MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.Order.DTO_Order
{
    /// <summary>
    /// 销售主单应答
    /// </summary>
    public class pos_masterRep : Entity.pos_master
    {
    }
}
