/*
 * Caches local system parameters in static fields and exposes them through properties whose
 * setters are private, so only the Load methods here assign them. The parameters include
 * weighed-barcode prefixes and lengths, sale and exit behaviour flags, and scan-pay switches.
 * Every getter calls Refresh while RefreshIndex is still 0. Refresh increments the counter, calls
 * BWSimpleCache.DataCache.DelCache and reloads every value, so later reads return the cached
 * values until Refresh is called again. Most values are flag code strings; the two amount and
 * quantity settings are ints parsed with Utils.ToIntEx.
 */
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.BLL
{
    public static class BizLocalSystem
    {
        #region 定义字段
        /// <summary>
        /// Public and mutable: resetting it to 0 makes the next property read reload everything,
        /// and Refresh can also be called directly.
        /// </summary>
        public static int RefreshIndex = 0;
        /// <summary>
        /// Any property read first runs Refresh, which overwrites these initial values, so the
        /// effective defaults are the ones passed in the Load methods below.
        /// </summary>
        private static string scalageStart = "22";

        private static string numStart = "25";

        private static string elebarCodeType = "02";

        private static int elescalageAmt = 0;

        private static int elescalageQty = 0;

        private static string czBarAmtRule = "0";

        private static string canSellNoCodeItem = "1";

        private static string posInFetchNoExit = "0";

        private static string isExitDealMsg = "0";

        private static string retMoenyToSheet = string.Empty;
        /// <summary>
        /// 十足金去尾加1
        /// </summary>
        private static string isSpec100Add1 = "0";
        /// <summary>
        /// 收银员赠送明细
        /// </summary>
        private static string _isSpecGive = "0";
        /// <summary>
        /// 配优品鼠标钥匙
        /// </summary>
        private static string isPYPByKey = "0";

        private static string isFaceVip = "0";

        private static string isScanPay = "0";

        private static string isScanPay_Local = "0";
        #endregion

        #region 定义属性
        /// <summary>
        /// 称重条码开始码(旧版本用)
        /// </summary>
        public static string ScalageStart
        {
            get
            {
                // The same lazy check appears in every getter: the first read of any property
                // loads all of them, not just this one.
                if (RefreshIndex == 0) Refresh();
                return BizLocalSystem.scalageStart;
            }

            private set
            {
                BizLocalSystem.scalageStart = value;
            }
        }

        public static string NumStart
        {
            get
            {
                if (RefreshIndex == 0) Refresh();
                return BizLocalSystem.numStart;
            }

            private set
            {
                BizLocalSystem.numStart = value;
            }
        }
        /// <summary>
        /// 不支持按金额地称重条码类型编码
        /// </summary>
        public static string ElebarCodeType
        {
            get
            {
                if (RefreshIndex == 0) Refresh();
                return BizLocalSystem.elebarCodeType;
            }

            private set
            {
                BizLocalSystem.elebarCodeType = value;
            }
        }

        public static int ElescalageAmt
        {
            get
            {
                if (RefreshIndex == 0) Refresh();
                return BizLocalSystem.elescalageAmt;
            }

            private set
            {
                BizLocalSystem.elescalageAmt = value;
            }
        }

        public static int ElescalageQty
        {
            get
            {
                if (RefreshIndex == 0) Refresh();
                return BizLocalSystem.elescalageQty;
            }

            private set
            {
                BizLocalSystem.elescalageQty = value;
            }
        }
        /// <summary>
        /// 称重条码金额规则 0:规则金额保存  1:规则是多少  后六位修改多少
        /// </summary>
        public static string CZBarAmtRule
        {
            get
            {
                if (RefreshIndex == 0) Refresh();
                return BizLocalSystem.czBarAmtRule;
            }

            private set
            {
                BizLocalSystem.czBarAmtRule = value;
            }
        }
        /// <summary>
        /// 是否可以销售无码商品
        /// </summary>
        public static string CanSellNoCodeItem
        {
            get
            {
                if (RefreshIndex == 0) Refresh();
                return BizLocalSystem.canSellNoCodeItem;
            }

            private set
            {
                BizLocalSystem.canSellNoCodeItem = value;
            }
        }
        /// <summary>
        /// POS自提不退出标志：0-退出  1-不退出
        /// </summary>
        public static string PosInFetchNoExit
        {
            get
            {
                if (RefreshIndex == 0) Refresh();
                return BizLocalSystem.posInFetchNoExit;
            }

            private set
            {
                BizLocalSystem.posInFetchNoExit = value;
            }
        }
        /// <summary>
        /// 点击退出提示 0：不提示  1:提示
        /// </summary>
        public static string IsExitDealMsg
        {
            get
            {
                if (RefreshIndex == 0) Refresh();
                return BizLocalSystem.isExitDealMsg;
            }

            private set
            {
                BizLocalSystem.isExitDealMsg = value;
            }
        }
        /// <summary>
        /// 退货金额是否转到手形码和重量条码中
        /// </summary>
        public static string RetMoenyToSheet
        {
            get
            {
                if (RefreshIndex == 0) Refresh();
                return BizLocalSystem.retMoenyToSheet;
            }

            private set
            {
                BizLocalSystem.retMoenyToSheet = value;
            }
        }
        /// <summary>
        /// 十足金去尾加1
        /// </summary>
        public static string IsSpec100Add1
        {
            get
            {
                if (RefreshIndex == 0) Refresh();
                return BizLocalSystem.isSpec100Add1;
            }

            private set
            {
                BizLocalSystem.isSpec100Add1 = value;
            }
        }
        /// <summary>
        /// 收银员赠送明细
        /// </summary>
        public static string IsSpecGive
        {
            get
            {
                if (RefreshIndex == 0) Refresh();
                return BizLocalSystem._isSpecGive;
            }

            private set
            {
                BizLocalSystem._isSpecGive = value;
            }
        }
        /// <summary>
        /// 配优品鼠标钥匙
        /// </summary>
        public static string IsPYPByKey
        {
            get
            {
                if (RefreshIndex == 0) Refresh();
                return BizLocalSystem.isPYPByKey;
            }

            private set
            {
                BizLocalSystem.isPYPByKey = value;
            }
        }

        /// <summary>
        /// 面部识别会员
        /// </summary>
        public static string IsFaceVip
        {
            get
            {
                if (RefreshIndex == 0) Refresh();
                return BizLocalSystem.isFaceVip;
            }

            private set
            {
                BizLocalSystem.isFaceVip = value;
            }
        }

        /// <summary>
        /// 是否扫码收款
        /// </summary>
        public static string IsScanPay
        {
            get
            {
                if (RefreshIndex == 0) Refresh();
                return BizLocalSystem.isScanPay;
            }

            private set
            {
                BizLocalSystem.isScanPay = value;
            }
        }

        /// <summary>
        /// 扫码收款-本地参数
        /// </summary>
        public static string IsScanPay_Local
        {
            get
            {
                if (RefreshIndex == 0) Refresh();
                return BizLocalSystem.isScanPay_Local;
            }

            private set
            {
                BizLocalSystem.isScanPay_Local = value;
            }
        }

        #endregion

        /// <summary>
        /// 刷新系统参数
        /// </summary>
        public static void Refresh()
        {
            // The counter is raised before the loads because LoadIsScanPay and LoadIsScanPay_Local
            // read their own properties; with the counter still at 0, those getters would call
            // Refresh again and recurse.
            RefreshIndex++;
            MILELOR.Utility.BWSimpleCache.DataCache.DelCache("");
            LoadScalageStart();
            LoadNumStart();
            LoadElebarCodeType();
            LoadElescalageAmt();
            LoadElescalageQty();
            LoadCZBarAmtRule();
            LoadCanSellNoCodeItem();
            LoadPosInFetchNoExit();
            LoadIsExitDealMsg();
            LoadRetMoenyToSheet();
            LoadIsSpec100Add1();
            LoadIsSpecGive();
            LoadIsPYPByKey();
            LoadIsFaceVip();
            LoadIsScanPay();
            LoadIsScanPay_Local();
        }

        private static void LoadScalageStart()
        {
            // Each loader goes through GetValue, so a blank stored value falls back to the default
            // given here.
            ScalageStart = GetValue(SysIds.elescalageStart, "22");
        }
        private static void LoadNumStart()
        {
            NumStart = GetValue(SysIds.elenumStart, "25");
        }
        private static void LoadElebarCodeType()
        {
            ElebarCodeType = GetValue(SysIds.elebarCodeType, "02");
        }
        private static void LoadElescalageAmt()
        {
            // Stored as text and converted to int, so the "0" default gives 0.
            ElescalageAmt = Utils.ToIntEx(GetValue(SysIds.elescalageAmt, "0"));
        }
        private static void LoadElescalageQty()
        {
            ElescalageQty = Utils.ToIntEx(GetValue(SysIds.elescalageQty, "0"));
        }
        private static void LoadCZBarAmtRule()
        {
            CZBarAmtRule = GetValue(SysIds.CZBarAmtRule, "0");
        }
        private static void LoadCanSellNoCodeItem()
        {
            CanSellNoCodeItem = GetValue(SysIds.CanSellNoCodeItem, "1");
        }
        private static void LoadPosInFetchNoExit()
        {
            PosInFetchNoExit = GetValue(SysIds.posInFetchNoExit, "0");
        }
        private static void LoadIsExitDealMsg()
        {
            IsExitDealMsg = GetValue(SysIds.IsExitDealMsg, "0");
        }
        private static void LoadRetMoenyToSheet()
        {
            // The loader default is "0", unlike the field's initial value, so after any refresh a
            // blank setting reads as "0".
            RetMoenyToSheet = GetValue(SysIds.retMoenyToSheet, "0");
        }
        private static void LoadIsSpec100Add1()
        {
            IsSpec100Add1 = GetValue(SysIds.IsSpec100Add1, "0");
        }
        private static void LoadIsSpecGive()
        {
            IsSpecGive = GetValue(SysIds.IsSpecGive, "0");
        }
        private static void LoadIsPYPByKey()
        {
            IsPYPByKey = GetValue(SysIds.IsPYPByKey, "0");
        }

        private static void LoadIsFaceVip()
        {
            IsFaceVip = GetValue(SysIds.IsFaceVip, "0");
        }
        private static void LoadIsScanPay()
        {
            bool isPayHq = false;
            // The IsPayHq setting decides the boolean passed as the second argument when reading
            // IsScanPay; every other parameter here is read with false.
            if (BizSystem.GetValue(SysIds.IsPayHq, false) == "1")
                isPayHq = true;
            IsScanPay = BizSystem.GetValue(SysIds.IsScanPay, isPayHq);
            // This path does not use GetValue, so a blank result is replaced with "0" explicitly.
            IsScanPay = Utils.ToStringEx(IsScanPay, true) == "" ? "0" : IsScanPay;
        }

        private static void LoadIsScanPay_Local()
        {
            // Read through GetBranchValueNew instead of GetValue, with a blank result again forced
            // to "0".
            IsScanPay_Local = BizSystem.GetBranchValueNew(SysIds.IsScanPay_Local);
            IsScanPay_Local = Utils.ToStringEx(IsScanPay_Local, true) == "" ? "0" : IsScanPay_Local;
        }

        /// <summary>
        /// Returns the stored value unless Utils.ToStringEx treats it as blank and the default is
        /// not blank. For example, a blank setting with default "22" returns "22", and a stored "1"
        /// returns "1" whatever the default. With a blank default, the stored value is returned as
        /// read.
        /// </summary>
        public static string GetValue(string sysId, string defaultValue = "")
        {
            string value = BizSystem.GetValue(sysId, false);
            if (Utils.ToStringEx(value, true) == "" && Utils.ToStringEx(defaultValue, true) != "")
                value = defaultValue;
            return value;
        }
    }
}
