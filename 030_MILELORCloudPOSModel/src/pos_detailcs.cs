using System.Collections.Generic;

namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 配套明细(pos_detailcs)
    /// </summary>
    public class pos_detailcs
    {
        public int softid { get; set; }
        public string sheet_no { get; set; }
        public int sheet_sort { get; set; }
        /// <summary>
        /// 子项类型
        /// </summary>
        public int child_id { get; set; }
        public decimal? cs_qty { get; set; } = 0;
        public decimal cost_prc { get; set; }
        /// <summary>
        /// 加价幅度
        /// </summary>
        public decimal add_range { get; set; }
        public string item_name { get; set; }
        public string item_subno { get; set; }
        public int chg_id { get; set; }
        public string input_bar { get; set; }
        public List<pos_detailtaste> detailTastes { get; set; }
    }
}
