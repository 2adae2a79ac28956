/*
 * Holds a master record whose lines go in Listoo_detail, which starts null. The three dates are
 * non-nullable and read as DateTime.MinValue until set. softid and branch_no copy SysParam.softId
 * and SysParam.BranchNo when the object is built.
 */
using System;
using System.Collections.Generic;


namespace MILELOR.Food.Model.VipIntegralExChange
{
    public class oo_masterParam : IParam
    {
        public string sheet_no { get; set; }
        public string trans_no { get; set; }
        public int inout_type { get; set; }
        public decimal sheet_amt { get; set; }
        public string oper_id { get; set; }
        public string deal_man { get; set; }
        public DateTime oper_date { get; set; }
        public DateTime approve_date { get; set; }
        public DateTime pay_date { get; set; }
        public string approve_flag { get; set; }
        public string m_memo { get; set; }
        public List<oo_detailParam> Listoo_detail { get; set; }
        public int? softid { get; set; } = SysParam.softId;
        public string branch_no { get; set; } = SysParam.BranchNo;

    }
}
