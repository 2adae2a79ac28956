/*
 * Works out a "spend a set amount, get gift items" promotion for a sale and writes the result back
 * onto the promotion's split lines, once for UserItem lines and once, in the same steps, for
 * UserItemNew lines. NewAutomaticGive1 turns the lines into OrderItemCondition records and sorts
 * them into plain condition lines, gift lines, and lines that are both. It passes them to
 * AutomaticGiveOne, either one line at a time when dou_flag is set or as a whole list.
 * AutomaticGiveOne adds up the spend in a shared priceCount and a shared sorts list, takes gift
 * quantity from gift lines and marks the lines that qualified. NewAutomaticGive1 then copies those
 * marks onto the AutoSplits lines whose Order equals each record's Sort, and splits any quantity
 * that was not given into new lines. Plain condition lines are always processed before the
 * both-kind lines, because priceCount and sorts carry over from one call to the next, and
 * evenGive.giftList is reordered in place along the way.
 */
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Promotion;
using MILELOR.Cloud.POS.Transfer.Model;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

namespace MILELOR.Cloud.POS.BLL.Promotion
{
    public partial class PromotionComputingCenterService
    {


        /// <summary>
        /// 满就送-繁体
        /// </summary>
        /// <returns>送出来的商品数量</returns>
        private int NewAutomaticGive1(
            List<UserItem> userItems,
            List<UserItem> giveItems,
            PromotionComputingCenter<UserItem> promotion,
            Model.Promotion.BizSaleMoreModel evenGive, ref decimal givedNum)
        {
            //每满金额赠送X件商品,形成促销条件的商品列表--满金额类型--繁体
            //商品类型 0为货品，1为礼品，2为券
            int GiveNum = 0;

            //条件商品
            List<OrderItemCondition> ConditionOrders = GetConditions(userItems, userItems.FindAll(x => giveItems.Find(y => y.itemInfo.item_id == x.itemInfo.item_id) != null), false);
            //赠品
            List<OrderItemCondition> GiveOrders = GetConditions(giveItems, null, true);
            //即是赠品又是条件商品
            List<OrderItemCondition> TsItems = GiveOrders.FindAll(t => ConditionOrders.Find(j => j.item_id == t.item_id) != null);
            //条件商品去除所有赠品
            ConditionOrders.RemoveAll(t => giveItems.Find(j => j.itemInfo.item_id == t.item_id) != null);

            // Holds the new lines made for leftover gift quantity; they are added to AutoSplits
            // only after both loops below, so promotion.AutoSplits.Count stays fixed while new
            // Order values are numbered.
            List<UserItem> splitItems = new List<UserItem>();
            // Sort values of condition lines whose money has counted toward the threshold but has
            // not yet earned a gift; shared by every AutomaticGiveOne call below, so a line too
            // small to qualify alone is marked IsOK together with the later line that completes
            // the threshold.
            List<int> sorts = new List<int>();
            // Running spend shared by all AutomaticGiveOne calls; the per-line overload subtracts
            // each threshold it spends, so the remainder carries into the next line.
            decimal priceCount = 0;

            //条件商品和赠品不相同
            if (evenGive.dou_flag)
            {
                // With dou_flag each condition line is passed on its own, so the threshold can be
                // met several times over as spend builds up line by line.
                foreach (var item in ConditionOrders)
                {
                    AutomaticGiveOne(sorts, ref GiveNum, item, GiveOrders, ConditionOrders, TsItems, evenGive, ref priceCount, false);

                }
            }
            else
            {
                // Without dou_flag the whole condition list is handled in one call, which counts
                // the threshold once and gives at most one gift per SelQty slot.
                AutomaticGiveOne(sorts, ref GiveNum, ConditionOrders, GiveOrders, ConditionOrders, TsItems, evenGive, ref priceCount, false);

            }


            // Lines that are both gift and condition go second, with isGiveItem true, so the money
            // already counted from plain lines plus their own value can reach the threshold, after
            // the value of the gift units taken from them is removed.
            if (evenGive.dou_flag)
            {
                foreach (var item in TsItems)
                {
                    AutomaticGiveOne(sorts, ref GiveNum, item, GiveOrders, ConditionOrders, TsItems, evenGive, ref priceCount, true);

                }
            }
            else
            {
                AutomaticGiveOne(sorts, ref GiveNum, TsItems, GiveOrders, ConditionOrders, TsItems, evenGive, ref priceCount, true);
            }
            // Counts the new split lines so each gets the next Order after the current last one:
            // with 10 AutoSplits lines, the splits get Order 11, 12 and so on.
            int newOrder = 0;
            foreach (var Give in GiveOrders)
            {
                if (Give.isGived)
                {
                    // Gift records map back to sale lines through Sort, which must equal the
                    // line's Order in AutoSplits; a record with no matching line is skipped.
                    var giveBaseItem = promotion.AutoSplits.Find(x => x.Order == Give.Sort);
                    if (giveBaseItem == null)
                    {
                        continue;
                    }
                    //赠出来的商品
                    if (Give.num > 0)
                    {
                        // Give.num is the quantity left over after the gift was taken; it moves to
                        // a new line so the original line holds only the given units.
                        newOrder++;
                        var splitItem = new UserItem(UserItem.Style.Normal, giveBaseItem.itemInfo, null);
                        CopyControlValue(splitItem, giveBaseItem, "");
                        splitItem.item_qty = Give.num;
                        splitItem.sale_amt = splitItem.item_qty * splitItem.sale_prc;
                        // Example: oldNum 3 with 1 unit given leaves num 2, so this split line
                        // carries qty 2 and the base line below keeps qty 1.
                        splitItem.Order = newOrder + promotion.AutoSplits.Count;
                        // The leftover line gets the promotion marks only if its record was also
                        // one of the lines that built the threshold (IsOK).
                        if (Give.IsOK)
                        {
                            splitItem.is_MasterGive = true;
                            splitItem.SpecSheet = evenGive.sheet_no;
                            splitItem.SpecType = "C0";
                            splitItem.discount_info = BizCommon.GetSpectype("C0");
                            splitItem.is_integral = evenGive.IsIntegral ? "1" : "0";
                            splitItem.itemInfo.is_integral = evenGive.IsIntegral ? "1" : "0";
                        }
                        splitItems.Add(splitItem);

                    }
                    //赠送完成的商品明细赋值
                    giveBaseItem.is_Give = true;
                    // Base line now holds just the given quantity, priced at the per-unit add-on
                    // price set by AutomaticGiveOne (AddPrice, 0 when gAddAmt is 0).
                    giveBaseItem.item_qty = Give.oldNum - Give.num;
                    giveBaseItem.sale_prc = Give.AddPrice;
                    giveBaseItem.sale_amt = giveBaseItem.sale_prc * giveBaseItem.item_qty;
                    //按百分比折让，特价等单据信息
                    giveBaseItem.SpecSheet = evenGive.sheet_no;
                    giveBaseItem.SpecType = "C0";
                    giveBaseItem.discount_info = BizCommon.GetSpectype("C0");
                    //是否可以积分
                    giveBaseItem.is_integral = evenGive.IsIntegral ? "1" : "0";
                    giveBaseItem.itemInfo.is_integral = evenGive.IsIntegral ? "1" : "0";

                    // Counts gift lines, not units: a line that gave 3 units adds 1.
                    givedNum++;
                }
            }

            //达到满条件的商品
            ConditionOrders.AddRange(TsItems);
            // ConditionOrders now also holds the both-kind records (added on the line above), so
            // every line that met the threshold, of either kind, gets the master-give and
            // promotion marks.
            foreach (var Give in ConditionOrders)
            {
                if (Give.IsOK)
                {
                    var giveBaseItem = promotion.AutoSplits.Find(x => x.Order == Give.Sort);
                    if (giveBaseItem == null)
                    {
                        continue;
                    }
                    giveBaseItem.is_MasterGive = true;
                    //按百分比折让，特价等单据信息
                    giveBaseItem.SpecSheet = evenGive.sheet_no;
                    giveBaseItem.SpecType = "C0";
                    giveBaseItem.discount_info = BizCommon.GetSpectype("C0");
                    //是否可以积分
                    giveBaseItem.is_integral = evenGive.IsIntegral ? "1" : "0";
                    giveBaseItem.itemInfo.is_integral = evenGive.IsIntegral ? "1" : "0";
                }
            }

            // New split lines are appended to both the promotion's list and the caller's
            // userItems, so later processing sees them as ordinary lines.
            if (splitItems.Count > 0)
            {
                promotion.AutoSplits.AddRange(splitItems);
                userItems.AddRange(splitItems);
            }

            // Threshold multiples left in priceCount: 250 left with moreValue 100 gives 2.
            // moreValue must not be zero here, as decimal division by zero throws and, unlike in
            // AutomaticGiveOne, is not caught.
            int getnum = Convert.ToInt32(Math.Floor(priceCount / evenGive.moreValue));
            return getnum;
        }

