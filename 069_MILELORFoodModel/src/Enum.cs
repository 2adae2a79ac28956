using System;
using System.ComponentModel;
using MILELOR.Food.Model.BWCloud;
using System.Runtime.InteropServices;

namespace MILELOR.Food.Model
{
    /// <summary>
    /// 用于Datatable分页列表页码
    /// </summary>
    public enum Alignment
    {
        /// <summary>
        /// Member values are fixed explicitly, so reordering the members does not change a stored
        /// number.
        /// </summary>
        Left = 0,
        Right = 1,
        Center = 2,
        /// <summary>
        /// Separate from Left.
        /// </summary>
        LeftSpace = 3,

        // ---- Members named by callers of this enum in the Food parts (first-commit enum held fewer).
        // Appended with explicit values after the original ones, so no original value changes;
        // a name that differs from an existing member only in case or underscores is an alias of it.
        // An alias carries the original's [Description]; Enum.ToString of a shared value may give either name.
        center = Center,
        left = Left,
    }

    /// <summary>
    /// 记录对象操作历史的时候，记录对象操作类型枚举
    /// </summary>
    public enum BizType
    {
        /// <summary>
        /// Only Insert is numbered; every later member takes the previous value plus one. Inserting
        /// or removing a member anywhere above the end shifts the value of every member after it,
        /// so new members belong at the end if these numbers are stored or exchanged.
        /// </summary>
        Insert = 0,//插入
        Edit,//修改
        Save,//保存
        Approve,//审核
        BlankOut,//作废
        Query,//查询
        /// <summary>
        /// The comment lists several kinds of delete that all share this one value.
        /// </summary>
        Delete,//删除//最后删除//平台删除
        GetSheetMax, //获取最大单据号
        GetSortMax, //获取最大排序号
        GetSingle, //获取单个
        UnionDesk,//并台
        ChangeDesk,//换台
        TurnDesk,//转台
        /// <summary>
        /// The comment marks this as withdrawing a desk, even though the name reads like joining.
        /// </summary>
        JoinDesk,//撤台
        DeskLock,//大厅锁台
        DeskPeo, //信息机锁台
        GetJhState,//查询操作员锁定状态
        BindJh,//绑定操作员
        SavePay,//保存账单
        Account,//记账
        GetDetailList,//获取账单明细
        BackAccount,//反记账
        GetDownLst,//获得可下载选项
        GetDownData,//下载数据
        UploadData,//上传POS数据
        /// <summary>
        /// The members from here to GetOper have no comment; their purpose is carried by the name
        /// alone.
        /// </summary>
        GetSysMenuCode,
        GetMasterList,
        GetSum,
        ExistsMaster,
        ExistsDetail,
        GetSysMenuSort,
        SetPreMenu,
        SetDownMenu,
        GetOper,
        Update,//更新
        UpdateDisPrc,//更新会员价
        UpdateBanqueDisPrc,//更新宴会折扣
        RetSale,//退货
        InsertMenu,//插入菜式
        GetDeskAmt,//获取台位消费
        GetSect,
        GetSingleSect,
        GetItemImg,//按菜品编号取得菜品图片
        GetDeskLock,//查询台位锁定状态
        GetSaleMan,//根据单据号取销售员编号
        GetBranchNo,//根据手机号和操作员查询门
        UpdateSale,//退货汇总信息
        GetItemcs,
        GetItemcsDetail,
        isBranchCls,
        GetPosLicences,//获取授权信息
        GetIntegralRule,//获取积分规则
        GetRateType,//获取积分汇率类型
        GetIntegralDou,//获取积分兑换比例
        GetDeliveryMasterLst,//获取外送单集合
        QuickPay,//快捷支付
        SendTextMessages,//发送通知报表
        UpdateDesk,//更新台位
        TestNet,//测试网络
        UpdateCmtrans,//修改会员流水表
        GetHCDate,//根据条件显示所有的会员充值记录
        GetHCInfoDate,
        Select_HCInfoDate,//根据条件查询所有的会员充值记录
        IsHc_Status,//判断会员订单是否可以撤销
        /// <summary>
        /// Implicitly numbered like the rest of this enum; the name alone is its only description.
        /// </summary>
        QJ,
        GetDeskQty,//获取口数
        GetHCInfo,//获取充值信息
        IOSAndroidInsert,//IOSAndroid可以任意修改客户价格
        InsertStyle,//插入加脚
        UpdateWeight,//修改商品重量
        AutomaticOrdering,//自动打单
        GetJhQty,//获取某个操作员的账单数
        IsValidJh,//判断单据号是否没有被占用
        IsValidJg,//验证单据号是否没有被占用
        Select_OrderDate,
        GetUntreated,//获取尚未处理的订单
        GetJhNo,//查询与值单据号
        Select_OrderList,//查询微信点餐订单
        RefuseGoods,//点击拒绝出品所执行的sql
        GetItemcsAndChange,//根据企业号菜品查询菜品分类/不根据地区显示菜品
        GetAllTasteInfo,//根据品类分类编号获取所有的口味属性信息
        IsWeCharNewOrder,//检查微信是否有新订单
        InsertTmpOrderInfo,//插入临时订单主表
        GetTmpOrder,//查询微信点餐的订单
        InsertPosMaster,//插入订单到内存
        GetBi_Branch,
        GetDrNo,//查询微信等没插入主表的单据信息
        GetAllData,//获取菜品和菜品分类
        FreeAmt,//免单
        Vip_Operation,//会员挂账
        Vip_Cancel,//会员挂账撤销
        DeskCost,//获取沽清以及不可售的菜品
        OrderLock,//锁定台位(下订单)
        OrderLock_Del,//撤销下订单台位锁定
        IsOrderLock,//判断台位是否下订单锁定
        GetVipDebt_tot,//获取账单结账信息
        QueryUnCheckSettle,//查询未收款的客户账款结账记录
        GetVipSettleDetail,//查询账款结账单明细数据
        GetEditListVipDebt,//获取账款流水修改记录
        GetVipDebtBySheetNo,//根据账款流水单号获取账款账单信息
        /// <summary>
        /// MenuType, BarPay and BarSavePay carry no description.
        /// </summary>
        MenuType,
        BarPay,
        BarSavePay,
        O2O_CookPrint, // 订单分单
        GetItemMaterial,//获取菜品商品信息
        UpdateSalePay,//更新退单对应关系
        GetCmpyList,//获取企业
        GetCmpyaccOrder,//获取企业记账记录
        GetVipNo,//获取单个会员
        GetSlaveDesk,//获取子母台台位信息
        IsPayUp,
        ExistsTELPhone,
        KCNoPrintPay,
        UpdateKCPrintPay,
        SupplementMagVipCardNo,//补发磁卡
        StopMagVipCardNo,//停用磁卡
        GetDeskName,//根据台位编号获取台位名称
        GetPrintLabelList,//查询需要打印标签的商品信息
        GetPrintLabelQty,//查询要打印的商品信息
        GetBrancPrice,//获取门店零售价格
        SendMsg,//叫起发送微信通知
        SplitDesk,//并台分单
        GetUnionSheetNo,//查询并台情况下的单据号,当为并台单时查询主台单据号
        TimingDelete, //定时更新，删除操作
        GetAllDetail, //获取账单全部详细
        IsDownload, //是否下载
        GetSheetFlow,
        GetPassTimeSheetNo,//获取超过入库时间的单据号
        GetDataFromOpenDesk, //定台接口获取下载资料
        GetDetail, //在线接口获取下载资料
        RefundPay, //退单
        UpdatePayAmt, //结账
        GetSort,
        GetLst,
        Restore,
        SetHotKey,
        MoveUp,
        MoveDown,
        IsSystem,
        SetDisplay,
        SetHidden,
        Exists,   //判断是否已经存在此自定义报表
        /// <summary>
        /// "Reurn" is spelled this way in every member of this group; renaming one breaks any code
        /// that refers to it by name or parses it from a string.
        /// </summary>
        InsertAndReurn,//插入一条视图数据
        UpdateAndReurn,//修改一条视图数据
        AddOrUpdate,
        AddOrUpdateAndReurn,//插入或修改一条视图数据
        DeleteAndReurn,//删除一条视图数据
        RestoreDefaultAndReurn,//恢复默认
        SetHotKeyAndReurn,//设置快捷键
        MoveUpAndReurn,//上移
        MoveDownAndReurn,//下移
        SetDisplayAndReurn,//设置是否显示
        SetHiddenAndReurn,//设置是否隐藏
        GetPrinterPageLst,//获得打印机亳米参数
        GetUnionDeskInfo,//获取并台信息
        GetUnionDeskSale,//根据并台单据获取相关联的台位，订单
        IsTmpOrderDetail,//验证订单是否有在点餐主表生成数据
        UnionMoreDeskToOne,//多台变一台
        ReUnionMoreDeskToOne,//撤销并台
        GetPosPay,//获取pos付款方式
        ChangedPass,//修改代金券密码
        PrintPay,//微打印接口
        /// <summary>
        /// Lower-case member name; string parsing with Enum.Parse is case-sensitive unless the
        /// ignoreCase overload is used.
        /// </summary>
        pos_menu,//调菜模块访问菜品，资源来自pos_menu表

