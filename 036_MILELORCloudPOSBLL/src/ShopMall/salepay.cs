namespace MILELOR.Cloud.POS.BLL.ShopMall
{
    /// <summary>
    /// 支付
    /// </summary>
    public class salepay
    {
        /// <summary>
        /// 营业日期
        /// </summary>
        public string oper_date { get; set; }
        /// <summary>
        /// 支付方式
        /// </summary>
        public string pay_way { get; set; }
        /// <summary>
        /// 原付款方式
        /// </summary>
        public string old_pay_way_s { get; set; }
        /// <summary>
        /// 原付款名称
        /// </summary>
        public string old_pay_name { get; set; }
        /// <summary>
        /// 支付金额
        /// </summary>
        public decimal pay_amount { get; set; }
        /// <summary>
        /// 外卖单号
        /// </summary>
        public string shop_sheetno { get; set; }
    }
}
