using System;
using System.Drawing;
using MILELOR.Cloud.POS.Model;

namespace MILELOR.Cloud.POS.ControlEx
{
    /// <summary>
    /// The cart line of the newer sale screens (sale card, new main form, promotion service). It is
    /// a UserItem with its own style names, the fonts the screens copy from line to line and the
    /// quantity events they subscribe to.
    /// </summary>
    public class UserItemNew : UserItem
    {
        /// <summary>
        /// The names the sale screens pass to the constructor. The line is drawn the same way for
        /// every one of them.
        /// </summary>
        public new enum Style
        {
            Single,
            Normal,
            Two,
            wz2KF,
            Consume,
            NewRow,
            Common,
            ItemShow,
            _1,
            Item,
            OrderStyle,
            shoping
        }

        public UserItemNew(Style style, bi_item itemInfo = null, bi_itemcolorcm itemcolorcm = null)
            : base(UserItem.Style.Default, itemInfo, itemcolorcm)
        {
        }

        public event Action<UserItemNew, decimal> AddQty;
        public event Action<UserItemNew, decimal> SubQty;

        public Font FontItem { get; set; }
        public Font FontPrice { get; set; }
        public Font FontAmtItem { get; set; }
        public Font QtyItem { get; set; }
        public Font BarcodeFont { get; set; }
    }
}
