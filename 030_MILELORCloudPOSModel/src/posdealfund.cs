using MILELOR.Utility;
using System;
using System.Collections.Generic;

namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// Shift cash settlement: a header plus one line per payment method.
    /// </summary>
    [Serializable]
    public class pos_deal_fund
    {
        public pos_deal_fundmaster master { get; set; }

        public List<pos_deal_funddetail> detail { get; set; }

        /// <summary>
        /// A public field, not a property, set from the trade type as a number when the object is
        /// created, so it does not follow later changes to the trade setting.
        /// </summary>
        public string itemVer = ((int)SysPara.Trade).ToStringEx();
    }

    /// <summary>
    /// 清账表
    /// </summary>
    public class pos_deal_fundmaster
    {
        public int? softid { get; set; }

        /// <summary>
        /// 单据号
        /// </summary>
        public string sheet_no { get; set; }

        /// <summary>
        /// 经手人
        /// </summary>
        public string oper_id { get; set; }

        /// <summary>
        /// 收银员编号
        /// </summary>
        public string cashier_no { get; set; }

        /// <summary>
        /// 机构编号
        /// </summary>
        public string branch_no { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string memo { get; set; }
    }

    public class pos_deal_funddetail
    {
        public int? softid { get; set; }

        /// <summary>
        /// 单据号
        /// </summary>
        public string sheet_no { get; set; }

        /// <summary>
        /// 交班类型
        /// </summary>
        public string deal_type { get; set; }

        /// <summary>
        /// 交班单号
        /// </summary>
        public string deal_no { get; set; }

        /// <summary>
        /// 支付方式
        /// </summary>
        public string pay_way { get; set; }

        /// <summary>
        /// 明细顺序
        /// </summary>
        public int sheet_sort { get; set; } = 1;

        /// <summary>
        /// 应收金额
        /// </summary>
        public decimal pay_amt { get; set; }

        /// <summary>
        /// 实收金额
        /// </summary>
        public decimal fact_amt { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string memo { get; set; }
    }
}
