/*
 * Applies the special buy-N promotions returned by BizPrice.GetPosSpecGive for the current vipType
 * to the lines in listUserItem, changing those lines in place, then recalculates the totals.
 * Before any change, every line is copied into tmpUserItemList, so the catch block can copy the
 * values back by index and re-total if any step throws. Rules are applied one at a time in list
 * order, and each matches its trigger lines by item, class or brand according to clsbrand_flag. A
 * "B0" rule passes its quantities to UpdateGiftSpecGive for the gift lines and then to
 * UpdateMasterSpecGive for the trigger lines; any other give_type spreads a fixed amount off the
 * trigger lines' prices. Only lines that are not gifts or master gifts and whose SpecType is
 * blank, "AS" or "20" take part, so lines that one rule marks "B1" are left out of every later
 * rule.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Tools;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMain : FrmBase
    {
        /// <summary>
        /// Works on the fields listUserItem, tmpUserItemList and vipType and returns nothing; the
        /// result is the changed lines plus the totals that StatisTotal recalculates.
        /// </summary>
        private void SpecOrderGive()
        {
            // The try also covers the snapshot, so a failure while copying lines reaches the same
            // restore path.
            try
            {
                // A fresh list on every call drops any snapshot left from an earlier call; the
                // restore pairs entries by index, so this list must keep the same order as
                // listUserItem.
                tmpUserItemList = new List<UserItem>();
                foreach (UserItem itemInvoice in listUserItem)
                {
                    // Each copy is a new Add-style line built on the same itemInfo, and
                    // CopyControlValue then fills it from the live line; nothing is written back
                    // unless the catch block runs.
                    var userItem = new UserItem(UserItem.Style.Add, itemInvoice.itemInfo);
                    CopyControlValue(userItem, itemInvoice);
                    tmpUserItemList.Add(userItem);
                }

                // When bResult is false, no line is touched and the totals are not recalculated.
                SpecGiveResult dt = BizPrice.GetPosSpecGive(vipType);
                if (dt.bResult == true)
                {
                    // Rules run in the order GetEvenGiveList returns them, so an earlier rule can
                    // take lines that a later rule would otherwise have matched.
                    List<EvenGive> giveItemList = GetEvenGiveList(dt.EvevGiveList);
                    //货品单
                    foreach (var itemGive in giveItemList)
                    {
                        // Flag "0" matches the trigger by item_id, "1" by class (cls_no) and "2"
                        // by brand (brand_no); a rule with any other flag is skipped.
                        if (itemGive.clsbrand_flag == "0")
                        {
                            //数量
                            decimal itemQtyhave =
                                listUserItem.Where(
                                        t =>
                                        t.is_MasterGive == false && (string.IsNullOrWhiteSpace(t.SpecType) || t.SpecType == "AS" || t.SpecType == "20") &&
                                        t.is_Give == false &&
                                        t.itemInfo.item_id == itemGive.item_id)
                                    .Sum(t => t.item_qty);
                            // itemQtyhave is the eligible quantity of the trigger item. Below one
                            // block of moreValue units, the rule cannot fire and the next rule is
                            // tried.
                            if (itemQtyhave < itemGive.moreValue)
                            {
                                continue;
                            }
                            //判断订单货品单赠品是否存在
                            decimal itemQtyGive =
                                listUserItem
                                .Where(
                                        t =>
                                        t.is_MasterGive == false && (string.IsNullOrWhiteSpace(t.SpecType) || t.SpecType == "AS" || t.SpecType == "20") &&
                                        t.is_Give == false &&
                                        t.itemInfo.item_id == itemGive.give_Itemid && t.unit_type == "A" &&
                                        t.itemInfo.item_id == itemGive.item_id).ToList().Sum(t => (decimal)t.item_qty);
                            // itemQtyGive requires item_id to equal both give_Itemid and the
                            // trigger item_id, so it is non-zero only when the gift is the trigger
                            // item itself. multiple counts the full blocks among the remaining
                            // units, and residual holds the units left over.
                            int multiple = UtilityHandler.ToIntEx(Math.Floor((itemQtyhave - itemQtyGive) / itemGive.moreValue));
                            // The remainder is kept so the same-item adjustment below can add it
                            // back to the gift units.
                            int residual = UtilityHandler.ToIntEx(Math.Floor((itemQtyhave - itemQtyGive) % itemGive.moreValue));
                            // Example: buy 3 X, get 1 Y, with 7 X in the sale gives itemQtyGive 0,
                            // multiple 2, residual 1 and giveQtyr 2. When all qualifying units are
                            // the gift item, moreValue is 1 and give_amtqty prints with a decimal
                            // point, FrmCommon.GetGiveQty supplies the quantity instead.
                            decimal giveQtyr = (decimal)multiple * itemGive.give_amtqty;

                            //如果赠送的货品跟满足条件的货品一致，数量都为1，并且不为整数
                            if (itemQtyhave == itemQtyGive && itemGive.moreValue == 1 &&
                                UtilityHandler.ToStringEx(itemGive.give_amtqty).IndexOf(".") != -1)
                                giveQtyr = FrmCommon.GetGiveQty(itemQtyhave);
                            else if ((decimal)multiple * itemGive.give_amtqty < itemQtyGive)//剩余的货品中满足多赠的
                                giveQtyr += UtilityHandler.ToIntEx(Math.Floor((decimal)(itemQtyGive - (decimal)multiple * itemGive.give_amtqty + residual) / (itemGive.give_amtqty + itemGive.moreValue) * itemGive.give_amtqty));
                            
                            // amtQty is the number of units paid for in full blocks. Example with
                            // the same item as gift, buy 2 get 1, 6 units: multiple 0, then the
                            // adjustment adds floor(6/3*1)=2 gifts, amtQty starts at 6 and becomes
                            // floor(4/2)*2=4 below.
                            Decimal amtQty =
                              (decimal)UtilityHandler.ToIntEx(Math.Floor(itemQtyhave / itemGive.moreValue)) * itemGive.moreValue;
                            // When gift units are counted inside the trigger quantity, the paid
                            // blocks are taken only from the units left after removing the gifts.
                            if (itemQtyGive > 0)
                            {
                                if (itemQtyhave - giveQtyr >= itemGive.moreValue)
                                    amtQty = (decimal) UtilityHandler.ToIntEx(Math.Floor((itemQtyhave - giveQtyr) / itemGive.moreValue)) * itemGive.moreValue;
                                else
                                {
                                    // If fewer than one block is left after the gifts, the whole
                                    // rule is dropped and no line is changed.
                                    continue;
                                }
                            }
                            // "B0" gives goods; any other give_type is handled below as an amount
                            // taken off the trigger lines.
                            if (itemGive.give_type == "B0")
                            {
                                decimal giveQty = giveQtyr;

                                // The gift lines are all eligible lines of give_Itemid in unit
                                // type "A"; this query has no trigger filter, so it may include
                                // the trigger lines themselves.
                                List<UserItem> tmpUserItems = (from t in listUserItem
                                                               where
                                                                   t.is_MasterGive == false && (string.IsNullOrWhiteSpace(t.SpecType) || t.SpecType == "AS" || t.SpecType == "20") &&
                                                                   t.is_Give == false && t.itemInfo.item_id == itemGive.give_Itemid && t.unit_type == "A"
                                                               select t
                                                              ).ToList();
                                // No gift line in the sale means the rule gives nothing and leaves
                                // the trigger lines unchanged.
                                if (tmpUserItems == null || tmpUserItems.Count <= 0)
                                {
                                    continue;
                                }
                                // qtyd is the gift quantity actually in the sale.
                                var qtyd = tmpUserItems.Sum(t => t.item_qty.ToDecimal());
                                // The rule is skipped only when the sale holds less than both the
                                // computed giveQty and one gift unit set. Example: giveQty 2,
                                // give_amtqty 1 and qtyd 1 still proceeds with the smaller stock.
                                if (qtyd < giveQty && qtyd < itemGive.give_amtqty)
                                {
                                    continue;
                                }
                                // Gift lines are updated before the trigger lines are queried, so
                                // the query below sees whatever flags this call set.
                                UpdateGiftSpecGive(tmpUserItems, qtyd, giveQty, itemGive);

                                // The second orderby sorts again and is stable, so the final order
                                // is item_qty descending, with ties kept in ascending sale_prc.
                                List<UserItem> tmpMUserItems = (from t in listUserItem
                                                                where
                                                                    t.is_MasterGive == false && (string.IsNullOrWhiteSpace(t.SpecType) || t.SpecType == "AS" || t.SpecType == "20") &&
                                                                    t.is_Give == false &&
                                                                    t.itemInfo.item_id == itemGive.item_id
                                                                orderby t.sale_prc
                                                                orderby t.item_qty descending
                                                                select t).ToList();

                                // If no trigger line is left, the gift lines updated above keep
                                // their changes.
                                if (tmpMUserItems == null || tmpMUserItems.Count <= 0)
                                {
                                    continue;
                                }

                                // This passes itemQtyhave, taken before the gift update, together
                                // with the paid quantity amtQty.
                                UpdateMasterSpecGive(tmpMUserItems, itemQtyhave, amtQty, itemGive);
                            }
                            else
                            {
                                //商品价格分摊
                                List<UserItem> tmpMUserItems = (from t in listUserItem
                                                                where
                                                                    t.is_MasterGive == false && (string.IsNullOrWhiteSpace(t.SpecType) || t.SpecType == "AS" || t.SpecType == "20") &&
                                                                    t.is_Give == false &&
                                                                    t.itemInfo.item_id == itemGive.item_id
                                                                orderby t.sale_amt
                                                                select t).ToList();

                                // allAmt is the base for the proportional split. The total
                                // reduction is give_amtqty per full block, that is give_amtqty *
                                // amtQty / moreValue.
                                decimal allAmt = tmpMUserItems.Sum(t => t.sale_amt);
                                // _priebc accumulates each line's amount as stored after
                                // ChangePrice, including round_amt.
                                decimal _priebc = 0;
                                for (var i = 0; i < tmpMUserItems.Count; i++)
                                {
                                    Decimal amt = tmpMUserItems[i].sale_amt - tmpMUserItems[i].sale_amt / allAmt * itemGive.give_amtqty * (amtQty / itemGive.moreValue);
                                    // The last line, which has the largest sale_amt because of the
                                    // ordering, gets whatever is left, so rounding from earlier
                                    // lines lands there. Continuing the example: 100 - 27 - 10 =
                                    // 63.
                                    if (i == tmpMUserItems.Count - 1)
                                        amt = allAmt - _priebc - itemGive.give_amtqty * (amtQty / itemGive.moreValue);
                                    // The new amount is turned back into a unit price; a line with
                                    // quantity 0 would throw here and send control to the catch
                                    // block.
                                    decimal prc = amt / tmpMUserItems[i].item_qty;
                                    BizPrice.ChangePrice(tmpMUserItems[i], prc);
                                    // Marking "B1" takes the line out of the eligible set for
                                    // every later rule.
                                    tmpMUserItems[i].SpecType = "B1";
                                    // The line records which promotion sheet changed its price.
                                    tmpMUserItems[i].SpecSheet = itemGive.sheet_no;
                                    // The stored values after ChangePrice are used, not amt, so
                                    // the last line absorbs any rounding.
                                    _priebc += tmpMUserItems[i].sale_amt + tmpMUserItems[i].round_amt;
                                }
                            }
                        }
                        else if (itemGive.clsbrand_flag == "1")
                        {
                            // This branch follows the same steps as the item branch, but the
                            // trigger is every eligible line of class clsbrand_no.
                            decimal claHave =
                            listUserItem
                                                    .Where(
                                                        t =>
                                                        t.is_MasterGive == false && (string.IsNullOrWhiteSpace(t.SpecType) || t.SpecType == "AS" || t.SpecType == "20") &&
                                                        t.is_Give == false &&
                                                        t.itemInfo.cls_no == itemGive.clsbrand_no
                                                        ).Sum(t => t.item_qty);
                            // Fewer eligible units in the class than one block means this rule is
                            // skipped.
                            if (claHave < itemGive.moreValue)
                            {
                                continue;
                            }
                            //判断订单货品单赠品是否存在
                            decimal qtyh =
                                listUserItem.Where(
                                        t =>
                                        t.is_MasterGive == false && (string.IsNullOrWhiteSpace(t.SpecType) || t.SpecType == "AS" || t.SpecType == "20") &&
                                        t.is_Give == false &&
                                        t.itemInfo.item_id == itemGive.give_Itemid && t.unit_type == "A" &&
                                        t.itemInfo.cls_no == itemGive.clsbrand_no)
                                    .ToList().Sum(t => (decimal)t.item_qty);
                            // qtyh is non-zero when the gift item is itself in the class. Example:
                            // buy 3 in the class, get 1 G, with 4 A and 1 G gives claHave 5, qtyh
                            // 1, multiple 1, residual 1, giveQtyr 1, then amtQty 3.
                            int multiple = UtilityHandler.ToIntEx(Math.Floor((claHave - qtyh) / itemGive.moreValue));
                            int residual = UtilityHandler.ToIntEx(Math.Floor((claHave - qtyh) % itemGive.moreValue));
                            decimal giveQtyr = (decimal)multiple * itemGive.give_amtqty;
                            //如果赠送的货品跟满足条件的货品一致，数量都为1，并且不为整数
                            if (claHave == qtyh && itemGive.moreValue == 1 &&
                                UtilityHandler.ToStringEx(itemGive.give_amtqty).IndexOf(".") != -1)
                                giveQtyr = FrmCommon.GetGiveQty(claHave);
                            //剩余的数量计算是否满足多赠的
                            else if ((decimal)multiple * itemGive.give_amtqty < qtyh)//剩余的货品中满足多赠的
                                giveQtyr += UtilityHandler.ToIntEx(Math.Floor((decimal)(qtyh - (decimal)multiple * itemGive.give_amtqty + residual) / (itemGive.give_amtqty + itemGive.moreValue) * itemGive.give_amtqty));

                            // This starts as every full block in the class and is recalculated
                            // below without the gift units when qtyh > 0.
                            Decimal amtQty =
                               (decimal)UtilityHandler.ToIntEx(Math.Floor(claHave / itemGive.moreValue)) * itemGive.moreValue;
                            if (qtyh > 0)
                            {
                                if (claHave - giveQtyr >= itemGive.moreValue)
                                    amtQty = (decimal)UtilityHandler.ToIntEx(Math.Floor((claHave - giveQtyr) / itemGive.moreValue)) * itemGive.moreValue;
                                else
                                {
                                    continue;
                                }
                            }

                            // The gift-goods path is the same as in the item branch.
                            if (itemGive.give_type == "B0")
                            {
                                decimal giveQty = giveQtyr;

                                // The gift lines are chosen by give_Itemid alone, wherever they
                                // sit in the class.
                                List<UserItem> tmpUserItems = (from t in listUserItem
                                                               where
                                                                   t.is_MasterGive == false && (string.IsNullOrWhiteSpace(t.SpecType) || t.SpecType == "AS" || t.SpecType == "20") &&
                                                                   t.is_Give == false &&
                                                                   t.itemInfo.item_id == itemGive.give_Itemid && t.unit_type == "A"
                                                               select t
                                                                      ).ToList();
                                // Without a gift line the rule does nothing.
                                if (tmpUserItems == null || tmpUserItems.Count <= 0)
                                {
                                    continue;
                                }
                                var qtyd = tmpUserItems.Sum(t => t.item_qty.ToDecimal());
                                // The same shortage rule as the item branch applies: skip only
                                // when qtyd is below both giveQty and give_amtqty.
                                if (qtyd < giveQty && qtyd < itemGive.give_amtqty)
                                {
                                    continue;
                                }
                                // Gift lines are updated first; the class query below then
                                // excludes any line this call made ineligible.
                                UpdateGiftSpecGive(tmpUserItems, qtyd, giveQty, itemGive);

                                // Here the trigger lines are ordered only by ascending sale_prc.
                                List<UserItem> tmpMUserItems = (from t in listUserItem
                                                                where
                                                                    t.is_MasterGive == false && (string.IsNullOrWhiteSpace(t.SpecType) || t.SpecType == "AS" || t.SpecType == "20") &&
                                                                    t.is_Give == false &&
                                                                    t.itemInfo.cls_no == itemGive.clsbrand_no
                                                                orderby t.sale_prc
                                                                select t).ToList();
                                if (tmpMUserItems == null || tmpMUserItems.Count <= 0)
                                {
                                    continue;
                                }

                                // Unlike the item branch, the quantity passed on is measured after
                                // the gift update, from the lines still eligible.
                                decimal qtt = tmpMUserItems.Sum(t => t.item_qty.ToDecimal());

                                // This applies the master-line update with the paid quantity
                                // amtQty.
                                UpdateMasterSpecGive(tmpMUserItems, qtt, amtQty, itemGive);
                            }
                            else
                            {
                                //商品价格分摊
                                List<UserItem> tmpMUserItems = (from t in listUserItem
                                                                where
                                                                    t.is_MasterGive == false && (string.IsNullOrWhiteSpace(t.SpecType) || t.SpecType == "AS"||t.SpecType == "20") &&
                                                                    t.is_Give == false &&
                                                                    t.itemInfo.cls_no == itemGive.clsbrand_no
                                                                orderby t.sale_amt
                                                                select t).ToList();

                                // The amount split works as in the item branch, over every
                                // eligible line in the class, with the last line (largest
                                // sale_amt) absorbing the remainder; a zero allAmt makes the
                                // division throw into the catch block.
                                decimal allAmt = tmpMUserItems.Sum(t => t.sale_amt);
                                decimal _priebc = 0;
                                // Each line's price changes in turn and the line is tagged "B1"
                                // with the sheet number.
                                for (var i = 0; i < tmpMUserItems.Count; i++)
                                {
                                    Decimal amt = tmpMUserItems[i].sale_amt - tmpMUserItems[i].sale_amt / allAmt * itemGive.give_amtqty * (amtQty / itemGive.moreValue);
                                    if (i == tmpMUserItems.Count - 1)
                                        amt = allAmt - _priebc - itemGive.give_amtqty * (amtQty / itemGive.moreValue);
                                    decimal prc = amt / tmpMUserItems[i].item_qty;
                                    BizPrice.ChangePrice(tmpMUserItems[i], prc);
                                    tmpMUserItems[i].SpecType = "B1";
                                    tmpMUserItems[i].SpecSheet = itemGive.sheet_no;
                                    _priebc += tmpMUserItems[i].sale_amt + tmpMUserItems[i].round_amt;
                                }
                            }
                        }
                        else if (itemGive.clsbrand_flag == "2")
                        {
                            // This branch follows the same steps as the class branch, but the
                            // trigger is every eligible line of brand clsbrand_no.
                            decimal claHave =
                            listUserItem
                                                    .Where(
                                                        t =>
                                                        t.is_MasterGive == false && (string.IsNullOrWhiteSpace(t.SpecType) || t.SpecType == "AS" || t.SpecType == "20") &&
                                                        t.is_Give == false &&
                                                        t.itemInfo.brand_no == itemGive.clsbrand_no
                                                        ).Sum(t => t.item_qty);
                            // Fewer eligible units in the brand than one block means this rule is
                            // skipped.
                            if (claHave < itemGive.moreValue)
                            {
                                continue;
                            }
                            //判断订单货品单赠品是否存在
                            decimal qtyh =
                                listUserItem.Where(
                                        t =>
                                        t.is_MasterGive == false && (string.IsNullOrWhiteSpace(t.SpecType) || t.SpecType == "AS" || t.SpecType == "20") &&
                                        t.is_Give == false &&
                                        t.itemInfo.item_id == itemGive.give_Itemid && t.unit_type == "A" &&
                                        t.itemInfo.brand_no == itemGive.clsbrand_no)
                                    .ToList().Sum(t => (decimal)t.item_qty);
                            // qtyh counts gift units only when the gift item belongs to the brand;
                            // the block and remainder arithmetic matches the class branch.
                            int multiple = UtilityHandler.ToIntEx(Math.Floor((claHave - qtyh) / itemGive.moreValue));
                            int residual = UtilityHandler.ToIntEx(Math.Floor((claHave - qtyh) % itemGive.moreValue));
                            decimal giveQtyr = (decimal)multiple * itemGive.give_amtqty;
                            //如果赠送的货品跟满足条件的货品一致，数量都为1，并且不为整数
                            if (claHave == qtyh && itemGive.moreValue == 1 &&
                                UtilityHandler.ToStringEx(itemGive.give_amtqty).IndexOf(".") != -1)
                                giveQtyr = FrmCommon.GetGiveQty(claHave);
                            //剩余的数量计算是否满足多赠的
                            else if ((decimal)multiple * itemGive.give_amtqty < qtyh)//剩余的货品中满足多赠的
                                giveQtyr += UtilityHandler.ToIntEx(Math.Floor((decimal)(qtyh - (decimal)multiple * itemGive.give_amtqty + residual) / (itemGive.give_amtqty + itemGive.moreValue) * itemGive.give_amtqty));

                            // This starts as every full block in the brand and is recalculated
                            // below without the gift units when qtyh > 0.
                            Decimal amtQty =
                                    (decimal)UtilityHandler.ToIntEx(Math.Floor(claHave / itemGive.moreValue)) * itemGive.moreValue;
                            if (qtyh > 0)
                            {
                                if (claHave - giveQtyr >= itemGive.moreValue)
                                    amtQty = (decimal)UtilityHandler.ToIntEx(Math.Floor((claHave - giveQtyr) / itemGive.moreValue)) *
                                             itemGive.moreValue;
                                else
                                {
                                    continue;
                                }
                            }
                            // The gift-goods path is the same as in the other branches.
                            if (itemGive.give_type == "B0")
                            {
                                // The gift lines are all eligible unit-"A" lines of give_Itemid.
                                List<UserItem> tmpUserItems = (from t in listUserItem
                                                               where
                                                                   t.is_MasterGive == false && (string.IsNullOrWhiteSpace(t.SpecType) || t.SpecType == "AS" || t.SpecType == "20") &&
                                                                   t.is_Give == false &&
                                                                   t.itemInfo.item_id == itemGive.give_Itemid && t.unit_type == "A"
                                                               select t
                                                                    ).ToList();

                                // giveQty is the gift quantity computed above for this brand rule.
                                decimal giveQty = giveQtyr;
                                if (tmpUserItems == null || tmpUserItems.Count < 0)
                                {
                                    continue;
                                }
                                var qtyd = tmpUserItems.Sum(t => t.item_qty.ToDecimal());
                                // The rule is skipped when the sale holds less than both the
                                // computed gift quantity and one gift unit set.
                                if (qtyd < giveQty && qtyd < itemGive.give_amtqty)
                                {
                                    continue;
                                }
                                // Gift lines are updated before the brand lines are queried.
                                UpdateGiftSpecGive(tmpUserItems, qtyd, giveQty, itemGive);

                                // The brand trigger lines are ordered by ascending sale_prc.
                                List<UserItem> tmpMUserItems = (from t in listUserItem
                                                                where
                                                                    t.is_MasterGive == false && (string.IsNullOrWhiteSpace(t.SpecType) || t.SpecType == "AS" || t.SpecType == "20") &&
                                                                    t.is_Give == false &&
                                                                    t.itemInfo.brand_no == itemGive.clsbrand_no
                                                                orderby t.sale_prc
                                                                select t).ToList();
                                if (tmpMUserItems == null || tmpMUserItems.Count <= 0)
                                {
                                    continue;
                                }

                                // As in the class branch, this quantity is measured after the gift
                                // update.
                                decimal qtt = tmpMUserItems.Sum(t => t.item_qty.ToDecimal());

                                // This applies the master-line update with the brand quantity and
                                // the paid quantity.
                                UpdateMasterSpecGive(tmpMUserItems, qtt, amtQty, itemGive);
                            }
                            else
                            {
                                //商品价格分摊
                                List<UserItem> tmpMUserItems = (from t in listUserItem
                                                                where
                                                                    t.is_MasterGive == false && (string.IsNullOrWhiteSpace(t.SpecType) || t.SpecType == "AS" || t.SpecType == "20") &&
                                                                    t.is_Give == false &&
                                                                    t.itemInfo.brand_no == itemGive.clsbrand_no
                                                                orderby t.sale_amt
                                                                select t).ToList();

                                // The reduction is split over the brand lines as in the item
                                // branch, with the last line taking the remainder.
                                decimal allAmt = tmpMUserItems.Sum(t => t.sale_amt);
                                decimal _priebc = 0;
                                // Each brand line gets a new price, the "B1" tag and the sheet
                                // number.
                                for (var i = 0; i < tmpMUserItems.Count; i++)
                                {
                                    Decimal amt = tmpMUserItems[i].sale_amt - tmpMUserItems[i].sale_amt / allAmt * itemGive.give_amtqty * (amtQty / itemGive.moreValue);
                                    if (i == tmpMUserItems.Count - 1)
                                        amt = allAmt - _priebc - itemGive.give_amtqty * (amtQty / itemGive.moreValue);
                                    decimal prc = amt / tmpMUserItems[i].item_qty;
                                    BizPrice.ChangePrice(tmpMUserItems[i], prc);
                                    tmpMUserItems[i].SpecType = "B1";
                                    tmpMUserItems[i].SpecSheet = itemGive.sheet_no;
                                    _priebc += tmpMUserItems[i].sale_amt + tmpMUserItems[i].round_amt;
                                }
                            }
                        }
                    }
                    // Totals are recalculated once, after every rule has run.
                    this.StatisTotal();
                }
            }
            catch (Exception ex)
            {
                // Any exception stops the rest of the promotions and is logged by message only.
                // Lines changed before the exception are set back from their copies, and the
                // totals are recalculated.
                Log.WriteLog(typeof(FrmMain), ex.Message);
                // The restore has its own try, so a failure here is logged and not thrown to the
                // caller.
                try
                {
                    // Copies are paired by index, so values are restored only when the line count
                    // still matches the snapshot; otherwise no line is restored but the totals are
                    // still recalculated.
                    if (tmpUserItemList != null && tmpUserItemList.Count == listUserItem.Count)
                    {
                        for (var i = 0; i < listUserItem.Count; i++)
                            CopyControlValue(listUserItem[i], tmpUserItemList[i]);
                    }
                    // The totals are recalculated from the restored lines, or from the lines as
                    // they stand if no restore happened.
                    this.StatisTotal();
                }
                catch (Exception exRestore)
                {
                    // A restore failure is logged by message only, and the lines stay in whatever
                    // state the restore reached.
                    Log.WriteLog(typeof(FrmMain), exRestore.Message);
                }
            }
        }
    }
}
