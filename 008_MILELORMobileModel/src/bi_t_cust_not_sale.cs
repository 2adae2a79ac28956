using System;

namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// 批发指定不给客户销售的商品
    /// </summary>
    public class bi_t_cust_not_sale
    {
        public string cust_id { get; set; }
        public string item_no { get; set; }
        public DateTime? oper_date { get; set; }
        public string oper_id { get; set; }
        public string other1 { get; set; }
        public string other2 { get; set; }
        public string other3 { get; set; }
        public decimal? num1 { get; set; }
        public decimal? num2 { get; set; }
        public decimal? num3 { get; set; }
        public string cust_barcode { get; set; }
        public decimal? local_change { get; set; }
        public DateTime? local_date { get; set; }
        public string remote_flag { get; set; }
        public string cm_branch { get; set; }
        public decimal? old_change { get; set; }
    }
}
