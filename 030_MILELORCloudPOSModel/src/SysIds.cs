/*
 * Name table for system parameters: each public static readonly string is a key under which a
 * parameter is stored or looked up, and the class has no other members or logic. Apart from four
 * numeric keys, every value spells out its own field name with the same letter case. The
 * identifier and the stored key therefore only stay alike if both are edited together. Field names
 * are unique within a class, so no two fields here carry the same key.
 */
namespace MILELOR.Cloud.POS.Model
{
    /// <summary>
    /// 系统参数ID列表
    /// </summary>
    public static class SysIds
    {
        /// <summary>
        /// Declared static readonly rather than const, so the string is read from this assembly at
        /// run time instead of being copied into each caller at compile time. For that reason these
        /// keys cannot serve as switch case labels, attribute arguments or optional-parameter
        /// defaults, which all need constants.
        /// </summary>
        public static readonly string POSDYTGQ = "POSDYTGQ";
        /// <summary>
        /// Reading any field here runs the class's type initializer, which assigns all of them at
        /// once. After that ordinary code cannot reassign them, so concurrent readers see the same
        /// strings.
        /// </summary>
        public static readonly string PosVipPrecise = "PosVipPrecise";
        /// <summary>
        /// Begins with the whole of the CanSellNoCodeItem key, so a lookup has to compare entire
        /// strings. A StartsWith or Contains test for the shorter key also matches this one.
        /// </summary>
        public static readonly string CanSellNoCodeItemNum = "CanSellNoCodeItemNum";
        public static readonly string IsVIPCZAutoSetQK = "IsVIPCZAutoSetQK";
        public static readonly string IsExitDealMsg = "IsExitDealMsg";
        public static readonly string IsPYPByKey = "IsPYPByKey";
        public static readonly string POSSheetEndSubRule = "POSSheetEndSubRule";
        /// <summary>
        /// Start of a run in ordinal order: keys that begin with an uppercase letter come first,
        /// through YYYTiChengLv, then the lowercase ones from ad_pwd on. The seven keys above and
        /// IsPOSCheckSpareAmt sit outside that order, which has no effect at run time.
        /// </summary>
        public static readonly string AddICDefVipNo = "AddICDefVipNo";
        public static readonly string AddURL = "AddURL";
        /// <summary>
        /// Like every field here, this holds only the name of a parameter, never the parameter's
        /// own value, which has to be fetched under this key.
        /// </summary>
        public static readonly string AliPayMerPrivate = "AliPayMerPrivate";
        public static readonly string AliPayMerPublic = "AliPayMerPublic";
        /// <summary>
        /// Differs from AliPayMerPublic above only by the missing Mer; neither is a prefix of the
        /// other, and each names its own parameter.
        /// </summary>
        public static readonly string AliPayPublic = "AliPayPublic";
        public static readonly string AliyAppCode = "AliyAppCode";
        public static readonly string AliyAppId = "AliyAppId";
        public static readonly string AliyPayCarId = "AliyPayCarId";
        public static readonly string AliyVer = "AliyVer";
        public static readonly string BNSendMSG = "BNSendMSG";
        public static readonly string CanPDJDownInPrc = "CanPDJDownInPrc";
        public static readonly string CanSellCreateItem = "CanSellCreateItem";
        public static readonly string CanSellNoCodeItem = "CanSellNoCodeItem";
        public static readonly string CardCheckPwd = "CardCheckPwd";
        public static readonly string CheckBarCodeLast = "CheckBarCodeLast";
        public static readonly string CustAutoFillPayamt = "CustAutoFillPayamt";
        public static readonly string CustSettleDate = "CustSettleDate";
        public static readonly string CustSettleOnlyOperID = "CustSettleOnlyOperID";
        public static readonly string ExePOSOneSheetItem = "ExePOSOneSheetItem";
        public static readonly string GetZCItemToYiDi = "GetZCItemToYiDi";
        public static readonly string HasGdNoDeal = "HasGdNoDeal";
        public static readonly string HeziCode = "HeziCode";
        public static readonly string HeziID = "HeziID";
        public static readonly string HeziKey = "HeziKey";
        public static readonly string InStockSupHaveRO = "InStockSupHaveRO";
        /// <summary>
        /// Extends the InStockSupHaveRO key by four letters and is 20 characters long, the greatest
        /// length of any key in this class. The exact 20-character string is what has to match, not
        /// a fuller spelling of it.
        /// </summary>
        public static readonly string InStockSupHaveROShee = "InStockSupHaveROShee";
        public static readonly string InputItemRet = "InputItemRet";
        public static readonly string InputVipNoTime = "InputVipNoTime";
        public static readonly string IsActivateShop = "IsActivateShop";
        public static readonly string IsBNPC = "IsBNPC";
        public static readonly string IsBWPayVIP = "IsBWPayVIP";
        public static readonly string IsByInSheetRet = "IsByInSheetRet";
        /// <summary>
        /// Extends IsByInSheetRet above. The two are separate keys, and only whole-string
        /// comparison keeps a lookup of one from also hitting the other.
        /// </summary>
        public static readonly string IsByInSheetReturn = "IsByInSheetReturn";
        public static readonly string IsCGInApprToSupSett = "IsCGInApprToSupSett";
        public static readonly string IsCGInBySellSheet = "IsCGInBySellSheet";
        public static readonly string IsCGInBySellSup = "IsCGInBySellSup";
        public static readonly string IsCGNoSellNotIn = "IsCGNoSellNotIn";
        public static readonly string IsCXMoreDiscount = "IsCXMoreDiscount";
        public static readonly string IsCheckStock = "IsCheckStock";
        public static readonly string IsCloudItem = "IsCloudItem";
        public static readonly string IsDownSpec = "IsDownSpec";
        public static readonly string IsGJMoreDiscount = "IsGJMoreDiscount";
        public static readonly string IsHasBNSheet = "IsHasBNSheet";
        public static readonly string IsHasBNZaitu = "IsHasBNZaitu";
        public static readonly string IsInputDeskNo = "IsInputDeskNo";
        public static readonly string IsInputShowStock = "IsInputShowStock";
        public static readonly string IsInputVIPPwd = "IsInputVIPPwd";
        public static readonly string IsLockOrg_sheet = "IsLockOrg_sheet";
        public static readonly string IsMoneyRudPriceAmt = "IsMoneyRudPriceAmt";
        public static readonly string IsMoneyZero = "IsMoneyZero";
        public static readonly string IsMoreDiscount = "IsMoreDiscount";
        public static readonly string IsMustByInSheetRet = "IsMustByInSheetRet";
        /// <summary>
        /// Same pattern as the pair above: IsMustByInSheetRet is a prefix of this 20-character key,
        /// so only full-string equality tells the two apart.
        /// </summary>
        public static readonly string IsMustByInSheetRetur = "IsMustByInSheetRetur";
        public static readonly string IsNoAllPDItemCanSell = "IsNoAllPDItemCanSell";
        public static readonly string IsNoMsgOverNum = "IsNoMsgOverNum";
        public static readonly string IsNotBNNotPS = "IsNotBNNotPS";
        public static readonly string IsNotPrintDealAmt = "IsNotPrintDealAmt";
        /// <summary>
        /// Close in spelling to IsPDRealQtyUseStockQ below but a different string; a parameter
        /// stored under one is not found under the other.
        /// </summary>
        public static readonly string IsPDRQtyUseStockQty = "IsPDRQtyUseStockQty";
        public static readonly string IsPDRealQtyUseStockQ = "IsPDRealQtyUseStockQ";
        public static readonly string IsPFDisAndDis = "IsPFDisAndDis";
        public static readonly string IsPFMustSelf = "IsPFMustSelf";
        public static readonly string IsPFMustYYY = "IsPFMustYYY";
        public static readonly string IsPFNoSellNotOut = "IsPFNoSellNotOut";
        public static readonly string IsPFNoSellNotQuit = "IsPFNoSellNotQuit";
        public static readonly string IsPFOutBySellSheet = "IsPFOutBySellSheet";
        public static readonly string IsPFQuitBySellSheet = "IsPFQuitBySellSheet";
        public static readonly string IsPISalePric = "IsPISalePric";
        public static readonly string IsPOSMangJiaoBan = "IsPOSMangJiaoBan";
        public static readonly string IsPayHq = "IsPayHq";
        public static readonly string IsPingNet = "IsPingNet";
        public static readonly string IsPosAuthUse = "IsPosAuthUse";
        /// <summary>
        /// The text PosChgAmt occurs inside both this key and PosChgAmtMin below. Each is a
        /// separate parameter, found only by its whole string.
        /// </summary>
        public static readonly string IsPosChgAmt = "IsPosChgAmt";
        public static readonly string IsPosChgSpareAmt = "IsPosChgSpareAmt";
        public static readonly string IsPosSpecBigItem = "IsPosSpecBigItem";
        /// <summary>
        /// Shares the IsSaleSpec start with the next key and, like it, is 20 characters long; the
        /// two are independent keys.
        /// </summary>
        public static readonly string IsSaleSpecSheetStopO = "IsSaleSpecSheetStopO";
        public static readonly string IsSaleSpecStopOldPrc = "IsSaleSpecStopOldPrc";
        public static readonly string IsScanPay = "IsScanPay";
        /// <summary>
        /// IsScanPay above is a prefix of this key, so a test for IsScanPay by prefix or substring
        /// would pick up this entry too.
        /// </summary>
        public static readonly string IsScanPay_Local = "IsScanPay_Local";
        public static readonly string IsScanVipNo = "IsScanVipNo";
        public static readonly string IsPOSCheckSpareAmt = "IsPOSCheckSpareAmt";
        public static readonly string IsSheetItemInputCanR = "IsSheetItemInputCanR";
        public static readonly string IsSheetItemMaxPrc = "IsSheetItemMaxPrc";
        public static readonly string IsShowStock = "IsShowStock";
        public static readonly string IsSpec100Add1 = "IsSpec100Add1";
        public static readonly string IsSpecGive = "IsSpecGive";
        public static readonly string IsToMsgPMPrc = "IsToMsgPMPrc";
        public static readonly string IsUseBigUnit = "IsUseBigUnit";
        /// <summary>
        /// Differs from the lowercase vipborthdatemsg further down in more than letter case, so
        /// even a case-insensitive lookup keeps the two apart.
        /// </summary>
        public static readonly string IsVipBirthDateMsg = "IsVipBirthDateMsg";
        public static readonly string IsVipFLSave = "IsVipFLSave";
        public static readonly string IsVipFullGive = "IsVipFullGive";
        /// <summary>
        /// IsVipFullGive above is a prefix of this key; each names its own parameter.
        /// </summary>
        public static readonly string IsVipFullGivePlan = "IsVipFullGivePlan";
        public static readonly string IsVipIntDateMsg = "IsVipIntDateMsg";
        public static readonly string IsVipSendSms = "IsVipSendSms";
        public static readonly string IsZKMoreDiscount = "IsZKMoreDiscount";
        public static readonly string ItemBarcodeRep = "ItemBarcodeRep";
        public static readonly string ItemIntegral = "ItemIntegral";
        public static readonly string ItemSubnoUp = "ItemSubnoUp";
        public static readonly string JMDAutoFillPayamt = "JMDAutoFillPayamt";
        public static readonly string JZWebIsVPay = "JZWebIsVPay";
        public static readonly string LessStockOut = "LessStockOut";
        public static readonly string MaxPackVipDiscount = "MaxPackVipDiscount";
        public static readonly string MiImpMoSheet = "MiImpMoSheet";
        public static readonly string MsgContent = "MsgContent";
        public static readonly string MsgDay = "MsgDay";
        public static readonly string NotItemSupInStock = "NotItemSupInStock";
        public static readonly string NotItemSupOutStock = "NotItemSupOutStock";
        public static readonly string OtherInStockPrice = "OtherInStockPrice";
        public static readonly string OtherOutStockPrice = "OtherOutStockPrice";
        public static readonly string OverCredit = "OverCredit";
        public static readonly string OverMaxStockIn = "OverMaxStockIn";
        public static readonly string PFValidDateDefDay = "PFValidDateDefDay";
        public static readonly string POS_SPECREPLACE = "POS_SPECREPLACE";
        public static readonly string PosChgAmtMin = "PosChgAmtMin";
        public static readonly string PosChgSpareAmtMin = "PosChgSpareAmtMin";
        public static readonly string PosItemInfoEditPrc = "PosItemInfoEditPrc";
        public static readonly string PosJustVipCard = "PosJustVipCard";
        public static readonly string PosMustInputItemNo = "PosMustInputItemNo";
        public static readonly string PosMustInputSaleNo = "PosMustInputSaleNo";
        public static readonly string PosMustInputToItem = "PosMustInputToItem";
        public static readonly string PosSaleNewWay = "PosSaleNewWay";
        public static readonly string PosUpPrcJustMan = "PosUpPrcJustMan";
        public static readonly string PrintAllVipName = "PrintAllVipName";
        public static readonly string PvLessInPrice = "PvLessInPrice";
        public static readonly string ScanItemAdd = "ScanItemAdd";
        public static readonly string SearchOthBraSaleVip = "SearchOthBraSaleVip";
        public static readonly string SheetApproveToPrint = "SheetApproveToPrint";
        public static readonly string SheetItemCanRepeat = "SheetItemCanRepeat";
        public static readonly string SheetItemCanSell = "SheetItemCanSell";
        /// <summary>
        /// The mixed case and underscore, as in the two keys after it, are part of the key itself;
        /// under C#'s default string equality Sms_CorpID and sms_corpid are different keys.
        /// </summary>
        public static readonly string Sms_CorpID = "Sms_CorpID";
        public static readonly string Sms_LoginName = "Sms_LoginName";
        public static readonly string Sms_Password = "Sms_Password";
        public static readonly string SpareAmtPayToMsg = "SpareAmtPayToMsg";
        public static readonly string SpecPackClsTop = "SpecPackClsTop";
        public static readonly string SpecPackItemNotVipSp = "SpecPackItemNotVipSp";
        public static readonly string SupAutoFillPayamt = "SupAutoFillPayamt";
        public static readonly string SupSettleDate = "SupSettleDate";
        public static readonly string ToOthenBranchIO = "ToOthenBranchIO";
        public static readonly string ValidDateDefaultDay = "ValidDateDefaultDay";
        public static readonly string VipMobileInput = "VipMobileInput";
        public static readonly string VipMobileRep = "VipMobileRep";
        public static readonly string VipPriceLessPvPrice = "VipPriceLessPvPrice";
        public static readonly string WxAppCode = "WxAppCode";
        public static readonly string WxCerPwd = "WxCerPwd";
        public static readonly string WxPulicId = "WxPulicId";
        public static readonly string WxStoreId = "WxStoreId";
        public static readonly string WxSubStoreId = "WxSubStoreId";
        public static readonly string WxVer = "WxVer";
        public static readonly string YYYTiChengLv = "YYYTiChengLv";
        /// <summary>
        /// First key that begins with a lowercase letter. In ordinal order every uppercase letter
        /// sorts before any lowercase one, which is why the lowercase keys follow YYYTiChengLv
        /// instead of mixing in.
        /// </summary>
        public static readonly string ad_pwd = "ad_pwd";
        public static readonly string ad_show = "ad_show";
        public static readonly string ad_status = "ad_status";
        public static readonly string ad_url = "ad_url";
        public static readonly string ad_user = "ad_user";
        public static readonly string allowVipTallSale = "allowVipTallSale";
        public static readonly string amount_length = "amount_length";
        public static readonly string auto_barcode = "auto_barcode";
        public static readonly string barcode_ean_qt = "barcode_ean_qt";
        /// <summary>
        /// barcode_ean_qt above is a prefix of this key, one letter shorter, so full-string
        /// comparison is what keeps them apart.
        /// </summary>
        public static readonly string barcode_ean_qtv = "barcode_ean_qtv";
        public static readonly string barcode_fore = "barcode_fore";
        public static readonly string barcode_from_subno = "barcode_from_subno";
        public static readonly string check_barcode = "check_barcode";
        public static readonly string cust_pricetype = "cust_pricetype";
        public static readonly string czItemUpdateQty = "czItemUpdateQty";
        public static readonly string czunitType = "czunitType";
        public static readonly string decimals_length = "decimals_length";
        public static readonly string eleIsDouPrice = "eleIsDouPrice";
        public static readonly string elebarCodeType = "elebarCodeType";
        public static readonly string elenumChangePrice = "elenumChangePrice";
        public static readonly string elenumStart = "elenumStart";
        public static readonly string elescalageAmt = "elescalageAmt";
        public static readonly string elescalageQty = "elescalageQty";
        public static readonly string elescalageStart = "elescalageStart";
        public static readonly string enable_export_info = "enable_export_info";
        public static readonly string g_branch_init = "g_branch_init";
        public static readonly string ggpt_id = "ggpt_id";
        public static readonly string ggpt_pwd = "ggpt_pwd";
        public static readonly string ggpt_status = "ggpt_status";
        public static readonly string grid_pagesize = "grid_pagesize";
        public static readonly string home_refresh_time = "home_refresh_time";
        public static readonly string init_date = "init_date";
        public static readonly string integral_rate = "integral_rate";
        public static readonly string isSaleMagItem = "isSaleMagItem";
        public static readonly string item_ean = "item_ean";
        public static readonly string item_price_create = "item_price_create";
        public static readonly string item_price_round = "item_price_round";
        public static readonly string item_subno_flow = "item_subno_flow";
        public static readonly string item_subno_rule = "item_subno_rule";
        public static readonly string jsClearAmtZero = "jsClearAmtZero";
        public static readonly string lessinPrice = "lessinPrice";
        public static readonly string lock_time = "lock_time";
        public static readonly string mjbNotExitPage = "mjbNotExitPage";
        public static readonly string mlAmtNotIntegral = "mlAmtNotIntegral";
        public static readonly string mobileRegNo = "mobileRegNo";
        public static readonly string mobileRegPwd = "mobileRegPwd";
        public static readonly string moneyround = "moneyround";
        public static readonly string moneyqty = "moneyqty";
        public static readonly string moorderflag01 = "moorderflag01";
        public static readonly string onlyCashRound = "onlyCashRound";
        public static readonly string other_length = "other_length";
        public static readonly string pf_ratio = "pf_ratio";
        public static readonly string posInFetchInputNo = "posInFetchInputNo";
        /// <summary>
        /// Spelled with a lowercase p, unlike the PosInFetchNoExit property of BackgroundParamter.
        /// Nothing in this class connects the two, and under default string equality a spelling
        /// with P would be a different key.
        /// </summary>
        public static readonly string posInFetchNoExit = "posInFetchNoExit";
        public static readonly string posReceiptTimes = "posReceiptTimes";
        public static readonly string posVipHasZCnotUp = "posVipHasZCnotUp";
        public static readonly string pos_retamt_today = "pos_retamt_today";
        public static readonly string pos_webdrive_port = "pos_webdrive_port";
        public static readonly string prcamttomax = "prcamttomax";
        public static readonly string price_length = "price_length";
        public static readonly string receiptMoenySet = "receiptMoenySet";
        public static readonly string refundMoeny = "refundMoeny";
        /// <summary>
        /// refundMoeny above is a prefix of this key; the two are distinct keys that only
        /// whole-string comparison separates.
        /// </summary>
        public static readonly string refundMoenyNum = "refundMoenyNum";
        public static readonly string regNoSoftid = "regNoSoftid";
        public static readonly string retMoenyToSheet = "retMoenyToSheet";
        public static readonly string sale_price_pre = "sale_price_pre";
        public static readonly string savetoapprove = "savetoapprove";
        public static readonly string softArea = "softArea";
        public static readonly string softid_item_ver = "softid_item_ver";
        public static readonly string spectopq = "spectopq";
        public static readonly string spectoxy = "spectoxy";
        public static readonly string ssorderflag01 = "ssorderflag01";
        public static readonly string sup_pricetype = "sup_pricetype";
        public static readonly string sys_updateprc_pi = "sys_updateprc_pi";
        public static readonly string sys_updatesaleprc_pi = "sys_updatesaleprc_pi";
        public static readonly string togo_price_pre = "togo_price_pre";
        public static readonly string tqretstatus = "tqretstatus";
        public static readonly string tqzbcanselectfd = "tqzbcanselectfd";
        public static readonly string vip_price_pre = "vip_price_pre";
        /// <summary>
        /// Together with vip_price_pre above and vip_price_pre3 below, this forms a family where
        /// the shortest key is a prefix of both longer ones; the trailing digit is part of the key.
        /// </summary>
        public static readonly string vip_price_pre2 = "vip_price_pre2";
        public static readonly string vip_price_pre3 = "vip_price_pre3";
        public static readonly string vipborthdatemsg = "vipborthdatemsg";
        public static readonly string vpaynotamtml = "vpaynotamtml";
        public static readonly string vpaynotyfamt = "vpaynotyfamt";
        public static readonly string web_Finally_UpTime = "web_Finally_UpTime";
        public static readonly string wpt_id = "wpt_id";
        public static readonly string wpt_pwd = "wpt_pwd";
        public static readonly string yyy_tc_type = "yyy_tc_type";
        /// <summary>
        /// Last key of the sorted run; the keys that follow are grouped under summaries and regions
        /// rather than by name order.
        /// </summary>
        public static readonly string yyy_tc_v = "yyy_tc_v";

