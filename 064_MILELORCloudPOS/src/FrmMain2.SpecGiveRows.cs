/*
 * Applies buy-and-get promotions and add-price purchase offers to the sales grid of the main form.
 * GetEvenGiveList picks the gift tier that applies to each promotion from quantities already on
 * the grid. UpdateMasterSpecGive and UpdateGiftSpecGive then stamp the qualifying rows and the
 * gift rows with type B0, splitting a row in two when only part of its quantity is covered.
 * GetResultPayList and UpdatePayList work on the add-price offers held by
 * BizSalePriceInstance.Instance: they relabel rows as C0 directly or pass C1 or C2 to
 * DealWithMainUserItem, then recalculate totals with StatisTotal. Row splitting shares the form's
 * flowId counter, placing each copied row at index flowId - 1 and then incrementing flowId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.ControlEx;
using System.Data;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMain2 : MILELOR.Cloud.POS.Pub.FrmBase
    {
        //获取满赠列表
        private List<EvenGive> GetEvenGiveList(List<EvenGive> mGiveList)
        {
            // The list is changed in place and the same instance is returned. Any exception is
            // logged and ends processing, so promotions after the failing one keep their earlier
            // values.
            try
            {
                decimal baseQty;
                string spcType;

                foreach (EvenGive eg in mGiveList)
                {

                    if (eg.gList != null && eg.gList.Count > 0)
                    {


                        foreach (pos_specresult_give give in eg.gList)
                        {
                            // baseQty is how much of this tier's gift item is already on the sale
                            // as ordinary lines. It sums item_qty over rows in listItem that are
                            // not yet a master or gift row, whose SpecType is empty, "AS" or "20",
                            // whose item matches the tier's gift item and whose unit_type is "A".
                            baseQty = listItem.Where(t =>
                                string.IsNullOrEmpty(Utils.ToStringEx(t.Cells["is_MasterGive"].Value, false)) &&
                                (string.IsNullOrEmpty(Utils.ToStringEx(t.Cells["SpecType"].Value, false)) || (Utils.ToStringEx(t.Cells["SpecType"].Value, false) == "AS" || Utils.ToStringEx(t.Cells["SpecType"].Value, false) == "20")) &&
                                string.IsNullOrEmpty(Utils.ToStringEx(t.Cells["is_Give"].Value, false)) &&
                                ((bi_item)t.Cells["bi_item"].Value).item_id == give.gGive_Itemid && ((bi_item)t.Cells["bi_item"].Value).unit_type == "A").Sum(t => Utils.ToDecimal(t.Cells["item_qty"].Value));
                            // The first tier whose gift quantity is covered wins, so the order of
                            // gList decides the choice. Example: tiers with gGive_amtqty 3 then 1
                            // and 2 units on the grid. The test 2 >= 3 fails and 2 >= 1 passes, so
                            // the second tier is taken and the loop breaks.
                            if (baseQty >= 1 && baseQty >= give.gGive_amtqty)
                            {
                                // When the gift item is the promotion's own item and baseQty
                                // divides evenly by moreValue, this tier is skipped and the next
                                // one is tried. For example, moreValue 2 and baseQty 4 give 4 % 2
                                // == 0, so the tier is skipped.
                                if (eg.item_id == give.gGive_Itemid && baseQty % eg.moreValue == 0)
                                    continue;
                                spcType = Utils.ToStringEx(give.gGive_type, false);
                                eg.give_Itemid = Utils.ToIntEx(give.gGive_Itemid);
                                eg.addAmt = Utils.ToDecimal(give.gAddAmt);
                                // The gift type is stored with a "B" prefix, so a gGive_type of
                                // "1" becomes "B1".
                                eg.give_type = "B" + spcType;
                                eg.give_amtqty = Utils.ToDecimal(give.gGive_amtqty);
                                break;
                            }

                        }
                        // Fallback when no tier matched the grid. If give_type was already set
                        // before this call, it is left as it is. Otherwise the first entry whose
                        // gGive_type is "1" is used, and failing that the first entry in gList.
                        if (string.IsNullOrEmpty(eg.give_type))
                        {
                            //因为给出来的时候是默认倒序的，我们取出第一个
                            pos_specresult_give g = eg.gList.Where(t => t.gGive_type == "1").FirstOrDefault();
                            if (g != null && !string.IsNullOrEmpty(g.gGive_type))
                            {
                                string type = Utils.ToStringEx(g.gGive_type, false);
                                eg.give_Itemid = Utils.ToIntEx(g.gGive_Itemid);
                                eg.addAmt = Utils.ToDecimal(g.gAddAmt);
                                eg.give_type = "B" + type;
                                eg.give_amtqty = Utils.ToDecimal(g.gGive_amtqty);
                            }
                            else
                            {
                                // gList[0] exists here because the enclosing check requires a
                                // non-empty gList.
                                string type = Utils.ToStringEx(eg.gList[0].gGive_type, false);
                                eg.give_Itemid = Utils.ToIntEx(eg.gList[0].gGive_Itemid);
                                eg.addAmt = Utils.ToDecimal(eg.gList[0].gAddAmt);
                                eg.give_type = "B" + type;
                                eg.give_amtqty = Utils.ToDecimal(eg.gList[0].gGive_amtqty);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain), ex.Message);
            }

            return mGiveList;
        }
        #region update sales list: Master part

        /// <summary>
        /// Walks mItemList in order and marks rows as qualifying master items until bQty units are
        /// covered. A marked row gets SpecType "B0", is_MasterGive true and the sheet number of
        /// itemGive. itemQty holds the units already consumed, and totalqty the running total
        /// including the current row. Rows past the covered quantity are left unchanged.
        /// </summary>
        private void UpdateMasterSpecGive(List<DataGridViewRow> mItemList, decimal totalMqty, decimal bQty, EvenGive itemGive)
        {
            try
            {
                decimal itemQty = 0, totalqty = 0;
                foreach (DataGridViewRow dgv in mItemList)
                {
                    bi_item item = (bi_item)dgv.Cells["bi_item"].Value;
                    // totalqty includes the current row before any decision, so the whole-row
                    // branch below tests whether this row still fits entirely within bQty.
                    totalqty = totalqty + Utils.ToDecimal(dgv.Cells["item_qty"].Value);


                    var curQty = Utils.ToDecimal(dgv.Cells["item_qty"].Value);
                    // Split case: the row would overshoot bQty, but part of it is still needed.
                    // Example: bQty 5 and rows of 3 and 4 units. The first row is marked whole and
                    // itemQty becomes 3. For the second, 3 + 4 > 5 with 5 - 3 = 2 still needed, so
                    // it keeps 2 units marked B0 and its copy carries the other 2 units unmarked.
                    if ((itemQty + curQty > bQty) && (bQty - itemQty > 0) && (bQty - itemQty < curQty))
                    {
                        dgv.Cells["discount_info"].Value = string.Empty;
                        dgv.Cells["item_qty"].Value = BizCommon.FormatQty(bQty - itemQty);
                        dgv.Cells["sale_amt"].Value = BizCommon.FormatPrice((bQty - itemQty) * Utils.ToDecimal(dgv.Cells["sale_price"].Value));

                        dgv.Cells["SpecType"].Value = "B0";
                        dgv.Cells["SpecSheet"].Value = itemGive.sheet_no;
                        dgv.Cells["is_MasterGive"].Value = true;
                        dgv.Cells["discount_info"].Value = BizCommon.GetSpectype("B0");

                        // CopyDgvData is asked to place a copy of this row at index flowId - 1.
                        // That row is then cleared of promotion marks and given the leftover
                        // quantity, with its amount computed at the same sale_price.
                        var copyToIndex = flowId - 1;
                        CopyDgvData(copyToIndex, dgv, item, null, "");

                        dgvSaleDetail.Rows[flowId - 1].Cells["SpecType"].Value = string.Empty;
                        dgvSaleDetail.Rows[flowId - 1].Cells["SpecSheet"].Value = string.Empty;
                        dgvSaleDetail.Rows[flowId - 1].Cells["is_MasterGive"].Value = false;
                        dgvSaleDetail.Rows[flowId - 1].Cells["discount_info"].Value = string.Empty;
                        dgvSaleDetail.Rows[flowId - 1].Cells["item_qty"].Value = BizCommon.FormatQty(curQty - (bQty - itemQty));
                        dgvSaleDetail.Rows[flowId - 1].Cells["sale_amt"].Value = BizCommon.FormatPrice((curQty - (bQty - itemQty)) * Utils.ToDecimal(dgv.Cells["sale_price"].Value));

                        // flowId advances because a new grid line has been used; without this the
                        // next split would write to the same index.
                        flowId++;
                        dgvSaleDetail.Update(); // 让界面看起来流畅，主要是为方便高速扫描枪扫码。
                        // After a split, itemQty exceeds bQty, so neither branch matches any later
                        // row.
                        itemQty = itemQty + curQty;

                    }
                    else if (totalqty <= bQty)
                    {
                        dgv.Cells["SpecType"].Value = "B0";
                        dgv.Cells["SpecSheet"].Value = itemGive.sheet_no;
                        dgv.Cells["is_MasterGive"].Value = true;
                        dgv.Cells["discount_info"].Value = BizCommon.GetSpectype("B0");
                        itemQty = itemQty + curQty;
                    }
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(FrmMain2), e.Message);
            }
        }

        /// <summary>
        /// Turns ordinary lines of the gift item into gift rows until Gqty units are given. A
        /// matching line has an empty SpecType, an item id equal to itemGive.give_Itemid and
        /// unit_type "A". The promotion amount addAmt * Gqty is spread across the gift rows. Every
        /// row of dgvSaleDetail is scanned, and gItemList is used only as the copy source
        /// gItemList[0] when a row must be split.
        /// </summary>
        private void UpdateGiftSpecGive(List<DataGridViewRow> gItemList, decimal totalGqty, decimal Gqty, EvenGive itemGive)
        {
            try
            {

                decimal itemQty = 0, totalqty = 0, totalAmt = 0;
                foreach (DataGridViewRow dgv in dgvSaleDetail.Rows)
                {
                    if (dgv != null)
                    {
                        bi_item item = (bi_item)dgv.Cells["bi_item"].Value;
                        if (item != null)
                        {

                            if (string.IsNullOrEmpty(Utils.ToStringEx(dgv.Cells["SpecType"].Value, false))
                                    && item.item_id == itemGive.give_Itemid && item.unit_type == "A")
                            {
                                // The starting unit price is addAmt rounded to two decimals
                                // through the string format, since the multiply and divide by Gqty
                                // cancel. A Gqty of zero makes the division throw, which the catch
                                // below logs.
                                decimal sale_price = Utils.ToDecimal((itemGive.addAmt * Gqty / Gqty).ToString("0.00"));
                                bi_item itemGift = (bi_item)dgv.Cells["bi_item"].Value;
                                totalqty = totalqty + Utils.ToDecimal(dgv.Cells["item_qty"].Value);

                                // curQty is cumulative: the units already given plus this row's
                                // quantity.
                                var curQty = Utils.ToDecimal(dgv.Cells["item_qty"].Value) + itemQty;
                                //本次次数少于剩余附赠数量
                                if (curQty > Gqty && Gqty - itemQty > 0)
                                {
                                    // The split price spreads what is left of the promotion amount
                                    // over the units still to give. Example: addAmt 1.00, Gqty 3
                                    // and rows of 2 and 2 units. The first row is given whole at
                                    // 1.00, making totalAmt 2.00. The second row reaches 4 > 3
                                    // with 1 unit left, so a new gift line gets 1 unit at (3.00 -
                                    // 2.00) / 1 = 1.00 and the original row keeps 4 - 3 = 1 unit
                                    // at its own price.
                                    sale_price = (itemGive.addAmt * Gqty - totalAmt) / (Gqty - itemQty);
                                    var copyToIndex = flowId - 1;
                                    CopyDgvData(copyToIndex, gItemList[0], itemGift, null, "");
                                    dgvSaleDetail.Rows[flowId - 1].Cells["is_Give"].Value = true;
                                    dgvSaleDetail.Rows[flowId - 1].Cells["sale_price"].Value = BizCommon.FormatPrice(sale_price);
                                    dgvSaleDetail.Rows[flowId - 1].Cells["sale_amt"].Value = BizCommon.FormatPrice(sale_price * (Gqty - itemQty));
                                    dgvSaleDetail.Rows[flowId - 1].Cells["item_qty"].Value = BizCommon.FormatQty(Gqty - itemQty);
                                    dgvSaleDetail.Rows[flowId - 1].Cells["SpecSheet"].Value = itemGive.sheet_no;
                                    dgvSaleDetail.Rows[flowId - 1].Cells["SpecType"].Value = "B0";
                                    // The prefix "[赠送]" marks gift lines on screen, and the
                                    // whole-row branch below applies the same prefix.
                                    dgvSaleDetail.Rows[flowId - 1].Cells["item_name"].Value = "[赠送]" + itemGift.item_name;
                                    dgvSaleDetail.Rows[flowId - 1].Cells["flow_id"].Value = flowId;
                                    dgvSaleDetail.Rows[flowId - 1].Cells["discount_info"].Value = BizCommon.GetSpectype("B0");
                                    flowId++;


                                    dgv.Cells["SpecType"].Value = string.Empty;
                                    dgv.Cells["SpecSheet"].Value = string.Empty;
                                    dgv.Cells["item_name"].Value = itemGift.item_name;
                                    dgv.Cells["discount_info"].Value = string.Empty;
                                    // totalqty - Gqty is the leftover because totalqty counts
                                    // every matching row so far, and all rows before this one were
                                    // given whole.
                                    dgv.Cells["item_qty"].Value = BizCommon.FormatQty(totalqty - Gqty);
                                    dgv.Cells["sale_amt"].Value = BizCommon.FormatPrice((totalqty - Gqty) * Utils.ToDecimal(dgv.Cells["sale_price"].Value));
                                    dgvSaleDetail.Update();
                                    // From here on itemQty exceeds Gqty, so later matching rows
                                    // fall into neither branch and stay ordinary.
                                    itemQty = curQty;
                                    totalAmt = totalAmt + sale_price * (Gqty - itemQty);
                                }
                                else if (totalqty <= Gqty)
                                {
                                    // Only the row that brings the total exactly to Gqty gets the
                                    // remainder price, which absorbs rounding so the gift rows sum
                                    // to addAmt * Gqty. Earlier whole rows keep the rounded
                                    // addAmt.
                                    if (totalqty == Gqty)
                                        sale_price = (itemGive.addAmt * Gqty - totalAmt) / Utils.ToDecimal(dgv.Cells["item_qty"].Value);
                                    dgv.Cells["is_Give"].Value = true;
                                    dgv.Cells["sale_price"].Value = BizCommon.FormatPrice(sale_price);
                                    dgv.Cells["sale_amt"].Value = BizCommon.FormatPrice(sale_price * Utils.ToDecimal(dgv.Cells["item_qty"].Value));
                                    dgv.Cells["item_qty"].Value = BizCommon.FormatQty(Utils.ToDecimal(dgv.Cells["item_qty"].Value));
                                    dgv.Cells["SpecSheet"].Value = itemGive.sheet_no;
                                    dgv.Cells["SpecType"].Value = "B0";
                                    dgv.Cells["item_name"].Value = "[赠送]" + itemGift.item_name;
                                    dgv.Cells["discount_info"].Value = BizCommon.GetSpectype("B0");
                                    itemQty = curQty;
                                    totalAmt = totalAmt + sale_price * Utils.ToDecimal(dgv.Cells["item_qty"].Value);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(FrmMain2), e.Message);
            }
        }


        #endregion

        #region AddMoneyPayForMoreAdd

        /// <summary>
        /// 获取加价购与促销金额
        /// </summary>
        /// <returns></returns>
        public List<BizSaleMoreAdd> GetResultPayList()
        {
            // GetEnoughMoreAdd is asked, with its flag false and no dictionaries, which offers in
            // SaleMoreAddList the current grid meets. Only non-null answers are kept, so a null or
            // empty offer list returns an empty list rather than null.
            List<BizSaleMoreAdd> tempList = new List<BizSaleMoreAdd>();
            List<BizSaleMoreAdd> moreAddList = BizSalePriceInstance.Instance.SaleMoreAddList;
            if (moreAddList != null && moreAddList.Count > 0)
            {
                //循环所有加价购与促销
                foreach (var item in moreAddList)
                {
                    //销售列表加价购所占金额

                    BizSaleMoreAdd tempSaleMoreAdd = BizSalePriceInstance.Instance.GetEnoughMoreAdd(item, dgvSaleDetail.Rows, false, null, null);
                    //加价购与促销金额
                    if (tempSaleMoreAdd != null)
                    {
                        tempList.Add(tempSaleMoreAdd);
                    }
                }
            }
            return tempList;
        }

        /// <summary>
        /// 根据多支付方式金额，重新给销售加价购赋值,如果金额减少，更新销售表里的加价购信息
        /// </summary>
        /// <param name="moreAddList">加价购原始金额</param>
        public void UpdatePayList(List<BizSaleMoreAdd> moreAddList)
        {
            // tempList is passed to DealWithMainUserItem in both later sections, and the mixed
            // section searches it by flow_id. StatisTotal runs unconditionally at the end of the
            // method, after all three sections.
            List<DataGridViewRow> tempList = new List<DataGridViewRow>();
            #region 优惠商品赠送商品处理——现金券换购

            // Offers with GiveType 1 whose SendDetail.GiveType is 0 reprice existing lines of the
            // reward item at the offer price and give those lines type C0.
            List<BizSaleMoreAdd> calamityMore = moreAddList.Where(t => t.GiveType == 1 && t.SendDetail.GiveType == 0).ToList();
            if (calamityMore.Any())
            {
                foreach (BizSaleMoreAdd rd in calamityMore)
                {
                    Dictionary<int, bi_item> bic = new Dictionary<int, bi_item>();
                    Dictionary<int, string> dob = new Dictionary<int, string>();
                    // A fresh pair of dictionaries is passed for each offer. The loop below pairs
                    // their entries by key, treating each key as a 1-based grid row position (row
                    // index key - 1) and each dob value as a quantity.
                    BizSaleMoreAdd tempSaleMoreAdd = BizSalePriceInstance.Instance.GetEnoughMoreAdd(rd, dgvSaleDetail.Rows, true, dob, bic);
                    if (tempSaleMoreAdd != null)
                    {
                        bi_item rewardItem = tempSaleMoreAdd.AddShopGoods(SysPara.softid);
                        if (rewardItem != null && bic.Any())
                        {
                            //修改销售单赠送商品的正常销售的价格并拿来比较
                            foreach (var dic in dob)
                            {
                                // ff is a KeyValuePair. When bic has no entry for this key,
                                // LastOrDefault returns the default pair whose Value is null, and
                                // the next check skips it.
                                var ff = bic.LastOrDefault(t => t.Key == dic.Key);
                                // ReSharper disable once PossibleNullReferenceException
                                if (ff.Value != null)
                                {
                                    //消耗该商品info信息
                                    int copyToIndex = Utils.ToIntEx(dgvSaleDetail.Rows[dic.Key - 1].Cells["flow_id"].Value);
                                    // addPrice is the per-unit offer price; for example, AddAmt 10
                                    // and GiveAmtqty 2 give 5.
                                    var addPrice = tempSaleMoreAdd.SendDetail.AddAmt / tempSaleMoreAdd.SendDetail.GiveAmtqty;
                                    var curQty = Utils.ToDecimal(dgvSaleDetail.Rows[dic.Key - 1].Cells["item_qty"].Value);
                                    var curPrice = Utils.ToDecimal(dgvSaleDetail.Rows[dic.Key - 1].Cells["sale_price"].Value);
                                    var oldTotalAmt = Utils.ToDecimal(dgvSaleDetail.Rows[dic.Key - 1].Cells["sale_amt"].Value);

                                    // A row holding no more than the offered quantity is
                                    // relabelled C0 in place at addPrice; otherwise it is split.
                                    // Example: a row of 3 units with an offered "2" keeps 1 unit
                                    // at its old price, and AddDataGridView adds the reward item
                                    // for 2 units at addPrice.
                                    if (curQty <= Utils.ToDecimal(dic.Value))
                                    {
                                        dgvSaleDetail.Rows[dic.Key - 1].Cells["SpecType"].Value = "C0";
                                        dgvSaleDetail.Rows[dic.Key - 1].Cells["discount_info"].Value = BizCommon.GetSpectype("C0"); ;
                                        dgvSaleDetail.Rows[dic.Key - 1].Cells["SpecSheet"].Value = tempSaleMoreAdd.SheetNo;
                                        dgvSaleDetail.Rows[dic.Key - 1].Cells["sale_price"].Value = BizCommon.FormatPrice(addPrice);
                                        dgvSaleDetail.Rows[dic.Key - 1].Cells["sale_amt"].Value = BizCommon.FormatPrice(addPrice * curQty);
                                    }
                                    else
                                    {
                                        decimal diffQty = curQty - Utils.ToDecimal(dic.Value);
                                        dgvSaleDetail.Rows[dic.Key - 1].Cells["item_qty"].Value = diffQty;
                                        dgvSaleDetail.Rows[dic.Key - 1].Cells["sale_amt"].Value = BizCommon.FormatPrice(curPrice * diffQty);
                                        AddDataGridView(rewardItem, rd, Utils.ToDecimal(dic.Value), addPrice);
                                    }
                                }

                            }


                        }
                    }
                }
            }
            #endregion

            #region 换购商品处理

            // Offers with GiveType 2 pass each grid row to DealWithMainUserItem with type "C2",
            // and totals are recalculated after this section only when such offers exist.
            List<BizSaleMoreAdd> onlyRelo = moreAddList.Where(t => t.GiveType == 2).ToList();
            if (onlyRelo.Any())
            {

                foreach (BizSaleMoreAdd rd in onlyRelo)
                {
                    BizSaleMoreAdd tempSaleMoreAdd = BizSalePriceInstance.Instance.GetEnoughMoreAdd(rd, dgvSaleDetail.Rows, true, null, null);
                    if (tempSaleMoreAdd != null)
                    {
                        foreach (DataGridViewRow row in dgvSaleDetail.Rows)
                        {
                            // The walk stops at the first null row or row without a bi_item, so
                            // rows after it are never passed to DealWithMainUserItem.
                            if (row != null && row.Cells["bi_item"].Value != null)
                            {
                                //只有正常销售商品可以参与换购
                                BizSalePriceInstance.Instance.DealWithMainUserItem(row, tempSaleMoreAdd, tempList, "C2");
                            }
                            else
                                break;

                        }
                    }
                }
                //保存销售表
                StatisTotal(true, false, true);

            }

            #endregion

            #region 赠送换购商品处理

            // Offers with GiveType 1 whose SendDetail.GiveType is 1 pass each row to
            // DealWithMainUserItem with "C1". The returned bool tells whether the row was taken
            // into the offer.
            List<BizSaleMoreAdd> hybridMore = moreAddList.Where(t => t.GiveType == 1 && t.SendDetail.GiveType == 1).ToList();
            if (hybridMore.Any())
            {
                foreach (BizSaleMoreAdd rd in hybridMore)
                {
                    BizSaleMoreAdd tempSaleMoreAdd = BizSalePriceInstance.Instance.GetEnoughMoreAdd(rd, dgvSaleDetail.Rows, true, null, null);
                    if (tempSaleMoreAdd != null)
                    {
                        // dick maps each taken row's flow_id to its sale_amt. flow_id values must
                        // all differ, since Dictionary.Add throws on a repeated key.
                        Dictionary<int, decimal> dick = new Dictionary<int, decimal>();
                        foreach (DataGridViewRow row in dgvSaleDetail.Rows)
                        {
                            if (row != null && row.Cells["bi_item"].Value != null)
                            {
                                //只有正常销售商品可以参与赠送
                                bool canBeGetFree = BizSalePriceInstance.Instance.DealWithMainUserItem(row, tempSaleMoreAdd, tempList, "C1");

                                if (canBeGetFree)
                                {
                                    //换购方式-总赠送金额一样
                                    dick.Add(Utils.ToIntEx(row.Cells["flow_id"].Value), Utils.ToDecimal(row.Cells["sale_amt"].Value));
                                }
                            }
                            else
                                break;
                        }
                        if (dick != null && dick.Count > 0)
                        {
                            decimal sumamt = dick.Sum(t => t.Value);
                            // The taken rows should sum to TotalAmt minus SendDetail.GiveAmtqty;
                            // when they do not, one row absorbs the difference. Example: a target
                            // of 20 and taken amounts 7 and 12, summing to 19, with the 7 row
                            // chosen. That row becomes 20 - (19 - 7) = 8, and its sale_price
                            // becomes 8 divided by its item_qty.
                            if (sumamt != tempSaleMoreAdd.TotalAmt - tempSaleMoreAdd.SendDetail.GiveAmtqty)
                            {
                                //将最后一个赠送产品的总价，修正为差额
                                int lastOrder = dick.FirstOrDefault().Key;
                                DataGridViewRow gridRow = tempList.FirstOrDefault(t => t.Cells["flow_id"].Value != null && Utils.ToIntEx(t.Cells["flow_id"].Value) == lastOrder);
                                if (gridRow != null)
                                {
                                    // unequalamt is read from the matching row in tempList, and
                                    // subtracting it from sumamt leaves the total of the other
                                    // taken rows.
                                    decimal unequalamt = Utils.ToDecimal(gridRow.Cells["sale_amt"].Value);
                                    lastOrder = lastOrder - 1;
                                    dgvSaleDetail.Rows[lastOrder].Cells["sale_amt"].Value = tempSaleMoreAdd.TotalAmt - tempSaleMoreAdd.SendDetail.GiveAmtqty - (sumamt - unequalamt);
                                    dgvSaleDetail.Rows[lastOrder].Cells["sale_price"].Value = Utils.ToDecimal(dgvSaleDetail.Rows[lastOrder].Cells["sale_amt"].Value) / Utils.ToDecimal(dgvSaleDetail.Rows[lastOrder].Cells["item_qty"].Value);
                                }
                            }
                        }
                    }
                }
            }
            //保存销售表

            #endregion

            StatisTotal(true, false, true);
        }
        #endregion
    }
}
