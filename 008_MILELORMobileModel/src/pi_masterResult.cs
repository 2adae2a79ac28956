using System;

namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// Purchase receipt header with supplier payment. sheet_amt is the amount payable and repay_amt
    /// the amount paid. Both are nullable, so sheet_amt - repay_amt is null when either is missing
    /// rather than treating it as 0.
    /// </summary>
    public class pi_masterResult
    {
        /// <summary>
        /// Non-nullable, so an absent value reads as 0.
        /// </summary>
        public int softid { get; set; }
        /// <summary>
        /// 采购单号
        /// </summary>
        public string sheet_no { get; set; }
        /// <summary>
        /// 凭证号
        /// </summary>
        public string voucher_no { get; set; }
        /// <summary>
        /// 供应商
        /// </summary>
        public string sup_no { get; set; }
        /// <summary>
        /// 供应商名称
        /// </summary>
        public string sup_name { get; set; }
        /// <summary>
        /// 机构
        /// </summary>
        public string branch_no { get; set; }
        /// <summary>
        /// 应付金额
        /// </summary>
        public decimal? sheet_amt { get; set; }
        /// <summary>
        /// 实付金额
        /// </summary>
        public decimal? repay_amt { get; set; }
        /// <summary>
        /// 操作员号
        /// </summary>
        public string oper_id { get; set; }
        /// <summary>
        /// 业务员
        /// </summary>
        public string deal_man { get; set; }
        /// <summary>
        /// 操作时间
        /// </summary>
        public DateTime? oper_date { get; set; }
        /// <summary>
        /// 审核时间
        /// </summary>
        public DateTime? approve_date { get; set; }
        /// <summary>
        /// 付款日期
        /// </summary>
        public DateTime? pay_date { get; set; }
        /// <summary>
        /// 审批标识(0未审核1已审核)
        /// </summary>
        public string approve_flag { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string m_memo { get; set; }
        /// <summary>
        /// 是否已删除0否1是
        /// </summary>
        public string del_flag { get; set; }
    }


    /// <summary>
    /// One line of a receipt lookup. choose_flag is text, not a bool.
    /// </summary>
    public class GetPiMasterResult
    {
        public int softid { get; set; }

        /// <summary>
        /// 采购单号
        /// </summary>
        public string voucher_no { get; set; }
        /// <summary>
        /// 现价
        /// </summary>
        public decimal? in_price { get; set; }

        /// <summary>
        /// Nullable like in_price. For example, 2.5 * 4 gives 10.0, but in_price * in_qty is null
        /// if either is null.
        /// </summary>
        public decimal? in_qty { get; set; }

        public DateTime? oper_date { get; set; }

        /// <summary>
        /// 选中标志
        /// </summary>
        public string choose_flag { get; set; }
    }
}
