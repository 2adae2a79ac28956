/*
 * Full detail row for a sale line. It carries item identity, units, quantity, prices and amounts,
 * and cost. It also has color and cm with their names, temporary item fields, brand, vip price,
 * the manual discount operator, a barcode and add_amt. Unlike pos_detailorderResult, every numeric
 * property here is non-nullable.
 */
using MILELOR.Utility.database;

namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    ///pos_spec_detail
    ///</summary>
    public class pos_spec_detail
    {
        /// <summary>
        /// Because the numbers are non-nullable, an unset quantity, price or amount reads 0, so a
        /// missing value and a real zero look the same.
        /// </summary>
        public int softid { get; set; }
        public int sheet_sort { get; set; }
        public string sheet_no { get; set; }
        /// <summary>
        /// oper_date is a string, so its format comes from the code that fills it.
        /// </summary>
        public string oper_date { get; set; }
        public int item_id { get; set; }
        /// <summary>
        /// input_bar is independent of the item_barcode property further down. Setting one leaves
        /// the other unchanged, unlike in pos_orderdetail.
        /// </summary>
        public string input_bar { get; set; }
        public string sell_way { get; set; }
        public string unit_type { get; set; }
        public string unit_no { get; set; }
        public decimal unit_pack { get; set; }
        public decimal sub_qty { get; set; }
        public decimal org_prc { get; set; }
        public decimal real_prc { get; set; }
        public decimal org_amt { get; set; }
        public decimal real_amt { get; set; }
        public string spec_type { get; set; }
        public string spec_sheet { get; set; }
        public decimal vip_integral { get; set; }
        public string sale_man { get; set; }
        public decimal ml_amt { get; set; }
        public string power_id { get; set; }
        /// <summary>
        /// cost_prc and cost_amt are separate properties; nothing here computes cost_amt from
        /// cost_prc and sub_qty.
        /// </summary>
        public decimal cost_prc { get; set; }
        public decimal cost_amt { get; set; }
        public string sale_memo { get; set; }
        public string item_subno { get; set; }
        public string item_name { get; set; }
        public string is_itemcs { get; set; }
        public string is_print { get; set; }
        public string item_size { get; set; }
        public string cls_no { get; set; }
        public int color_id { get; set; }
        public int cm_id { get; set; }
        /// <summary>
        /// color_name and cm_name sit beside color_id and cm_id, but nothing keeps each name in
        /// step with its id.
        /// </summary>
        public string color_name { get; set; }
        public string cm_name { get; set; }
        public int pack_no { get; set; }
        public decimal round_amt { get; set; }
        public string tmpitem_flag { get; set; }
        public string tmpitem_name { get; set; }
        public string item_flag { get; set; }
        /// <summary>
        /// 商品品牌
        /// </summary>
        public string brand_no { get; set; }
        /// <summary>
        /// 手工折扣的操作员
        /// </summary>
        public string oper_handle { get; set; }
        /// <summary>
        /// 会员价格
        /// </summary>
        public decimal vip_prc { get; set; }
        /// <summary>
        /// 商品条码
        /// </summary>
        public string item_barcode { get; set; }
        /// <summary>
        /// 商品加码额
        /// </summary>
        public decimal add_amt { get; set; }
    }
}
