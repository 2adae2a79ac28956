using System;
using System.Collections.Generic;

namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// POS销售明细(pos_detail)
    /// </summary>
    [Serializable]
    public class pos_detail
    {
        public string softid { get; set; }
        public string sheet_no { get; set; }
        public int sheet_sort { get; set; }
        public string oper_date { get; set; }
        public int? item_id { get; set; }
        public string input_bar { get; set; }
        public string sell_way { get; set; }
        public string unit_type { get; set; }
        public string unit_no { get; set; }
        public decimal? unit_pack { get; set; } = 1;
        public decimal? sub_qty { get; set; } = 0;
        public decimal? org_prc { get; set; } = 0;
        public decimal? real_prc { get; set; } = 0;
        public decimal? org_amt { get; set; } = 0;
        public decimal? real_amt { get; set; } = 0;
        public string spec_type { get; set; }
        public string spec_sheet { get; set; }
        public decimal? vip_integral { get; set; } = 0;
        public string sale_man { get; set; }
        public decimal? ml_amt { get; set; } = 0;
        public string power_id { get; set; }
        public decimal? cost_prc { get; set; } = 0;
        public decimal? cost_amt { get; set; } = 0;
        public string sale_memo { get; set; }
        public string item_subno { get; set; }
        public string item_name { get; set; }
        public string is_itemcs { get; set; }
        public string is_print { get; set; }
        public string item_flag { get; set; }
        public int pack_no { get; set; }
        public string item_size { get; set; }
        public string cls_no { get; set; }
        public int color_id { get; set; }
        public int cm_id { get; set; }
        public string color_name { get; set; }
        public string cm_name { get; set; }
        /// <summary>
        /// 商品加码额
        /// </summary>
        public decimal? add_amt { get; set; } = 0;
        public decimal round_amt { get; set; }
        public string tmpitem_flag { get; set; }
        public string tmpitem_name { get; set; }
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
        public decimal sale_prc1 { get; set; }
        /// <summary>
        /// 折扣码
        /// </summary>
        public string zk_barcode { get; set; }
        public string brand_name { get; set; }
        public string sup_no { get; set; }
        public string item_area { get; set; }
        public string vip_name { get; set; }
        /// <summary>
        /// 批次号、生产日期、有效期
        /// </summary>
        public string pc_no { get; set; }
        public string birth_date { get; set; }
        public string valid_date { get; set; }
        public bool IsItemGive { get; set; }
        public bool IsTJDBOnlyShowMain { get; set; }
        public bool allowZK { get; set; }
        public bool isDPRemard { get; set; }
        public int old_itemId { get; set; }
        public bi_item item_model { get; set; }
        public List<pos_detailcs> detailcss { get; set; }
    }
}
