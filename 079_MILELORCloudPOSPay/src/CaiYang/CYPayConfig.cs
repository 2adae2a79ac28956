namespace MILELOR.Cloud.POS.Pay.CaiYang
{
    /// <summary>
    /// The settings of one CaiYang pay request, which the Cloud pay screens fill from the pay
    /// settings (CYAppId, CYStoreCode, CYMacAddr, CYAppKey) for a change or recharge (055 FrmPay,
    /// 064 FrmPayNew, 019 FrmMainMilkTea; 075 FrmPayScan holds one). Written from those callers, as
    /// the Food POS's CYPayConfig (060) of the same service.
    /// </summary>
    public class CYPayConfig
    {
        /// <summary>
        /// 分配给AppKey的唯一标识
        /// </summary>
        public string AppId { set; get; }
        /// <summary>
        /// 门店编码
        /// </summary>
        public string storeCode { set; get; }
        /// <summary>
        /// 门店POS机的MAC地址
        /// </summary>
        public string macAddr { set; get; }
        public string AppKey { set; get; }
        /// <summary>
        /// 唯一标识符
        /// </summary>
        public string uid { set; get; }
        /// <summary>
        /// 金额
        /// </summary>
        public decimal amount { set; get; }
        /// <summary>
        /// 订单号
        /// </summary>
        public string orderNo { set; get; }
        /// <summary>
        /// 手机号码 (042 FrmCaiYangAli/FrmCaiYangWeiXin: the Alipay and WeChat recharges)
        /// </summary>
        public string mobile { set; get; }
        /// <summary>
        /// 请求类型 (019 FrmMainMilkTea, 055 FrmPay: the WeChat change)
        /// </summary>
        public CYPayType payType { set; get; }
    }
}