        /// <summary>
        /// 积分大写
        /// </summary>
        public static readonly string POSJFDXInt = "POSJFDXInt";
        /// <summary>
        /// VIP储值取整
        /// </summary>
        public static readonly string VIPCZTopAmt = "VIPCZTopAmt";
        /// <summary>
        /// 会员储值有规则
        /// </summary>
        public static readonly string CZBarAmtRule = "CZBarAmtRule";
        /// <summary>
        /// 能会员储值零
        /// </summary>
        public static readonly string CanVIPCZAmtZero = "CanVIPCZAmtZero";
        /// <summary>
        /// 用款按总额计算门槛
        /// </summary>
        public static readonly string VipAmtControl = "VipAmtControl";
        /// <summary>
        /// 不处理畅言营业员
        /// </summary>
        public static readonly string NotDealChangYYY = "NotDealChangYYY";
        /// <summary>
        /// 是否自动人脸识别会员
        /// </summary>
        public static readonly string IsFaceVip = "IsFaceVip";
        #region 其他
        /// <summary>
        ///数量大于一禁止会员积分
        /// </summary>
        public static readonly string NotIntegralItemMax = "NotIntegralItemMax";
        /// <summary>
        ///好中退商品款入备用金
        /// </summary>
        public static readonly string IsPOSTHToSpareAmt = "IsPOSTHToSpareAmt";
        /// <summary>
        /// 支付20%全额焦
        /// </summary>
        public static readonly string IsBWPay20QYJ = "IsBWPay20QYJ";
        /// <summary>
        /// 是否使用备用金
        /// </summary>
        public static readonly string IsPaySpareAmt = "IsPaySpareAmt";
        #endregion
        #region BW_WZCL平台认证
        /// <summary>
        ///平台认证是否WMCL
        /// </summary>
        public static readonly string down_valid = "down_valid";
        /// <summary>
        ///支付订单接口
        /// </summary>
        public static readonly string tx_pay = "tx_pay";
        #endregion
        /// <summary>
        ///向隔壁拿货支付
        /// </summary>
        public static readonly string tx_out_shopid = "tx_out_shopid";
        /// <summary>
        ///会员存储点数验证密码
        /// </summary>
        public static readonly string VIPPayNotPass = "VIPPayNotPass";
        /// <summary>
        ///移除满赠转券
        /// </summary>
        public static readonly string removeSpec = "removeSpec";

