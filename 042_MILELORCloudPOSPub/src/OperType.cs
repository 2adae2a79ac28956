namespace MILELOR.Cloud.POS.Pub
{
    /// <summary>
    /// 操作类型：输入窗口(FrmItemEdit/FrmItemEditNew/FrmItemMoreEdit)的输入方式，也作日志的操作类型
    /// </summary>
    public enum OperType
    {
        Qnty,//修改数量
        Price,//修改价格
        inPrice,//输入价格
        MLAmt,//抹零金额
        InAmt,//输入金额
        Weight,//输入重量
        批量修改数量,
        pay,//输入付款金额
        VipStTakeGood,//会员寄存取货
        // Members named by 042's USaleCard, FrmTKAdd and FrmZDPayScan (input modes and log types).
        PayAgain,//重新支付
        AddPay,//添加支付
        手工输入,
        EditQty,//修改数量(库存不足时录入)
        散装单价录入,
        散装数量录入,
        录入数量,
        // Log types whose numbers the code shows (FrmVipDebtSettle logs 61/62 for the same texts; FrmTKAdd marks 73 套卡销售).
        AliBarcodePay = 61,//支付宝条码支付
        WxBarcodePay = 62,//微信条码支付
        StartPos = 73,//套卡销售
        // Log type named by FrmSetupNew.btnDownload_Click.
        前台参数设置下载,
        // Input mode named by FrmBuyOutbound.btnSellRowChgNum_Click (a quantity for the selected rows).
        Modify,
        // Input modes named by 075 (self-checkout): Qty and ChgQty change a quantity (Qnty), ChgPrc
        // a price (Price); the others are new.
        Qty = Qnty,
        ChgQty = Qnty,
        ChgPrc = Price,
        NoWeightPrice = 80,
        Item = 81,
        qtybg = 82,
        ticketnm = 83,
        礼券 = 84,
        密码 = 85,
        // Log type of 019's pay screen FrmPay (a scan pay through VPay).
        oper_vpay = 86
    }
}