        /// <summary>
        /// Handles a whole list of lines as one condition: sums their spend, and if the total
        /// reaches moreValue, tries to give one gift for each of SelQty slots, taking each from the
        /// first gift rule whose item has enough quantity. At most one threshold is counted per
        /// call, so GiveNum rises by at most 1 and priceCount is never reduced. Any exception is
        /// logged and the call returns with whatever changes it has made so far.
        /// </summary>
        private void AutomaticGiveOne(List<int> sorts, ref int GiveNum, List<OrderItemCondition> itemLst, List<OrderItemCondition> GiveOrders, List<OrderItemCondition> ConditionOrders, List<OrderItemCondition> TsItems, BizSaleMoreModel evenGive, ref decimal priceCount, bool isGiveItem)
        {
            try
            {
                //处理同品赠送的情况
                if (isGiveItem)
                {
                    //处理同品赠送的情况
                    foreach (var item in itemLst)
                    {
                        // For a both-kind item, drops every other gift rule for that item and
                        // moves its type "0" rules to the end of giftList; this changes
                        // evenGive.giftList for every later call too.
                        List<pos_specresult_give> sames = evenGive.giftList.FindAll(t => t.gGive_Itemid == item.item_id && t.gGive_type == "0");
                        if (sames != null && sames.Count > 0)
                        {
                            evenGive.giftList.RemoveAll(t => t.gGive_Itemid == item.item_id);
                            evenGive.giftList.AddRange(sames);
                        }
                    }
                }
                //总价格
                foreach (var item in itemLst)
                {
                    // Spend counted per line as unit price times the quantity still held on the
                    // record.
                    var priceAll = item.Price * item.num;
                    priceCount += priceAll;
                    // Every line counts as condition money, so the gift-item check never adds
                    // it in a second time on top of priceCount.
                    item.IsCondition = true;
                    sorts.Add(item.Sort);
                }
                // Below the threshold the line Sorts stay in sorts, so the next call's lines can
                // complete the threshold together with them.
                if (priceCount < evenGive.moreValue)
                {
                    return;
                }

                // Stays 0 throughout this overload, so the resultsum check below never subtracts
                // an earlier threshold.
                decimal price = 0;
                //一倍以上的情况
                bool isForOut = false;
                // Counts lines already given that are seen while walking gift lines; it is never
                // reset during the call, so lines given in earlier slots add up toward SelQty.
                int outnum = 0;

                // One pass per gift slot; each pass gives from the first gift rule that passes
                // every check, then moves on to the next slot.
                for (int c = 0; c < evenGive.SelQty; c++)
                {

                    for (int GiveS = 0; GiveS < evenGive.giftList.Count; GiveS++)
                    {
                        //达到更多后根据百分比，金额，数量，重量等不同的规则去赠送
                        var giveItem = evenGive.giftList[GiveS];
                        // Type "1" gift rules are never given here.
                        if (giveItem.gGive_type == "1")
                        {
                            continue;
                        }
                        // Total quantity on hand for this rule's gift item, summed over all its
                        // gift lines; a rule needing more than that is skipped.
                        var qty = GiveOrders.Sum(t =>
                        {
                            if (t.item_id == giveItem.gGive_Itemid)
                            {
                                return t.num;
                            }
                            return 0;
                        });
                        if (qty < giveItem.gGive_amtqty)
                        {
                            continue;
                        }
                        bool isGiveNum = false;
                        var allGiveNum = giveItem.gGive_amtqty;
                        // Gift quantity is taken from the highest Sort first.
                        List<OrderItemCondition> Orders = GiveOrders.FindAll(t => t.item_id == giveItem.gGive_Itemid).OrderByDescending(x => x.Sort).ToList();

                        //根据优惠条件
                        if (isGiveItem)
                        {
                            // For a both-kind item the spend must still reach moreValue after the
                            // gift's own value is taken out: spend from gift lines not yet counted
                            // plus priceCount, minus amtqty times the gift's unit price.
                            var summoney = GiveOrders.Sum(t =>
                            {
                                if (t.IsCondition == false)
                                {
                                    return t.Price * t.num;
                                }
                                return 0;
                            });
                            summoney += priceCount;
                            //减去自身价格
                            var p = GiveOrders.Find(t => t.item_id == giveItem.gGive_Itemid).Price;
                            // Example: summoney 200, amtqty 1, p 50, price 0 gives 150, which
                            // passes a threshold of 100; with summoney 120 it gives 70 and the
                            // rule is skipped.
                            var resultsum = summoney - giveItem.gGive_amtqty * p - price;
                            if (resultsum < evenGive.moreValue)
                            {
                                continue;
                            }
                        }


                        //选择其中一个满足条件进行赠送
                        foreach (var item in Orders)
                        {
                            if (item.isGived == true)
                            {
                                outnum = outnum + 1;
                            }
                            // Once the count of lines already given reaches SelQty, no more
                            // quantity is taken from this rule's lines.
                            if (outnum == evenGive.SelQty)
                            {
                                break;
                            }
                            if (item.num == 0)
                            {
                                continue;
                            }
                            // A line smaller than the quantity still owed is emptied and the walk
                            // goes on to the next line; since qty was checked above, the lines
                            // together cover gGive_amtqty.
                            if (item.num < allGiveNum)
                            {
                                allGiveNum -= item.num;
                                item.num = 0;
                                // Example: gAddAmt 10 for amtqty 2 gives an AddPrice of 5 per
                                // unit.
                                item.AddPrice = giveItem.gAddAmt / giveItem.gGive_amtqty;
                                item.isGived = true;
                                isForOut = true;
                                isGiveNum = true;
                            }
                            else
                            {
                                // The line that finishes the gift quantity is also the point where
                                // the threshold lines in sorts are marked IsOK and sorts is
                                // cleared, so they are not marked again for a later gift.
                                item.num -= allGiveNum;
                                item.AddPrice = giveItem.gAddAmt / giveItem.gGive_amtqty;
                                item.isGived = true;
                                isForOut = true;
                                isGiveNum = true;
                                //我决定每次都进行查询修改
                                if (sorts.Count > 0)
                                {
                                    // Marks the lines that built this threshold as having met the
                                    // offer. Gift lines that share a Sort are marked as well, and
                                    // so are the plain condition lines; with isGiveItem the
                                    // same-item list is marked too.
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

                                    // Clearing here means the next threshold needs fresh lines
                                    // added to sorts.
                                    sorts.Clear();
                                }

                                break;
                            }
                        }
                        // After a gift is given for this slot, the remaining rules are not tried.
                        if (isGiveNum)
                        {
                            break;
                        }

                    }

                }
                // One threshold is counted per call, however many slots gave a gift.
                if (isForOut)
                {
                    price = price + evenGive.moreValue;
                    GiveNum = GiveNum + 1;
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged, so the caller goes on with partly updated records and
                // priceCount.
                MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
            }
        }
        /// <summary>
        /// Handles a single condition line: adds its spend to priceCount, and for each whole
        /// multiple of moreValue in the running total, tries to give up to SelQty gifts, counting
        /// GiveNum once per multiple that gave something. Each multiple that gives a gift is
        /// subtracted from priceCount at the end, so the rest carries to the next line. Unlike the
        /// list overload, there is no check against lines already given.
        /// </summary>
        private void AutomaticGiveOne(List<int> sorts, ref int GiveNum, OrderItemCondition item, List<OrderItemCondition> GiveOrders, List<OrderItemCondition> ConditionOrders, List<OrderItemCondition> TsItems, BizSaleMoreModel evenGive, ref decimal priceCount, bool isGiveItem)
        {
            try
            {
                //处理同品赠送的情况
                if (isGiveItem)
                {
                    //处理同品赠送的情况
                    List<pos_specresult_give> sames = evenGive.giftList.FindAll(t => t.gGive_Itemid == item.item_id && t.gGive_type == "0");
                    if (sames != null && sames.Count > 0)
                    {
                        evenGive.giftList.RemoveAll(t => t.gGive_Itemid == item.item_id);
                        evenGive.giftList.AddRange(sames);
                    }
                }

                // Flagged as counted so the summoney check in later calls does not add this line's
                // value again on top of priceCount.
                item.IsCondition = true;
                var priceAll = item.Price * item.num;
                priceCount += item.Price * item.num;
                sorts.Add(item.Sort);
                // Below the threshold the Sort stays in sorts, and the next line's call adds its
                // spend to the same running priceCount.
                if (priceCount < evenGive.moreValue)
                {
                    return;
                }
                //几倍栋次方式变量
                int iCount = Convert.ToInt32(Math.Floor(priceCount / evenGive.moreValue));
                // Sum of thresholds already spent in this call; each resultsum check below
                // subtracts it so each multiple is paid for only once.
                decimal price = 0;

                // Example: moreValue 100, running priceCount 210 gives 2 passes; if both give a
                // gift, 200 is subtracted at the end and 10 carries on.
                for (int i = 0; i < iCount; i++)
                {
                    //只要进入这里就变成倍送
                    bool isForOut = false;
                    for (int c = 0; c < evenGive.SelQty; c++)
                    {
                        for (int GiveS = 0; GiveS < evenGive.giftList.Count; GiveS++)
                        {
                            //达到更多后根据百分比，金额，数量，重量等不同的规则去赠送
                            var giveItem = evenGive.giftList[GiveS];
                            if (giveItem.gGive_type == "1")
                            {
                                continue;
                            }
                            var qty = GiveOrders.Sum(t =>
                            {
                                if (t.item_id == giveItem.gGive_Itemid)
                                {
                                    return t.num;
                                }
                                return 0;
                            });
                            if (qty < giveItem.gGive_amtqty)
                            {
                                continue;
                            }
                            bool isGiveNum = false;
                            var allGiveNum = giveItem.gGive_amtqty;
                            List<OrderItemCondition> Orders = GiveOrders.FindAll(t => t.item_id == giveItem.gGive_Itemid).OrderByDescending(x => x.Sort).ToList();
                            //根据优惠条件
                            if (isGiveItem)
                            {
                                var summoney = GiveOrders.Sum(t =>
                                {
                                    if (t.IsCondition == false)
                                    {
                                        return t.Price * t.num;
                                    }
                                    return 0;
                                });
                                // priceAll was fixed before any gift was taken, so subtracting it
                                // and adding Price times the current num takes out units of this
                                // same line already given as gifts.
                                summoney = summoney + priceCount - priceAll + item.Price * item.num;
                                //减去自身价格
                                var p = GiveOrders.Find(t => t.item_id == giveItem.gGive_Itemid).Price;
                                // Example: moreValue 100, a both-kind line at price 50 with num 4
                                // and priceCount 200. In the first pass resultsum is 200 minus 50
                                // = 150, so a gift is given. If that unit came from this line (num
                                // 3), the second pass gets 150 minus 50 minus 100 = 0 and gives
                                // nothing.
                                var resultsum = summoney - giveItem.gGive_amtqty * p - price;
                                if (resultsum < evenGive.moreValue)
                                {
                                    continue;
                                }

                            }


                            //选择其中一个满足条件进行赠送
                            foreach (var GiveOut in Orders)
                            {
                                if (GiveOut.num == 0)
                                {
                                    continue;
                                }
                                // Same taking rule as the list overload: smaller lines are emptied
                                // in turn, and the line that finishes the quantity marks and
                                // clears sorts.
                                if (GiveOut.num < allGiveNum)
                                {
                                    allGiveNum -= GiveOut.num;
                                    GiveOut.num = 0;
                                    GiveOut.AddPrice = giveItem.gAddAmt / giveItem.gGive_amtqty;
                                    GiveOut.isGived = true;
                                    isForOut = true;
                                    isGiveNum = true;
                                }
                                else
                                {
                                    GiveOut.num -= allGiveNum;
                                    GiveOut.AddPrice = giveItem.gAddAmt / giveItem.gGive_amtqty;
                                    GiveOut.isGived = true;
                                    isForOut = true;
                                    isGiveNum = true;
                                    //我决定每次都进行查询修改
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
                                    break;
                                }
                            }
                            if (isGiveNum)
                            {
                                break;
                            }
                        }

                    }
                    // price and GiveNum move once per multiple of moreValue that gave at least one
                    // gift.
                    if (isForOut)
                    {
                        price = price + evenGive.moreValue;
                        GiveNum = GiveNum + 1;
                    }

                }
                // Leaves priceCount as the money not yet spent on a gift, with the value of this
                // line's given units removed: 210 with 200 spent and no own units given leaves 10.
                priceCount = priceCount - priceAll + item.Price * item.num - price;

            }
            catch (Exception ex)
            {
                // On an error priceCount keeps the spend already added, and thresholds spent in
                // this call are not subtracted.
                MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
            }
        }


        /// <summary>
        /// 满就送-繁体
        /// </summary>
        /// <returns>送出来的商品数量</returns>
        private int NewAutomaticGive1(
            List<UserItemNew> userItems,
            List<UserItemNew> giveItems,
            PromotionComputingCenter<UserItemNew> promotion,
            Model.Promotion.BizSaleMoreModel evenGive, ref decimal givedNum)
        {
            //每满金额赠送X件商品,形成促销条件的商品列表--满金额类型--繁体
            //商品类型 0为货品，1为礼品，2为券
            int GiveNum = 0;

            //条件商品
            List<OrderItemCondition> ConditionOrders = GetConditions(userItems, userItems.FindAll(x => giveItems.Find(y => y.itemInfo.item_id == x.itemInfo.item_id) != null), false);
            //赠品
            List<OrderItemCondition> GiveOrders = GetConditions(giveItems, null, true);
            //即是赠品又是条件商品
            List<OrderItemCondition> TsItems = GiveOrders.FindAll(t => ConditionOrders.Find(j => j.item_id == t.item_id) != null);
            //条件商品去除所有赠品
            ConditionOrders.RemoveAll(t => giveItems.Find(j => j.itemInfo.item_id == t.item_id) != null);

            // Same steps as the UserItem version above, working on UserItemNew lines and building
            // UserItemNew split lines.
            List<UserItemNew> splitItems = new List<UserItemNew>();
            List<int> sorts = new List<int>();
            // Shared running spend for the calls below, reduced only by the per-line overload.
            decimal priceCount = 0;

            //条件商品和赠品不相同
            if (evenGive.dou_flag)
            {
                // Per-line path: each condition line may earn several gifts as spend builds up.
                foreach (var item in ConditionOrders)
                {
                    AutomaticGiveOne(sorts, ref GiveNum, item, GiveOrders, ConditionOrders, TsItems, evenGive, ref priceCount, false);

                }
            }
            else
            {
                // Whole-list path: one threshold at most across all plain condition lines.
                AutomaticGiveOne(sorts, ref GiveNum, ConditionOrders, GiveOrders, ConditionOrders, TsItems, evenGive, ref priceCount, false);

            }


            // Both-kind lines are done after the plain ones so the carried-over spend and sorts
            // from those calls are used.
            if (evenGive.dou_flag)
            {
                foreach (var item in TsItems)
                {
                    AutomaticGiveOne(sorts, ref GiveNum, item, GiveOrders, ConditionOrders, TsItems, evenGive, ref priceCount, true);

                }
            }
            else
            {
                AutomaticGiveOne(sorts, ref GiveNum, TsItems, GiveOrders, ConditionOrders, TsItems, evenGive, ref priceCount, true);
            }
            // New split Orders start after the current AutoSplits count, which does not change
            // until the end of the method.
            int newOrder = 0;
            foreach (var Give in GiveOrders)
            {
                if (Give.isGived)
                {
                    // Match by Order equal to Sort; a gift record with no matching line is skipped
                    // without being counted in givedNum.
                    var giveBaseItem = promotion.AutoSplits.Find(x => x.Order == Give.Sort);
                    if (giveBaseItem == null)
                    {
                        continue;
                    }
                    //赠出来的商品
                    if (Give.num > 0)
                    {
                        // Leftover quantity becomes its own line, keeping its price from the copy
                        // rather than the add-on price.
                        newOrder++;
                        var splitItem = new UserItemNew(UserItemNew.Style.Normal, giveBaseItem.itemInfo, null);
                        CopyControlValue(splitItem, giveBaseItem, "");
                        splitItem.item_qty = Give.num;
                        splitItem.sale_amt = splitItem.item_qty * splitItem.sale_prc;
                        // With 8 existing lines the first split gets Order 9.
                        splitItem.Order = newOrder + promotion.AutoSplits.Count;
                        if (Give.IsOK)
                        {
                            splitItem.is_MasterGive = true;
                            splitItem.SpecSheet = evenGive.sheet_no;
                            splitItem.SpecType = "C0";
                            splitItem.discount_info = BizCommon.GetSpectype("C0");
                            splitItem.is_integral = evenGive.IsIntegral ? "1" : "0";
                            splitItem.itemInfo.is_integral = evenGive.IsIntegral ? "1" : "0";
                        }
                        splitItems.Add(splitItem);

                    }
                    //赠送完成的商品明细赋值
                    giveBaseItem.is_Give = true;
                    // Base line keeps only the given units at AddPrice: oldNum 5 with num 2 left
                    // gives qty 3.
                    giveBaseItem.item_qty = Give.oldNum - Give.num;
                    giveBaseItem.sale_prc = Give.AddPrice;
                    giveBaseItem.sale_amt = giveBaseItem.sale_prc * giveBaseItem.item_qty;
                    //按百分比折让，特价等单据信息
                    giveBaseItem.SpecSheet = evenGive.sheet_no;
                    giveBaseItem.SpecType = "C0";
                    giveBaseItem.discount_info = BizCommon.GetSpectype("C0");
                    //是否可以积分
                    giveBaseItem.is_integral = evenGive.IsIntegral ? "1" : "0";
                    giveBaseItem.itemInfo.is_integral = evenGive.IsIntegral ? "1" : "0";

                    // One count per gift line that was given, whatever its quantity.
                    givedNum++;
                }
            }

            //达到满条件的商品
            ConditionOrders.AddRange(TsItems);
            // Lines of either kind that completed a threshold get the master-give flag and
            // promotion sheet details.
            foreach (var Give in ConditionOrders)
            {
                if (Give.IsOK)
                {
                    var giveBaseItem = promotion.AutoSplits.Find(x => x.Order == Give.Sort);
                    if (giveBaseItem == null)
                    {
                        continue;
                    }
                    giveBaseItem.is_MasterGive = true;
                    //按百分比折让，特价等单据信息
                    giveBaseItem.SpecSheet = evenGive.sheet_no;
                    giveBaseItem.SpecType = "C0";
                    giveBaseItem.discount_info = BizCommon.GetSpectype("C0");
                    //是否可以积分
                    giveBaseItem.is_integral = evenGive.IsIntegral ? "1" : "0";
                    giveBaseItem.itemInfo.is_integral = evenGive.IsIntegral ? "1" : "0";
                }
            }

            // New lines go into both lists so the caller's sale includes them.
            if (splitItems.Count > 0)
            {
                promotion.AutoSplits.AddRange(splitItems);
                userItems.AddRange(splitItems);
            }

            // Whole multiples of moreValue left in priceCount: 180 with moreValue 100 gives 1;
            // moreValue must not be zero.
            int getnum = Convert.ToInt32(Math.Floor(priceCount / evenGive.moreValue));
            return getnum;
        }
    }
}
