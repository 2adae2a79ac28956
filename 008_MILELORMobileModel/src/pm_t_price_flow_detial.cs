namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// 调价单明细 (pm_t_price_flow_detial)
    /// </summary>
    public class pm_t_price_flow_detial
    {
        public string sheet_no { get; set; }
        public string item_no { get; set; }
        public string branch_no { get; set; }
        public string price_type { get; set; }
        public string object_type { get; set; }
        public decimal? old_price { get; set; }
        public decimal? new_price { get; set; }
        public decimal? old_price2 { get; set; }
        public decimal? new_price2 { get; set; }
        public decimal? old_price3 { get; set; }
        public decimal? new_price3 { get; set; }
        public decimal? old_price4 { get; set; }
        public decimal? new_price4 { get; set; }
        public decimal? old_price5 { get; set; }
        public decimal? new_price5 { get; set; }
        public decimal? old_price6 { get; set; }
        public decimal? new_price6 { get; set; }
        public decimal? old_price7 { get; set; }
        public decimal? new_price7 { get; set; }
        public decimal? old_price8 { get; set; }
        public decimal? new_price8 { get; set; }
        public decimal? old_price9 { get; set; }
        public decimal? new_price9 { get; set; }
        public decimal? old_priceA { get; set; }
        public decimal? new_priceA { get; set; }
        public decimal? stock_qty { get; set; }
        public string other1 { get; set; }
    }
}
