namespace MILELOR.Cloud.POS.Model.BrileNor
{
    using System;

    /// <summary>
    /// 调价单主表
    /// </summary>
    public class pd_masterResult
    {
        /// <summary>
        /// 软件号
        /// </summary>
        public Nullable<int> softid { get; set; }

        /// <summary>
        /// 单号
        /// </summary>
        public string sheet_no { get; set; }

        /// <summary>
        /// 门店号/物流中心
        /// </summary>
        public string branch_no { get; set; }

        /// <summary>
        /// 操作员
        /// </summary>
        public string oper_id { get; set; }

        /// <summary>
        /// 操作日期
        /// </summary>
        public Nullable<System.DateTime> oper_date { get; set; }

        /// <summary>
        /// 审批日期
        /// </summary>
        public Nullable<System.DateTime> approve_date { get; set; }

        /// <summary>
        /// Payment date, kept next to the approval date of the price-change sheet.
        /// </summary>
        public Nullable<System.DateTime> pay_date { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        public string approve_flag { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string m_memo { get; set; }

        /// <summary>
        /// Identity 表自增标识列！
        /// </summary>
        public Nullable<int> guid { get; set; }

        /// <summary>
        /// 对应t_branch-branch_name
        /// </summary>
        public string branch_name { get; set; }

        /// <summary>
        /// 对应t_oper-oper_name
        /// </summary>
        public string oper_name { get; set; }

        /// <summary>
        /// 拆分单号
        /// </summary>
        public string[] sheet_nos { get; set; }

        /// <summary>
        /// 关联补货单
        /// </summary>
        public string[] pp_sheet_no { get; set; }

        /// <summary>
        /// 关联补货单
        /// </summary>
        public string pp_sheet_txt { get; set; }

    }
}
