
namespace MILELOR.Food.Model
{
    /// <summary>
    /// 项目比例
    /// </summary>
    public class CriteriaResult
    {
        /// <summary>
        /// 基数名称
        /// </summary>
        public string sCode { get; set; }
        /// <summary>
        /// 基数数值
        /// </summary>
        public string sValue { get; set; }
        /// <summary>
        /// 软件标识
        /// </summary>
        public int softid { get; set; } = SysParam.softId;
        /// <summary>
        /// 单位机构
        /// </summary>
        public string branch_no { get; set; } = SysParam.BranchNo;
    }
}
