namespace MILELOR.Cloud.POS.Model
{
    using System.ComponentModel;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Member order fixes the values: Left is 0, Right 1, Center 2, LeftSpace 3, so new members
    /// belong at the end.
    /// </summary>
    public enum Alignment
    {
        Left,
        Right,
        Center,
        LeftSpace,
        left = Left,
        right = Right,
        center = Center
    }
    /// <summary>
    /// Request kinds sent to the server. Values are implicit and follow declaration order from 0,
    /// so inserting or reordering members renumbers every later one, including any value already
    /// stored or sent.
    /// </summary>
    public enum Condition
    {
        Login,
        VipLogin,
        NewVipInfo,
        UpdateVipInfo,
        SelectVipInfo,
        DownData,
        IsDownData,
        GetFreeNO,
        GetJh,
        SelectStock,
        /// <summary>
        /// The names differ only by case or a suffix (selectStockNum, SelectStockNumS,
        /// selectStockNumNew), so each one is a separate request kind and should be matched
        /// exactly.
        /// </summary>
        selectStockNum,
        SelectStockNumS,
        GetBigPic,
        GetOtherBigPic,
        GetMaxSheetNo,
        Viprecharge,
        GetPublicInfo,
        NewItemInfo,
        GetGiftLst,
        SaveScoreExchange,
        VipSoreExChange,
        VipExistCardNo,
        GetVipFullAmt,
        GetVipFullAmtForDeal,
        GetSaleMaster,
        GetSaleMasterList,
        GetSaleDetailLst,
        GetSaleDetailNew,
        GetSalePayLst,
        GetWshopSaleMasterLst,
        GetWshopSaleDetailLst,
        GetWshopSalePayLst,
        UpdateWshopSalePayList,
        SetOrderStatus,
        WshopHandUpRefund,
        WshopRefundPay,
        GetJhLst,
        SetJh,
        UpdateUserStatus,
        GetVipRetuAmt,
        GetVipRetuJF,
        IntegralChangeCash,
        GetVipRetuAmtList,
        CYAlirecharge,
        CYWeiXinrecharge,
        GetVipFlow,
        GetDeal,
        GetDealFlow,
        SelectStockNumFZ,
        SelectStockFZ,
        selectStockNumNew,
        SelectStockNew,
        GetVipFlowNew,
        SaveScoreExchangeNew,
        StopVipCardNo,
        SupplementVipCardNo,
        WriteVipFlow,
        GetVipFlowCount,
        GetVipGiveList,
        GetItemColorCm,
        GetVipStorList,
        VipStoreageOut,
        VipStoreageOutAddSaleMan,
        VipStoreageIns,
        VipStoreageInsAddSaleMan,
        SelectVipInsNum,
        GetGiftTokenList,
        // 036 BizGiftToken's 礼券发行 sends it: the request of 更新礼券信息 (UpdateTokenInfo); SelectVipDebt keeps its value.
        UpdateTokenInfo = 更新礼券信息,
        SelectVipDebt = GetGiftTokenList + 2,
        DownloadSetup,
        UploadSetup,
        SelectPosOrderInfo,
        UpdatePosOrderInfo,
        SelectPosOrderAmt,
        IntegralChangeRetu,
        UpdatePwd,
        UploadLogPosver,
        SupplementMagVipCardNo,
        StopMagVipCardNo,
        SelectStockNew2,
        SelectStockFZNew,
        GetPmMaster,
        GetPmDetail,
        SavePmPriceMaster,
        DeletePmMaster,
        ApprovePmMaster,
        SelectNoTokenList,
        SelectVipBranchLimit,
        GetDingHuoOrderNum,
        DTLogin,
        DownCheckData,
        DownCheckDataQty,
        DTGetJH,
        DTGetHomeInfo,
        DTUpBwPay,
        DTApproveSheet,
        SelectPiMaster,
        SelectPiDetail,
        SelectPdMaster,
        SelectPdDetail,
        UpdateItemInfo,
        UpOperPwd,
        VipExistMobile,
        GetVipGiftList,
        GetVipGiftUseBranchList,
        DeleteGuaDan,
        GetGuaDanMasterList,
        GetGuaDanDetailLst,
        GetNZSourNo,
        ExistsItemFromNZNO,
        AddNZSourNoList,
        GetItemInfoFromNZ,
        AddYinYuanJiaoKuanDan,
        DealPosMasterQuery,
        GetInvoiceLoginInfo,
        GetLastSaleMaster,
        GetExchangeMaster,
        GetExchangeDetail,
        CkeckOutExchangeItem,
        SendMsg,
        SelectVipInsNums,
        SelectVpayVip,
        VpayNewVip,
        GetUnsettledVipDebt,
        SelectStockValidDate,
        WshopScoreExchange,
        VipRePayment,
        GetPrSheet,
        GetPrData,
        AddPr,
        GetVpaySheet,
        DelVpaySheet,
        GetIsRetSheet,
        AddVpaySheet,
        GetExisitDeal,
        GetVipDebt,
        vipRePay,
        GetVipcpTypeItemCls,
        GetDataClearFlow,
        IsExistSaleSheetNo,
        SelectPoMaster,
        SelectPoDetail,
        SelectPoDetailmore,
        SelectRoMaster,
        SelectRoDetail,
        SelectRoDetailmore,
        AddPI,
        AddRO,
        GetSupBranch,
        GetPIPri,
        SelectPiDetailNew,
        GetRODetail,
        GetStockValidDate,
        GetPosInfo,
        DownloadShut,
        GetZKMInfo,
        GetZKMLst,
        UpdatePrintNum,
        IsDataClear,
        SelectOrderAmt,
        CheckBigDataDownLoad,
        BigDataDownLoad,
        GetDayPay,
        // Requests named by 036 CloudPOSBLL (PosProxy dispatches them by member).
        GetGiftXZ,
        GetJxcStockValidDateByItems,
        GetKey,
        GetMachineNo,
        GetNoNumGiftTokenList,
        GetPosSetting,
        GetPosShutcutSet,
        GetSQL,
        GetSQL4Stock,
        GetSQL4StockQty,
        GetSQLSTOCKItemID,
        GetSQLSTOCKItemIDs,
        GetUserKey,
        GetVipGift,
        GetWeiYunItemID,
        GetWeiYunNo,
        InsertBakSetup,
        MaxSheetNo,
        POSStatistics,
        POS_DownPicData,
        POS_GetPIPri,
        POS_GetpoDetail,
        POS_NewPI,
        POS_Order_Master_Select_28001,
        POS_Order_Master_Update_28002,
        POS_PIDetail,
        POS_Sale_Order_Amt_160,
        POS_Sale_Order_Amt_161,
        POS_addro,
        POS_pi,
        POS_piDetail,
        POS_po,
        POS_podetail,
        POS_podetailmore,
        POS_ro,
        POS_rodetail,
        POS_rodetailmore,
        Pay退款查询,
        Pay退款查询附加数据,
        PosDealExist,
        PosShopOrderDetailInfo,
        PosShopOrderPayInfo,
        PosShopOrderStatusEdit,
        PricePolicy_Delete,
        PricePolicy_Download,
        PricePolicy_PmDetail,
        PricePolicy_PmMaster,
        PricePolicy_Save,
        SourNo服饰销售查询,
        UploadPosver,
        UserCheck,
        UserLogin,
        ValidatePosXh8,
        VipCKExpress,
        VipCKFull,
        VipCKInfo,
        VipCKList,
        VipOrderFlow,
        VipOrderFlowList,
        VipOrderInfoList,
        VipOrderManList,
        VipTKDetailList,
        VipTKList,
        VipUpdateCKChange,
        VipUpdateCKUse,
        WshopPosOrderUpdatePayInfo,
        WshopPosRefundPayment,
        WshopPosSelectOrder,
        basic_stock_get_validdate,
        basic_stock_info,
        basic_stockmore_info_all,
        brilenor_93,
        brilenor_94,
        brilenor_95,
        brilenor_96,
        brilenor_97,
        brilenor_98,
        brilenor_99,
        getLoginJh,
        scale_login,
        shop_stockmore,
        shop_stockmore_info,
        shop_stockmore_num,
        上传基础资料,
        上传日志文件,
        下载大包数据,
        下载数据,
        产生线上销售订单,
        会员修改明文密码,
        会员储值充值查询,
        会员兑换品线上,
        会员卡可用校验,
        会员取货,
        会员寄存,
        会员寄存查看,
        会员手机号是否存在,
        会员服务器登录,
        会员积分兑换明细,
        会员积分兑换礼品,
        会员空卡异动,
        会员管理页面按手机号禁用THR,
        会员赠送礼品选择,
        会员还款,
        保存促销单,
        保存进货单,
        保存退厂单,
        修改会员信息,
        修改密码,
        修改操作员密码,
        停用会员卡,
        储值会员充值,
        储值余额变动流水,
        储值余额变动流水新,
        储值余额变动流水汇总数据,
        关门更新基础资料,
        关门清空,
        写入会员流水,
        删除会员所属钱包,
        删除促销单,
        删除挂单,
        删除采购需求申请,
        判断该交易是否已上传,
        判断该天流水是否已清空,
        南增SN码是否存在,
        南增扫码取商品,
        南增扫码商品,
        南增扫码查询所有商品信息,
        南增扫码查询所有商品信息新,
        卡库存单唯一性验证,
        可兑换礼品列表,
        大数据包可下载,
        审批促销单,
        审批单据,
        店铺宝Master登录,
        店铺宝会员充值,
        店铺宝查询首页信息,
        店铺宝活动查询,
        微信扫码充值,
        手机线上获取PosMaster_List,
        // 036 BizZKM sends it after 042 FrmPrintZKM prints discount-code cards: their codes (zkmPrintParam), the request
        // of UpdatePrintNum, which 更新单据打印次数 calls; 提交POS侧单信息 keeps its value.
        打印优惠券后修改打印次数 = 更新单据打印次数,
        提交POS侧单信息 = 手机线上获取PosMaster_List + 2,
        支付宝扫码充值,
        改磁条修改,
        改磁条补卡,
        数据可下载,
        新增会员信息,
        新增商品,
        新增订单付款明细,
        更新单据打印次数,
        更新商品主表信息,
        更新基础资料,
        更新礼券信息,
        更新进销存表,
        柜台库存,
        查卡在该店无免单类别,
        查询POS侧单信息,
        查询POS订单金额,
        查询享受礼品的会员,
        查询会员信息,
        查询会员的礼品使用门店列表,
        查询会员礼品清单,
        查询会员类型商品分类,
        查询促销单头,
        查询促销单身,
        查询出货单身,
        查询商品卡店使用限制,
        查询商品有效期,
        查询寄存库存,
        查询寄存库存7非百威,
        查询库存详情,
        查询库存详情及服饰价,
        查询库存详情及服饰信息,
        查询是否存在赊账,
        查询更新数据量,
        查询订单金额,
        查询订货单,
        查询调拨单,
        查询调拨单身,
        查询调拨单身新,
        查询进货订单,
        查询进货订单身,
        查询进货订单身ForPoMore,
        查询退厂索引表,
        查询退厂订单,
        查询退厂订单身,
        查询退厂订单身ForPoMore,
        查询配货单,
        查询采购需求申请,
        查询需购单据,
        查询需购单身,
        查询颜色CM信息,
        根据手机不能取绿包,
        添加南增SourNo,
        添加经手导购,
        添加经手导购2,
        现金账返款,
        生成采购需求申请,
        生成需购单,
        用户统计信息,
        登录,
        积分兑换礼券退回,
        积分兑换礼品,
        积分转现金,
        积分返利,
        积分返现,
        积分返现查询,
        线上线下挂起退货,
        线上线下退货,
        线下获取缴款单数据,
        线下获取门店信息,
        获取会员公共参数,
        获取会员未结清赊账,
        获取会员赊账,
        获取会员赠送模式,
        获取供应商公司门店,
        获取免单号,
        获取其他商品大图,
        获取南增SourNo,
        获取商品大图,
        获取库存详情,
        获取库存详情查询,
        获取开票信息,
        获取当前最大单号,
        获取批次过期日,
        获取折扣码信息,
        获取折扣码列表,
        获取挂单列表,
        获取挂单详情,
        获取某个流水号的SaleMaster表信息,
        获取调拨单价和POImemo,
        获取进货单号,
        获取退厂明细,
        补卡,
        记录线上订单付款单信息,
        记录线上订单扫码明细,
        设置订单为出库状态,
        进货单备份,
        进货单备份界面查询,
        销售付款明细,
        销售单明细,
        销售单明细新,
        销售单查询,
        验证会员手机,
        验证并注册会员,
        // 042 FrmVipChargeHis and FrmVipGoodsHis: a member's storage history (vip_his_param); no
        // service method of the first commit takes it, so it keeps a value of its own.
        VipStoreHis,

