using System;

namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// Filter for querying order masters. Value-type fields are nullable, so an unset condition
    /// stays null instead of defaulting to 0 or DateTime.MinValue.
    /// </summary>
    public class oo_masterParam
    {
        public int? softid { get; set; }
        /// <summary>
        /// 小票号
        /// </summary>
        public string sheet_no { get; set; }
        /// <summary>
        /// 业务单号
        /// </summary>
        public string trans_no { get; set; }
        /// <summary>
        /// 单据类型
        /// </summary>
        public int? inout_type { get; set; }
        /// <summary>
        /// 门店
        /// </summary>
        public string branch_no { get; set; }
        /// <summary>
        /// 金额
        /// </summary>
        public decimal? sheet_amt { get; set; }
        /// <summary>
        /// 制单人
        /// </summary>
        public string oper_id { get; set; }
        /// <summary>
        /// 计价员
        /// </summary>
        public string deal_man { get; set; }
        /// <summary>
        /// 制单日期
        /// </summary>
        public DateTime? oper_date { get; set; }
        /// <summary>
        /// 审核日期
        /// </summary>
        public DateTime? approve_date { get; set; }
        /// <summary>
        /// 提交付款日期
        /// </summary>
        public DateTime? pay_date { get; set; }
        /// <summary>
        /// 审批标志
        /// </summary>
        public string approve_flag { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string m_memo { get; set; }
        /// <summary>
        /// 查询方式
        /// 1：根据参数条件查询总单
        /// 2：根据小票编码查询
        /// </summary>
        public int? searchtype { get; set; }
        /// <summary>
        /// 小票编码集合
        /// </summary>
        public string[] sheet_nos { get; set; }
        /// <summary>
        /// sup_nos is an array like sheet_nos, so several values can be passed in one request. It
        /// may be null or empty.
        /// </summary>
        public string[] sup_nos{ get; set; }
        /// <summary>
        /// 起始日期
        /// </summary>
        public DateTime? begindate { get; set; }
        /// <summary>
        /// 终止日期
        /// </summary>
        public DateTime? enddate { get; set; }
        /// <summary>
        /// 全部为空
        /// </summary>
        public string showall { get; set; }
        /// <summary>
        /// 查询关键因子
        /// </summary>
        public string keyword { get; set; }
        /// <summary>
        /// 货号关键子
        /// </summary>
        public string item_subno { get; set; }
        /// <summary>
        /// 货名关键字
        /// </summary>
        public string item_name { get; set; }
        public string vip_no { get; set; }
        /// <summary>
        /// 表格ID
        /// </summary>
        public string grid_id { get; set; }
        /// <summary>
        /// issum and sum_sql are plain strings with no default, so they are null unless the caller
        /// sets them.
        /// </summary>
        public string issum { get; set; }
        public string sum_sql { get; set; }
    }
}
