namespace MILELOR.Food.POS.ServiceModel.Enum
{
    /// <summary>
    /// 通用查询枚举
    /// </summary>
    public enum pubQueryModel
    {
        /// <summary>
        /// 供应商信息类
        /// </summary>
        SupInfo = 100105,
        /// <summary>
        /// 分类信息类
        /// </summary>
        ClsInfo = 100101,
        /// <summary>
        /// 客户消息信息类
        /// </summary>
        CustInfo = 10000,
        /// <summary>
        /// 门店信息类
        /// </summary>
        BranchInfo = 100106,
        /// <summary>
        /// 操作员信息类
        /// </summary>
        OperInfo = 0300101,
        /// <summary>
        /// 营业员信息类
        /// </summary>
        SaleMan = 0300102,
        /// <summary>
        /// 部门机构信息类
        /// </summary>
        BranchJg = 900100,
        /// <summary>
        /// 销售区域
        /// </summary>
        SaleArea = 0400101,
        /// <summary>
        /// 销售区域-房间
        /// </summary>
        DeskRoom = 0400102,
        /// <summary>
        /// 销售房间-类型
        /// </summary>
        DeskRoomType = 0400103,
        /// <summary>
        /// 销售-商品
        /// </summary>
        ItemInfo = 0400104,
        /// <summary>
        /// 品牌类
        /// </summary>
        BrandInfo = 100107,
        /// <summary>
        /// 支付类型
        /// </summary>
        PayType = 100108,
        /// <summary>
        /// 桌台状态
        /// </summary>
        DeskStatus = 100109,
        /// <summary>
        /// posSalesDesk
        /// </summary>
        PosSaleDesk = 100110,
        /// <summary>
        /// posSales
        /// </summary>
        PosSale = 100111,
        /// <summary>
        /// posDetailce
        /// </summary>
        PosDetailce = 100112,
        /// <summary>
        /// posSaleDeskFlow
        /// </summary>
        PosSaledeskFlow = 100113,
        /// <summary>
        /// 套餐
        /// </summary>
        Deal = 100114,
        /// <summary>
        /// 套餐明细
        /// </summary>
        DealOff = 100115,
        /// <summary>
        /// 相关口味
        /// </summary>
        Taste = 100116,
        /// <summary>
        /// 商品与口味关系
        /// </summary>

