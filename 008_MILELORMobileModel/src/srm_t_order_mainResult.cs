using System;

namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// 供应链采购订货单主表 (srm_t_order_main) as listed, with branch and supplier names.
    /// </summary>
    public class srm_t_order_mainResult
    {
        public int softid { get; set; }
        public string sheet_no { get; set; }
        public string p_sheet_no { get; set; }
        public string trans_no { get; set; }
        public string branch_no { get; set; }
        public string branch_name { get; set; }
        public string address { get; set; }
        public string branch_tel { get; set; }
        public string sup_no { get; set; }
        public string sup_name { get; set; }
        public string sale_no { get; set; }
        public string order_man { get; set; }
        public string oper_id { get; set; }
        public DateTime? oper_date { get; set; }
        public DateTime? valid_date { get; set; }
        public DateTime? last_date { get; set; }
        public decimal? total_amount { get; set; }
        public decimal? paid_amount { get; set; }
        public string agree_inhand { get; set; }
        public string order_status { get; set; }
        public string dh_status { get; set; }
        public string sale_way { get; set; }
        public string coin_code { get; set; }
        public decimal? cycle { get; set; }
        public string ask_no { get; set; }
        public string memo { get; set; }
        public string approve_flag { get; set; }
        public string approve_man { get; set; }
        public DateTime? approve_date { get; set; }
        public string approveed_id { get; set; }
        public string cm_branch { get; set; }
        public string cm_flag { get; set; }
        public string sheet_status { get; set; }
        public string del_flag { get; set; }
        public string del_operid { get; set; }
        public DateTime? del_date { get; set; }
        public string affirm_flag { get; set; }
        public DateTime? affirm_date { get; set; }
        public string affirm_man { get; set; }
        public string affirm_idea { get; set; }
        public decimal? affirm_amt { get; set; }
        public string other1 { get; set; }
        public string other2 { get; set; }
        public decimal? num1 { get; set; }
        public decimal? num2 { get; set; }
        public decimal? num3 { get; set; }
    }
}
