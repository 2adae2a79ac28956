using System;

namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// 要货申请单主表 as listed.
    /// </summary>
    public class bn_masterResult
    {
        public int softid { get; set; }
        public string sheet_no { get; set; }
        public string branch_no { get; set; }
        public string d_branch_no { get; set; }
        public decimal? sheet_amt { get; set; }
        public string oper_id { get; set; }
        public string deal_man { get; set; }
        public DateTime? oper_date { get; set; }
        public DateTime? send_date { get; set; }
        public string order_flag { get; set; }
        public string approve_flag { get; set; }
        public DateTime? approve_date { get; set; }
        public string del_flag { get; set; }
    }
}