        // ---- Members named by callers of this enum in the Food parts (first-commit enum held fewer).
        // Appended with explicit values after the original ones, so no original value changes;
        // a name that differs from an existing member only in case or underscores is an alias of it.
        // An alias carries the original's [Description]; Enum.ToString of a shared value may give either name.
        Add = 163,
        AddPayAccount = UpdateSalePayNo,
        AllUpdateCallStatus = 165,
        AloneGetPosTaste = 口味集合,
        AndroidAppVesions = 167,
        APPROVE_CMPY_FLOW = Approve,
        BackVipPayAmt = 169,
        BAS_COOKROOM = ToCookRoomType_Select,
        BasBiz = Insert,
        BaseInfo_Emp_Check = 172,
        BaseInfo_Emp_Login = 173,
        BDELETE = Delete,
        BDESK = Dis_DeskCost,
        BGIFT = Dis_FreeAmt,
        Bi_barcodeprint = 177,
        BI_BRANCH = List,
        bi_deskroom_GetModel = type9,
        bi_deskroom_GetUnionDeskInfo = POS_UpdateUnionDeskNo,
        bi_deskroom_status_AddFunc = 181,
        bi_deskroom_status_UpAddName = POS_UpdateDesk_Status,
        bi_deskroom_statusParam_GetSect = COMMON_GetSectModel,
        Bi_Item = List,
        BI_ITEM_JSSJ = BZ_POS_PrintLabelList,
        BI_ITEM_JSSL = 186,
        Bi_itemcs_Get = 查询组合商品班次,
        Bi_itemcs_GetDetail = 查询组合商品班次明,
        Bi_itemcsDetail_Get = 加载组合和变价,
        Bi_itemnothing_Add = Insert,
        Bi_itemnothing_Del = Delete,
        Bi_itemnothing_Ext = 查询有效期设置商品是否已存在,
        Bi_itemnothing_Get = List,
        Bi_itemnothing_Upd = Update,
        Bi_param = Bizrule_systems_query,
        BI_SUP_QUERY = 196,
        BICLSSELECTSP = 197,
        BICLSTOFATHERCLS = 198,
        BINSERT = Dis_Vip_Oper,
        bizCheckJg = 200,
        bizGetOpenJh = 201,
        bizGetPosService = 202,
        bizIValidJh = 203,
        bizLogin = 204,
        bizPage = 205,
        bizReg = 206,
        Bizrule_systems_query = 207,
        BookMasterLst = 208,
        BQUERY = 209,
        BranchPos = 210,
        BREMARK = Dis_Vip_Cancel,
        BT_SendTextMessages = SendTextMessages,
        Builder = List,
        BUPDATE = Update,
        BZ_BranchNo = 215,
        BZ_Data = 216,
        BZ_GetAllTasteInfo = 217,
        BZ_GetItem = 218,
        BZ_GetItemMaterial = 219,
        BZ_GetposmenuLst = 220,
        BZ_Model = 221,
        BZ_POS_PrintLabelList = 222,
        BZ_POS_PrintLabelQty = 223,
        BZT_EDITDESKNUM = COMMON_UpdateDeskPNumber,
        CardNoStopMag = 225,
        CardNoSupplementMag = 226,
        ChangeDept = 227,
        check_Itemnothing = 查询有效期设置商品是否已存在,
        CheckBarCodeExists = 229,
        CheckOrderState = IsOrderLock,
        ChoiceMember = 231,
        Cmpy_Detail_GetPageLst = 232,
        cmpy_detailQuery = Cmpy_Detail_GetPageLst,
        cmpyDelete = Delete,
        cmpyFlowInsert = Insert,
        cmpyFlowUpdate = Update,
        cmpyInsert = Insert,
        cmpyQuery = List,
        cmpyUpdate = Update,
        Comand = 240,
        COMM = List,
        COMMON_ChangeDesk = ChangeDesk,
        COMMON_GetSect = 243,
        COMMON_GetSectModel = 244,
        COMMON_TurnDesk = 245,
        COMMON_UpdateDeskLock = DeskLock,
        COMMON_UpdateDeskPNumber = 247,
        create = Insert,
        CREATEMASTER = 249,
        CreateUpgradeTask = Update,
        customerCode = SelCmpyNo,
        CustomWhere = Update,
        CustomWhere2 = BZ_GetAllTasteInfo,
        DALGetCmpyaccOrder = 254,
        DALGetCmpyList = 255,
        DataTable = List,
        Deal_List_Query = GetDealList,
        DealFlowQuery = 258,
        DecideDesk = UpdatePayAmt,
        Del_Desk = Delete,
        DELETE_KSDDXX_BYKEY = Delete,
        DEPOSIT = 262,
        DESK_CAST = 263,
        DesKList = GetMasterLst,
        DeskQty = 265,
        DeskRoomOpen = 266,
        DeskSheet_Qty = Master_GetSaleQTy,
        Detail = Approve,
        Dis_DeskCost = 269,
        Dis_FreeAmt = 270,
        Dis_Vip_Cancel = 271,
        Dis_Vip_Oper = 272,
        DishCls = List,
        DishItem = 274,
        DishPosMenuCls = GetPosMenuLst,
        downData = Download_QZB_Image,
        downDataNew = Download_QZB,
        Download_QZB = 278,
        Download_QZB_Image = 279,
        DownParam = 280,
        DX001 = BaseInfo_Emp_Check,
        DX009 = Bizrule_systems_query,
        DX058 = TestNet,
        e再次合并多个单 = ReUnionMoreDeskToOne,
        e合并多个单 = UnionMoreDeskToOne,
        e并台 = 286,
        e拆分台 = 287,
        e是否暂结 = 288,
        e检查台码是否锁定 = 289,
        e获取并台信息 = 290,
        e获取并台销售单 = 291,
        e获取餐台信息 = bi_deskroom_status_AddFunc,
        e解锁台 = 293,
        e锁定台 = 294,
        FatMaster = 295,
        Food = 296,
        GenealBiz = List,
        Get_Branch_Info_PageLst = 298,
        Get_Branch_Name = 299,
        Get_Cls_ClsFlag_Info = 300,
        Get_Cls_Info_PageLst = 301,
        Get_Deal_No = 302,
        // 070 FrmSelJH's second step (1: 机号已经被绑定) and its bind, as 063 BLSysJh.AuthJh sends them.
        get_dll_jh = GetJhStateByNo,
        // 070 FrmSelJH's first step (判断机号是否有效): 040 BizSysLocalJh's 验证机号.
        get_dll_jh_ws_new = bizIValidJh,
        GET_HISTORY_PRINT_DETAIL = List,
        GET_POS_PRINT_MASTER = GetPrintMasterLst,
        GET_PRINT_DETAIL_BY_SHEETNO = GetPrintQueueByPage,
        get_sheetno = GetPrintNo,
        GetAllBookingDeskMaster = 309,
        GetAllPay = PAYINFO_GetLst,
        GetAllReport = 311,
        GetBookDeskDetail = 312,
        GetBookMasterLst = 313,
        GetCount = sy_jh_ja,
        GetDealDetail = 315,
        GetDealFlowInfo = 316,
        GetDealList = 317,
        GetDespoitSort = 318,
        GetDetailFromOpen = 319,
        GetHistoryData = UNACCOUNTDETAIL,
        GetHistoryDataUnSettle = GetDataFromOpenDesk,
        GetHistoryPrintMasterLst = 322,
        GetJhStateByNo = 323,
        GetJhTerminalByNo = 324,
        GetMachineQty = 325,
        GetMasterLst = 326,
        GETMAXDESK = 327,
        GetMaxSaleDetail = 328,
        GetMenu = 329,
        GetNo = 330,
        GetNow = List,
        GetO2O_Cook = O2O_CookPrintData,
        GetOrderDetail = 333,
        GetPageData = 334,
        GetPageLstPdaJh = 335,
        GetPosMaxFlow = 336,
        GetPosMenuLst = 337,
        GetPrintMasterLst = 338,
        GetPrintMasterPrint = 339,
        GetPrintMasterPrintCs = 340,
        GetPrintNo = 341,
        GetPrintQueueByPage = 342,
        GetQtyDou = 343,
        GETSALE_TMP = 344,
        GetSys_sheet_flowParam = 345,
        GetSysValue = 346,
        GetUnionDesk = e获取并台信息,
        GetUnionDeskMap = e获取并台销售单,
        GetVipInfo = 349,
        GetVipMaxSort = 350,
        GiftVoucherConsume = 351,
        GiftVoucherConsumeBack = 352,
        GiftVoucherPageLstNoNum = 353,
        HosPitalBarPay = BarPay,
        HosPitalSaveBarPay = BarSavePay,
        HR_SA_SALE = 356,
        HuiChanDone = 是否上传单据作废,
        I = 358,
        INSERT_TMP = 359,
        InsertOne = Insert,
        Install = Insert,
        IsOriginalJh = 362,
        IsRestauSaleJh = 363,
        Item_Query = List,
        ItemInfoQuery = BZ_Model,
        JGData = BaseInfo_Emp_Check,
        JinJiPaiHan = 367,
        KuaiCanSettleAccounts = 368,
        Laod = 获取会员可结算数据,
        LeftJoin = sy_jh_jgysnpz,
        List = Query,
        Local_DataDownload = 372,
        LoginSvr = 373,
        MA_QUERY = BZ_GetItemMaterial,
        maintainDeskRoom = POS_deskroom_statusList,
        Master_GetSaleQTy = 376,
        MemberCard = 377,
        MemberOperation = 378,
        Menu_Case = 379,
        Menu_Case_Style = 380,
        MySQLParam = TestNet,
        No = Get_Deal_No,
        NoSale = POS_GetOrder,
        NotContain = sy_jhLy,
        NotEqual = sy_jh_jgysnbd,
        NotityDeviceApi_IsWeCharNewOrder = 386,
        O2O_CookPrintData = 387,
        Online = 388,
        open = Delete,
        oper = 390,
        operat = List,
        OperCommon = List,
        OperGetBranch = BaseInfo_Emp_Check,
        OperGetSale = SerachSaleMan,
        OperInitData = Menu_Case,
        OperLogin = List,
        OperUpdataPass = ChangeDept,
        Order_DelTmpInCashier = e是否暂结,
        Order_DeskState = POS_UpdateDesk,
        Order_GetBookingDeskDataByTimeAndDate = GetBookMasterLst,
        Order_GetEk = 401,
        Order_LockFlag_CancelDCOrder = e解锁台,
        Order_LockFlag_GetDCOrder = e检查台码是否锁定,
        Order_LockFlag_UpdDCOrder = e锁定台,
        Other = SENDTEL_SendMsg,
        PageQuery = List,
        PageQueryMaxNO = GetSys_sheet_flowParam,
        Param0 = Insert,
        Param1 = Update,
        Param111 = ExistsTELPhone,
        Param20 = GetVipInfo,
        Param34 = UpdatePwd,
        Param5 = Query,
        Param51 = SelIntegraRule,
        Param52 = SelVipRate,
        Param53 = SelIntegraDou,
        Param8 = SelVipNo,
        pay = 418,
        PayByVpay = 419,
        PAYINFO_AddOrUpdate = AddOrUpdate,
        PAYINFO_AddOrUpdateAndReturn = AddOrUpdateAndReurn,
        PAYINFO_DeleteAndReturn = DeleteAndReurn,
        PAYINFO_Exists = Exists,
        PAYINFO_GetLst = 424,
        PAYINFO_InsertAndReturn = InsertAndReurn,
        PAYINFO_IsSystem = IsSystem,
        PAYINFO_MoveDown = MoveDown,
        PAYINFO_MoveDownAndReturn = MoveDownAndReurn,
        PAYINFO_MoveUp = MoveUp,
        PAYINFO_MoveUpAndReturn = MoveUpAndReurn,
        PAYINFO_RestoreDefaultd = 431,
        PAYINFO_RestoreDefaultdAndReturn = RestoreDefaultAndReurn,
        PAYINFO_SetDisplay = SetDisplay,
        PAYINFO_SetDisplayAndReturn = SetDisplayAndReurn,
        PAYINFO_SetHidden = SetHidden,
        PAYINFO_SetHiddenAndReturn = SetHiddenAndReurn,
        PAYINFO_SetHotKey = SetHotKey,
        PAYINFO_SetHotKeyAndReturn = SetHotKeyAndReurn,
        PAYINFO_UpdateAndReturn = UpdateAndReurn,
        Pi_physicalStore_master = 440,
        POS = 441,
        POS_APP_JoinDesk = 442,
        POS_CommandSendbookdeskMsg = 443,
        POS_CurrencyTestNet = 444,
        POS_DEAL = 445,
        POS_DEAL_NO = 446,
        POS_DEAL_OFF = 447,
        POS_DEAL_OFF_INFO_OFF = 448,
        POS_DEAL_OFF_RUN = 449,
        POS_deskroom_statusList = bi_deskroom_status_AddFunc,
        POS_Flow = 451,
        POS_GetDeskLock = 452,
        POS_GetdrlNOBytf_no = 453,
        POS_GetItemModel = 454,
        POS_GetOrder = 455,
        POS_GetSlaveDeskRoom_StatusList = 456,
        POS_GetStorage_detailLst = 457,
        POS_GetVipNo = 458,
        pos_gift_Query = 459,
        POS_Login = 460,
        POS_POS_LOG = 461,
        POS_SALE_LOCK = 462,
        POS_SALE_LOCK_QUERY = 463,
        POS_SALE_UNLOCK = 464,
        POS_SHEET_NO = 465,
        POS_SHIFT_PAGE_SELECT = 466,
        POS_SplitDesk = 467,
        POS_SysValue = 468,
        POS_UnionDeskNew = 469,
        POS_UPDATE_DATA = 470,
        POS_UpdateDesk = 471,
        POS_UpdateDesk_Status = 472,
        POS_UpdateUnionDeskNo = 473,
        POSAPP_OPENDESK = 474,
        PosHandler = List,
        PosMax = 476,
        PosPriceGetListSalePrice = 477,
        PosPriceGetSalePrice = 478,
        PosQuery = List,
        PosQuickPay = QuickPay,
        PosRefundPay = 481,
        PosSale = 482,
        PosSaleSearch = 483,
        PosWMVipPayment = 484,
        POS菜单类别表 = Get_Cls_Info_PageLst,
        pos销售小票快捷付款时更改配送门单状态 = 486,
        Print = 487,
        printdetail = List,
        pubQuery = List,
        pubSelect = POS_GetSlaveDeskRoom_StatusList,
        Q = Bizrule_systems_query,
        QJ_PAY = QJ,
        QryLst = 493,
        QuerryUpgradeRecords = List,
        QUERY_INTEGRAL_DOU = 495,
        QUERY_INTEGRAL_RULE = 496,
        QUERY_INTEGRAL_RULE_RATE = 497,
        QUERY_ITEM_SHOPMALL = 498,
        QUERY_VIPINFO = 499,
        QueryBaseData = List,
        QueryList = List,
        queryOper = BaseInfo_Emp_Check,
        queryOrder = 503,
        QueryTmp = GETSALE_TMP,
        ReadLst = 505,
        ReadOne = 506,
        ReportType = 507,
        RequestPrint = GetPrintMasterPrintCs,
        RestoreDefault = PAYINFO_RestoreDefaultd,
        RetDesk = RetSale,
        RETIREITEM = 511,
        room = type116,
        RTOTCASH_GetPosPay = 513,
        Sale = Insert,
        Sale_RetailingOrderBrowse = POS_deskroom_statusList,
        SaveBackAccount = BackAccount,
        SavePayAccount = SavePay,
        SaveSalePayAccount = Account,
        ScanCollectFood = 519,
        SEL_POS_ORDER_COOK_PRINT_DATA = 520,
        SEL_POS_SALE_ALL = 521,
        SelCmpyNo = 522,
        Select = GetBookDeskDetail,
        SELECT_BY_DATE_RANGE = DALGetCmpyList,
        SELECT_BY_ID = Pi_physicalStore_master,
        SELECT_BY_SHEET = Bi_barcodeprint,
        SELECT_DEBT_BILL = 获取修改会员挂账信息,
        SELECT_DEBT_DETAIL = 按单号查询会员挂账信息,
        SELECT_DEBT_USABLE = 会员欠账总表,
        Select_DeskLock = POS_GetDeskLock,
        SELECT_KSDDXX_BYKEY = List,
        SELECT_OTHERSHEET = DALGetCmpyaccOrder,
        SELECT_PRINT_MASTER_HISTORY_PAGE = GetHistoryPrintMasterLst,
        Select_TotalCount = type27,
        SelectMax = 配送获取表头流水,
        SelectOne = GetDeskAmt,
        SelectPosMasterForSerail = GetSheetFlow,
        SELECTSALE = 538,
        selfSale = GetOrderDetail,
        SelIntegraDou = 540,
        SelIntegraRule = 541,
        SelSect = 542,
        SelVipNo = 543,
        SelVipRate = 544,
        SendMessage = 545,
        SENDTEL_SendMsg = 546,
        SerachSaleMan = 547,
        Server_VRet_Oper = 548,
        Server_VRet_Query = 549,
        SERVERS_TEST = 550,
        Services_IsOperate = 551,
        SetPosTaste = List,
        SheetBase = 553,
        Simple_Query = GetDealFlowInfo,
        single_query = 555,
        SQL_BARCODE_NOT_FROM_MERCHANT = WeCharOrderApi_AutomaticOrdering,
        SQL_CHECK = Approve,
        SQL_DELETES = Delete,
        SQL_INSERT = Insert,
        SQL_ORDERFORM_FROM_DEATAIL = WeCharOrderApi_GetUntreated,
        SQL_ORDERFORM_FROM_DEATAIL_DESK_PRINT_IF = WeCharOrderApi_UpdateKCPrintPay,
        SQL_ORDERFORM_FROM_DEATAIL_DESK_PRINT_IF_UPDATE_AFTER_SELECT = WeCharOrderPrintPay,
        SQL_ORDERFORM_FROM_DEATAIL_KC_PRINT_IF_UPDATE_AFTER_SELECT = WeCharOrderApi_GetKCNoPrintPay,
        SQL_QUERY = List,
        SQL_QUERY_FOR_LIST = ReadLst,
        SQL_REFUSE_ACCEPT_ORDER = WeCharOrderApi_RefuseGoods,
        SQL_REPORT_FORM = WeCharOrderApi_Select_OrderList,
        SQL_SELECT_COUNT = Services_IsOperate,
        SQL_SELECT_FORM_DATE = WeCharOrderApi_Select_OrderDate,
        SQL_SELECT_IFNEW_ORDER = NotityDeviceApi_IsWeCharNewOrder,
        SQL_UPDATE = Update,
        SqlType = 572,
        Storage = List,
        Sum = ReadOne,
        SumAmt = 575,
        SumSubtotal = POS_GetStorage_detailLst,
        sy_jcPayway = 577,
        sy_jh_ja = 578,
        sy_jh_jgysnbd = IsValidJg,
        sy_jh_jgysnpz = 580,
        sy_jhLy = 581,
        sy_jhQhjh = 582,
        sy_jhZt = 583,
        sys_menu = BQUERY,
        sys_menu_del = Delete,
        sys_menu_down = setDownMenu,
        sys_menu_pre = setPreMenu,
        sys_menu_sort = BranchPos,
        sys_server_runtimeInfo = TestNet,
        Sys_systemParam = TestNet,
        SysParam = BaseInfo_Emp_Check,
        SysRSAKey = Update,
        SysValue = Bizrule_systems_query,
        TDPrint = List,
        TestMysqlNet = TestNet,
        TextMessage = 596,
        Tmp_Insert = CREATEMASTER,
        Tmp_Update = UpdateSale,
        TmpSave = INSERT_TMP,
        ToCookRoomType = 600,
        ToCookRoomType_Select = 601,
        Transfer = POS_UPDATE_DATA,
        type116 = 603,
        type133 = 604,
        type27 = 605,
        type28 = 606,
        type7 = 607,
        type8 = 608,
        type9 = 609,
        type_itemQuery = List,
        type_query = type116,
        U = 612,
        UNACCOUNTDETAIL = 613,
        Union = e并台,
        Unloyalty = 按供应商查询会员结算主表,
        UpBanquetPrc = 616,
        Upd = 617,
        update_sys_jh = UpdateBindJh,
        update_sys_jh_ws_new = UpdateBindJh,
        UpdateBillHead = 620,
        UpdateBindJh = 621,
        UpdatePwd = 622,
        UpdateSalePayNo = 623,
        UpdateUs = 624,
        UpdTem = 625,
        UpgradeForFoodsQuery = List,
        UpPrc = 627,
        UserLogin = GetBookMasterLst,
        View = List,
        ViewWithImage = GetDetailFromOpen,
        VipDebt = 631,
        VipDiscountSetBack = 632,
        VipLogOff = Delete,
        VipPayAmt = 634,
        vpn_bqlst = BZ_GetItem,
        WAdd = Insert,
        WDel = Delete,
        WeCharOrderApi_AutomaticOrdering = 638,
        WeCharOrderApi_GetDeskName = 639,
        WeCharOrderApi_GetKCNoPrintPay = 640,
        WeCharOrderApi_GetUntreated = 641,
        WeCharOrderApi_RefuseGoods = 642,
        WeCharOrderApi_Select_OrderDate = 643,
        WeCharOrderApi_Select_OrderList = 644,
        WeCharOrderApi_UpdateKCPrintPay = 645,
        WeCharOrderPrintPay = 646,
        WEIGHT_END = 647,
        WFS_MAINTENANCE_SERVE_SERVICE = GetPrintMasterPrintCs,
        WIsPayUp = 是否付款,
        WM_CLASS = Get_Cls_Info_PageLst,
        WM_WeChar_Order = WeCharOrderApi_GetDeskName,
        WSelect_HCInfoDate = 获取数据库没有但是远程数据库有的单据,
        WSelect_HCInfoDateLike = 获取上传单据时间,
        WSelect_RoomHCInfo = 获取数据库有但是远程数据库没有的单据,
        WSelectCancelHC = 获取台位统带附属合菜,
        WSelectORSearch = List,
        WUpdate = Update,
        YD_SplitDesk = POS_SplitDesk,
        三端云盘获取的数据库Max流水号 = GetPosMaxFlow,
        下载数据 = Download_QZB_Image,
        下载数据判断 = IsDownload,
        付款验证 = 662,
        会员挂账信息 = 663,
        会员欠账总表 = 664,
        会员退款 = BackVipPayAmt,
        使用兑换券 = GiftVoucherConsume,
        修改 = Update,
        兑换券退单 = GiftVoucherConsumeBack,
        分类档数据编辑 = Get_Cls_Info_PageLst,
        删除 = Delete,
        加载组合和变价 = 671,
        匿名机台上传记录 = sy_jh_ja,
        取得JhNo = 673,
        取得系统参数 = Bizrule_systems_query,
        口味 = 675,
        口味表全部更新 = 676,
        口味集合 = 677,
        增加 = Insert,
        市场重量改单价 = WEIGHT_END,
        并台 = POS_UnionDeskNew,
        快递员取号 = 681,
        总部请求收银机 = 682,
        打印兑换券 = GiftVoucherPageLstNoNum,
        打印单据 = GetPrintMasterPrintCs,
        执行失败 = 685,
        扫码点餐业务 = WeCharOrderApi_GetDeskName,
        批量修改 = AllUpdateCallStatus,
        按供应商查询会员结算主表 = 688,
        按单号查询会员挂账信息 = 689,
        按条件查询 = List,
        换台 = COMMON_TurnDesk,
        插入数据 = Insert,
        收款员交款 = RTOTCASH_GetPosPay,
        新增 = Insert,
        是否上传单据作废 = 695,
        是否付款 = 696,
        暂停实体卡 = CardNoStopMag,
        更新数据 = Update,
        更新记录 = Update,
        更新默认值 = Insert,
        条件查询商品分类_主传参 = List,
        条件查询商品分类_菜单 = GetPosMenuLst,
        条件查询菜品档案信息_档口 = BZ_BranchNo,
        查询 = List,
        查询全部订单 = List,
        查询单个商品类型 = 706,
        查询套菜班次 = 707,
        查询整单优惠的折扣方式 = List,
        查询有效期设置商品是否已存在 = 709,
        查询组合商品 = 710,
        查询组合商品班次 = 711,
        查询组合商品班次明 = 712,
        查询菜品档案生鲜菜标记 = 713,
        查询门店商品价格 = 714,
        消费 = 715,
        添加 = Insert,
        电子兑换券查询 = List,
        相片视频广告 = List,
        禁止调拨商品查询 = 719,
        筵席折扣 = UpBanquetPrc,
        获取上传单据时间 = 721,
        获取会员可结算数据 = 722,
        获取修改会员挂账信息 = 723,
        获取台位统带附属合菜 = 724,
        获取套菜打印明细 = GetPrintMasterPrintCs,
        获取指定套菜子项明细 = 726,
        获取数据库有但是远程数据库没有的单据 = 727,
        获取数据库没有但是远程数据库有的单据 = 728,
        获取组合详细 = 729,
        获取菜品分类 = Get_Cls_Info_PageLst,
        获得列表页数据 = List,
        补发实体会员卡 = CardNoSupplementMag,
        还原 = PosRefundPay,
        退货销售详细 = 734,
        配送挂单 = 735,
        配送查询 = 736,
        配送获取客户列表 = 737,
        配送获取手机号码列表 = 738,
        配送获取表头流水 = 739,
        门店名称 = Get_Branch_Name,
        门店经营参数 = Get_Branch_Info_PageLst,
        零售退货时回退配送门单 = 742,
        领取兑换券 = Update,
        食品类 = UpPrc,
        ACCOUNT = Account,
        add = Add,
        BACK_ACCOUNT = BackAccount,
        Bi_branch = BI_BRANCH,
        delete = Delete,
        EDIT = Edit,
        food = PosPriceGetSalePrice,
        GetDealNo = Get_Deal_No,
        GetVIPNO = POS_GetVipNo,
        INSERT = Insert,
        OrderLockDel = OrderLock_Del,
        pos = List,
        print = Print,
        QUERY = Query,
        query = Query,
        QUICKPAY = QuickPay,
        RETSALE = RetSale,
        save = Save,
        SAVEPAY = SavePay,
        SendText_Messages = SendTextMessages,
        setDownMenu = SetDownMenu,
        setPreMenu = SetPreMenu,
        UPDATE = Update,
        update = Update,
        UPDATESALE = UpdateSale,
    }


