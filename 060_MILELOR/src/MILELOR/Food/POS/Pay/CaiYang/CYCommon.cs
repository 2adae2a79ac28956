namespace MILELOR.Food.POS.Pay.CaiYang
{
    public class CYQueryOrderResult
    {
        /// <summary>
        /// 接口返回1成功，非1为失败
        /// </summary>
        public string retParam { get; set; }
        /// <summary>
        /// 是否失败原因/错误信息
        /// </summary>
        public string rem { get; set; }
        /// <summary>
        /// 采购单据商品编码
        /// </summary>
        public string Deposit_code { get; set; }
        public int retState { get; set; }
        public string retMessage { get; set; }
        public int retCode { get; set; }
        /// <summary>
        /// 0:不存在1:支付完成2:正在支付
        /// </summary>
        public int orderState { get; set; }
        /// <summary>
        /// 成功返回的信息,该信息含有相应的json字段结构,失败返回空信息
        /// </summary>
        public string retData { get; set; }
        public string retMsg { get; set; }
        /// <summary>
        /// 支付状态，0：消费不存在 1：消费完成 2：正在支付 3：支付失败
        /// </summary>
        public int payState { get; set; }
        /// <summary>
        /// 各个字段
        /// </summary>
        public string queryRetParam { get; set; }
        /// <summary>
        /// 0:消费不存在 1:消费完成 2:正在支付 3:支付失败
        /// </summary>
        public string Result { get; set; }
        public string Msg { get; set; }
    }

    public class QueryRetParam
    {
        /// <summary>
        /// 支付方式[微信:WX，支付宝:ZFB]
        /// </summary>
        public string PayWay { get; set; }
        /// <summary>
        /// 流水号
        /// </summary>
        public string TradNo { get; set; }
        /// <summary>
        /// 支付账号
        /// </summary>
        public string Account { get; set; }
        /// <summary>
        /// 优惠详细[只有微信才有优惠列表响应给客户]
        /// </summary>
        public string DisInfoList { get; set; }
        /// <summary>
        /// [Result]为0:收银员提示信息[Msg];为“1”时:店名信息[Msg];为2:交易订单有效时间范围外（仅限于【聚掌柜二维码退货】）
        /// </summary>
        public string Tip { get; set; }
    }

    public class Msg
    {
        /// <summary>
        /// 商户订单号
        /// </summary>
        public string OrderNo { get; set; }
        /// <summary>
        /// 商户订单状态:1有效,0无效
        /// </summary>
        public string OrderState { get; set; }
        /// <summary>
        /// 商户订单状态名称
        /// </summary>
        public string OrderStateName { get; set; }
    }

    public class PayWay
    {
        public string Code { get; set; }
        public string Name { get; set; }
    }

    public class RetData
    {
        public string URL { get; set; }
        public string OrderState { get; set; }
    }

    /// <summary>
    /// 查询消费订单状态响应参数
    /// </summary>
    public class RetParam
    {
        /// <summary>
        /// 前台收银二维码
        /// </summary>
        public string URL { get; set; }
        /// <summary>
        /// 1：该订单由其它商户支付 2：获取条码结果功能扫码金额超出商户平台的阀值 
        /// </summary>
        public string OrderState { get; set; }
    }
}
