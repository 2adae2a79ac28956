/*
 * Caches local POS switches in static properties. Each Refresh method reads one key through
 * BizSystem.GetLocalValue and converts it, and Refresh runs every one of them in sequence on a
 * background task. Most keys go through StringToBool, which maps blank or unparsable text to
 * false. A few keys default to true when blank, and the ones that call Convert.ToBoolean directly
 * throw on text other than true or false. Until a refresh finishes, properties keep their
 * initializers: AutoSelect and ShowSubNo start true, the rest false or null.
 */
using System;
using System.Threading.Tasks;
using MILELOR.Utility;

namespace MILELOR.Food.POS.BLL
{
    public static class LocalConfig
    {
        /// <summary>
        /// True before any refresh, and RefreshAutoSelect keeps it true when the stored value is
        /// missing.
        /// </summary>
        public static bool AutoSelect { get; set; } = true;
        /// <summary>
        /// These flags start false and change only when their matching Refresh method runs.
        /// </summary>
        public static bool ShowDefaultCls { get; set; }
        public static bool ShowDeskTime { get; set; }
        public static bool OpenDeskBuffet { get; set; }
        public static bool IsCutSheetno { get; set; }
        public static bool IsCutItemName { get; set; }
        public static bool IsPurHeaderCenter { get; set; }
        public static bool IsPurBottomCenter { get; set; }
        public static bool IsPrintSerial { get; set; }
        public static bool IsPrintDeskCode { get; set; }
        public static bool IsbPrintCode { get; set; }
        public static bool IsDefaultTakeOutPosit { get; set; }
        public static bool IsShowDCY { get; set; }
        public static bool IsShowYYY { get; set; }
        public static bool IsPayDeposit { get; set; }
        public static bool IsMergeDetail { get; set; }
        public static bool IsMergeTaste { get; set; }
        public static bool IsSetDetailMemo { get; set; }
        /// <summary>
        /// Unlike its neighbours, this holds the raw text of the cmbItemNothing key, stored without
        /// conversion, and is null until refreshed.
        /// </summary>
        public static string IsItemNothingSale { get; set; }
        public static bool IsPrintCheckCode { get; set; }
        public static bool IsEntertablet_no { get; set; }
        public static bool IsVipAutoFinsh { get; set; }
        public static bool IsUpdateSaleMan { get; set; }
        public static bool IsShowLDWin { get; set; }
        public static bool IsPrintVIPIntegral { get; set; }
        public static bool IsAutoSaveOrder { get; set; }
        public static bool IsPrintVipstore { get; set; }
        /// <summary>
        /// Starts true, and RefreshShowSubNo also maps a blank stored value to true.
        /// </summary>
        public static bool ShowSubNo { get; set; } = true;
        public static bool SaveOrderAlterTip { get; set; } = false;

        public static bool MoreDeskPay { get; set; } = false;
        public static bool ShowItemPic { get; set; } = false;
        public static bool ShowcsPri { get; set; } = false;
        public static bool ChangedItemLimit { get; set; } = false;  //菜品沽清改为限量0
        public static bool ShowBigFood { get; set; } = false;  //特大菜是否和大份菜一样打印
        public static void Refresh()
        {
            // StartNew returns at once and the task is not awaited, so properties may still hold
            // old values right after Refresh returns, and an exception inside the task is not seen
            // by the caller. Each step reads one key and writes one property, so the order changes
            // nothing except when a step that calls Convert.ToBoolean directly throws: the steps
            // after it in this list are then skipped for that refresh.
            Task.Factory.StartNew(() =>
            {
                RefreshShowDefaultCls();
                RefeshShowDeskTime();
                RefeshOpenDeskBuffet();
                RefreshIsCutSheetno();
                RefreshIsCutItemName();
                RefreshIsPurHeaderCenter();
                RefreshIsPurBottomCenter();
                RefreshIsPrintSerial();
                RefreshIsPrintDeskCode();
                RefreshIsbPrintCode();
                RefreshIsDefaultTakeOutPosit();
                RefreshAutoSelect();

                RefreshIsShowDCY();
                RefreshIsShowYYY();
                RefreshIsPayDeposit();
                RefreshIsMergeDetail();
                RefreshIsMergeTaste();
                RefreshIsSetDetailMemo();
                RefreshIsItemNothingSale();
                RefreshIsPrintCheckCode();
                RefreshIsEntertabletNo();
                RefreshIsVipAutoFinsh();
                RefreshIsUpdateSaleMan();
                RefreshIsShowLDWin();
                RefreshIsPrintVIPIntegral();
                RefreshIsAutoSaveOrder();
                RefreshIsPrintVipstore();
                RefreshShowSubNo();

                RefreshSaveOrderAlterTip();
                RefreshMoreDeskPay();
                RefreshShowItemPic();
                RefreshShowcsPri();
                RefreshChangedItemLimit();
                RefreshShowBigFood();
            });
        }

