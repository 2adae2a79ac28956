namespace MILELOR.Cloud.ServiceModel.Business.TransferPosService.Transfer.DTO_Transfer
{
    /// <summary>
    /// 数据库更新流水应答
    /// </summary>
    public class sys_lastchgRep:Entity.sys_lastchg
    {

    }
}
