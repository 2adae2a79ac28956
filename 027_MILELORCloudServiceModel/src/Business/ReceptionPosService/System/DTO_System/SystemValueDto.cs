namespace MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.System.DTO_System
{
    /// <summary>
    /// 系统参数值
    /// </summary>
    public class SystemValueDto: BaseClass.BaseRequestSoftid
    {
        /// <summary>
        /// 编号
        /// </summary>
        public string sys_id { get; set; }
    }
}
