namespace MILELOR.Cloud.POS.BLL.ShopMall
{
    /// <summary>
    /// Member record as the service returns it; every field, money, points and dates included, is a
    /// string, so callers must parse values and handle empty or null text themselves.
    /// </summary>
    public class ZDVipInfo
    {
        public string card_id { get; set; }
        public string card_type { get; set; }
        public string vip_name { get; set; }
        public string vip_sex { get; set; }
        public string vip_add { get; set; }
        public string vip_zip { get; set; }
        public string vip_tel { get; set; }
        public string vip_email { get; set; }
        public string vip_tax { get; set; }
        /// <summary>
        /// A string like the rest; parse it before doing arithmetic, and expect empty or unparsable
        /// text.
        /// </summary>
        public string vip_cons_amount { get; set; }
        public string card_status { get; set; }
        public string oper_id { get; set; }
        public string oper_date { get; set; }
        public string vip_start_date { get; set; }
        public string vip_end_date { get; set; }
        public string other1 { get; set; }
        public string other2 { get; set; }
        public string other3 { get; set; }
        public string vip_integral { get; set; }
        public string integral_inout { get; set; }
        public string inout_date { get; set; }
        public string card_inid { get; set; }
        public string parent_id { get; set; }
        public string is_saving { get; set; }
        public string birthday { get; set; }
        public string integral_money { get; set; }
        public string least_cash { get; set; }
        public string spare_cash { get; set; }
        public string pay_num { get; set; }
        public string is_integral { get; set; }
        public string vip_pass { get; set; }
        public string make_man { get; set; }
        public string cm_branch { get; set; }
        public string vip_save { get; set; }
        public string vip_sfz { get; set; }
        public string make_date { get; set; }
        public string delay_num { get; set; }
        public string valid_control { get; set; }
        public string discount_cash { get; set; }
        public string update_time { get; set; }
        public string publish_branch { get; set; }
        public string max_change { get; set; }
        public string down_flag { get; set; }
        public string can_nopay { get; set; }
        public string maxowe_amt { get; set; }
        public string limit_amt { get; set; }
        public string limit_num { get; set; }
        public string birthday2 { get; set; }
        public string vip_mobile { get; set; }
        public string vip_add2 { get; set; }
        public string vip_add3 { get; set; }
        public string vip_add4 { get; set; }
        public string vip_add5 { get; set; }
        public string vip_add6 { get; set; }
        public string viparea_no { get; set; }
        public string vip_intro { get; set; }
        public string baby1_card { get; set; }
        public string baby1_sex { get; set; }
        public string baby1_birthday { get; set; }
        public string baby2_card { get; set; }
        public string baby2_sex { get; set; }
        public string baby2_birthday { get; set; }
        public string wx_openid { get; set; }
        public string spare_cash_ic { get; set; }
        public string vip_integral_ic { get; set; }
        public string give_amt { get; set; }
        public string vip_adviser { get; set; }
    }
}