        // ---- Named by 042's FrmVipCardSet and FrmVipInputCard; aliases of the members their
        // methods send: StopCard (会员挂失) -> 停用会员卡, WriteVipFlow -> 写入会员流水,
        // SupplementVipCardNo -> 补卡, VipExistCardNo -> 会员卡可用校验 (sends VipExistCardNo).
        Get_VipCardFlow = 停用会员卡,
        Post_VipCardFlow = 写入会员流水,
        Supplement_VipCardNo = 补卡,
        SelectVipByCardNo = 会员卡可用校验,

        // ---- Named by 042's FrmDealOff (the shift's member top-ups); aliases of the members whose
        // service methods take the same request: GetViprecharge (GetViprechargeParam),
        // GetVipFlowCount and GetVipFlow (vip_flowParam).
        YIegetViprecharge = 会员储值充值查询,
        YIegetVipFlowCount = 储值余额变动流水汇总数据,
        YIegetVipPayFlow = 储值余额变动流水,

        // ---- Named by 042's FrmVipStoreNewNew: the member top-up (a vip_infoResult with add_cash,
        // give_amt and pay_way) and the bonus looked up for a top-up amount (VipStoreGiveParam).
        insert_upd_vip_info_pay = 储值会员充值,
        GetVipStoreGiveRule = 获取会员赠送模式,

        // ---- Named by 042's member storage and repayment screens. detail_request (FrmVipRePay) and
        // GetSaleDetailItems (FrmVipStorInsNew) send a SaleMasterParam and read the sheet's
        // pos_detail list: the request of 销售单明细. QuerySaleOrderNotExist sends the same
        // parameter and reads the sheet's pos_master: 获取某个流水号的SaleMaster表信息.
        detail_request = 销售单明细,
        GetSaleDetailItems = 销售单明细,
        QuerySaleOrderNotExist = 获取某个流水号的SaleMaster表信息,
        // 075's more-functions screen (self-checkout) asks the till's last sale (a SaleMasterParam
        // with its jh_no; the sheet's pos_master), then that sheet's lines and payments: the
        // requests of GetLastSaleMaster, 销售单明细 and 销售付款明细.
        NetCheckLastOrder = 获取某个流水号的SaleMaster表信息,
        NetCheckLastOrderDetails = 销售单明细,
        NetCheckLastOrderPay = 销售付款明细,
        // ---- Named by 055's FrmSaleQuery: each sends a SaleMasterParam with the sheet number and
        // reads the sheet's pos_master, pos_detail list or pos_pay list: the requests of
        // 036 BizSale's GetOnLineposMaster, GetOnLineposDetail and GetOnLinepospay.
        relateSaleMaster = 销售单查询,
        relateSaleDelta = 销售单明细,
        relatePayInfo = 销售付款明细,
        // 055 FrmNewSaleQuery: the same three lookups under its own names.
        GetSaleMasterInfo = 销售单查询,
        GetSaleDetailInfo = 销售单明细,
        GetPayInfo = 销售付款明细,
        // 064 FrmMain and FrmMainAI: after a sale, the gifts a member's points can buy (a pos_gift
        // with softid and the points, as FrmSoreExchange sends 可兑换礼品列表).
        SoreExchangeSearch = 可兑换礼品列表,
        dataexchange18 = 可兑换礼品列表,
        // 064 FrmMain2, FrmMainNew, FrmMainNewAI and 055 FrmMain2: the same gift lookup after a
        // sale (a pos_gift with softid and the member's points).
        VipMove = 可兑换礼品列表,
        SECHSCOREEX = 可兑换礼品列表,
        MoveGoods = 可兑换礼品列表,
        GetSorencehangeGifts = 可兑换礼品列表,
        // 064 FrmNewSaleQuery: a sheet's lines and payments (a SaleMasterParam, as 055's
        // FrmNewSaleQuery sends them above) and its V-pay sheet (pos_t_vpay_sheet, GetVpaySheet).
        QueryPOSDetailBySheetNo = 销售单明细,
        QueryPosPayByMasterSheetNo = 销售付款明细,
        GetPosTVpaySheet = GetVpaySheet,
        // 036 PosProxy answers the voucher list under this name; 036 BizGiftToken sends GetGiftTokenList.
        可兑换礼券列表 = GetGiftTokenList
    }
    /// <summary>
    /// Backed by byte, so values must stay within 0 to 255; members number 0 to 3 in order.
    /// </summary>
    public enum DisCmd : byte
    {
        Clear,
        Change,
        Price,
        Total,

        // ---- Members named by callers of this enum in the Cloud parts (first-commit enum held fewer).
        // Appended with explicit values after the original ones, so no original value changes.
        // The customer-display commands of 057's HSDisplay:
        NONE = 4,
        SHOW_MONEY = 5,
        SHOW_TEXT = 6,
        SHOW_NUM = 7,
        // 042 USaleCard sends the sale total with Last.
        Last = Total,
        // 075 (self-checkout): ClearDis clears the display; SENDMONEY and Money send an amount.
        ClearDis = Clear,
        SENDMONEY = SHOW_MONEY,
        Money = SHOW_MONEY,
        // 064 FrmPayNew sends the rounded total with SingleLine and the change with 正常销售.
        SingleLine = Total,
        正常销售 = Change,
        // 019's food sale screens send the total with dspPress and GetSaleMoney and clear the display
        // with IDLE and costDis.
        dspPress = Total,
        GetSaleMoney = Total,
        IDLE = Clear,
        costDis = Clear,
        // 064's, 055's and 043's screens clear the customer display after a sale or at a reset:
        ClearData = Clear,
        ClearFull = Clear,
        desk_dis_clear = Clear,
        pre = Clear,
        Welcome = Clear,
        // They send the amount due (the total, or the payable at pay) as 042 USaleCard's Last:
        DisMoney = Total,
        SendAmt = Total,
        WriteTotalMoney = Total,
        showTotal = Total,
        point2 = Total,
        钱箱消合 = Total,
        // 055 FrmPay and 043 FrmMainFood send the change:
        FillZero = Change,
        Show = Change
    }
    /// <summary>
    /// Codes are grouped by range: 1000 is Ok, 1001 to 1013 cover login and member errors, 2001 to
    /// 2005 database errors, and 4004 to 4007 general and network errors. The Description text is
    /// the message tied to each code.
    /// </summary>
    public enum ErrorCode
    {
        [Description("正确")]
        Ok = 0x3e8,
        [Description("JSON没有获取Json数据")]
        LoginError1 = 0x3e9,
        [Description("解密Json错误")]
        LoginError2 = 0x3ea,
        [Description("MD5检验码错误")]
        LoginError3 = 0x3eb,
        [Description("用户登录其它错误，异常")]
        LoginError4 = 0x3ec,
        [Description("用户名密码错误")]
        LoginError5 = 0x3ed,
        [Description("用户未登录或登录超时")]
        LoginError6 = 0x3ee,
        [Description("用户验证错误")]
        LoginError7 = 0x3ef,
        [Description("用户验证未知异常错误")]
        LoginError8 = 0x3f0,
        [Description("会员保存错误")]
        VIPError9 = 0x3f1,
        [Description("会员添加错误")]
        VIPError10 = 0x3f2,
        [Description("会员号已存在")]
        VIPError11 = 0x3f3,
        /// <summary>
        /// 1012 is the same as 0x3f4, which keeps the 1001 to 1013 run unbroken between VIPError11
        /// (0x3f3) and LoginError13 (0x3f5).
        /// </summary>
        [Description("用户验证错误请求数据不完整")]
        LoginError12 = 1012,
        [Description("下载数据异常")]
        LoginError13 = 0x3f5,
        [Description("数据库操作错误")]
        DbError1 = 0x7d1,
        [Description("数据访问层未知异常错误")]
        DbError2 = 0x7d2,
        [Description("无数据记录")]
        DbError3 = 0x7d3,
        [Description("创建DB XML错误")]
        DbError4 = 0x7d4,
        [Description("开业清库")]
        DbError5 = 0x7d5,
        [Description("未知的异常错误")]
        Error404 = 4004,
        /// <summary>
        /// 0xfa5 is 4005, placing it between Error404 (4004) and NetErr406 (4006).
        /// </summary>
        [Description("数据必要信息没有输入")]
        Error405 = 0xfa5,
        /// <summary>
        /// NetErr406 and NetErr407 share one description, so the code is the only thing that tells
        /// them apart.
        /// </summary>
        [Description("网络无法连接")]
        NetErr406 = 4006,
        [Description("网络无法连接")]
        NetErr407 = 4007
    }
    public enum FinishType
    {
        CopyToBak,
        Delete,
        Increment,
        DateTime,
        SheetNo
    }
    public enum FlagType
    {
        up_flag,
        down_flag,

