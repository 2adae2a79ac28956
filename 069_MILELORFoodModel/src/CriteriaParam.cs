/*
 * Bundles optional filters for an API query: date range strings, sheet and item keys, category,
 * operator, role, branch type and three generic primary keys. softid and branchNo are read from
 * SysParam when each instance is constructed, so later changes to SysParam do not reach existing
 * instances; every other member starts at its type default.
 */
namespace MILELOR.Food.Model
{
    /// <summary>
    /// 一个用于API条件检索的类
    /// </summary>
    public class CriteriaParam : IParam
    {
        /// <summary>
        /// 软件ID
        /// </summary>
        public int softid { get; set; } = SysParam.softId;

        /// <summary>
        /// 门店编码
        /// </summary>
        public string branchNo { get; set; } = SysParam.BranchNo;

        /// <summary>
        /// Dates are plain strings; no format is checked here.
        /// </summary>
        public string beginDate { get; set; }

        public string endDate { get; set; }

        public string sheeNo { get; set; }

        public string subNo { get; set; }

        public string itemName { get; set; }

        public string sKey { get; set; }

        /// <summary>
        /// 类别
        /// </summary>
        public string clsNo { get; set; }

        /// <summary>
        /// 操作员
        /// </summary>
        public string operId { get; set; }

        /// <summary>
        /// 权限
        /// </summary>
        public int roleId { get; set; }

        /// <summary>
        /// 销售员
        /// </summary>
        public bool saleMan { get; set; }

        /// <summary>
        /// 门店类型
        /// </summary>
        public BranchType branchType { get; set; }

        public string primaryKey1 { get; set; }

        public string primaryKey2 { get; set; }

        public string primaryKey3 { get; set; }
    }
}
