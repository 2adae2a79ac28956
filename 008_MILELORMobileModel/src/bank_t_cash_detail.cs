namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// 费用单明细 (bank_t_cash_detail)
    /// </summary>
    public class bank_t_cash_detail
    {
        public decimal? flow_id { get; set; }
        public string sheet_no { get; set; }
        public string type_no { get; set; }
        public decimal? bill_cash { get; set; }
        public string memo { get; set; }
        public string other1 { get; set; }
    }
}
