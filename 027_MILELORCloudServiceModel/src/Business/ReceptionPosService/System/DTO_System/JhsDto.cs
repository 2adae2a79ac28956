namespace MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.System.DTO_System
{
    /// <summary>
    /// 查询收款机列表
    /// </summary>
    public class JhsDto : BaseClass.BaseRequestSoftidBranchNo
    {

    }
}
