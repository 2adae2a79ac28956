/*
 * Request for a local system setting, keyed by sys_id with a sys_value. It carries a nullable
 * softid and branch_no taken from SysParam.
 */
using System.Collections.Generic;

namespace MILELOR.Food.Model
{
    /// <summary>
    /// ListUpdate is null until set. Each item in it is built with its own SysParam defaults.
    /// </summary>
    public class sys_localsystemParam : IParam
    {
       
        /// <summary>
        /// 软件编号
        /// </summary>
        public int? softid { get; set; } = SysParam.softId;
        /// <summary>
        /// 门店
        /// </summary>
        public string branch_no { get; set; } = SysParam.BranchNo;
        /// <summary>
        /// 
        /// </summary>
        public string sys_id { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public string sys_value { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public List<sys_localsystemParam> ListUpdate { get; set; }
    }
}
