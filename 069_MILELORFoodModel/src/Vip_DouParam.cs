/*
 * Points-exchange request carrying a member type, plus softid and branch_no copied from SysParam
 * at construction.
 */
using MILELOR.Utility;

namespace MILELOR.Food.Model
{
    /// <summary>
    /// 积分兑换参数
    /// </summary>
    public class Vip_DouParam
    {
        public string viptype_no { get; set; }
        public int softid { get; set; } = SysParam.softId;
        public string branch_no { get; set; } = SysParam.BranchNo;
    }
}
