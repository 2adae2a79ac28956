using System;


namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// Purchase order header as sent to the mobile client. Flags are strings, so approve_flag is
    /// compared as text: "0" unapproved, "1" approved. Amount and dates are nullable, so a missing
    /// value stays null rather than 0 or DateTime.MinValue.
    /// </summary>
    public class po_masterResult
    {
        /// <summary>
        /// Non-nullable, so an absent value reads as 0.
        /// </summary>
        public int softid { get; set; }
        /// <summary>
        /// 单据号
        /// </summary>
        public string sheet_no { get; set; }
        /// <summary>
        /// 供应商
        /// </summary>
        public string sup_no { get; set; }
        /// <summary>
        /// 机构
        /// </summary>
        public string branch_no { get; set; }
        /// <summary>
        /// 总金额
        /// </summary>
        public decimal? sheet_amt { get; set; }
        /// <summary>
        /// 操作员号
        /// </summary>
        public string oper_id { get; set; }
        /// <summary>
        /// 经手人(业务员)
        /// </summary>
        public string deal_man { get; set; }
        /// <summary>
        /// 操作时间
        /// </summary>
        public DateTime? oper_date { get; set; }
        /// <summary>
        /// 到期日
        /// </summary>
        public DateTime? valid_date { get; set; }
        /// <summary>
        /// 审核时间
        /// </summary>
        public DateTime? approve_date { get; set; }
        /// <summary>
        /// 审批标识(0未审核1已审核)
        /// </summary>
        public string approve_flag { get; set; }
        /// <summary>
        /// 单据状态
        /// </summary>
        public string order_flag { get; set; }
        /// <summary>
        /// 订货品类
        /// </summary>
        public string order_type { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string m_memo { get; set; }
        /// <summary>
        /// 是否删除0否1是
        /// </summary>
        public string del_flag { get; set; }
    }
}
