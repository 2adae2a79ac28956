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
        oper_vpay = 86,
        // 064's pay screen FrmPayNew: Round enters the manual rounding amount (MLAmt); OIThirdPay
        // logs its coupon verifies through VPay (oper_vpay).
        Round = MLAmt,
        OIThirdPay = oper_vpay,
        // 019's food sale screens: AddItem enters the price of a dish sold at a price entered at
        // sale (inPrice); OperQuantity and Edit a quantity (Qnty); ChangePrice and 消费修改价格 a
        // price (Price). 输入营业员 (a salesman entered), 消费积分 (points paid) and SetupJbAuth
        // (the cash box opened at the hand-over) are log types.
        AddItem = inPrice,
        OperQuantity = Qnty,
        Edit = Qnty,
        ChangePrice = Price,
        消费修改价格 = Price,
        输入营业员 = 87,
        消费积分 = 88,
        SetupJbAuth = 89,
        // The input modes that 064's, 055's and 043's sale screens open FrmItemEdit with, by what
        // the dialog is asked for: a quantity; a quantity past the stock (EditQty); a new price; the
        // price of a zero-priced, weighed or barcode-less item (inPrice); a weight; the rounding.
        ChangeValue = Qnty,
        EditIeml = Qnty,
        Quantity = Qnty,
        updQty = Qnty,
        修改数量 = Qnty,
        数量 = Qnty,
        View = Qnty,
        HandKey = EditQty,
        Type_Qty = EditQty,
        EditQtyMain = EditQty,
        EditPrice = Price,
        MaintPrc = Price,
        ModifyPrice = Price,
        PriceOnly = Price,
        UpPrice = Price,
        修改售价 = Price,
        改价 = Price,
        更改价格 = Price,
        部分商品改价 = Price,
        edit = Price,
        Z = Price,
        NonWeightZero = inPrice,
        PriceAdd = inPrice,
        曾加 = inPrice,
        修改金额 = inPrice,
        InputPrice = inPrice,
        无码商品 = inPrice,
        Add = inPrice,
        Add_0 = inPrice,
        dtRelax = inPrice,
        SaleInput = inPrice,
        Zero = inPrice,
        EditWeight = Weight,
        editWeight = Weight,
        inWegiht = Weight,
        修改重量 = Weight,
        输入重量 = Weight,
        计重 = Weight,
        WeightComStateNotInput = Weight,
        eZero = MLAmt,
        // Log types (pos_log.oper_type) the same screens write under this enum: each takes the
        // LogType number of the operation its text shows, as 036 BizLog.OperType does.
        ACTION_SALES_OPEN = (int)Model.LogType.InputSaleMan,
        InSaleMan = (int)Model.LogType.InputSaleMan,
        AddCmt = (int)Model.LogType.InputDes,
        添加备注 = (int)Model.LogType.InputDes,
        DelCmt = (int)Model.LogType.Del,
        AddSaleItem = (int)Model.LogType.ScanItem,
        ScanBinBarcode = (int)Model.LogType.ScanItem,
        // 055 FrmPay: a pay way cancelled ("取消支付"), logged with the settlement (FrmPayNew logs
        // "取消结算" there); the V-pay refund; the manual rounding.
        Cancel_Payment = (int)Model.LogType.Pay,
        HangUp = (int)Model.LogType.VPayReturn,
        MLManual = (int)Model.LogType.抹零操作,
        OpenCashBox = (int)Model.LogType.OpenCashbox,
        // 043 FrmMainFood: the 智鼎 stored-value card pay that failed; a sale that failed to save.
        OperateError = (int)Model.LogType.VipPay,
        销售 = (int)Model.LogType.SaveError,
        会员搜索信息 = (int)Model.LogType.ScanVip,
        改群友价 = (int)Model.LogType.EditPrice,
        积分编辑 = (int)Model.LogType.Addintegral,
        sale_ck = (int)Model.LogType.Obtain,
        sale_rm = (int)Model.LogType.FetchSale
    }
}