        public static void RefreshShowDefaultCls()
        {
            // Blank, missing or unparsable text gives false through StringToBool, so this and the
            // similar methods below do not throw on bad stored text.
            string showDefaultCls = BizSystem.GetLocalValue("btnDefultCls");
            ShowDefaultCls = StringToBool(showDefaultCls);
        }

        public static void RefeshShowDeskTime()
        {
            string openDeskBuffet = BizSystem.GetLocalValue("btnShowDeskTime");
            ShowDeskTime = StringToBool(openDeskBuffet);
        }

        //自助收银台开启自助餐功能自动预结
        public static void RefeshOpenDeskBuffet()
        {
            string openDeskBuffet = BizSystem.GetLocalValue("btnOpenDeskBuffet");
            OpenDeskBuffet = StringToBool(openDeskBuffet);
        }

        public static void RefreshIsCutSheetno()
        {
            string isCutSheetno = BizSystem.GetLocalValue("btnIsCutSheetno");
            IsCutSheetno = StringToBool(isCutSheetno);
        }

        public static void RefreshIsCutItemName()
        {
            string CutItemName = BizSystem.GetLocalValue("btnIsCutItemName");
            IsCutItemName = StringToBool(CutItemName);
        }

        public static void RefreshIsPurHeaderCenter()
        {
            string purHeaderCenter = BizSystem.GetLocalValue("btnPurHeaderCenter");
            IsPurHeaderCenter = StringToBool(purHeaderCenter);
        }

        public static void RefreshIsPurBottomCenter()
        {
            string purBottomCenter = BizSystem.GetLocalValue("btnPurBottomCenter");
            IsPurBottomCenter = StringToBool(purBottomCenter);
        }

        public static void RefreshIsPrintSerial()
        {
            string printserial = BizSystem.GetLocalValue("btnprintserial");
            IsPrintSerial = StringToBool(printserial);
        }

        public static void RefreshIsPrintDeskCode()
        {
            string isPrintDeskCode = BizSystem.GetLocalValue("btnIsPrintDeskCode");
            IsPrintDeskCode = StringToBool(isPrintDeskCode);
        }

        public static void RefreshIsbPrintCode()
        {
            string isPrintCode = BizSystem.GetLocalValue("btnIsPrintCode");
            IsbPrintCode = StringToBool(isPrintCode);
        }

        public static void RefreshIsDefaultTakeOutPosit()
        {
            // The key does not follow the property name; btnDKALLDEPOSIT is the stored setting's
            // name, so renaming the key string breaks the link to existing settings.
            string defaultTakeOutPosit = BizSystem.GetLocalValue("btnDKALLDEPOSIT");
            IsDefaultTakeOutPosit = StringToBool(defaultTakeOutPosit);
        }


