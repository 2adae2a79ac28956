using System;
using System.Collections.Generic;

namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// 调价单主表 (pm_t_flow_main); branch_nos are the branches the sheet applies to.
    /// </summary>
    public class pm_t_flow_main
    {
        public int softid { get; set; }
        public string sheet_no { get; set; }
        public string branch_no { get; set; }
        public List<string> branch_nos { get; set; }
        public string price_type { get; set; }
        public string object_type { get; set; }
        public DateTime? oper_date { get; set; }
        public string oper_id { get; set; }
        public string deal_man { get; set; }
        public string approve_man { get; set; }
        public string memo { get; set; }
        public string valid_flag { get; set; }
        public DateTime? valid_date { get; set; }
        public DateTime? start_date { get; set; }
        public DateTime? end_date { get; set; }
        public string other_no { get; set; }
        public string other1 { get; set; }
        public string other2 { get; set; }
        public string other3 { get; set; }
        public string cm_branch { get; set; }
    }
}
