namespace MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.System.DTO_System
{
    /// <summary>
    /// POS后台配置写入
    /// </summary>
    public class SetupbakInfoDto: BaseClass.BaseRequestSoftidBranchNoJh
    {
        /// <summary>
        /// XML配置内容
        /// </summary>
        public string setup_txt { get; set; }
    }
}
