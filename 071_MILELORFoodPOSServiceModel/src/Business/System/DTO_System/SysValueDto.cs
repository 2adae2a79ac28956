using MILELOR.Food.POS.ServiceModel.BaseClass;

namespace MILELOR.Food.POS.ServiceModel.Business.System.DTO_System
{
    /// <summary>
    /// Query shape for one system setting. The mapping profile maps it both ways with
    /// sys_systemParam.
    /// </summary>
    public class SysValueDto : IParam
    {
        /// <summary>
        /// softid
        /// </summary>
        public int softid { get; set; }

        /// <summary>
        /// sys_id
        /// </summary>
        public string sys_id { get; set; }

        /// <summary>
        /// branch_no
        /// </summary>
        public string branchNo { get; set; }

        /// <summary>
        /// sys_name
        /// </summary>
        public string sys_name { get; set; }
    }
}
