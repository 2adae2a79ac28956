/*
 * Applies promotion results to the sale-card lines in listUserItem and redraws them in
 * pnlSaleDetail. UpdatePayList handles three kinds of add-on-price promotion. UpdateMasterSpecGive
 * and UpdateGiftSpecGive mark, and split where needed, the main and gift lines of a buy-and-get
 * promotion, and GetEvenGiveList picks which gift option each promotion uses. Every path first
 * changes listUserItem, then rebuilds pnlSaleDetail so Order, Checked and paging match the list,
 * and then calls StatisTotal(true) to recompute totals. CopyControlValue clones a line when one
 * row has to be split in two.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using System.Drawing;
using MILELOR.Utility;
using System.Drawing.Drawing2D;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using System.Media;
using MILELOR.Cloud.POS.ControlEx;

namespace MILELOR.Cloud.POS.Pub.DrawControl
{
    public partial class USaleCard : System.Windows.Forms.UserControl
    {
        #region Action
        /// <summary>
        /// Runs three passes over moreAddList in a fixed order: GiveType 1 with SendDetail.GiveType
        /// 0 (lines tagged C0), then GiveType 2 (C2), then GiveType 1 with SendDetail.GiveType 1
        /// (C1). A promotion is applied only when GetEnoughMoreAddNew returns a non-null item for
        /// it. StatisTotal(true) runs at the end even when no pass matched.
        /// </summary>
        public void UpdatePayList(List<BizSaleMoreAdd> moreAddList)
        {
            // Shared by the C2 and C1 passes and filled through DealWithMainUserItem. The C1 pass
            // reads it back by Order to correct rounding.
            Dictionary<int, UserItemNew> dicScan = new Dictionary<int, UserItemNew>();

            List<BizSaleMoreAdd> view = moreAddList.Where(t => t.GiveType == 1 && t.SendDetail.GiveType == 0).ToList();
            if (view.Any())
            {
                foreach (BizSaleMoreAdd item in view)
                {
                    // Passed into GetEnoughMoreAddNew and read back afterwards: its key is a
                    // line's Order and its value is the quantity, as text, that gets the add-on
                    // price.
                    Dictionary<int, string> liNum = new Dictionary<int, string>();
                    BizSaleMoreAdd newItem = BizSalePriceInstance.Instance.GetEnoughMoreAddNew(item, pnlSaleDetail.Controls, true, liNum);
                    if (newItem != null)
                    {
                        bi_item sendItem = newItem.AddShopGoods(SysPara.softid);
                        if (sendItem != null && liNum.Any())
                        {
                            foreach (KeyValuePair<int, string> dic in liNum)
                            {
                                UserItemNew currentItem = listUserItem.FirstOrDefault(t => t.Order == dic.Key);
                                // Unit add-on price, for example AddAmt 10 over GiveAmtqty 2 gives
                                // 5 per unit.
                                decimal sendPrice = newItem.SendDetail.AddAmt / newItem.SendDetail.GiveAmtqty;
                                // If the line holds no more than the promoted quantity, the whole
                                // line is repriced in place. Otherwise it is split. For example,
                                // qty 5 with 2 promoted leaves the line at qty 5 − 2 = 3 at its
                                // old price, and AddDataGridView adds a new line of qty 2 at
                                // sendPrice.
                                if (currentItem.item_qty <= Utils.ToDecimal(dic.Value))
                                {
                                    currentItem.SpecType = "C0";
                                    currentItem.SpecSheet = newItem.SheetNo;
                                    currentItem.sale_prc = sendPrice;
                                    currentItem.sale_amt = currentItem.sale_prc * currentItem.item_qty;
                                }
                                else
                                {
                                    currentItem.item_qty = currentItem.item_qty - Utils.ToDecimal(dic.Value);
                                    currentItem.sale_amt = currentItem.sale_prc * currentItem.item_qty;
                                    // The new line is only appended to listUserItem. It is shown
                                    // and numbered by the ReflashDataGridView call below.
                                    AddDataGridView(sendItem, "C0", item.SheetNo, item.IsIntegral, Utils.ToDecimal(dic.Value), sendPrice);
                                }
                            }
                        }
                        // Runs after each promotion, so the next GetEnoughMoreAddNew call sees the
                        // newly added lines in pnlSaleDetail.Controls and their renumbered Order
                        // values.
                        ReflashDataGridView();
                    }
                }
            }


            List<BizSaleMoreAdd> view2 = moreAddList.Where(t => t.GiveType == 2).ToList();
            if (view2.Any())
            {
                foreach (BizSaleMoreAdd item in view2)
                {
                    BizSaleMoreAdd newItem = BizSalePriceInstance.Instance.GetEnoughMoreAddNew(item, pnlSaleDetail.Controls, true, null);
                    if (newItem != null)
                    {
                        // Walks listUserItem from the last line back to the first.
                        for (int i = 0; i < listUserItem.Count; i++)
                        {
                            UserItemNew ctrl = listUserItem[listUserItem.Count - i - 1];
                            BizSalePriceInstance.Instance.DealWithMainUserItem(ctrl, newItem, dicScan, "C2");
                        }
                    }
                }
                // Recomputes totals once after all C2 promotions, before the C1 pass reads line
                // amounts.
                StatisTotal(true);
            }

            List<BizSaleMoreAdd> view3 = moreAddList.Where(t => t.GiveType == 1 && t.SendDetail.GiveType == 1).ToList();
            if (view3.Any())
            {
                foreach (BizSaleMoreAdd item in view3)
                {
                    BizSaleMoreAdd newItem = BizSalePriceInstance.Instance.GetEnoughMoreAddNew(item, pnlSaleDetail.Controls, true, null);
                    if (newItem != null)
                    {
                        // Maps the Order of each line that DealWithMainUserItem reported as
                        // changed to that line's sale_amt after the change.
                        Dictionary<int, decimal> giveItem = new Dictionary<int, decimal>();
                        for (int i = 0; i < listUserItem.Count; i++)
                        {
                            UserItemNew ctrl = listUserItem[listUserItem.Count - i - 1];
                            bool b = BizSalePriceInstance.Instance.DealWithMainUserItem(ctrl, newItem, dicScan, "C1");
                            if (b)
                            {
                                giveItem.Add(ctrl.Order, ctrl.sale_amt);
                            }
                        }
                        if (giveItem != null && giveItem.Count > 0)
                        {
                            decimal num = giveItem.Sum(t => t.Value);
                            // The changed lines must add up to TotalAmt − SendDetail.GiveAmtqty.
                            // When rounding leaves a gap, the whole difference is put on a single
                            // line.
                            if (num != newItem.TotalAmt - newItem.SendDetail.GiveAmtqty)
                            {
                                // Takes the Order that FirstOrDefault yields from the dictionary.
                                // dicScan must hold an entry for that Order, or the indexer throws
                                // KeyNotFoundException.
                                int itemOrder = giveItem.FirstOrDefault().Key;
                                decimal scanAmt = dicScan[itemOrder].sale_amt;
                                // Gives this line the target minus the other lines' amounts. For
                                // example, a target of 30 with three lines of 10.01 gives 30 −
                                // 20.02 = 9.98, and the unit price is then derived from that
                                // amount.
                                dicScan[itemOrder].sale_amt = newItem.TotalAmt - newItem.SendDetail.GiveAmtqty - (num - scanAmt);
                                dicScan[itemOrder].sale_prc = dicScan[itemOrder].sale_amt / dicScan[itemOrder].item_qty;
                            }
                        }
                    }
                }
            }
            StatisTotal(true);
        }


        /// <summary>
        /// Builds a sale line for a promoted quantity and appends it to listUserItem. The caller
        /// must rebuild pnlSaleDetail to show it. The line gets qty sendQty and amount sendQty ×
        /// sendPrice, for example 2 × 5 = 10, and is tagged with SpecType and SheetNo.
        /// </summary>
        private void AddDataGridView(bi_item item, string SpecType, string SheetNo, bool IsIntegral, decimal sendQty,decimal sendPrice)
        {
            UserItemNew userIte = new UserItemNew(UserItemNew.Style._1, item, null);
            // In this sell mode the quantity on the bi_item is forced negative. The line's own
            // item_qty is set from it here and replaced by sendQty further down.
            if (sellWay == SellWay.退货)
                item.item_qty = -Math.Abs(item.item_qty);
            userIte.round_amt = 0;
         
            userIte.SpecSheet = SheetNo;
            userIte.SpecType = SpecType;
            userIte.is_integral = IsIntegral ? "1" : "0";

            userIte.item_qty = item.item_qty;
            userIte.unit = item.unit_no;
            userIte.org_prc = item.sale_prc;
            userIte.unit_type = "A";
         
            paenEx.ButtonGotColor = Color.FromArgb(250, 234, 200);
            paenEx.ButtonLostColor = Color.White;
            paenEx.BackColor = Color.White;
            userIte.Width = pnlSaleDetail.Width;
            userIte.Dock = DockStyle.Top;
            userIte.BorderType = DockStyle.Bottom;
            userIte.Click += new EventHandler(saleItem_Click);
            // Double-click editing is wired only for lines with a non-zero item_id whose
            // itemcs_flag is not "1".
            if (item.item_id != 0 && item.itemcs_flag != "1")
            {
                userIte.DoubleClick += new EventHandler(saleItem_DoubleClick);
            }
            userIte.sale_prc = 0;
            userIte.item_qty = sendQty;
            // Amount is computed from sendQty and sendPrice directly, not from the item's own
            // price.
            userIte.sale_amt = sendQty * sendPrice;
            userIte.sale_prc = sendPrice;
           
            listUserItem.Add(userIte);

        }

        /// <summary>
        /// Rebuilds pnlSaleDetail from listUserItem. Order becomes index + 1, only the last line is
        /// Checked, and pnlPage is shown when the lines do not fit.
        /// </summary>
        private void ReflashDataGridView()
        {
            pnlSaleDetail.Controls.Clear();
            for (int i = 0; i < listUserItem.Count; i++)
            {
                // Counting from the end sets Order = index + 1, so the first line gets 1 and the
                // last gets Count.
                listUserItem[listUserItem.Count - i - 1].Order = listUserItem.Count - i;
                if (listUserItem.Count - 1 == i)
                {
                    listUserItem[i].Checked = true;
                }
                else
                {
                    listUserItem[i].Checked = false;
                }
                // Hides lines too far from the end to fit. For example, with 8 lines, a row height
                // of 100 and a panel height of 500, lines at indexes 0 to 2 are hidden because 8 −
                // i > 5, and the last five stay in view.
                if ((listUserItem.Count - i) * paenEx.Height > this.pnlSaleDetail.Height)
                {
                    pnlPage.Visible = true;
                    listUserItem[i].Visible = false;
                }
                else
                {
                    pnlPage.Visible = false;
                }
                // Adds controls to the panel starting from the last list element.
                pnlSaleDetail.Controls.Add(listUserItem[listUserItem.Count - i - 1]);

            }
          
            // This final check decides pnlPage's visibility, so the value set inside the loop does
            // not last.
            if (listUserItem.Count * paenEx.Height > this.pnlSaleDetail.Height)
            {
                pnlPage.Visible = true;
            }
            else
            {
                pnlPage.Visible = false;
            }
        }

        /// <summary>
        /// Marks the first bQty units of mItemList as main items of gift promotion itemGive
        /// (SpecType B0, its sheet, is_MasterGive), splitting the line that straddles the limit.
        /// Lines past the limit are left unchanged. Any exception is logged and swallowed, and
        /// changes made before it stay.
        /// </summary>
        private void UpdateMasterSpecGive(List<UserItemNew> mItemList, decimal totalMqty, decimal bQty, EvenGive itemGive)
        {
            try
            {
                decimal ConversionMQty = 0;
                decimal ConversionMainItemQty = 0;
                foreach (var item in mItemList)
                {
                    bi_item originalItem = item.itemInfo;
                    ConversionMainItemQty += Utils.ToDecimal(item.item_qty);
                    decimal currItemQty = Utils.ToDecimal(item.item_qty);
                    // A line straddles the limit when the units marked so far plus this line
                    // exceed bQty and less than the whole line is still needed. For example, with
                    // bQty 5 and lines of 3 and 4, the first line is marked whole (running 3), and
                    // the second is split into 2 marked and 2 unmarked.
                    if ((ConversionMQty + currItemQty) > bQty && (bQty - ConversionMQty) > 0 && (bQty - ConversionMQty) < currItemQty)
                    {
                        // The copy keeps the original line's values and promotion tags and takes
                        // the leftover quantity as an unmarked line. It is appended at the end of
                        // listUserItem.
                        UserItemNew useID = new UserItemNew(UserItemNew.Style._1, item.itemInfo, null);
                        CopyControlValue(useID, item);
                        useID.item_qty = currItemQty - (bQty - ConversionMQty);
                        useID.sale_amt = (currItemQty - (bQty - ConversionMQty)) * Utils.ToDecimal(item.sale_prc);
                        listUserItem.Add(useID);

                        item.item_qty = bQty - ConversionMQty;
                        item.sale_amt = (bQty - ConversionMQty) * Utils.ToDecimal(item.sale_prc);
                        item.is_MasterGive = true;
                        item.SpecType = "B0";
                        item.SpecSheet = itemGive.sheet_no;
                        ConversionMQty += currItemQty;
                    }
                    else
                    {
                        // Uses the running total including this line, so a line is marked whole
                        // only when it fits completely within bQty.
                        if (ConversionMainItemQty <= bQty)
                        {
                            item.SpecType = "B0";
                            item.SpecSheet = itemGive.sheet_no;
                            item.is_MasterGive = true;
                            ConversionMQty += currItemQty;
                        }
                    }
                }
                // Same rebuild as ReflashDataGridView, so new split lines get their Order,
                // selection and paging before totals are recomputed.
                pnlSaleDetail.Controls.Clear();
                for (int i = 0; i < listUserItem.Count; i++)
                {
                    listUserItem[listUserItem.Count - i - 1].Order = listUserItem.Count - i;
                    if (listUserItem.Count - 1 == i)
                    {
                        listUserItem[i].Checked = true;
                    }
                    else
                    {
                        listUserItem[i].Checked = false;
                    }
                    if ((listUserItem.Count - i) * paenEx.Height > this.pnlSaleDetail.Height)
                    {
                        pnlPage.Visible = true;
                        listUserItem[i].Visible = false;
                    }
                    else
                    {
                        pnlPage.Visible = false;
                    }
                    pnlSaleDetail.Controls.Add(listUserItem[listUserItem.Count - i - 1]);
                }
                if (listUserItem.Count * paenEx.Height > this.pnlSaleDetail.Height)
                {
                    pnlPage.Visible = true;
                }
                else
                {
                    pnlPage.Visible = false;
                }
                StatisTotal(true);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(USaleCard), ex.Message);
            }
        }

        /// <summary>
        /// Prices the first Gqty units of gItemList at itemGive.addAmt each as gift lines (is_Give,
        /// SpecType B0). surplusPrc tracks the amount already given out so that the final gift line
        /// absorbs rounding. A line that goes past Gqty is split, and its remainder returns to
        /// normal, untagged sale. Exceptions are logged and swallowed.
        /// </summary>
        private void UpdateGiftSpecGive(List<UserItemNew> gItemList, decimal totalGqty, decimal Gqty, EvenGive itemGive)
        {
            try
            {
                decimal conversionQty = 0;
                decimal giftItemQty = 0;
                decimal surplusPrc = 0;
                foreach (var item in gItemList)
                {
                    // Equals addAmt rounded to two decimals, since Gqty cancels out. It is the
                    // default unit price for gift lines that do not close the total.
                    decimal siglDis = Utils.ToDecimal((itemGive.addAmt * Gqty / Gqty).ToString("0.00"));
                    bi_item originalItem = item.itemInfo;

                    giftItemQty += Utils.ToDecimal(item.item_qty);
                    // Running quantity including this line. conversionQty holds the running
                    // quantity before it.
                    decimal currItemQty = Utils.ToDecimal(item.item_qty) + conversionQty;

                    // Splitting case: for example, with Gqty 3, addAmt 2 and a single line of qty
                    // 5, the remaining 3 units become a new gift line at (6 − 0) / 3 = 2, and the
                    // original line keeps qty 5 − 3 = 2.
                    if (currItemQty > Gqty && (Gqty - conversionQty) > 0)
                    {
                        siglDis = (itemGive.addAmt * Gqty - surplusPrc) / ((decimal)(Gqty - conversionQty));
                        UserItemNew useID = new UserItemNew(UserItemNew.Style._1, item.itemInfo, null);
                        CopyControlValue(useID, item);
                        useID.is_Give = true;
                        useID.sale_prc = siglDis;
                        useID.sale_amt = siglDis * ((decimal)(Gqty - conversionQty));
                        useID.item_qty = ((decimal)(Gqty - conversionQty));
                        useID.SpecSheet = itemGive.sheet_no;
                        useID.SpecType = "B0";
                        useID.discount_info = BizCommon.GetSpectype("B0");
                        listUserItem.Add(useID);
                        BizPrice.ChangePrice(useID, siglDis, false, null);
                        // The original line loses its promotion tags and name changes and keeps
                        // only the quantity past Gqty at its own sale_prc.
                        item.SpecType = string.Empty;
                        item.SpecSheet = string.Empty;
                        item.item_name = originalItem.item_name;
                        item.item_qty = giftItemQty - Gqty;
                        item.sale_amt = (giftItemQty - Gqty) * Utils.ToDecimal(item.sale_prc);
                        conversionQty = currItemQty;
                        surplusPrc += siglDis * ((decimal)(Gqty - conversionQty));
                    }
                    else if (giftItemQty <= Gqty)
                    {
                        // When the running quantity lands exactly on Gqty, this line's price is
                        // set so all gift lines add up to addAmt × Gqty. For example, with addAmt
                        // 3.333, Gqty 3 and lines of 2 and 1, the first line gets 3.33 each (6.66)
                        // and the second gets 9.999 − 6.66 = 3.339.
                        if (giftItemQty == Gqty)
                            siglDis = (itemGive.addAmt * Gqty - surplusPrc) / ((decimal)(item.item_qty));
                        item.is_Give = true;
                        item.sale_prc = siglDis;
                        item.sale_amt = siglDis * ((decimal)(item.item_qty));
                        item.item_qty = ((decimal)(item.item_qty));
                        item.SpecSheet = itemGive.sheet_no;
                        item.SpecType = "B0";
                        conversionQty = currItemQty;
                        surplusPrc += siglDis * ((decimal)(item.item_qty));
                    }
                }
                // Rebuilds the panel as in ReflashDataGridView, then recomputes totals.
                pnlSaleDetail.Controls.Clear();
                for (int i = 0; i < listUserItem.Count; i++)
                {
                    listUserItem[listUserItem.Count - i - 1].Order = listUserItem.Count - i;
                    if (listUserItem.Count - 1 == i)
                    {
                        listUserItem[i].Checked = true;
                    }
                    else
                    {
                        listUserItem[i].Checked = false;
                    }
                    if ((listUserItem.Count - i) * paenEx.Height > this.pnlSaleDetail.Height)
                    {
                        pnlPage.Visible = true;
                        listUserItem[i].Visible = false;
                    }
                    else
                    {
                        pnlPage.Visible = false;
                    }
                    pnlSaleDetail.Controls.Add(listUserItem[listUserItem.Count - i - 1]);
                }
                if (listUserItem.Count * paenEx.Height > this.pnlSaleDetail.Height)
                {
                    pnlPage.Visible = true;
                }
                else
                {
                    pnlPage.Visible = false;
                }
                StatisTotal(true);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(USaleCard), ex.Message);
            }
        }

        /// <summary>
        /// Fills give_Itemid, addAmt, give_type ("B" + option type) and give_amtqty on each
        /// promotion in mGiveList, choosing one entry of its gList. It changes and returns the same
        /// list, and on an exception it logs and returns the list as changed so far.
        /// </summary>
        private List<EvenGive> GetEvenGiveList(List<EvenGive> mGiveList)
        {
            try
            {
                foreach (EvenGive item in mGiveList)
                {
                    if (item.gList != null && item.gList.Count > 0)
                    {
                        foreach (pos_specresult_give give in item.gList)
                        {
                            // Counts units already on the card for this gift item, using only
                            // unit_type "A" lines that are neither main nor gift lines and whose
                            // SpecType is empty, "AS" or "20".
                            decimal mqty = listUserItem.Where(t =>
                            !t.is_MasterGive &&
                            (string.IsNullOrWhiteSpace(t.SpecType) || t.SpecType == "AS" || t.SpecType == "20") &&
                            !t.is_Give && t.itemInfo.item_id == give.gGive_Itemid &&
                            t.unit_type == "A"
                            ).ToList().Sum(t => t.item_qty);
                            // The first option whose item is on the card in at least its required
                            // quantity (and at least 1) is chosen, and the loop stops.
                            if (mqty >= 1 && mqty >= give.gGive_amtqty)
                            {
                                // Skips an option whose gift item is the promotion's own item when
                                // the counted quantity is an exact multiple of moreValue, for
                                // example 6 units with moreValue 3.
                                if (item.item_id == give.gGive_Itemid && mqty % item.moreValue == 0)
                                {
                                    continue;
                                }
                                string giveType = Utils.ToStringEx(give.gGive_type);
                                item.give_Itemid = Utils.ToIntEx(give.gGive_Itemid);
                                item.addAmt = Utils.ToDecimal(give.gAddAmt);
                                item.give_type = "B" + giveType;
                                item.give_amtqty = Utils.ToDecimal(give.gGive_amtqty);
                                break;
                            }
                        }
                        // If no option matched, falls back to the first option with gGive_type
                        // "1", and failing that to the first option in gList.
                        if (string.IsNullOrEmpty(item.give_type))
                        {
                            pos_specresult_give giveGoods = item.gList.FirstOrDefault(t => t.gGive_type == "1");
                            if (giveGoods != null && !string.IsNullOrEmpty(giveGoods.gGive_type))
                            {
                                string giveType = Utils.ToStringEx(giveGoods.gGive_type);
                                item.give_Itemid = Utils.ToIntEx(giveGoods.gGive_Itemid);
                                item.addAmt = Utils.ToDecimal(giveGoods.gAddAmt);
                                item.give_type = "B" + giveType;
                                item.give_amtqty = Utils.ToDecimal(giveGoods.gGive_amtqty);
                            }
                            else
                            {
                                string giveType = Utils.ToStringEx(item.gList[0].gGive_type);
                                item.give_Itemid = Utils.ToIntEx(item.gList[0].gGive_Itemid);
                                item.addAmt = Utils.ToDecimal(item.gList[0].gAddAmt);
                                item.give_type = "B" + giveType;
                                item.give_amtqty = Utils.ToDecimal(item.gList[0].gGive_amtqty);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(USaleCard), ex.Message);
            }
            return mGiveList;
        }

        /// <summary>
        /// Copies a sale line's data, fonts and promotion tags onto newCtrl. It also wires Click,
        /// AddQty and SubQty, and DoubleClick when allowed, so the clone behaves like the original.
        /// It neither adds newCtrl to listUserItem nor places it in the panel. It returns newCtrl.
        /// </summary>
        private UserItemNew CopyControlValue(UserItemNew newCtrl, UserItemNew oldCtrl)
        {
            #region 复制那一件商品的控件属性
            newCtrl.IsScanAmt = oldCtrl.IsScanAmt;
            newCtrl.itemcolorcm = oldCtrl.itemcolorcm;
            newCtrl.item_demo = oldCtrl.item_demo;
            newCtrl.scanWeight = oldCtrl.scanWeight;
            newCtrl.itemInfo = oldCtrl.itemInfo;
            newCtrl.item_demo = oldCtrl.item_demo;
            newCtrl.SpecSheet = oldCtrl.SpecSheet;
            newCtrl.SpecType = oldCtrl.SpecType;
            newCtrl.round_amt = oldCtrl.round_amt;
            newCtrl.sale_prc = oldCtrl.sale_prc;
            newCtrl.SaleMan = oldCtrl.SaleMan;
            newCtrl.SaleManName = oldCtrl.SaleManName;
            newCtrl.is_integral = oldCtrl.is_integral;
            newCtrl.item_qty = oldCtrl.item_qty;
            newCtrl.colorId = oldCtrl.colorId;
            newCtrl.cmId = oldCtrl.cmId;
            newCtrl.colorName = oldCtrl.colorName;
            newCtrl.cmName = oldCtrl.cmName;
            newCtrl.colorcmBar = oldCtrl.colorcmBar;
            newCtrl.unit = oldCtrl.unit;
            newCtrl.unit_type = oldCtrl.unit_type;
            newCtrl.org_prc = oldCtrl.org_prc;
            newCtrl.sale_amt = oldCtrl.sale_amt;
            newCtrl.is_Give = oldCtrl.is_Give;
            newCtrl.Order = oldCtrl.Order;
            newCtrl.is_MasterGive = oldCtrl.is_MasterGive;
            newCtrl.ButtonLostColor = Color.White;
            newCtrl.ButtonGotColor = Color.FromArgb(250, 234, 200);
            newCtrl.BackColor = Color.White;
            newCtrl.FontItem = oldCtrl.FontItem;
            newCtrl.FontPrice = oldCtrl.FontPrice;
            newCtrl.FontAmtItem = oldCtrl.FontAmtItem;
            newCtrl.QtyItem = oldCtrl.QtyItem;
            newCtrl.BarcodeFont = oldCtrl.BarcodeFont;
            newCtrl.Width = pnlSaleDetail.Width;
            newCtrl.Height = oldCtrl.Height;
            newCtrl.Dock = DockStyle.Top;
            newCtrl.BorderType = DockStyle.Bottom;
            newCtrl.Click += new EventHandler(saleItem_Click);
            newCtrl.IsChangeTotalPrice = oldCtrl.IsChangeTotalPrice;
            newCtrl.power_id = oldCtrl.power_id;
            newCtrl.AddQty += new Action<UserItemNew, decimal>(AddQty);
            newCtrl.SubQty += new Action<UserItemNew, decimal>(SubQty);
            // Overrides the height copied above and scales it from a 1080-pixel reference, so SH
            // 1080 gives 120.
            newCtrl.Height = SH * 120 / 1080;
            newCtrl.isEighteen = oldCtrl.isEighteen;
            newCtrl.zkm = oldCtrl.zkm;
            if (newCtrl.itemInfo.item_id != 0 && newCtrl.itemInfo.itemcs_flag != "1")
            {
                newCtrl.DoubleClick += new EventHandler(saleItem_DoubleClick);
            }
            #endregion
            return newCtrl;
        }
        #endregion

        /// <summary>
        /// Hides panlPayDisplay only when it is currently visible.
        /// </summary>
        public void HidePayDisplay()
        {
            if (panlPayDisplay.Visible) panlPayDisplay.Visible = false;
        }
    }
}
