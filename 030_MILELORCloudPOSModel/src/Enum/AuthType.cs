namespace MILELOR.Cloud.POS.Model.Enum
{
    using System.ComponentModel;

    /// <summary>
    /// Permission kinds whose values run from 0 in declaration order. Inserting a member shifts
    /// every later value, including any stored permission. The Description holds the display text
    /// for each permission.
    /// </summary>
    public enum AuthType
    {
        [Description("修改数量")]
        CutQty,
        [Description("前台收银")]
        PosSale,
        [Description("重打小票")]
        RePrint,
        [Description("前台交班")]
        PosDeal,
        [Description("参数设置")]
        SetUp,
        [Description("查询销售")]
        SaleQuery,
        [Description("会员消费")]
        VipPay,
        [Description("整单打折,最小折扣")]
        SheetDisCount,
        [Description("选营业员")]
        OperChoose,
        [Description("修改价格")]
        UpPrice,
        [Description("单品打折,最小折扣")]
        ItemDisCount,
        [Description("开钱箱")]
        OpenMoenyBox,
        [Description("挂单取单")]
        FetchSheet,
        [Description("商品退货")]
        ReturnItem,
        [Description("赠送")]
        GiveItem,
        [Description("库存查询")]
        StockQuery,
        [Description("前台清除数据")]
        ClearData,
        [Description("查看前台商品信息")]
        BiItemInfo,
        [Description("不打印交班金额")]
        NotPrintDealAmt,
        [Description("查看前台商品进价")]
        CheckItemInPrice,
        [Description("积分加减权限")]
        VipIntegralAddCut,
        [Description("储值加减")]
        VipSpare_amt,
        [Description("重新开单")]
        NewSheet,
        [Description("删除商品")]
        DelItem,
        [Description("换菜")]
        ExChangeItem,
        [Description("免单")]
        FreeSheet,
        [Description("交班查询")]
        DealQuery,
        [Description("查询所有机构库存")]
        QAllBranchStock,
        [Description("删除挂单")]
        DelFetchSheet,
        [Description("修改会员")]
        VipUpdate,
        [Description("微信支付失败, 强制付款")]
        EnforcePay,
        [Description("新增会员")]
        VipAdd,
        [Description("手动抹零,最多抹零")]
        ManualMl,
        [Description("商品取货")]
        VipStorOut,
        [Description("礼券发行")]
        LQPublic,
        [Description("商品暂存")]
        VipStorIns,
        [Description("按单退货")]
        RefundSheet,
        [Description("商品调价")]
        ChangePrice,
        [Description("客户订货")]
        CustomerBooking,
        [Description("客户取货")]
        CustomerTake,
        [Description("客户换购")]
        CustomerChange,
        [Description("修改金额")]
        IsAlterAmt,

        // ---- Names the Cloud order panels (042 UCtrlOrderNew, UCtrlOrderTmp) check before opening a
        // new order: the same permission as NewSheet (重新开单).
        xsd_new = NewSheet,
        NewOrder = NewSheet,
        // ---- 064's NewFrmMain (FrmMoreControll, NewFrmMainOrderList) asks for these permissions by
        // the action it opens; each is the one 064's FrmMain asks for the same window (by its code:
        // 日结 and 交班 A3, 交班汇总 AQ, 退货 AD, 整单取消 AM, 礼券 AY, ...) or that its text names.
        FormMainAuthNewOrder = NewSheet,
        FormMainAuthStamp = LQPublic,
        交班报表 = DealQuery,
        会员暂存 = VipStorIns,
        会员暂存提货 = VipStorOut,
        单品实退 = ReturnItem,
        单据退货 = RefundSheet,
        商品档案 = BiItemInfo,
        商品调价 = ChangePrice,
        库存查询 = StockQuery,
        当前日结 = PosDeal,
        打开钱箱 = OpenMoenyBox,
        换购 = CustomerChange,
        提货 = CustomerTake,
        整单取消 = NewSheet,
        整单折扣 = SheetDisCount,
        礼券兑换 = LQPublic,
        订货 = CustomerBooking,
        销售单查询 = SaleQuery
    }
}