        // ---- Members named by callers of this enum in the Cloud parts (first-commit enum held fewer).
        // Appended with explicit values after the original ones, so no original value changes;
        // a name that differs from an existing member only in case is an alias of it.
        // download/upload pick the cm_trans column down_flag/up_flag (035 DalDwTabData).
        download = down_flag,
        upload = up_flag
    }
    /// <summary>
    /// Every value is explicit, so reordering is harmless but values must stay unique. Hex and
    /// decimal literals are mixed: for example 0x10 is 16 and follows Cashier = 15.
    /// </summary>
    public enum LogType
    {
        Lock = 1,
        DisAll = 2,
        ChequePay = 3,
        CreditCard = 4,
        Customer = 5,
        Del = 6,
        InvalidReceipt = 7,
        QuerySale = 8,
        FetchSale = 9,
        Obtain = 10,
        Give = 11,
        CouponPay = 12,
        Reset = 13,
        InputDes = 14,
        Cashier = 15,
        Change = 0x10,
        EditQty = 0x11,
        SingleDis = 0x12,
        OpenCashbox = 0x13,
        ScanItem = 20,
        EditPrice = 0x15,
        Refund = 0x16,
        payCash = 0x17,
        giftFinish = 0x18,
        retGoodsFinish = 0x19,
        ScanVip = 0x1a,
        InputSaleMan = 0x1b,
        SaveError = 0x1c,
        Login = 0x1d,
        EditPwd = 30,
        DealOff = 0x1f,
        CheckDel = 0x20,
        AnewPrint = 0x21,
        changeCurrency = 0x22,
        frontDeskDuty = 0x23,
        UpError = 0x24,
        DoenError = 0x25,
        VersionSelection = 0x26,
        SubCash = 0x27,
        IntegralWriteOff = 40,
        Subintegral = 0x29,
        SubintegralOfGiveItem = 0x2a,
        Addintegral = 0x2b,
        Exit = 0x2c,
        VipCash = 0x2d,
        WinChage = 0x2e,
        Setup = 0x2f,
        NetOff = 0x30,
        NetOnline = 0x31,
        DelOrderGoods = 50,
        VipDebt = 0x33,
        DeliverPrint = 0x34,
        Order = 0x35,
        ManualConfirmPayment = 0x36,
        NetAutomaticOff = 0x37,
        Pay = 0x38,
        AddStore = 0x39,
        SubStore = 0x3a,
        CYAlirecharge = 0x3b,
        CYWeiXinrecharge = 60,
        AliPay = 0x3d,
        WeiXinPay = 0x3e,
        VipPay = 0x3f,
        CaiYangPay = 0x40,
        DealNow = 0x41,
        VPay = 0x42,
        MSPay = 0x43,
        VipStoIns = 0x44,
        VipStoOut = 0x45,
        CloudPay = 70,
        AddItem = 0x47,
        UpdateDiscount = 0x48,
        ShopBabyToken = 0x49,
        YKTPay = 0x4a,
        DeleteSaleMan = 0x4b,
        AdjustPrice = 0x4c,
        OrderGoods = 0x4d,
        PickUpGoods = 0x4e,
        ChangeGoods = 0x4f,
        VipInfoEdit = 80,
        SupplementMagVipCardNo = 0x51,
        StopMagVipCardNo = 0x52,
        SendIcCardNo = 0x53,
        ReSendIcCardNo = 0x54,
        SupplementIcCardNo = 0x55,
        StopIcCardNo = 0x56,
        InitIcCardNo = 0x57,
        VipRetuAmt = 0x58,
        QianTaiWpayConfig = 0x59,
        PosSpec = 90,
        PaymentTimeoutFailure = 0x5b,
        DelFetchSale = 0x5c,
        /// <summary>
        /// Numbering jumps here. 0xc9 is 201, then 400 and 500, and from 0x1f5 (501) it runs to
        /// 0x217 (535). Any new member should take a value not already used.
        /// </summary>
        VipReturnDue = 0xc9,
        Other = 400,
        Authorization = 500,
        FrontDeskSale = 0x1f5,
        VipCharge = 0x1f6,
        ReducePoints = 0x1f7,
        AddVip = 0x1f8,
        ChangeSale = 0x1f9,
        ItemQuery = 0x1fa,
        SaleShift = 0x1fb,
        ItemSave = 0x1fc,
        itemSaveTake = 0x1fd,
        ReduceQty = 510,
        IncreaseQty = 0x1ff,
        /// <summary>
        /// 0x211 is 529, which leaves 512 to 528 unassigned between IncreaseQty (511) and
        /// PracticeType.
        /// </summary>
        PracticeType = 0x211,
        itemPreferential = 530,
        itemRegister = 0x213,
        RetPrintDeal = 0x214,
        ShopOrder = 0x215,
        InputMemo = 0x216,
        EditItemAmt = 0x217,
        // Named by 036 CloudPOSBLL (there as OperType, the same pos_log operation type).
        OpenCashBox = OpenCashbox,
        Pay_Return = 536,
        QQPay = 537,
        VPayReturn = 538,
        会员卡查询 = 539,
        // 042 FrmNewDealOff logs the handover ("交班单号为:...") under this name.
        Deal = DealOff,
        // Named by 075 (self-checkout). Aliases where its log text shows the operation:
        // LogManLoginCrm logs "用户登录" (Login); 退出软件 and LoginInOrOut log "退出软件" (Exit);
        // YongHuXiuGaiJiaGe logs the new price (EditPrice); EditCount the new quantity (EditQty).
        LogManLoginCrm = Login,
        退出软件 = Exit,
        LoginInOrOut = Exit,
        YongHuXiuGaiJiaGe = EditPrice,
        EditCount = EditQty,
        // New numbers start at 541: 540 is AppEnums.PosLogType.MemberSpareAmt, logged in the same
        // pos_log.oper_type column.
        // The member login ("会员编号：..., 姓名：...") under three names: Customer, the number the
        // first commit's own lines write for that text (5).
        会员登录 = Customer,
        MemberLogin = 会员登录,
        vipinfo = 会员登录,
        // 075's gift and settlement logs: the first commit's lines write "赠送商品"/"取消赠送" as
        // 11 (Give) and "结算,单号"/"威支付快捷扫码支付" as 56 (Pay).
        CancelChangeOther = Give,
        HuiYuanJiFen = 543,
        Sale = Pay,
        流水n = 545,
        销售a = 546,
        // 075's scan-pay screen logs its payments under these names (there as Model.OperType):
        // Tencent cloud pay (CloudPay), Alipay, WeChat, member card and V-pay scans.
        FrmPayScan_腾讯云扫码支付 = CloudPay,
        FrmPayScan_支付宝扫码支付 = AliPay,
        FrmPayScan_微信扫码支付 = WeiXinPay,
        FrmPayScan_储值卡支付 = VipPay,
        FrmPayScan_威支付 = VPay,
        FrmPayScan_取消威支付显示 = 547,
        // 075's more-functions screen logs the cash-box opening under this name (there as POS_Log);
        // the first commit's lines write it as 19 (OpenCashbox).
        订单管理 = OpenCashbox,
        // 055 FrmNewSaleQuery logs its re-settlement (反结账) of a sheet under this name.
        ReSale = 549,
        // The logins of 064 (LoginHelper) and 055 (FrmLoginSQB) log "用户登录" under these names.
        LOGIN = Login,
        登录系统 = Login,
        // 064's pay screen FrmPayNew: Discount logs "取消整单折扣" (DisAll), FrmPay the settlement
        // ("取消结算", "结算完成"; 56, as the sale screens log "结算"), OpenBox the cash box,
        // 付款成功 the V-pay refund, 人工确认 and 付款失败 the cashier's confirmation of it,
        // 会员自动支付 the stored-value card pay, 积分抵现 points paid as cash; 抹零操作 (manual
        // rounding) and PrintFail (a receipt that did not print) are new.
        Discount = DisAll,
        FrmPay = Pay,
        OpenBox = OpenCashbox,
        付款成功 = VPay,
        人工确认 = ManualConfirmPayment,
        付款失败 = PaymentTimeoutFailure,
        会员自动支付 = VipPay,
        积分抵现 = IntegralWriteOff,
        抹零操作 = 550,
        PrintFail = 551,
        // 019 FrmMainFood: the points of a member's line (Addintegral) and a changed price (EditPrice).
        VipInfo = Addintegral,
        CHANGE_PRICE = EditPrice,
        // The sale screens of 064, 055 and 043 log and show on the video overlay each operation under a
        // name of their own; by the text they log, and by the numbers the first commit's own lines write
        // for the same texts (20 "扫描商品", 17 "修改数量", 21 "改价为", 18 "使用折扣码", 11 "赠送商品",
        // 27 "营业员编号", 13 "重新开单", 56 "结算"/"威支付快捷扫码支付"/"扫描商品，折扣码为", 9 "挂单",
        // 10 "取单", 1 "锁屏", 19 "打开钱箱", 28 the save error, 26 the member's balance, 43 points,
        // 5 "会员编号：..., 姓名：..."), these are the operations above. An item scanned or added (also the
        // video lines of an added quantity):
        ScanGoods = ScanItem,
        扫描商品 = ScanItem,
        扫描 = ScanItem,
        输入条码 = ScanItem,
        云POS新增统计日志 = ScanItem,
        Input = ScanItem,
        OpItem = ScanItem,
        UserItem = ScanItem,
        只屏显 = ScanItem,
        商品 = ScanItem,
        采购录入 = ScanItem,
        // A changed quantity:
        ChangeQty = EditQty,
        修改数量 = EditQty,
        // A deleted line:
        DelGoods = Del,
        DelItem = Del,
        OperDel = Del,
        删除商品 = Del,
        // A changed price ("改价为：..., 原价：..."):
        ChgPrice = EditPrice,
        ModifyAmt = EditPrice,
        价格变更 = EditPrice,
        柜组调价 = EditPrice,
        电子秤改价 = EditPrice,
        修改售价 = EditPrice,
        改价 = EditPrice,
        ChangPrc = EditPrice,
        ItemPriceEdit = EditPrice,
        // A line discount, and a discount code used on a line ("使用折扣码"):
        SingleDiscount = SingleDis,
        单品折扣 = SingleDis,
        效能 = SingleDis,
        // 055 FrmPay's whole-sale discount:
        Setting = DisAll,
        // A line given away or its gift cancelled:
        GifItem = Give,
        GiveProduct = Give,
        赠送 = Give,
        // A salesman entered:
        Assnumber = InputSaleMan,
        TicketClerk = InputSaleMan,
        SaleMan = InputSaleMan,
        营业员 = InputSaleMan,
        输入营业员 = InputSaleMan,
        销售录入 = InputSaleMan,
        登录营业员 = InputSaleMan,
        OtherPay = InputSaleMan,
        客户接待 = InputSaleMan,
        B = InputSaleMan,
        // A remark entered:
        InputRemark = InputDes,
        Remark = InputDes,
        AddMoreInfo = InputDes,
        输入备注 = InputDes,
        // The sale cancelled and started again:
        CancelSheet = Reset,
        EditMode = Reset,
        重新开单 = Reset,
        // The settlement, the V-pay quick scan and the scanned discount code:
        结算 = Pay,
        YCEnterPay = Pay,
        ScanPay = Pay,
        WeiPayBarcodeScanPay = Pay,
        扫威支付条码 = Pay,
        扫描折扣码 = Pay,
        // A sale held (挂单):
        PendingOrder = FetchSale,
        LSFetch = FetchSale,
        SaleOper = FetchSale,
        BlockOrder = FetchSale,
        挂单 = FetchSale,
        Buy = FetchSale,
        // A held sale fetched (取单):
        FetchPending = Obtain,
        Get = Obtain,
        PickOrder = Obtain,
        // The screen locked:
        LockWin = Lock,
        ScreenLock = Lock,
        锁定操作 = Lock,
        // The program left:
        ExitSoft = Exit,
        退出 = Exit,
        // 064 FrmLoginSQB's login:
        Lan_Login = Login,
        // The cash box opened, or its failure:
        OpenCash = OpenCashbox,
        开钱箱 = OpenCashbox,
        打开钱箱 = OpenCashbox,
        OpenCashDrawerFailed = OpenCashbox,
        失败信息 = OpenCashbox,
        // 055 FrmPay's failed save:
        保存销售单失败 = SaveError,
        // A member read at sale, with the balance before it:
        BeforeVipConsumption = ScanVip,
        RemVip = ScanVip,
        销售操作 = ScanVip,
        // The points of a member's line:
        UnKnow = Addintegral,
        VIPInfo = Addintegral,
        VipIntegral = Addintegral,
        // 064 FrmMoreControll's member chosen ("会员编号：..."):
        选择会员 = Customer,
        // 064 FrmMainAI (its OperEvent): an operation of no other kind
        其他 = Other,
        // 055 FrmPay logs under these names (there as POSOperType): the payments and the
        // settlement ("收款成功(56) - 结算") and the whole-sale discount cancelled ("取消整单折扣").
        CollectionSucceed = Pay,
        DiscountDelete = DisAll,
        // 055 FrmMain2 (there as LogClass and EnumType.EnumLogType): the V-pay quick scan
        // ("威支付快捷扫码支付", 56) and the member read with the balance before the sale.
        WzfPayScan = Pay,
        ReadConsume = ScanVip
    }
    public enum NetState
    {
        Connected,
        Obstructed,
        NoLogin,
        // Named by 075's network check (self-checkout): the state before the first check, a
        // failed check, a good one, and a good one after a failure.
        Offline = 3,
        Fail = 4,
        Success = 5,
        ChangeSuccess = 6,
        // 019's food sale screens: Connect the state before the first check (Offline); NetOk, Online
        // and Logined a good check with a login (Connected); NetNoLogin, NotLogined and NetNull online
        // without a login (NoLogin); NetDownData and NetNo a failed check (Obstructed).
        Connect = Offline,
        NetOk = Connected,
        Online = Connected,
        Logined = Connected,
        NetNoLogin = NoLogin,
        NotLogined = NoLogin,
        NetNull = NoLogin,
        NetDownData = Obstructed,
        NetNo = Obstructed,
        // The network watchers of 064's, 055's and 043's sale screens keep the last state under names of
        // their own, by the branch that sets each: online and logged in (and the state set after a
        // re-login, or at a reset), as 019's above:
        Normal = Connected,
        Work = Connected,
        Net = Connected,
        net = Connected,
        NetOnline = Connected,
        isNet = Connected,
        已联网已登录 = Connected,
        联网 = Connected,
        NET_CONNECTNET = Connected,
        // Online without a login (the name that gates the login attempt):
        Nologin = NoLogin,
        NonLogin = NoLogin,
        NetLogin = NoLogin,
        New = NoLogin,
        Notlink = NoLogin,
        WebOK = NoLogin,
        ReckonLice = NoLogin,
        已联网未登录 = NoLogin,
        脱机 = NoLogin,
        WaitLogin = NoLogin,
        NET_HOLINVER = NoLogin,
        Login = NoLogin,
        // The failed check (the name whose recovery triggers the upload):
        Lost = Obstructed,
        DisReckonLice = Obstructed,
        NetOff = Obstructed,
        Notup = Obstructed,
        断网 = Obstructed,
        Break = Obstructed,
        // The state before the first check, or set after a re-login so the next check counts as a change
        // (OffLine and OFFLine differ from Offline only in case):
        OffLine = Offline,
        OFFLine = Offline,
        离线模式 = Offline,
        无网络 = Offline,
        Free = Offline,
        不显示 = Offline
    }
    /// <summary>
    /// Holds only an array reference with no marshalling size, so its length is whatever the
    /// creator allocates.
    /// </summary>
    public struct PHotkeyTable
    {
        public long[] Hotkey;
    }
    /// <summary>
    /// Pack=1 lays fields out with no padding, so field order and types define the byte layout and
    /// must match the matching scale record exactly. Reordering fields or changing an int to long
    /// changes that layout.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct PLU
    {
        public string Name;
        public int LFCode;
        public string Code;
        public int BarCode;
        public int UnitPrice;
        public int WeightUnit;
        public int Deptment;
        public double Tare;
        public int ShlefTime;
        public int PackageType;
        public double PackageWeight;
        public int Tolerance;
        /// <summary>
        /// Message1 is an int here but a byte in TPlu and TPlu1, so the records are not
        /// interchangeable field for field.
        /// </summary>
        public int Message1;
        public byte Reserved;
        public short Reserved1;
        public byte Message2;
        public byte Reserved2;
        public byte MultiLabel;
        public byte Rebate;
        public int Account;
    }
    /// <summary>
    /// The field is named PLU but holds TPlu1 records, not the PLU struct above.
    /// </summary>
    public struct PPLUCluster
    {
        /// <summary>
        /// The array is marshalled as exactly 4 inline elements. An array of any other length does
        /// not fit that layout.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=4)]
        public TPlu1[] PLU;
    }
    /// <summary>
    /// Byte-backed and implicit, running 0 to 7 in declaration order.
    /// </summary>
    public enum ParamType : byte
    {
        FirstQuery,
        item_barcode,
        item_subno,
        big_barcode,
        help_barcode,
        item_name,
        py_code,
        chkvalue
    }
    /// <summary>
    /// Values are explicit and not contiguous. 0x10 is 16, 0x63 is 99 and BrileNor is 20, so ordering
    /// by value differs from declaration order.
    /// </summary>
    public enum PosTrade : int
    {
        Business = 1,
        Food = 2,
        Clothing = 3,
        SelfService = 4,
        Weigh = 5,
        SelfCash = 6,
        Farm = 11,
        MotherInfant = 12,
        JS = 0x10,
        ZHY = 0x63,
        DBaby = 100,
        BrileNor = 20,

