/*
 * Applies gift and add-on promotions to the sale lines held in listUserItem, redraws the sale
 * panel and keeps background order counts up to date. The usual path is to change listUserItem,
 * then call ReflashDataGridView to rebuild pnlSaleDetail, then call StatisTotal(true) to recompute
 * totals. The promotion methods split one line into two when only part of its quantity qualifies.
 * ReflashDataGridView renumbers every line's Order, and UpdatePayList uses those Order values as
 * keys. A timer tick reloads cached data while no sale is in progress. An endless loop refreshes
 * the held-order and order counts once a minute.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pub;
using System.Drawing.Drawing2D;
using System.Threading;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Transfer;
using System.IO.Compression;
using MILELOR.Utility;
using WindowsInput;
using WindowsInput.Native;
using MILELOR.Cloud.POS.Device;
using System.Linq;
namespace MILELOR.Cloud.POS
{
    public partial class FrmMainAI : MILELOR.Cloud.POS.Pub.FrmBase
    {

        #region 界面初始化

        /// <summary>
        /// Picks one gift option for each promotion that has a non-empty gList and writes it into
        /// the promotion's give_Itemid, addAmt, give_type and give_amtqty. The first option whose
        /// item is already in the cart in enough quantity wins. If none qualifies, the option with
        /// gGive_type "1" is used, or else the first option. The list is changed in place and the
        /// same instance is returned. Promotions with a null or empty gList pass through unchanged.
        /// </summary>
        private List<EvenGive> GetEvenGiveList(List<EvenGive> mGiveList)
        {
            try
            {
                // Only plain lines count toward an option's quantity: not marked as master or
                // gift, SpecType empty, "AS" or "20", and unit_type "A".
                List<UserItem> items = listUserItem.Where(t => t.is_MasterGive == false && (String.IsNullOrWhiteSpace(t.SpecType) || t.SpecType.Equals("AS") || t.SpecType.Equals("20")) && t.is_Give == false && t.unit_type == "A").ToList();
                // Options are read only from promotions that actually list gift choices. The
                // fallback below would find nothing for the others.
                List<EvenGive> gItemList = mGiveList.Where(x => x.gList != null && x.gList.Any()).ToList();
                foreach (var giftItem in gItemList)
                {
                    foreach (var give in giftItem.gList)
                    {
                        // Adds up the quantity of every eligible line for this option's gift item,
                        // so the same item on several lines counts as one total.
                        decimal bSum = items.Where(t => t.itemInfo.item_id == give.gGive_Itemid).Sum(t => t.item_qty);
                        // The cart needs at least one unit and at least the option's required
                        // quantity. For example, with 3 units in the cart and gGive_amtqty 2, the
                        // option qualifies.
                        if (bSum >= decimal.One && bSum >= give.gGive_amtqty)
                        {
                            // The option is skipped when the gift is the promotion's own item and
                            // the cart quantity is an exact multiple of moreValue. For example, 3
                            // units with moreValue 3 gives a remainder of 0, so the next option is
                            // tried. A moreValue of zero throws here; the error is logged and the
                            // remaining promotions are left as they are.
                            if (giftItem.item_id == give.gGive_Itemid && bSum % giftItem.moreValue == decimal.Zero)
                            {
                                continue;
                            }
                            string giveType = Utils.ToStringEx(give.gGive_type, false);
                            giftItem.give_Itemid = Utils.ToIntEx(give.gGive_Itemid);
                            giftItem.addAmt = Utils.ToDecimal(give.gAddAmt);
                            giftItem.give_type = "B" + giveType;
                            giftItem.give_amtqty = Utils.ToDecimal(give.gGive_amtqty);
                            break;
                        }
                    }
                    // Reached when no option matched the cart, or when give_type was already empty
                    // because nothing was set. A promotion that arrives with give_type already
                    // filled keeps its old values.
                    if (String.IsNullOrEmpty(giftItem.give_type))
                    {
                        // The fallback prefers an option with gGive_type "1", then any first
                        // option. It only assigns when that option's gGive_type is not empty, so
                        // give_type never becomes a bare "B".
                        var giveItem = giftItem.gList.FirstOrDefault(t => t.gGive_type == "1");
                        if (giveItem == null)
                            giveItem = giftItem.gList.FirstOrDefault();
                        if (giveItem != null && !String.IsNullOrEmpty(giveItem.gGive_type))
                        {
                            var giveType = Utils.ToStringEx(giveItem.gGive_type, false);
                            giftItem.give_Itemid = Utils.ToIntEx(giveItem.gGive_Itemid);
                            giftItem.addAmt = Utils.ToDecimal(giveItem.gAddAmt);
                            giftItem.give_type = "B" + giveType;
                            giftItem.give_amtqty = Utils.ToDecimal(giveItem.gGive_amtqty);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainAI), ex.Message);
            }
            // The list is returned even after an exception, so the caller gets whatever entries
            // were updated before the failure.
            return mGiveList;
        }

        #endregion
        #region 行数据

        /// <summary>
        /// Copies the sale fields, flags and layout settings from an existing line control onto a
        /// new one and returns the same newCtrl instance. The split logic uses it so that the
        /// second half of a line keeps the original pricing, spec and salesman data. discount_info
        /// and item_name are not copied, so callers set them when needed.
        /// </summary>
        private UserItem CopyControlValue(UserItem newCtrl, UserItem oldCtrl, bi_item item = null)
        {
            newCtrl.add_amt = oldCtrl.add_amt;
            newCtrl.EditPrice = oldCtrl.EditPrice;
            newCtrl.itemcolorcm = oldCtrl.itemcolorcm;
            // A supplied item replaces the product data. Without one, both controls share the old
            // line's itemInfo.
            newCtrl.itemInfo = item ?? oldCtrl.itemInfo;
            newCtrl.item_demo = oldCtrl.item_demo;
            newCtrl.scanWeight = oldCtrl.scanWeight;
            newCtrl.SpecSheet = oldCtrl.SpecSheet;
            newCtrl.SpecType = oldCtrl.SpecType;
            // round_amt is passed through a two-decimal string format and parsed back, so the copy
            // holds the value rounded to cents.
            newCtrl.round_amt = Utils.ToDecimal(Utils.ToStringAmtEx(oldCtrl.round_amt, 2));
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
            newCtrl.ButtonLostColor = Color.FromArgb(242, 233, 230);
            newCtrl.ButtonGotColor = Color.FromArgb(250, 234, 200);
            newCtrl.Width = pnlSaleDetail.Width;
            newCtrl.Dock = System.Windows.Forms.DockStyle.Top;
            newCtrl.BorderType = System.Windows.Forms.DockStyle.Bottom;
            newCtrl.Click += saleItem_Click;
            newCtrl.IsChangeTotalPrice = oldCtrl.IsChangeTotalPrice;
            newCtrl.power_id = oldCtrl.power_id;
            newCtrl.isEighteen = oldCtrl.isEighteen;
            newCtrl.zk_barcode = oldCtrl.zk_barcode;
            newCtrl.zkm = oldCtrl.zkm;
            // Only real products with itemcs_flag other than "1" get the double-click handler.
            // item_id 0 and itemcs_flag "1" lines can be clicked but not double-clicked.
            if (newCtrl.itemInfo.item_id != 0 && newCtrl.itemInfo.itemcs_flag != "1")
            {
                newCtrl.DoubleClick += new System.EventHandler(this.saleItem_DoubleClick);
            }
            return newCtrl;
        }

        /// <summary>
        /// Marks the first bQty units of the master item lines as taking part in the promotion:
        /// SpecType "B0", the promotion's sheet number, and is_MasterGive set. A line that crosses
        /// the bQty boundary is split. The marked part stays on the original control, and the
        /// unmarked rest is appended to listUserItem as a new control. Example with lines of 2 and
        /// 3 units and bQty 4: the first line is marked whole; the second keeps 2 marked units and
        /// a new 1-unit line is added.
        /// </summary>
        private void UpdateMasterSpecGive(List<UserItem> mItemList, decimal totalMqty, decimal bQty, EvenGive itemGive)
        {
            try
            {
                decimal operateNum = 0M;
                decimal itemTempQty = 0M;
                foreach (var oldUI in mItemList)
                {
                    itemTempQty += Utils.ToDecimal(oldUI.item_qty);
                    decimal tempQty = Utils.ToDecimal(oldUI.item_qty);
                    // This detects a line that would go past bQty. The check bQty - operateNum > 0
                    // stops any split once the target is already reached.
                    if ((operateNum + tempQty > bQty) && bQty - operateNum > 0 && (bQty - operateNum) < tempQty)
                    {
                        UserItem newUI = new UserItem(UserItem.Style.SaleDetail, oldUI.itemInfo, null);
                        CopyControlValue(newUI, oldUI);
                        // The new line gets the units beyond the target and is priced at the old
                        // sale_prc. It is copied before the old line is marked, so it keeps the
                        // original SpecType and master flag.
                        newUI.item_qty = tempQty - (bQty - operateNum);
                        newUI.sale_amt = (tempQty - (bQty - operateNum)) * Utils.ToDecimal(oldUI.sale_prc);
                        listUserItem.Add(newUI);
                        oldUI.item_qty = bQty-operateNum;
                        oldUI.sale_amt = (bQty - operateNum) * Utils.ToDecimal(oldUI.sale_prc);
                        oldUI.is_MasterGive = true;
                        oldUI.SpecType = "B0";
                        oldUI.SpecSheet = itemGive.sheet_no;
                        // operateNum grows by the whole line's quantity, not just the marked part.
                        // This takes it past bQty, so no later line is split again.
                        operateNum += tempQty;
                    }
                    else
                    {
                        // Once the running total exceeds bQty, the later lines are left unmarked.
                        if (itemTempQty <= bQty)
                        {
                            oldUI.SpecType = "B0";
                            oldUI.SpecSheet = itemGive.sheet_no;
                            oldUI.is_MasterGive = true;
                            operateNum += tempQty;
                        }
                    }
                }

                ReflashDataGridView();
                StatisTotal(true);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainAI), ex.Message);
            }
        }

        /// <summary>
        /// Turns the first Gqty units of the gift item lines into gift lines whose amounts add up
        /// to addAmt × Gqty. Each marked line gets is_Give set, SpecType "B0" and the sheet number.
        /// A line that crosses Gqty is split, and the gift part becomes a new control priced
        /// through BizPrice.ChangePrice. Whichever line completes the quota takes the rounding
        /// remainder in its price.
        /// </summary>
        private void UpdateGiftSpecGive(List<UserItem> gItemList, decimal totalGqty, decimal Gqty, EvenGive itemGive)
        {
            try
            {
                decimal operateNum = 0M;
                decimal itemTempQty = 0M;
                decimal itemTempAmt = 0M;
                foreach (var oldUI in gItemList)
                {
                    // The default unit price is addAmt rounded to two decimals. A Gqty of zero
                    // throws here, and the error is logged below.
                    decimal canChangePrice = Utils.ToDecimal((itemGive.addAmt * Gqty / Gqty).ToString("0.00"));
                    var GoodItem = oldUI.itemInfo;
                    itemTempQty += Utils.ToDecimal(oldUI.item_qty);
                    // tempQty is the cumulative quantity including this line, measured against the
                    // units already assigned.
                    decimal tempQty = Utils.ToDecimal(oldUI.item_qty) + operateNum;
                    if (tempQty > Gqty && Gqty - operateNum > 0)
                    {
                        // The price for the split part spreads what is left of the gift total over
                        // the remaining units, so the gift lines add up exactly to addAmt × Gqty.
                        canChangePrice = (itemGive.addAmt * Gqty - itemTempAmt) / (Gqty - operateNum);
                        UserItem newUI = new UserItem(UserItem.Style.SaleDetail, oldUI.itemInfo, null);
                        CopyControlValue(newUI, oldUI);
                        newUI.is_Give = true;
                        newUI.sale_prc = canChangePrice;
                        newUI.sale_amt = canChangePrice * (Gqty - operateNum);
                        newUI.item_qty = Gqty - operateNum;
                        newUI.SpecSheet = itemGive.sheet_no;
                        newUI.SpecType = "B0";
                        newUI.discount_info = BizCommon.GetSpectype("B0");
                        listUserItem.Add(newUI);
                        BizPrice.ChangePrice(newUI, canChangePrice, false);
                        oldUI.SpecType = string.Empty;
                        oldUI.SpecSheet = string.Empty;
                        oldUI.item_name = GoodItem.item_name;
                        // The original line keeps the units beyond the quota and is reset to a
                        // plain line with its item name and no spec, priced at its own sale_prc.
                        oldUI.item_qty = itemTempQty - Gqty;
                        oldUI.sale_amt = (itemTempQty - Gqty) * Utils.ToDecimal(oldUI.sale_prc);
                        operateNum += tempQty;
                        itemTempAmt += canChangePrice * (Gqty - operateNum);
                    }
                    else if (itemTempQty <= Gqty)
                    {
                        // The line that exactly completes the quota gets the remaining total
                        // divided by its quantity. Example: addAmt 0.333, Gqty 3, lines of 1 and 2
                        // units. The first line is priced 0.33; the second gets (0.999 − 0.33) / 2
                        // = 0.3345.
                        if (itemTempQty == Gqty)
                            canChangePrice = (itemGive.addAmt * Gqty - itemTempAmt) / Utils.ToDecimal(oldUI.item_qty);
                        oldUI.is_Give = true;
                        oldUI.sale_prc = canChangePrice;
                        oldUI.sale_amt = canChangePrice * Utils.ToDecimal(oldUI.item_qty);
                        oldUI.item_qty = Utils.ToDecimal(oldUI.item_qty);
                        oldUI.SpecSheet = itemGive.sheet_no;
                        oldUI.SpecType = "B0";
                        operateNum = tempQty;
                        itemTempAmt += canChangePrice * oldUI.item_qty;
                    }
                }
                ReflashDataGridView();
                StatisTotal(true);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainAI), ex.Message);
            }
        }

        #endregion
        #region 重构方法.

        /// <summary>
        /// Runs each candidate promotion through GetEnoughMoreAdd against the current panel lines
        /// with the apply flag false. It collects every non-null result. Null or empty input gives
        /// an empty list.
        /// </summary>
        public List<BizSaleMoreAdd> GetResultPayList(List<BizSaleMoreAdd> saleMoreAddList)
        {
            List<BizSaleMoreAdd> resPayList = new List<BizSaleMoreAdd>();
            #region 判断是否满足
            if (saleMoreAddList != null && saleMoreAddList.Count > 0)
            {
                foreach (BizSaleMoreAdd bizSma in saleMoreAddList)
                {
                    BizSaleMoreAdd bizSaleMoreAdd = BizSalePriceInstance.Instance.GetEnoughMoreAdd(bizSma, pnlSaleDetail.Controls, false, null);
                    if (bizSaleMoreAdd != null)
                    {
                        resPayList.Add(bizSaleMoreAdd);
                    }
                }
            }
            return resPayList;
            #endregion
        }

        /// <summary>
        /// Applies qualifying gift promotions in three passes, in a fixed order. Line gifts come
        /// first (GiveType 1 with SendDetail.GiveType 0). Whole-order gifts come next (GiveType 2).
        /// Whole-order threshold gifts come last (GiveType 1 with SendDetail.GiveType 1).
        /// giveItemList is shared by the last two passes and filled through DealWithMainUserItem.
        /// </summary>
        public void UpdatePayList(List<BizSaleMoreAdd> moreAddList)
        {
            Dictionary<int, UserItem> giveItemList = new Dictionary<int, UserItem>();//赋值赠送商品
            // SendDetail is read only for GiveType 1 entries, because the && stops early, so it
            // must be non-null on those entries.
            List<BizSaleMoreAdd> CEvenGive = moreAddList.Where(t => t.GiveType == 1 && t.SendDetail.GiveType == 0).ToList();

            #region 商品行赠送赠送商品
            if (CEvenGive.Any())
            {
                foreach (var save in CEvenGive)
                {
                    Dictionary<int, string> giveUserItem = new Dictionary<int, string>();
                    // A fresh dictionary for each promotion is filled during the call and read
                    // back below as line Order mapped to a gift quantity.
                    BizSaleMoreAdd bizSaleMoreAdd = BizSalePriceInstance.Instance.GetEnoughMoreAdd(save, pnlSaleDetail.Controls, true, giveUserItem);
                    if (bizSaleMoreAdd != null)
                    {
                        var item = bizSaleMoreAdd.AddShopGoods(SysPara.softid);
                        if (null != item && giveUserItem.Any())
                        {
                            foreach (var dic in giveUserItem)
                            {
                                #region 设置赠送商品品项.
                                var userControl = listUserItem.FirstOrDefault(t => t.Order == dic.Key);
                                // The gift unit price is the add-on amount divided by the gift
                                // quantity. For example, AddAmt 10 with GiveAmtqty 2 gives 5. A
                                // GiveAmtqty of zero throws, and nothing here catches it.
                                decimal salePrice = bizSaleMoreAdd.SendDetail.AddAmt / bizSaleMoreAdd.SendDetail.GiveAmtqty;

                                // A line whose quantity does not exceed the gift quantity becomes
                                // a "C0" gift line whole, at the gift price. The lookup by Order
                                // must find a line, or the next access throws.
                                if (userControl.item_qty <= Utils.ToDecimal(dic.Value))
                                {
                                    userControl.SpecType = "C0";
                                    userControl.SpecSheet = bizSaleMoreAdd.SheetNo;
                                    userControl.sale_prc = salePrice;
                                    userControl.sale_amt = userControl.sale_prc * userControl.item_qty;
                                }
                                else
                                {
                                    // Otherwise the gift units are taken off the line and added as
                                    // a separate "C0" line. For example, a 3-unit line with 2
                                    // gifted becomes 1 unit, plus a new 2-unit line at 5 each,
                                    // totalling 10.
                                    userControl.item_qty = userControl.item_qty - Utils.ToDecimal(dic.Value);
                                    userControl.sale_amt = userControl.sale_prc * userControl.item_qty;
                                    AddDataGridView(item, "C0", save.SheetNo, save.IsIntegral, Utils.ToDecimal(dic.Value), salePrice);
                                }
                                #endregion
                            }
                        }
                        // Refreshing after each promotion rebuilds the panel that the next
                        // GetEnoughMoreAdd call reads and renumbers Order. This keeps the next
                        // promotion's keys pointing at the current lines.
                        ReflashDataGridView();
                    }
                }
            }
            #endregion

            #region 整单赠送赠送商品
            // Each qualifying whole-order gift is offered to every line, from last to first, under
            // spec code "C2". Totals are recomputed once after the pass.
            List<BizSaleMoreAdd> BEvenGive = moreAddList.Where(t => t.GiveType == 2).ToList();
            if (BEvenGive.Any())
            {
                foreach (var save in BEvenGive)
                {
                    var package = BizSalePriceInstance.Instance.GetEnoughMoreAdd(save, pnlSaleDetail.Controls, true, null);
                    if (package != null)
                    {
                        for (int i = 0; i < listUserItem.Count; i++)
                        {
                            // The loop index runs backwards, so lines are visited from the end of
                            // listUserItem to its start.
                            var userControl = listUserItem[listUserItem.Count - i - 1];
                            BizSalePriceInstance.Instance.DealWithMainUserItem(userControl, package, giveItemList, "C2");  //赋值赠送商品
                        }
                    }
                }
                StatisTotal(true);
            }
            #endregion

            #region 整单满进行赠送商品
            // Whole-order threshold gifts use spec code "C1". Afterwards, the amounts of the lines
            // that took part are corrected so they add up exactly to TotalAmt − GiveAmtqty.
            List<BizSaleMoreAdd> AEvenGive = moreAddList.Where(t => t.GiveType == 1 && t.SendDetail.GiveType == 1).ToList();
            if (AEvenGive.Any())
            {
                foreach (var save in AEvenGive)
                {
                    var amt = BizSalePriceInstance.Instance.GetEnoughMoreAdd(save, pnlSaleDetail.Controls, true, null);
                    if (amt != null)
                    {
                        Dictionary<int, decimal> dic = new Dictionary<int, decimal>();
                        for (int i = 0; i < listUserItem.Count; i++)
                        {
                            var userControl = listUserItem[listUserItem.Count - i - 1];
                            bool result = BizSalePriceInstance.Instance.DealWithMainUserItem(userControl, amt, giveItemList, "C1");  //赋值赠送商品
                            if (result)
                            {
                                // Each affected line is recorded by its Order. Order values are
                                // unique after ReflashDataGridView, so Add does not collide.
                                dic.Add(userControl.Order, userControl.sale_amt);
                            }

                        }
                        if (dic != null && dic.Count > 0)
                        {
                            decimal tempAmt = dic.Sum(t => t.Value);
                            // If the recorded amounts miss the target, the first recorded line
                            // (the last one in listUserItem) absorbs the difference. Example:
                            // target 90, recorded sum 89.99, and that line's giveItemList amount
                            // 30. The line becomes 90 − 59.99 = 30.01, and its price becomes
                            // amount divided by quantity.
                            if (tempAmt != amt.TotalAmt - amt.SendDetail.GiveAmtqty)
                            {
                                int order = dic.FirstOrDefault().Key;
                                decimal tempUserAmt = giveItemList[order].sale_amt;
                                // giveItemList must hold an entry for this Order, or the indexer
                                // throws.
                                giveItemList[order].sale_amt = amt.TotalAmt - amt.SendDetail.GiveAmtqty - (tempAmt - tempUserAmt);
                                giveItemList[order].sale_prc = giveItemList[order].sale_amt / giveItemList[order].item_qty;
                            }
                        }
                    }
                }
            }
            #endregion

            StatisTotal(true);
            return;
        }

        /// <summary>
        /// Builds a new sale line for a gift item and appends it to listUserItem only. The caller
        /// must call ReflashDataGridView to show it. The final quantity and amount come from
        /// sendQty and sendPrice: for example, 2 × 5 gives a sale_amt of 10. org_prc keeps the
        /// item's own price.
        /// </summary>
        private void AddDataGridView(bi_item item, string SpecType, string SheetNo, bool IsIntegral, decimal sendQty, decimal sendPrice)
        {
            UserItem uItem = new UserItem(UserItem.Style.SaleDetail, item, null);
            // For returns, the quantity on the bi_item object itself is negated. uItem.item_qty is
            // replaced by sendQty further down.
            if (sellWay == SellWay.ReturnGoods)
                item.item_qty = -Math.Abs(item.item_qty);
            uItem.round_amt = 0.00M;
            uItem.SpecSheet = SheetNo;
            uItem.SpecType = SpecType;
            uItem.is_integral = IsIntegral ? "1" : "0";
            uItem.item_qty = item.item_qty;
            uItem.unit = item.unit_no;
            uItem.org_prc = item.sale_prc;
            uItem.unit_type = "A";
            uItem.ButtonLostColor = Color.FromArgb(242, 233, 230);
            uItem.ButtonGotColor = Color.FromArgb(250, 234, 200);
            uItem.Width = pnlSaleDetail.Width;
            uItem.Dock = System.Windows.Forms.DockStyle.Top;
            uItem.BorderType = System.Windows.Forms.DockStyle.Bottom;
            uItem.Click += saleItem_Click;
            if (item.item_id != 0 && item.itemcs_flag != "1")
            {
                uItem.DoubleClick += new System.EventHandler(this.saleItem_DoubleClick);
            }

            // sale_prc is set to zero first and then to sendPrice, so the final unit price is
            // always sendPrice.
            uItem.sale_prc = 0.00M;
            uItem.item_qty = sendQty;//发货数量
            uItem.sale_amt = sendQty * sendPrice;//发货数量*商品价格
            uItem.sale_prc = sendPrice; //商品价格

            listUserItem.Add(uItem);

        }

        #region 刷新订单行

        /// <summary>
        /// Rebuilds pnlSaleDetail from listUserItem. Each line's Order is set to its list position
        /// plus one, and the last list line is selected. Lines at the start of the list are hidden
        /// when all rows would not fit the panel height. The paging panel is shown only when the
        /// full list is taller than the panel.
        /// </summary>
        private void ReflashDataGridView()
        {
            pnlSaleDetail.Controls.Clear();
            for (int i = 0; i < listUserItem.Count; i++)
            {
                // The controls are added from the last list entry to the first, and Order counts
                // down from Count, so the first list entry ends with Order 1.
                UserItem uItem = listUserItem[listUserItem.Count - i - 1];
                uItem.Order = listUserItem.Count - i;
                // Checked uses the forward index, so only the last entry in listUserItem ends up
                // selected.
                if ((listUserItem.Count - 1) == i)
                {
                    listUserItem[i].Checked = true;
                }
                else
                {
                    listUserItem[i].Checked = false;
                }
                // Example: 10 lines, row height 50 and panel height 300. (10 − i) × 50 > 300 holds
                // for i < 4, so the first four entries are hidden and the last six fit.
                if (((listUserItem.Count - i) * paenEx.Height) > pnlSaleDetail.Height)
                {
                    pnlPage.Visible = true;
                    listUserItem[i].Visible = false;
                }
                else
                {
                    pnlPage.Visible = false;
                }
                #region 刷新明细行子单号

                ShowCartItemSubNo(uItem);
                #endregion

                pnlSaleDetail.Controls.Add(uItem);
            }
            // The paging panel's final visibility is decided here from the whole list's height.
            // This replaces the value set on each pass of the loop.
            if ((listUserItem.Count * paenEx.Height) > pnlSaleDetail.Height)
            {
                pnlPage.Visible = true;
            }
            else
            {
                pnlPage.Visible = false;
            }
        }

        #endregion
        #endregion

        #region 自动更新.

        /// <summary>
        /// Timer handler that reloads cached data: cookies, cache, pay info and the item category
        /// buttons. It does nothing while a sale is in progress, when the download timer setting is
        /// off, or when the item detail panel has a negative height.
        /// </summary>
        private void tmrAutoDownload_Tick(object sender, EventArgs e)
        {
            if (isSale())
                return;
            //获取自动更新的配置
            bool isworking = BizTimeLoadInstance.Instance.OpenDownloadTimer();
            if (!isworking)
                return;
            if (pnlItemDetail.Height < 0)
                return;
            // The caches are emptied before the category binding below, so the rebinding runs
            // after the stored data is cleared.
            BizCookies.Clear();
            MILELOR.Utility.BWSimpleCache.DataCache.DelCache("");
            if (SysPara.Instance.setupOpSet.IsAllCookies)
                BizCookiesData.LoadCookies();
            SysPara.VPayInfo = BizPay.GetPayInfo();


            itemCls.BindItemCls(penItemCls, new bi_clsparam() { parentNo = "0", pageIndex = 1 });
            var curBtn = GetCheckedItem();
            if (null != curBtn)
            {
                // The checked category button's Tag is its category number. Its subcategories are
                // reloaded from page 1 so the visible subcategory list matches the refreshed data.
                GetItemSubClsInfo(new bi_clsparam() { parentNo = Utils.ToStringEx(curBtn.Tag, false), pageIndex = 1 });
            }


        }

        #endregion


        #region 获取挂单数和订单数.

        private void SaveSaleCount()
        {
            try
            {
                // The count query can run on the background loop and from other callers at once.
                // The lock keeps one query at a time, and the UI is only touched through BeginInvoke
                // when called off the UI thread.
                lock (obj)
                {
                    String countMsg = String.Empty;
                    // Each count is queried only when the system is in network mode and its
                    // display option is on. A count whose option is off is left out of the
                    // message.
                    if (SysPara.Net && SysPara.Instance.setupOpSet.IsShowOrderNum)
                    {
                        int fetchCount = bizSale.GetFetchCount();
                        countMsg = "挂: " + fetchCount;
                    }
                    if (SysPara.Net && SysPara.Instance.setupOpSet.IsShowSaleOrderNum)
                    {
                        int orderNum = bizSale.GetOrderCount();
                        // When only the order count is shown, the message begins with the two
                        // spaces of this separator.
                        countMsg += "  订: " + orderNum;
                    }

                    // An empty message, meaning both options are off or there is no network, hides
                    // the count panel instead of showing a blank label.
                    if (!String.IsNullOrWhiteSpace(countMsg))
                    {
                        if (InvokeRequired)
                        {
                            BeginInvoke(new ThreadStart(delegate
                            {
                                pnlOrder.Visible = true;
                                lblOrder.Text = countMsg;
                            }));
                        }
                        else
                        {
                            pnlOrder.Visible = true;
                            lblOrder.Text = countMsg;
                        }
                    }
                    else
                    {
                        if (InvokeRequired)
                        {
                            BeginInvoke(new ThreadStart(delegate
                            {
                                pnlOrder.Visible = false;
                            }));
                        }
                        else
                        {
                            pnlOrder.Visible = false;
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainAI), ex);
            }
        }


        /// <summary>
        /// Never returns. It calls SaveSaleCount right away and then every 60 seconds, so it has to
        /// run on its own background thread; SaveSaleCount then uses BeginInvoke to update the UI.
        /// </summary>
        private void TestGetOrder()
        {

            while (true)
            {
                SaveSaleCount();
                Thread.Sleep(60000);
            }
        }
        #endregion

        #region Private Method
        /// <summary>
        /// Returns true, after showing a message, when the line is a scanned weighed item
        /// (item_flag "01" with scanWeight) and the setting that blocks quantity edits on weighed
        /// items is on. A true result means the manual quantity change is refused.
        /// </summary>
        private bool FrmShowMsg(UserItem uItem)
        {
            bool flag = false;
            if (uItem.itemInfo.item_flag == "01" && uItem.scanWeight && BizCommonHelper.Instance.GetCZItemUpdateQty())
            {
                MessageBoxEx.Show(this, "扫描的称重商品不允许手动修改数量！", "", false);
                flag = true;
            }
            return flag;
        }

        /// <summary>
        /// Checks the tiered promotion prices the line would reach after one more unit. It returns
        /// false when a price below cost is refused, or when the cashier answers No to the warning.
        /// Lines outside the tiered-price case return true without any check.
        /// </summary>
        private bool IsMSPromote(UserItem uItem)
        {
            bool flag = true;
            // The levels checked run from 1 to the current count from GetMSQty plus one. For
            // example, a count of 2 checks levels 1, 2 and 3.
            var qty = GetMSQty(uItem) + 1;
            // Tiered prices apply only to unit_type "A" lines of items with zk_flag "1" and
            // itemcs_flag other than "1", and never on returns.
            if (uItem.unit_type == "A" && uItem.itemInfo.zk_flag == "1" && sellWay != SellWay.ReturnGoods && uItem.itemInfo.itemcs_flag != "1")
            {
                var speclsResult = BizPrice.GetSpecLevelPrice(uItem.itemInfo);
                if (speclsResult != null && speclsResult.SpecLevels != null)
                {
                    // Only levels that come out cheaper than the line's current price are checked
                    // against cost. The cashier can therefore be asked once for each such level.
                    for (int i = 1; i <= qty; i++)
                    {
                        decimal speclsPrice = BizCommon.GetSpecLevelPrice(speclsResult.SpecLevels, uItem.itemInfo.sale_prc, i, uItem.itemInfo.sale_prc);
                        if (speclsPrice < uItem.sale_prc)
                        {
                            SalePriceRet bizSPRet = new SalePriceRet();
                            bizSPRet.Price = speclsPrice;
                            bizSPRet.SaleType = SpecCode.MJCX;
                            Result result = BizPrice.SalePriceLessInPrice(uItem.itemInfo.item_id, uItem.itemInfo.in_prc, "A", bizSPRet, speclsPrice);
                            // The below-cost result blocks or warns only for items with item_flag
                            // "00". Other items pass even when the check fails.
                            if (!result.bResult && uItem.itemInfo.item_flag == "00")
                            {
                                MessageBoxEx.Show(result.errMsg, "", false);
                                return false;
                            }
                            // A result that passes but carries a message is shown as a Yes/No
                            // question. Yes continues to the next level, and No stops with false.
                            if (!String.IsNullOrEmpty(result.errMsg) && uItem.itemInfo.item_flag == "00")
                            {
                                DialogResult dr = MessageBoxEx.Show(this, result.errMsg, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, false);
                                if (dr == DialogResult.No)
                                {
                                    return false;
                                }
                            }
                        }
                    }
                }
            }
            return flag;
        }
        #endregion
    }
}
