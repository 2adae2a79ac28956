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
        SupInfo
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
        Increment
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
        IpPost = 6//网口供电打印机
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
        Big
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
        Call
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
        VipPay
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
    }
}
