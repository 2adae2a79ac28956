/*
 * Applies a "buy a number, get gifts" rule (EvenGive) to the split sale lines held in a
 * PromotionComputingCenter. BuyOneGetOneFree picks the qualifying condition lines and gathers the
 * gift lines for gift entries with gGive_type "0", then hands both lists to NewAutomaticGive1.
 * Gift entries with gGive_type "1" become a total deduction that is spread over the remaining
 * condition lines. AutomaticGive and NewAutomaticGive1 build OrderItemCondition lists through
 * GetConditions, count condition entries until moreValue is reached, and then mark gift entries.
 * The AutoSplits lines matched by Order are then repriced and tagged with the sheet number and
 * spec type "B0".
 */
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Promotion;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MILELOR.Cloud.POS.BLL.Promotion
{
    public partial class PromotionComputingCenterService
    {
        /// <summary>
        /// Runs item gifts before the deduction step so that lines NewAutomaticGive1 flags with
        /// is_Give are left out of the deduction.
        /// </summary>
        private void BuyOneGetOneFree(PromotionComputingCenter<UserItemNew> promotion, EvenGive evenGive)
        {
            // Starts empty, so an unrecognised clsbrand_flag falls through the default branch to
            // the count check below and returns.
            List<UserItemNew> autoSplits = new List<UserItemNew>();
            List<UserItemNew> aList = new List<UserItemNew>();

            // clsbrand_flag decides how a line matches the rule: "0" by exact item_id, "1" by a
            // class-code prefix, "2" by exact brand_no.
            switch (evenGive.clsbrand_flag)
            {
                case "0":
                    // With IsSpecGive "1", SpecType values accepted by IsSpecTypes also qualify
                    // besides the fixed set. Every branch skips lines already flagged as master or
                    // gift, lines with itemcs_flag "1" and lines with a zkm. Results are ordered
                    // by sale_prc descending, so the dearest lines come first.
                    if (BizLocalSystem.IsSpecGive == "1")
                    {
                        #region 减价类
                        autoSplits = promotion.AutoSplits.FindAll(
                                        x => x.itemInfo.item_id == evenGive.item_id
                                        && !x.is_MasterGive
                                        && (string.IsNullOrWhiteSpace(x.SpecType) || x.SpecType == "AS" || x.SpecType == "20" || x.SpecType == "V0" || x.SpecType == "V1" || x.SpecType == "V2" || x.SpecType == "V3" || IsSpecTypes(x.SpecType))
                                        && !x.is_Give
                                        && x.itemInfo.itemcs_flag != "1"
                                        && x.zkm == null
                                    ).OrderByDescending(x => x.sale_prc).ToList();
                        #endregion
                    }
                    else
                    {
                        autoSplits = promotion.AutoSplits?.FindAll(
                               x => x.itemInfo.item_id == evenGive.item_id
                               && !x.is_MasterGive
                               && (string.IsNullOrWhiteSpace(x.SpecType) || x.SpecType == "AS" || x.SpecType == "20" || x.SpecType == "V0" || x.SpecType == "V1" || x.SpecType == "V2" || x.SpecType == "V3")
                               && !x.is_Give
                               && x.itemInfo.itemcs_flag != "1"
                               && x.zkm == null
                           )?.OrderByDescending(x => x.sale_prc)?.ToList();
                    }
                    break;
                case "1":
                    if (BizLocalSystem.IsSpecGive == "1")
                    {
                        #region 减价类
                        // Compares the first min(len(cls_no), len(clsbrand_no)) characters of
                        // cls_no with the whole clsbrand_no. For example, cls_no "0102" against
                        // "01" compares "01" with "01" and matches. A shorter cls_no "0" compares
                        // "0" with "01" and fails.
                        autoSplits = promotion.AutoSplits
                                          .FindAll(
                                              x => x.itemInfo.cls_no.Substring(0, Math.Min(x.itemInfo.cls_no.Length, evenGive.clsbrand_no.Length)) == evenGive.clsbrand_no
                                              && !x.is_MasterGive
                                              && (string.IsNullOrWhiteSpace(x.SpecType) || x.SpecType == "AS" || x.SpecType == "20" || x.SpecType == "V0" || x.SpecType == "V1" || x.SpecType == "V2" || x.SpecType == "V3" || IsSpecTypes(x.SpecType))
                                              && !x.is_Give
                                              && x.itemInfo.itemcs_flag != "1"
                                              && x.zkm == null)
                                          ?.OrderByDescending(x => x.sale_prc)
                                          .ToList();
                        #endregion
                    }
                    else
                    {
                        autoSplits = promotion.AutoSplits
                                           .FindAll(
                                               x => x.itemInfo.cls_no.Substring(0, Math.Min(x.itemInfo.cls_no.Length, evenGive.clsbrand_no.Length)) == evenGive.clsbrand_no
                                               && !x.is_MasterGive
                                               && (string.IsNullOrWhiteSpace(x.SpecType) || x.SpecType == "AS" || x.SpecType == "20"|| x.SpecType == "V0" || x.SpecType == "V1" || x.SpecType == "V2" || x.SpecType == "V3")
                                               && !x.is_Give
                                               && x.itemInfo.itemcs_flag != "1"
                                               && x.zkm == null)
                                           ?.OrderByDescending(x => x.sale_prc)
                                           .ToList();
                    }
                    break;
                case "2":
                    if (BizLocalSystem.IsSpecGive == "1")
                    {
                        #region 减价类
                        // Brand matching is plain equality with clsbrand_no, with no prefix logic.
                        autoSplits = promotion.AutoSplits
                                              .FindAll(
                                                  x => x.itemInfo.brand_no == evenGive.clsbrand_no
                                                  && !x.is_MasterGive
                                                  && (string.IsNullOrWhiteSpace(x.SpecType) || x.SpecType == "AS" || x.SpecType == "20" || x.SpecType == "V0" || x.SpecType == "V1" || x.SpecType == "V2" || x.SpecType == "V3" || IsSpecTypes(x.SpecType))
                                                  && !x.is_Give
                                                  && x.itemInfo.itemcs_flag != "1"
                                                  && x.zkm == null)
                                              ?.OrderByDescending(x => x.sale_prc)
                                              .ToList();
                        #endregion
                    }
                    else
                    {
                        autoSplits = promotion.AutoSplits
                                              .FindAll(
                                                  x => x.itemInfo.brand_no == evenGive.clsbrand_no
                                                  && !x.is_MasterGive
                                                  && (string.IsNullOrWhiteSpace(x.SpecType) || x.SpecType == "AS" || x.SpecType == "20" || x.SpecType == "V0" || x.SpecType == "V1" || x.SpecType == "V2" || x.SpecType == "V3")
                                                  && !x.is_Give
                                                  && x.itemInfo.itemcs_flag != "1"
                                                  && x.zkm == null)
                                              ?.OrderByDescending(x => x.sale_prc)
                                              .ToList();
}
                    break;
                default:
                    break;
            }
            // Compares moreValue with the number of candidate lines, not with their summed
            // quantity. A moreValue of 3 with two lines returns here whatever their quantities.
            if (autoSplits.Count <= 0 || evenGive.moreValue > autoSplits.Count) return;
            // Only gift entries with gGive_type "0" add lines here. The gift filter accepts a
            // narrower SpecType set than the condition filter, without V0 to V3.
            foreach (var item in evenGive.gList)
            {
                if (item.gGive_type == "0")
                {
                    if (BizLocalSystem.IsSpecGive == "1")
                    {
                        #region 减价类
                        aList.AddRange(promotion.AutoSplits.FindAll(
                                          x => x.itemInfo.item_id == item.gGive_Itemid
                                          && !x.is_MasterGive
                                          && (string.IsNullOrWhiteSpace(x.SpecType) || x.SpecType == "AS" || x.SpecType == "20" || IsSpecTypes(x.SpecType))
                                          && !x.is_Give
                                          && x.itemInfo.itemcs_flag != "1"
                                          && x.zkm == null));
                        #endregion
                    }
                    else
                    {
                        aList.AddRange(promotion.AutoSplits.FindAll(
                                         x => x.itemInfo.item_id == item.gGive_Itemid
                                         && !x.is_MasterGive
                                         && (string.IsNullOrWhiteSpace(x.SpecType) || x.SpecType == "AS" || x.SpecType == "20")
                                         && !x.is_Give
                                         && x.itemInfo.itemcs_flag != "1"
                                         && x.zkm == null));
                    }
                }
            }
            // Stops when no gift lines were found and there is no gGive_type "1" entry to turn
            // into a deduction.
            if (aList.Count <= 0 && evenGive.gList.Find(x => x.gGive_type == "1") == null) return;
            if (aList.Count > 0)
            {
                // Gift lines from several gift entries are merged and re-sorted dearest first
                // before matching.
                aList = aList.OrderByDescending(x => x.sale_prc).ToList();
                NewAutomaticGive1(autoSplits, aList, promotion, evenGive);
            }
            // num is the summed gGive_amtqty of all gGive_type "1" entries, deducted once per
            // completed group.
            var num = evenGive.gList.FindAll(x => x.gGive_type == "1").Sum(x => x.gGive_amtqty);
            // Drops lines that NewAutomaticGive1 just turned into gifts, so they take no share of
            // the deduction.
            autoSplits = autoSplits.Where(x => !x.is_Give).ToList();
            if (num > 0 && autoSplits.Count > 0)
            {
                // Only lines with zk_flag "1" and a nonzero quantity share the deduction. Their
                // total quantity decides how many groups are complete.
                var gFlagList = autoSplits.Where(x => x.itemInfo.zk_flag == "1" && x.item_qty != 0).ToList();
                var qty = gFlagList.Sum(t => t.item_qty);
                if (gFlagList.Count == 0) return;
                if (qty < evenGive.moreValue)
                {
                    return;
                }
                else
                {
                    var beforeSum = gFlagList.Sum(x => x.sale_amt);
                    // Whole groups only. For example, qty 5, moreValue 2 and num 10 give
                    // floor(2.5) = 2 groups, and 2 × 10 = 20 deducted.
                    var totalNum = Math.Floor(qty / evenGive.moreValue) * num;
                    for (int i = 0; i < gFlagList.Count; i++)
                    {
                        // The last line takes the rounding remainder. Earlier iterations have
                        // already rewritten their sale_amt, so sum holds their new amounts. The
                        // group total therefore drops by exactly totalNum unless the price is
                        // clamped to zero.
                        if ((i + 1) == gFlagList.Count)
                        {
                            var sum = gFlagList.Sum(x => x.sale_amt) - gFlagList[i].sale_amt;
                            // Continuing the example with amounts 60 and 40: the first line became
                            // 48, so the last line gets (100 − 20 − 48) / its quantity, which
                            // gives an amount of 32.
                            var after = (beforeSum - totalNum - sum) / gFlagList[i].item_qty;
                            if (after < 0) after = 0;
                            BizPrice.ChangePrice(gFlagList[i], after);
                            gFlagList[i].sale_amt = gFlagList[i].sale_prc * gFlagList[i].item_qty;
                        }
                        else
                        {
                            // Each earlier line loses a share of totalNum in proportion to its
                            // sale_amt, and the result is divided by quantity and formatted. A
                            // line worth 60 out of 100 with totalNum 20 loses 12, giving 48, or 24
                            // each for quantity 2. The beforeSum check avoids dividing by zero.
                            var thsis = Utils.ToDecimal(BizCommon.FormatPrice((gFlagList[i].sale_amt - (beforeSum == 0 ? 0 : gFlagList[i].sale_amt / beforeSum * totalNum)) / gFlagList[i].item_qty));
                            if (thsis < 0) thsis = 0;
                            BizPrice.ChangePrice(gFlagList[i], thsis);
                            gFlagList[i].sale_amt = thsis * gFlagList[i].item_qty;
                        }
                        // Lines that take part in the deduction are tagged with the rule's sheet
                        // and spec type "B1", not "B0".
                        gFlagList[i].SpecSheet = evenGive.sheet_no;
                        gFlagList[i].SpecType = "B1";
                        gFlagList[i].discount_info = BizCommon.GetSpectype("B1");
                        gFlagList[i].is_integral = evenGive.IsIntegral ? "1" : "0";
                        gFlagList[i].itemInfo.is_integral = evenGive.IsIntegral ? "1" : "0";
                    }
                }
            }

        }


        #region 自动赠送
        /// <summary>
        /// 自动赠送
        /// </summary>
        private void AutomaticGive(List<UserItem> userItems, List<UserItem> giveItems, PromotionComputingCenter<UserItem> promotion, EvenGive evenGive)
        {
            // The second argument is the user lines whose item_id also appears among the gift
            // lines.
            List<OrderItemCondition> ConditionOrders = GetConditions(userItems, userItems.FindAll(x => giveItems.Find(y => y.itemInfo.item_id == x.itemInfo.item_id) != null), false);
            List<OrderItemCondition> GiveOrders = GetConditions(giveItems, null, true);

            // addNum adds up the num of condition entries until moreValue is reached. sorts
            // records the Sort of every entry in the current group.
            decimal addNum = 0;
            List<int> sorts = new List<int>();
            //计算条件
            foreach (OrderItemCondition Order in ConditionOrders)
            {
                if (Order.IsGive) continue;
                sorts.Add(Order.Sort);
                addNum += Order.num;
                Order.IsCondition = true;
                // The gift entry with the same GUID is marked as a condition, so the same unit
                // cannot also be given.
                OrderItemCondition GiveOrder = GiveOrders.Find(x => x.GUID == Order.GUID && !x.IsCondition && !x.IsGive);
                if (GiveOrder != null) GiveOrder.IsCondition = true;

                // The group is not complete yet, so keep collecting conditions.
                if (addNum < evenGive.moreValue) continue;
                // Resetting here means each completed group grants each gift entry its full
                // gGive_amtqty.
                addNum = 0;
                foreach (var Give in evenGive.gList)
                {
                    // Gift entries with gGive_type "1" are deductions and are not handled by unit
                    // matching.
                    if (Give.gGive_type == "1") continue;
                    decimal num = Give.gGive_amtqty;
                    foreach (OrderItemCondition GiveOrder1 in GiveOrders)
                    {
                        if (num <= 0) break;
                        if (Give.gGive_Itemid != GiveOrder1.item_id) continue;
                        // Skips gift entries already given, already used as a condition, or with
                        // IsGiveLimit set.
                        if (!(!GiveOrder1.IsGive && !GiveOrder1.IsCondition) || GiveOrder1.IsGiveLimit) continue;
                        num--;
                        GiveOrder1.IsGive = true;
                        // The extra charge is spread evenly over the gift quantity and floored at
                        // zero. For example, gAddAmt 2 and gGive_amtqty 2 give 1 per gift.
                        GiveOrder1.AddPrice = Give.gAddAmt / Give.gGive_amtqty;
                        if (GiveOrder1.AddPrice < 0) GiveOrder1.AddPrice = 0;
                        // The first gift granted marks every condition entry in the group IsOK.
                        // Clearing sorts makes later gifts for the same group mark nothing more.
                        ConditionOrders.FindAll(x => sorts.Contains(x.Sort)).ForEach(x => x.IsOK = true);
                        sorts.Clear();

                        // An unused condition entry of the gift's item is flagged as given, so the
                        // outer loop skips it instead of counting it toward the next group.
                        OrderItemCondition GiveOrder2 = ConditionOrders.Find(x => x.item_id == GiveOrder1.item_id && !x.IsCondition && !x.IsGive);
                        if (GiveOrder2 != null) GiveOrder2.IsGive = true;
                    }
                }
            }
            //赠送自动变价
            foreach (var Give in GiveOrders)
            {
                if (!Give.IsGive) continue;
                // Entries are linked back to AutoSplits lines by Order equal to Sort. An entry
                // without a line is skipped.
                var autosplit = promotion.AutoSplits.Find(x => x.Order == Give.Sort);
                if (autosplit == null) continue;
                autosplit.is_Give = true;
                // Price and amount are both set to AddPrice, and the quantity is left unchanged.
                autosplit.sale_amt = autosplit.sale_prc = Give.AddPrice;
                autosplit.SpecSheet = evenGive.sheet_no;
                autosplit.SpecType = "B0";
                autosplit.discount_info = BizCommon.GetSpectype("B0");
                autosplit.is_integral = evenGive.IsIntegral ? "1" : "0";
                autosplit.itemInfo.is_integral = evenGive.IsIntegral ? "1" : "0";
            }
            //满赠变红
            foreach (OrderItemCondition item in ConditionOrders)
            {
                // Condition lines of completed groups are flagged is_MasterGive.
                if (!item.IsOK) continue;
                var autosplit = promotion.AutoSplits.Find(x => x.Order == item.Sort);
                if (autosplit == null) continue;
                autosplit.is_MasterGive = true;
                autosplit.SpecSheet = evenGive.sheet_no;
                autosplit.SpecType = "B0";
                autosplit.discount_info = BizCommon.GetSpectype("B0");
                autosplit.is_integral = evenGive.IsIntegral ? "1" : "0";
                autosplit.itemInfo.is_integral = evenGive.IsIntegral ? "1" : "0";
            }


        }

        /// <summary>
        /// 自动赠送 改良
        /// </summary>
        private void NewAutomaticGive1(List<UserItem> userItems, List<UserItem> giveItems, PromotionComputingCenter<UserItem> promotion, EvenGive evenGive)
        {
            // Built the same way as in AutomaticGive.
            List<OrderItemCondition> ConditionOrders = GetConditions(userItems, userItems.FindAll(x => giveItems.Find(y => y.itemInfo.item_id == x.itemInfo.item_id) != null), false);
            List<OrderItemCondition> GiveOrders = GetConditions(giveItems, null, true);
            // Gift entries whose item also appears as a condition, so one item can both qualify
            // and be given.
            List<OrderItemCondition> GiveConditions = GiveOrders.FindAll(t => ConditionOrders.Find(j => j.item_id == t.item_id) != null);
            // These items are removed from the condition list and only count through the
            // GiveConditions pass below.
            ConditionOrders.RemoveAll(t => giveItems.Find(j => j.itemInfo.item_id == t.item_id) != null);
            List<UserItem> addUserItems = new List<UserItem>();
            List<int> sorts = new List<int>();
            decimal addNum = 0;
            //计算条件
            foreach (OrderItemCondition Order in ConditionOrders)
            {
                // addNum is passed by ref and shared across both loops, so a partial count from
                // plain conditions carries into the gift-item pass. The last argument tells the
                // two passes apart.
                AutomaticGiveOne(sorts, Order, GiveOrders, ConditionOrders, GiveConditions, evenGive, ref addNum, false);
            }
            foreach (OrderItemCondition Order1 in GiveConditions)
            {
                AutomaticGiveOne(sorts, Order1, GiveOrders, ConditionOrders, GiveConditions, evenGive, ref addNum, true);
            }
            //赠送自动变价
            var addNo = 0;
            foreach (var Give in GiveOrders)
            {
                // Only entries that AutomaticGiveOne marked isGived are repriced.
                if (!Give.isGived) continue;
                var autosplit = promotion.AutoSplits.Find(x => x.Order == Give.Sort);
                if (autosplit == null) continue;
                // A positive num means part of the line stays a normal sale. Those units are split
                // into a new line, and the original keeps oldNum − num as gifts. For example,
                // oldNum 3 and num 1 leave 2 gifts and a new line of quantity 1 at its copied
                // sale_prc.
                if (Give.num > 0)
                {
                    addNo = addNo + 1;
                    UserItem aItem = new UserItem(UserItem.Style.I, autosplit.itemInfo);
                    CopyControlValue(aItem, autosplit);
                    aItem.item_qty = Give.num;
                    aItem.sale_amt = aItem.item_qty * aItem.sale_prc;
                    // New lines are numbered after the current AutoSplits count. That count is
                    // unchanged until the append at the end, so the values run Count+1, Count+2,
                    // and so on.
                    aItem.Order = addNo + promotion.AutoSplits.Count;
                    // If the entry also completed a condition group, the split-off line is tagged
                    // as a master line.
                    if (Give.IsOK)
                    {
                        aItem.is_MasterGive = true;
                        aItem.SpecSheet = evenGive.sheet_no;
                        aItem.SpecType = "B0";
                        aItem.discount_info = BizCommon.GetSpectype("B0");
                        aItem.is_integral = evenGive.IsIntegral ? "1" : "0";
                        aItem.itemInfo.is_integral = evenGive.IsIntegral ? "1" : "0";
                    }
                    addUserItems.Add(aItem);
                }


                // sale_prc is set before sale_amt, so the amount uses the gift price.
                autosplit.is_Give = true;
                autosplit.item_qty = Give.oldNum - Give.num;
                autosplit.sale_prc = Give.AddPrice;
                autosplit.sale_amt = autosplit.sale_prc * autosplit.item_qty;
                autosplit.SpecSheet = evenGive.sheet_no;
                autosplit.SpecType = "B0";
                autosplit.discount_info = BizCommon.GetSpectype("B0");
                autosplit.is_integral = evenGive.IsIntegral ? "1" : "0";
                autosplit.itemInfo.is_integral = evenGive.IsIntegral ? "1" : "0";
            }

            //满赠变红
            ConditionOrders.AddRange(GiveConditions);
            // GiveConditions were appended, so gift items that acted as conditions are also
            // flagged.
            foreach (OrderItemCondition Give in ConditionOrders)
            {
                if (!Give.IsOK) continue;
                var autosplit = promotion.AutoSplits.Find(x => x.Order == Give.Sort);
                if (autosplit == null) continue;
                autosplit.is_MasterGive = true;
                autosplit.SpecSheet = evenGive.sheet_no;
                autosplit.SpecType = "B0";
                autosplit.discount_info = BizCommon.GetSpectype("B0");
                autosplit.is_integral = evenGive.IsIntegral ? "1" : "0";
                autosplit.itemInfo.is_integral = evenGive.IsIntegral ? "1" : "0";
            }

            // New lines are appended only after the loops, so the Order lookups above see only the
            // original lines. The caller's userItems list receives them too.
            if (addUserItems.Count > 0)
            {
                promotion.AutoSplits.AddRange(addUserItems);
                userItems.AddRange(addUserItems);
            }
        }
        #endregion
    }
}
