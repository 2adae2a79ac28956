using System;

namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// 要货申请单明细 (saved as co_t_order_child)
    /// </summary>
    public class bn_detail
    {
        public string sheet_no { get; set; }
        public int sheet_sort { get; set; }
        public string item_id { get; set; }
        public string unit_no { get; set; }
        public decimal? max_pack { get; set; }
        public decimal? sub_qty { get; set; }
        public decimal? real_prc { get; set; }
        public decimal? zk_rate { get; set; }
        public decimal? sub_amt { get; set; }
        public DateTime? valid_date { get; set; }
        public string m_memo { get; set; }
        public string color_no { get; set; }
        public string cm_no { get; set; }
    }
}