        /// <summary>
        ///自动更换收款二维码
        /// </summary>
        public static readonly string IsWxChange = "IsWxChange";

        /// <summary>
        ///中正金服的支付是否走第三方
        /// </summary>
        public static readonly string ZZPosEnThirdPay = "ZZPosEnThirdPay";

        /// <summary>
        ///积分规则
        /// </summary>
        public static readonly string IntegralRuleFA = "IntegralRuleFA";
        #region 海师客
        /// <summary>
        ///是否总部发送短信
        /// </summary>
        public static readonly string MsgIsHq = "MsgIsHq";
        /// <summary>
        ///海师客客户号
        /// </summary>
        public static readonly string MsgSoftid = "MsgSoftid";
        /// <summary>
        ///短信账号
        /// </summary>
        public static readonly string MsgID = "MsgID";
        /// <summary>
        /// 短信密码
        /// </summary>
        public static readonly string MsgPwd = "MsgPwd";
        #endregion
        /// <summary>
        /// 需要品尝
        /// </summary>
        public static readonly string NeedTaste = "NeedTaste";
        /// <summary>
        /// 赠品加POS折扣
        /// </summary>
        public static readonly string IsPOSZKM = "IsPOSZKM";
        /// <summary>
        /// 次卡充值退款必须选择营业员 (042 FrmCKRefund: "1" makes it mandatory)
        /// </summary>
        public static readonly string SubCardMustSaler = "SubCardMustSaler";
        /// <summary>
        /// 上次登录的软件ID (055 FrmLoading reads it at start; its FrmLoginSQB saves SysPara.softid
        /// under it, where 064's copy of that login saves the same value under the key "1006")
        /// </summary>
        public static readonly string pre_softid = "1006";
        /// <summary>
        /// 上次登录的收银员与机构 (055 FrmLoginSQB saves SysPara.operId and SysPara.BranchNo under
        /// them; 055 FrmLogin and 075 FrmLogin save the same values under "1007" and "1015")
        /// </summary>
        public static readonly string oper_id = "1007";
        /// <summary>
        /// Covered by the summary above oper_id. Like it, this is a numeric string that shares
        /// nothing with its field name, so renaming the field leaves the stored key unchanged. A
        /// text search for branch_no will not find places that write 1015 as a literal.
        /// </summary>
        public static readonly string branch_no = "1015";
        /// <summary>
        /// 软件名称 (064 FrmMain reads it through BizSysParam, as 036 BizSale reads parameter 1009)
        /// </summary>
        public static readonly string SoftName = "1009";
        /// <summary>
        /// 销售批次商品 (055 FrmMain2: "1" asks for the batch of a batch-managed item at sale)
        /// </summary>
        public static readonly string IsPosSalePC = "IsPosSalePC";
    }
}
