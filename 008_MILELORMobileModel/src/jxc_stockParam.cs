using System.Collections.Generic;

namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// Parameters for a stock lookup by store, barcode, name, category or brand. Flags and
    /// order_qty are strings, so "1" and "01" do not match.
    /// </summary>
    public class jxc_stockParam
    {
        public int? softid { get; set; }

        /// <summary>
        /// 机构号
        /// </summary>

        public string branch_no { get; set; }

        /// <summary>
        /// 类型，1扫单据，2扫货号,3扫生产批号
        /// </summary>

        public string sechKey { get; set; }

        /// <summary>
        /// 条码
        /// </summary>
        public string colorcm_barcode { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string item_name { get; set; }

        /// <summary>
        /// 商品
        /// </summary>
        public List<itemNumStock> itemNumList { get; set; }
        /// <summary>
        /// 分类
        /// </summary>
        public string itemClsno { get; set; }
        /// <summary>
        /// 品牌
        /// </summary>
        public string itemBrand { get; set; }

        /// <summary>
        /// 显示标志：0表示当前仓库，1表示总店库存
        /// </summary>
        public string item_display_flag { get; set; }

        /// <summary>
        /// 是否查询库存
        /// </summary>
        public string item_stock { get; set; }

        /// <summary>
        /// 订货量
        /// </summary>
        public string order_qty { get; set; }
        
        /// <summary>
        /// 是否查询是否含麻黄碱
        /// </summary>
        public string item_ephedrine_flag { get; set; }

        /// <summary>
        /// Non-nullable, so an unset page index arrives as 0.
        /// </summary>
        public int pageIndex { get; set; }
    }

    /// <summary>
    /// Per-item stock entry in itemNumList. stock_qty is non-nullable, so an unknown stock reads as
    /// 0.
    /// </summary>
    public class itemNumStock
    {
        public string number { get; set; }

        public string item_id { get; set; }

        /// <summary>
        /// 库存
        /// </summary>
        public decimal stock_qty { get; set; }
    }
}