        // ---- Members named by callers of this enum in the Cloud parts (first-commit enum held fewer).
        // Appended with explicit values after the original ones, so no original value changes;
        // a name that differs from an existing member only in case is an alias of it.
        Service = 101,
        GoodsStore = 102,
        BigTrade = 103,
        HuaKe = 104,
        WmsXin = 105,
        NonperishableIndustry = 106,
        brinoria = 107,
        draviria = 108,
        Cap = 109,
        Pharmacy = 110,
        Mix = 111,
        Tianjidingbian = 112,
        // Catering (餐饮) and Restaurant: the restaurant trade, whose edition (019) runs as Food.
        Catering = Food,
        MedicineBZ = 114,
        Restaurant = Food,
        catering = Food,
        超市 = 116,
        百货 = 117,
        BEIHAI = 118,
        PosDigital = 119,
        PosSA = 120,
        PosCateringCloud = 121,
        PosFood = 122,
        Distribution = 123,
        Pos_Balance_Soft = 124,
        ComputerScales = 125,
        BoardingGate = 126,
        BoardingGateCalc = 127,
        CarLargeScreen = 128,
        Beauty_Computer_Scales = 129,
        // Trades named by 056's ItemService and PriceCalculationService.
        retail = 130,
        webRetailPos = 131,
        bwapi = 132,
        wxh5 = 133,
        湖北珍石印务水 = 134,
        // Trades named by 036 CloudPOSBLL.
        restaurant = Restaurant,
        Book = 135,
        City_Insy = 136,
        CloudBcshopSale = 137,
        FAST_FOOD_PAY = 138,
        Gift = 139,
        HYNew = 140,
        Hotel = 141,
        KfcNormal = 142,
        MallNanning = 143,
        Medic = 144,
        OTCLine = 145,
        Pet = 146,
        RestaurantWithTable = 147,
        TJDB = 148,
        TradeClothing = 149,
        TradeTJDB = 150,
        Trendy = 151,
        TuanGou_TaoCan = 152,
        WaMart = 153,
        Yizhang = 154,
        jewelry = 155,
        lyAgriculturalMeans = 156,
        lyCatering = 157,
        lyClothing = 158,
        lyRetail = 159,
        swolScale = 160,
        东寿V3 = 161,
        医疗系统 = 162,
        去零售单码 = 163,
        变压器 = 164,
        学生服系统 = 165,
        智慧V3 = 166,
        // The standard supermarket, one of 036 BizScalageCode's scale-label trades: the retail POS's own trade
        // (064's Main sets 超市版, Business), whose sale screens read scale labels through it.
        标准版超市 = Business,
        泰和餐饮 = 168,
        生活巿场 = 169,
        红酒机 = 170,
        联营联锁 = 171,
        肉菜系统 = 172,
        莆田国贸 = 173,
        轻零售多码 = 174,
        轻零售电商 = 175,
        连锁超市 = 176,
        零售 = 177,
        餐饮联锁 = 178,
        // Shoe and clothing shops (036 promotions): the Clothing trade.
        ShoeClothing = Clothing,
        // Trades named by 036's mall client (ShopMall/ZDUnitiy).
        Cashier_Agr = 179,
        Cashier_Center = 180,
        Cashier_CityMarket = 181,
        Cashier_Cloth = 182,
        Cashier_Dirt = 183,
        Cashier_Food = 184,
        Cashier_Mop = 185,
        Cashier_Sale = 186,
        Self_Cashier = 187,
        SelfStore = 188,
        云POS = 189,
        店宝贝 = 190,
        // The electronic-scale trade that 036 BizTaste names: the weighing edition (055).
        电子称 = Weigh,
        // 042 FrmTKAdd: the non-staple food shop trade.
        副食品店 = 191,
        // Named by 042's handover forms (FrmDealOffNew, FrmNewDealOff) and 064's login.
        Single = 192,
        // 押金机 (deposit machine): handover leaves out pre-paid orders (042 FrmNewDealOff).
        Pledge = 193,
        // Trades named by 042's USaleCard. Where it keeps colour and size on the line (Shoe, 鞋零,
        // ColorCode, HT, FFMODE) the trade is Clothing; where it counts poison_flag items (药品零售,
        // Medicince, Poison) it is Pharmacy.
        Shoe = Clothing,
        鞋零 = Clothing,
        ColorCode = Clothing,
        HT = Clothing,
        FFMODE = Clothing,
        药品零售 = Pharmacy,
        Medicince = Pharmacy,
        Poison = Pharmacy,
        TobaccoAndAlcohol = 194,
        便利 = 195,
        V3 = 196,
        SmallShop = 197,
        RetrailChain = 198,
        // Named by 042's FrmSetupNew (receipt preview, template fields, print panel):
        // 服装 is the clothing trade (its templates add the color and size fields, as for Clothing).
        FASHOIN = 199,
        GroceryStore = 200,
        ResCafe = 201,
        服装 = Clothing,
        // Named by 042's member screens, which fill the query box with the member handed in for
        // these trades: 餐饮 is the catering trade (Catering above); 健美, Dept and Super are new.
        餐饮 = Catering,
        健美 = 202,
        Dept = 203,
        Super = 204,
        // 042 FrmReturnGoodsSelf shows the colour and size columns for it: the Clothing trade.
        Clothes = Clothing,
        // 042 FrmStockQuery: the trade whose stock search resolves "http" source codes to items.
        PosBWBarbers = 205,
        // Named by 042's member storage screens: WD and PtSingleEx show the storage warning;
        // StoreColorSize keeps colour and size on the line (the Clothing trade).
        WD = 206,
        PtSingleEx = 207,
        StoreColorSize = Clothing,
        // 042 UCtrlSale lays the sub categories down the left side for the fashion (clothing) trade.
        POST_PUB_Fashion = Clothing,
        // Named by 075 (self-checkout). clothing and CLOTHING differ from Clothing only in case;
        // fashion keeps colour and size on the sale line (the Clothing trade); Drug is the
        // pharmacy trade; 零售版 (retail edition) is 零售.
        clothing = Clothing,
        CLOTHING = Clothing,
        fashion = Clothing,
        Drug = Pharmacy,
        零售版 = 零售,
        FBMachine = 208,
        RetailBak = 209,
        SelfCashTD = 210,
        IsSelf = 211,
        Bjwt = 212,
        IsJLHW = 213,
        SelfServeEdition = 214,
        MiniOrderEdition = 215,
        WaimaiEdition = 216,
        CatEdition = 217,
        WINERY = 218,
        TradeSS = 219,
        // 075's sale screen reads scale labels for Trade (and TradeSS, TradeBX, TradeIntelligence):
        // Trade is the self-checkout's own trade, the one its Main sets and its login opens for.
        Trade = SelfCash,
        TradeIntelligence = 221,
        TradeCF = 222,
        TradeYY = 223,
        TradeBX = 224,
        Retailers = 225,
        DumOut = 226,
        SuperMarket_Wuhu = 227,
        生鲜版 = 228,
        Standard = 229,
        Lc = 230,
        Chain = 231,
        烟雪茄 = 232,
        RYM = 233,
        SJD = 234,
        // 019's login sets FoodStore (美食) and its main screens test for Food: the Food trade.
        FoodStore = Food,
        // 043's login (the fast-food edition) sets 快餐; its Main sets js, the JS trade.
        快餐 = 235,
        js = JS,
        // 019's pay screen FrmPay (GetVer) names HaoKu.
        HaoKu = 236,
        // 043's pay panel FrmPay (GetVer) names FOODANDBEVERAGE.
        FOODANDBEVERAGE = 237,
        // The starts of the retail POS (064) and the weighing edition (055): 064's Main sets
        // 超市版 and its login opens the sale screens for Retail (FrmMain2 reads Business); 055's
        // Main sets Weigh and its login opens the sale screens for 既有零散也有称重 (loose and
        // weighed goods). WSmart, whose login starts no print driver, is new.
        超市版 = Business,
        Retail = Business,
        既有零散也有称重 = Weigh,
        WSmart = 238,
        // 064's pay screen FrmPayNew: DT (its receipt layout) and SPECIALTY (the lines that allow
        // a discount) are 百货, as 064 FrmPay tests the same lines; Supermarket is the
        // supermarket edition 超市版.
        DT = 百货,
        SPECIALTY = 百货,
        Supermarket = 超市版,
        // 064 FrmSenderOrder: ToC shows the colour and size columns (the Clothing trade); General
        // picks the receipt layout as 064 FrmPay's 百货 does.
        ToC = Clothing,
        General = 百货,
        // 019: FrmMainFood sets RestaurantChinese (the food edition, as its Main sets Food);
        // FrmMainMilkTea sets Tea (the milk-tea style) and prints name-only rows for HexDragon, the same
        // trade; FrmMainFood's member pay rounds for Market, the supermarket (Business).
        RestaurantChinese = Food,
        Tea = 239,
        HexDragon = Tea,
        Market = Business,
        // The retail POS's own trade (064's Main sets 超市版): the scale-label trades of FrmMain.SaleDetail
        // (SuperMarket), FrmMainNewAI.SechItem (全国版超市) and FrmMainNew.OrderDiscount (Anti), as 055 reads them for
        // Weigh and 075 for its own Trade; the business edition of the tray/exit chains (商超版,
        // 巴枫适用: "威云POS商业版", whose exit asks for grant BQ in both screens); Sale of FrmMain.ChildForms's
        // invoice-QR trades (the other screens list Retail/Supermarket there).
        SuperMarket = Business,
        全国版超市 = Business,
        Anti = Business,
        Sale = Business,
        商超版 = Business,
        巴枫适用 = Business,
        // The retail logo branch (head3/LogoLS) of FrmMain2.Theme (lingshou) and FrmMainAI.Events (PT_Sale).
        lingshou = 零售,
        PT_Sale = 零售,
        // The weighing edition: FrmMain2.Shortcuts opens no weighing for Weight; 055 FrmMain2.ItemSearch reads the
        // 18/13-digit scale labels for 电子秤 as its FrmMain2.BarcodeInput does for Weigh.
        Weight = Weigh,
        电子秤 = Weigh,
        // Clothing and shoe trades by name, and the clothing branch of the title/logo chains
        // (AllInOne, Fruit, PT_ClothT: "服装版", clothlog/logoFZ).
        Apparel = Clothing,
        Cloth = Clothing,
        ClothShoes = Clothing,
        ClothesShoes = Clothing,
        Fashion = Clothing,
        FashionA = Clothing,
        Garment = Clothing,
        GarmentLGH = Clothing,
        SelectCloth = Clothing,
        Wear = Clothing,
        PT_ClothT = Clothing,
        VIPStoreClothes = Clothing,
        StoreShoes = Clothing,
        SHOE = Clothing,
        shoes = Clothing,
        return_Clothing = Clothing,
        服装POS = Clothing,
        服装版 = Clothing,
        服装零售 = Clothing,
        服装鞋包业 = Clothing,
        服饰 = Clothing,
        服饰业 = Clothing,
        服饰鞋包 = Clothing,
        鞋服 = Clothing,
        fash = Clothing,
        fashls = Clothing,
        B6_SportsShoes = Clothing,
        VShoe = Clothing,
        AllInOne = Clothing,
        Fruit = Clothing,
        // The farm-supplies (农资) edition by name and in the title/logo chains (dilami, HouseOfChange):
        // 036's Cashier_Agr ("威云POS农资版"). The edition members take the non-original members of
        // 036 GetSoftName rather than Farm, ZHY, DBaby and MotherInfant: an alias changes the name
        // Enum.ToString gives the member it aliases, and the trade's name is a lookup key
        // (bw_tab_fielddesc.pos_trade, the JhNo registry value).
        Agricultural = Cashier_Agr,
        Agriculture = Cashier_Agr,
        PT_Argonomy = Cashier_Agr,
        农资 = Cashier_Agr,
        农资版 = Cashier_Agr,
        nongzi = Cashier_Agr,
        dilami = Cashier_Agr,
        HouseOfChange = Cashier_Agr,
        // 智慧云: the title/logo chains' 智慧云 branch (zhysale/zhylogo) and the trades whose
        // configuration page is zhySvrUrl: 036's 云POS ("威云POS智慧云").
        zhy = 云POS,
        智慧云 = 云POS,
        云店 = 云POS,
        SmartCloud = 云POS,
        YY = 云POS,
        Cloud = 云POS,
        PT_ZhhPro = 云POS,
        新益商通版 = 云POS,
        ZhuaHuoYi = 云POS,
        wyxbb = 云POS,
        ZhiYingBaoPos = 云POS,
        POSBelreVex = 云POS,
        左右眼科 = 云POS,
        // 店宝贝: the title/logo chains' 店宝贝 branch (dBabysale/dBaby) and the trades whose
        // configuration page is the DBaby one: 036's 店宝贝.
        dBaby = 店宝贝,
        DBabyPos = 店宝贝,
        POSDBaby = 店宝贝,
        brilaNix = 店宝贝,
        ShopBaby = 店宝贝,
        Convenience = 店宝贝,
        PT_DB = 店宝贝,
        整点店铺版 = 店宝贝,
        直销版 = 店宝贝,
        中小百货 = 店宝贝,
        // Mother-and-baby (母婴) trades by name: 036's Cashier_Mop ("威云POS母婴版").
        baby = Cashier_Mop,
        Baby = Cashier_Mop,
        母婴 = Cashier_Mop,
        母婴馆 = Cashier_Mop,
        // The pharmacy trade: the trades whose sale counts poison-flagged items and asks for an ID check
        // at pay (TR, MALL, Shopping, Spirits, 食品, ... stand in those lines), and drug trades by name.
        Chemist = Pharmacy,
        Chain_Stores = Pharmacy,
        Medical = Pharmacy,
        Medicine = Pharmacy,
        WestMedicine = Pharmacy,
        Hospital = Pharmacy,
        ZhongYao = Pharmacy,
        医药 = Pharmacy,
        药品POS = Pharmacy,
        药店 = Pharmacy,
        TR = Pharmacy,
        MALL = Pharmacy,
        VAScanner = Pharmacy,
        Retrieve = Pharmacy,
        Shopping = Pharmacy,
        AppleRetail = Pharmacy,
        Spirits = Pharmacy,
        食品 = Pharmacy,
        餐饮推菜模式 = Pharmacy,
        // Misspellings of Catering (064's more menus).
        Cateing = Catering,
        CateRing = Catering,
        // 064 FrmMain2.KeyActions.
        KFC = KfcNormal,
        // 043 FrmMainFood.VipAndVpay: GetVer sends "74" (the 集采 custom edition) for 集采, as 043's pay
        // panel does for FOODANDBEVERAGE.
        集采 = FOODANDBEVERAGE,
        // The chain supermarket, by translation.
        ChainSuperMarket = 连锁超市,
        // Differs from Standard only in case.
        STANDARD = Standard,
        // Trades that 064, 055 and 043 test for a feature of their own (a menu, a receipt layout, a
        // title, a check) and that stand for no trade above; new, numbered from 300 so they stay
        // apart from the numbers other parts append.
        A1_Fixture = 300,
        Agent = 301,
        AppleDistribution = 302,
        BalanceSale = 303,
        Bar = 304,
        Brand = 305,
        C_POS_Trade_Service_DC = 306,
        C_POS_Trade_Service_Tiny = 307,
        Cafe = 308,
        ChuanYi = 309,
        ConvenientStore = 310,
        Cpy = 311,
        Credence = 312,
        DBB = 313,
        GZ = 314,
        HangSheet = 315,
        Hardware = 316,
        Health = 317,
        Invoice = 318,
        JMTS = 319,
        JMWH = 320,
        JZHB = 321,
        JiaJu = 322,
        JosoFood = 323,
        JtYh = 324,
        Kuaidian = 325,
        LinglingOrder = 326,
        LinglingScale = 327,
        MM = 328,
        MQ = 329,
        MainFood = 330,
        MallUnPicker = 331,
        NZP = 332,
        Normal = 333,
        NormalRetail = 334,
        Orange = 335,
        POS_BS = 336,
        POS_DZSW = 337,
        POS_DZSW_KFSJ = 338,
        POS_GHS = 339,
        POS_YSLF = 340,
        PowerRetrive = 341,
        RF美容 = 342,
        RetailPro = 343,
        Saas = 344,
        ScatterType = 345,
        ShangHe = 346,
        SmallProg = 347,
        SpecialBusiness4 = 348,
        Standard4S = 349,
        SuperMall = 350,
        TRADE_LOGIN = 351,
        TRADE_SALES = 352,
        TelmeVia = 353,
        TengChong = 354,
        Trade3 = 355,
        TrueDelicious = 356,
        VIP = 357,
        WalMart = 358,
        WalMart_NBB = 359,
        WalMart_NBB_New = 360,
        Wmeals = 361,
        ZP = 362,
        ZhuJianBan = 363,
        cao = 364,
        humanMachine = 365,
        mustang = 366,
        pstInput = 367,
        倍升 = 368,
        化妆品 = 369,
        发廊 = 370,
        商场 = 371,
        商超BMP = 372,
        多媒体 = 373,
        大客户 = 374,
        寻货系统 = 375,
        批发 = 376,
        物业水电 = 377,
        电光 = 378,
        百货超市 = 379,
        自助终端 = 380,
        超市餐饮 = 381,
        集团版 = 382,
        // 055's pay screen FrmPay (003 FrmPay.ScanAndTokenPay's GetVer): the trade whose V-pay orders carry "71".
        异好堂 = 383
    }
    public struct PresetKey
    {
        /// <summary>
        /// Each field is forced to a 4-byte integer, so the struct marshals as six consecutive
        /// 32-bit values.
        /// </summary>
        [MarshalAs(UnmanagedType.I4)]
        public int RecordNo;
        [MarshalAs(UnmanagedType.I4)]
        public int RecSize;
        [MarshalAs(UnmanagedType.I4)]
        public int PageNo;
        [MarshalAs(UnmanagedType.I4)]
        public int KeyNo;
        [MarshalAs(UnmanagedType.I4)]
        public int KeySwitchNo;
        [MarshalAs(UnmanagedType.I4)]
        public int Status;
    }
    public enum PrintMode
    {
        /// <summary>
        /// None starts at 1, so SerPost is 2, ParallelPost 3 and DrivePost 4. A default (zero)
        /// PrintMode matches no member.
        /// </summary>
        None = 1,
        SerPost,
        ParallelPost,
        DrivePost,
        // Named by 042's FrmDealOffNew: the printer type whose handover slips go through
        // PrintDealOff/PrintDealOffNew.
        PrintPage16 = 5,
        // Named by 042's FrmSetupNew print panel: its serial-port row (COM list) and
        // parallel-port row (LPT list), and its driver-printer row (installed printers list).
        SerialPortPrint = SerPost,
        ParallelPort = ParallelPost,
        TSCPrint = DrivePost,
        DefaultPrint = 6
    }
    public enum PrintType : byte
    {
        SalePrint,
        RestPrint,
        OrderPrint,
        InsPrint,
        OutPrint,
        OrderYPrint,
        PendingOrderPrint,
        Normal,
        None,
        Reprint,
        Again,
        PrintAgain,
        PosReprint,
        PostSheet,
        StartTjdb,
        PickTjdb,
        PendingOrder,
        Shop,
        PrintShopOrder,
        PrintShopOrderPack,
        MallDelivery,
        MallPickUp,
        销售,
        重打,
        配货,
        发货单,
        拣货单,
        // 042 FrmVipStorInsNew: the member storage voucher.
        VipTakeGoods,
        // 055 FrmSaleQuery: the print of a sheet looked up in the sale query.
        Update,
        // 075 (self-checkout): its pay screen prints the sale receipt with Sale; its more-functions
        // screen reprints with NormalPrint.
        Sale = SalePrint,
        NormalPrint = Normal,
        // 055 FrmSenderOrder: the delivery slip of an online order, printed with the receiver's
        // address, which BizSale.PrintData prints on the 发货单 only.
        配送打印 = 发货单,
        // 064 FrmSenderOrder: shipping prints the delivery slip (Delivery), picking the dispatch
        // bill (拣货单).
        Delivery = 发货单,
        DispatchBill = 拣货单,
        // 019 FrmMainFood prints the sale receipt with Master.
        Master = SalePrint,
        // The held-sale slip (挂单凭证) that 064's sale screens print when IsPrintPendingOrder is on:
        PeddingOrder = PendingOrder,
        WAIT = PendingOrder,
        LabelPrint = PendingOrder,
        KitchenOrder = PendingOrder,
        // 055 FrmPay's sale receipt:
        销售打印 = SalePrint
    }
    public enum QueryType : byte
    {
        Equal,
        Like,