    /// <summary>
    /// 店铺或连锁总部
    /// </summary>
    public enum BranchType
    {
        /// <summary>
        /// Branch is 0, Store 1 and All 2 by position; All is a filter value rather than a kind of
        /// outlet.
        /// </summary>
        Branch = 0,//店
        Store,//连锁总部
        All,//全部

        // ---- Members named by callers of this enum in the Food parts (first-commit enum held fewer).
        // Appended with explicit values after the original ones, so no original value changes;
        // a name that differs from an existing member only in case or underscores is an alias of it.
        // An alias carries the original's [Description]; Enum.ToString of a shared value may give either name.
        BranchCode = 3,
        BranchSelf = 4,
        CY = 5,
        InventoryCode = 6,
        主店 = 7,
        分店 = 8,
        门店 = 9,
    }

    /// <summary>
    /// 绑定ComboBox类型
    /// </summary>
    public enum DataBindCmbType
    {
        /// <summary>
        /// Values follow declaration order, starting at 0.
        /// </summary>
        BranchInfo = 0,
        Customer,
        Operator,
        SupInfo,

        // ---- Members named by callers of this enum in the Food parts (first-commit enum held fewer).
        // Appended with explicit values after the original ones, so no original value changes;
        // a name that differs from an existing member only in case or underscores is an alias of it.
        // An alias carries the original's [Description]; Enum.ToString of a shared value may give either name.
        Branch = 4,
        dbTypeBranch = 5,
        dbTypeSup = 6,
        Supplier = 7,
    }


    /// <summary>
    /// 用于数据状态管理
    /// </summary>
    public enum DataState
    {
        /// <summary>
        /// NONE (0) is the default of a field that was never set, so it cannot be told apart from
        /// an uninitialised value.
        /// </summary>
        NONE = 0,
        /// <summary>
        /// 已上传
        /// </summary>
        ISUP = 1,
        /// <summary>
        /// 未上传
        /// </summary>
        ISNOUP = 2,

        // ---- Members named by callers of this enum in the Food parts (first-commit enum held fewer).
        // Appended with explicit values after the original ones, so no original value changes;
        // a name that differs from an existing member only in case or underscores is an alias of it.
        // An alias carries the original's [Description]; Enum.ToString of a shared value may give either name.
        Current = 3,
        History = 4,
        Total = 5,
        Upload = 6,
        正常 = 7,
        // 收银汇总 (070 FrmTotCash) asks for None: every local payment, current and moved to history (041 DalRptTotCash's Current).
        None = Current,
    }

    /// <summary>
    /// 台位状态
    /// </summary>
    public enum DeskState
    {
        /// <summary>
        /// None is 0, so a newly created or default DeskState reads as None; the later states
        /// number 1 to 3 by position.
        /// </summary>
        None = 0,
        Order,//挂单
        Sale,//点菜
        Pay,//结账
    }


    /// <summary>
    /// 明细操作方向
    /// </summary>
    public enum DisCmd : byte
    {

        /// <summary>
        /// 清除
        /// </summary>
        Clear = 0,

        /// <summary>
        /// 折扣
        /// </summary>
        Change = 1,

        /// <summary>
        /// 折价
        /// </summary>
        Price = 2,

        /// <summary>
        /// 总折扣
        /// </summary>
        Total = 3,

        // ---- Members named by callers of this enum in the Food parts (first-commit enum held fewer).
        // Appended with explicit values after the original ones, so no original value changes;
        // a name that differs from an existing member only in case or underscores is an alias of it.
        // An alias carries the original's [Description]; Enum.ToString of a shared value may give either name.
        Amt = 4,
        DIS_TOTAL = 5,
        disAmount = 6,
        DisLeft = 7,
        disThanks = 8,
        disWelcome = 9,
        GATHERING = 10,
        goldType = 11,
        SHOW_DISCOUNT = 12,
        SHOW_PAY = 13,
        ShowPayValue = 14,
        ShowText = 15,
        上屏 = 16,
        清屏 = 17,
        结账 = 18,
    }

    /// <summary>
    /// 折扣状态状态
    /// </summary>
    public enum DisType : byte
    {

        /// <summary>
        /// 默认
        /// </summary>
        None = 0,

        /// <summary>
        /// 折扣
        /// </summary>
        Discount = 1,

        /// <summary>
        /// 赠送
        /// </summary>
        Price = 2,

        /// <summary>
        /// 取消折扣
        /// </summary>
        CancelDis = 3,

        // ---- Members named by callers of this enum in the Food parts (first-commit enum held fewer).
        // Appended with explicit values after the original ones, so no original value changes;
        // a name that differs from an existing member only in case or underscores is an alias of it.
        // An alias carries the original's [Description]; Enum.ToString of a shared value may give either name.
        CANCEL = 4,
        DisAmt = 5,
        DisRate = 6,
        DisZero = 7,
        UNKNOWN = 8,
    }


    /// <summary>
    /// 电子称类型
    /// </summary>
    public enum EbType
    {
        /// <summary>
        /// Values are set explicitly from 0 to 7, so the numbers stay stable if the list is
        /// reordered; new scales need a new unused number.
        /// </summary>
        DingJian = 0,///丁健(中山)
        DaHua_TMA07 = 1,///大华(TMA07/廊坊市)
        TuoLiDuo = 2,///托立多(x002-n、X002-H2023>-高要市)
        YouSheng = 3,///友圣(广州市)
        SiGangTop2000 = 4,///四岗(TOP2000-佛山市)
        SiGangHappy2000 = 5,///四岗（Happy2000-佛山)
        ShuHeng_BCS100 = 6,///树衡(BCS-100-深圳)
        XinBaDa_PLS30 = 7,///杭州新柏达 PLS30

        // ---- Members named by callers of this enum in the Food parts (first-commit enum held fewer).
        // Appended with explicit values after the original ones, so no original value changes;
        // a name that differs from an existing member only in case or underscores is an alias of it.
        // An alias carries the original's [Description]; Enum.ToString of a shared value may give either name.
        ACS = 8,
        DHA = 9,
        dhTMA07 = 10,
        sgDisHapp2000 = 11,
        sgDisTop2000 = 12,
        SGHA = 13,
        SGTOP = 14,
        TLD = 15,
        YS = 16,
        dingjian = DingJian,
        tld = TLD,
        yousheng = YouSheng,
    }


    /// <summary>
    /// 错误代码
    /// </summary>
    public enum ErrorCode
    {
        /// <summary>
        ///（1000 正确）
        /// </summary>
        [Description("正确")]
        Ok = 1000,

        /// <summary>
        /// JSON没有获取Json数据（1001）
        /// </summary> 
        [Description("JSON没有获取Json数据")]
        LoginError1 = 1001,

        /// <summary>
        /// 解密Json错误（1002）
        /// </summary> 
        [Description("解密Json错误")]
        LoginError2 = 1002,

        /// <summary>
        /// MD5检验码错误（1003）
        /// </summary> 
        [Description("MD5检验码错误")]
        LoginError3 = 1003,

        /// <summary>
        /// 用户登录其它错误，异常（1004）
        /// </summary> 
        [Description("用户登录其它错误，异常")]
        LoginError4 = 1004,

        /// <summary>
        /// 用户名密码错误（1005）
        /// </summary> 
        [Description("用户名密码错误")]
        LoginError5 = 1005,

        /// <summary>
        /// 用户未登录或登录超时（1006）
        /// </summary> 
        [Description("用户未登录或登录超时")]
        LoginError6 = 1006,

        /// <summary>
        /// 用户验证错误（1007）
        /// </summary>
        [Description("用户验证错误")]
        LoginError7 = 1007,

