using System.Collections.Generic;

namespace MILELOR.Food.Model
{
    /// <summary>
    /// 菜式聚合参数类
    /// </summary>
    public class bi_clsJHParam : IParam
    {
        /// <summary>
        /// 软件ID
        /// </summary>
        public int softid { get; set; } = SysParam.softId;

        /// <summary>
        /// 企业编码
        /// </summary>
        public string branchNo { get; set; } = Model.SysParam.BranchNo;

        /// <summary>
        /// 聚合编码
        /// </summary>
        public string jh_no { get; set; } = SysParam.Jh;

        /// <summary>
        /// 菜式信息
        /// </summary>
        public List<bi_clsParam> clsData { get; set; }
    }
}
