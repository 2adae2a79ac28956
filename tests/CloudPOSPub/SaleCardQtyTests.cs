using System.Collections.Generic;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pub;
using Xunit;

namespace BackEnd.Tests.CloudPOSPub
{
    /// <summary>
    /// The sale card's stock counts (FrmCommonNew): an item's quantity in the cart is taken in base
    /// units (big-unit lines times unit_factor), gift lines and other items are left out, and the
    /// "more" count skips lines whose total was changed by hand.
    /// </summary>
    public class SaleCardQtyTests
    {
        private static UserItemNew Line(int itemId, string unitType, decimal qty, string csFlag = "0", bool totalChanged = false)
        {
            bi_item info = new bi_item { item_id = itemId, unit_factor = 12, itemcs_flag = csFlag };
            UserItemNew line = new UserItemNew(UserItemNew.Style.Normal, info);
            line.unit_type = unitType;
            line.item_qty = qty;
            line.IsChangeTotalPrice = totalChanged;
            return line;
        }

        [Fact]
        public void CartCounts_UseBaseUnitsAndSkipGiftsAndOtherItems()
        {
            UserItemNew current = Line(1, "A", 1);
            List<UserItemNew> cart = new List<UserItemNew>
            {
                current,
                Line(1, "B", 2),                     // 24 in base units
                Line(1, "A", -3),                    // returns count by magnitude
                Line(1, "A", 5, csFlag: "1"),        // gift line
                Line(2, "A", 7),                     // another item
                Line(1, "A", 4, totalChanged: true)
            };

            Assert.Equal(1 + 24 + 3 + 4, FrmCommonNew.GetItemQty(current, cart));
            Assert.Equal(1 + 3, FrmCommonNew.GetMoreQty(current, cart));
        }
    }
}
