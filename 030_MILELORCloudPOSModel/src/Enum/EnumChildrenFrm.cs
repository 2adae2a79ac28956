namespace MILELOR.Cloud.POS.Model.Enum
{
    using System;

    /// <summary>
    /// None is 0, so a default value means no child form. The rest number in order, so new forms
    /// should be appended at the end.
    /// </summary>
    public enum EnumChildrenFrm
    {
        None,
        FrmSaleMan,
        FrmStock,
        FrmSlae,
        FrmSetup,
        FrmVipQuery,
        FrmReturnGoods,
        FrmReturn,
        ResetSale,
        DealNow,
        DealOff,
        FrmLock,
        DownLoad,
        Updata,
        OpenMoenyBox,
        OpenMgr,
        ScoeExchange,
        BiItemInfo,
        Exit,
        ShopOrder,
        AliRecharge,
        WeiXinRecharge,
        PanDian,
        Barcode,
        LabelCode,
        Weight,
        DealOffQuery,
        FrmVipStorIns,
        FrmVipStorOut,
        FrmIdCheck,
        FrmRetrive,
        FrmOrderGoods,
        FrmPickUpGoods,
        FrmChangeGoods,
        FrmChangePrice,
        FrmLqPublic,
        FrmRemark,
        FrmDiscount,
        FrmItemDetail,
        More,
        // 042 UCtrlSaleNew's 更多 button opens the More screen under this name.
        FrmMore = More
    }
}
