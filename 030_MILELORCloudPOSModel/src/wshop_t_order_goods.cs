namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 网店订单商品
    /// </summary>
    public class wshop_t_order_goods
    {
        public string order_no { get; set; }
        public int? item_id { get; set; }
        public string item_name { get; set; }
        public string item_subno { get; set; }
        public int sheet_sort { get; set; }
        public decimal? sale_price { get; set; }
        public decimal? source_price { get; set; }
        public decimal? sale_qnty { get; set; }
        public string special_type { get; set; }
        public decimal? point { get; set; }
        public string promotion_no { get; set; }
        public int? color_id { get; set; }
        public int? cm_id { get; set; }
        public string color_name { get; set; }
        public string cm_name { get; set; }
        public string unit_type { get; set; }
        public decimal? unit_factor { get; set; }
    }
}
