using System;

namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// 费用单主表 (bank_t_cash_master) as listed, with the supplier's name.
    /// </summary>
    public class bank_t_cash_master
    {
        public string sheet_no { get; set; }
        public string branch_no { get; set; }
        public string voucher_no { get; set; }
        public string visa_id { get; set; }
        public string visa_in { get; set; }
        public string pay_way { get; set; }
        public string coin_no { get; set; }
        public decimal? coin_rate { get; set; }
        public string deal_man { get; set; }
        public string oper_id { get; set; }
        public DateTime? oper_date { get; set; }
        public decimal? bill_total { get; set; }
        public string bill_flag { get; set; }
        public string approve_flag { get; set; }
        public string approve_man { get; set; }
        public DateTime? approve_date { get; set; }
        public string other1 { get; set; }
        public string other2 { get; set; }
        public string other3 { get; set; }
        public decimal? num1 { get; set; }
        public decimal? num2 { get; set; }
        public decimal? num3 { get; set; }
        public string cm_flag { get; set; }
        public string sheet_status { get; set; }
        public string print_flag { get; set; }
        public string supcust_flag { get; set; }
        public string supcust_no { get; set; }
        public string sup_name { get; set; }
    }
}
