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
        NewOrder = NewSheet
    }
}
