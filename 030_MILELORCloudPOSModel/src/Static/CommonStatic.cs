/*
 * Process-wide settings and helpers: the main form, the current screen style with two tests
 * against it, a default currency, the startup path, and the decimal-place counts that drive
 * rounding. FormatNum rounds quantities; given an order line, it picks ClientWeightQtyNum for item
 * flags 01 and 02. FormatPrice rounds amounts. Both log any exception and return 0.
 */
using MILELOR.Cloud.POS.Model.Enum;
using MILELOR.Cloud.POS.Model.Item;
using MILELOR.Utility;
using System;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.Model.Static
{
    /// <summary>
    /// 常用静态变量
    /// </summary>
    public static class CommonStatic
    {
        /// <summary>
        /// 默认主窗体
        /// </summary>
        public static Form _MainForm;
        /// <summary>
        /// 交易界面样式
        /// </summary>
        public static EnumFormStyle _EnumFormStyle { get; set; }

        /// <summary>
        /// 是否为指定交易界面样式
        /// </summary>
        /// <param name="enumFormStyle"></param>
        /// <returns></returns>
        public static bool IsChoiceFormStyle(EnumFormStyle enumFormStyle)
        {
            // Until something assigns _EnumFormStyle it holds the enum's zero value, so a call
            // passing that value returns true from the start.
            return enumFormStyle == _EnumFormStyle;
        }

        /// <summary>
        /// 是否为List样式
        /// </summary>
        /// <returns></returns>
        public static bool IsFormStyle_List()
        {
            return _EnumFormStyle == EnumFormStyle.List;
        }
        #region 金额
        /// <summary>
        /// 默认交易币种「CNY」
        /// </summary>
        public static string DefaultCurrencySymbol { get; set; } = "CNY";
        #endregion
        /// <summary>
        /// 默认应用程序启动路径
        /// </summary>
        public static string StartupPath = Application.StartupPath;

        #region 个位数
        /// <summary>
        /// 称重数量小数点位数
        /// </summary>
        public static decimal ClientWeightQtyNum = 2;
        /// <summary>
        /// 服务器 back_item 数量 num
        /// </summary>
        public static decimal BackItemQtyNum = 2;
        /// <summary>
        /// 服务器 back_item 金额 Price
        /// </summary>
        public static decimal BackItemPriceNum = 2;
        #endregion

        /// <summary>
        /// orderItem must not be null: the ?. checks only make the flag test false, and the else
        /// branch still reads orderItem.Num. Flag "01" or "02" rounds to ClientWeightQtyNum places;
        /// any other flag, or a missing bi_T_Item_Info, rounds to BackItemQtyNum places.
        /// </summary>
        public static decimal FormatNum(OrderItemControl orderItem)
        {
            if (orderItem?.bi_T_Item_Info?.item_flag == "01" || orderItem?.bi_T_Item_Info?.item_flag == "02")
                return FormatNum(orderItem.Num, true);
            else
                return FormatNum(orderItem.Num);
        }
        /// <summary>
        /// 数量
        /// </summary>
        /// <param name="Num"></param>
        /// <param name="isWeightItem"></param>
        /// <returns></returns>
        public static decimal FormatNum(this decimal Num, bool isWeightItem = false)
        {
            try
            {
                // Builds a custom format of "0." plus N zeros, formats, then parses the text back;
                // with N at 2, 3.456 gives "0.00", then "3.46", then 3.46. Convert.ToInt32 rounds
                // a fractional setting to the nearest even integer, and a negative one makes
                // PadLeft throw.
                return Utils.ToDecimal(Num.ToString("0." + "".PadLeft(Convert.ToInt32(isWeightItem ? ClientWeightQtyNum : BackItemQtyNum), '0')));
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(CommonStatic), ex);
                // A failed format and a true zero both come back as 0, so callers cannot tell them
                // apart from the result alone.
                return 0;
            }
        }
        /// <summary>
        /// 金额
        /// </summary>
        /// <param name="Price"></param>
        /// <returns></returns>
        public static decimal FormatPrice(this decimal Price)
        {
            try
            {
                // Same scheme as FormatNum but always with BackItemPriceNum; at 2, 12.344 becomes
                // "12.34" and then 12.34. The weighing precision plays no part in amounts.
                return Utils.ToDecimal(Price.ToString("0." + "".PadLeft(Convert.ToInt32(BackItemPriceNum), '0')));
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(CommonStatic), ex);
                return 0;
            }
        }


    }
}
