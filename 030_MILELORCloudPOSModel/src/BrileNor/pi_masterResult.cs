namespace MILELOR.Cloud.POS.Model.BrileNor
{
    using System;

    /// <summary>
    /// 进货单主表
    /// </summary>
    public class pi_masterResult
    {
        /// <summary>
        /// 软件号
        /// </summary>
        public Nullable<int> softid { get; set; }

        /// <summary>
        /// 单据号
        /// </summary>
        public string sheet_no { get; set; }

        /// <summary>
        /// 供应商单号
        /// </summary>
        public string voucher_no { get; set; }

        /// <summary>
        /// 供应商，外键关联t_sup_info.sup_no
        /// </summary>
        public string sup_no { get; set; }

        /// <summary>
        /// 门店号，外键关联t_branch_info.branch_no
        /// </summary>
        public string branch_no { get; set; }

        /// <summary>
        /// 金额
        /// </summary>
        public Nullable<decimal> sheet_amt { get; set; }

        /// <summary>
        /// 操作员
        /// </summary>
        public string oper_id { get; set; }

        /// <summary>
        /// 主管/部门，外键关联t_sys_oper;t_sys_oper
        /// </summary>
        public string deal_man { get; set; }

        /// <summary>
        /// 操作日期
        /// </summary>
        public Nullable<System.DateTime> oper_date { get; set; }

        /// <summary>
        /// 审批日期
        /// </summary>
        public Nullable<System.DateTime> approve_date { get; set; }

        /// <summary>
        /// Payment date of the purchase sheet, kept next to approve_date and separate from it.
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
        /// 转入出单据号
        /// </summary>
        public string pos_frm { get; set; }

        /// <summary>
        /// 是否退货单
        /// </summary>
        public string ret_flag { get; set; }

        /// <summary>
        /// Identity 表自增标识列！
        /// </summary>
        public Nullable<int> guid { get; set; }

        /// <summary>
        /// 对应t_sup_info-sup_name
        /// </summary>
        public string sup_name { get; set; }

        /// <summary>
        /// 对应t_branch-branch_name
        /// </summary>
        public string branch_name { get; set; }

        /// <summary>
        /// 对应t_oper-oper_name
        /// </summary>
        public string oper_name { get; set; }

        /// <summary>
        /// 对应t_oper-oper_name
        /// </summary>
        public string deal_man_name { get; set; }
    }
}
