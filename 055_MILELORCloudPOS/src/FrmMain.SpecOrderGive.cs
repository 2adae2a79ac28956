/*
 * Applies special-sale promotions to the lines of the current sale. It first snapshots
 * listUserItem into tmpUserItemList, then fetches the rules for vipType from
 * BizPrice.GetPosSpecGive and expands them with GetEvenGiveList. Each rule picks its master lines
 * by item (flag "0"), class (flag "1") or brand (flag "2"). Give type "B0" hands the adjustment to
 * UpdateGiftSpecGive and UpdateMasterSpecGive; any other type spreads a money discount over the
 * master lines. Rules run in order over the same shared lines, so a line a discount rule marks
 * "B1" no longer matches later rules. StatisTotal recomputes the totals, and on an exception the
 * lines are restored from the snapshot when the line count is unchanged.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.ResourcesEx;
using MILELOR.Pay;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMain : FrmBase
    {
        /// <summary>
        /// 特卖促销
        /// </summary>
        private void SpecOrderGive()
        {
            try
            {
                // The snapshot is taken before any rule changes a line, so the catch block can
                // copy back the values from before the promotions. Each copy is a new UserItem
                // with the same itemInfo, filled by CopyControlValue.
                tmpUserItemList = new List<UserItem>();
                foreach (UserItem temp in listUserItem)
                {
                    UserItem t = new UserItem(UserItem.Style.New, temp.itemInfo);
                    this.CopyControlValue(t, temp);
                    tmpUserItemList.Add(t);
                }

                // When bResult is false the method returns below without calling StatisTotal, so
                // the lines and totals stay as they were and the snapshot stays in
                // tmpUserItemList.
                SpecGiveResult specGive = BizPrice.GetPosSpecGive(vipType);

                //检查数据列表特卖赠送，需要提前计算主商品数量
                if (!specGive.bResult)
                    return;

                List<EvenGive> posEvenList = GetEvenGiveList(specGive.EvevGiveList);
                // A rule whose clsbrand_flag is not "0", "1" or "2" matches no branch and changes
                // nothing.
                foreach (EvenGive itemGive in posEvenList)
                {
                    // Flag "0": master lines are those whose item_id equals the rule's item_id.
                    // The repeated filter (not master-give, not given, SpecType blank, "AS" or
                    // "20") decides which lines are still free for a promotion.
                    if (itemGive.clsbrand_flag == "0")
                    {
                        decimal ls_mast_amtqty = listUserItem.Where(t => !t.is_MasterGive && (string.IsNullOrWhiteSpace(t.SpecType) || t.SpecType == "AS" || t.SpecType == "20") && !t.is_Give && t.itemInfo.item_id == itemGive.item_id).Sum(t => t.item_qty);
                        // A master total below moreValue means the threshold is not reached, so
                        // the rule is skipped.
                        if (ls_mast_amtqty < itemGive.moreValue) continue;
                        // Counts free lines that are the gift item in unit type "A" and also
                        // master lines. With flag "0" this is non-zero only when give_Itemid
                        // equals item_id, meaning the gift is the same product as the purchase.
                        decimal ls_give_amtqty = listUserItem.Where(t => !t.is_MasterGive && (string.IsNullOrWhiteSpace(t.SpecType) || t.SpecType == "AS" || t.SpecType == "20") && (!t.is_Give && t.itemInfo.item_id == itemGive.give_Itemid && t.unit_type == "A") && t.itemInfo.item_id == itemGive.item_id).ToList().Sum(t => t.item_qty);
                        // give_count is the number of full sets of moreValue in the non-gift
                        // quantity, and ll_temp_amt is the leftover. Example: 5 units of A with
                        // gift B, moreValue 2 and give_amtqty 1 give ls_give_amtqty 0, give_count
                        // 2, ll_temp_amt 1 and ll_count 2.
                        int give_count = UtilityHandler.ToIntEx(Math.Floor((ls_mast_amtqty - ls_give_amtqty) / itemGive.moreValue));
                        int ll_temp_amt = UtilityHandler.ToIntEx(Math.Floor((ls_mast_amtqty - ls_give_amtqty) % itemGive.moreValue));
                        int ll_count = UtilityHandler.ToIntEx(Math.Floor(give_count * itemGive.give_amtqty));
                        // When gift units already sit among the master lines, they are counted in
                        // groups of moreValue + give_amtqty. Example: 5 units of A with gift A,
                        // moreValue 2 and give_amtqty 1 give ls_give_amtqty 5 and give_count 0.
                        // Since 0 < 5, the code adds floor(5 / 3 × 1) = 1, so ll_count is 1.
                        if (give_count * itemGive.give_amtqty < ls_give_amtqty) ll_count += UtilityHandler.ToIntEx(Math.Floor((ls_give_amtqty - give_count * itemGive.give_amtqty + ll_temp_amt) / (itemGive.give_amtqty + itemGive.moreValue) * itemGive.give_amtqty));
                        // This is the quantity that fills whole threshold sets, floor(5 / 2) × 2 =
                        // 4 for 5 units. Divided by moreValue, it gives the number of times the
                        // rule applies.
                        decimal ls_mast_amtqty_more_0 = UtilityHandler.ToIntEx(Math.Floor((ls_mast_amtqty / itemGive.moreValue))) * itemGive.moreValue;
                        //如果赠品己经增加过了，剩余的数量大于等于满送数量，需重新计算数量
                        if (ls_give_amtqty > 0)
                        {
                            // With gifts present, ll_count is taken out of the master total first.
                            // In the example 5 − 1 = 4 ≥ 2, which gives 4 again. A remainder below
                            // moreValue drops the rule.
                            if ((ls_mast_amtqty - ll_count) >= itemGive.moreValue) ls_mast_amtqty_more_0 = (UtilityHandler.ToIntEx(Math.Floor((ls_mast_amtqty - ll_count) / itemGive.moreValue))) * itemGive.moreValue;
                            else
                            {
                                continue;
                            }
                        }
                        if (itemGive.give_type == "B0")//赠送
                        {
                            // Gift lines are looked up by give_Itemid and unit type "A" across the
                            // whole sale, not only among the master lines. If none are found, the
                            // rule is skipped.
                            var mItemQtyList = listUserItem.Where(t => !t.is_MasterGive && (string.IsNullOrWhiteSpace(t.SpecType) || t.SpecType == "AS" || t.SpecType == "20") && (!t.is_Give && t.itemInfo.item_id == itemGive.give_Itemid) && t.unit_type == "A").ToList();
                            if (mItemQtyList.Count <= 0) continue;//原商品无上述编号
                            decimal ls_qty = mItemQtyList.Sum(t => UtilityHandler.ToDecimal(t.item_qty));
                            // The rule is skipped only when the gift quantity is below both
                            // ll_count and give_amtqty. For example, ll_count 2, give_amtqty 1 and
                            // a single gift unit still go ahead.
                            if (ls_qty < ll_count && ls_qty < itemGive.give_amtqty)
                            {
                                continue;//原商品数量不够，下次排队
                            }

                            // Gift lines are updated before the master lines are queried again, so
                            // the master query sees whatever UpdateGiftSpecGive has changed.
                            UpdateGiftSpecGive(mItemQtyList, ls_qty, ll_count, itemGive);
                            // Master lines are passed cheapest first by sale_prc, together with
                            // ls_mast_amtqty as it was summed before the gift update.
                            List<UserItem> mUserList = listUserItem.Where(t => !t.is_MasterGive && (string.IsNullOrWhiteSpace(t.SpecType) || t.SpecType == "AS" || t.SpecType == "20") && !t.is_Give && t.itemInfo.item_id == itemGive.item_id).OrderBy(t => t.sale_prc).ToList();

                            if (mUserList.Count > 0)
                            {
                                UpdateMasterSpecGive(mUserList, ls_mast_amtqty, ls_mast_amtqty_more_0, itemGive);
                            }
                        }
                        else//折扣
                        {
                            // In discount mode the master lines are sorted by sale_amt in
                            // ascending order, so the most expensive line comes last and absorbs
                            // the remainder.
                            var mItemQtyList = listUserItem.Where(t => !t.is_MasterGive && (string.IsNullOrWhiteSpace(t.SpecType) || t.SpecType == "AS" || t.SpecType == "20") && !t.is_Give && t.itemInfo.item_id == itemGive.item_id).OrderBy(t => t.sale_amt).ToList();
                            // If the matched lines total 0, the division in the loop throws and
                            // control moves to the catch block, which restores the lines.
                            decimal ls_mast_amt = mItemQtyList.Sum(t => t.sale_amt);
                            decimal likeMore = 0;
                            if (mItemQtyList.Count > 0)
                            {
                                for (int i = 0; i < mItemQtyList.Count; i++)
                                {
                                    // Each line loses a share of the total discount, give_amtqty ×
                                    // sets, in proportion to its sale_amt. Example: lines of 30
                                    // and 70 (total 100), 5 units, moreValue 2 and give_amtqty 5
                                    // give 2 sets and a discount of 10, so the first line becomes
                                    // 30 − 30 / 100 × 10 = 27.
                                    decimal giftSaleAmt = mItemQtyList[i].sale_amt - mItemQtyList[i].sale_amt / ls_mast_amt * itemGive.give_amtqty * (ls_mast_amtqty_more_0 / itemGive.moreValue);
                                    // The last line gets the total, minus what the earlier lines
                                    // came to after ChangePrice, minus the discount. The lines
                                    // therefore add up to exactly total − discount: 100 − 27 − 10
                                    // = 63 when round_amt is 0.
                                    if (i == mItemQtyList.Count - 1) giftSaleAmt = ls_mast_amt - likeMore - itemGive.give_amtqty * (ls_mast_amtqty_more_0 / itemGive.moreValue);

                                    // ChangePrice takes a unit price, so the target amount is
                                    // divided by the line quantity. A zero item_qty throws and is
                                    // handled by the catch block.
                                    decimal price = giftSaleAmt / mItemQtyList[i].item_qty;

                                    BizPrice.ChangePrice(mItemQtyList[i], price, false);
                                    // Setting SpecType to "B1" takes the line out of the SpecType
                                    // filter, so later rules in the loop cannot discount it again.
                                    // SpecSheet records which rule sheet set the price.
                                    mItemQtyList[i].SpecType = "B1";
                                    mItemQtyList[i].SpecSheet = itemGive.sheet_no;
                                    mItemQtyList[i].is_integral = itemGive.IsIntegral ? "1" : "0";

                                    // This adds the amount actually stored after ChangePrice, plus
                                    // round_amt, instead of giftSaleAmt, so any rounding on
                                    // earlier lines is pushed onto the last one.
                                    likeMore += mItemQtyList[i].sale_amt + mItemQtyList[i].round_amt;
                                }
                            }
                        }

                    }
                    else if (itemGive.clsbrand_flag == "1")
                    {
                        // Flag "1" uses the same arithmetic, but master lines are those whose
                        // cls_no equals clsbrand_no. Here ls_give_amtqty counts gift-item lines
                        // within that class, so it is non-zero whenever such lines exist, even
                        // when the gift is a different item.
                        decimal ls_mast_amtqty = listUserItem.Where(t => !t.is_MasterGive && (string.IsNullOrWhiteSpace(t.SpecType) || t.SpecType == "AS" || t.SpecType == "20") && !t.is_Give && t.itemInfo.cls_no == itemGive.clsbrand_no).Sum(t => t.item_qty); //分类
                        if (ls_mast_amtqty < itemGive.moreValue) continue;
                        decimal ls_give_amtqty = listUserItem.Where(t => !t.is_MasterGive && (string.IsNullOrWhiteSpace(t.SpecType) || t.SpecType == "AS" || t.SpecType == "20") && (!t.is_Give && t.itemInfo.item_id == itemGive.give_Itemid && t.unit_type == "A") && t.itemInfo.cls_no == itemGive.clsbrand_no).Sum(t => t.item_qty); //分类
                        int give_count = UtilityHandler.ToIntEx(Math.Floor((ls_mast_amtqty - ls_give_amtqty) / itemGive.moreValue));
                        int ll_temp_amt = UtilityHandler.ToIntEx(Math.Floor((ls_mast_amtqty - ls_give_amtqty) % itemGive.moreValue));
                        int ll_count = UtilityHandler.ToIntEx(Math.Floor(give_count * itemGive.give_amtqty));
                        if (give_count * itemGive.give_amtqty < ls_give_amtqty) ll_count += UtilityHandler.ToIntEx(Math.Floor((ls_give_amtqty - give_count * itemGive.give_amtqty + ll_temp_amt) / (itemGive.give_amtqty + itemGive.moreValue) * itemGive.give_amtqty));
                        decimal ls_mast_amtqty_more_0 = UtilityHandler.ToIntEx(Math.Floor((ls_mast_amtqty / itemGive.moreValue))) * itemGive.moreValue;
                        //如果赠品己经增加过了，剩余的数量大于等于满送数量，需重新计算数量
                        if (ls_give_amtqty > 0)
                        {
                            // As in flag "0", gifts already present are taken out before the
                            // number of full sets is recounted. A remainder below moreValue skips
                            // the rule.
                            if ((ls_mast_amtqty - ll_count) >= itemGive.moreValue) ls_mast_amtqty_more_0 = (UtilityHandler.ToIntEx(Math.Floor((ls_mast_amtqty - ll_count) / itemGive.moreValue))) * itemGive.moreValue;
                            else
                            {
                                continue;
                            }
                        }
                        if (itemGive.give_type == "B0")//赠送
                        {
                            var mItemQtyList1 = listUserItem.Where(t => !t.is_MasterGive && (string.IsNullOrWhiteSpace(t.SpecType) || t.SpecType == "AS" || t.SpecType == "20") && (!t.is_Give && t.itemInfo.item_id == itemGive.give_Itemid) && t.unit_type == "A").ToList();
                            if (mItemQtyList1.Count > 0)
                            {
                                // Take limits by number of lines, not by quantity, keeping the
                                // first ll_count gift lines. When ll_count is 0 the list is empty
                                // and the rule is skipped.
                                mItemQtyList1 = mItemQtyList1.Take(ll_count).ToList();
                                if (mItemQtyList1.Count <= 0) continue;//原商品必须全部转成对应赠品才能赠送
                                var ls_qty = mItemQtyList1.Sum(t => UtilityHandler.ToDecimal(t.item_qty));
                                // The skip test matches flag "0", but ls_qty here covers only the
                                // lines kept by Take.
                                if (ls_qty < ll_count && ls_qty < itemGive.give_amtqty)
                                {
                                    continue;//原商品数量不够，下次排队
                                }
                                UpdateGiftSpecGive(mItemQtyList1, ls_qty, ll_count, itemGive);
                                List<UserItem> mUserList = listUserItem.Where(t => !t.is_MasterGive && (string.IsNullOrWhiteSpace(t.SpecType) || t.SpecType == "AS" || t.SpecType == "20") && !t.is_Give && t.itemInfo.cls_no == itemGive.clsbrand_no).OrderBy(t => t.sale_prc).ToList();
                                if (mUserList.Count > 0)
                                {
                                    // Unlike flag "0", the master quantity is summed again from
                                    // the lines queried after UpdateGiftSpecGive, and that total
                                    // is passed on.
                                    decimal ls_mast_qty = mUserList.Sum(t => UtilityHandler.ToDecimal(t.item_qty));
                                    UpdateMasterSpecGive(mUserList, ls_mast_qty, ls_mast_amtqty_more_0, itemGive);
                                }
                            }
                            else
                            {
                                continue;//原商品无上述编号
                            }
                        }
                        else//折扣
                        {
                            // The discount steps are the same as in flag "0", applied to every
                            // free line of the class and ordered by sale_amt.
                            var mItemQtyList = listUserItem.Where(t => !t.is_MasterGive && (string.IsNullOrWhiteSpace(t.SpecType) || t.SpecType == "AS" || t.SpecType == "20") && !t.is_Give && t.itemInfo.cls_no == itemGive.clsbrand_no).OrderBy(t => t.sale_amt).ToList();
                            decimal ls_mast_amt = mItemQtyList.Sum(t => t.sale_amt);
                            decimal likeMore = 0;
                            if (mItemQtyList.Count > 0)
                            {
                                for (int i = 0; i < mItemQtyList.Count; i++)
                                {
                                    // The discount per set is give_amtqty, shared across the lines
                                    // in proportion to each line's amount.
                                    decimal giftSaleAmt = mItemQtyList[i].sale_amt - mItemQtyList[i].sale_amt / ls_mast_amt * itemGive.give_amtqty * (ls_mast_amtqty_more_0 / itemGive.moreValue);
                                    if (i == mItemQtyList.Count - 1) giftSaleAmt = ls_mast_amt - likeMore - itemGive.give_amtqty * (ls_mast_amtqty_more_0 / itemGive.moreValue);

                                    var price = giftSaleAmt / mItemQtyList[i].item_qty;

                                    BizPrice.ChangePrice(mItemQtyList[i], price, false);
                                    mItemQtyList[i].SpecType = "B1";
                                    mItemQtyList[i].SpecSheet = itemGive.sheet_no;
                                    mItemQtyList[i].is_integral = itemGive.IsIntegral ? "1" : "0";

                                    // The actual stored amounts are accumulated so that the last
                                    // line in the class takes up any rounding.
                                    likeMore += mItemQtyList[i].sale_amt + mItemQtyList[i].round_amt;
                                }
                            }
                        }

                    }
                    else if (itemGive.clsbrand_flag == "2")
                    {
                        // Flag "2" repeats the class logic, keyed on itemInfo.brand_no instead of
                        // cls_no.
                        decimal ls_mast_amtqty = listUserItem.Where(t => !t.is_MasterGive && (string.IsNullOrWhiteSpace(t.SpecType) || t.SpecType == "AS" || t.SpecType == "20") && !t.is_Give && t.itemInfo.brand_no == itemGive.clsbrand_no).Sum(t => t.item_qty);
                        if (ls_mast_amtqty < itemGive.moreValue) continue;
                        decimal ls_give_amtqty = listUserItem.Where(t => !t.is_MasterGive && (string.IsNullOrWhiteSpace(t.SpecType) || t.SpecType == "AS" || t.SpecType == "20") && (!t.is_Give && t.itemInfo.item_id == itemGive.give_Itemid && t.unit_type == "A") && t.itemInfo.brand_no == itemGive.clsbrand_no).Sum(t => t.item_qty);
                        int give_count = UtilityHandler.ToIntEx(Math.Floor((ls_mast_amtqty - ls_give_amtqty) / itemGive.moreValue));
                        int ll_temp_amt = UtilityHandler.ToIntEx(Math.Floor((ls_mast_amtqty - ls_give_amtqty) % itemGive.moreValue));
                        int ll_count = UtilityHandler.ToIntEx(Math.Floor(give_count * itemGive.give_amtqty));
                        // The same correction for gift units already among the brand's lines
                        // applies here.
                        if (give_count * itemGive.give_amtqty < ls_give_amtqty) ll_count += UtilityHandler.ToIntEx(Math.Floor((ls_give_amtqty - give_count * itemGive.give_amtqty + ll_temp_amt) / (itemGive.give_amtqty + itemGive.moreValue) * itemGive.give_amtqty));
                        decimal ls_mast_amtqty_more_0 = UtilityHandler.ToIntEx(Math.Floor((ls_mast_amtqty / itemGive.moreValue))) * itemGive.moreValue;
                        //如果赠品己经增加过了，剩余的数量大于等于满送数量，需重新计算数量
                        if (ls_give_amtqty > 0)
                        {
                            if ((ls_mast_amtqty - ll_count) >= itemGive.moreValue) ls_mast_amtqty_more_0 = (UtilityHandler.ToIntEx(Math.Floor((ls_mast_amtqty - ll_count) / itemGive.moreValue))) * itemGive.moreValue;
                            else
                            {
                                continue;
                            }
                        }
                        if (itemGive.give_type == "B0")//赠送
                        {
                            var mItemQtyList1 = listUserItem.Where(t => !t.is_MasterGive && (string.IsNullOrWhiteSpace(t.SpecType) || t.SpecType == "AS" || t.SpecType == "20") && (!t.is_Give && t.itemInfo.item_id == itemGive.give_Itemid) && t.unit_type == "A").ToList();
                            // There is no Take here, so every matching gift line of give_Itemid
                            // goes to UpdateGiftSpecGive.
                            if (mItemQtyList1.Any())
                            {
                                var ls_qty = mItemQtyList1.Sum(t => UtilityHandler.ToDecimal(t.item_qty));
                                if (ls_qty < ll_count && ls_qty < itemGive.give_amtqty)
                                {
                                    continue;//原商品数量不够，下次排队
                                }
                                UpdateGiftSpecGive(mItemQtyList1, ls_qty, ll_count, itemGive);
                                List<UserItem> mUserList = listUserItem.Where(t => !t.is_MasterGive && (string.IsNullOrWhiteSpace(t.SpecType) || t.SpecType == "AS" || t.SpecType == "20") && !t.is_Give && t.itemInfo.brand_no == itemGive.clsbrand_no).OrderBy(t => t.sale_prc).ToList();
                                if (mUserList.Count > 0)
                                {
                                    // As in flag "1", the master quantity is summed again after
                                    // the gift update.
                                    decimal ls_mast_qty = mUserList.Sum(t => UtilityHandler.ToDecimal(t.item_qty));
                                    UpdateMasterSpecGive(mUserList, ls_mast_qty, ls_mast_amtqty_more_0, itemGive);
                                }
                            }
                            else
                            {
                                continue;//原商品无上述编号
                            }
                        }
                        else//折扣
                        {
                            // The discount spreading matches the other flags, applied to the
                            // brand's free lines.
                            var mItemQtyList = listUserItem.Where(t => !t.is_MasterGive && (string.IsNullOrWhiteSpace(t.SpecType) || t.SpecType == "AS" || t.SpecType == "20") && !t.is_Give && t.itemInfo.brand_no == itemGive.clsbrand_no).OrderBy(t => t.sale_amt).ToList();
                            decimal ls_mast_amt = mItemQtyList.Sum(t => t.sale_amt);
                            decimal likeMore = 0;
                            if (mItemQtyList.Count > 0)
                            {
                                for (int i = 0; i < mItemQtyList.Count; i++)
                                {
                                    decimal giftSaleAmt = mItemQtyList[i].sale_amt - mItemQtyList[i].sale_amt / ls_mast_amt * itemGive.give_amtqty * (ls_mast_amtqty_more_0 / itemGive.moreValue);
                                    // The last and most expensive line takes the remainder, so the
                                    // brand lines add up to their total minus give_amtqty per set.
                                    if (i == mItemQtyList.Count - 1) giftSaleAmt = ls_mast_amt - likeMore - itemGive.give_amtqty * (ls_mast_amtqty_more_0 / itemGive.moreValue);

                                    var price = giftSaleAmt / mItemQtyList[i].item_qty;

                                    BizPrice.ChangePrice(mItemQtyList[i], price, false);
                                    mItemQtyList[i].SpecType = "B1";
                                    mItemQtyList[i].SpecSheet = itemGive.sheet_no;
                                    mItemQtyList[i].is_integral = itemGive.IsIntegral ? "1" : "0";

                                    likeMore += mItemQtyList[i].sale_amt + mItemQtyList[i].round_amt;
                                }
                            }
                        }

                    }
                }
                // Totals are recomputed once, after every rule has run, on the normal path only.
                StatisTotal();
            }
            catch (Exception ex)
            {
                // Errors are logged, the lines are put back as they were before the promotions
                // and the totals are recalculated.
                Log.Error(ex);
                // The restore copies by index, so it runs only when the line count matches the
                // snapshot; otherwise the changed lines stay in place.
                if (tmpUserItemList != null && tmpUserItemList.Count == listUserItem.Count)
                {
                    for (int i = 0; i < listUserItem.Count; i++)
                    {
                        // CopyControlValue attaches the click handlers again.
                        listUserItem[i].Click -= saleItem_Click;
                        listUserItem[i].DoubleClick -= saleItem_DoubleClick;
                        // Values are copied back into the existing UserItem objects, so
                        // listUserItem keeps the same instances.
                        this.CopyControlValue(listUserItem[i], tmpUserItemList[i]);
                    }
                }
                // Totals are recomputed even when the restore was skipped.
                StatisTotal();
            }
        }

    }
}
