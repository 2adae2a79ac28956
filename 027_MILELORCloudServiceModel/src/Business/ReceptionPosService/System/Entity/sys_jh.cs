namespace MILELOR.Cloud.ServiceModel.Business.ReceptionPosService.System.Entity
{
    /// <summary>
    /// 收款机信息资料
    /// </summary>
    public class sys_jh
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
        /// 终端名称 
        /// </summary>
        public string jh_name { get; set; }
        /// <summary>
        /// 位置 
        /// </summary>
        public string jh_address { get; set; }
        /// <summary>
        /// 终端特性 
        /// </summary>
        public string jh_terminal { get; set; }
        /// <summary>
        /// 状态<see cref="MILELOR.Cloud.ServiceModel.SysEnum.SysEnumPub.JhStateEnum"/>
        /// </summary>
        public string jh_state { get; set; }

    }
}
