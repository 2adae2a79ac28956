namespace MILELOR.Mobile.Model
{
    /// <summary>
    /// 结算参数类
    /// </summary>
    public class QuickSetParam
    {
        /// <summary>
        /// softid is a plain int here, unlike the nullable softid in the query classes, so an unset
        /// value arrives as 0.
        /// </summary>
        public int softid { get; set; }
        /// <summary>
        /// 销售小票编号
        /// </summary>
        public string sheet_no { get; set; }
        /// <summary>
        /// 支付方式
        /// </summary>
        public string pay_way { get; set; }
        /// <summary>
        /// 结算说明
        /// </summary>
        public string settle_memo { get; set; }
        /// <summary>
        /// 找零编码
        /// </summary>
        public string sk_memo { get; set; }
        /// <summary>
        /// 总金额
        /// </summary>
        public decimal total_amt { get; set; }
        /// <summary>
        /// 优惠的金额 
        /// </summary>
        public decimal free_money { get; set; }

    }
}