        /// <summary>
        /// 用户验证未知异常错误（1008）
        /// </summary>
        [Description("用户验证未知异常错误")]
        LoginError8 = 1008,

        /// <summary>
        /// 会员保存错误（1009）
        /// </summary>
        [Description("会员保存错误")]
        VIPError9 = 1009,

        /// <summary>
        /// 会员添加错误（1010）
        /// </summary>
        [Description("会员添加错误")]
        VIPError10 = 1010,

        /// <summary>
        /// 会员号已存在（1011）
        /// </summary>
        [Description("会员号已存在")]
        VIPError11 = 1011,

        /// <summary>
        /// 用户验证错误请求数据不完整（1012）
        /// </summary>
        [Description("用户验证错误请求数据不完整")]
        LoginError12 = 1012,

        /// <summary>
        /// 下载数据异常（1013）
        /// </summary>
        [Description("数据下载异常")]
        DownData = 1013,

        /// <summary>
        /// 数据库操作错误（2001）
        /// </summary>
        [Description("数据库操作错误")]
        DbError1 = 2001,

        /// <summary>
        /// 数据访问层未知异常错误(2002)
        /// </summary> 
        [Description("数据访问层未知异常错误")]
        DbError2 = 2002,

        /// <summary>
        /// 无数据记录(2003)
        /// </summary> 
        [Description("无数据记录")]
        DbError3 = 2003,

        /// <summary>
        /// 创建DB XML错误(2004)
        /// </summary> 
        [Description("创建DB XML错误")]
        DbError4 = 2004,

        /// <summary>
        /// 未知的异常错误（4004）
        /// </summary>
        [Description("未知的异常错误")]
        Error404 = 4004,

        /// <summary>
        /// 数据必要信息没有输入（4005）
        /// </summary>
        [Description("数据必要信息没有输入")]
        Error405 = 4005,

        /// <summary>
        /// 数据正常返回，但查无此数据（5001）
        /// </summary>
        [Description("数据正常返回，但查无此数据")]
        Sure = 5001,

        /// <summary>
        /// 授权服务器非法请求（6001）
        /// </summary> 
        [Description("授权服务器非法请求")]
        SerErrorRequest = 6001,

        /// <summary>
        /// 授权服务器未通过（6002）
        /// </summary> 
        [Description("授权服务器未通过")]
        Sercheck1 = 6002,

        /// <summary>
        /// 无法连接验证服务器（6003）
        /// </summary> 
        [Description("无法连接验证服务器")]
        Sercheck2 = 6003,

        /// <summary>
        /// 验证服务器异常错误（6004）
        /// </summary> 
        [Description("验证服务器异常错误")]
        Sercheck3 = 6004,

        /// <summary>
        /// 企业授权已过期（6005）
        /// </summary> 
        [Description("企业授权已过期")]
        SerSoftTimeOut = 6005,

        /// <summary>
        /// 授权服务器请求数据不合法（6006）
        /// </summary>
        [Description("授权服务器请求数据不合法")]
        SerDataCheck = 6006,

        /// <summary>
        /// 授权服务器Token已过期或者非法（6007）
        /// </summary> 
        [Description("授权服务器Token已过期或者非法")]
        SerTokenCheck = 6007,

        // ---- Members named by callers of this enum in the Food parts (first-commit enum held fewer).
        // Appended with explicit values after the original ones, so no original value changes;
        // a name that differs from an existing member only in case or underscores is an alias of it.
        // An alias carries the original's [Description]; Enum.ToString of a shared value may give either name.
        // Here a name carrying a code (E1000, ErrorCode1004, E_9999_...) takes that code, and names whose
        // callers' messages match an original code (成功, MD5检验码错误, 请求数据不完整, 未知的错误,
        // 数据库操作错误) take that code.
        BISNESS_EXCUTE_FAULAT = 6008,
        [Description("正确")] BISNESS_EXCUTE_SUCCESS = Ok,
        DATABASE_CONNECT_ERROR = 6010,
        [Description("数据库操作错误")] DatabaseException = DbError1,
        [Description("数据库操作错误")] DatabaseOpError = DbError1,
        [Description("数据库操作错误")] db = DbError1,
        DB_ERR_CONN = 6014,
        [Description("数据库操作错误")] DB_FAILED = DbError1,
        [Description("数据库操作错误")] DbException = DbError1,
        E1000 = 1000,
        E1001 = 1001,
        E1002 = 1002,
        E1004 = 1004,
        E2001 = 2001,
        E2003 = 2003,
        E4004 = 4004,
        E4005 = 4005,
        E_9999_ServerSqlError = 9999,
        ErrorCode1000 = 1000,
        ErrorCode1001 = 1001,
        ErrorCode1002 = 1002,
        ErrorCode1004 = 1004,
        ErrorCode1005 = 1005,
        ErrorCode4004 = 4004,
        [Description("数据库操作错误")] EXCEPTION_DB = DbError1,
        EXCEPTION_GETCONFIG = 6018,
        GET_LOCALCACHE_SYNINFO_ERROR = 6019,
        GET_THREE_INTEGRATION_INFO_ERROR = 6020,
        [Description("数据库操作错误")] MySqlException = DbError1,
        [Description("正确")] NoError = Ok,
        [Description("未知的异常错误")] Op_Failure = Error404,
        [Description("MD5检验码错误")] Op_Invalid_MD = LoginError3,
        [Description("用户验证错误请求数据不完整")] Op_Miss_Params = LoginError12,
        [Description("正确")] Op_Success = Ok,
        OperationError = 6027,
        POS_ADD_UserInfoError = 6028,
        POS_BIZ_ERROR = 6029,
        [Description("MD5检验码错误")] POS_MD5_ERROR = LoginError3,
        [Description("未知的异常错误")] POS_OTHER_ERROR = Error404,
        [Description("用户验证错误请求数据不完整")] POS_SKEY_ERROR = LoginError12,
        [Description("数据库操作错误")] POSBLLDbException = DbError1,
        SERVER_ERROR = 6034,
        [Description("数据库操作错误")] SQL_ExecutingException = DbError1,
        [Description("数据库操作错误")] sql执行异常 = DbError1,
        [Description("正确")] Success = Ok,
        [Description("未知的异常错误")] SYS_ERR_OTHER = Error404,
        VpaySheetException = 6039,
        [Description("数据库操作错误")] ERR_READDATABASE = DbError1,
        [Description("未知的异常错误")] ERR_OTHER = Error404,
        BlException = 6040,
        [Description("未知的异常错误")] 未知异常 = Error404,
        ServerError = SERVER_ERROR,
    }

    /// <summary>
    /// 用于生成新数据库前处理
    /// </summary>    
    public enum FinishType
    {
        /// <summary>
        /// CopyToBak is 0 and the others follow by position.
        /// </summary>
        CopyToBak = 0,
        Delete,
        Increment,

        // ---- Members named by callers of this enum in the Food parts (first-commit enum held fewer).
        // Appended with explicit values after the original ones, so no original value changes;
        // a name that differs from an existing member only in case or underscores is an alias of it.
        // An alias carries the original's [Description]; Enum.ToString of a shared value may give either name.
        none = 3,
        update = 4,
    }

    /// <summary>
    /// Item flag; None is 0, so an unset value means neither hot nor new.
    /// </summary>
    public enum ItemState
    {
        /// <summary>
        /// Default value.
        /// </summary>
        None = 0,
        /// <summary>
        /// Hot and New are separate values, not bit flags, so an item holds only one of them at a
        /// time.
        /// </summary>
        Hot = 1,
        /// <summary>
        /// New is 2.
        /// </summary>
        New = 2
    }

    /// <summary>
    /// Stored as a byte, so values must stay within 0 to 255; there is no member for 0, so a
    /// default LogType is not one of the named types.
    /// </summary>
    public enum LogType : byte
    {
        /// <summary>
        /// Every value is fixed explicitly and runs without gaps from 1 to 54; a new type should
        /// take the next free number.
        /// </summary>
        Lock = 1,//桌台锁定
        DisAll = 2,//整单折扣

        SingleDis = 3,//单品折扣

        CreditCard = 4,//挂签账
        Customer = 5,//会员
        Del = 6,//删除单品

        /// <summary>
        /// The entries from here to Pay have no comment, apart from the previous ones; their
        /// meaning rests on the name alone.
        /// </summary>
        QuerySale = 7,

        FetchSale = 8,

        Obtain = 9,

        Give = 10,//单品赠送

        InputDes = 11,//整单输入客户

        Cashier = 12,//调出应收款箱

        Change = 13,//换台

        EditQty = 14,//修改单个单品数量

        OpenCashbox = 15,

        ScanItem = 16,

        EditPrice = 17,//修改单品价格

        Refund = 18,//退单

        InputSaleMan = 19,//输入单品销售员

        Login = 20,//登陆POS机

        DealNow = 21,//上班

        DealOff = 22,//下班

        AnewPrint = 23,//预览补打小票

        SubCash = 24,//抵扣减少现金才付款

        Subintegral = 25,//抵扣减少积分才付款

        SubintegralOfGiveItem = 26,//自愿使用积分扣款其中的赠送商品

        Addintegral = 27,//增加积分

        Exit = 28,//退出系统

        Setup = 29,//系统设置

        Pay = 30,

        AddStore = 31,

        SubStore = 32,

        AliPay = 33,

        WeiXinPay = 34,

        VipPay = 35,
        /// <summary>
        /// Voucher payment.
        /// </summary>
        VPay=36,//代金券
        /// <summary>
        /// Members 37 to 43 are short codes with no description.
        /// </summary>
        Retreat = 37,
        DT = 38,
        HT = 39,
        BZ = 40,
        YXJT = 41,
        KT = 42,
        CloudPay = 43,
        /// <summary>
        /// 44 onward was added without spaces around the equals sign; the values are still
        /// explicit.
        /// </summary>
        OrderSave=44,
        FreeAmt=45,
        TurnItem=46,
        Stock=47,
        PickUpGoods=48,
        WeCharOrderSave=49,
        WeCharOrderRefuse=50,
        WeCharRefuseGoods=51,
        DC=52,
        DelAllItem=53,

        /// <summary>
        /// Highest value in use; the next new type would be 55.
        /// </summary>
        RePrint = 54,

        // ---- Members named by callers of this enum in the Food parts (first-commit enum held fewer).
        // Appended with explicit values after the original ones, so no original value changes;
        // a name that differs from an existing member only in case or underscores is an alias of it.
        // An alias carries the original's [Description]; Enum.ToString of a shared value may give either name.
        DAOZHANG = 55,
        ElseType = 56,
    }


    /// <summary>
    /// Byte-backed, starting at 1; a default value of 0 matches no member.
    /// </summary>
    public enum MainShowStatus : byte
    {
        /// <summary>
        /// Desk is 1, so the default of 0 is not one of the named screens.
        /// </summary>
        Desk = 1,
        Sale = 2,
        Pay = 3,
        DeskSearch = 4,
        ItemSearch = 5,

        // ---- Members named by callers of this enum in the Food parts (first-commit enum held fewer).
        // Appended with explicit values after the original ones, so no original value changes;
        // a name that differs from an existing member only in case or underscores is an alias of it.
        // An alias carries the original's [Description]; Enum.ToString of a shared value may give either name.
        // The names FrmMain's files set and MainShow reads for its five views are aliases of those views
        // (the desk, ordering, checkout, desk search and dish search panels they show), and so are the
        // ordering and payment panels whose menu bars BizSysMenu reads (OrderPanel, HangPanel).
        BarOrder = Sale,
        Cart = Desk,
        CateringPanel = 8,
        CheckOut = Pay,
        DeskChoose = Desk,
        Detail = Pay,
        HangPanel = Pay,
        Init = Desk,
        ItemChoose = Sale,
        LEFTSALE = Desk,
        MenuItem = Sale,
        Normal = 17,
        Order = Sale,
        OrderPanel = Sale,
        PrintOrPay = Pay,
        RestStatus = 21,
        SalesPanel = 22,
        Search = DeskSearch,
        SearchDesk = DeskSearch,
        ShowDesk = Desk,
        ShowOrder = Sale,
        ShowPayment = Pay,
        ShowSearch = ItemSearch,
        Snack = 29,
        TakeOutStatus = 30,
        买单显示 = Pay,
        商品搜索 = ItemSearch,
        快餐 = 33,
        桌台搜索 = DeskSearch,
        桌台显示 = Desk,
        点菜显示 = Sale,
        normal = Normal,
    }

    /// <summary>
    /// 顾客菜谱授权
    /// </summary>
    public enum MenuGrant
    {
        /// <summary>
        /// Values 1 to 5 are explicit; 0 matches no grant.
        /// </summary>
        DG = 1,
        DH = 2,
        DI = 3,
        DJ = 4,
        /// <summary>
        /// DT also names a LogType member, but the two are separate types with unrelated values.
        /// </summary>
        DT = 5
    }

    /// <summary>
    /// 订单状态
    /// </summary>
    public enum OrderState
    {
        /// <summary>
        /// Insert is 0 and the rest follow in order, so Design is 11; inserting above it renumbers
        /// everything below.
        /// </summary>
        Insert = 0,
        Edit,
        Browse,
        Save,
        Approve,
        BlankOut,
        Query,
        Delete,
        /// <summary>
        /// Batch brand setting.
        /// </summary>
        BathAdd,//批量品牌设置
        /// <summary>
        /// Marks a form that is in the middle of closing.
        /// </summary>
        CloseFrm,//窗体关闭中。。。
        /// <summary>
        /// Print is 10.
        /// </summary>
        Print,
        //菜谱及说明
        Design,
    }


    /// <summary>
    /// Holds only a managed array reference and no marshalling attribute; the array length is not
    /// fixed by the type.
    /// </summary>
    public struct PHotkeyTable
    {
        /// <summary>
        /// Null until assigned, since a struct's array field is not allocated by default.
        /// </summary>
        public Int64[] Hotkey;
    }

    /// <summary>
    /// Unlike TPLUCluster, this struct has a fixed-size array for marshalling.
    /// </summary>
    public struct PPLUCluster
    {
        /// <summary>
        /// Marshalled by value as exactly four TPlu1 entries; the array passed must have at least
        /// four elements or marshalling fails, and only the first four cross.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public TPlu1[] PLU;
    }

