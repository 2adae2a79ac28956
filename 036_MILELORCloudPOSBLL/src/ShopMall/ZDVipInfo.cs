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
        public string card_status { get; set; }
        public string oper_id { get; set; }
        public string oper_date { get; set; }
        public string vip_end_date { get; set; }
        public string vip_integral { get; set; }
        public string card_inid { get; set; }
        public string least_cash { get; set; }
        public string spare_cash { get; set; }
        public string is_integral { get; set; }
        public string vip_pass { get; set; }
        public string valid_control { get; set; }
    }
}
