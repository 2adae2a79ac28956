namespace MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.System.DTO_System
{
    /// <summary>
    /// POS后台配置查询应答
    /// </summary>
     public class pos_setupbakRep: Entity.pos_setupbak
    {
         /// <summary>
         /// 收款机名
         /// </summary>
         public string jh_name { get; set; }
    }

}
