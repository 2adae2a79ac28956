using System;
namespace MILELOR.Tools.Model
{
    /// <summary>
    /// 入库单主档 (InStoreMasterResult.masterLst)
    /// </summary>
    public class pi_masterResult
    {
        public string sheet_no { get; set; }
        public string branch_no { get; set; }
        public Nullable<decimal> sheet_amt { get; set; }
        public Nullable<System.DateTime> oper_date { get; set; }
        public string approve_flag { get; set; }
    }
}
