namespace MILELOR.Cloud.POS.Pay.CaiYang
{
    /// <summary>
    /// The CaiYang request kinds, numbered as the Food POS's CYPayType (060) of the same service,
    /// which CYPayApi hands them to. 019 FrmMainMilkTea names the WeChat change 微信, 055 FrmPay
    /// WeixinPay.
    /// </summary>
    public enum CYPayType
    {
        CYAlipay = 1,
        CYBarCode = 2,
        CYWXRedTop = 3,
        CYWXChange = 4,
        微信 = CYWXChange,
        WeixinPay = CYWXChange,
        // 064 FrmPayNew's name for the WeChat change.
        WeiXinNATIVE = CYWXChange,
        // 043 FrmMainFood's name for the WeChat change.
        WECHAT = CYWXChange
    }
}
