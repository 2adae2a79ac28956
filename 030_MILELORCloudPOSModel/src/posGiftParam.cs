using System.Collections.Generic;

namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 积分兑换礼品请求 (042 FrmSoreExchange); the Cloud counterpart of 008's posGiftParam, with
    /// the Cloud oo_detailResult lines.
    /// </summary>
    public class posGiftParam
    {
        /// <summary>
        /// 兑换单号 (064 FrmConfirmExchangeItem: the exchange sheet being checked out)
        /// </summary>
        public string sheet_no { get; set; }
        public int softid { get; set; }
        public string branch_no { get; set; }
        public string jh_no { get; set; }
        public string oper_id { get; set; }
        public string deal_man { get; set; }
        public string vip_no { get; set; }
        /// <summary>
        /// 使用积分
        /// </summary>
        public int score { get; set; }
        /// <summary>
        /// 另加金额 and how it was paid
        /// </summary>
        public decimal add_amt { get; set; }
        public string pay_code { get; set; }
        public string pay_way_name { get; set; }
        public decimal? sheet_amt { get; set; }
        public string m_memo { get; set; }
        public string lgCompanyId { get; set; }
        public List<oo_detailResult> details { get; set; }
    }
}