    /// <summary>
    /// 台位查询类型
    /// </summary>
    public enum PosQueryType
    {
        /// <summary>
        /// Values start at 1, so 0 is not a valid query type.
        /// </summary>
        DeskType = 1,//台位类型
        SaleArea = 2, //营业区域
        EmptyDesk = 3, //空台
        OpenDesk = 4, //开台
        BookingDesk = 5, //预订台位

        // ---- Members named by callers of this enum in the Food parts (first-commit enum held fewer).
        // Appended with explicit values after the original ones, so no original value changes;
        // a name that differs from an existing member only in case or underscores is an alias of it.
        // An alias carries the original's [Description]; Enum.ToString of a shared value may give either name.
        agg = 6,
        AllDesk = 7,
        BookDesk = 8,
        ByDrNo = 9,
        decidesk = 10,
        decidnav = 11,
        Default = 12,
        DeskBusy = 13,
        DeskLst = 14,
        DeskLstAll = 15,
        DeskOpened = 16,
        TurnDesk = 17,
    }


    /// <summary>
    /// POS营业种类
    /// </summary>
    public enum PosTrade
    {
        /// <summary>
        /// These explicit values run from 44 to 47 and are not positions.
        /// </summary>
        Dinner = 44,
        Snack = 45,
        MilkTea = 46,
        SelfSrv = 47,

        // ---- Members named by callers of this enum in the Food parts (first-commit enum held fewer).
        // Appended with explicit values after the original ones, so no original value changes;
        // a name that differs from an existing member only in case or underscores is an alias of it.
        // An alias carries the original's [Description]; Enum.ToString of a shared value may give either name.
        // 快餐, the Snack trade: 076 FrmSetupNew saves 快餐版本 as 快餐, 070's logins open FrmMainSnack for A8008 (FrmLogin) and
        // snackType (FrmCloudLogin), its UCtrlSale shows the quick-pay bar for WestFoodBar and WestSnackBar, and the
        // bar's 结算 (FrmSnackPay's UCtrlPay) takes the Snack payment.
        A8008 = Snack,
        BeautySalon = 49,
        BestPOS = 50,
        BUFFET = 51,
        Cafeteria = 52,
        CAL = 53,
        // The cart (070 UCtrlShoppingCart) totals the saved bill plus the new dishes for the table-service trade (正餐).
        Canteen = 正餐,
        Club = 55,
        CoffeeMachine = 56,
        FASTFOOD = 57,
        FastPOS = 58,
        goldroom = 59,
        Hotel = 60,
        InstantPay = 61,
        KTV = 62,
        MAL = 63,
        MD_OrderTrade = 64,
        MicroRetail = 65,
        MtLineMealsTrade = 66,
        MuiltTrade = 67,
        NETPOS = 68,
        NoBillNoRecord = 69,
        OCS = 70,
        over = 71,
        POS_45_CTJ = 72,
        pos中餐 = 73,
        pos休闲洗浴 = 74,
        pos足浴按摩 = 75,
        QTD = 76,
        quickService = 77,
        QuickStore = 78,
        Restaurant = 79,
        RestaurantLJFK = 80,
        Retail = 81,
        Sales_Restaurant = 82,
        Sales_Restaurant_Pickup = 83,
        ShopMall = 84,
        Small_TORMENEX = 85,
        SmallCity_TORMENEX = 86,
        snackType = Snack,
        TakeAway = 88,
        // 酒楼版本 (正餐), ticked on the settings screens (076 FrmSetupNew, FrmSetup) of a till whose trade was never saved: the default, 0.
        TakeOut = 0,
        WesteRestaurant = 90,
        WestFoodBar = Snack,
        WestSnackBar = Snack,
        WindowsStore = 93,
        YJ_OrderTrade = 94,
        ZiZhu = 95,
        东莞BAR = 96,
        外卖自取 = 97,
        外卖配送 = 98,
        奶茶店 = 99,
        小天鹅总台本地版物美店 = 100,
        // 快餐 (Snack) as 032 BizItem lays out 070 UCtrlSale's dish panel: the quick-pay bar that UCtrlSale shows for the Snack
        // trade lies in that panel, so GetRowHeight takes its height off the dish rows (店开台) and GetRow counts a row for it.
        店开台 = Snack,
        店快餐 = Snack,
        快速 = 103,
        快餐 = Snack,
        快餐挂单 = 105,
        // The settings screen (076 FrmSetup) stores 酒楼版本 (正餐) as TakeOut and reads it back as such.
        正餐 = TakeOut,
        洗浴 = 107,
        酒吧 = 108,
        酒店 = 109,
        零售 = 110,
        零售快餐 = 111,
        非现结 = 112,
        餐饮零售业Pad = 113,
        FastFood = FASTFOOD,
        Takeout = TakeOut,
    }

    /// <summary>
    /// 打印接口模式
    /// </summary>
    public enum PrintMode
    {
        /// <summary>
        /// None is 1, not 0, so a default PrintMode of 0 is not None.
        /// </summary>
        None = 1,
        ComPost = 2,
        LptPost = 3,
        DrivePost = 4,
        BrandPost = 5,
        /// <summary>
        /// IP printer mode is 6.
        /// </summary>
        IpPost = 6, //网口供电打印机

        // ---- Members named by callers of this enum in the Food parts (first-commit enum held fewer).
        // Appended with explicit values after the original ones, so no original value changes;
        // a name that differs from an existing member only in case or underscores is an alias of it.
        // An alias carries the original's [Description]; Enum.ToString of a shared value may give either name.
        BrandPrint = 7,
        build = 8,
        Cancel = 9,
        Com = 10,
        ComPrint = 11,
        // The serial printer: 076 FrmSetup stores ComPrint, FrmSetupNew COM打印, 026's Printer.Print prints on COM打印.
        COM打印 = ComPrint,
        ConnectedPrinter = 13,
        Customer = 14,
        Dascom_Tss1000ii601dpiA4 = 15,
        diPanel = 16,
        DrivePrint = 17,
        // The driver printer as 070's 打印 (预结单) checks it and 076 FrmSetupNew's 驱动打印 button selects it.
        Driver = DrivePrint,
        // The driver printer: 076 FrmSetup stores DrivePrint and reads it back as DriverPrint, FrmSetupNew stores
        // 驱动打印, 026's Printer.Print prints on 窗口打印 (through the printer driver).
        DriverPrint = DrivePrint,
        // The network printer as 070 UCtrlPay (快餐's pay) prints the bill on it.
        EIpPrinter = IPPrint,
        EIpSelfPrinter = 21,
        ELocalPrint = 22,
        // The network printer as 070 UCtrlPay opens the cash drawer through it.
        ENetPrinter = IPPrint,
        // No printer, as 070 UCtrlPay skips the bill on it.
        ENotPrint = NonePrint,
        Ethernet = 25,
        ExpressIpPrint = 26,
        // 076 FrmSetup's 驱动打印 button selects File: the driver printer, whose printers it lists.
        File = DrivePrint,
        FrankPrint = 28,
        Front = 29,
        // The network printer as 070's 打印 (预结单) checks it.
        Ip = IPPrint,
        IPInternationalPrint = 31,
        // The network printer as 070 FrmMoreDeskPay opens the cash drawer through it.
        IpPayPrint = IPPrint,
        IPPrint = 33,
        // The network printer as 070 FrmSaleQuery reprints a paid bill on it.
        IpPrintPay = IPPrint,
        // The network printer as 070 FrmMainSnack's 开钱箱 opens the cash drawer through it, as 参数设置's 钱箱测试 does (Net).
        IP公共打印机 = IPPrint,
        KOT_TwoMode = 36,
        Label = 37,
        LabelPrinter = 38,
        Local = 39,
        LPT = 40,
        LPTPrint = 41,
        // The parallel printer: 076 FrmSetup stores LPTPrint, FrmSetupNew and 026's Printer.Print name it LPT打印.
        LPT打印 = LPTPrint,
        MUSHU_NetPrint = 43,
        // The network printer as 076 FrmSetupNew's 网口打印机 fills it, and 070's 打印 (预结单) and 开钱箱 read it.
        Net = IPPrint,
        NetCloud = 45,
        NetLan = 46,
        Network = 47,
        Network_Pub = 48,
        NonePrint = 49,
        NonPrint = 50,
        // No printer, as 070's 打印 (预结单) and its table-list print check it.
        NoPrint = NonePrint,
        NoSign = 52,
        Other = 53,
        PaperPort = 54,
        pdf = 55,
        PgPrint = 56,
        PortPrint = 57,
        Preview = 58,
        Printer = 59,
        Printer_Mode = 60,
        PrinterOrPF = 61,
        PrintZhang = 62,
        ProjectDirect = 63,
        Report = 64,
        RS232 = 65,
        Sign = 66,
        Spring = 67,
        TSC打印 = 68,
        type1 = 69,
        UBS驱动打印 = 70,
        USB = 71,
        WindowsPrint = 72,
        WwwPos = 73,
        // No printer: 076 FrmSetup stores NonePrint, FrmSetupNew 不打印, 026's Printer.Print reads 无打印机.
        不打印 = NonePrint,
        同时打印 = 75,
        客户联打印机 = 76,
        库存单 = 77,
        打印机 = 78,
        新式打印 = 79,
        无打印机 = NonePrint,
        服务器 = 81,
        本机打印 = 82,
        // The network printer as 070 UCtrlSale (快餐's quick-pay bar) prints the bill and opens the cash drawer on it.
        爱普生局域网 = IPPrint,
        窗口打印 = DrivePrint,
        // The network printer that 070's settings screen (076 FrmSetupNew) stores as 网口打印1 and 026's print thread
        // prints on as 网口打印.
        网口打印 = IPPrint,
        网口打印1 = IPPrint,
        网络串口打印 = 87,
        网络云打印 = 88,
        驱动打印 = DrivePrint,
        驱动打印机 = 90,
        IpPrint = IPPrint,
        Lpt = LPT,
        NONE = None,
        Usb = USB,
    }


    /// <summary>
    /// 可打印单据类型
    /// </summary>
    public enum PrintType
    {
        /// <summary>
        /// The Description text is the display name for each document type; values run from 11 to
        /// 30.
        /// </summary>
        [Description("重打小票")] RestPrint = 11,
        [Description("订货单小票")] OrderPrint = 12,
        [Description("销售小票")] SalePrint = 13,
        [Description("结账单")] PayPrint = 14,
        [Description("台单")] DeskPrint = 15,
        [Description("知会单")] MsgPrint = 16,
        [Description("换台单")] ChagPrint = 17,
        [Description("移菜单")] TurnPrint = 18,
        [Description("并台单")]UnionPrint =19,
        [Description("退品单")]ReturnPrint=20,
        [Description("总单")]TotalPrint=21,
        [Description("厨打单")]DetailPrint=22,
        [Description("催菜单")]ReminderPrint=23,
        [Description("预打账单")] PrePrint =24,
        [Description("划菜单")]DishPrint=25 ,
        [Description("叫起单")] CallUpPrint = 26,
        [Description("起叫单")] UpCallPrint = 27,
        [Description("预订小票")]YDOrderPrint=28,
        [Description("备菜单")] PrepareMeal=29,
        /// <summary>
        /// Highest value in use; a new type would take 31.
        /// </summary>
        [Description("传菜单")] TranItem = 30,

        // ---- Members named by callers of this enum in the Food parts (first-commit enum held fewer).
        // Appended with explicit values after the original ones, so no original value changes;
        // a name that differs from an existing member only in case or underscores is an alias of it.
        // An alias carries the original's [Description]; Enum.ToString of a shared value may give either name.
        // The slip names of 022's section screen (FrmProjectSet) and the till's kitchen slip (041 DalPosSale.Insert)
        // are the original slip types that 022 prints and files its section styles under.
        AddOrder = 31,
        AREA_PRINT = 32,
        Back = 33,
        BarKitchen = 34,
        BILL = 35,
        BillDetail = DetailPrint,
        BillMW = 37,
        BillOfAccounts = 38,
        Callup = CallUpPrint,
        cash = 40,
        Chag = ChagPrint,
        ChangeDesk = 42,
        Checkout = 43,
        CloseRestAccount = 44,
        COOK = 45,
        COOKNEW = 46,
        CookTotal = 47,
        DC_GetCallNumber = 48,
        DC_ItemReturnADD = 49,
        DC_OrderTotalADD = 50,
        DC_WeCharSingleItemADD = 51,
        DeliveryAdd = 52,
        Desk_BBill = 53,
        DishJoke = DishPrint,
        EBillOfAccountsA = 55,
        experimentalSinglePrint = 56,
        FoodOrderingPrintReversal = 57,
        Hot = 58,
        HotPay = 59,
        IOS厨打 = 60,
        Kitchen = 61,
        KitchenWithKitchen = 62,
        Label = 63,
        Log = ReminderPrint,
        Meal = 65,
        Pay = 66,
        PrePay = 67,
        PreplayTheBill = 68,
        PrintCook = 69,
        PrintDeskPay = 70,
        PrintSaleReturn = 71,
        PrintTotalCook = 72,
        QJ = 73,
        QuickPayBill = 74,
        QuickPrint = 75,
        ReadyBill = PrepareMeal,
        RestOrder = 77,
        RESULT = 78,
        Retiram = 79,
        RetSale = 80,
        Return = ReturnPrint,
        SaleInfoSearch = 82,
        SalePrintRecNew = 83,
        SettlePos = 84,
        TranItemJoke = TranItem,
        UpCall = UpCallPrint,
        UpdateNum = 87,
        下单连中心2单 = 88,
        不合并 = 89,
        交班单 = 90,
        估清 = 91,
        估清冲减 = 92,
        信义酒足 = 93,
        催菜单 = 94,
        催菜通知 = 95,
        出品分单 = 96,
        出品单 = 97,
        出品部 = 98,
        出品部备餐单 = 99,
        加菜 = 100,
        单点机器人 = 101,
        厨打 = 102,
        厨打单 = 103,
        另起退菜单 = 104,
        叫起单 = 105,
        合计厨打 = 106,
        合起单 = 107,
        商城订单 = 108,
        备注单 = 109,
        备菜单 = 110,
        备餐单 = 111,
        外卖厨打 = 112,
        客户统计单 = 113,
        当日销售统计 = 114,
        总单打印 = 115,
        打印叫起单 = 116,
        提成厨打小票 = 117,
        支持打印操作人信息 = 118,
        收银小票 = 119,
        收银联 = 120,
        整单退菜 = DetailPrint,
        无适用格式 = 122,
        日结记数 = 123,
        明细单 = 124,
        竖版结账清单 = 125,
        粉单 = 126,
        细BA打印 = 127,
        结算单 = Pay, // the paid bill (032 BizPrint.PrintPay1) that 032 BizTDPrint prints on its 结账单 template
        结算印单 = 129,
        结算小票 = 130,
        结账单 = 131,
        英语小吃 = 132,
        菜肴沽清单 = 133,
        账单 = 134,
        账单印单 = 135,
        转菜单 = 136,
        追加或退菜厨打 = 137,
        退单 = 138,
        退菜 = 139,
        退菜信息 = 140,
        退菜单 = 141,
        送厨 = 142,
        销售区出品通知 = 143,
        销售区厨打通知 = 144,
        销售区接受通知 = 145,
        销售小票 = 146,
        预制菜 = 147,
        预打账单 = PrePrint, // the pre-bill, whose code 026 PrintThread maps its print type text back to
        预结单 = PrePay, // the pre-bill (032 BizPrint.PrintPrePay), on BizTDPrint's 预结账单 template
        预结小票 = 150,
        Bill = TotalPrint,
        retSale = RetSale,
    }

