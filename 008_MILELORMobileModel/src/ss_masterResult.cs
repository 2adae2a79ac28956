using System;

namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// Header of a sales order sheet, keyed by sheet_no within a softid. Unlike the sales-flow
    /// line, amount and all dates are nullable, so an unapproved or unsent sheet can leave
    /// approve_date or send_date null; callers must check HasValue before use. Flags such as
    /// approve_flag and del_flag are strings, and this class does not limit their values.
    /// </summary>
    public class ss_masterResult
    {
        /// <summary>
        /// 软件ID
        /// </summary>
        public int softid{ get; set;}
        /// <summary>
        /// 单号
        /// </summary>
        public string sheet_no{ get; set; }
        /// <summary>
        /// 会员号
        /// </summary>
        public string cust_no { get; set; }
        /// <summary>
        /// 门店
        /// </summary>
        public string branch_no { get; set; }
        /// <summary>
        /// 金额
        /// </summary>
        public decimal? sheet_amt { get; set; }
        /// <summary>
        /// 操作员
        /// </summary>
        public string oper_id { get; set; }
        /// <summary>
        /// 营业员
        /// </summary>
        public string deal_man { get; set; }
        /// <summary>
        /// 操作日期
        /// </summary>
        public DateTime? oper_date { get; set; }
        /// <summary>
        /// 审核日期
        /// </summary>
        public DateTime? approve_date { get; set; }
        /// <summary>
        /// 审核标记
        /// </summary>
        public string approve_flag { get; set; }
        /// <summary>
        /// 预定标记
        /// </summary>
        public string order_flag { get; set; }
        /// <summary>
        /// 预订方式
        /// </summary>
        public string order_type { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string m_memo { get; set; }
        /// <summary>
        /// 删除标记
        /// </summary>
        public string del_flag { get; set; }
        /// <summary>
        /// 发货日期
        /// </summary>
        public DateTime? send_date { get; set; }
        /// <summary>
        /// 发货地址
        /// </summary>
        public string send_addr { get; set; }


    }
}
