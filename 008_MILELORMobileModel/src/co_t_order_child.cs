using System;

namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// 订单明细表 (co_t_order_child): lines of purchase orders, requisitions and returns.
    /// </summary>
    public class co_t_order_child
    {
        public int softid { get; set; }
        public string sheet_no { get; set; }
        public int sheet_sort { get; set; }
        public string item_no { get; set; }
        public string item_subno { get; set; }
        public string barcode { get; set; }
        public string unit_no { get; set; }
        public decimal? unit_factor { get; set; }
        public decimal? source_price { get; set; }
        public decimal? in_price { get; set; }
        public decimal? discount { get; set; }
        public decimal? order_qnty { get; set; }
        public decimal? real_qty { get; set; }
        public decimal? out_qty { get; set; }
        public decimal? dh_qty { get; set; }
        public decimal? sub_amount { get; set; }
        public decimal? org_amt { get; set; }
        public decimal? tax_rate { get; set; }
        public decimal? tax_amt { get; set; }
        public decimal? sub_namt { get; set; }
        public decimal? real_nprice { get; set; }
        public DateTime? valid_date { get; set; }
        public DateTime? approve_date { get; set; }
        public string other1 { get; set; }
        public string color_no { get; set; }
        public string cm_no { get; set; }
    }
}
