/*
 * Applies quantity-threshold promotions to the sale grid. It collects the grid rows that hold an
 * item, fetches the promotion list for the current vipType, and works through the promotions in
 * list order. Each promotion matches rows by item, class or brand and checks the eligible quantity
 * against a threshold. It then either passes gift rows and bought rows to UpdateGiftSpecGive and
 * UpdateMasterSpecGive, or spreads a fixed reduction over the bought rows by repricing them and
 * marking them B1. Eligibility is read again from the row cells for every promotion, so rows
 * marked B1 by an earlier promotion are not matched by later ones, and totals are recalculated
 * once at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Permissions;
using System.Windows.Forms;
using MILELOR.Utility;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Device;

using MILELOR.Cloud.POS.ControlEx;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMain2 : FrmBase
    {

        #region Method

        /// <summary>
        ///  特价处理
        /// </summary>
        /// <returns></returns>
        private void SpecOrderGive()
        {
            // Any exception is logged. Rows changed before the failure keep their new prices
            // and marks, and the totals are recalculated from them.
            try
            {
                // listItem is rebuilt from scratch on every call, so it reflects the grid as it is
                // now; every query below filters this list rather than the grid.
                listItem = new List<DataGridViewRow>();

                foreach (DataGridViewRow dr in dgvSaleDetail.Rows)
                {
                    if (dr == null) continue;
                    // Only rows whose bi_item cell holds an item are kept. The lambdas below cast
                    // that cell and read item_id, cls_no or brand_no without a null check, and
                    // they rely on this filter.
                    bi_item item = (bi_item)dr.Cells[cs_bi_item].Value;
                    if (item != null)
                        listItem.Add(dr);
                }

                //根据这个单品促销行拼装跟换价格所用的表（销售详细表）
                GetUserItemInfoToSave();

                // When bResult is false the method returns at once, so neither
                // dgvSaleDetail.Update nor StatisTotal runs and the grid stays as it was.
                SpecGiveResult r = BizPrice.GetPosSpecGive(vipType);
                if (!r.bResult) return;
                List<EvenGive> lstBi_eventgive = GetEvenGiveList(r.EvevGiveList);
                // A row is eligible when is_MasterGive and is_Give are empty and spec_type is
                // empty, "AS" or "20". This test runs again for each promotion, and the non-B0
                // branches write "B1", so an earlier promotion in the list takes those rows before
                // later ones can. A clsbrand_flag other than "0", "1" or "2" is passed over.
                foreach (EvenGive itemGive in lstBi_eventgive)
                {

                    //符合单品
                    if (itemGive.clsbrand_flag == "0")
                    {
                        //符合数量
                        decimal totalQty = listItem.Where(t => string.IsNullOrEmpty(UtilityHandler.ToStringEx(t.Cells["is_MasterGive"].Value))
                                && (string.IsNullOrEmpty(UtilityHandler.ToStringEx(t.Cells[cs_spec_type].Value)) || UtilityHandler.ToStringEx(t.Cells[cs_spec_type].Value) == "AS" || UtilityHandler.ToStringEx(t.Cells[cs_spec_type].Value) == "20")
                                && string.IsNullOrEmpty(UtilityHandler.ToStringEx(t.Cells["is_Give"].Value))
                                && ((bi_item)t.Cells[cs_bi_item].Value).item_id == itemGive.item_id).Sum(t => UtilityHandler.ToDecimal(t.Cells[cs_item_qty].Value));
                        // totalQty is the eligible quantity of the promoted item. The promotion is
                        // skipped when that quantity is below the threshold moreValue, and also
                        // when moreValue is zero, which keeps the divisions and modulo by
                        // moreValue below from receiving zero.
                        if (totalQty < itemGive.moreValue || itemGive.moreValue == 0)
                        {
                            continue;
                        }
                        //给与数量已使用数量
                        decimal giveQtyUsed = listItem.Where(t => string.IsNullOrEmpty(UtilityHandler.ToStringEx(t.Cells["is_MasterGive"].Value))
                            && (string.IsNullOrEmpty(UtilityHandler.ToStringEx(t.Cells[cs_spec_type].Value)) || UtilityHandler.ToStringEx(t.Cells[cs_spec_type].Value) == "AS" || UtilityHandler.ToStringEx(t.Cells[cs_spec_type].Value) == "20")
                            && string.IsNullOrEmpty(UtilityHandler.ToStringEx(t.Cells["is_Give"].Value))
                            && ((bi_item)t.Cells[cs_bi_item].Value).item_id == itemGive.give_Itemid
                            && ((bi_item)t.Cells[cs_bi_item].Value).unit_type == "A"
                            && ((bi_item)t.Cells[cs_bi_item].Value).item_id == itemGive.item_id).Sum(t => UtilityHandler.ToDecimal(t.Cells[cs_item_qty].Value));

                        // giveQtyUsed requires item_id to equal both give_Itemid and item_id, so
                        // it is nonzero only when the gift is the promoted item itself with
                        // unit_type "A". setQty counts whole sets left after those units, and mod
                        // is the remainder. Example: moreValue 3, give_amtqty 1, totalQty 7,
                        // giveQtyUsed 0 give setQty 2 and mod 1.
                        int setQty = UtilityHandler.ToIntEx(Math.Floor((totalQty - giveQtyUsed) / itemGive.moreValue));
                          int mod = UtilityHandler.ToIntEx(Math.Floor((totalQty - giveQtyUsed) % itemGive.moreValue));
                        //可给数量
                          int totalGiveQty = UtilityHandler.ToIntEx(Math.Floor(setQty * itemGive.give_amtqty));
                        // When gift units already in the basket exceed what setQty sets would
                        // grant, part of them is credited as extra gift quantity. Example:
                        // totalQty 4, giveQtyUsed 3, moreValue 3, give_amtqty 1: setQty 0 and mod
                        // 1, so totalGiveQty starts at 0 and gains floor((3 - 0 + 1) / (1 + 3) *
                        // 1) = 1.
                        if (setQty * itemGive.give_amtqty < giveQtyUsed)
                             totalGiveQty += UtilityHandler.ToIntEx(Math.Floor((giveQtyUsed - setQty * itemGive.give_amtqty + mod) / (itemGive.give_amtqty + itemGive.moreValue) * itemGive.give_amtqty));
                       
                        //可抵扣数量
                        decimal totalMarchQty = UtilityHandler.ToIntEx(Math.Floor(totalQty / itemGive.moreValue)) * itemGive.moreValue;
                        // totalMarchQty starts as the largest multiple of moreValue within
                        // totalQty, so 7 with moreValue 3 gives 6. When gift units are counted
                        // among the bought ones, the granted gift quantity is removed first. In
                        // the example above, 4 - 1 = 3 still reaches moreValue 3, so totalMarchQty
                        // becomes 3. Below moreValue, the promotion would be skipped.
                        if (giveQtyUsed > 0)
                        {
                            if (totalQty - totalGiveQty >= itemGive.moreValue)
                                totalMarchQty = UtilityHandler.ToIntEx(Math.Floor((totalQty - totalGiveQty) / itemGive.moreValue)) * itemGive.moreValue;
                            else
                                continue;
                        }
                        
                        // give_type "B0" works through gift rows and the two update methods. Any
                        // other give_type treats give_amtqty as an amount per completed set and
                        // subtracts it from the bought rows' sale amounts.
                        if (itemGive.give_type == "B0")
                        {

                            //本品符合促销购买商品明细
                            List<DataGridViewRow> drhList = listItem.Where(t => string.IsNullOrEmpty(UtilityHandler.ToStringEx(t.Cells["is_MasterGive"].Value))
                                && (string.IsNullOrEmpty(UtilityHandler.ToStringEx(t.Cells[cs_spec_type].Value)) || UtilityHandler.ToStringEx(t.Cells[cs_spec_type].Value) == "AS" || UtilityHandler.ToStringEx(t.Cells[cs_spec_type].Value) == "20")
                                && string.IsNullOrEmpty(UtilityHandler.ToStringEx(t.Cells["is_Give"].Value))
                                && ((bi_item)t.Cells[cs_bi_item].Value).item_id == itemGive.item_id).OrderBy(t => UtilityHandler.ToDecimal(t.Cells[cs_flow_id].Value)).ToList<DataGridViewRow>();

                            // Gift rows are matched by give_Itemid and unit_type "A" alone, so
                            // they need not be the promoted item. When give_Itemid equals item_id,
                            // the same rows appear in both lists.
                            List<DataGridViewRow> drgiveitem = listItem.Where(t => string.IsNullOrEmpty(UtilityHandler.ToStringEx(t.Cells["is_MasterGive"].Value))
                                && (string.IsNullOrEmpty(UtilityHandler.ToStringEx(t.Cells[cs_spec_type].Value)) || UtilityHandler.ToStringEx(t.Cells[cs_spec_type].Value) == "AS" || UtilityHandler.ToStringEx(t.Cells[cs_spec_type].Value) == "20")
                                && string.IsNullOrEmpty(UtilityHandler.ToStringEx(t.Cells["is_Give"].Value))
                                && ((bi_item)t.Cells[cs_bi_item].Value).item_id == itemGive.give_Itemid
                                && ((bi_item)t.Cells[cs_bi_item].Value).unit_type == "A").ToList<DataGridViewRow>();
                            // The promotion needs both the bought item and the gift item to be in
                            // the grid already; if either list is empty, nothing is changed.
                            if (!(drhList.Count > 0)) continue;
                            if (!(drgiveitem.Count > 0)) continue;

                            decimal giftQty = drgiveitem.Sum(t => UtilityHandler.ToDecimal(t.Cells[cs_item_qty].Value));
                            // The promotion goes ahead when the gift rows cover the whole
                            // totalGiveQty, or when they hold at least one set's give_amtqty. Only
                            // a quantity below both is skipped. Example: totalGiveQty 2,
                            // give_amtqty 1 and giftQty 1 still proceed, and both figures are
                            // passed on.
                            if (giftQty < totalGiveQty)
                            {
                                if (giftQty < itemGive.give_amtqty)
                                {
                                    continue;
                                }
                            }
                            
                            // Gift rows are updated before the bought rows. WQty is the whole
                            // bought quantity across drhList, ordered by flow_id, and is passed
                            // together with the quantity the promotion covers.
                            UpdateGiftSpecGive(drgiveitem, giftQty, totalGiveQty, itemGive);
                            decimal WQty = drhList.Sum(t => UtilityHandler.ToDecimal(t.Cells[cs_item_qty].Value));

                            UpdateMasterSpecGive(drhList, WQty, totalMarchQty, itemGive);

                        }
                        else
                        {

                            // Bought rows are sorted ascending by sale_amt, so the row with the
                            // largest amount comes last and takes the remainder computed below.
                            List<DataGridViewRow> drhList = listItem.Where(t => string.IsNullOrEmpty(UtilityHandler.ToStringEx(t.Cells["is_MasterGive"].Value))
                                && (string.IsNullOrEmpty(UtilityHandler.ToStringEx(t.Cells[cs_spec_type].Value)) || UtilityHandler.ToStringEx(t.Cells[cs_spec_type].Value) == "AS" || UtilityHandler.ToStringEx(t.Cells[cs_spec_type].Value) == "20")
                                && string.IsNullOrEmpty(UtilityHandler.ToStringEx(t.Cells["is_Give"].Value))
                                && ((bi_item)t.Cells[cs_bi_item].Value).item_id == itemGive.item_id).OrderBy(t => UtilityHandler.ToDecimal(t.Cells[cs_sale_amt].Value)).ToList<DataGridViewRow>();


                            decimal totalAmt = drhList.Sum(t => UtilityHandler.ToDecimal(t.Cells[cs_sale_amt].Value));
                            // A zero total also covers an empty drhList. Skipping it prevents the
                            // division by totalAmt and means the loop below runs only over rows
                            // that exist.
                            if (totalAmt == 0) continue;

                            // discount is the running sum of the amounts already written back to
                            // earlier rows, as read after ChangePrice.
                            decimal discount = 0;

                            for (int i = 0; i < drhList.Count; i++)
                            {
                                // Each row takes a share of the reduction give_amtqty *
                                // (totalMarchQty / moreValue) in proportion to its sale_amt.
                                // Example: give_amtqty 5 with totalMarchQty 6 and moreValue 3
                                // gives a reduction of 10. Over rows of 40 and 60 (totalAmt 100),
                                // the first row becomes 40 - 40 / 100 * 10 = 36.
                                decimal newAmt = UtilityHandler.ToDecimal(drhList[i].Cells[cs_sale_amt].Value) - UtilityHandler.ToDecimal(drhList[i].Cells[cs_sale_amt].Value) / totalAmt * itemGive.give_amtqty * (totalMarchQty / itemGive.moreValue);

                                // The last row is set from what remains rather than from its own
                                // share, so the rows together come to totalAmt minus the
                                // reduction. If the first row reads back 36 with no round_amt, the
                                // last becomes 100 - 36 - 10 = 54.
                                if (i == drhList.Count - 1)
                                    newAmt = totalAmt - discount - itemGive.give_amtqty * (totalMarchQty / itemGive.moreValue);

                                //给与的价格
                                decimal newPrice = newAmt / UtilityHandler.ToDecimal(drhList[i].Cells[cs_item_qty].Value);

                                // newPrice is the row amount divided by its quantity. A zero
                                // quantity makes the decimal division throw, which ends in the
                                // catch below with the earlier rows already repriced.
                                BizPrice.ChangePrice(dgvSaleDetail, drhList[i].Index, newPrice, null);

                                //整单折扣类型
                                drhList[i].Cells[cs_spec_type].Value = "B1";
                                // The "B1" written just above removes the row from the eligibility
                                // test, so later promotions leave it alone. SpecSheet and
                                // discount_info record the promotion sheet and its description.
                                drhList[i].Cells["SpecSheet"].Value = itemGive.sheet_no;
                                drhList[i].Cells["discount_info"].Value = BizCommon.GetSpectype("B1");    

                                bi_item item = (bi_item)drhList[i].Cells[cs_bi_item].Value;
                                // is_integral is written on the bi_item object held in the cell:
                                // "1" when the promotion's IsIntegral is true, otherwise "0". It
                                // replaces the item's earlier value.
                                item.is_integral = itemGive.IsIntegral ? "1" : "0";
                                // Adding the stored sale_amt and round_amt, rather than newAmt,
                                // carries any difference between the computed and stored values
                                // into the last row's figure.
                                discount += UtilityHandler.ToDecimal(drhList[i].Cells[cs_sale_amt].Value) + UtilityHandler.ToDecimal(drhList[i].Cells[cs_round_amt].Value);

                            }
                        }
                    }
                    //符合大类
                    else if (itemGive.clsbrand_flag == "1")
                    {
                        //符合数量
                        decimal totalQty = listItem.Where(t => string.IsNullOrEmpty(UtilityHandler.ToStringEx(t.Cells["is_MasterGive"].Value))
                                && (string.IsNullOrEmpty(UtilityHandler.ToStringEx(t.Cells[cs_spec_type].Value)) || UtilityHandler.ToStringEx(t.Cells[cs_spec_type].Value) == "AS" || UtilityHandler.ToStringEx(t.Cells[cs_spec_type].Value) == "20")
                                && string.IsNullOrEmpty(UtilityHandler.ToStringEx(t.Cells["is_Give"].Value))
                                && ((bi_item)t.Cells[cs_bi_item].Value).cls_no == itemGive.clsbrand_no).Sum(t => UtilityHandler.ToDecimal(t.Cells[cs_item_qty].Value));
                        // Same rules as the item case, but rows are matched by cls_no, so
                        // quantities of different items in the class add up. Two items with 2 each
                        // against moreValue 3 give totalQty 4, which is one set.
                        if (totalQty < itemGive.moreValue || itemGive.moreValue == 0)
                        {
                            continue;
                        }
                        //给与数量已使用数量
                        decimal giveQtyUsed = listItem.Where(t => string.IsNullOrEmpty(UtilityHandler.ToStringEx(t.Cells["is_MasterGive"].Value))
                            && (string.IsNullOrEmpty(UtilityHandler.ToStringEx(t.Cells[cs_spec_type].Value)) || UtilityHandler.ToStringEx(t.Cells[cs_spec_type].Value) == "AS" || UtilityHandler.ToStringEx(t.Cells[cs_spec_type].Value) == "20")
                            && string.IsNullOrEmpty(UtilityHandler.ToStringEx(t.Cells["is_Give"].Value))
                            && ((bi_item)t.Cells[cs_bi_item].Value).item_id == itemGive.give_Itemid
                            && ((bi_item)t.Cells[cs_bi_item].Value).unit_type == "A"
                            && ((bi_item)t.Cells[cs_bi_item].Value).cls_no == itemGive.clsbrand_no).Sum(t => UtilityHandler.ToDecimal(t.Cells[cs_item_qty].Value));

                        // giveQtyUsed counts gift-item rows that lie inside the class. Example:
                        // totalQty 10, giveQtyUsed 1, moreValue 3, give_amtqty 1 give setQty
                        // floor(9 / 3) = 3, mod 0 and totalGiveQty 3. Because 3 is not below 1,
                        // nothing is added.
                        int setQty = UtilityHandler.ToIntEx(Math.Floor((totalQty - giveQtyUsed) / itemGive.moreValue));
                          int mod = UtilityHandler.ToIntEx(Math.Floor((totalQty - giveQtyUsed) % itemGive.moreValue));
                        //可给数量
                        int totalGiveQty = UtilityHandler.ToIntEx(Math.Floor(setQty * itemGive.give_amtqty));
                        if (setQty * itemGive.give_amtqty < giveQtyUsed)
                            totalGiveQty += UtilityHandler.ToIntEx(Math.Floor((giveQtyUsed - setQty * itemGive.give_amtqty + mod) / (itemGive.give_amtqty + itemGive.moreValue) * itemGive.give_amtqty));
                        
                        //可抵扣数量
                        decimal totalMarchQty = UtilityHandler.ToIntEx(Math.Floor(totalQty / itemGive.moreValue)) * itemGive.moreValue;
                        // Continuing the example, totalMarchQty starts at floor(10 / 3) * 3 = 9.
                        // Then 10 - 3 = 7 is at least 3, so it becomes floor(7 / 3) * 3 = 6.
                        if (giveQtyUsed > 0)
                        {
                            if (totalQty - totalGiveQty >= itemGive.moreValue)
                                totalMarchQty = UtilityHandler.ToIntEx(Math.Floor((totalQty - totalGiveQty) / itemGive.moreValue)) * itemGive.moreValue;
                            else
                                continue;
                        }
                        // Class rows here are ordered by sale_price rather than flow_id, and they
                        // include the gift item when it belongs to the class.
                        if (itemGive.give_type == "B0")
                        {
                            //本品符合促销购买商品明细
                            List<DataGridViewRow> drhList = listItem.Where(t => string.IsNullOrEmpty(UtilityHandler.ToStringEx(t.Cells["is_MasterGive"].Value))
                                && (string.IsNullOrEmpty(UtilityHandler.ToStringEx(t.Cells[cs_spec_type].Value)) || UtilityHandler.ToStringEx(t.Cells[cs_spec_type].Value) == "AS" || UtilityHandler.ToStringEx(t.Cells[cs_spec_type].Value) == "20")
                                && string.IsNullOrEmpty(UtilityHandler.ToStringEx(t.Cells["is_Give"].Value))
                                && ((bi_item)t.Cells[cs_bi_item].Value).cls_no == itemGive.clsbrand_no).OrderBy(t => UtilityHandler.ToDecimal(t.Cells[cs_sale_price].Value)).ToList<DataGridViewRow>();
                            // The bought rows are checked before the gift rows are queried. Gift
                            // rows are matched by give_Itemid alone and may lie outside the class.
                            if (!(drhList.Count > 0)) continue;

                            List<DataGridViewRow> drgiveitem = listItem.Where(t => string.IsNullOrEmpty(UtilityHandler.ToStringEx(t.Cells["is_MasterGive"].Value))
                                && (string.IsNullOrEmpty(UtilityHandler.ToStringEx(t.Cells[cs_spec_type].Value)) || UtilityHandler.ToStringEx(t.Cells[cs_spec_type].Value) == "AS" || UtilityHandler.ToStringEx(t.Cells[cs_spec_type].Value) == "20")
                                && string.IsNullOrEmpty(UtilityHandler.ToStringEx(t.Cells["is_Give"].Value))
                                && ((bi_item)t.Cells[cs_bi_item].Value).item_id == itemGive.give_Itemid
                                && ((bi_item)t.Cells[cs_bi_item].Value).unit_type == "A").ToList<DataGridViewRow>();
                            if (!(drgiveitem.Count > 0)) continue;
                            decimal giftQty = drgiveitem.Sum(t => UtilityHandler.ToDecimal(t.Cells[cs_item_qty].Value));

                            // The gift quantity is compared with totalGiveQty and give_amtqty
                            // before any row is updated.
                            if (giftQty < totalGiveQty)
                            {
                                if (giftQty < itemGive.give_amtqty)
                                {
                                    continue;
                                }
                            }
                            // Same order as the item case: gift rows are updated first, then the
                            // bought rows with their whole quantity WQty and the covered quantity.
                            UpdateGiftSpecGive(drgiveitem, giftQty, totalGiveQty, itemGive);
                            decimal WQty = drhList.Sum(t => UtilityHandler.ToDecimal(t.Cells[cs_item_qty].Value));

                            UpdateMasterSpecGive(drhList, WQty, totalMarchQty, itemGive);
                        }
                        else
                        {

                            // Ordered ascending by sale_price, so the row with the highest unit
                            // price, not the highest amount, comes last and takes the remainder.
                            List<DataGridViewRow> drhList = listItem.Where(t => string.IsNullOrEmpty(UtilityHandler.ToStringEx(t.Cells["is_MasterGive"].Value))
                                && (string.IsNullOrEmpty(UtilityHandler.ToStringEx(t.Cells[cs_spec_type].Value)) || UtilityHandler.ToStringEx(t.Cells[cs_spec_type].Value) == "AS" || UtilityHandler.ToStringEx(t.Cells[cs_spec_type].Value) == "20")
                                && string.IsNullOrEmpty(UtilityHandler.ToStringEx(t.Cells["is_Give"].Value))
                                && ((bi_item)t.Cells[cs_bi_item].Value).cls_no == itemGive.clsbrand_no).OrderBy(t => UtilityHandler.ToDecimal(t.Cells[cs_sale_price].Value)).ToList<DataGridViewRow>();


                            decimal totalAmt = drhList.Sum(t => UtilityHandler.ToDecimal(t.Cells[cs_sale_amt].Value));
                            // A zero total, including no class rows at all, skips the promotion
                            // before any division by totalAmt.
                            if (totalAmt == 0) continue;

                            decimal discount = 0;

                            for (int i = 0; i < drhList.Count; i++)
                            {
                                // Proportional share of the reduction by sale_amt, as in the item
                                // case; give_amtqty is again an amount per set.
                                decimal newAmt = UtilityHandler.ToDecimal(drhList[i].Cells[cs_sale_amt].Value) - UtilityHandler.ToDecimal(drhList[i].Cells[cs_sale_amt].Value) / totalAmt * itemGive.give_amtqty * (totalMarchQty / itemGive.moreValue);

                                // The last row takes totalAmt minus the amounts already written
                                // minus the whole reduction.
                                if (i == drhList.Count - 1)
                                    newAmt = totalAmt - discount - itemGive.give_amtqty * (totalMarchQty / itemGive.moreValue);

                                //给与的价格
                                decimal newPrice = newAmt / UtilityHandler.ToDecimal(drhList[i].Cells[cs_item_qty].Value);

                                // A row quantity of zero makes the division above throw and ends
                                // in the catch, with earlier rows already changed.
                                BizPrice.ChangePrice(dgvSaleDetail, drhList[i].Index, newPrice, null);

                                //整单折扣类型
                                drhList[i].Cells[cs_spec_type].Value = "B1";
                                // Marked "B1" with the sheet number, so these class rows are left
                                // out of the remaining promotions.
                                drhList[i].Cells["SpecSheet"].Value = itemGive.sheet_no;
                                drhList[i].Cells["discount_info"].Value = BizCommon.GetSpectype("B1");   

                                bi_item item = (bi_item)drhList[i].Cells[cs_bi_item].Value;
                                item.is_integral = itemGive.IsIntegral ? "1" : "0";
                                // Reads back the stored values after ChangePrice, so the last row
                                // absorbs any difference.
                                discount += UtilityHandler.ToDecimal(drhList[i].Cells[cs_sale_amt].Value) + UtilityHandler.ToDecimal(drhList[i].Cells[cs_round_amt].Value);

                            }
                        }
                    }
                    //符合品牌
                    else if (itemGive.clsbrand_flag == "2")
                    {

                        //符合数量
                        decimal totalQty = listItem.Where(t => string.IsNullOrEmpty(UtilityHandler.ToStringEx(t.Cells["is_MasterGive"].Value))
                                && (string.IsNullOrEmpty(UtilityHandler.ToStringEx(t.Cells[cs_spec_type].Value)) || UtilityHandler.ToStringEx(t.Cells[cs_spec_type].Value) == "AS" || UtilityHandler.ToStringEx(t.Cells[cs_spec_type].Value) == "20")
                                && string.IsNullOrEmpty(UtilityHandler.ToStringEx(t.Cells["is_Give"].Value))
                                && ((bi_item)t.Cells[cs_bi_item].Value).brand_no == itemGive.clsbrand_no).Sum(t => UtilityHandler.ToDecimal(t.Cells[cs_item_qty].Value));
                        // Rows are matched by brand_no. The threshold and zero-moreValue checks
                        // are the same as in the other two cases.
                        if (totalQty < itemGive.moreValue || itemGive.moreValue == 0)
                        {
                            continue;
                        }

                        //给与数量已使用数量
                        decimal giveQtyUsed = listItem.Where(t => string.IsNullOrEmpty(UtilityHandler.ToStringEx(t.Cells["is_MasterGive"].Value))
                            && (string.IsNullOrEmpty(UtilityHandler.ToStringEx(t.Cells[cs_spec_type].Value)) || UtilityHandler.ToStringEx(t.Cells[cs_spec_type].Value) == "AS" || UtilityHandler.ToStringEx(t.Cells[cs_spec_type].Value) == "20")
                            && string.IsNullOrEmpty(UtilityHandler.ToStringEx(t.Cells["is_Give"].Value))
                            && ((bi_item)t.Cells[cs_bi_item].Value).item_id == itemGive.give_Itemid
                            && ((bi_item)t.Cells[cs_bi_item].Value).unit_type == "A"
                            && ((bi_item)t.Cells[cs_bi_item].Value).brand_no == itemGive.clsbrand_no).Sum(t => UtilityHandler.ToDecimal(t.Cells[cs_item_qty].Value));

                        // Example with give_amtqty 2: moreValue 2, totalQty 5, giveQtyUsed 0 give
                        // setQty 2, mod 1 and totalGiveQty 4.
                        int setQty = UtilityHandler.ToIntEx(Math.Floor((totalQty - giveQtyUsed) / itemGive.moreValue));
                          int mod = UtilityHandler.ToIntEx(Math.Floor((totalQty - giveQtyUsed) % itemGive.moreValue));
                        //可给数量
                          int totalGiveQty = UtilityHandler.ToIntEx(Math.Floor(setQty * itemGive.give_amtqty));
                        // Extra gift quantity is added only when gift units inside the brand
                        // exceed setQty * give_amtqty. In the example above, 4 is not below 0, so
                        // nothing is added.
                        if (setQty * itemGive.give_amtqty < giveQtyUsed)
                             totalGiveQty += UtilityHandler.ToIntEx(Math.Floor((giveQtyUsed - setQty * itemGive.give_amtqty + mod) / (itemGive.give_amtqty + itemGive.moreValue) * itemGive.give_amtqty));
                        
                        //可抵扣数量
                        decimal totalMarchQty = UtilityHandler.ToIntEx(Math.Floor(totalQty / itemGive.moreValue)) * itemGive.moreValue;
                        // With no gift units counted, totalMarchQty keeps floor(5 / 2) * 2 = 4.
                        if (giveQtyUsed > 0)
                        {
                            if (totalQty - totalGiveQty >= itemGive.moreValue)
                                totalMarchQty = UtilityHandler.ToIntEx(Math.Floor((totalQty - totalGiveQty) / itemGive.moreValue)) * itemGive.moreValue;
                            else
                                continue;
                        }
                        
                        // Same split as the other cases: B0 works through gift rows, and any other
                        // type takes an amount off the brand rows.
                        if (itemGive.give_type == "B0")
                        {


                            //本品符合促销购买商品明细
                            List<DataGridViewRow> drhList = listItem.Where(t => string.IsNullOrEmpty(UtilityHandler.ToStringEx(t.Cells["is_MasterGive"].Value))
                                && (string.IsNullOrEmpty(UtilityHandler.ToStringEx(t.Cells[cs_spec_type].Value)) || UtilityHandler.ToStringEx(t.Cells[cs_spec_type].Value) == "AS" || UtilityHandler.ToStringEx(t.Cells[cs_spec_type].Value) == "20")
                                && string.IsNullOrEmpty(UtilityHandler.ToStringEx(t.Cells["is_Give"].Value))
                                && ((bi_item)t.Cells[cs_bi_item].Value).brand_no == itemGive.clsbrand_no).OrderBy(t => UtilityHandler.ToDecimal(t.Cells[cs_sale_price].Value)).ToList<DataGridViewRow>();
                            // Nothing in the brand qualifies when drhList is empty, so the gift
                            // rows are not queried.
                            if (!(drhList.Count > 0)) continue;
                           

                            List<DataGridViewRow> drgiveitem = listItem.Where(t => string.IsNullOrEmpty(UtilityHandler.ToStringEx(t.Cells["is_MasterGive"].Value))
                                && (string.IsNullOrEmpty(UtilityHandler.ToStringEx(t.Cells[cs_spec_type].Value)) || UtilityHandler.ToStringEx(t.Cells[cs_spec_type].Value) == "AS" || UtilityHandler.ToStringEx(t.Cells[cs_spec_type].Value) == "20")
                                && string.IsNullOrEmpty(UtilityHandler.ToStringEx(t.Cells["is_Give"].Value))
                                && ((bi_item)t.Cells[cs_bi_item].Value).item_id == itemGive.give_Itemid
                                && ((bi_item)t.Cells[cs_bi_item].Value).unit_type == "A").ToList<DataGridViewRow>();
                            if (!(drgiveitem.Count > 0)) continue;
                            decimal giftQty = drgiveitem.Sum(t => UtilityHandler.ToDecimal(t.Cells[cs_item_qty].Value));

                            // Example: totalGiveQty 4, give_amtqty 2 and giftQty 3 proceed,
                            // because 3 is below 4 but not below 2.
                            if (giftQty < totalGiveQty)
                            {
                                if (giftQty < itemGive.give_amtqty)
                                {
                                    continue;
                                }
                            }

                            // Gift rows are updated before bought rows, as in the other cases.
                            UpdateGiftSpecGive(drgiveitem, giftQty, totalGiveQty, itemGive);
                            decimal WQty = drhList.Sum(t => UtilityHandler.ToDecimal(t.Cells[cs_item_qty].Value));

                            UpdateMasterSpecGive(drhList, WQty, totalMarchQty, itemGive);
                        }
                        else
                        {
                            //本品符合促销购买商品明细
                            List<DataGridViewRow> drhList = listItem.Where(t => string.IsNullOrEmpty(UtilityHandler.ToStringEx(t.Cells["is_MasterGive"].Value))
                                && (string.IsNullOrEmpty(UtilityHandler.ToStringEx(t.Cells[cs_spec_type].Value)) || UtilityHandler.ToStringEx(t.Cells[cs_spec_type].Value) == "AS" || UtilityHandler.ToStringEx(t.Cells[cs_spec_type].Value) == "20")
                                && string.IsNullOrEmpty(UtilityHandler.ToStringEx(t.Cells["is_Give"].Value))
                                && ((bi_item)t.Cells[cs_bi_item].Value).brand_no == itemGive.clsbrand_no).OrderBy(t => UtilityHandler.ToDecimal(t.Cells[cs_sale_price].Value)).ToList<DataGridViewRow>();


                            decimal totalAmt = drhList.Sum(t => UtilityHandler.ToDecimal(t.Cells[cs_sale_amt].Value));
                            // A zero total skips the promotion, which also prevents the division
                            // by totalAmt.
                            if (totalAmt == 0) continue;

                            decimal discount = 0;

                            for (int i = 0; i < drhList.Count; i++)
                            {
                                // Each brand row's share of the reduction is proportional to its
                                // sale_amt.
                                decimal newAmt = UtilityHandler.ToDecimal(drhList[i].Cells[cs_sale_amt].Value) - UtilityHandler.ToDecimal(drhList[i].Cells[cs_sale_amt].Value) / totalAmt * itemGive.give_amtqty * (totalMarchQty / itemGive.moreValue);

                                // The last row, the one with the highest sale_price, takes the
                                // remainder.
                                if (i == drhList.Count - 1)
                                    newAmt = totalAmt - discount - itemGive.give_amtqty * (totalMarchQty / itemGive.moreValue);

                                //给与的价格
                                decimal newPrice = newAmt / UtilityHandler.ToDecimal(drhList[i].Cells[cs_item_qty].Value);

                                // The same zero-quantity division applies here as in the item and
                                // class cases.
                                BizPrice.ChangePrice(dgvSaleDetail, drhList[i].Index, newPrice, null);

                                //整单折扣类型
                                drhList[i].Cells[cs_spec_type].Value = "B1";
                                // "B1" and the sheet number take these rows out of the remaining
                                // promotions.
                                drhList[i].Cells["SpecSheet"].Value = itemGive.sheet_no;
                                drhList[i].Cells["discount_info"].Value = BizCommon.GetSpectype("B1");   

                                bi_item item = (bi_item)drhList[i].Cells[cs_bi_item].Value;
                                item.is_integral = itemGive.IsIntegral ? "1" : "0";
                                // Stored values are read back after ChangePrice, so the remainder
                                // for the last row reflects them.
                                discount += UtilityHandler.ToDecimal(drhList[i].Cells[cs_sale_amt].Value) + UtilityHandler.ToDecimal(drhList[i].Cells[cs_round_amt].Value);

                            }
                        }
                    }
                }
                // After all promotions, the grid is refreshed once and StatisTotal(true)
                // recalculates the totals from the changed rows.
                dgvSaleDetail.Update();
                StatisTotal(true);
            }
            catch (Exception ex)
            {
                // Only the message is logged, and the exception does not leave this method.
                Log.WriteLog(typeof(FrmMain2), ex.Message);
                // StatisTotal runs in its own try, so a second failure is logged as well instead
                // of propagating out of this method.
                try
                {
                    StatisTotal(true);
                }
                catch (Exception ex2)
                {
                    Log.WriteLog(typeof(FrmMain2), ex2.Message);
                }
            }
        }




        #endregion
    }
}