        public static void RefreshAutoSelect()
        {
            string str_AutoSelect = BizSystem.GetLocalValue("btnSSCS");
            Log.WriteDebug("btnSSCS:" + str_AutoSelect);
            // Only a null or empty value counts as missing and becomes true; whitespace-only text
            // such as a single space trims to empty and gives false. Other text is compared
            // case-insensitively after trimming, so ' TRUE ' gives true and 'yes' gives false,
            // never an exception.
            str_AutoSelect = string.IsNullOrEmpty(str_AutoSelect) ? "true" : str_AutoSelect.Trim();
            Log.WriteDebug("btnSSCS经处理后:" + str_AutoSelect);
            AutoSelect = str_AutoSelect.Trim().ToLower() == "true" ? true : false;
        }

        public static void RefreshIsShowDCY()
        {
            string autoselect = BizSystem.GetLocalValue("btnShowDCY");
            IsShowDCY = StringToBool(autoselect);
        }

        public static void RefreshIsShowYYY()
        {
            string showYYY = BizSystem.GetLocalValue("btnShowYYY");
            IsShowYYY = StringToBool(showYYY);
        }

        public static void RefreshIsPayDeposit()
        {
            string showYYY = BizSystem.GetLocalValue("btnPayDeposit");
            IsPayDeposit = StringToBool(showYYY);
        }

        public static void RefreshIsMergeDetail()
        {
            string ismergedetail = BizSystem.GetLocalValue("btnIsMergeDetail");
            IsMergeDetail = StringToBool(ismergedetail);
        }

        public static void RefreshIsMergeTaste()
        {
            string ismergetaste = BizSystem.GetLocalValue("btnIsMergeTaste");
            IsMergeTaste = StringToBool(ismergetaste);
        }
        //设置菜品备注是否同步
        public static void RefreshIsSetDetailMemo()
        {
            string ismergetaste = BizSystem.GetLocalValue("btnSetDetailSaleMemo");
            IsSetDetailMemo = StringToBool(ismergetaste);
        }

        public static void RefreshIsItemNothingSale()
        {
            // Whatever GetLocalValue returns is stored as is, including whitespace, so readers of
            // IsItemNothingSale must handle blank values themselves.
            IsItemNothingSale = BizSystem.GetLocalValue("cmbItemNothing");
        }

        public static void RefreshIsPrintCheckCode()
        {
            string ispricheckcode = BizSystem.GetLocalValue("btnIsPrintCheckCode");
            IsPrintCheckCode = StringToBool(ispricheckcode);
        }

        public static void RefreshIsEntertabletNo()
        {
            string showYYY = BizSystem.GetLocalValue("btnIsEntertablet_no");
            IsEntertablet_no = StringToBool(showYYY);
        }

        public static void RefreshIsVipAutoFinsh()
        {
            // Reads btnVIPNOAutoFinsh. As in RefreshAutoSelect, a whitespace-only value is not
            // treated as missing: it trims to empty and gives false.
            string isAutoFinsh = BizSystem.GetLocalValue("btnVIPNOAutoFinsh");
            // A missing value means true. This comparison ignores case, so "True" counts as
            // true and any other text gives false.
            isAutoFinsh = string.IsNullOrEmpty(isAutoFinsh) ? "true" : isAutoFinsh.Trim();
            IsVipAutoFinsh = isAutoFinsh.Trim().ToLower() == "true" ? true : false;
        }

        public static void RefreshIsUpdateSaleMan()
        {
            string updateSaleMan = BizSystem.GetLocalValue("btnUpdateSaleMan");
            IsUpdateSaleMan = StringToBool(updateSaleMan);
        }

        public static void RefreshIsShowLDWin()
        {
            string ShowLDWin = BizSystem.GetLocalValue("btnShowLDWin");
            // Blank, including whitespace-only, means true here. Other text goes to
            // Convert.ToBoolean, which accepts true or false in any case with surrounding spaces
            // and throws FormatException otherwise, with no catch in this method.
            IsShowLDWin = string.IsNullOrWhiteSpace(ShowLDWin) ? true : Convert.ToBoolean(ShowLDWin);
        }

