/*
 * Holds one set of day_str, use_flag and memo text fields, with softid and branch_no copied from
 * SysParam when each instance is created.
 */
namespace MILELOR.Food.Model.PromotionModuleModel
{
    /// <summary>
    /// 会员折扣方案
    /// </summary>
    public class spec_vipzk_master
    {
        #region Base
        public int softid { get; set; } = SysParam.softId;

        public string branch_no { get; set; } = SysParam.BranchNo;

        #endregion Base

        #region NormalCol

        public string day_str { get; set; }

        public string use_flag { get; set; }

        public string memo { get; set; }

        #endregion NormalCol
    }
}
