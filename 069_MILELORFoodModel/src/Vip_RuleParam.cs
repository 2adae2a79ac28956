/*
 * Serializable rule-lookup request carrying softid and branch_no copied from SysParam at
 * construction, plus member type, category and brand filters.
 */
using System;
using MILELOR.Utility;

namespace MILELOR.Food.Model
{
    [Serializable]
    public class Vip_RuleParam:IParam
    {
        public int softid { get; set; } = SysParam.softId;
        public string branch_no { get; set; } = SysParam.BranchNo;

		public string viptype_no { get; set; }
        public string cls_no { get; set; }
        public string brand_no { get; set; }
    }
}
