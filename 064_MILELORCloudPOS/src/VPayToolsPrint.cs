using MILELOR.Cloud.POS.Model;

namespace MILELOR.Cloud.POS
{
    /// <summary>
    /// 促销标识
    /// </summary>
    public enum DisType : byte
    {
        /// <summary>
        /// The type is byte-backed, so the underlying values must stay within 0 to 255. None is 0,
        /// which is also the value a field of this type holds when it is never assigned.
        /// </summary>
        None = 0,

        /// <summary>
        /// 折扣
        /// </summary>
        Discount = 1,

        /// <summary>
        /// 变价
        /// </summary>
        Price = 2,

        /// <summary>
        /// 取消促销
        /// </summary>
        CancelDis = 3,

        /// <summary>
        /// Every member has an explicit value, so members can be reordered or added without
        /// changing the number of any existing one.
        /// </summary>
        YHAmt = 4
    }
    /// <summary>
    /// 执行的主窗体功能编号
    /// </summary>
    public enum ChildrenFrm
    {
        /// <summary>
        /// Only None has an explicit value, so every later member's number comes from its position.
        /// Inserting, removing or reordering a member changes the number of every member after it.
        /// </summary>
        None = 0,

        /// <summary>
        /// 输入柜员号
        /// </summary>
        FrmSaleMan,

        /// <summary>
        /// 查询库存量
        /// </summary>
        FrmStock,

        /// <summary>
        /// 查询销售信息
        /// </summary>
        FrmSlae,

        /// <summary>
        /// POS系统参数设置
        /// </summary>
        FrmSetup,

        /// <summary>
        /// 查询会员信息
        /// </summary>
        FrmVipQuery,

        /// <summary>
        /// 退货
        /// </summary>
        FrmReturnGoods,

        /// <summary>
        /// 挂单退货
        /// </summary>
        FrmReturn,

        /// <summary>
        /// 撤单
        /// </summary>
        ResetSale,

        /// <summary>
        /// 整单折扣
        /// </summary>
        DealNow,

        /// <summary>
        /// 挂起
        /// </summary>
        DealOff,

        /// <summary>
        /// 系统锁定
        /// </summary>
        FrmLock,

        /// <summary>
        /// 下载
        /// </summary>
        DownLoad,

        /// <summary>
        /// 更新
        /// </summary>
        Updata,

        /// <summary>
        /// 钱箱管理
        /// </summary>
        OpenMoenyBox,

        /// <summary>
        /// 柜组管理
        /// </summary>
        OpenMgr,

        ScoeExchange,

        BiItemInfo,

        Exit,

        /// <summary>
        /// 保存关闭订单
        /// </summary>
        ShopOrder,

        /// <summary>
        /// 支付宝充值
        /// </summary>
        AliRecharge,

        /// <summary>
        /// 微信充值
        /// </summary>
        WeiXinRecharge,

        /// <summary>
        /// 盘点
        /// </summary>
        PanDian,

        /// <summary>
        /// 条码打印
        /// </summary>
        Barcode,

        /// <summary>
        /// 标签打印
        /// </summary>
        LabelCode,

        Weight,

        /// <summary>
        /// 挂单查询
        /// </summary>
        DealOffQuery,

        FrmVipStorIns,

        FrmVipStorOut,

        FrmIdCheck,

        /// <summary>
        /// 积分换购
        /// </summary>
        FrmRetrive,

        /// <summary>
        /// 店员下单
        /// </summary>
        FrmOrderGoods,

        /// <summary>
        /// 预约提货
        /// </summary>
        FrmPickUpGoods,

        FrmChangeGoods,

        FrmChangePrice,

        FrmLqPublic,

        FrmNewGoods,

        /// <summary>
        /// Kind help
        /// </summary>
        FrmHelp,

        FrmDiscount,

        FrmChange,

        FrmSave,

        FrmVip,

        FrmGive,

        FrmInputVipNo,

        FrmItemRemark,

        /// <summary>
        /// 挂单
        /// </summary>
        DealDown,

        PrintInvoinceQrCode,

        VipInfoDalneNia,                    //新增查询会员

        DelItem,

        BSFunc,
        /// <summary>
        /// 零码销售
        /// </summary>
        ZoreCode,

        /// <summary>
        /// 茅台促销商品切换规格
        /// </summary>
        Qyj,

        AddReMark,

        BuyInBound,

        BuyOutBound,
        /// <summary>
        /// This member follows BuyOutBound directly with no blank line, but it still takes the next
        /// sequential number like the others.
        /// </summary>
        VPayOrder,

        /// <summary>
        /// 打印赠卡卡面
        /// </summary>
        PrintZKM,

        /// <summary>
        /// Adding a member here at the end keeps the numbers of all existing members unchanged.
        /// </summary>
        DayReport,
        // 055's sale screens open the sale query (FrmNewSaleQuery) as FrmSale and the gift
        // token (FrmGiftToken, grant AY as 064's FrmLqPublic) as FrmToken.
        FrmSale = FrmSlae,
        FrmToken = FrmLqPublic
    }


}
