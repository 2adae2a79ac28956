namespace MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.System.Entity
{
    /// <summary>
    /// POS后台配置
    /// </summary>
    public class pos_setupbak
    {
        /// <summary>
        /// 软件编号
        /// </summary>
        public int softid { get; set; }
        /// <summary>
        /// 机构编号
        /// </summary>
        public string branch_no { get; set; }
        /// <summary>
        /// 终端号
        /// </summary>
        public string jh_no { get; set; }
        /// <summary>
        /// XML配置内容
        /// </summary>
        public string setup_txt { get; set; }
    }
}
