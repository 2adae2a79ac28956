/*
 * Holds one cls_no with its zk_rate; zk_rate is a non-nullable decimal that reads 0 when unset,
 * and softid and branch_no copy the SysParam values at construction.
 */
namespace MILELOR.Food.Model.PromotionModuleModel
{
    /// <summary>
    /// 会员折扣方案-日折扣比率
    /// </summary>
    public class spec_vipzk_detail
    {
        #region Base
        public int softid { get; set; } = SysParam.softId;

        public string branch_no { get; set; } = SysParam.BranchNo;

        #endregion Base

        #region NormalCol

        public string cls_no { get; set; }

        public decimal zk_rate { get; set; }

        #endregion NormalCol
    }
}
