using System;

namespace MILELOR.Food.Model
{
    /// <summary>
    /// 销售明细支付方式表
    /// </summary>
    public class pos_pay:IParam
    {
        /// <summary>
        /// 操作员
        /// </summary>
        public string oper_id { get; set; }

        /// <summary>
        /// 销售单号
        /// </summary>
        public string sheet_no { get; set; }

        /// <summary>
        /// 多次支付排序
        /// </summary>
        public int sheet_sort { get; set; }

        /// <summary>
        /// 交易日期
        /// </summary>
        public DateTime? oper_date { get; set; }

        /// <summary>
        /// 支付类型
        /// </summary>
        public string pay_type { get; set; }

        /// <summary>
        /// 支付方式
        /// </summary>
        public string pay_way { get; set; }

        /// <summary>
        /// 第三方卡号
        /// </summary>
        public string card_no { get; set; }

        /// <summary>
        /// 支付金额
        /// </summary>
        public decimal? pay_amt { get; set; }

        /// <summary>
        /// 支付备注
        /// </summary>
        public string pay_memo { get; set; }

        /// <summary>
        /// 支付流水
        /// </summary>
        public string trade_no { get; set; }

        /// <summary>
        /// 退款标识
        /// </summary>
        public string refund_flag { get; set; }

        /// <summary>
        /// 支付标识
        /// </summary>
        public bool isPay { get; set; }

        /// <summary>
        /// 当前公司名
        /// </summary>
        public string cmpyName { get; set; }

        /// <summary>
        /// model:数据库参数扩展字段
        /// </summary>
        public int softid { get; set; } = SysParam.softId;
    }
}
