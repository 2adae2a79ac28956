namespace MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.System.DTO_System
{
    /// <summary>
    /// 绑定收款机
    /// </summary>
    public class BandJhDto : BaseClass.BaseRequestSoftidBranchNoJh
    {
        /// <summary>
        /// 收款机位置
        /// </summary>
        public string jh_address { get; set; }
    }

}