        // ---- Members named by callers of this enum in the Cloud parts (first-commit enum held fewer).
        // Appended with explicit values after the original ones, so no original value changes;
        // a name that differs from an existing member only in case is an alias of it.
        // Precise and EqualTo: whole-value equality, as Equal (Like being containment).
        equal = Equal,
        Precise = Equal,
        EqualTo = Equal,
        // Fuzzy (056's ItemService): containment, as Like.
        Fuzzy = Like,
        SaleCode,
        SaleTypeCode,
        // 042 FrmVipStorOutChangeGoods: the item search of an exchange.
        Detail,
        // 042 UserItemCls lists the products of a category.
        ItemCls,
        // 075 (self-checkout): the scan box looks up by barcode; an 18-digit scale label by item.
        BarCode = 6,
        ItemInfo = 7,
        // 019's food sale screens: Details and Accuracy the exact search (qtype 1, a scale label),
        // Receipt the search by part of a code or name; RygAndNum and Back their starting value.
        Details = Equal,
        Accuracy = Equal,
        Receipt = Like,
        RygAndNum = Like,
        Back = Like,
        // 064's, 055's and 043's sale screens: the exact search (the "精" side of the query button, the
        // code search, a scanned single item or scale label looked up by its item code, the fixed
        // "000000" item):
        Accurate = Equal,
        Eq = Equal,
        Exact = Equal,
        精确 = Equal,
        编码查询 = Equal,
        SingleItem = Equal,
        id = Equal,
        Barcode = Equal,
        Weight = Equal,
        Option = Equal,
        // The search by part of a code or name (the "模" side, the pinyin-initials panel) and the screens'
        // starting value:
        模糊 = Like,
        模糊检索 = Like,
        PYM = Like,
        py = Like,
        简拼查询 = Like,
        Rule = Like,
        itemname = Like,
        dailyQuery = Like,
        onLine = Like
    }
    public enum SalePrice
    {
        /// <summary>
        /// Starts at 1, so the zero default is neither price.
        /// </summary>
        sellPrice = 1,
        vipPrice = 2,

