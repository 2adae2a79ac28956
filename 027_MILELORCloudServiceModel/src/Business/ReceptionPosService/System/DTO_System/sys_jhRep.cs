namespace MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.System.DTO_System
{
    /// <summary>
    /// 收款机信息资料
    /// </summary>
     public class sys_jhRep:Entity.sys_jh
    {
    }
}
