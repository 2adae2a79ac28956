/*
 * Applies quantity-based gift promotions to the cart lines in listUserItem. SpecOrderGive first
 * builds tmpUserItemList with a new line per cart line, then fetches the promotions for the member
 * type in vipData and walks them in order, matching eligible lines by item, class or brand. When a
 * promotion reaches its threshold, it either marks gift and bought lines through
 * UpdateGiftSpecGive and UpdateMasterSpecGive, or spreads a price reduction over the bought lines
 * with BizPrice.ChangePrice. StatisTotal recomputes totals at the end, or after an error.
 */
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS;
using MILELOR.Cloud.POS.Model;
using System.Data;
using MILELOR.Cloud.POS.Device;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMain : MILELOR.Cloud.POS.Pub.FrmBase
    {
        /// <summary>
        /// Static, so every FrmMain instance shares one cart list; SpecOrderGive reads it and
        /// changes its lines in place.
        /// </summary>
        public static List<UserItem> listUserItem;
        /// <summary>
        /// Works only on lines whose SpecType is blank, "AS" or "20", which are neither
        /// is_MasterGive nor is_Give; the same filter is repeated in every query below.
        /// </summary>
        void SpecOrderGive()
        {
            try
            {
                // Filled before any promotion changes a line: one single-style UserItem per cart
                // line, with values set by CopyControlValue from that line.
                tmpUserItemList = new List<UserItem>();
                foreach (var item in listUserItem)
                {
                    UserItem tmpitem = new UserItem(UserItem.Style.单一款, item.itemInfo);
                    CopyControlValue(tmpitem, item);
                    tmpUserItemList.Add(tmpitem);
                }
                // A null vipData throws here, and the catch block handles it.
                string viptype_no = vipData.viptype_no;
                SpecGiveResult gv = BizPrice.GetPosSpecGive(viptype_no);
                // When the lookup fails, nothing is changed and StatisTotal is not called.
                if (gv.bResult)
                {
                    List<EvenGive> EvenGiveList = GetEvenGiveList(gv.EvevGiveList);
                    // Promotions run in list order, and a line a promotion marks "B1" no longer
                    // passes the eligibility filter, so an earlier promotion can take lines away
                    // from a later one.
                    foreach (var itemGive in EvenGiveList)
                    {
                        // A clsbrand_flag of "0" matches lines by item_id, "1" by the item's
                        // cls_no and "2" by brand_no; any other value leaves the promotion
                        // unapplied.
                        if (itemGive.clsbrand_flag == "0")
                        {
                            // tempqty is the total eligible quantity of the bought item; below
                            // moreValue the promotion does not apply.
                            decimal tempqty = listUserItem.Where(t => !t.is_MasterGive && (string.IsNullOrWhiteSpace(t.SpecType) || t.SpecType=="AS" ||t.SpecType=="20") && t.is_Give == false && t.itemInfo.item_id == itemGive.item_id).Sum(t => t.item_qty);
                            if (tempqty < itemGive.moreValue) continue;
                            // The item must equal both give_Itemid and item_id, so this is
                            // non-zero only when the gift is the bought item itself, counting
                            // unit_type "A" lines.
                            decimal tempgivqty = listUserItem.Where(t => !t.is_MasterGive && (string.IsNullOrWhiteSpace(t.SpecType) || t.SpecType=="AS" ||t.SpecType=="20") && (t.is_Give == false && t.itemInfo.item_id == itemGive.give_Itemid && t.unit_type == "A" && t.itemInfo.item_id == itemGive.item_id)).ToList().Sum(t => t.item_qty);
                            // n is the number of full moreValue groups in the quantity that is not
                            // a possible gift, and m is the remainder; a moreValue of zero throws
                            // DivideByZeroException here, which stops all remaining promotions.
                            int n = UtilityHandler.ToIntEx(Math.Floor((tempqty - tempgivqty) / itemGive.moreValue));
                            int m = UtilityHandler.ToIntEx(Math.Floor((tempqty - tempgivqty) % itemGive.moreValue));
                            decimal giveqty = n * itemGive.give_amtqty;
                            // Example with gift equal to bought item: tempqty 5, tempgivqty 5,
                            // moreValue 2, give_amtqty 1 gives n 0, m 0; the else branch adds
                            // floor((5 - 0 + 0) / (1 + 2) * 1) = 1, so giveqty is 1. The
                            // GetGiveQty case applies only when all quantity is gift-eligible,
                            // moreValue is 1 and the ToStringEx text of give_amtqty contains a
                            // '.'.
                            if (tempqty == tempgivqty && itemGive.moreValue == 1 && UtilityHandler.ToStringEx(itemGive.give_amtqty, false).IndexOf(".") != -1) giveqty = FrmCommon.GetGiveQty(tempqty);
                            else if (n * itemGive.give_amtqty < tempgivqty) giveqty += UtilityHandler.ToIntEx(Math.Floor((tempgivqty - n * itemGive.give_amtqty + m) / (itemGive.give_amtqty + itemGive.moreValue) * itemGive.give_amtqty));
                            //这里要限制每次赠送的是乘数的整数倍     
                            decimal morecount = UtilityHandler.ToIntEx(Math.Floor(tempqty / itemGive.moreValue)) * itemGive.moreValue;
                            //买足够多之后，其他整数倍的才可以赠送
                            if (tempgivqty > 0)
                            {
                                // When the gift is drawn from the bought item, the gift quantity
                                // is first removed before whole moreValue multiples are counted.
                                // Continuing the example, 5 - 1 = 4 gives morecount 4; if fewer
                                // than moreValue units remain, the promotion is skipped.
                                if(tempqty - giveqty >= itemGive.moreValue)
                                    morecount = UtilityHandler.ToIntEx(Math.Floor((tempqty - giveqty) / itemGive.moreValue)) * itemGive.moreValue;
                                else
                                    continue;
                            }
                            // "B0" marks separate gift lines; any other give_type instead reduces
                            // the price of the bought lines.
                            if (itemGive.give_type == "B0")
                            {
                                decimal tempgiveqty = giveqty;
                                var list = listUserItem.Where(t => !t.is_MasterGive && (string.IsNullOrWhiteSpace(t.SpecType) || t.SpecType=="AS" ||t.SpecType=="20") && (t.is_Give == false && t.itemInfo.item_id == itemGive.give_Itemid) && t.unit_type == "A").ToList();
                                // Nothing is marked when no eligible gift lines exist.
                                if (list.Count <= 0) continue;
                                decimal tempgiftqty = list.Sum(t => t.item_qty.ToDecimal());
                                // The promotion is skipped only when gift stock is below both the
                                // computed giveqty and one give_amtqty.
                                if (tempgiftqty < tempgiveqty && tempgiftqty < itemGive.give_amtqty) continue;
                                UpdateGiftSpecGive(list, tempgiftqty, tempgiveqty, itemGive);
                                // Gift lines are marked before this query runs, so the bought
                                // lines are selected after that change. They are ordered by
                                // sale_prc, then by quantity descending, before being passed with
                                // the tempqty computed at the start.
                                var list1 = listUserItem.Where(t => !t.is_MasterGive && (string.IsNullOrWhiteSpace(t.SpecType) || t.SpecType=="AS" ||t.SpecType=="20") && t.is_Give == false && t.itemInfo.item_id == itemGive.item_id).OrderBy(t => t.sale_prc).ThenByDescending(t => t.item_qty).ToList();
                                if (list1 == null || list1.Count <= 0) continue;
                                UpdateMasterSpecGive(list1, tempqty, morecount, itemGive);
                            }
                            else
                            {
                                // Example: bought lines with sale_amt 30 and 70, give_amtqty 10,
                                // morecount 6, moreValue 3; the total reduction is 10 * (6 / 3) =
                                // 20.
                                var list = listUserItem.Where(t => !t.is_MasterGive && (string.IsNullOrWhiteSpace(t.SpecType) || t.SpecType=="AS" ||t.SpecType=="20") && t.is_Give == false && t.itemInfo.item_id == itemGive.item_id).OrderBy(t => t.sale_amt).ToList();
                                decimal tempsaleamt = list.Sum(t => t.sale_amt);
                                decimal tempamt = 0.00m;
                                for (int i = 0; i < list.Count; i++)
                                {
                                    // Each line except the last takes a share of the reduction
                                    // proportional to its sale_amt: 30 - 30 / 100 * 20 = 24. A
                                    // tempsaleamt of zero throws here.
                                    decimal tsaleamt = list[i].sale_amt - list[i].sale_amt / tempsaleamt * itemGive.give_amtqty * (morecount / itemGive.moreValue);
                                    // The last line takes the remainder, so the reduction adds up
                                    // exactly to the total. If ChangePrice leaves the first line
                                    // at 24 with round_amt 0, the last becomes 100 - 24 - 20 = 56.
                                    if (i == list.Count - 1) tsaleamt = tempsaleamt - tempamt - itemGive.give_amtqty * (morecount / itemGive.moreValue);
                                    // The new unit price is the target amount divided by quantity;
                                    // a zero item_qty throws.
                                    decimal tsaleprc = tsaleamt / list[i].item_qty;
                                    BizPrice.ChangePrice(list[i], tsaleprc, false);
                                    list[i].SpecType = "B1";
                                    list[i].SpecSheet = itemGive.sheet_no;
                                    // Adds the amount ChangePrice actually produced, including
                                    // round_amt, so rounding on earlier lines is absorbed by the
                                    // last line.
                                    tempamt += list[i].sale_amt + list[i].round_amt;
                                }
                            }
                        }
                        else if (itemGive.clsbrand_flag == "1")
                        {
                            // Same calculation as the item branch, but the bought quantity covers
                            // every eligible line in the promotion's class.
                            decimal tempqty = listUserItem.Where(t => !t.is_MasterGive && (string.IsNullOrWhiteSpace(t.SpecType) || t.SpecType=="AS" ||t.SpecType=="20") && t.is_Give == false && t.itemInfo.cls_no == itemGive.clsbrand_no).Sum(t => t.item_qty);
                            if (tempqty < itemGive.moreValue) continue;
                            // The gift item must also belong to the promotion's class for its
                            // quantity to be counted.
                            decimal tempgivqty = listUserItem.Where(t => !t.is_MasterGive && (string.IsNullOrWhiteSpace(t.SpecType) || t.SpecType=="AS" ||t.SpecType=="20") && (t.is_Give == false && t.itemInfo.item_id == itemGive.give_Itemid && t.unit_type == "A" && t.itemInfo.cls_no == itemGive.clsbrand_no)).ToList().Sum(t => t.item_qty);
                            int n = UtilityHandler.ToIntEx(Math.Floor((tempqty - tempgivqty) / itemGive.moreValue));
                            int m = UtilityHandler.ToIntEx(Math.Floor((tempqty - tempgivqty) % itemGive.moreValue));
                            decimal giveqty = n * itemGive.give_amtqty;
                            if (tempqty == tempgivqty && itemGive.moreValue == 1 && UtilityHandler.ToStringEx(itemGive.give_amtqty, false).IndexOf(".") != -1) giveqty = FrmCommon.GetGiveQty(tempqty);
                            else if (n * itemGive.give_amtqty < tempgivqty) giveqty += UtilityHandler.ToIntEx(Math.Floor((tempgivqty - n * itemGive.give_amtqty + m) / (itemGive.give_amtqty + itemGive.moreValue) * itemGive.give_amtqty));
                            //这里要限制每次赠送的是乘数的整数倍     
                            decimal morecount = UtilityHandler.ToIntEx(Math.Floor(tempqty / itemGive.moreValue)) * itemGive.moreValue;
                            //买足够多之后，其他整数倍的才可以赠送
                            if (tempgivqty > 0)
                            {
                                if (tempqty - giveqty >= itemGive.moreValue)
                                    morecount = UtilityHandler.ToIntEx(Math.Floor((tempqty - giveqty) / itemGive.moreValue)) * itemGive.moreValue;
                                else
                                    continue;
                            }
                            if (itemGive.give_type == "B0")
                            {
                                decimal tempgiveqty = giveqty;
                                var list = listUserItem.Where(t => !t.is_MasterGive && (string.IsNullOrWhiteSpace(t.SpecType) || t.SpecType=="AS" ||t.SpecType=="20") && (t.is_Give == false && t.itemInfo.item_id == itemGive.give_Itemid) && t.unit_type == "A").ToList();
                                if (list == null || list.Count <= 0) continue;
                                decimal tempgiftqty = list.Sum(t => t.item_qty.ToDecimal());
                                if (tempgiftqty < tempgiveqty && tempgiftqty < itemGive.give_amtqty) continue;
                                UpdateGiftSpecGive(list, tempgiftqty, tempgiveqty, itemGive);
                                // Unlike the item branch, these lines are ordered only by
                                // sale_prc, and the quantity passed on is summed again from this
                                // list after the gift lines were marked.
                                var list3 = listUserItem.Where(t => !t.is_MasterGive && (string.IsNullOrWhiteSpace(t.SpecType) || t.SpecType=="AS" ||t.SpecType=="20") && t.is_Give == false && t.itemInfo.cls_no == itemGive.clsbrand_no).OrderBy(t => t.sale_prc).ToList();
                                if (list3 == null || list3.Count <= 0) continue;
                                decimal tempmqty = list3.Sum(t => t.item_qty.ToDecimal());
                                UpdateMasterSpecGive(list3, tempmqty, morecount, itemGive);
                            }
                            else
                            {
                                // Spreads the reduction across all lines of the class, ordered by
                                // sale_amt ascending, so the largest line absorbs the remainder.
                                var list = listUserItem.Where(t => !t.is_MasterGive && (string.IsNullOrWhiteSpace(t.SpecType) || t.SpecType=="AS" ||t.SpecType=="20") && t.is_Give == false && t.itemInfo.cls_no == itemGive.clsbrand_no).OrderBy(t => t.sale_amt).ToList();
                                decimal tempsaleamt = list.Sum(t => t.sale_amt);
                                decimal tempamt = 0.00m;
                                for (int i = 0; i < list.Count; i++)
                                {
                                    decimal tsaleamt = list[i].sale_amt - list[i].sale_amt / tempsaleamt * itemGive.give_amtqty * (morecount / itemGive.moreValue);
                                    if (i == list.Count - 1) tsaleamt = tempsaleamt - tempamt - itemGive.give_amtqty * (morecount / itemGive.moreValue);
                                    decimal tsaleprc = tsaleamt / list[i].item_qty;
                                    BizPrice.ChangePrice(list[i], tsaleprc, false);
                                    list[i].SpecType = "B1";
                                    list[i].SpecSheet = itemGive.sheet_no;
                                    tempamt += list[i].sale_amt + list[i].round_amt;
                                }
                            }
                        }
                        else if (itemGive.clsbrand_flag == "2")
                        {
                            // Same calculation again, with lines matched by the item's brand_no
                            // instead of class.
                            decimal tempqty = listUserItem.Where(t => !t.is_MasterGive && (string.IsNullOrWhiteSpace(t.SpecType) || t.SpecType=="AS" ||t.SpecType=="20") && t.is_Give == false && t.itemInfo.brand_no == itemGive.clsbrand_no).Sum(t => t.item_qty);
                            if (tempqty < itemGive.moreValue) continue;
                            decimal tempgivqty = listUserItem.Where(t => !t.is_MasterGive && (string.IsNullOrWhiteSpace(t.SpecType) || t.SpecType=="AS" ||t.SpecType=="20") && (t.is_Give == false && t.itemInfo.item_id == itemGive.give_Itemid && t.unit_type == "A" && t.itemInfo.brand_no == itemGive.clsbrand_no)).ToList().Sum(t => t.item_qty);
                            int n = UtilityHandler.ToIntEx(Math.Floor((tempqty - tempgivqty) / itemGive.moreValue));
                            int m = UtilityHandler.ToIntEx(Math.Floor((tempqty - tempgivqty) % itemGive.moreValue));
                            decimal giveqty = n * itemGive.give_amtqty;
                            if (tempqty == tempgivqty && itemGive.moreValue == 1 && UtilityHandler.ToStringEx(itemGive.give_amtqty, false).IndexOf(".") != -1) giveqty = FrmCommon.GetGiveQty(tempqty);
                            else if (n * itemGive.give_amtqty < tempgivqty) giveqty += UtilityHandler.ToIntEx(Math.Floor((tempgivqty - n * itemGive.give_amtqty + m) / (itemGive.give_amtqty + itemGive.moreValue) * itemGive.give_amtqty));
                            //这里要限制每次赠送的是乘数的整数倍     
                            decimal morecount = UtilityHandler.ToIntEx(Math.Floor(tempqty / itemGive.moreValue)) * itemGive.moreValue;
                            //买足够多之后，其他整数倍的才可以赠送
                            if (tempgivqty > 0)
                            {
                                if (tempqty - giveqty >= itemGive.moreValue)
                                    morecount = UtilityHandler.ToIntEx(Math.Floor((tempqty - giveqty) / itemGive.moreValue)) * itemGive.moreValue;
                                else
                                    continue;
                            }
                            if (itemGive.give_type == "B0")
                            {
                                var list = listUserItem.Where(t => !t.is_MasterGive && (string.IsNullOrWhiteSpace(t.SpecType) || t.SpecType=="AS" ||t.SpecType=="20") && (t.is_Give == false && t.itemInfo.item_id == itemGive.give_Itemid) && t.unit_type == "A").ToList();
                                // giveqty is kept as the gift target for UpdateGiftSpecGive.
                                decimal tempgiveqty = giveqty;
                                if (list == null || list.Count <= 0) continue;
                                decimal tempgiftqty = list.Sum(t => t.item_qty.ToDecimal());
                                if (tempgiftqty < tempgiveqty && tempgiftqty<itemGive.give_amtqty) continue;
                                UpdateGiftSpecGive(list, tempgiftqty, tempgiveqty, itemGive);
                                var list3 = listUserItem.Where(t => !t.is_MasterGive && (string.IsNullOrWhiteSpace(t.SpecType) || t.SpecType=="AS" ||t.SpecType=="20") && t.is_Give == false && t.itemInfo.brand_no == itemGive.clsbrand_no).OrderBy(t => t.sale_prc).ToList();
                                if (list3 == null || list3.Count <= 0) continue;
                                // The quantity is re-summed from list3 after gift marking, as in
                                // the class branch.
                                decimal tempmqty = list3.Sum(t => t.item_qty.ToDecimal());
                                UpdateMasterSpecGive(list3, tempmqty, morecount, itemGive);
                            }
                            else
                            {
                                // The reduction is split across the brand's lines by sale_amt, as
                                // in the other branches.
                                var list = listUserItem.Where(t => !t.is_MasterGive && (string.IsNullOrWhiteSpace(t.SpecType) || t.SpecType=="AS" ||t.SpecType=="20") && t.is_Give == false && t.itemInfo.brand_no == itemGive.clsbrand_no).OrderBy(t => t.sale_amt).ToList();
                                decimal tempsaleamt = list.Sum(t => t.sale_amt);
                                decimal tempamt = 0.00m;
                                for (int i = 0; i < list.Count; i++)
                                {
                                    decimal tsaleamt = list[i].sale_amt - list[i].sale_amt / tempsaleamt * itemGive.give_amtqty * (morecount / itemGive.moreValue);
                                    if (i == list.Count - 1) tsaleamt = tempsaleamt - tempamt - itemGive.give_amtqty * (morecount / itemGive.moreValue);
                                    decimal tsaleprc = tsaleamt / list[i].item_qty;
                                    BizPrice.ChangePrice(list[i], tsaleprc, false);
                                    list[i].SpecType = "B1";
                                    list[i].SpecSheet = itemGive.sheet_no;
                                    tempamt += list[i].sale_amt + list[i].round_amt;
                                }
                            }
                        }
                    }
                    // Runs once, after every promotion has been applied.
                    StatisTotal();
                }
            }
            catch (Exception ex)
            {
                // An exception stops the remaining promotions. Changes already made to lines
                // stay in place, and totals are recomputed to match them.
                Log.Error(ex);
                // Runs even when the promotion lookup failed, so totals always reflect the current
                // line state.
                StatisTotal();
            }
        }

    }
}
