/*
 * Holds the conditions for a query: a nullable software ID plus a query type and value, all
 * settable. The read-only branchNo is taken on every read as the first four characters of
 * SysPara.BranchNo, so Substring throws if that value is shorter than four characters.
 */
using MILELOR.Utility;
namespace MILELOR.Import.Model
{
    /// <summary>
    /// 查询条件实体层
    /// </summary>
    public class SechParam
    {
        private int? _softid;
        private string _querType;
        private string _querValue;

        /// <summary>
        /// 软件加密ID号
        /// </summary>
        public int? softid
        { get => _softid; set => _softid = value; }

        /// <summary>
        /// 查询类型
        /// </summary>
        public string querType
        { get => _querType; set => _querType = value; }

        /// <summary>
        /// 查询条件
        /// </summary>
        public string querValue
        { get => _querValue; set => _querValue = value; }

        /// <summary>
        /// 机构代码
        /// </summary>
        public string branchNo
        { get { return SysPara.BranchNo.Substring(0,4);} }
    }
}
