/*
 * Holds one spec_amtgive scheme row together with its listGive rows; softid and branch_no copy the
 * SysParam values at construction, and listGive stays null until assigned.
 */
using System;
using System.Collections.Generic;

namespace MILELOR.Food.Model.PromotionModuleModel
{
    /// <summary>
    /// 特价优惠方案-满送设置-方案表
    /// </summary>
    public class spec_amtgive_result
    {
        #region Base
        public int softid { get; set; } = SysParam.softId;

        public string branch_no { get; set; } = SysParam.BranchNo;

        #endregion Base

        #region NormalCol

        public decimal amt { get; set; }

        /// <summary>
        /// As in spec_amtfree_result, start_date reads DateTime.MinValue when unset and end_date is
        /// nullable.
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
        /// add_amt is nullable while amt is not, so amt reads 0 when it is never set.
        /// </summary>
        public decimal? add_amt { get; set; }

        public string sheet_no { get; set; }

        public List<spec_amtgive_give> listGive { get; set; }
        #endregion NormalCol
    }
}
