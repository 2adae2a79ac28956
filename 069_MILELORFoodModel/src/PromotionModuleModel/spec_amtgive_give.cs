/*
 * Holds one row of the kind listed in spec_amtgive_result.listGive; softid and branch_no copy the
 * SysParam values at construction.
 */
namespace MILELOR.Food.Model.PromotionModuleModel
{
    /// <summary>
    /// 特价优惠方案-满送设置-赠送明细表
    /// </summary>
    public class spec_amtgive_give
    {
        #region Base
        public int softid { get; set; } = SysParam.softId;

        public string branch_no { get; set; } = SysParam.BranchNo;

        #endregion Base

        #region NormalCol

        public string sheet_no { get; set; }

        public int give_sort { get; set; }

        /// <summary>
        /// A-按赠送商品，B-按品项赠送，C-品项类别赠送
        /// </summary>
        public string give_type { get; set; }

        /// <summary>
        /// item_id reads 0 when unset, while cls_no stays null.
        /// </summary>
        public int item_id { get; set; }

        public string cp_type { get; set; }

        public string cls_no { get; set; }

        /// <summary>
        /// prc_start and prc_end are both nullable, and the class does not require start to be at
        /// most end.
        /// </summary>
        public decimal? prc_start { get; set; }

        public decimal? prc_end { get; set; }

        public decimal? give_qty { get; set; }

        #endregion NormalCol
    }
}
