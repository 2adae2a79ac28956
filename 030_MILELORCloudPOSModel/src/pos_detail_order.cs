namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 订货单明细
    /// </summary>
    public class pos_detail_order
    {
        public bool IsTJDBOnlyShowMain { get; set; }
        public string softid { get; set; }
        public string sheet_no { get; set; }
        public int sheet_sort { get; set; }
        public string oper_date { get; set; }
        public int? item_id { get; set; }
        public string item_name { get; set; }
        public string item_subno { get; set; }
        public string input_bar { get; set; }
        public string sell_way { get; set; }
        public string unit_type { get; set; }
        public string unit_no { get; set; }
        public decimal? unit_pack { get; set; }
        public decimal? sub_qty { get; set; }
        public decimal? org_prc { get; set; }
        public decimal? real_prc { get; set; }
        public decimal? org_amt { get; set; }
        public decimal? real_amt { get; set; }
        public decimal? ml_amt { get; set; }
        public decimal? add_amt { get; set; }
        public decimal round_amt { get; set; }
        public string spec_type { get; set; }
        public string spec_sheet { get; set; }
        public decimal? vip_integral { get; set; }
        public string sale_man { get; set; }
        public string sale_manName { get; set; }
        public string power_id { get; set; }
        public string sale_memo { get; set; }
        public string is_itemcs { get; set; }
        public string is_print { get; set; }
        public int pack_no { get; set; }
        public string item_size { get; set; }
        public int color_id { get; set; }
        public int cm_id { get; set; }
        public string color_name { get; set; }
        public string cm_name { get; set; }
        // Copied from the bundle component rows by 042 FrmOrderGoods (as on pos_spec_detail).
        public string cls_no { get; set; }
        public string item_flag { get; set; }
        public string brand_no { get; set; }
    }
}