        public static void RefreshIsPrintVIPIntegral()
        {
            string showYYY = BizSystem.GetLocalValue("btnIsPriVIPIntegral");
            IsPrintVIPIntegral = StringToBool(showYYY);
        }
        //自动预结账时，自动保存关台餐牌
        public static void RefreshIsAutoSaveOrder()
        {
            string isAutoSaveOrder = BizSystem.GetLocalValue("btnIsAutoSaveOrder");
            IsAutoSaveOrder = StringToBool(isAutoSaveOrder);
        }
        //结账单打印会员信息
        public static void RefreshIsPrintVipstore()
        {
            string isPrintVipstore = BizSystem.GetLocalValue("btnIsPrintVipstore");
            IsPrintVipstore = StringToBool(isPrintVipstore);
        }
        /// <summary>
        /// 点击新增按需模式的菜品数量主菜品数量递增
        /// </summary>
        public static void RefreshShowSubNo()
        {
            string ShowSubNo = BizSystem.GetLocalValue("btnShowSubNo");
            // Same rule as RefreshIsShowLDWin: blank gives true, and other text must parse as a
            // boolean or FormatException reaches the caller.
            LocalConfig.ShowSubNo = string.IsNullOrWhiteSpace(ShowSubNo) ? true : Convert.ToBoolean(ShowSubNo);
        }

        /// <summary>
        /// 保存餐单时提示是否保存
        /// </summary>
        public static void RefreshSaveOrderAlterTip()
        {
            string ShowtipMessage = BizSystem.GetLocalValue("btnSaveOrderAlterTip");
            // Blank gives false; other text is parsed by Convert.ToBoolean without a catch, so a
            // value like 'yes' throws. RefreshMoreDeskPay, RefreshShowItemPic, RefreshShowcsPri,
            // RefreshChangedItemLimit and RefreshShowBigFood follow the same rule.
            LocalConfig.SaveOrderAlterTip = string.IsNullOrWhiteSpace(ShowtipMessage) ? false : Convert.ToBoolean(ShowtipMessage);
        }

        public static void RefreshMoreDeskPay()
        {
            string showDeskMore = BizSystem.GetLocalValue("btnmoredeskpay");
            LocalConfig.MoreDeskPay = string.IsNullOrWhiteSpace(showDeskMore) ? false : Convert.ToBoolean(showDeskMore);
        }

        public static void RefreshShowItemPic()
        {
            string showItemPic = BizSystem.GetLocalValue("btnShowItemPic");
            LocalConfig.ShowItemPic = string.IsNullOrWhiteSpace(showItemPic) ? false : Convert.ToBoolean(showItemPic);
        }
        /// <summary>
        /// 菜品赠送后是否保留菜品价格
        /// </summary>
        public static void RefreshShowcsPri()
        {
            string showcsPri = BizSystem.GetLocalValue("btnshowcsPri");
            LocalConfig.ShowcsPri = string.IsNullOrWhiteSpace(showcsPri) ? false : Convert.ToBoolean(showcsPri);
        }

        public static void RefreshChangedItemLimit()
        {
            string showChangedItemLimit = BizSystem.GetLocalValue("btnChangedItemLimit");
            LocalConfig.ChangedItemLimit = string.IsNullOrWhiteSpace(showChangedItemLimit) ? false : Convert.ToBoolean(showChangedItemLimit);
        }

        public static void RefreshShowBigFood()
        {
            string showChangedItemLimit = BizSystem.GetLocalValue("btnShowBigFood");
            LocalConfig.ShowBigFood = string.IsNullOrWhiteSpace(showChangedItemLimit) ? false : Convert.ToBoolean(showChangedItemLimit);
        }

        /// <summary>
        /// Shared converter for most switches. Null, empty or whitespace gives false without
        /// parsing, and 'True' or ' false ' parse normally. Anything else, such as '1', is caught,
        /// logged against LocalConfig and treated as false.
        /// </summary>
        static bool StringToBool(string str)
        {
            bool value = false;
            try
            {
                value = string.IsNullOrWhiteSpace(str) ? false : Convert.ToBoolean(str);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(LocalConfig), ex);
            }
            return value;
        }
    }
}