        // ---- Members named by callers of this enum in the Cloud parts (first-commit enum held fewer).
        // Appended with explicit values after the original ones, so no original value changes;
        // a name that differs from an existing member only in case is an alias of it.
        VipPrice = vipPrice,
        SpecPrice = 3
    }
    /// <summary>
    /// Byte-backed with values spaced 10 apart: 11, 21, 31, 41, 51, 61, 71. DCBUp is the only
    /// member with no Description, so a description lookup on it has no text to find.
    /// </summary>
    public enum SellWay : byte
    {
        [Description("销售单")]
        Sale = 11,
        [Description("挂单")]
        HangUp = 0x15,
        [Description("退货销售单")]
        ReturnGds = 0x1f,
        DCBUp = 0x29,
        [Description("预定销售单")]
        SaleOrder = 0x33,
        [Description("提货单")]
        PickUp = 0x3d,
        [Description("换购退货")]
        ChangReturn = 0x47,
        // 036 BizRetGoods names the return sale sheet (there as SheetType.ReturnSale).
        [Description("退货销售单")]
        ReturnSale = ReturnGds,
        // 042 FrmVipDebt: the sale mode it is opened in (Sell by default; SaleBackM, the return its callers pass, lets the
        // debt go below zero).
        Sell = Sale,
        SaleBackM = ReturnGds,
        // 042 FrmZDPayScan: the refund of a member-card payment.
        支付退款 = 0x65,
        // Sale modes named by 042's USaleCard (the sale card control, which 064's FrmMainNew and
        // FrmMainNewAI drive) for the modes above: SaleSeach its default and the type its scans add
        // lines with (the sale), 现金销售, NoPaySale and BackBarCode its poison counts of a sale;
        // PlanIn, 发货, SaleDel, ReceiveAccount, SaleBackByOriSheetNo, NoSaleRet and LackPayment its
        // negative lines, return-against-sheet checks and refund display (the return); PlanOrder,
        // StockOut and StockChange, with Sale, the modes whose quantity stops at 1 (order, pick-up,
        // exchange). 换出 and SellCard are the type its AddSaleItem compares to skip the price lookup
        // (no caller passes it).
        SaleSeach = Sale,
        PlanIn = ReturnGds,
        发货 = ReturnGds,
        SaleDel = ReturnGds,
        ReceiveAccount = ReturnGds,
        SaleBackByOriSheetNo = ReturnGds,
        // The return sheet, as 042 USaleCard, 064 FrmPayNew and FrmMoreControll test it.
        退货 = ReturnGds,
        现金销售 = Sale,
        换出 = 110,
        StockOut = PickUp,
        StockChange = ChangReturn,
        SellCard = 113,
        PlanOrder = SaleOrder,
        NoSaleRet = ReturnGds,
        NoPaySale = Sale,
        LackPayment = ReturnGds,
        BackBarCode = Sale,
        // The cart's order kinds, as the Cloud order panels caption them (042 UCtrlOrderNew,
        // UCtrlOrderTmp; 064 NewFrmMainOrderList): 销售单, 退货单, 订货单, 提货单 are the sheets above;
        // 换购单 (an exchange sale) is the first commit's 换购退货 (ChangReturn), the mode whose pay
        // writes the "C" return sheet. Exchange is a value of its own: 064 FrmMain.ChildForms takes it for the
        // pick-up (取货), which it tells apart from its exchange (SwapGoods) and whose pay must keep the
        // order number that FrmPayNew's Lay (the exchange) clears; the panels' 换购单 case, FrmMain2's
        // and 055 FrmPay's tests of it name the exchange by it, and these no longer see ChangReturn.
        [Description("换购单")]
        Exchange = 131,
        XSD = Sale,
        Out = Sale,
        THD = ReturnGds,
        Return = ReturnGds,
        ReturnGoods = ReturnGds,
        DHD = SaleOrder,
        CustomerOrder = SaleOrder,
        Order = SaleOrder,
        THZKAYJF = PickUp,
        Take = PickUp,
        TakeGoods = PickUp,
        HGD = ChangReturn,
        // 042 FrmVipStorOutChangeGoods: the colour/size pick of an exchanged stored item.
        ClothGift = 121,
        // Named by 075 (self-checkout): SaleNormal is the screen's normal sale (its pay screen
        // checks Sale); Refund makes quantities negative (the return sheet); Subscription and
        // MakeOut use the order sheet number and open the order-goods screen (SaleOrder);
        // taking is the pick-up sheet.
        SaleNormal = Sale,
        Refund = ReturnGds,
        Subscription = SaleOrder,
        MakeOut = SaleOrder,
        taking = PickUp,
        Gift = 122,
        self_wxsale = 123,
        self_alipay = 124,
        CreditItemPay = 125,
        CreditCardPay = 126,
        开盒 = 127,
        // 055 FrmNewSaleQuery: the quick sale its sale query is opened from, and the pick-up
        // (取货) it refuses to re-settle.
        FastSale = 128,
        QuHuo = PickUp,
        // 019's pay screen FrmPay: the Lakala scan pay (its VPay request type 1).
        Lakala = 129,
        // The retail sale screens (064, 003) name the sheets of the retail sale: 零售销售 and
        // 零售 the sale, 零售提货 the pick-up, 零售退货 the return, 零售预售 the pre-sale order.
        零售销售 = Sale,
        零售 = Sale,
        零售提货 = PickUp,
        零售退货 = ReturnGds,
        零售预售 = SaleOrder,
        // 064's pay screen FrmPayNew: Sales, sale, Retail and 销售 are the sale; Ret, Reject,
        // RetailRefund, POS退货, secondsale ("应退"), pay, POSSale and AreaCardSale (a refund
        // request, VPay type 1) the return; Lay and 批发 the exchange that writes a "C" return
        // sheet (换购退货; 075 names it CreditItemPay), payset the same exchange whose returned
        // goods count as paid; exchange, 064 FrmMain's pick-up (Exchange), is paid as a sale.
        Sales = Sale,
        sale = Sale,
        Retail = Sale,
        销售 = Sale,
        Ret = ReturnGds,
        Reject = ReturnGds,
        RetailRefund = ReturnGds,
        POS退货 = ReturnGds,
        secondsale = ReturnGds,
        pay = ReturnGds,
        POSSale = ReturnGds,
        AreaCardSale = ReturnGds,
        Lay = ChangReturn,
        批发 = ChangReturn,
        payset = ChangReturn,
        exchange = Exchange,
        // 019's food sale screens (FrmMainFood, FrmMainMilkTea) know two sale modes, the sale and the
        // return, under many names: W11 ("11"), Normal, xiaoshou, 开单, 销售出库, TheSaleWay, BookSale and
        // UseCoupons (the pay check of a sale), ScanProductAdd (a dish added by click or scan) and
        // 直接退货入库 (the sheet that keeps no original sheet number) the sale; ReturnSell,
        // SellRetrunSheet, SaleReturn, RetSale, 销售退单, 退单, NoPayReturn, ReturnWithPaySheet, 按单退货,
        // TheSaleRetWay, tuihuo, Food_Back, TunChangRefund, ChangeTwo and Back (no change line) the
        // return. Assist (FrmMainFood), PrimalValue and StaffShop (FrmMainMilkTea) add a line at the
        // item's own price without the price lookup.
        W11 = Sale,
        Normal = Sale,
        xiaoshou = Sale,
        开单 = Sale,
        销售出库 = Sale,
        TheSaleWay = Sale,
        BookSale = Sale,
        UseCoupons = Sale,
        ScanProductAdd = Sale,
        直接退货入库 = Sale,
        ReturnSell = ReturnGds,
        SellRetrunSheet = ReturnGds,
        SaleReturn = ReturnGds,
        RetSale = ReturnGds,
        销售退单 = ReturnGds,
        退单 = ReturnGds,
        NoPayReturn = ReturnGds,
        ReturnWithPaySheet = ReturnGds,
        按单退货 = ReturnGds,
        TheSaleRetWay = ReturnGds,
        tuihuo = ReturnGds,
        Food_Back = ReturnGds,
        TunChangRefund = ReturnGds,
        ChangeTwo = ReturnGds,
        Back = ReturnGds,
        Assist = 130,
        PrimalValue = Assist,
        StaffShop = Assist,
        // The sale screens of 064 (FrmMain, FrmMain2, FrmMainAI, FrmMainNew, FrmMainNewAI, FrmMore*), 055 and
        // 043 name the sale mode (the reset, the default, the "零售单" rediscount, the poison count, the sale
        // half of "can switch to return from sale or order", the type AddSaleItem/CheckItemQty are given),
        // the "销售商品" side of the return button (OutBound, SaleChange, GoodsSale, NZP), 055 FrmPay's
        // 正常销售 ("应收") and 扣库存收银, and the sale of 043's pay (its zero-total check, its 智鼎 member,
        // org_sheet "" as 019's 直接退货入库); 门店收银 as its Chinese comment. Buy is 055 FrmCommon's stock check
        // of a sale (043 FrmMainFood.FetchSale makes a return line negative under the same name).
        Cash = Sale,
        LS = Sale,
        Retail_Sale = Sale,
        SaleEntry = Sale,
        SaleNew = Sale,
        RetailSale = Sale,
        XIAOSHOU = Sale,
        CashierSales = Sale,
        Complete = Sale,
        Drug = Sale,
        DrugMZSale = Sale,
        ItgOrder = Sale,
        POS_SaleDrugs = Sale,
        VipExchangeSell = Sale,
        poison = Sale,
        sell = Sale,
        收银 = Sale,
        食品销售 = Sale,
        批发销售 = Sale,
        Calc = Sale,
        Offline = Sale,
        LiXin = Sale,
        WeiXinCustom = Sale,
        线上支付 = Sale,
        X = Sale,
        retail = Sale,
        SpecSlae = Sale,
        TJ = Sale,
        OrderPay = Sale,
        None = Sale,
        Unknown = Sale,
        member = Sale,
        正向 = Sale,
        Pos = Sale,
        welfare = Sale,
        XSDD = Sale,
        饿了么 = Sale,
        Default = Sale,
        QuickSelectProduct = Sale,
        ChooseMode = Sale,
        NZP = Sale,
        OutBound = Sale,
        SaleChange = Sale,
        GoodsSale = Sale,
        Buy = Sale,
        SellOut = Sale,
        WineSeal = Sale,
        定制调货 = Sale,
        ZP = Sale,
        SalesOrderYC = Sale,
        正常销售 = Sale,
        扣库存收银 = Sale,
        cck = Sale,
        共享宝 = Sale,
        智鼎领券 = Sale,
        销售屏蔽 = Sale,
        门店收银 = Sale,
        // The return mode, by its red "退货单:" label, its negative lines, points and amounts, its "B" detail
        // line, the skipped price-floor and stock checks, the refund display and 043's refund checks; InBound_meiye
        // and TuiHuo give the "销售商品"/"商品退货" button of return mode. Position 1 of FrmMain2's live-stock
        // exclusions (CZ, POS_SalesReturn, imitate, 管家婆) and Wholesale (FrmMain2.ItemDetail's skipped floor check).
        BackGoods = ReturnGds,
        CashierRefund = ReturnGds,
        ChargeCouponsEnterReturn = ReturnGds,
        NoPayRet = ReturnGds,
        NOPayRet = ReturnGds,
        NoRetOrderRefund = ReturnGds,
        OnRetrunTag = ReturnGds,
        orderReturn = ReturnGds,
        SyXSRet = ReturnGds,
        SaleNoReturn = ReturnGds,
        ReturnByTrade = ReturnGds,
        ReturnG = ReturnGds,
        ReturnSheet = ReturnGds,
        RetGoods = ReturnGds,
        retSheetNo = ReturnGds,
        Quit = ReturnGds,
        VipStoreReturn = ReturnGds,
        TuiHuo = ReturnGds,
        InBound_meiye = ReturnGds,
        BackSale = ReturnGds,
        CZ = ReturnGds,
        POS_SalesReturn = ReturnGds,
        POS_ReturnGoods = ReturnGds,
        imitate = ReturnGds,
        管家婆 = ReturnGds,
        Wholesale = ReturnGds,
        FJ = ReturnGds,
        TH = ReturnGds,
        RetSaleSheet = ReturnGds,
        Retail_Return = ReturnGds,
        RS_RSALE = ReturnGds,
        Vip = ReturnGds,
        退货或更换 = ReturnGds,
        退货退款 = ReturnGds,
        批发销售退货 = ReturnGds,
        硬退货 = ReturnGds,
        salereturn = ReturnGds,
        Sale_return = ReturnGds,
        SaleBack = ReturnGds,
        SalesReturn = ReturnGds,
        ReCash = ReturnGds,
        InVslip = ReturnGds,
        AdvanceSale = ReturnGds,
        recovery = ReturnGds,
        refund = ReturnGds,
        tk = ReturnGds,
        销售退货 = ReturnGds,
        自助售货 = ReturnGds,
        PosRuturnGoods = ReturnGds,
        RefundWay = ReturnGds,
        RetailBack = ReturnGds,
        SalesOrderYT = ReturnGds,
        // The order (预订/订货) mode: its member-lock ("预订单已存在会员预付", "订货中您已刷了会员"), "订货时不能挂单",
        // its ydSheetNo lines, FrmOrderGoods; 042 FrmCommon checks stock for Sale and SaleOrder (PHMJ), the
        // second of the sale-or-order pairs (D, Z, GreenPrescriptionSale, Giftsale, GiftSale, Guar, Reserve),
        // the minimum-quantity modes of FrmMain.ChangeQty/FrmMainAI.CartLineEditing (UnPackage, RetOrderSale) and 055 FrmPay's
        // 主机重传 (its switch holds the five sheet kinds).
        Book = SaleOrder,
        BookRetail = SaleOrder,
        Booking = SaleOrder,
        CakeOrder = SaleOrder,
        PreOrder = SaleOrder,
        YuDingDan = SaleOrder,
        预订单 = SaleOrder,
        预订 = SaleOrder,
        Indent = SaleOrder,
        OrderGoods = SaleOrder,
        OderGoods = SaleOrder,
        SaleNew2 = SaleOrder,
        OrderWay = SaleOrder,
        RunDanDo = SaleOrder,
        Ydth = SaleOrder,
        vipOrder = SaleOrder,
        Give = SaleOrder,
        GiftSale = SaleOrder,
        Giftsale = SaleOrder,
        Guar = SaleOrder,
        Reserve = SaleOrder,
        Ready = SaleOrder,
        WithDraw = SaleOrder,
        YYSale = SaleOrder,
        量贩商品 = SaleOrder,
        订货 = SaleOrder,
        PHMJ = SaleOrder,
        D = SaleOrder,
        Z = SaleOrder,
        GreenPrescriptionSale = SaleOrder,
        UnPackage = SaleOrder,
        RetOrderSale = SaleOrder,
        主机重传 = SaleOrder,
        // The pick-up (提货/取货) mode: "提货单:", "您正在取货...", "提货时不能挂单", CheckPickUpAmt, and
        // 055 FrmPay's 挂单取回.
        Fetch = PickUp,
        FetchWon = PickUp,
        Bar = PickUp,
        Get = PickUp,
        GetGoods = PickUp,
        TakeWay = PickUp,
        TakewayOut = PickUp,
        THDO = PickUp,
        YDQH = PickUp,
        pickGoods = PickUp,
        ReadyGoods = PickUp,
        PickUpGoods = PickUp,
        PickUpOrder = PickUp,
        LaunchName = PickUp,
        Giftquit = PickUp,
        Z1 = PickUp,
        取货 = PickUp,
        提货 = PickUp,
        QUHUOHUITUI = PickUp,
        RetailSaleMulti = PickUp,
        S = PickUp,
        挂单取回 = PickUp,
        // The exchange (换购) mode, "换购单:", "换购时不能挂单", "换购单已存在会员": the first commit's 换购退货,
        // whose pay writes the "C" return sheet (055 FrmPay's 电子卡消费 as FrmPayNew's Lay, 补码单 as payset);
        // the second of FrmMain2's live-stock exclusions (ExchangeReturn, Deliver, SQHW, 成功宝典) and the
        // remaining minimum-quantity modes (ZKHUITUI, ScrapSale). 064 FrmMain's 换购 is SwapGoods, whose pay
        // FrmPayNew settles against the original purchase as Exc, the exchange sale in which 042 USaleCard's
        // AddFetchSaleItem counts a pharmacy's restricted items.
        Change = ChangReturn,
        ChangeGoods = ChangReturn,
        changeGoods = ChangReturn,
        ExChange = ChangReturn,
        Hgd = ChangReturn,
        HuanGou = ChangReturn,
        PurchaseForM = ChangReturn,
        Replace = ChangReturn,
        SwapGoods = ChangReturn,
        Exc = ChangReturn,
        TradeIn = ChangReturn,
        换购 = ChangReturn,
        换购单 = ChangReturn,
        退换货 = ChangReturn,
        积分换购 = ChangReturn,
        ExchangeWay = ChangReturn,
        ModifyEx = ChangReturn,
        BookingGet = ChangReturn,
        ExchangeReturn = ChangReturn,
        Deliver = ChangReturn,
        SQHW = ChangReturn,
        成功宝典 = ChangReturn,
        ZKHUITUI = ChangReturn,
        ScrapSale = ChangReturn,
        电子卡消费 = ChangReturn,
        补码单 = ChangReturn,
        // 055 FrmMain.HoldAndFetch saves a held sale with sheet type FetchsaleWay (the other screens write 21).
        FetchsaleWay = HangUp,
        // The type that AddSaleItem/AddSpecSaleItem compare to skip the price lookup (042 USaleCard.AddSpecSaleItem's
        // SellCard, "售卡时不处理促销"); no caller passes it.
        ChgSell = SellCard,
        PhoneOrder = SellCard,
        Scale = SellCard,
        VIP送 = SellCard,
        mysale = SellCard,
        电子秤按斤销售 = SellCard,
        Product = SellCard,
        SalePresent = SellCard,
        Credit = SellCard,
        // 003's pieces of 055's pay screen FrmPay: the return (055 FrmPay.PayWays tests 退货 where 003
        // FrmPay.VipDebtAndShown tests PaySaleGoodes; swLocalOfflineRetsale and ZbuyM send the V-pay refund
        // request, type 1) and the exchange (Barter, "换购单弹出时", as 055 FrmPay.Payment's Exchange).
        PaySaleGoodes = ReturnGds,
        swLocalOfflineRetsale = ReturnGds,
        ZbuyM = ReturnGds,
        Barter = ChangReturn
    }
    /// <summary>
    /// Values are implicit and follow declaration order, so appending at the end keeps existing
    /// numbers stable.
    /// </summary>
    public enum ShowWindow
    {
        More,
        Taste,
        TasteUserAdd,
        Main,
        changeDeal,
        Detailcs,
        ChangeFood,
        Remark,
        Discount,
        DisSetup,
        AllDiscount,
        FreeOrder,
        PayWay,
        Setup,
        Queryitem,
        SaleMan,
        Give,
        Lockscreen,
        IntegralexChange,
        RestSale,
        OpenMgr,
        Downdata,
        Updata,
        SaleQuery,
        SaleRet,
        cashbox,
        deskNo,
        ItemSize,
        MenuCodeSet,
        OtherPayWay,
        DealQuery,
        TempItemName,
        DealDown,
        // ---- Named by 019's more-functions panel FrmMoreFood (its buttons raise them; the sale
        // screens take the same buttons' codes under the names further down). A name that differs
        // from an existing member only in case is an alias of it; MENU (its cancel) goes back to
        // the sale screen (Main), SETLIST (its 设置 button) to the menu-code setup.
        FREEORDER = FreeOrder,
        SETUP = Setup,
        QUERYITEM = Queryitem,
        GIVE = Give,
        LOCKSCREEN = Lockscreen,
        INTEGRALEXCHANGE = IntegralexChange,
        CHANGEDEAL = changeDeal,
        DOWNDATA = Downdata,
        UPDATA = Updata,
        SALEQUERY = SaleQuery,
        SALERET = SaleRet,
        SALEMAN = SaleMan,
        CASHBOX = cashbox,
        MENU = Main,
        ITEMMEMO = Remark,
        DISCOUNTOR = Discount,
        ORDERPREFORM = AllDiscount,
        ALLDELETEORDER = RestSale,
        OPENDEALMGR = OpenMgr,
        QUERYDEAL = DealQuery,
        PreStoreOrder = TempItemName,
        SUMDOWN = DealDown,
        SETLIST = MenuCodeSet,
        // ---- Named by 043's more-functions panel FrmMoreFood; case-only aliases as above. The
        // buttons that 019's panel also has are the windows above (043's sale screens take the
        // same buttons by their key under Chinese names, key for key, and open them in their
        // trlMore_Button_Click as 019's does: whole delete, order discount, download, handover,
        // desk, salesman, rename, upload, cash box, handover list, free order, lock, remark,
        // item query, return, sale query, setup); the others are 043's own.
        discount = Discount,
        give = Give,
        menu = MENU,
        allDel = RestSale,
        discountorder = AllDiscount,
        down = Downdata,
        ichangeitemno = 46,
        iswapdealno = changeDeal,
        kitchen = 48,
        newgoods = 49,
        openclose = deskNo,
        returnGoods = 51,
        slaeman = SaleMan,
        tempName = TempItemName,
        up = Updata,
        wndCashBox = cashbox,
        wndDealQuery = DealQuery,
        wndFree = FreeOrder,
        wndLockScreen = Lockscreen,
        wndMemo = Remark,
        wndQueryItem = Queryitem,
        wndSaleBack = SaleRet,
        wndSaleQuery = SaleQuery,
        wndSearchStock = 63,
        wndSetup = Setup,
        // 019's pay panel FrmPay tells its sale screen to close it (FrmPayClose) or its pay-type
        // list (FrmPayTypeClose).
        FrmPayClose = 65,
        FrmPayTypeClose = 66,
        // 043's pay panel FrmPay raises Hide and OtherPay where 019's raises FrmPayClose and
        // FrmPayTypeClose (the same places of the forked panel).
        Hide = FrmPayClose,
        OtherPay = FrmPayTypeClose,
        // 019's food sale screens FrmMainFood and FrmMainMilkTea name the same windows and actions
        // again, each by the menu code or button that opens it: Init and _menu open the more-functions
        // panel (More); FirstPage, showDefault, Item, Btn, MainForm, _show, 收银主界面, ChoosePrep,
        // ReturnSell and Print go back to the sale screen (Main): the return toggle and the set-meal
        // picker end with them.
        Init = More,
        _menu = More,
        FirstPage = Main,
        showDefault = Main,
        Item = Main,
        Btn = Main,
        MainForm = Main,
        _show = Main,
        收银主界面 = Main,
        ChoosePrep = Main,
        ReturnSell = Main,
        Print = Main,
        MainToTaste = Taste,
        // changeDeal: the shift hand-over, which opens the shift start where no shift is open
        // (FrmSelDesk and TrailerlessCookfood, before the first dish of a shift).
        ChangeDeal = changeDeal,
        dealOff = changeDeal,
        TransDealClicked = changeDeal,
        DealOff = changeDeal,
        FrmSelDesk = changeDeal,
        TrailerlessCookfood = changeDeal,
        商品菜谱 = Detailcs,
        MainToDetailcs = Detailcs,
        打开商品换菜 = ChangeFood,
        MainToChange = ChangeFood,
        OffchangeGoods = ChangeFood,
        Change = ChangeFood,
        Memo = Remark,
        ItemMemo = Remark,
        MemoBox = Remark,
        DisItem = Discount,
        OffDiscount = Discount,
        ItemDiscount = Discount,
        Point = Discount,
        OrderDiscount = AllDiscount,
        OffscreenDiscount = AllDiscount,
        TotalDiscount = AllDiscount,
        DiscountALL = AllDiscount,
        SwitchSpecOper = FreeOrder,
        Pay = FreeOrder,
        TotalFree = FreeOrder,
        RFree = FreeOrder,
        SaleSetup = Setup,
        BaseSetup = Setup,
        parameter = Setup,
        SetTan = Setup,
        QueryKeyword = Queryitem,
        QueryItem = Queryitem,
        itemInfo = Queryitem,
        BindBarCode = Queryitem,
        Waiter = SaleMan,
        saleMan = SaleMan,
        Ygzh = SaleMan,
        RdoSale = Give,
        OffmarksVipGoods = Give,
        GiveItem = Give,
        Lock = Lockscreen,
        lockOST = Lockscreen,
        IntegralExchange = IntegralexChange,
        Integral = IntegralexChange,
        SaleAllDel = RestSale,
        AllDel = RestSale,
        reset = RestSale,
        Empty = RestSale,
        networkMgr = OpenMgr,
        SaleMrg = OpenMgr,
        DownData = Downdata,
        DataDown = Downdata,
        Downdate = Downdata,
        UnUpData = Updata,
        SyncData = Updata,
        UpdateData = Updata,
        saleQuery = SaleQuery,
        Query = SaleQuery,
        OrderReturnGoods = SaleRet,
        returnGs = SaleRet,
        Return = SaleRet,
        OpenCashBox = cashbox,
        openCash = cashbox,
        CashBox = cashbox,
        FrmDeskNo = deskNo,
        DeskNo = deskNo,
        frmDeskNo = deskNo,
        sel_desk = deskNo,
        FrmItemSize = ItemSize,
        打开付款 = OtherPayWay,
        OffsetPeymentMethod = OtherPayWay,
        PayMode = OtherPayWay,
        BAPayConvert = OtherPayWay,
        DealFrom = DealQuery,
        OffLine = DealQuery,
        itemMdyName = TempItemName,
        ItemReName = TempItemName,
        dealDown = DealDown,
        PosUpdata = DealDown,
        // The operator change (FrmSoreExchange).
        operator_case = 67,
        HyInfo = operator_case,
        // ---- 043's food sale screens (FrmMainFood, FrmMainMilkTea): the more-panel keys (备注菜 ...
        // 现金箱管理, FrmMoreFood's order), the cases of their trlMore_Button_Click and CheckShowWind
        // by what each opens, and the windows they hand ShowFrom (the sale screen, the more panel).
        备注菜 = wndMemo,
        备注1 = Remark,
        菜品折扣 = discount,
        折扣 = Discount,
        订单折扣 = discountorder,
        折让 = AllDiscount,
        AlLWholeDis = AllDiscount,
        免单 = wndFree,
        NoPay = FreeOrder,
        设置 = wndSetup,
        系统设定 = Setup,
        SystemSetting = Setup,
        setup = Setup,
        查价 = wndQueryItem,
        AddItem = Queryitem,
        菜品资料维护 = Queryitem,
        赠送 = give,
        锁定 = wndLockScreen,
        全单删除 = allDel,
        重置 = RestSale,
        DealClear = RestSale,
        开台管理 = openclose,
        桌台号 = deskNo,
        InputDeskNo = deskNo,
        desk_set = deskNo,
        交班 = iswapdealno,
        当班业务 = changeDeal,
        交班业务 = changeDeal,
        Setting = changeDeal,
        下载 = down,
        数据下载 = Downdata,
        DataShujuXiazai = Downdata,
        升级 = up,
        数据上传 = Updata,
        数据同步 = Updata,
        DataShujuTongbu = Updata,
        销售查询 = wndSaleQuery,
        查询 = SaleQuery,
        QuerySale = SaleQuery,
        销售退货 = wndSaleBack,
        一键退货 = SaleRet,
        Printf = SaleRet,
        整单退 = SaleRet,
        百货退单 = SaleRet,
        按单退货 = returnGoods,
        按单退货_百货 = returnGoods,
        RetGoods = returnGoods,
        营业员 = slaeman,
        更换营业员 = SaleMan,
        现金箱管理 = wndCashBox,
        打开钱箱 = cashbox,
        OpenMoneyBox = cashbox,
        管理系统 = OpenMgr,
        ShopMall = OpenMgr,
        checkParticulars = DealQuery,
        历史未上传单据 = DealQuery,
        菜品改名 = TempItemName,
        Action = TempItemName,
        换菜 = ChangeFood,
        ProductChangeCS_winForm = ChangeFood,
        ProductSaleCS_winForm = Detailcs,
        其他支付 = OtherPayWay,
        OtherPayWay_winForm = OtherPayWay,
        结算 = PayWay,
        AddGoods = newgoods,
        FrmStockQuery = wndSearchStock,
        TasteWindow = Taste,
        主窗口 = Main,
        ShowCommodity = Main,
        Finish = Main,
        Sale = Main,
        草稿 = Main,
        ProductSale_winForm = Main,
        ShowMainMenu = More,
        更多 = More,
        // 043's own windows (its FrmMainFood cases and Alt keys), which no 019 window matches.
        DealLater = 200,
        VipInfo = 201,
        FrmCheck = 202,
        FrmPrintbarCode = 203,
        FrmPrintLab = 204,
        DownEB = 205,
        ItemMessage = 206,
        ItemTaste = 207,
        ItemClsManage = 208,
        商品调价 = 209,
        APP交易查询 = 210,
        APP支付业务 = 211,
        线上线下对账 = 212,
        储值卡开户 = 213,
        兑换礼券充值 = 214,
        存取款 = 215,
        移动支付订单流水 = 216,
        棒棒兑换卡冲值 = 217,
        亨华充值账单对账 = 218,
        Aya业务 = 219,
        门店扣率查询 = 220,
        手机钱包二维码流水 = 221,
        取代金券销售记录 = 222,
        商品批量加入购物车 = 223
    }
    /// <summary>
    /// Each name encodes its value: E1001 is 0x3e9, which is 1001, up to E1016, which is 0x3f8 or
    /// 1016.
    /// </summary>
    public enum Sys_systemEnum
    {
        E1001 = 0x3e9,
        E1002 = 0x3ea,
        E1003 = 0x3eb,
        E1004 = 0x3ec,
        E1005 = 0x3ed,
        E1006 = 0x3ee,
        E1007 = 0x3ef,
        E1008 = 0x3f0,
        E1009 = 0x3f1,
        E1010 = 0x3f2,
        E1011 = 0x3f3,
        E1012 = 0x3f4,
        E1013 = 0x3f5,
        E1014 = 0x3f6,
        E1015 = 0x3f7,
        E1016 = 0x3f8,
        // 064 FrmMainAI (its EnumSysP): the licence's due date, which FrmMain reads as 1013
        系统授权到期日 = E1013
    }
    /// <summary>
    /// Same shape as PHotkeyTable. It has no marshalling attribute, so the array length is set at
    /// creation.
    /// </summary>
    public struct THotkeyTable
    {
        public long[] Hotkey;
    }
    public struct TPLUCluster
    {
        public TPlu[] PLU;
    }
    /// <summary>
    /// TPlu and TPlu1 share one field layout but differ in the first field's name (PLUName versus
    /// Name). Converting between them has to map that field explicitly.
    /// </summary>
    public struct TPlu
    {
        public string PLUName;
        public long LFCode;
        public string Code;
        public long BarCode;
        public long UnitPrice;
        public long WeightUnit;
        public long Deptment;
        public double Tare;
        public long ShlefTime;
        public long PackageType;
        public double PackageWeight;
        public long Tolerance;
        public byte Message1;
        public byte Reserved;
        public int Reserved1;
        public byte Message2;
        public byte Reserved2;
        public byte MultiLabel;
        public byte Rebate;
        public long Account;
    }
    public struct TPlu1
    {
        public string Name;
        public long LFCode;
        public string Code;
        public long BarCode;
        public long UnitPrice;
        public long WeightUnit;
        public long Deptment;
        public double Tare;
        public long ShlefTime;
        public long PackageType;
        public double PackageWeight;
        public long Tolerance;
        public byte Message1;
        public byte Reserved;
        public int Reserved1;
        public byte Message2;
        public byte Reserved2;
        public byte MultiLabel;
        public byte Rebate;
        public long Account;
    }
    /// <summary>
    /// ycSaleData is set to 7 explicitly, which equals its implicit position, so it stays at 7 even
    /// if a member is inserted before it.
    /// </summary>
    public enum UpInfo
    {
        Sale,
        Deal,
        Log,
        PosOrder,
        pd,
        pi,
        GuaDan,
        ycSaleData = 7,

