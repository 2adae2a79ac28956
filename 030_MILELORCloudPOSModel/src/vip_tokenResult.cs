namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 礼券
    /// </summary>
    public class vip_tokenResult
    {
        public int softid { get; set; }
        public string card_id { get; set; }
        public string vip_no { get; set; }
        public string cp_type { get; set; }
        public string cp_name { get; set; }
        public string card_status { get; set; }
        public string start_date { get; set; }
        public string end_date { get; set; }
        public string cp_barcode { get; set; }
        public decimal cp_value { get; set; }
        /// <summary>
        /// 最低消费额
        /// </summary>
        public decimal low_amt { get; set; }
        public string create_branch { get; set; }
        public string create_time { get; set; }
        public string publish_branch { get; set; }
        public string branch_jg { get; set; }
    }
}