    /// <summary>
    /// 报表枚举
    /// </summary>
    public enum ReportQueryEnum
    {
        /// <summary>
        /// Values 1 to 7 are explicit; the Description gives the report title.
        /// </summary>
        [Description("时段客流分析")]
        TimeCustomer = 1,
        /// <summary>
        /// Main-category sales analysis.
        /// </summary>
        [Description("售量分析(大类)")]
        MainClass = 2,
        /// <summary>
        /// Sub-category sales analysis.
        /// </summary>
        [Description("售量分析(小类)")]
        SmallClass = 3,
        /// <summary>
        /// Sales count by item.
        /// </summary>
        [Description("出品销售统计")]
        CountDetail = 4,
        /// <summary>
        /// 退单查询
        /// </summary>
        [Description("退单查询")]
        ReturnSheet=5,
        /// <summary>
        /// 退品查询
        /// </summary>
        [Description("退品查询")]
        ReturnDetail = 6,

        /// <summary>
        /// Highest report value.
        /// </summary>
        [Description("销售汇总")]
        SaleSummary=7,

        // ---- Members named by callers of this enum in the Food parts (first-commit enum held fewer).
        // Appended with explicit values after the original ones, so no original value changes;
        // a name that differs from an existing member only in case or underscores is an alias of it.
        // An alias carries the original's [Description]; Enum.ToString of a shared value may give either name.
        DTLSALESALE = 8,
        Pos_Master_Detail = 9,
        // The names 040's simple sale report (BizSimpleReport) reads are the reports 070's screens ask for.
        大类统计 = MainClass,
        小类统计 = SmallClass,
        日结顾客统计 = TimeCustomer,
        退单名细 = ReturnSheet,
        退菜名细 = ReturnDetail,
        销售名细 = CountDetail,
        销售统计 = SaleSummary,
    }

    /// <summary>
    /// 销售类型
    /// </summary>
    public enum SaleType
    {
        /// <summary>
        /// Desk is 0; Sale (retail) is 1 by position.
        /// </summary>
        Desk = 0,
        /// <summary>
        /// Retail sale.
        /// </summary>
        Sale//零售
    }

    /// <summary>
    /// 单据种类
    /// </summary>
    public enum SellWay : byte
    {
        /// <summary>
        /// Byte-backed with explicit values in steps of ten; 0 matches no member.
        /// </summary>
        [Description("销售单")]
        Sale = 11,//销售单
        /// <summary>
        /// Return sale.
        /// </summary>
        [Description("退货销售单")]
        ReturnGds = 21,//退货销售单
        /// <summary>
        /// Held order.
        /// </summary>
        [Description("挂单")]
        HangUp = 31,//挂单

        /// <summary>
        /// DCBUp has no Description attribute, unlike the other members, so code that reads the
        /// Description gets nothing for it.
        /// </summary>
        DCBUp = 41,

        /// <summary>
        /// Delivery.
        /// </summary>
        [Description("外送")]
        Delivery = 51,

        // ---- Members named by callers of this enum in the Food parts (first-commit enum held fewer).
        // Appended with explicit values after the original ones, so no original value changes;
        // a name that differs from an existing member only in case or underscores is an alias of it.
        // An alias carries the original's [Description]; Enum.ToString of a shared value may give either name.
        AsCancel = 52,
        AsGive = 53,
        backWay = 54,
        click = 55,
        disCount = 56,
        FrmSale = 57,
        give = 58,
        HandPos = 59,
        MK = 60,
        Normal = 61,
        OpDesk = 62,
        PaidDish = 63,
        pickUp = 64,
        retail = 65,
        SigleBill = 66,
        SinceOrder = 67,
        UnPos = 68,
        竞品退货 = 69,
        [Description("销售单")] sale = Sale,
    }

    /// <summary>
    /// Values run from 0 to 66 without gaps; each number selects one window or action, so a
    /// renumbered member opens a different window.
    /// </summary>
    public enum ShowWindow
    {
        /// <summary>
        /// SetUp is 0, so a default ShowWindow opens system info.
        /// </summary>
        SetUp = 0,//打开系统信息
        LockScreen = 1,//打开锁屏面板
        /// <summary>
        /// DownData and DealOff also name members of other enums here with different values; a name
        /// shared across enums does not mean a shared number.
        /// </summary>
        DownData = 2,//下载资料
        UpData = 3,//上传资料
        OpenMgr = 4,//打开管理
        CashBox = 5,//钱箱管理
        Vip = 6,//会员信息
        ResetSale = 7,//点击点餐
        /// <summary>
        /// Returns all dishes.
        /// </summary>
        DelAll = 8,//全部退菜
        DelItem = 9,//退菜
        DealOn = 10,//上班
        /// <summary>
        /// Ends the shift.
        /// </summary>
        DealOff = 11,//班结
        DealQuery = 12,//交易查询
        Detailcs = 13,//打开菜谱说明
        ChangeFood = 14,//调菜
        Taste = 15,//口味
        Remark = 16,//备注
        DeskNo = 17,//台号
        ItemSize = 18,//规格
        ModifyQty = 19,//修改数量
        AddQty = 20,//+数量
        SubQty = 21,//-数量
        SaleMan = 22,//销售员
        Give = 23,//赠送
        FreeOrder = 24,//免单
        Discount = 25,//折扣
        AllDiscount = 26,//整单折扣
        ItemQuery = 27,//查询明细
        /// <summary>
        /// Session query.
        /// </summary>
        SaleQuery = 28,//查询会话
        SaleReturn = 29,//退货
        More = 30,//高级功能
        AddMenu = 31,//菜式
        UnionDesk = 32,//并台
        ChgDesk = 33,//换台
        JoinDesk = 34,//台位撤消
        ReturnDesk = 35,//原单退货
        LockDesk = 36,//锁台
        Unlock = 37,//解锁
        TurnDesk = 38,//转台
        EditItemName = 39,//改菜名
        EditItemPrice = 40,//改时价菜单价
        /// <summary>
        /// Served as soon as ordered.
        /// </summary>
        OutOfStock = 41,//下单时出品
        Reminder = 42,//上菜催促
        AdvancePrint = 43,//预打帐单
        /// <summary>
        /// Portion change.
        /// </summary>
        ModifyScale = 44,//修改份量
        People = 45,//客人人数
        Fetch = 46,//取货
        Deliver = 47,//外送
        DeliverManage = 48,//送货单管理
        CallUp = 49,//叫起
        QXVip = 50,//取消会员
        /// <summary>
        /// ReservedDesk (51) and BookingDesk (56) are both described as reservations.
        /// </summary>
        ReservedDesk = 51,//预订
        /// <summary>
        /// Training mode.
        /// </summary>
        PH = 52,//培训
        ZXMS = 53,//自选模式
        LQ = 54,//领取
        /// <summary>
        /// Exchange.
        /// </summary>
        Exchang = 55,//兑换
        BookingDesk = 56,//预订
        OrderSave = 57,//订货保存
        /// <summary>
        /// Reads an RFID card.
        /// </summary>
        ReadRfidCard = 58,//读取RFID卡
        RFIDManage = 59,//RFID管理
        /// <summary>
        /// Reprint of a receipt.
        /// </summary>
        PrintSheet = 60,//补打小票
        //会员主动验证付款码
        PosCheckCode = 61,//验证付款码
        /// <summary>
        /// Member stored-value top-up.
        /// </summary>
        PosDeposit = 62, //会员储值
        //快捷方式
        ManualML = 63,//手动免量
        /// <summary>
        /// Splits off part of a merged table.
        /// </summary>
        SplitDesk = 64,//并台分单
        /// <summary>
        /// ManualML, ZDLQ and ZDVip are separate values for manual, automatic and automatic
        /// whole-order portion waiver.
        /// </summary>
        ZDLQ = 65,//自动免量
        /// <summary>
        /// Highest value in use; a new member would take 67.
        /// </summary>
        ZDVip = 66,//自动免量整单

        // ---- Members named by callers of this enum in the Food parts (first-commit enum held fewer).
        // Appended with explicit values after the original ones, so no original value changes;
        // a name that differs from an existing member only in case or underscores is an alias of it.
        // An alias carries the original's [Description]; Enum.ToString of a shared value may give either name.
        AddName = 67,
        AddRemark = 68,
        AddVip = 69,
        AutoJoinDesk = 70,
        // 070 FrmMainSnack's title keys +, − and 删: the cases of its ShowMainFrom that add one, take one and delete.
        BtnAdd = 数量加,
        BtnDel = 删菜,
        BtnSub = 数量减,
        ChaiDesk = 74,
        ChangeDesk = 75,
        ChangeFoodDesk = 76,
        ChangeItem = 77,
        DealOrder = 78,
        // 070 FrmMain's title key 删: its ShowMainFrom's 删除 case.
        Delete = ShanChu,
        DeskBooking = 80,
        FetchGoods = 81,
        FullRePrint = 82,
        GuQing = 83,
        HuiYuKa = 84,
        // 070 FrmMain's title key + (增加数量): its ShowMainFrom's case that adds one (FrmMainOpt.btnAdd_Click).
        InputNum = JianShaoSL,
        IntegralExChange = 86,
        JiaKouWei = 87,
        JianShaoSL = 88,
        JiaoQiQiJiao = 89,
        KaiTai = 90,
        KitchenDisplay = 91,
        LiPinQuan = 92,
        // The names 032 BizSysMenu and 070 FrmMoreMenu give the bar's own 更多 and the 更多 panel's "＋" (as 030's ShowMainMenu = More).
        MainMenu = More,
        MianDan = 94,
        ML = 95,
        MoreMenu = AddMenu,
        OpenDeskSafeCode = 97,
        OrderDiscount = 98,
        PagRDesk = 99,
        Print = 100,
        Ret = 101,
        RfidCard = 102,
        // 070 FrmMainSnack's weighed dish: its ShowMainFrom's case that confirms the weight (FrmMainOpt.ModifyScale).
        Scale = 包餐,
        SelectItemDiscount = 104,
        SendAdministration = 105,
        SendOrder = 106,
        // 070 FrmMain's 落单 asking for the salesperson: its ShowMainFrom's 营业员 case.
        SetNumType = SaleMan,
        ShanChu = 108,
        ShanChuSuoYouPinXiang = 109,
        She = 110,
        SingleGoodsDiscount = 111,
        Size = 112,
        SubItem = 113,
        // 070 FrmMain's title key − (减少数量): its ShowMainFrom's case that takes one (FrmMainOpt.btnSub_Click).
        SubNum = SubItem,
        TD = 115,
        UnLockDesk = 116,
        // 070 FrmMain's weighed dish: its ShowMainFrom's 称重确认 case.
        Weigh = WeighItem,
        WeighItem = 118,
        XiuGaiJia = 119,
        XiuGaiMingChen = 120,
        XiuGaiSL = 121,
        YaJin = 122,
        ZDHuiYuan = 123,
        ZDPrintSeal = 124,
        ZheKou = 125,
        ZhengDanZhekou = 126,
        交班 = 127,
        会员 = 128,
        会员写卡 = 129,
        修改人数 = 130,
        免单 = 131,
        全单打折 = 132,
        切换POS写卡 = 133,
        删菜 = 134,
        包餐 = 135,
        单品打折 = 136,
        原价券沽清 = 137,
        取单 = 138,
        取消沽清 = 139,
        口味做法 = 140,
        在线支付 = 141,
        备注 = 142,
        套餐数量修改 = 143,
        挂单 = 144,
        换菜 = 145,
        收银 = 146,
        改时价 = 147,
        数量减 = 148,
        数量加 = 149,
        时价券沽清 = 150,
        // 070 FrmMainSnack's cases under the names its bar's keys send (the till's menu, sys_menu_code): 更多 (More),
        // 开钱箱 (Cashbox) and 积分兑换 (IntegralExChange).
        更多菜单 = More,
        沽清菜品 = 152,
        添加剩点菜 = 153,
        添加原价菜 = 154,
        添加时价菜 = 155,
        // 070 FrmMainSnack's checkout asking for the tablet number: its ShowMainFrom's 牌号设置 case.
        牌号 = 牌号设置,
        牌号设置 = 157,
        礼券抵现 = 158,
        积分换菜 = IntegralExChange,
        称重确认 = 160,
        群删 = 161,
        菜式展开 = 162,
        菜式折叠 = 163,
        规格切换 = 164,
        读卡进销售 = 165,
        转台 = 166,
        邮票抵现 = 167,
        重量 = 168,
        钱箱 = CashBox,
        零售 = 170,
        预定开台 = 171,
        Cashbox = CashBox,
    }
    /// <summary>
    /// Values 1001 to 1023 are equal to their names; 1001 to 1013 are also ErrorCode values, but
    /// the two types are not linked in code.
    /// </summary>
    public enum Sys_systemEnum
    {
        /// <summary>
        /// Name and value match.
        /// </summary>
        E1001 = 1001,
        E1002 = 1002,
        E1003 = 1003,
        E1004 = 1004,
        E1005 = 1005,
        E1006 = 1006,
        E1007 = 1007,
        E1008 = 1008,
        E1009 = 1009,
        E1010 = 1010,
        E1011 = 1011,
        E1012 = 1012,
        E1013 = 1013,
        E1014 = 1014,
        E1015 = 1015,
        E1016 = 1016,
        E1017 = 1017,
        E1018 = 1018,
        E1019 = 1019,
        E1020 = 1020,
        E1021 = 1021,
        E1022 = 1022,
        /// <summary>
        /// Last code in the set.
        /// </summary>
        E1023 = 1023
    }
    /// <summary>
    /// 食传动值快捷方式
    /// </summary>
    public struct THotkeyTable
    {
        /// <summary>
        /// Same layout as PHotkeyTable; the array is null until assigned.
        /// </summary>
        public Int64[] Hotkey;
    }

