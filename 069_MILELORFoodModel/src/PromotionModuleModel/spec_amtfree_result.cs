/*
 * Holds one spec_amtfree row; softid and branch_no copy the SysParam values at construction.
 */
using System;

namespace MILELOR.Food.Model.PromotionModuleModel
{
    /// <summary>
    /// 特价优惠方案-满减方案表
    /// </summary>
    public class spec_amtfree_result
    {
        #region Base
        public int softid { get; set; } = SysParam.softId;

        public string branch_no { get; set; } = SysParam.BranchNo;

        #endregion Base

        #region NormalCol

        public decimal amt { get; set; }

        /// <summary>
        /// start_date is non-nullable and reads DateTime.MinValue when unset, while end_date is
        /// nullable; the matching times are separate strings and are not combined with the dates
        /// here.
        /// </summary>
        public DateTime start_date { get; set; }

        public string start_time { get; set; }

        public string viptype_no { get; set; }

        public string use_flag { get; set; }

        public DateTime? end_date { get; set; }

        public string end_time { get; set; }

        public string week_flag { get; set; }

        public string week_str { get; set; }

        /// <summary>
        /// free_amt is nullable while amt is not, so amt reads 0 when it is never set.
        /// </summary>
        public decimal? free_amt { get; set; }

        public string sheet_no { get; set; }

        #endregion NormalCol
    }
}
