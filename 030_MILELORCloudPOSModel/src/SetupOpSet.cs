namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 更多设置-->>操作设置(Config.xml)
    /// </summary>
    public class SetupOpSet
    {
        public bool AllowReVipDebt { get; set; }
        public bool DisPaly_VipInfo { get; set; }
        public bool Display_SaleDetail { get; set; }
        public bool IsAIChoiceCodeType { get; set; }
        public bool IsAISearchLike { get; set; }
        public bool IsAllCookies { get; set; }
        public bool IsAllowChgSearchType { get; set; }
        public bool IsAllowEditPrice_Weight { get; set; }
        public bool IsAllowEditWight_Weight { get; set; }
        public bool IsAllowVipPay { get; set; }
        public bool IsAmtAddComma { get; set; }
        public bool IsAuths { get; set; }
        public bool IsAutoDeleteSet { get; set; }
        public bool IsAutoDeleteTip { get; set; }
        public bool IsAutoDownload { get; set; }
        public bool IsAutoSetLocalTime { get; set; }
        public bool IsAutoShopNotify { get; set; }
        public bool IsAutoShowSoreExchange { get; set; }
        public bool IsBarcodeCheckout { get; set; }
        public bool IsBatChangePri { get; set; }
        public bool IsCXClothNotCM { get; set; }
        public bool IsCalculatePrice { get; set; }
        public bool IsChoiceCodeType { get; set; }
        public bool IsClickItemChooseUnit { get; set; }
        public bool IsCloseWindows { get; set; }
        public bool IsCtrlHomeTray { get; set; }
        public bool IsDealOffShutDownWin { get; set; }
        public bool IsDisHideVipName { get; set; }
        public bool IsDisHideVipNo { get; set; }
        public bool IsDisVertical { get; set; }
        public bool IsGetXCXOrder { get; set; }
        public bool IsGiveItemOnlyRow { get; set; }
        public bool IsHandWrite { get; set; }
        public bool IsItem { get; set; }
        public bool IsItemCls { get; set; }
        public bool IsItemSort { get; set; }
        public bool IsJFNumFixOne { get; set; }
        public bool IsListenPayTime { get; set; }
        public bool IsMLByRetGoods { get; set; }
        public bool IsMainTopMost { get; set; }
        public bool IsMoveUserItemToLast { get; set; }
        public bool IsNewCustomPayOnlySel { get; set; }
        public bool IsNewRetGoods { get; set; }
        public bool IsOnlyPYMSelectCZ { get; set; }
        public bool IsOnlySelectCZ { get; set; }
        public bool IsOpenBK { get; set; }
        public bool IsOpenPL { get; set; }
        public bool IsOpenPayTime { get; set; }
        public bool IsOpenVoice { get; set; }
        public bool IsPYMCZJFFrond { get; set; }
        public bool IsPYMFirstShowCZ { get; set; }
        public bool IsPYMOnlyCls { get; set; }
        public bool IsPayTimeout { get; set; }
        public bool IsPrintDealOff { get; set; }
        public bool IsPrintPendingOrder { get; set; }
        public bool IsPrintVipDealOff { get; set; }
        public bool IsReadCardOnPay { get; set; }
        public bool IsRealSpec { get; set; }
        public bool IsRealTimeQuery { get; set; }
        public bool IsRemoteSaveSale { get; set; }
        public bool IsSaleMan { get; set; }
        public bool IsSechItemMoreShowWin { get; set; }
        public bool IsSetNumFor1 { get; set; }
        public bool IsShowCarItemSubNo { get; set; }
        public bool IsShowInputBarCode { get; set; }
        public bool IsShowItemOrg { get; set; }
        public bool IsShowItemPic { get; set; }
        public bool IsShowItemSize { get; set; }
        public bool IsShowKBAlways { get; set; }
        public bool IsShowMainTaste { get; set; }
        public bool IsShowOrderNum { get; set; }
        public bool IsShowSaleOrderNum { get; set; }
        public bool IsShowSelfImg { get; set; }
        public bool IsShowStockPC { get; set; }
        public bool IsShowStopItem { get; set; }
        public bool IsShowVipChangePayForm { get; set; }
        public bool IsShowVipPayForm { get; set; }
        public bool IsShowVipRebate { get; set; }
        public bool IsShowZL { get; set; }
        public bool IsShowZeroItem { get; set; }
        public bool IsSour { get; set; }
        public bool IsStock { get; set; }
        public bool IsTJDBOnlyShowMain { get; set; }
        public bool IsTJDBPrintDetail { get; set; }
        public bool IsTipFreeSpace { get; set; }
        public bool IsTwoCls { get; set; }
        public bool IsUploadData { get; set; }
        public bool IsUseBwPayLocal { get; set; }
        public bool IsUseDZPayType { get; set; }
        public bool IsUserDis { get; set; }
        public bool IsVoiceSearchItem { get; set; }
        public bool IsWeightCodeOrgPri { get; set; }
        public bool Isshowfk { get; set; }
        public bool NewCusPayIsOK { get; set; }
        public bool NotShowCls { get; set; }
        public bool OnlyVipInfoAutoEnter { get; set; }
        public bool PYMRealQuery { get; set; }
        public bool QuerySaleRePay { get; set; }
        public bool SpareZeroIsInputPwd { get; set; }

        /// <summary>
        /// 客显尺寸
        /// </summary>
        public int DisPaly_X { get; set; } = 1024;
        public int DisPaly_Y { get; set; } = 768;
        public int AutoCloseFrmTime { get; set; }
        public int AutoDownloadNum { get; set; }
        public int AutoFormCloseTime { get; set; }
        public int BarCodeSubstring { get; set; }
        public int CardMold { get; set; }
        public int DelBakDataDay { get; set; }
        public int DelLogFileDay { get; set; }
        public int KBRowPercent { get; set; } = 100;
        public int ListenPayTime { get; set; }
        public int LockTime { get; set; }
        public int Main_LeftWidth { get; set; }
        public int NumOrAmt { get; set; }
        public int OrderPrintNum { get; set; }
        public int PYMHotCKDay { get; set; }
        public int PayTime { get; set; }
        public int PosMainKeyboardStyle { get; set; }
        public int PosMainStyle { get; set; }
        public int PosSelfCashMainStyle { get; set; }
        public int ScanRule { get; set; }
        public int ShopTime { get; set; }
        public int SysVoiceIndex { get; set; }
        public int TipFreeSpace { get; set; }
        public int VipInsPNum { get; set; }
        public int VipStorePNum { get; set; }

        public string IDCardReader { get; set; }
        public string LastVipTypeName { get; set; }
        public string NewTouchClsFont { get; set; }
        public string SelfImgUrl { get; set; }
        public string SerialPort { get; set; }
        public string SoundPath { get; set; }
        public string SysVoice { get; set; }
        public string ThemeName { get; set; }
        public string XzbPortName { get; set; }
        public string XzbRate { get; set; }
        public string queryType { get; set; }

        // Options of 042's settings screen (FrmSetupNew, panelSetupOPNew) that no original
        // member holds; each is named after its checkbox or list.
        /// <summary>显示折扣金额计算规则</summary>
        public bool IsShowOrgAmt { get; set; }
        /// <summary>会员储值时重算</summary>
        public bool IsVipPayReCalc { get; set; }
        /// <summary>拼音码启用热度排序(参考天数 PYMHotCKDay)</summary>
        public bool IsPYMHot { get; set; }
        /// <summary>实名认证方式(0 身份证认证,1 电话认证)</summary>
        public int Identification { get; set; }
        /// <summary>模糊检索优先特价打包商品</summary>
        public bool IsLikeSeachPack { get; set; }
        /// <summary>可发行还未到开始有效期的礼券</summary>
        public bool IsSendLQAdvance { get; set; }
        /// <summary>支付时自动充值后支付</summary>
        public bool IsVipCZAutoRePay { get; set; }
        /// <summary>启用储值欠款</summary>
        public bool IsVipDebt { get; set; }
        /// <summary>新支付左侧显示</summary>
        public bool IsCusPayShowLeft { get; set; }
        /// <summary>显示秤重商品小票标记</summary>
        public bool IsShowItemWeightFlag { get; set; }
        /// <summary>播放本地视频</summary>
        public bool IsMedia { get; set; }
        /// <summary>本地视频路径</summary>
        public string MediaUrl { get; set; }
        /// <summary>显示商品全名(否则显示商品简称)</summary>
        public bool IsFullName { get; set; }
        /// <summary>商品列表模式(0 一行六列 ... 3 一行三列)</summary>
        public int ItemMode { get; set; }
        /// <summary>快餐版结算界面收款排版(0 版式一,1 版式二)</summary>
        public int PayTheme { get; set; }
        /// <summary>商品名称字体</summary>
        public string ItemNameFont { get; set; }
        /// <summary>积分为0时弹出确认框</summary>
        public bool IsZoreJF { get; set; }
    }
}