    /// <summary>
    /// 食传动菜品模块 PLU
    /// </summary>
    public struct TPLUCluster
    {
        /// <summary>
        /// No MarshalAs attribute, so unlike PPLUCluster the array length is not fixed for
        /// marshalling.
        /// </summary>
        public TPlu[] PLU;
    }

    /// <summary>
    /// 食传动菜品模块菜品
    /// </summary>
    public struct TPlu
    {
        /// <summary>
        /// TPlu and TPlu1 have the same fields in the same order and differ only in the name of the
        /// first field (PLUName against Name); a change to one layout is not carried over to the
        /// other.
        /// </summary>
        public string PLUName;
        /// <summary>
        /// Int64 is 64 bits wide, even for codes and prices.
        /// </summary>
        public Int64 LFCode;
        public string Code;
        public Int64 BarCode;
        /// <summary>
        /// Price stored as a whole number rather than a decimal.
        /// </summary>
        public Int64 UnitPrice;
        public Int64 WeightUnit;
        public Int64 Deptment;
        /// <summary>
        /// Tare and PackageWeight are double while every other numeric field is an integer.
        /// </summary>
        public double Tare;
        /// <summary>
        /// ShlefTime is spelled this way and must stay so to match existing references by name.
        /// </summary>
        public Int64 ShlefTime;
        public Int64 PackageType;
        public double PackageWeight;
        public Int64 Tolerance;
        public byte Message1;
        public byte Reserved;
        /// <summary>
        /// Reserved fields keep their place in the field order; removing them shifts every later
        /// field in a sequential layout.
        /// </summary>
        public Int32 Reserved1;
        public byte Message2;
        public byte Reserved2;
        public byte MultiLabel;
        public byte Rebate;
        /// <summary>
        /// Last field.
        /// </summary>
        public Int64 Account;
    }

    public struct TPlu1
    {
        /// <summary>
        /// Matches TPlu.PLUName; the field order must stay the same as TPlu.
        /// </summary>
        public string Name;
        public Int64 LFCode;
        public string Code;
        public Int64 BarCode;
        public Int64 UnitPrice;
        public Int64 WeightUnit;
        public Int64 Deptment;
        /// <summary>
        /// Tare is a double.
        /// </summary>
        public double Tare;
        public Int64 ShlefTime;
        public Int64 PackageType;
        public double PackageWeight;
        public Int64 Tolerance;
        public byte Message1;
        public byte Reserved;
        /// <summary>
        /// Int32 among the byte fields.
        /// </summary>
        public Int32 Reserved1;
        public byte Message2;
        public byte Reserved2;
        public byte MultiLabel;
        public byte Rebate;
        /// <summary>
        /// Last field.
        /// </summary>
        public Int64 Account;
    }

    /// <summary>
    /// 大小单位枚举
    /// </summary>
    public enum UnitType
    {
        /// <summary>
        /// Small is 0, so the default is the small unit; Big is 1.
        /// </summary>
        Small = 0,
        /// <summary>
        /// Big unit.
        /// </summary>
        Big,

        // ---- Members named by callers of this enum in the Food parts (first-commit enum held fewer).
        // Appended with explicit values after the original ones, so no original value changes;
        // a name that differs from an existing member only in case or underscores is an alias of it.
        // An alias carries the original's [Description]; Enum.ToString of a shared value may give either name.
        Unit = Small,
        big = Big,
    }

    /// <summary>
    /// 更新信息类型
    /// </summary>
    public enum UpInfo
    {
        /// <summary>
        /// Sale is 0; the others follow in order.
        /// </summary>
        Sale = 0,
        Deal,
        Log,
        /// <summary>
        /// Call is 3.
        /// </summary>
        Call,

        // ---- Members named by callers of this enum in the Food parts (first-commit enum held fewer).
        // Appended with explicit values after the original ones, so no original value changes;
        // a name that differs from an existing member only in case or underscores is an alias of it.
        // An alias carries the original's [Description]; Enum.ToString of a shared value may give either name.
        AllPos = 4,
        CMData = 5,
        PosSaleActionSheet = 14,
        PosSaleSheet = 15,
        log = Log,

        // The upload (054 BizUpload), its backup copy (065 DalUpdata) and the sync window's list (025 TransFrmMain)
        // name the same four kinds, in this order, that the server's upload (040 BizUpData) takes by name.
        Sales = Sale,
        DealData = Deal,
        sortNo = Call,
        pos_master = Sale,
        pos_deal = Deal,
        pos_sortdata_local = Call,
        PayLog = Sale,
        MemLog = Deal,
        DishLog = Log,
        OffLog = Call,
    }

    /// <summary>
    /// 会员查询类型
    /// </summary>
    public enum VipquerType
    {

        /// <summary>
        /// Values are explicit from 0 to 3.
        /// </summary>
        VipNo = 0,
        VipName = 1,
        PyCode = 2,
        /// <summary>
        /// Search by mobile number.
        /// </summary>
        VipMobile = 3

    }


    /// <summary>
    /// IOS、Android会员余额取款码枚举
    /// </summary>
    public enum WXMsgType
    {
        /// <summary>
        /// Consume is 1 and the rest follow by position up to VipPay (8).
        /// </summary>
        Consume = 1,
        Recharge,
        Integral,
        Deliver,
        AddVip,
        Stock,
        Take,
        /// <summary>
        /// VipPay is 8.
        /// </summary>
        VipPay,

        // ---- Members named by callers of this enum in the Food parts (first-commit enum held fewer).
        // Appended with explicit values after the original ones, so no original value changes;
        // a name that differs from an existing member only in case or underscores is an alias of it.
        // An alias carries the original's [Description]; Enum.ToString of a shared value may give either name.
        Consumption = 9,
        ConsumptionNotice = 10,
        CourierNotice = 11,
        IntegralReminder = 12,
        InventoryNotice = 13,
        NewMember = 14,
        Payment = 15,
        PickingNotice = 16,
        RechargeNotice = 17,
        StorageCardNotice = 18,
        VipChange = 19,
        wxCZRZ = 20,
        wxCZXF = 21,
        wxJFRZ = 22,
        取货成功 = 23,
        存书成功 = 24,
    }

    /// <summary>
    /// 取款码交易方式枚举
    /// </summary>
    public enum payType
    {
        /// <summary>
        /// 支付
        /// </summary>
        Pay = 0,
        /// <summary>
        /// 退款
        /// </summary>
        Refund = 1,
        /// <summary>
        /// 撤销
        /// </summary>
        Cancel = 2,
        /// <summary>
        /// 查询订单状态
        /// </summary>
        GetState = 3, 
    }


    /// <summary>
    /// 常用查询枚举
    /// </summary>
    public enum pubQueryModel
    {
        /// <summary>
        /// These codes are not in declaration order and do not run without gaps; CustInfo (10000)
        /// has one fewer digit than the rest. Each value is explicit, so reordering the lines does
        /// not change them, but a new code must not reuse one already taken.
        /// </summary>
        SupInfo = 100105,//供应商
        ClsInfo = 100101,//菜品类别
        /// <summary>
        /// Only value here below 100000.
        /// </summary>
        CustInfo = 10000,//顾客
        BranchInfo = 100106,//门店
        OperInfo = 300101,//员工
        SaleMan = 300102,//销售员
        /// <summary>
        /// BranchInfo and BranchJg are both described as branch but carry different codes.
        /// </summary>
        BranchJg = 900100,//门店
        SaleArea = 400101,//营业区域
        DeskRoom = 400102,//厅房
        DeskRoomType = 400103,//台位类型
        ItemInfo = 400104,//菜品
        BrandInfo = 100107,//品牌
        PayType = 100108,//扣款方式
        DeskStatus = 100109,//台位状态
        PosSaleDesk = 100110,//会话
        PosSale = 100111,//账单
        PosDetailce = 100112,//账单明细
        PosSaledeskFlow = 100113,//台位流水
        Deal = 100114,//上班交易
        DealOff = 100115,//下班交易
        Taste = 100116,//口味
        ItemTaste = 100117,//菜品口味
        ItemStock = 100118,//菜品出品部门
        /// <summary>
        /// System and LocalSystem are both menu grants with separate codes.
        /// </summary>
        System = 100119,//菜谱授权
        BranchPrc = 100120,//菜品门店零售价
        SheetNo = 100121,//账号
        SysCode = 100122,//系统接口
        PosPrice = 100123,//菜品变价记录
        SysJh = 100124,//允许操作员
        SysOper = 100125,//操作员
        ItemNothing = 100126,//沽清
        VipInfo = 100127,//会员资料
        DownData = 100128,//下载记录
        UpData = 100129,//上传记录
        Cmpy = 100130,//企业
        SysMenu = 100131,//系统菜单
        VipFlow = 100132,//会员流水
        VipSpareGive = 100133,//会员赠品模式
        ItemDetail = 100134,//菜品主材料
        ItemcsDetail = 100135,//菜谱说明主材料
        Reminder = 100136,//上菜催促
        CmpyFlow = 100137,//企业账单流水
        ItemSize = 100138,//菜品规格
        ItemImg = 100139,//菜品图片
        ItemSerImg = 100140,//菜品系列图片
        OperateLog = 100141,//操作记录表
        PosException = 100142,//POS异常日志
        CookStatus = 100143,//划菜状态
        PrintInfo = 100144,//打印日志
        PrintDetail = 100145,//打印明细
        VipCard = 100146,//会员身份证照片
        OtherPay = 100147,//第三方付款方式
        PrintMaster = 100148,//小票模版
        PrintDetailTaste = 100149,//菜式口味
        PosMenu = 100150,//会话菜单
        PosMaster = 100151,//会话主单资料
        DealFlow = 100152,//交易流水
        PayInfo = 100153,//结账
        Delivery = 100154,//送货单
        DeliveryAddr = 100155,//送货地址
        DeliveryLastName = 100156,//送货单单姓
        SaleSheetNo = 100157,//零售单
        RowNumber = 100158,//统计条数
        Sortcls = 100159,//品类排序规则
        SendMessages = 100160,//消息推送
        /// <summary>
        /// AliSysOper and SysOper are both described as operator but carry different codes.
        /// </summary>
        AliSysOper = 100161,//操作员
        AliSystem = 100162,//菜谱授权
        HCFlow = 100163,//会员充值流水
        CookStyle = 100164,//出餐风格
        VipAmt = 100165,//会员储蓄
        AliDeal = 100166,//交易信息
        LocalSystem = 100167,//本地菜谱
        AutomaticOrder = 100168,//自动叫菜表
        Upgrade = 100169,//POS版本升级
        YDUpgrade = 100170, //预点菜版本升级
        SysAliJh = 100171,//门店属性
        VipPay = 100172,//储值金支付
        Android = 100173,//版本升级专用
        Advertisement = 100174,//广告页面
        Service = 100175,//远程服务
        /// <summary>
        /// Discount and PromotionInfo are both described as special price with separate codes.
        /// </summary>
        Discount = 100176,//特价
        VipRetu = 100177,//返券
        PromotionInfo = 100178,//特价
        VipDebt = 100179,//账款单号
        VipSettle = 100180,//账款结算
        GiftVoucher = 100181,//礼金券
        VipIntegralExChange = 100182,//会员积分兑换
        Oo_master = 100183,//订货单
        Sys_sheet_flow = 100184,//设置自动入库单的流水号
        BookingDesk = 100185,//预约订台
        Storage = 100186,//顾客POS自动出品
        SimpleReport = 100187,//独立权限报表
        CheckCode = 100188,//付款码
        MenuType = 100189,//菜单类别表
        LocalConfig = 100190,//本地客户端配置文件
        PosDeposit = 100191,//会员储值流水
        StockRKSheet = 100192,//入库单
        VpaySheet = 100193,//券类型
        /// <summary>
        /// Code for the company settlement sheets defined in BookkeepingParam.cs.
        /// </summary>
        CompanyBookkeeping = 100194, //企业记账单
        DistPrc = 100195, //折扣
        SendbookingdeskMsg = 100196,//预订提醒短信/定时访问
        OperDetailLog = 100197,//操作日志
        ClsJHInfo = 100198,//按菜品类别限制操作员的菜品权限  
        /// <summary>
        /// Temporary stored-value flow, separate from PosDeposit (100191).
        /// </summary>
        PosDepositTmp = 100199,//会员储值流水Tmp
        PosPay = 100200, //获取pos付款方式
        PayTmpInfo = 100201, //云支付流水
        Desk = 100202,// 台位信息
        MorePosSale = 100203, // 订单信息
        SectInfo = 100204,
        TDDesign = 100205, // 历史优惠结账记录
        RptTotCash = 100206,//现金金额
        /// <summary>
        /// Highest code in use; the next would be 100208.
        /// </summary>
        SendCommonMobile = 100207,//发送通用短信

