/*
 * Static callback slots for turning a price or quantity into display text, adjusting an amount,
 * and handling item clicks that pass an untyped object. Each field stays null until something
 * assigns a handler, so callers must check before invoking.
 */
namespace MILELOR.Cloud.POS.Model.Static
{
    public class StaticDelegateOld
    {
        public delegate string FormatPrice(decimal value);
        public delegate string FormatQty(decimal value);
        public delegate decimal WipeZeroPrice(decimal value);
        public delegate void OnClickItem(object o);
        public delegate void ItemInfo_ClickItem(object o);

        #region 委托
        /// <summary>
        /// 格式化金额
        /// </summary>
        public static FormatPrice _FormatPrice;
        /// <summary>
        /// 格式化数量
        /// </summary>
        public static FormatQty _FormatQty;

        /// <summary>
        /// 抹零方式
        /// </summary>
        public static WipeZeroPrice _WipeZeroPrice;

        public static OnClickItem _onClickItem;
        public static ItemInfo_ClickItem _itemInfo_ClickItem;
        #endregion
    }

}