        // ---- Members named by callers of this enum in the Cloud parts (first-commit enum held fewer).
        // Appended with explicit values after the original ones, so no original value changes;
        // a name that differs from an existing member only in case is an alias of it.
        // 035 DalUpdata.CopyTobak backs up what 036 BizUpdata uploaded under the same value:
        // sales, operation log, shifts (pos_deal) and abnormal sales (pos_ycdata).
        SaleMaster = Sale,
        Oplog = Log,
        SaleWastrel = Deal,
        YCData = ycSaleData,
        // 036 BizUpdata uploads under these names: sales, operation log, abnormal sales, held
        // (挂单) sales and sale orders.
        SaleInfo = Sale,
        OpLog = Log,
        Abnormity = ycSaleData,
        GuaSale = GuaDan,
        SaleOrder = PosOrder,
        // 036 BizUpdata uploads member package-card (套卡) and count-card (次卡) sales under these;
        // they have no local tables, so nothing is backed up for them.
        VipTKSale = 8,
        VipCKSale = 9,
        // 042 FrmUpdata: the sales sheets (销售单), checked with BizSale.GetNotUpload after upload.
        销售单 = Sale
    }
    public enum UpdateStrategy
    {
        Tip,
        NoTip,
        Fore,
        正常升级,
        禁止升级,
        强制升级,
        // 055 FrmLoading: None skips the update (log "不提醒不控制"), Force runs it (log "强制升级").
        None = 禁止升级,
        Force = 强制升级
    }
    public enum YCType
    {
        ChangeGd,
        DelGd,
        SaveSheet,
        RetGd,
        ML,
        GiveGd,
        DelSheet,
        DelSave,
        DisSheet,
        // 042 FrmReturnGoodsSelf: the rows of a finished return.
        Refound = RetGd,
        // 064's FrmMain and FrmMainAI (GetUpdateYCData: "1-删除销售数据导入,2-结算销售数据导入") record
        // the lines of a sale deleted whole (type 1) and of a settled one (type 2), then its gift,
        // special-price and member-price lines, a return and a deleted line.
        sale = DelSheet,
        调拨出 = DelSheet,
        finish = SaveSheet,
        整单删除 = SaveSheet,
        giveaway = GiveGd,
        赠品 = GiveGd,
        promotion = ChangeGd,
        特价更新 = ChangeGd,
        VIP = DisSheet,
        会员价更新 = DisSheet,
        salesReturn = RetGd,
        退货 = RetGd,
        delItem = DelGd,
        误单删除 = DelGd
    }
    /// <summary>
    /// GetState is set to 3 explicitly, which is also its implicit position.
    /// </summary>
    public enum payType
    {
        Pay,
        Refund,
        Cancel,
        GetState = 3
    }
}
