using System;

namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// 要货申请单主表 (saved as co_t_order_main)
    /// </summary>
    public class bn_master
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
        public string m_memo { get; set; }
        public string coin_code { get; set; }
        public string cm_branch { get; set; }
        public string computer_name { get; set; }
        public string appr_text { get; set; }
    }
}
