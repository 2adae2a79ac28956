using System;

namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// 销售单主表 of an uploaded sale (saleUpdata.master), saved as pos_t_saleflow_master.
    /// </summary>
    public class pos_master
    {
        public string sheet_no { get; set; }
        public string org_sheet { get; set; }
        public string branch_no { get; set; }
        public DateTime? oper_date { get; set; }
        public string oper_id { get; set; }
        public string deal_no { get; set; }
        public string jh_no { get; set; }
        public string vip_no { get; set; }
        public string order_from { get; set; }
        public string approve_flag { get; set; }
        public string work_group { get; set; }
        public string sell_way { get; set; }
        public decimal? real_amt { get; set; }
        public decimal? old_sale_amount { get; set; }
        public decimal? sale_ft_lq { get; set; }
        public decimal? sale_ft_fl { get; set; }
        public decimal? sale_ft_dx { get; set; }
        public decimal? pay_amt { get; set; }
        public decimal? free_amount { get; set; }
        public string pos_memo { get; set; }
    }
}