        // ---- Members named by callers of this enum in the Food parts (first-commit enum held fewer).
        // Appended with explicit values after the original ones, so no original value changes;
        // A name whose action the server's dispatch (040 SrvCommand) also serves is set to that action's
        // member (matched by the Biz class and the request model), so client and server meet on one value.
        AccessBi_SaleData = 900101,
        AccessBi_Sheet = 900102,
        AddTmp = PrintMaster,
        Advert = Advertisement,
        AliUpdateUpgrade = Upgrade,
        AndoirdUpload = Android,
        BASE_BI_SUP = SupInfo,
        BASE_ITEM_STOCK = SupInfo,
        BasiDept = 900109,
        BasiDeptUnitModel = 900110,
        bi_area_cd = 900111,
        bi_branch = 900112,
        bi_branch_20 = 900113,
        bi_cls = ClsInfo,
        BI_COOKROOM = CookStatus,
        bi_deskroom = 900116,
        BI_DESKROOM_QUERY = DeskRoom,
        bi_deskroom_status = 900118,
        bi_deskroom_type = 900119,
        bi_deskroom_typeParam = DeskRoomType,
        bi_item = ItemInfo,
        bi_item_nothing = ItemNothing,
        bi_itemtaste = ItemTaste,
        bi_PayInfo = PayInfo,
        Bi_physicalStore_conf = StockRKSheet,
        BI_PRINTINFO = PrintInfo,
        bi_QueryItem = ItemInfo,
        bi_salearea = 900128,
        bi_sect = 900129,
        bi_sup = 900130,
        branch = 900131,
        bw_cmpyflow = CmpyFlow,
        bw_food_deskhq_btn_cmpy = Cmpy,
        BwAction = LocalConfig,
        c_pos011 = PosSaledeskFlow,
        c_pos16 = LocalSystem,
        c_print003 = CookStyle,
        c_print100 = CookStatus,
        c_print101 = PrintInfo,
        c_print102 = PrintDetail,
        c_print105 = PrintMaster,
        Cash_Jh = SysJh,
        CBSTYLE_QUERY = CookStyle,
        Changedesk = DeskStatus,
        Check = StockRKSheet,
        ChFlag_BI_PAY = 900146,
        CMD_BI_CLS = ClsInfo,
        CMD_BI_SUP = SupInfo,
        CMD_BIITEM_GETITEMPRINTLABELLIST = ItemInfo,
        CMD_SYSTEM = System,
        CMD_SYSTEM_LOCAL = LocalSystem,
        code_type2 = 900152,
        ColumnNameSystem = 900153,
        Config_System = LocalConfig,
        ConvType = 900155,
        create_user = 900156,
        csyqc = VpaySheet,
        cSys_Sheet_flow = 900158,
        Customer_Config_Upload = LocalConfig,
        Customers = VipSettle,
        CustomerSheetNo = SheetNo,
        DataBiz = PayTmpInfo,
        DealStatic = 900163,
        DelMenu = PosSale,
        DelPayId = DeskRoomType,
        DelSaleDetail = VipCard,
        DelTasteNo = System,
        detail_detail = 900168,
        DistrButnPrice = DistPrc,
        dr_no = 900170,
        dr_no_Or_dr_name = 900171,
        dr_SortNoOrname_Order = 900172,
        e_eqm001 = PosMaster,
        e_eqm002 = Reminder,
        e_eqv001 = PrintDetailTaste,
        Food_BI_DeskroomType = DeskRoomType,
        Food_POS_Delivery_Sale = Delivery,
        Food_POS_Detailcs = PosDetailce,
        Food_POS_HuiChanDone = HCFlow,
        Food_POS_Sale = PosSale,
        Franchisee_Sale = PosSale,
        GaunQingType = MenuType,
        Get_Design = TDDesign,
        GetBookingdesk = BookingDesk,
        GetBranchName_Switch = 900185,
        GetBusinessData = DownData,
        GetConBason112 = Oo_master,
        GetDeskGrid = DeskStatus,
        GetDeskLstTypeSql = DeskRoomType,
        GetDeskRoomAll = DeskRoom,
        GetDeskRoomStatus = DeskStatus,
        GetMasterLst = Desk,
        getOperDetailLog = OperDetailLog,
        getOperLogInfo = OperateLog,
        GetParserWeb = 900195,
        GetPromotionCalculation = PromotionInfo,
        GetSaleWeb = 900197,
        GetVipIntegral = VipPay,
        HCModel_pos_hcflow = HCFlow,
        HCQueryInfo = HCFlow,
        HisGetVipInfo = VipRetu,
        HisPayInfo = PayInfo,
        IntegralChange = VipIntegralExChange,
        IntegralNotes = CompanyBookkeeping,
        ITEM_SIZE_QUERY = ItemSize,
        ItemCls = ClsInfo,
        itemName100 = 900207,
        itemUnit100 = 900208,
        LihtQuery = ClsInfo,
        LoaclSystem = LocalSystem,
        LOGIN_QUERY = SysOper,
        LstSaleAreaGrid = SaleArea,
        m02010103 = PosSaledeskFlow,
        m03010102 = Reminder,
        m03010302 = PosMaster,
        m03010503 = PrintDetail,
        m03010506 = PrintMaster,
        m03010512 = PrintDetailTaste,
        m03011003 = CookStatus,
        m03011105 = SysOper,
        m04010101 = SaleArea,
        master_main = 900222,
        member = 900223,
        Method12 = VipSpareGive,
        Method7 = VipInfo,
        MethodRule4 = VipRetu,
        MinConsAmt = Discount,
        mJhListDZ = 900228,
        n_set002 = DeskRoom,
        OldSoldDishes = 900230,
        oper_txt = 900231,
        p02010202 = PosSaleDesk,
        p03010901 = DeskStatus,
        pay_name = 900234,
        PgmUpgrade = Upgrade,
        PgmYDUpgrade = YDUpgrade,
        PicMaster = 900237,
        pos_AddExceptionLog = PosException,
        pos_addLog = OperateLog,
        pos_AddOperDetailLog = OperDetailLog,
        POS_AliDbUI_BizStorage = Storage,
        POS_BOOKINGINFO = CompanyBookkeeping,
        POS_COMM_MASTER = VpaySheet,
        pos_deal = 900244,
        pos_dealflow = DealFlow,
        pos_dealstatic = 900246,
        pos_dealStatic查询 = 900247,
        pos_detail_cood = 900248,
        pos_master_order = 900249,
        pos_menu_master = PosMenu,
        pos_moreSale = MorePosSale,
        POS_ORDER_MASTER = StockRKSheet,
        pos_OtherPay = OtherPay,
        POS_POS_DEPOSIT = PosDeposit,
        POS_PosMenuType_Model = MenuType,
        POS_PRINTDETAIL = PrintDetail,
        POS_PRINTMASTER = PrintMaster,
        pos_reminder_flow = 900258,
        Pos_reminder_flow_List = 900259,
        pos_reminder_flow_QUERY = Reminder,
        POS_SIMPLEREPORT = SimpleReport,
        POS_VIP_DEBT = VipDebt,
        POS_WECHAR_ORDER = WeCharOrder,
        POS_ZalmeRia_BizAdvertisement = 900264,
        POS_ZalmeRia_BizBookkeeping = 900265,
        POSBiItemnothingOpr = ItemNothing,
        POSGetItemcsDetailLst = ItemcsDetail,
        POSGetItemcsLst = ItemDetail,
        PosList = System,
        PosParam001 = upCffPosMaster,
        PosParam002 = upCffPosMasterStatic,
        PosParam003 = upCffPosMaster,
        PosParam012 = PosMaster,
        PosParam015 = upCffPosMasterStatic,
        POSQ_DiscountHandle = Discount,
        POSQ_SaleAmount = SysMenu,
        posService = Service,
        PosUpData = UpData,
        promotion = PromotionInfo,
        pub_rCust_perm_info_log = CustInfo,
        PubGetDeskName = WeCharOrder,
        PubQueryCls = ClsInfo,
        pubSendTELMsg = SendCommonMobile,
        pubSettingDrSizeModel = 900284,
        pubSettingDrTypeModel = 900285,
        pubSyncParamsSrvTempCode_Insert = SysMenu,
        QryBanCi = DeskRoom,
        QTasteList = Taste,
        QueryBizFlow = 900289,
        QueryBizSupplier = 900290,
        QueryItemsList = ItemInfo,
        RptTotCashVchr = RptTotCash,
        run_sys_M = PicMaster,
        SaleArea008 = SaleArea,
        SALEAREA_QUERY = SaleArea,
        SaleCashLstQry = RptTotCash,
        SaleDishInfos = 900297,
        saleFlowLstQry = VipFlow,
        SaleNothing = ItemNothing,
        SaleRefundWMVipIntegralCompute = 900300,
        SaleRefundWMVipPayment = 900301,
        saleVipPay = VipPay,
        SaleWMVipIntegralCompute = 900303,
        SaleWMVipIntegralComputeShow = 900304,
        SaleWMVipIntegralUse = 900305,
        SaleWMVipPayment = 900306,
        SaleWMVipPaymentShow = 900307,
        save_date = 900308,
        SaveSheetflow = Sys_sheet_flow,
        SearchCond = ItemDetail,
        SELECT = 900311,
        SelectPosMasterForSerailParam = PosSale,
        SEND_Msg = SendCommonMobile,
        Sendbookingdesk = SendbookingdeskMsg,
        SendMessage = 900315,
        Sheetno_QUERY = SaleSheetNo,
        SoldDishes = 900317,
        Sortcls_Desk_Handle = Sortcls,
        SspParam002 = DealFlow,
        STOCKR_QUERY = upCffstatues,
        Storage_detail = Storage,
        StorageCount = Storage,
        supplier = 900323,
        Sys = System,
        sys_Branch = 900325,
        SYS_CONFIG_QUERY = LocalConfig,
        sys_systemParam_QUERY = System,
        SysExec = 900328,
        TDInfo = TDDesign,
        toPayway = 900330,
        TurnDesk = DeskStatus,
        UpActionBar = ClsInfo,
        upActionBrand = ItemTaste,
        upActionCode = SaleArea,
        UpActionInfo = BranchInfo,
        UpActionItem = ItemInfo,
        upBranchPrice = BranchPrc,
        upBrandAsset = PosDetailce,
        UpBrandBlank = PosSaledeskFlow,
        UpBrandCompany = Cmpy,
        upBrandPrice = ItemcsDetail,
        upBrandRight = VipSpareGive,
        UpBrandRoom = SysCode,
        upBrandTaste = Taste,
        upCffDelivery = Delivery,
        upCffDeliveryaddress = DeliveryAddr,
        upCffDeliveryAstName = DeliveryLastName,
        upCffDeposit = PosDeposit,
        UpCffDepositTmp = PosDepositTmp,
        UpCffDeskBooking = BookingDesk,
        upCffDeskMaster = PosMaster,
        upCffDeskSheet = SaleSheetNo,
        upCffPay = PosPay,
        upCffPosDetailSet = PosPrice,
        upCffPosMaster = 900355,
        upCffPosMasterStatic = 900356,
        upCffPosMenu = PosMenu,
        upCffstatues = 900358,
        upCffsupp = SupInfo,
        upCffSysOper = AliSysOper,
        upCffSystem = AliSystem,
        UpCheckNo = 900362,
        UpCloudVipflow = Sortcls,
        upCmpyFlow = CmpyFlow,
        upCmpyPayInfo = PayTmpInfo,
        upCustPermInfo = SysMenu,
        UpDataCloudflow = 900367,
        UpdateUpgrade = Upgrade,
        upDesk = Desk,
        UpdHisSale = DeskStatus,
        upDishVoid = DeskRoom,
        upDownData = DownData,
        UpdPosTips = PosSaleDesk,
        UpgradeSQL = Upgrade,
        UpItemImg = 900375,
        upItemSize = ItemSize,
        UpKanban_master = BrandInfo,
        UploadSendTextMessages = SendMessages,
        upMoreMenu = MorePosSale,
        upPosException = PosException,
        upReminderFlow = Reminder,
        upStoreFlow = DealFlow,
        UpSwitchCls = ClsJHInfo,
        upSysJh = SysJh,
        upSysOper = SysOper,
        upUpData = UpData,
        upVipFlow = VipFlow,
        upVipInfo = VipInfo,
        us_bookingdesk_master = BookingDesk,
        us_pos_check = UpCheckNo,
        us_sheet = Sys_sheet_flow,
        us_sysid = Upgrade,
        View_sys_oper = SysOper,
        VIP = VipInfo,
        vip_trading_stampQuery = GiftVoucher,
        VipCardUpdate = VipCard,
        VipChargeWMVip = 900397,
        VipGift = VipIntegralExChange,
        VipOO_master = Oo_master,
        VipType = 900400,
        VPayVipInfo = 900401,
        WCF_ExecSql_Model = SysOper,
        WeCharOrder = 900403,
        Wmtel_Addr = DeliveryAddr,
        Wmtel_Name = DeliveryLastName,
        Wmtel_Tel = Delivery,
        WxDeskNoQuery = WeCharOrder,
        下载数据 = DownData,
        中文编号 = 900409,
        交班列表查询 = 900410,
        会员储值卡使用明细表列名 = 900411,
        会员储值卡售卡明细 = 900412,
        会员扣款 = 900413,
        会员查询 = 900414,
        会员结算表 = VipSettle,
        供应商 = 900416,
        分类信息查询 = ClsInfo,
        升级交班列表查询 = 900418,
        名称 = 900419,
        品屿同步程序查询 = 900420,
        客户端_订单表_ID = 900421,
        市场_系统基础查询 = System,
        市场_系统基础查询本地POS = LocalSystem,
        市调_对象存储管理 = SysJh,
        市调_系统基础查询云盘 = AliSystem,
        最后修改时间 = 900426,
        机构 = 900427,
        条件查询商品分类 = ClsInfo,
        条件查询菜品档案信息_菜品档口 = ItemInfo,
        查询门店经营参数 = BranchInfo,
        查询门店隐藏的分类 = ClsJHInfo,
        桌台查询 = 900432,
        点菜_点菜列表信息 = 900433,
        点菜_点菜明细信息 = 900434,
        用户会员挂账信息 = VipDebt,
        礼券结算 = 900436,
        系统升级版本 = 900437,
        综合查询从数组 = ClsInfo,
        获取广告资源 = Advertisement,
        订单查询 = 900440,
        订货查询 = 900441,
        预览界面 = 900442,
        _100106 = BranchInfo,
        _100119 = System,
        _100125 = SysOper,
        Api100101 = bi_cls,
        Api400104 = bi_item,
        app400104 = bi_item,
        bi_cookroom = CookStatus,
        L900100 = bi_branch_20,
        m100101 = bi_cls,
        m100105 = bi_sup,
        MenuqueryPicDown_100140 = 900453,
        MenuqueryPicList_100139 = ItemImg,
        MenuquerySal_400104 = ItemInfo,
        p900100 = 900456,
        Pay_Type = 900457,
        pos_depositTmp = PosDepositTmp,
        pos_pay = PosPay,
        pos_printdetail = PrintDetail,
        pos_printmaster = PrintMaster,
        posSaleDesk = 900462,
        Q400104 = ItemInfo,
        qm100106 = BranchInfo,
        qm100119 = System,
        qm100125 = SysOper,
        qm100167 = LocalSystem,
        Query100111 = PosSale,
        Query100120 = DistPrc,
        Query100123 = PosPrice,
        S100108 = 900471,
        Sys_Code = SysCode,
        sys_oper = 900473,
        upCffpay = SheetNo,
        upItemImg = ItemImg,
        vipflow = 900476,
    }
}
