namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 订货单主档
    /// </summary>
    public class pos_master_order
    {
        public string softid { get; set; }
        public string sheet_no { get; set; }
        public string sheet_type { get; set; }
        public string branch_no { get; set; }
        public string jh_no { get; set; }
        public string deal_no { get; set; }
        public string oper_id { get; set; }
        public string oper_name { get; set; }
        public string oper_txt { get; set; }
        public string appr_flag { get; set; }
        public string order_flag { get; set; }
        public string order_jg { get; set; }
        public string order_date { get; set; }
        public string ys_date { get; set; }
        public decimal? org_amt { get; set; }
        public decimal? real_amt { get; set; }
        public decimal? pay_amt { get; set; }
        public decimal? ml_amt { get; set; }
        public decimal order_amt { get; set; }
        public string org_sheet { get; set; }
        public string pos_memo { get; set; }
        public string pos_frm { get; set; }
        public string vip_no { get; set; }
        public string vip_name { get; set; }
        public decimal? vip_integral { get; set; }
        public string Vip_addr { get; set; }
        public string cust_name { get; set; }
        public string cust_tel { get; set; }
        public string cust_addr { get; set; }
        public string receiver_no { get; set; }
    }
}
