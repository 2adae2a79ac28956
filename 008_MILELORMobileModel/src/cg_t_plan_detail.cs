namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// 采购计划明细 (cg_t_plan_detail), with the item's names from view_item_info when read back.
    /// </summary>
    public class cg_t_plan_detail
    {
        public decimal? flow_id { get; set; }
        public string sheet_no { get; set; }
        public string item_no { get; set; }
        public decimal? plan_qty { get; set; }
        public string other1 { get; set; }
        public decimal? num1 { get; set; }
        public decimal? num2 { get; set; }
        public decimal? num3 { get; set; }
        public string unit_no { get; set; }
        public decimal? unit_factor { get; set; }
        public string barcode { get; set; }
        public string sup_no { get; set; }
        public decimal? price { get; set; }
        public string color_no { get; set; }
        public string cm_no { get; set; }
        public string item_subno { get; set; }
        public string item_name { get; set; }
        public string item_subname { get; set; }
        public string item_clsno { get; set; }
        public string item_brand { get; set; }
        public string item_brandname { get; set; }
        public string item_size { get; set; }
        public string item_barcode { get; set; }
    }
}
