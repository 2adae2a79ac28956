/*
 * Works out automatic gift promotions on sale rows. AutoSplit gathers the rows that count toward a
 * rule and the rows that can be given away, and copies them into promotion.AutoSplits.
 * GetConditions turns rows into OrderItemCondition trackers that carry quantity, Sort and flags.
 * AutomaticGive or NewAutomaticGive1 then run those trackers against an EvenGive rule and write
 * the outcome onto the AutoSplits rows whose Order equals a tracker's Sort. In the newer path,
 * AutomaticGiveOne keeps a running condition total across calls through ref num and the shared
 * sorts list, uses up gift quantity each time the total reaches moreValue, and flags the
 * contributing rows IsOK; the ungiven remainder of a gift row is split off into a new row. The
 * giving methods change nothing unless AutoSplits already holds rows whose Order matches.
 */
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Promotion;
using System;
using System.Collections.Generic;
using System.Linq;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Pay;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS.BLL.Promotion
{
    /// <summary>
    /// 专柜促销活动计算类
    /// </summary>
    public partial class PromotionComputingCenterService
    {
        #region 自动赠送
        /// <summary>
        /// 自动赠送
        /// </summary>
        /// <param name="sorts"></param>
        /// <param name="item"></param>
        /// <param name="GiveOrders"></param>
        /// <param name="ConditionOrders"></param>
        /// <param name="TsItems"></param>
        /// <param name="evenGive"></param>
        /// <param name="num"></param>
        /// <param name="isGiveItem"></param>
        private void AutomaticGiveOne(List<int> sorts, OrderItemCondition item, List<OrderItemCondition> GiveOrders, List<OrderItemCondition> ConditionOrders, List<OrderItemCondition> TsItems, EvenGive evenGive, ref decimal num, bool isGiveItem)
        {

            // Any exception is swallowed by the empty catch, including a division by zero when
            // moreValue or gGive_amtqty is 0, so tracker changes made before it stay in place.
            try
            {
                if (isGiveItem)
                {
                    // For an item that is both condition and gift, its own entries are moved to
                    // the end of gList, so other gifts are handed out first in each round.
                    var orderItems = evenGive.gList.FindAll(t => t.gGive_Itemid == item.item_id);
                    if (orderItems != null && orderItems.Count > 0)
                    {
                        evenGive.gList.RemoveAll(t => t.gGive_Itemid == item.item_id);
                        evenGive.gList.AddRange(orderItems);
                    }
                }

                // IsCondition marks this row as counted toward the threshold; the recheck for
                // combined items below only sums rows not yet marked.
                item.IsCondition = true;
                // tempNum keeps the quantity at entry, because item may itself be a GiveOrders row
                // whose num shrinks while gifts are used up; num - tempNum + item.num later takes
                // that shrink off the running total.
                decimal tempNum = item.num;
                num += item.num;
                // sorts collects the Sort of every row counted since the last completed gift, so
                // those rows can be flagged IsOK once a gift is given.
                sorts.Add(item.Sort);
                if (num >= evenGive.moreValue)
                {
                    // Number of rounds the total covers. For example, num 5 with moreValue 2 gives
                    // 2 rounds; tempGYOrderqty ends at 4 and the remainder step after the loop
                    // carries 1 into the next call.
                    int mtlx = Convert.ToInt32(Math.Floor(num / evenGive.moreValue));

                    // Grows by moreValue per round and holds the condition quantity already used
                    // up in this call.
                    decimal tempGYOrderqty = 0;
                    for (int j = 0; j < mtlx; j++)
                    {

                        foreach (var giveItem in evenGive.gList)
                        {
                            // Entries of gGive_type "1" are never handed out here.
                            if (giveItem.gGive_type == "1")
                            {
                                continue;
                            }
                            // A gift entry is skipped when all GiveOrders quantity for its item is
                            // below the per-gift amount, which also ensures the rows below can
                            // cover the full amount.
                            var allGiveItemNum = GiveOrders.Sum(t =>
                            {
                                if (t.item_id == giveItem.gGive_Itemid)
                                {
                                    return t.num;
                                }
                                return 0m;
                            });
                            if (allGiveItemNum < giveItem.gGive_amtqty)
                            {
                                continue;
                            }
                            var tempGiveNum = giveItem.gGive_amtqty;

                            // Gift rows of the item are drawn from the highest Sort down.
                            var giveOrders = GiveOrders.FindAll(x => x.item_id == giveItem.gGive_Itemid).OrderByDescending(x => x.Sort).ToList();
                            if (isGiveItem)
                            {
                                // For a combined item, enough of it must remain to meet the
                                // threshold after this gift and the rounds already used. For
                                // example, with 0 unmarked rows, a running total of 3,
                                // gGive_amtqty 1 and the first round: 3 - 1 - 0 = 2 still meets
                                // moreValue 2.
                                decimal giveItemNum = GiveOrders.Sum(t =>
                                {
                                    if (!t.IsCondition && t.item_id == item.item_id)
                                    {
                                        return t.num;
                                    }
                                    return 0m;
                                });
                                giveItemNum += num - tempNum + item.num;
                                if (giveItemNum - giveItem.gGive_amtqty - tempGYOrderqty < evenGive.moreValue)
                                {
                                    continue;
                                }
                            }
                            foreach (var g in giveOrders)
                            {
                                // Rows emptied by earlier gifts are passed over.
                                if (g.num == 0)
                                {
                                    continue;
                                }

                                // A row smaller than the amount still owed gives all it has.
                                // AddPrice is the per-unit share of gAddAmt; for example, gAddAmt
                                // 10 over gGive_amtqty 2 gives 5.
                                if (g.num < tempGiveNum)
                                {
                                    tempGiveNum -= g.num;
                                    g.num = 0;
                                    g.AddPrice = giveItem.gAddAmt / giveItem.gGive_amtqty;
                                    g.isGived = true;
                                }
                                else
                                {
                                    // The row that completes the gift keeps its leftover num. It
                                    // then triggers IsOK on every row listed in sorts, and sorts
                                    // is cleared so only rows counted afterwards join the next
                                    // gift.
                                    g.num -= tempGiveNum;
                                    g.AddPrice = giveItem.gAddAmt / giveItem.gGive_amtqty;
                                    g.isGived = true;
                                    if (sorts.Count > 0)
                                    {
                                        GiveOrders.FindAll(x => sorts.Contains(x.Sort)).ForEach(x => x.IsOK = true);
                                        if (isGiveItem)
                                        {
                                            TsItems.FindAll(x => sorts.Contains(x.Sort)).ForEach(x => x.IsOK = true);
                                            ConditionOrders.FindAll(x => sorts.Contains(x.Sort)).ForEach(x => x.IsOK = true);
                                        }
                                        else
                                        {
                                            ConditionOrders.FindAll(x => sorts.Contains(x.Sort)).ForEach(x => x.IsOK = true);
                                        }
                                        sorts.Clear();
                                    }
                                    // Ends this gift entry; the round goes on with the next entry
                                    // in gList.
                                    break;
                                }
                            }
                        }
                        // Each round uses up moreValue of condition quantity, even when no gift
                        // entry could be given in it.
                        tempGYOrderqty += evenGive.moreValue;
                    }

                    // Only the quantity beyond the consumed rounds is kept, adjusted for any drop
                    // in item.num, and it carries into the next call.
                    num = (num - tempNum + item.num) - tempGYOrderqty;
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region 赠送新-New
        /// <summary>
        /// 自动赠送
        /// </summary>
        private void NewAutomaticGive1(List<UserItemNew> userItems, List<UserItemNew> giveItems, PromotionComputingCenter<UserItemNew> promotion, EvenGive evenGive)
        {
            //获取满足项目
            var ConditionOrders = GetConditions(userItems, userItems.FindAll(x => giveItems.Find(y => y.itemInfo.item_id == x.itemInfo.item_id) != null));
            //获取满足赠送项目
            var GiveOrders = GetConditions(giveItems, null, true);
            //获取满足&赠送项目
            var TsItems = GiveOrders.FindAll(t => ConditionOrders.Find(j => j.item_id == t.item_id) != null);
            //移除赠送项目 满足条件+赠送项目
            ConditionOrders.RemoveAll(t => giveItems.Find(j => j.itemInfo.item_id == t.item_id) != null);
            // Holds new rows for the ungiven remainder of gift rows. They are added only at the
            // end, so AutoSplits.Count stays fixed while their Order values are assigned.
            var temps = new List<UserItemNew>();
            // sorts and num are shared by every AutomaticGiveOne call, so quantity from pure
            // condition rows and from combined rows adds up toward the same threshold.
            var sorts = new List<int>();
            decimal num = 0;

            // Pure condition rows are counted first, then the rows that are both condition and
            // gift.
            foreach (var item in ConditionOrders)
            {
                AutomaticGiveOne(sorts, item, GiveOrders, ConditionOrders, TsItems, evenGive, ref num, false);
            }

            foreach (var item in TsItems)
            {
                AutomaticGiveOne(sorts, item, GiveOrders, ConditionOrders, TsItems, evenGive, ref num, true);
            }
            // index numbers the split rows so they get Order AutoSplits.Count + 1, + 2 and so on,
            // past the current count.
            int index = 0;
            foreach (var Give in GiveOrders)
            {
                if (Give.isGived)
                {
                    // Trackers map back to rows by Sort equal to Order; a tracker with no matching
                    // row is skipped.
                    var OldData = promotion.AutoSplits.Find(x => x.Order == Give.Sort);
                    if (OldData == null)
                    {
                        continue;
                    }
                    // Give.num is the part left ungiven and goes into a copied row at full
                    // sale_prc. For example, oldNum 3 with 1 given leaves 2 on the copy and 1 on
                    // the original row.
                    if (Give.num > 0)
                    {
                        index++;
                        var temp = new UserItemNew(UserItemNew.Style.shoping, OldData.itemInfo, null);
                        CopyControlValue(temp, OldData, "");
                        temp.item_qty = Give.num;
                        temp.sale_amt = temp.item_qty * temp.sale_prc;
                        temp.Order = index + promotion.AutoSplits.Count;
                        // If this gift row also counted toward a met threshold, its remainder copy
                        // is tagged as a condition row of the rule.
                        if (Give.IsOK)
                        {
                            temp.is_MasterGive = true;
                            temp.SpecSheet = evenGive.sheet_no;
                            temp.SpecType = "B0";
                            temp.discount_info = BizCommon.GetSpectype("B0");
                            temp.is_integral = evenGive.IsIntegral ? "1" : "0";
                            temp.itemInfo.is_integral = evenGive.IsIntegral ? "1" : "0";
                        }
                        temps.Add(temp);
                    }
                    // The original row becomes the gift row, holding the given quantity oldNum -
                    // num at the per-unit AddPrice.
                    OldData.is_Give = true;
                    OldData.item_qty = Give.oldNum - Give.num;
                    OldData.sale_prc = Give.AddPrice;
                    OldData.sale_amt = OldData.sale_prc * OldData.item_qty;
                    OldData.SpecSheet = evenGive.sheet_no;
                    OldData.SpecType = "B0";
                    OldData.discount_info = BizCommon.GetSpectype("B0");
                    OldData.is_integral = evenGive.IsIntegral ? "1" : "0";
                    OldData.itemInfo.is_integral = evenGive.IsIntegral ? "1" : "0";
                }
            }
            // TsItems entries are the same objects as in GiveOrders, so a combined row flagged
            // IsOK is also tagged as a condition row; its AutoSplits row can then carry both
            // is_Give and is_MasterGive.
            ConditionOrders.AddRange(TsItems);
            foreach (var Give in ConditionOrders)
            {
                if (Give.IsOK)
                {
                    var OldData = promotion.AutoSplits.Find(x => x.Order == Give.Sort);
                    if (OldData == null)
                    {
                        continue;
                    }
                    OldData.is_MasterGive = true;
                    OldData.SpecSheet = evenGive.sheet_no;
                    OldData.SpecType = "B0";
                    OldData.discount_info = BizCommon.GetSpectype("B0");
                    OldData.is_integral = evenGive.IsIntegral ? "1" : "0";
                    OldData.itemInfo.is_integral = evenGive.IsIntegral ? "1" : "0";
                }
            }

            // New rows go into both AutoSplits and the caller's userItems.
            if (temps.Count > 0)
            {
                promotion.AutoSplits.AddRange(temps);
                userItems.AddRange(temps);
            }
        }
        #endregion

        #region 赠送旧-Old
        /// <summary>
        /// 自动赠送
        /// </summary>
        private void AutomaticGive(List<UserItemNew> userItems, List<UserItemNew> giveItems, PromotionComputingCenter<UserItemNew> promotion, EvenGive evenGive)
        {
            //获取满足项目
            var ConditionOrders = GetConditions(userItems, userItems.FindAll(x => giveItems.Find(y => y.itemInfo.item_id == x.itemInfo.item_id) != null));
            //获取满足赠送项目
            var GiveOrders = GetConditions(giveItems, null, true);
            // column adds up condition quantity and resets to 0 at each crossing, so one crossing
            // yields one round and any excess is dropped. For example, moreValue 2 and a row of 3
            // gives one round and carries 0.
            decimal column = 0;
            List<int> sorts = new List<int>();
            // Where is evaluated lazily, so condition rows marked IsGive inside the loop are
            // skipped when reached.
            foreach (var item in ConditionOrders.Where(t => t.IsGive == false))
            {
                //购物数累计
                sorts.Add(item.Sort);
                column += item.num;
                item.IsCondition = true;
                // The gift tracker of the same row (same GUID) is marked as condition, so it
                // cannot be given away against itself.
                var giveItem = GiveOrders.Find(x => x.GUID == item.GUID && x.IsCondition == false && x.IsGive == false);
                if (giveItem != null)
                    giveItem.IsCondition = true;
                if (column < evenGive.moreValue)
                {
                    continue;
                }
                column = 0;
                foreach (var Give in evenGive.gList)
                {
                    if (Give.gGive_type == "1")
                    {
                        continue;
                    }
                    // Here tempGYOrderqty counts gift rows still to mark. Each eligible row lowers
                    // it by one whatever its num, so gGive_amtqty acts as a row count in this
                    // path.
                    var tempGYOrderqty = Give.gGive_amtqty;
                    foreach (var Order in GiveOrders)
                    {
                        if (tempGYOrderqty <= 0)
                        {
                            break;
                        }
                        if (Give.gGive_Itemid != Order.item_id)
                        {
                            continue;
                        }
                        // Rows already given, counted as conditions or flagged IsGiveLimit are not
                        // eligible.
                        if (Order.IsGive || Order.IsCondition || Order.IsGiveLimit)
                        {
                            continue;
                        }
                        tempGYOrderqty--;
                        Order.IsGive = true;
                        // Per-unit share of gAddAmt; a negative value is raised to 0.
                        Order.AddPrice = Give.gAddAmt / Give.gGive_amtqty;
                        if (Order.AddPrice < 0) Order.AddPrice = 0;
                        // The rows counted so far get IsOK at the first gift row; sorts is then
                        // cleared, so later gift rows in the same round flag nothing new.
                        ConditionOrders.FindAll(x => sorts.Contains(x.Sort)).ForEach(x => x.IsOK = true);
                        sorts.Clear();
                        // An uncounted condition row of the gifted item is marked IsGive, so the
                        // outer loop skips it.
                        var tempGiveOrders = ConditionOrders.Find(x => x.item_id == Order.item_id && x.IsCondition == false && x.IsGive == false);
                        if (tempGiveOrders != null) tempGiveOrders.IsGive = true;
                    }
                }
            }

            foreach (var Give in GiveOrders)
            {
                if (Give.IsGive)
                {
                    var OldData = promotion.AutoSplits.Find(x => x.Order == Give.Sort);
                    if (OldData == null)
                    {
                        continue;
                    }
                    OldData.is_Give = true;
                    // sale_amt is set to AddPrice itself and is not multiplied by item_qty.
                    OldData.sale_amt = OldData.sale_prc = Give.AddPrice;
                    OldData.SpecSheet = evenGive.sheet_no;
                    OldData.SpecType = "B0";
                    OldData.discount_info = BizCommon.GetSpectype("B0");
                    OldData.is_integral = evenGive.IsIntegral ? "1" : "0";
                    OldData.itemInfo.is_integral = evenGive.IsIntegral ? "1" : "0";
                }
            }
            // Condition rows that led to a gift become master rows of the rule.
            foreach (var item in ConditionOrders)
            {
                if (item.IsOK)
                {
                    var OldData = promotion.AutoSplits.Find(x => x.Order == item.Sort);
                    if (OldData == null)
                    {
                        continue;
                    }
                    OldData.is_MasterGive = true;
                    OldData.SpecSheet = evenGive.sheet_no;
                    OldData.SpecType = "B0";
                    OldData.discount_info = BizCommon.GetSpectype("B0");
                    OldData.is_integral = evenGive.IsIntegral ? "1" : "0";
                    OldData.itemInfo.is_integral = evenGive.IsIntegral ? "1" : "0";
                }
            }
        }
        #endregion

        #region 条件
        /// <summary>
        /// 获取条件集合
        /// </summary>
        /// <param name="orderItems">商品项目</param>
        /// <param name="TsItems">交集项 指赠？</param>
        /// <param name="IsGive">是否计算赠送</param>
        /// <returns></returns>
        public List<OrderItemCondition> GetConditions(List<UserItem> orderItems, List<UserItem> TsItems, bool IsGive = false)
        {
            // For condition lists, overlap rows are moved to the end of orderItems in TsItems
            // order, so they are counted after pure condition rows. This changes the caller's
            // list, and it is skipped when TsItems is empty or not shorter than orderItems.
            if (!IsGive)
            {
                if (TsItems?.Count > 0 && TsItems.Count < orderItems.Count)
                {
                    orderItems.RemoveAll(x => TsItems.Find(y => y.itemInfo.item_id == x.itemInfo.item_id) != null);
                    orderItems.AddRange(TsItems);
                }
            }

            List<OrderItemCondition> items = new List<OrderItemCondition>();
            // orderItems?.Count makes the loop run zero times for a null list.
            for (int i = 0; i < orderItems?.Count; i++)
            {
                // num and oldNum start equal; the giving methods lower only num, so oldNum - num
                // later gives the quantity handed out.
                OrderItemCondition item = new OrderItemCondition()
                {
                    GUID = orderItems[i].GUID,
                    num = orderItems[i].item_qty,
                    oldNum = orderItems[i].item_qty,
                    isGived = false,
                    Sort = orderItems[i].Order,
                    item_id = orderItems[i].itemInfo.item_id,
                    Price = orderItems[i].sale_prc
                };
                items.Add(item);
            }
            return items;
        }
        /// <summary>
        /// Builds the same trackers as the UserItem overload, in the same way, for UserItemNew
        /// rows.
        /// </summary>
        public List<OrderItemCondition> GetConditions(List<UserItemNew> orderItems, List<UserItemNew> TsItems, bool IsGive = false)
        {
            if (!IsGive)
            {
                if (TsItems?.Count > 0 && TsItems.Count < orderItems.Count)
                {
                    orderItems.RemoveAll(x => TsItems.Find(y => y.itemInfo.item_id == x.itemInfo.item_id) != null);
                    orderItems.AddRange(TsItems);
                }
            }

            List<OrderItemCondition> items = new List<OrderItemCondition>();
            for (int i = 0; i < orderItems?.Count; i++)
            {
                OrderItemCondition item = new OrderItemCondition()
                {
                    GUID = orderItems[i].GUID,
                    num = orderItems[i].item_qty,
                    oldNum = orderItems[i].item_qty,
                    isGived = false,
                    Sort = orderItems[i].Order,
                    item_id = orderItems[i].itemInfo.item_id,
                    Price = orderItems[i].sale_prc
                };
                items.Add(item);
            }
            return items;
        }
        #endregion

        #region AutoSplit
        /// <summary>
        /// 自动拆分商品项
        /// </summary>
        /// <param name="promotion"></param>
        /// <param name="evenGive"></param>
        private void AutoSplit(PromotionComputingCenter<UserItem> promotion, BizSaleMoreModel evenGive)
        {
            List<UserItem> userItems = new List<UserItem>();
            List<UserItem> TsItems = new List<UserItem>();
            // clsbrand_flag selects how CombineItem matches: "*" takes any row with master_id <=
            // 0, "0" matches item id, "1" matches a class-code prefix and "2" matches brand. Other
            // values leave no condition rows. Except for "*", rows already master give or give,
            // with itemcs_flag "1", or with a non-empty zk_barcode are left out.
            switch (evenGive.clsbrand_flag)
            {
                case "*":
                    userItems = promotion.OldDatas.FindAll(p => p.itemInfo.master_id <= 0 && Utils.ToStringEx(p.zk_barcode, true) == "");
                    break;
                case "0":
                    userItems = promotion.OldDatas.FindAll(x =>
                        evenGive.CombineItem.Contains(Utils.ToStringEx(x.itemInfo.item_id, false)) && !x.is_MasterGive && !x.is_Give && x.itemInfo.itemcs_flag != "1"
                        && Utils.ToStringEx(x.zk_barcode, true) == "");
                    break;
                case "1":
                    {
                        var OldDatas = promotion.OldDatas.FindAll(x => !x.is_MasterGive && !x.is_Give && x.itemInfo.itemcs_flag != "1"
                        && Utils.ToStringEx(x.zk_barcode, true) == "");
                        for (int i = 0; i < evenGive.CombineItem.Count; i++)
                        {
                            string cls = evenGive.CombineItem[i];
                            // Codes are compared on the shorter length, so a row with a shorter
                            // class code than an entry can also match. A row that matches several
                            // entries is added only once.
                            foreach (var item in OldDatas)
                            {
                                if (item.itemInfo.cls_no.Substring(0, Math.Min(item.itemInfo.cls_no.Length, cls.Length)) == cls && !userItems.Contains(item))
                                    userItems.Add(item);
                            }
                        }
                    }
                    break;
                case "2":
                    userItems = promotion.OldDatas.FindAll(x => evenGive.CombineItem.Contains(x.itemInfo.brand_no) && !x.is_MasterGive && !x.is_Give && x.itemInfo.itemcs_flag != "1"
                     && Utils.ToStringEx(x.zk_barcode, true) == "");
                    break;
                default:
                    break;
            }

            // Only gift entries of gGive_type "0" add gift rows, matched by item id.
            foreach (var item in evenGive.giftList)
            {
                if (item.gGive_type == "0")
                {
                    // The setting decides which SpecTypes, besides blank and V0 to V3, still let a
                    // row be a gift: either those passing IsSpecTypes, or AS and 20.
                    if (BizLocalSystem.IsSpec100Add1 == "1")
                    {
                        TsItems.AddRange(promotion.OldDatas.FindAll(x => x.itemInfo.item_id == item.gGive_Itemid && !x.is_MasterGive &&
                        (string.IsNullOrWhiteSpace(x.SpecType) || x.SpecType == "V0" || x.SpecType == "V1" || x.SpecType == "V2" || x.SpecType == "V3" || IsSpecTypes(x.SpecType)) && (!x.is_Give && x.itemInfo.itemcs_flag != "1")
                        && Utils.ToStringEx(x.zk_barcode, true) == ""));
                    }
                    else
                    {
                        TsItems.AddRange(promotion.OldDatas.FindAll(x => x.itemInfo.item_id == item.gGive_Itemid && !x.is_MasterGive &&
                        (string.IsNullOrWhiteSpace(x.SpecType) || x.SpecType == "V0" || x.SpecType == "V1" || x.SpecType == "V2" || x.SpecType == "V3" || x.SpecType == "AS" || x.SpecType == "20") && (!x.is_Give && x.itemInfo.itemcs_flag != "1")
                        && Utils.ToStringEx(x.zk_barcode, true) == ""));
                    }
                }
            }

            // Condition rows are passed to CopyControls first, then gift rows, both into
            // AutoSplits.
            foreach (var item in userItems)
            {
                CopyControls(item, promotion.AutoSplits);
            }
            foreach (var item in TsItems)
            {
                CopyControls(item, promotion.AutoSplits);
            }
        }
        #endregion
    }
}