        ItemTaste = 100117,
        /// <summary>
        /// 商品即时库存
        /// </summary>
        ItemStock = 100118,
        /// <summary>
        /// 系统变量信息
        /// </summary>
        System = 100119,
        /// <summary>
        /// 门店商品价格信息
        /// </summary>
        BranchPrc = 100120,
        /// <summary>
        /// 单号类型信息
        /// </summary>
        SheetNo = 100121,
        /// <summary>
        /// 经营平台信息
        /// </summary>
        SysCode = 100122,
        /// <summary>
        /// 即时价
        /// </summary>
        PosPrice = 100123,
        /// <summary>
        /// 收款机
        /// </summary>
        SysJh = 100124,
        /// <summary>
        /// 系统日志
        /// </summary>
        SysOper = 100125,
        /// <summary>
        /// 系统消息
        /// </summary>
        ItemNothing = 100126,
        /// <summary>
        /// 会员接口
        /// </summary>
        VipInfo = 100127,
        /// <summary>
        /// 手持数据库下载
        /// </summary>
        DownData = 100128,
        /// <summary>
        /// 上传手持数据
        /// </summary>
        UpData = 100129,
        /// <summary>
        /// No description given. The number is the stable identifier.
        /// </summary>
        Cmpy = 100130,
        SysMenu = 100131,
        /// <summary>
        /// vipFlow
        /// </summary>
        VipFlow = 100132,
        /// <summary>
        /// vipSparegive
        /// </summary>
        VipSpareGive = 100133,
        /// <summary>
        /// 销售查询--出品
        /// </summary>
        ItemDetail = 100134,
        /// <summary>
        /// 销售查询--消费
        /// </summary>
        ItemcsDetail = 100135,
        /// <summary>
        /// 订单-出品提醒
        /// </summary>
        Reminder = 100136,
        /// <summary>
        /// 企业通-记录表
        /// </summary>
        CmpyFlow = 100137,
        /// <summary>
        /// 规格
        /// </summary>
        ItemSize = 100138,
        /// <summary>
        /// 菜谱图片
        /// </summary>
        ItemImg = 100139,
        /// <summary>
        /// 菜品服务图片
        /// </summary>
        ItemSerImg = 100140,
        /// <summary>
        /// 操作日志
        /// </summary>
        OperateLog = 100141,
        /// <summary>
        /// 企业通-异常
        /// </summary>
        PosException = 100142,
        /// <summary>
        /// 厨师
        /// </summary>
        CookStatus = 100143,
        /// <summary>
        /// 打印信息表
        /// </summary>
        PrintInfo = 100144,
        /// <summary>
        /// 打印明细
        /// </summary>
        PrintDetail = 100145,
        /// <summary>
        /// 会员指定卡
        /// </summary>
        VipCard = 100146,
        /// <summary>
        /// 冲帐
        /// </summary>
        OtherPay = 100147,
        /// <summary>
        /// 打印主单
        /// </summary>
        PrintMaster = 100148,
        /// <summary>
        /// 打印是哟
        /// </summary>
        PrintDetailTaste = 100149,
        /// <summary>
        /// 门店菜单
        /// </summary>
        PosMenu = 100150,
        /// <summary>
        /// 门店主信息
        /// </summary>
        PosMaster = 100151,
        /// <summary>
        /// 套餐明细
        /// </summary>
        DealFlow = 100152,
        /// <summary>
        /// 支付明细
        /// </summary>
        PayInfo = 100153,
        /// <summary>
        /// 配送下单
        /// </summary>
        Delivery = 100154,
        /// <summary>
        /// 配送填地址
        /// </summary>
        DeliveryAddr = 100155,
        /// <summary>
        /// 配送留言
        /// </summary>
        DeliveryLastName = 100156,
        /// <summary>
        /// 获取单号
        /// </summary>
        SaleSheetNo = 100157,
        /// <summary>
        /// 获取序号
        /// </summary>
        RowNumber = 100158,
        /// <summary>
        /// 排序
        /// </summary>
        Sortcls = 100159,
        /// <summary>
        /// 消息
        /// </summary>
        SendMessages = 100160,
        /// <summary>
        /// 支付宝-微信客户端
        /// </summary>
        AliSysOper = 100161,
        /// <summary>
        /// 支付宝-微信 客户端信息
        /// </summary>
        AliSystem = 100162,
        /// <summary>
        /// 幻刺表
        /// </summary>
        HCFlow = 100163,
        /// <summary>
        /// 烹饪方式
        /// </summary>
        CookStyle = 100164,
        /// <summary>
        /// 可冲值金额
        /// </summary>
        VipAmt = 100165,
        /// <summary>
        /// 企业通-口味
        /// </summary>
        AliDeal = 100166,
        /// <summary>
        /// 客户端配置
        /// </summary>
        LocalSystem = 100167,
        /// <summary>
        /// 自动沽清
        /// </summary>
        AutomaticOrder = 100168,
        /// <summary>
        /// 检查版本更新
        /// </summary>
        Upgrade = 100169,
        /// <summary>
        /// 云打印升级
        /// </summary>
        YDUpgrade = 100170,
        /// <summary>
        /// 三方支付-门店接口
        /// </summary>
        SysAliJh = 100171,
        /// <summary>
        /// 扫会员充值
        /// </summary>
        VipPay = 100172,
        /// <summary>
        /// No description given. Keep the value fixed, since queries are matched by number.
        /// </summary>
        Android = 100173,
        /// <summary>
        /// 广告
        /// </summary>
        Advertisement = 100174,
        /// <summary>
        /// 服务费 81 招银
        /// </summary>
        Service = 100175,
        /// <summary>
        /// 折扣选择
        /// </summary>
        Discount = 100176,
        /// <summary>
        /// 返回到主界面操作员
        /// </summary>
        VipRetu = 100177,
        /// <summary>
        /// 营销活动
        /// </summary>
        PromotionInfo = 100178,
        /// <summary>
        /// 赊账
        /// </summary>
        VipDebt = 100179,
        /// <summary>
        /// 会员消费
        /// </summary>
        VipSettle = 100180,
        /// <summary>
        /// 礼品券
        /// </summary>
        GiftVoucher = 100181,
        /// <summary>
        /// 积分兑换
        /// </summary>
        VipIntegralExChange = 100182,
        /// <summary>
        /// oo_master
        /// </summary>
        Oo_master = 100183,
        /// <summary>
        /// sys_sheet_flow
        /// </summary>
        Sys_sheet_flow = 100184,
        /// <summary>
        /// 预约台
        /// </summary>
        BookingDesk = 100185,
        /// <summary>
        /// 预约台
        /// </summary>
        Storage = 100186,
        /// <summary>
        /// 简易报表
        /// </summary>
        SimpleReport = 100187,
        /// <summary>
        /// 检查版本是否到日期
        /// </summary>
        CheckCode = 100188,
        /// <summary>
        /// 类型
        /// </summary>
        MenuType = 100189,
        /// <summary>
        /// 配置
        /// </summary>
        LocalConfig = 100190,
        /// <summary>
        /// 配置
        /// </summary>
        PosDeposit = 100191,
        /// <summary>
        /// 配置
        /// </summary>
        StockRKSheet = 100192,
        /// <summary>
        /// 微信-支付宝支付
        /// </summary>
        VpaySheet = 100193
    }
}
