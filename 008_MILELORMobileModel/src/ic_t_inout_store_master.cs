using System;

namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// 出入库单主表 (ic_t_inout_store_master): receipts, returns, transfers and other stock moves.
    /// </summary>
    public class ic_t_inout_store_master
    {
        public int softid { get; set; }
        public string sheet_no { get; set; }
        public string trans_no { get; set; }
        public string db_no { get; set; }
        public string branch_no { get; set; }
        public string d_branch_no { get; set; }
        public string branch_jg { get; set; }
        public string voucher_no { get; set; }
        public string supcust_no { get; set; }
        public string pay_way { get; set; }
        public decimal? inout_amount { get; set; }
        public decimal? total_amount { get; set; }
        public decimal? tax_amount { get; set; }
        public decimal? discount { get; set; }
        public decimal? c_in_qty { get; set; }
        public string coin_no { get; set; }
        public string approve_flag { get; set; }
        public string approve_man { get; set; }
        public DateTime? approve_date { get; set; }
        public string approveed_id { get; set; }
        public string oper_id { get; set; }
        public string deal_man { get; set; }
        public DateTime? oper_date { get; set; }
        public DateTime? pay_date { get; set; }
        public string display_flag { get; set; }
        public string invoice_flag { get; set; }
        public string sheet_status { get; set; }
        public string del_flag { get; set; }
        public string old_no { get; set; }
        public string sale_no { get; set; }
        public string ystype_no { get; set; }
        public string jh { get; set; }
        public string other1 { get; set; }
        public string other2 { get; set; }
        public string other3 { get; set; }
        public string cm_branch { get; set; }
        public string computer_name { get; set; }
        public string appr_text { get; set; }
    }
}
