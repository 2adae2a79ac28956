namespace MILELOR.Tools.Model
{
    /// <summary>
    /// 商品资料
    /// </summary>
    public class bi_item
    {
        public int softid { get; set; }
        public int item_id { get; set; }
        public string cls_no { get; set; }
        public string brand_no { get; set; }
        public string brand_name { get; set; }
        public string item_flag { get; set; }
        public string item_subno { get; set; }
        public string item_barcode { get; set; }
        public string item_name { get; set; }
        public string item_alias { get; set; }
        public string py_code { get; set; }
        public string unit_no { get; set; }
        public string maxunit_no { get; set; }
        public decimal unit_factor { get; set; }
        public string unit_type { get; set; }
        public string item_size { get; set; }
        public decimal in_prc { get; set; }
        public decimal sale_prc { get; set; }
        /// <summary>
        /// 原零售价(未取门店价前)
        /// </summary>
        public decimal org_prc { get; set; }
        public decimal vip_prc { get; set; }
        public decimal vip_prc2 { get; set; }
        public decimal vip_prc3 { get; set; }
        public decimal big_inprc { get; set; }
        public decimal big_saleprc { get; set; }
        public decimal big_vipprc { get; set; }
        public decimal big_vipprc2 { get; set; }
        public decimal big_vipprc3 { get; set; }
        public string big_barcode { get; set; }
        public string sup_no { get; set; }
        public string sup_name { get; set; }
        public string item_status { get; set; }
        public decimal integral_rate { get; set; }
        public bool is_integral { get; set; }
        public bool Old_is_integral { get; set; }
        public string sale_flag { get; set; }
        public string stock_flag { get; set; }
        public string zk_flag { get; set; }
        public int item_sort { get; set; }
        public string item_area { get; set; }
        public string item_year { get; set; }
        public string item_season { get; set; }
        public string item_sex { get; set; }
        public string fabric { get; set; }
        public string base_fabric { get; set; }
        public string item_memo { get; set; }
        public string str_memo1 { get; set; }
        public string str_memo2 { get; set; }
        public string str_memo3 { get; set; }
        public decimal num_memo1 { get; set; }
        public decimal num_memo2 { get; set; }
        public decimal num_memo3 { get; set; }
        public int bar_qty { get; set; }
        public int big_barqty { get; set; }
        public string valid_flag { get; set; }
        public string valid_days { get; set; }
        public int color_id { get; set; }
        public string color_name { get; set; }
        public int cm_id { get; set; }
        public string cm_name { get; set; }
        public string colorcm_bar { get; set; }
        /// <summary>
        /// 颜色尺码数量
        /// </summary>
        public string colorcm_qty { get; set; }
        /// <summary>
        /// 打印数量
        /// </summary>
        public decimal item_qty { get; set; }
        /// <summary>
        /// 库存
        /// </summary>
        public decimal item_stock { get; set; }
        /// <summary>
        /// 各颜色尺码数量,以;分隔
        /// </summary>
        public string qtys { get; set; }
        public string cust_no { get; set; }
        public string cust_name { get; set; }
        /// <summary>
        /// 促销开始、结束时间
        /// </summary>
        public string start_date { get; set; }
        public string end_date { get; set; }
        public decimal spec_vipprc { get; set; }
    }
}
