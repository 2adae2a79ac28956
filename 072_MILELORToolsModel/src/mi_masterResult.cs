using System;
namespace MILELOR.Tools.Model
{
    /// <summary>
    /// 指定入库单主档 (DInStoreMasterResult.masterLst)
    /// </summary>
    public class mi_masterResult
    {
        public string sheet_no { get; set; }
        public string branch_no { get; set; }
        public Nullable<decimal> sheet_amt { get; set; }
        public Nullable<System.DateTime> oper_date { get; set; }
        public string approve_flag { get; set; }
    }
}
