/*
 * Applies promotion results to the sale lines held in the shared static listUserItem, then redraws
 * pnlSaleDetail from that list. GetEvenGiveList chooses the give option for each buy-give rule
 * from the current line quantities. UpdateMasterSpecGive and UpdateGiftSpecGive mark lines as the
 * bought or given part of a rule, splitting a line at the boundary, and CopyControlValue builds
 * the split-off line. UpdatePayList applies three kinds of add-buy offers through
 * BizSalePriceInstance; it adds lines with AddDataGridView and repaints with RefreshDataGridView.
 * OrderRecalculatePrice sends the whole list to a service and adopts the lines it returns. The
 * remaining methods show the paid/change panel for a configured time and run NetControl.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.BLL.Promotion.Entity;
using MILELOR.Cloud.POS.Base;
using MILELOR.Cloud.POS.Common;
using MILELOR.Cloud.POS.Control;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Device.License;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Pub.Inteface;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.Pay;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using MILELOR.Cloud.POS.Model.Promotion;
using MILELOR.Cloud.POS.BLL.Promotion;
using MILELOR.Cloud.POS.DAL.Model;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMain : FrmBase
    {
        /// <summary>
        /// Current sale mode. When it is SellWay.Back, PayDisplay shows refund wording and
        /// AddDataGridView makes the passed item's quantity negative.
        /// </summary>
        public static SellWay sellWay;
        /// <summary>
        /// The sale lines every method here reads and changes. The repaint loops put them on
        /// pnlSaleDetail, and OrderRecalculatePrice replaces the list with the service's result.
        /// </summary>
        public static List<UserItem> listUserItem;

        /// <summary>
        /// 设置买赠信息
        /// </summary>
        /// <param name="mGiveList"></param>
        /// <returns></returns>
        private List<EvenGive> GetEvenGiveList(List<EvenGive> mGiveList)
        {
            // Any exception is logged and the list is still returned, so entries after the failing
            // one keep the give fields they had. The entries are changed in place, so the returned
            // list is the argument itself.
            try
            {
                foreach (EvenGive item in mGiveList)
                {
                    // Rules with no give options are left as they are.
                    if (item.gList == null || item.gList.Count <= 0)
                        continue;
                    foreach (pos_specresult_give give in item.gList)
                    {
                        // Counts only unit "A" lines of the gift item that are not already the
                        // bought or given part of a rule and whose SpecType is empty, "AS" or
                        // "20".
                        decimal totalMqty = listUserItem.Where(t => t.is_MasterGive == false && (string.IsNullOrWhiteSpace(t.SpecType) || t.SpecType == "AS" || t.SpecType == "20") && t.is_Give == false && t.itemInfo.item_id == give.gGive_Itemid
                            && t.unit_type == "A").ToList().Sum(t => t.item_qty);
                        // The first option whose gift item is on the sale at least once, and in at
                        // least its give quantity, wins. For example, with options for item 5 (qty
                        // 2) and then item 7, and lines of item 5 totalling 3, item 5's option is
                        // chosen.
                        if (totalMqty >= 1 && totalMqty >= give.gGive_amtqty)
                        {
                            // When the gift is the rule's own item and the counted quantity is a
                            // whole multiple of moreValue, this option is skipped and the next one
                            // is tried. A zero moreValue throws and ends processing through the
                            // catch.
                            if (item.item_id == give.gGive_Itemid && totalMqty % item.moreValue == 0)
                            {
                                continue;
                            }

                            string typeString = give.gGive_type.ToStringEx();
                            item.give_Itemid = give.gGive_Itemid.ToIntEx();
                            item.addAmt = give.gAddAmt.ToDecimal();
                            item.give_type = "B" + typeString;
                            item.give_amtqty = give.gGive_amtqty.ToDecimal();
                            break;
                        }
                    }
                    // Fallback when no option matched: the first option of type "1" is used,
                    // otherwise the first option in the list. This runs only while give_type is
                    // still empty, so a value set before the call is kept.
                    if (string.IsNullOrEmpty(item.give_type))
                    {
                        var dr = item.gList.FirstOrDefault(t => t.gGive_type == "1");
                        if (dr != null && !string.IsNullOrEmpty(dr.gGive_type))
                        {
                            string typeString = dr.gGive_type.ToStringEx();
                            item.give_Itemid = dr.gGive_Itemid.ToIntEx();
                            item.addAmt = dr.gAddAmt.ToDecimal();
                            item.give_type = "B" + typeString;
                            item.give_amtqty = dr.gGive_amtqty.ToDecimal();
                        }
                        else
                        {
                            string typeString = item.gList[0].gGive_type.ToStringEx();
                            item.give_Itemid = item.gList[0].gGive_Itemid.ToIntEx();
                            item.addAmt = item.gList[0].gAddAmt.ToDecimal();
                            item.give_type = "B" + typeString;
                            item.give_amtqty = item.gList[0].gGive_amtqty.ToDecimal();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
            return mGiveList;
        }

        /// <summary>
        /// 拷贝属性
        /// </summary>
        /// <param name="newCtrl"></param>
        /// <param name="oldCtrl"></param>
        /// <returns></returns>
        private UserItem CopyControlValue(UserItem newCtrl, UserItem oldCtrl)
        {
            // Copies the sale data of oldCtrl onto newCtrl and styles it like the other sale
            // lines. The same newCtrl is returned, so callers may ignore the result.
            newCtrl.itemInfo = oldCtrl.itemInfo;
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
            // Colours, width and docking match those set in AddDataGridView and
            // OrderRecalculatePrice, so copied lines look like the rest.
            newCtrl.ButtonLostColor = System.Drawing.Color.FromArgb(242, 233, 230);
            newCtrl.ButtonGotColor = System.Drawing.Color.FromArgb(250, 234, 200);
            newCtrl.Width = pnlSaleDetail.Width;
            newCtrl.Dock = DockStyle.Top;
            newCtrl.BorderType = DockStyle.Bottom;
            newCtrl.Click += new EventHandler(saleItem_Click);
            newCtrl.IsChangeTotalPrice = oldCtrl.IsChangeTotalPrice;
            newCtrl.item_memo = oldCtrl.item_memo;

            // Double-click is wired only for lines with a non-zero item id whose itemcs_flag is
            // not "1".
            if (newCtrl.itemInfo.item_id != 0 && newCtrl.itemInfo.itemcs_flag != "1")
            {
                newCtrl.DoubleClick += new EventHandler(saleItem_DoubleClick);
            }

            return newCtrl;
        }

        /// <summary>
        /// Marks the first bQty units of mItemList, in list order, as the bought part of itemGive:
        /// SpecType "B0", its sheet number, and is_MasterGive. A line that crosses bQty is split,
        /// so only the needed units are marked and the rest go to a new unmarked line appended to
        /// listUserItem.
        /// </summary>
        private void UpdateMasterSpecGive(List<UserItem> mItemList, decimal totalMqty, decimal bQty, EvenGive itemGive)
        {
            try
            {
                // mFromQty counts the units before the current line; tempMQty counts the units up
                // to and including it.
                decimal mFromQty = 0;
                decimal tempMQty = 0;
                foreach (var item in mItemList)
                {
                    tempMQty += item.item_qty.ToDecimal();
                    decimal itemQty = item.item_qty.ToDecimal();
                    // Split case for the line that crosses bQty. For example, with bQty 5 and
                    // lines of 3 and 4, the first line is marked whole; the second becomes 2
                    // marked units, and a new line of 2 is appended.
                    if (mFromQty + itemQty > bQty && (bQty - mFromQty) > 0 && bQty - mFromQty < itemQty)
                    {
                        UserItem newItem = new UserItem(UserItem.Style.Default, item.itemInfo);
                        CopyControlValue(newItem, item);
                        // The new line takes the leftover units at the same unit price. Its fields
                        // were copied before the marking below, so it stays outside the rule.
                        newItem.item_qty = itemQty - (bQty - mFromQty);
                        newItem.sale_amt = (itemQty - (bQty - mFromQty)) * item.sale_prc.ToDecimal();
                        listUserItem.Add(newItem);

                        item.item_qty = bQty - mFromQty;
                        item.sale_amt = (bQty - mFromQty) * item.sale_prc.ToDecimal();
                        item.is_MasterGive = true;
                        item.SpecType = "B0";
                        item.SpecSheet = itemGive.sheet_no;

                        // Adding the whole itemQty pushes mFromQty past bQty, so no later line
                        // enters either branch.
                        mFromQty += itemQty;
                    }
                    else if (tempMQty <= bQty)
                    {
                        item.SpecType = "B0";
                        item.SpecSheet = itemGive.sheet_no;
                        item.is_MasterGive = true;

                        mFromQty += itemQty;
                    }
                }
                // Rebuilds the panel so appended lines appear. Order becomes index plus one, only
                // the last line is checked, and leading lines are hidden once the rows would
                // exceed the panel height. For example, with 10 lines, row height 50 and panel
                // height 300, indices 0 to 3 are hidden.
                pnlSaleDetail.Controls.Clear();
                for (int i = 0; i < listUserItem.Count; i++)
                {
                    listUserItem[listUserItem.Count - i - 1].Order = listUserItem.Count - i;
                    if (listUserItem.Count - 1 == i)
                        listUserItem[i].Checked = true;
                    else
                        listUserItem[i].Checked = false;
                    if ((listUserItem.Count - i) * paenEx.Height > pnlSaleDetail.Height)
                    {
                        listUserItem[i].Visible = false;
                    }
                    // Controls are added from the last list item to the first.
                    pnlSaleDetail.Controls.Add(listUserItem[listUserItem.Count - i - 1]);

                }
                ShowLeftPagePanel(listUserItem.Count);
                StatisTotal();
            }
            catch (Exception ex)
            {
                // Errors are only logged; lines already changed stay changed.
                Log.Error(ex);
            }
        }
        /// <summary>
        /// Marks the first Gqty units of gItemList as given items of itemGive, priced so that
        /// together they total addAmt × Gqty. A line that crosses Gqty is split: the given units go
        /// to a new line, and the original keeps the rest at its own price.
        /// </summary>
        private void UpdateGiftSpecGive(List<UserItem> gItemList, decimal totalGqty, decimal Gqty, EvenGive itemGive)
        {
            try
            {
                decimal gFromQty = 0;
                decimal tempGQty = 0;
                decimal tempTk = 0;
                foreach (var item in gItemList)
                {
                    // Starting unit price is addAmt rounded to two decimals, since multiplying and
                    // dividing by Gqty cancel. A zero Gqty throws and is logged.
                    decimal tk = (itemGive.addAmt * Gqty / Gqty).ToString("0.00").ToDecimal();
                    bi_item itemTemp = item.itemInfo;
                    tempGQty += item.item_qty.ToDecimal();
                    // dr is the unit count up to and including this line, measured from gFromQty.
                    decimal dr = item.item_qty.ToDecimal() + gFromQty;
                    // Split case. For example, with addAmt 2, Gqty 3 and one line of 5: tk = (6 −
                    // 0) / 3 = 2, a given line of 3 units at 2 (amount 6) is appended, and the
                    // original keeps 5 − 3 = 2 units.
                    if (dr > Gqty && (Gqty - gFromQty) > 0)
                    {
                        // Spreads the part of addAmt × Gqty not yet assigned (tempTk) over the
                        // units still to give.
                        tk = (itemGive.addAmt * Gqty - tempTk) / (Gqty - gFromQty);
                        UserItem newItem = new UserItem(UserItem.Style.Default, item.itemInfo);
                        CopyControlValue(newItem, item);
                        newItem.is_Give = true;
                        newItem.sale_prc = tk;
                        newItem.sale_amt = tk * (Gqty - gFromQty);
                        newItem.item_qty = Gqty - gFromQty;
                        newItem.SpecSheet = itemGive.sheet_no;
                        newItem.SpecType = "B0";
                        newItem.discount_info = BizCommon.GetSpecType("B0");
                        listUserItem.Add(newItem);
                        // BizPrice.ChangePrice is called with the new price after the line has
                        // joined listUserItem.
                        BizPrice.ChangePrice(newItem, tk, false);
                        item.SpecType = string.Empty;
                        item.SpecSheet = string.Empty;
                        // The original line loses its rule marking and takes back the item name
                        // from itemInfo.
                        item.item_name = itemTemp.item_name;
                        item.item_qty = tempGQty - Gqty;
                        item.sale_amt = (tempGQty - Gqty) * item.sale_prc.ToDecimal();
                        gFromQty += dr;
                        tempTk += tk * (Gqty - gFromQty);
                    }
                    else if (tempGQty <= Gqty)
                    {
                        // When this line exactly fills Gqty, its price absorbs the rounding left
                        // by earlier lines. For example, with addAmt 0.333, Gqty 3 and three lines
                        // of 1, the first two get 0.33 each (tempTk 0.66) and the last gets 0.999
                        // − 0.66 = 0.339.
                        if (tempGQty == Gqty)
                            tk = (itemGive.addAmt * Gqty - tempTk) / item.item_qty.ToDecimal();
                        item.is_Give = true;
                        item.sale_prc = tk;
                        item.sale_amt = tk * item.item_qty.ToDecimal();
                        item.item_qty = item.item_qty.ToDecimal();
                        item.SpecSheet = itemGive.sheet_no;
                        item.SpecType = "B0";
                        gFromQty = dr;
                        tempTk += tk * item.item_qty;
                    }
                }
                // Same panel rebuild as in UpdateMasterSpecGive.
                pnlSaleDetail.Controls.Clear();
                for (int i = 0; i < listUserItem.Count; i++)
                {
                    listUserItem[listUserItem.Count - i - 1].Order = listUserItem.Count - i;
                    if (listUserItem.Count - 1 == i)
                        listUserItem[i].Checked = true;
                    else
                        listUserItem[i].Checked = false;
                    if ((listUserItem.Count - i) * paenEx.Height > pnlSaleDetail.Height)
                    {
                        listUserItem[i].Visible = false;
                    }
                    pnlSaleDetail.Controls.Add(listUserItem[listUserItem.Count - i - 1]);
                }
                ShowLeftPagePanel(listUserItem.Count);
                StatisTotal();
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        #region Pay

        /// <summary>
        /// 返回支付集合
        /// </summary>
        /// <param name="saleMoreAddList"></param>
        /// <returns></returns>
        public List<BizSaleMoreAdd> GetResultPayList(List<BizSaleMoreAdd> saleMoreAddList)
        {
            // Returns only the offers that GetEnoughMoreAdd accepts against the current panel
            // lines. A null or empty input gives an empty list rather than null.
            var resultList = new List<BizSaleMoreAdd>();
            if (saleMoreAddList == null || saleMoreAddList.Count <= 0)
                return resultList;
            foreach (BizSaleMoreAdd item in saleMoreAddList)
            {
                // Called with false and no feedback dictionary, whereas UpdatePayList passes true.
                BizSaleMoreAdd moreAdd = BizSalePriceInstance.Instance.GetEnoughMoreAdd(item, pnlSaleDetail.Controls, false, null);//赠送
                if (moreAdd != null)
                {
                    resultList.Add(moreAdd);
                }
            }
            return resultList;
        }

        /// <summary>
        /// Applies chosen add-buy offers in three passes: GiveType 1 offers with send type 0
        /// (exchange), GiveType 2 offers, and GiveType 1 offers with send type 1. Each offer is
        /// checked again with GetEnoughMoreAdd before it changes any lines.
        /// </summary>
        public void UpdatePayList(List<BizSaleMoreAdd> moreAddList)
        {
            // Shared by the second and third passes. DealWithMainUserItem receives it, and the
            // third pass reads entries back by Order.
            Dictionary<int, UserItem> dicUserItemList = new Dictionary<int, UserItem>();

            List<BizSaleMoreAdd> itZSList = moreAddList.Where(t => t.GiveType == 1 && t.SendDetail.GiveType == 0).ToList();//当换的时候
            if (itZSList.Any())
            {
                foreach (var item in itZSList)
                {
                    Dictionary<int, string> feedBackQty = new Dictionary<int, string>();
                    // feedBackQty is passed in to be filled, keyed by a line's Order with a
                    // quantity held as text.
                    BizSaleMoreAdd moreAdd = BizSalePriceInstance.Instance.GetEnoughMoreAdd(item, pnlSaleDetail.Controls, true, feedBackQty);
                    if (moreAdd != null)
                    {
                        var offerItem = moreAdd.AddShopGoods(SysPara.softid);

                        // Lines change only when an offer item was produced and some quantities
                        // came back.
                        if (offerItem != null && feedBackQty.Any())//如果刚好扣减完
                        {
                            foreach (KeyValuePair<int, string> dic in feedBackQty)
                            {
                                // Order is position plus one as set by the repaint loops, so it
                                // finds the line. If no line matches, ui is null and the next
                                // access throws.
                                UserItem ui = listUserItem.FirstOrDefault(t => t.Order == dic.Key);
                                // Unit price of the offered item is AddAmt over GiveAmtqty, so 10
                                // for 4 gives 2.5. A zero GiveAmtqty throws, and this method does
                                // not catch it.
                                decimal sendPrice = moreAdd.SendDetail.AddAmt / moreAdd.SendDetail.GiveAmtqty;
                                // If the fed-back quantity covers the whole line, the line itself
                                // becomes a "C0" line at the offer price. Otherwise the line keeps
                                // the remainder and a new "C0" line is added for the fed-back
                                // quantity.
                                if (ui.item_qty <= dic.Value.ToDecimal())//更改提单
                                {
                                    ui.SpecType = "C0";
                                    ui.SpecSheet = moreAdd.SheetNo;
                                    ui.sale_prc = sendPrice;
                                    ui.sale_amt = ui.sale_prc * ui.item_qty;
                                }
                                else//否则另生成一条
                                {
                                    ui.item_qty = ui.item_qty - dic.Value.ToDecimal();
                                    ui.sale_amt = ui.sale_prc * ui.item_qty;
                                    AddDataGridView(offerItem, "C0", item.SheetNo, item.IsIntegral, dic.Value.ToDecimal(), sendPrice);
                                }
                            }
                        }
                        // Repaints after each offer, so new lines get an Order before the next
                        // offer is checked.
                        RefreshDataGridView();
                    }
                }
            }

            List<BizSaleMoreAdd> itLPZK = moreAddList.Where(t => t.GiveType == 2).ToList();//绿皮折扣

            if (itLPZK.Any())
            {
                foreach (var item in itLPZK)
                {
                    BizSaleMoreAdd moreAdd = BizSalePriceInstance.Instance.GetEnoughMoreAdd(item, pnlSaleDetail.Controls, true, null);
                    if (moreAdd != null)
                    {
                        for (int i = 0; i < listUserItem.Count; i++)
                        {
                            UserItem userItem = listUserItem[listUserItem.Count - i - 1];
                            // Every line is passed from last to first with type "C2".
                            BizSalePriceInstance.Instance.DealWithMainUserItem(userItem, moreAdd, dicUserItemList, "C2");
                        }
                    }
                }
                StatisTotal(); //统计
            }

            List<BizSaleMoreAdd> itTZZS = moreAddList.Where(t => t.GiveType == 1 && t.SendDetail.GiveType == 1).ToList();

            if (itTZZS.Any())
            {
                foreach (var item in itTZZS)
                {
                    BizSaleMoreAdd moreAdd = BizSalePriceInstance.Instance.GetEnoughMoreAdd(item, pnlSaleDetail.Controls, true, null);
                    if (moreAdd != null)
                    {
                        Dictionary<int, decimal> feedBackPrice = new Dictionary<int, decimal>();
                        for (int i = 0; i < listUserItem.Count; i++)
                        {
                            UserItem userItem = listUserItem[listUserItem.Count - i - 1];
                            bool isMove = BizSalePriceInstance.Instance.DealWithMainUserItem(userItem, moreAdd, dicUserItemList, "C1");
                            if (isMove)
                            {
                                // Records the amount of each line that DealWithMainUserItem
                                // reports as moved. A repeated Order would make Add throw.
                                feedBackPrice.Add(userItem.Order, userItem.sale_amt);
                            }
                        }
                        if (feedBackPrice.Count > 0)
                        {
                            decimal gprice = feedBackPrice.Sum(t => t.Value);
                            // The moved lines should total TotalAmt minus SendDetail.GiveAmtqty;
                            // any mismatch is corrected on the first recorded line.
                            if (gprice != moreAdd.TotalAmt - moreAdd.SendDetail.GiveAmtqty)
                            {
                                var key = feedBackPrice.FirstOrDefault().Key;
                                var vValue = dicUserItemList[key].sale_amt;//原价
                                // That line's amount becomes the target minus the recorded sum,
                                // plus back its current amount in dicUserItemList. For example,
                                // with target 100 and 33.33 recorded three times (sum 99.99), 100
                                // − (99.99 − 33.33) = 33.34. Its unit price is then recomputed
                                // from the amount.
                                dicUserItemList[key].sale_amt = (moreAdd.TotalAmt - moreAdd.SendDetail.GiveAmtqty) - (gprice - vValue);
                                dicUserItemList[key].sale_prc = dicUserItemList[key].sale_amt / dicUserItemList[key].item_qty;
                            }
                        }
                    }
                }
            }
            // Totals are recomputed once more at the end, whichever passes ran.
            StatisTotal(); //统计
        }


        /// <summary>
        /// Builds one offer line with the given price type, sheet number, quantity and unit price,
        /// and appends it to listUserItem only. It reaches the panel when RefreshDataGridView runs.
        /// </summary>
        private void AddDataGridView(bi_item item, string SpecType, string SheetNo, bool IsIntegral, decimal sendQty, decimal sendPrice)
        {
            UserItem saleItem = new UserItem(MILELOR.Cloud.POS.ControlEx.UserItem.Style.Default, item);
            // In return mode the passed item's own quantity is made negative; the line's quantity
            // is later replaced by sendQty.
            if (FrmMain.sellWay == SellWay.Back)
                item.item_qty = -Math.Abs(item.item_qty);
            saleItem.round_amt = 0;
            saleItem.SpecSheet = SheetNo;//特购单号
            saleItem.SpecType = SpecType;
            saleItem.is_integral = IsIntegral;
            saleItem.item_qty = item.item_qty;
            saleItem.unit = item.unit_no;
            saleItem.org_prc = item.sale_prc;
            saleItem.unit_type = "A";
            saleItem.ButtonLostColor = System.Drawing.Color.FromArgb(242, 233, 230);
            saleItem.ButtonGotColor = System.Drawing.Color.FromArgb(250, 234, 200);
            saleItem.Width = pnlSaleDetail.Width;
            saleItem.Dock = DockStyle.Top;
            saleItem.BorderType = DockStyle.Bottom;
            saleItem.Click += new EventHandler(saleItem_Click);

            if (item.item_id != 0 && item.itemcs_flag != "1")
            {
                saleItem.DoubleClick += new EventHandler(saleItem_DoubleClick);
            }

            // The final amount is sendQty × sendPrice passed through ToStringAmtEx(2) and back to
            // decimal, while the unit price is set to sendPrice as given.
            saleItem.sale_prc = 0;
            saleItem.item_qty = sendQty;
            saleItem.sale_amt = (sendQty * sendPrice).ToStringAmtEx(2).ToDecimal();
            saleItem.sale_prc = sendPrice;

            listUserItem.Add(saleItem);
        }

        /// <summary>
        /// Same rebuild of pnlSaleDetail as in the spec-give methods, but without StatisTotal, so
        /// callers recompute totals themselves when amounts change.
        /// </summary>
        private void RefreshDataGridView()
        {
            pnlSaleDetail.Controls.Clear();
            for (int i = 0; i < listUserItem.Count; i++)
            {
                listUserItem[listUserItem.Count - i - 1].Order = listUserItem.Count - i;
                if (listUserItem.Count - 1 == i)
                    listUserItem[i].Checked = true;
                else
                    listUserItem[i].Checked = false;
                if ((listUserItem.Count - i) * paenEx.Height > pnlSaleDetail.Height)
                {
                    listUserItem[i].Visible = false;
                }
                pnlSaleDetail.Controls.Add(listUserItem[listUserItem.Count - i - 1]);
            }
            ShowLeftPagePanel(listUserItem.Count);
        }
        #endregion

        #region 实时计算

        /// <summary>
        /// Sends all current lines to the service for buy-give recalculation. If it returns any
        /// lines, they are shown and become the new listUserItem.
        /// </summary>
        private void OrderRecalculatePrice()
        {
            try
            {
                // tmpUserItemList keeps separate copies of the lines as they were before
                // recalculation.
                tmpUserItemList = new List<UserItem>();
                foreach (var item in listUserItem)
                {
                    UserItem newItem = new UserItem(UserItem.Style.Default, item.itemInfo);
                    CopyControlValue(newItem, item);
                    tmpUserItemList.Add(newItem);
                }
                // The service gets vipData's member type and the live list itself, not the copies.
                PromotionComputingCenter<UserItem> pc = new PromotionComputingCenter<UserItem>()
                {
                    VipTypeNo = vipData.viptype_no,
                    OldDatas = listUserItem
                };
                pc = service.OrderRecalculatePrice(pc);
                // A null or empty result leaves the panel and listUserItem unchanged.
                if (pc != null && pc.Datas != null && pc.Datas.Count > 0)
                {
                    pnlSaleDetail.Controls.Clear();
                    for (int i = 0; i < pc.Datas.Count; i++)
                    {
                        UserItem newItem;
                        newItem = pc.Datas[i];
                        // A width different from the panel's marks a line that has not yet been
                        // styled and wired with handlers.
                        if (newItem.Width != pnlSaleDetail.Width)
                        {
                            newItem.ButtonLostColor = System.Drawing.Color.FromArgb(242, 233, 230);
                            newItem.ButtonGotColor = System.Drawing.Color.FromArgb(250, 234, 200);
                            newItem.Width = pnlSaleDetail.Width;
                            newItem.Dock = DockStyle.Top;
                            newItem.BorderType = DockStyle.Bottom;
                            newItem.Click += new EventHandler(saleItem_Click);
                            if (newItem.itemInfo.item_id != 0 && newItem.itemInfo.itemcs_flag != "1")
                            {
                                newItem.DoubleClick += new EventHandler(saleItem_DoubleClick);
                            }
                        }
                        // As in the other repaints, only the last line is checked and leading
                        // lines that would not fit are hidden. Order is not renumbered here.
                        if (pc.Datas.Count - 1 == i)
                            newItem.Checked = true;
                        else
                            newItem.Checked = false;
                        if ((pc.Datas.Count - i) * paenEx.Height > pnlSaleDetail.Height)
                        {
                            newItem.Visible = false;
                        }
                        pnlSaleDetail.Controls.Add(newItem);
                        // BringToFront after each Add moves the lines to the front of the z-order
                        // in list order.
                        newItem.BringToFront();
                    }
                    // The service's list replaces the shared list only after the panel has been
                    // built.
                    listUserItem = pc.Datas;
                    ShowLeftPagePanel(pc.Datas.Count);
                    StatisTotal();
                }
            }
            catch (Exception ex)
            {
                // Failures are shown in a message box and logged, and the panel stays as far as
                // the loop got.
                MessageBoxEx.Show("买送类促销计算失败：" + ex.Message, "", false);
                Log.Error(ex);

            }
        }

        #endregion


        #region 找零 付款界面

        /// <summary>
        /// Shows paid, change and due amounts, or refunded and due-back amounts in return mode, on
        /// panlPayDisplay. It then starts timerShow to hide the panel after AutoCloseFrmTime
        /// seconds.
        /// </summary>
        public void PayDisplay(PayDisplayOrderInfo payDisplay)
        {
            // Nothing happens when the change display is off. A close time of zero or less hides
            // the panel instead of showing it.
            if (!setupSet.setupOpSet.IsShowZL)
                return;
            if (setupSet.setupOpSet.AutoCloseFrmTime <= 0)
            {
                panlPayDisplay.Visible = false;
                return;
            }
            panlPayDisplay.Visible = true;
            if (sellWay != SellWay.Back)
            {
                lblAccepted.Text = "付款：" + payDisplay.Accepted.ToStringAmtEx(2);
                lblGiveChange.Text = "找零：" + payDisplay.GiveChange.ToStringAmtEx(2);
                lblReceivable.Text = "应收：" + payDisplay.Receivable.ToStringAmtEx(2);
            }
            else
            {
                lblAccepted.Text = "已退：" + payDisplay.Accepted.ToStringAmtEx(2);
                lblReceivable.Text = "应退：" + payDisplay.Receivable.ToStringAmtEx(2);
                lblGiveChange.Text = string.Empty;
            }
            // Converts seconds to milliseconds, so 3 gives 3000.
            timerShow.Interval = setupSet.setupOpSet.AutoCloseFrmTime * 1000;
            // Removing before adding keeps a single t_Tick subscription, however many times this
            // runs.
            timerShow.Tick -= new System.EventHandler(t_Tick);
            timerShow.Tick += new System.EventHandler(t_Tick);
            timerShow.Start();
        }
        /// <summary>
        /// Hides the pay panel on the first tick and stops the timer. If the panel is already
        /// hidden, the tick does nothing.
        /// </summary>
        void t_Tick(object sender, EventArgs e)
        {
            if (panlPayDisplay.Visible)
            {
                panlPayDisplay.Visible = false;
                ((System.Windows.Forms.Timer)sender).Stop();
            }
        }

        #endregion


        /// <summary>
        /// Runs NetControl and returns its result; lblNet_Click runs it too but discards the
        /// result.
        /// </summary>
        private bool Manualnet()
        {
            return NetControl();
        }
        private void lblNet_Click(object sender, EventArgs e)
        {
            NetControl();
        }
    }
}
