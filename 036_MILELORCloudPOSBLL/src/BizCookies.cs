/*
 * Keeps an in-memory, process-wide cache of sale price results keyed by item, unit type, VIP type,
 * price type and item size. GetPrice and Insert build the key the same way, putting "0" in place
 * of an empty unit, price or VIP type, so a lookup hits only an entry inserted with equivalent
 * arguments. Clear empties the whole cache.
 */
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using MILELOR.Cloud.POS.BLL;

namespace MILELOR.Cloud.POS.BLL
{
    /// <summary>
    /// 系统临时缓存
    /// </summary>
    public static class BizCookies
    {
        #region 售价缓存
        /// <summary>
        /// 售价缓存
        /// </summary>
        private static Dictionary<string, SalePriceRet> SalePrice = new Dictionary<string, SalePriceRet>();

        /// <summary>
        /// 清理缓存
        /// </summary>
        public static void Clear()
        {
            try
            {
                BizCookies.SalePrice.Clear();
            }
            catch (System.Exception ptException)
            {
                MILELOR.Utility.Log.WriteLog(typeof(MILELOR.Cloud.POS.BLL.BizCookies), ptException);
            }
        }

        /// <summary>
        /// 获取售价信息
        /// </summary>
        public static SalePriceRet GetPrice(int itemId, string unitType, string prcType, string vipType, string itemSize)
        {
            SalePriceRet saleret = null;
            unitType = SetDefault(unitType, "0");
            prcType = SetDefault(prcType, "0");
            vipType = SetDefault(vipType, "0");
            // Example: item 1001 with unit type "", price type "2", VIP type null and size "L"
            // gives "1001_0_0_2_L"; VIP type comes before price type in the key. Item size gets no
            // default, so a null size leaves the key ending in "_".
            string key = itemId + "_" + unitType + "_" + vipType + "_" + prcType + "_" + itemSize;
            if (BizCookies.SalePrice.ContainsKey(key))
            {
                saleret = BizCookies.SalePrice[key];
            }
            // A null result signals a cache miss.
            return saleret;
        }

        /// <summary>
        /// 插入售价缓存
        /// </summary>
        public static void Insert(int itemId, SalePriceRet salePriceRet, string unitType, string prcType, string vipType, string itemSize)
        {
            // Only successful results are cached; a null result or one whose bResult is false is
            // ignored.
            if (salePriceRet?.bResult == true)
            {
                unitType = SetDefault(unitType, "0");
                prcType = SetDefault(prcType, "0");
                vipType = SetDefault(vipType, "0");
                string key = itemId + "_" + unitType + "_" + vipType + "_" + prcType + "_" + itemSize;
                // The first result stored for a key wins, and later inserts with the same key are
                // dropped rather than overwriting it.
                if (!BizCookies.SalePrice.ContainsKey(key))
                {
                    // A new object is filled field by field, so reassigning fields on the caller's
                    // object later does not change the cached entry.
                    SalePriceRet sR = new SalePriceRet();
                    sR.bResult = salePriceRet.bResult;
                    sR.Is_integral = salePriceRet.Is_integral;
                    sR.Limit_Qty = salePriceRet.Limit_Qty;
                    sR.Limit_Type = salePriceRet.Limit_Type;
                    sR.Price = salePriceRet.Price;
                    sR.roundAmt = salePriceRet.roundAmt;
                    sR.SaleMsg = salePriceRet.SaleMsg;
                    sR.SaleSheet_no = salePriceRet.SaleSheet_no;
                    sR.SaleType = salePriceRet.SaleType;
                    BizCookies.SalePrice.Add(key, sR);
                }
            }
        }

        private static string SetDefault(string str, string def = "0")
        {
            // Null and empty input both count as missing, as judged by Utils.ToStringEx.
            if (Utils.ToStringEx(str) == "") str = def;
            return str;
        }
        #endregion
    }
}
