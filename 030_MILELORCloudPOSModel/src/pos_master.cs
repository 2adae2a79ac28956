using System;

namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// POS销售主表(pos_master)
    /// </summary>
    [Serializable]
    public class pos_master
    {
        public string softid { get; set; }
        public string sheet_no { get; set; }
        public string org_sheet { get; set; }
        public decimal? org_amt { get; set; } = 0;
        public decimal? real_amt { get; set; } = 0;
        public decimal? pay_amt { get; set; } = 0;
        public decimal? ml_amt { get; set; } = 0;
        /// <summary>
        /// 0 正常单, 1 已退货 (the sale look-ups for returns ask for "0"; 036 BizRetGoods writes "0" on its sheets)
        /// </summary>
        public string ret_flag { get; set; } = "0";
        public string appr_flag { get; set; }
        public string pos_memo { get; set; }
        public string sheet_type { get; set; }
        public string branch_no { get; set; }
        public string oper_date { get; set; }
        public string oper_txt { get; set; }
        public string deal_no { get; set; }
        public string oper_id { get; set; }
        public string jh_no { get; set; }
        public string vip_no { get; set; }
        public string pos_frm { get; set; }
        public string sect_no { get; set; }
        public string desk_no { get; set; }
        public string card_no { get; set; }
        public string vipin_id { get; set; }
        public string dalnenia_mobile { get; set; }
        public string LGCompanyId { get; set; }
        public string cust_addr { get; set; }
        public string receiver_no { get; set; }
        public decimal vip_integral { get; set; }
        public decimal roundAmt { get; set; }
        public decimal yhAmt { get; set; }
        public bool isMasterIntegral { get; set; }
        public PosTrade posTrade { get; set; }
    }
}
