/*
 * Describes one item line carried by StoreRequstDetailResult, with the same properties in the same
 * order as so_details, except that detailmoreLst holds io_detailmore rows. The two classes share
 * no base type, so a field added to one is absent from the other and any copy between them goes
 * property by property.
 */
using System.Collections.Generic;

namespace MILELOR.Tools.Model
{
    public class io_detail
    {
        /// <summary>
        /// Integer key; 0 when unset, just as in so_details.
        /// </summary>
        public int item_id { get; set; }
        public string item_subno { get; set; }
        public string item_barcode { get; set; }
        public string item_name { get; set; }
        public string item_size { get; set; }
        public string unit_no { get; set; }
        /// <summary>
        /// Prices and quantities are decimals that start at 0, so an unset value reads as 0, never
        /// null.
        /// </summary>
        public decimal sale_prc { get; set; }
        public decimal vip_prc { get; set; }
        public decimal sub_qty { get; set; }
        public string brand_no { get; set; }
        public string brand_name { get; set; }
        public string item_area { get; set; }
        /// <summary>
        /// 商品款码
        /// </summary>
        public List<MILELOR.Tools.Model.io_detailmore> detailmoreLst { get; set; }
        /// <summary>
        /// Spare text and number slots named only by index.
        /// </summary>
        public string str_memo1 { get; set; }
        public string str_memo2 { get; set; }
        public string str_memo3 { get; set; }
        public decimal num_memo1 { get; set; }
        public decimal num_memo2 { get; set; }
        public decimal num_memo3 { get; set; }
        public string item_memo { get; set; }
        public decimal big_saleprc { get; set; }
        public decimal big_vipprc { get; set; }
        public decimal curr_pack { get; set; }
        public string item_sex { get; set; }
        public string item_season { get; set; }
        public string item_year { get; set; }
        public string cls_no { get; set; }
        /// <summary>
        /// Numbered price tiers stand alone; no fallback to vip_prc or big_vipprc applies when they
        /// are 0.
        /// </summary>
        public decimal vip_prc2 { get; set; }
        public decimal big_vipprc2 { get; set; }
        public decimal vip_prc3 { get; set; }
        public decimal big_vipprc3 { get; set; }
        /// <summary>
        /// 库存
        /// </summary>
        public decimal item_stock { get; set; }

    }
}
