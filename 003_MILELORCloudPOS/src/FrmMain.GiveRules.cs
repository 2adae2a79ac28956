/*
 * Applies buy-and-give and add-on promotions to the sale rows in listUserItem and keeps the sale
 * detail panel in step with them. GetEvenGiveList picks which gift rule each buy-gift promotion
 * uses. UpdateMasterSpecGive and UpdateGiftSpecGive split and tag rows so that an exact quantity
 * counts as bought or as given. UpdatePayList runs three promotion passes in a fixed order: add-on
 * purchase, buy-give, then full-price give. OrderRecalculatePrice hands the rows to the promotion
 * service and shows what comes back. Each path that changes rows renumbers Order, rebuilds
 * pnlSaleDetail, and most then call StatisTotal.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.BLL.Promotion;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Promotion;
using MILELOR.Cloud.POS.Model.Promotion.InterFaces;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.Pay;
using MILELOR.Utility;
using Timer = System.Windows.Forms.Timer;
namespace MILELOR.Cloud.POS
{
    public partial class FrmMain : FrmBase
    {        
        /// <summary>
        /// 买送类型促销
        /// </summary>
        private List<EvenGive> GetEvenGiveList(List<EvenGive> mGiveList)
        {
            // Fills give_Itemid, addAmt, give_type and give_amtqty on each promotion in place and
            // returns the same list. Promotions with no gift entries are left as they are.
            try
            {
                foreach (EvenGive item in mGiveList)
                {
                    if (item.gList == null || item.gList.Count <= 0) continue;
                    foreach (pos_specresult_give give in item.gList)
                    {
                        // Counts units of the gift item already on the sale. Only plain rows
                        // count: not master, not given, unit type "A", and with an empty, "AS" or
                        // "20" SpecType.
                        decimal totalZqty = listUserItem.Where(t => t.is_MasterGive == false && (string.IsNullOrWhiteSpace(t.SpecType) || t.SpecType == "AS" || t.SpecType == "20") && t.is_Give == false && t.itemInfo.item_id == give.gGive_Itemid && t.unit_type == "A".ToUpper()).ToList().Sum(t => t.item_qty);
                        // A gift entry qualifies when at least one unit is present and the count
                        // reaches its gGive_amtqty. For example, 3 units against a gGive_amtqty of
                        // 2 qualifies.
                        if (totalZqty >= 1 && totalZqty >= give.gGive_amtqty)
                        {
                            // When the promotion item and the gift item are the same and the count
                            // divides evenly by moreValue, this entry is skipped. A zero moreValue
                            // throws on the decimal remainder, which the catch below logs.
                            if (item.item_id == give.gGive_Itemid && totalZqty % item.moreValue == 0)
                            {
                                continue;
                            }
                            string type = give.gGive_type.ToStringEx();
                            item.give_Itemid = give.gGive_Itemid.ToIntEx();
                            item.addAmt = give.gAddAmt.ToDecimal();
                            // The stored type is the gift type prefixed with "B".
                            item.give_type = "B" + type;
                            item.give_amtqty = give.gGive_amtqty.ToDecimal();
                            // The first qualifying entry wins, so the order of gList decides the
                            // priority.
                            break;
                        }
                    }
                    // The fallback runs only when give_type is still empty. That also covers a
                    // promotion that already had a type before this call.
                    if (string.IsNullOrEmpty(item.give_type))
                    {
                        // With no qualifying entry, the first entry of gift type "1" is preferred;
                        // otherwise the first entry of gList is used.
                        pos_specresult_give itemGive = item.gList.Where(t => t.gGive_type == "1").FirstOrDefault();
                        if (itemGive!=null&&!string.IsNullOrEmpty(itemGive.gGive_type))
                        {
                            string type = itemGive.gGive_type.ToStringEx();
                            item.give_Itemid = itemGive.gGive_Itemid.ToIntEx();
                            item.addAmt = itemGive.gAddAmt.ToDecimal();
                            item.give_type = "B" + type;
                            item.give_amtqty = itemGive.gGive_amtqty.ToDecimal();
                        }
                        else
                        {
                            string type = item.gList[0].gGive_type.ToStringEx();
                            item.give_Itemid = item.gList[0].gGive_Itemid.ToIntEx();
                            item.addAmt = item.gList[0].gAddAmt.ToDecimal();
                            item.give_type = "B" + type;
                            item.give_amtqty = item.gList[0].gGive_amtqty.ToDecimal();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception stops the loop, so later promotions keep whatever values they had.
                // The list is still returned.
                Log.WriteLog(typeof(FrmMain), ex.Message);
            }
            return mGiveList;
        }

        /// <summary>
        /// 复制类控件的值
        /// </summary>
        private UserItem CopyControlValue(UserItem newCtrl, UserItem oldCtrl)
        {
            // Copies the sale fields by assignment, so itemInfo and the other reference values are
            // shared with oldCtrl. Checked, Visible, item_name and discount_info are not copied.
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
            // Gives the copy the same colours, width and docking as a new sale row in this panel.
            newCtrl.ButtonLostColor = Color.FromArgb(242, 233, 230);
            newCtrl.ButtonGotColor = Color.FromArgb(250, 234, 200);
            newCtrl.Width = pnlSaleDetail.Width;
            newCtrl.Dock = DockStyle.Top;
            newCtrl.BorderType = DockStyle.Bottom;
            // Each call attaches another Click handler. A control passed in twice gets it twice.
            newCtrl.Click += new EventHandler(saleItem_Click);
            newCtrl.IsChangeTotalPrice = oldCtrl.IsChangeTotalPrice;
            // Double-click editing is wired only for a real item (item_id not 0) whose itemcs_flag
            // is not "1".
            if (newCtrl.itemInfo.item_id != 0 && newCtrl.itemInfo.itemcs_flag != "1")
            {
                newCtrl.DoubleClick += new EventHandler(saleItem_DoubleClick);
            }
            return newCtrl;
        }

        /// <summary>
        /// 买赠指定商品数量
        /// </summary>
        private void UpdateMasterSpecGive(List<UserItem> mItemList, decimal totalMqty, decimal bQty, EvenGive itemGive)
        {
            try
            {
                // Tags the first bQty units of mItemList as the bought part of a promotion. num
                // holds the units handled so far and sumCqty the running total of row quantities.
                decimal num = default(decimal);
                decimal sumCqty = default(decimal);
                foreach (UserItem item in mItemList)
                {
                    bi_item bi = item.itemInfo;
                    sumCqty += item.item_qty.ToDecimal();
                    decimal specQty = item.item_qty.ToDecimal();
                    // A row that crosses the bQty boundary is split. For example, with rows of 3
                    // and 4 and a bQty of 5, the first row is tagged whole. The second keeps 2
                    // tagged units, and a new untagged row takes the other 2.
                    if (num + specQty > bQty && bQty - num > 0 && (bQty - num) < specQty)
                    {
                        UserItem splitCtrl = new UserItem(UserItem.Style.Data, item.itemInfo);
                        CopyControlValue(splitCtrl, item);
                        splitCtrl.item_qty = specQty - (bQty - num);
                        splitCtrl.sale_amt = (specQty - (bQty - num)) * item.sale_prc.ToDecimal();
                        // The split-off part is appended to the end of listUserItem without a tag,
                        // so it stays a normal sale row.
                        listUserItem.Add(splitCtrl);

                        item.item_qty =bQty - num;
                        item.sale_amt =(bQty - num) * item.sale_prc.ToDecimal();
                        item.is_MasterGive = true;
                        item.SpecType = "B0";
                        item.SpecSheet = itemGive.sheet_no;
                        // num advances by the row's full quantity. After a split, num is at or
                        // above bQty, so every later row fails both tests and stays as it is.
                        num += specQty;
                    }
                    else if (sumCqty <= bQty)
                    {
                        // A row that fits wholly inside bQty is tagged as it stands.
                        item.SpecType = "B0";
                        item.SpecSheet = itemGive.sheet_no;
                        item.is_MasterGive = true;
                        num += specQty;
                    }

                }

                // Rebuilds the panel from listUserItem. Rows that were added or split only show up
                // after this loop.
                pnlSaleDetail.Controls.Clear();
                for (int i = 0; i < listUserItem.Count; i++)
                {
                    // Sets Order to the list index plus one; for example, the first row gets 1.
                    // Other code finds rows by this number.
                    listUserItem[listUserItem.Count - i - 1].Order = listUserItem.Count - i;
                    // Only the last row in the list is left selected.
                    if (listUserItem.Count - 1 == i)
                    {
                        listUserItem[i].Checked = true;
                    }
                    else
                    {
                        listUserItem[i].Checked = false;
                    }
                    // A row is hidden, and the pager shown, when it and the rows after it need
                    // more height than the panel has. The rows at the end of the list therefore
                    // stay visible.
                    if ((listUserItem.Count - i) * paenEx.Height > pnlSaleDetail.Height)
                    {
                        pnlPage.Visible = true;
                        listUserItem[i].Visible = false;
                    }
                    else
                    {
                        pnlPage.Visible = false;
                    }
                    // Adds rows to the panel in reverse list order.
                    pnlSaleDetail.Controls.Add(listUserItem[listUserItem.Count - i - 1]);
                }
                // The final pager state depends only on whether all rows together overflow the
                // panel.
                if (listUserItem.Count * paenEx.Height > pnlSaleDetail.Height)
                {
                    pnlPage.Visible = true;
                }
                else
                {
                    pnlPage.Visible = false;
                }
                // Totals are worked out again only after the rows have changed.
                StatisTotal();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain), ex.Message);
            }
        }

        /// <summary>
        /// 买赠指定金额
        /// </summary>
        private void UpdateGiftSpecGive(List<UserItem> gItemList, decimal totalGqty, decimal Gqty, EvenGive itemGive)
        {
            try
            {
                // Tags the first Gqty units of gItemList as given at a price, so that those units
                // together cost addAmt × Gqty. sumTotalAmt holds the amount already given to
                // earlier rows.
                decimal num = default(decimal);
                decimal sumCqty = default(decimal);
                decimal sumTotalAmt = default(decimal);
                foreach (UserItem item in gItemList)
                {
                    // The default unit price is addAmt rounded to two decimals. A Gqty of zero
                    // throws here and is logged by the catch.
                    decimal spec1 = (itemGive.addAmt * Gqty / Gqty).ToString("0.00").ToDecimal();
                    bi_item bi = item.itemInfo;
                    sumCqty += item.item_qty.ToDecimal();
                    decimal specQty = item.item_qty.ToDecimal() + num;
                    // This branch handles a row whose units run past Gqty while some gift units
                    // are still unassigned.
                    if (specQty > Gqty && (Gqty - num) > 0)
                    {
                        // The amount still owed is spread over the gift units still needed. For
                        // example, with addAmt 10, Gqty 3 and rows of 2 and 2, the first row takes
                        // 20. This row then gets (30 − 20) / 1 = 10.
                        spec1 = (itemGive.addAmt * Gqty - sumTotalAmt) / (Gqty - num);

                        UserItem splitCtrl = new UserItem(UserItem.Style.Data, item.itemInfo);
                        CopyControlValue(splitCtrl, item);
                        splitCtrl.is_Give = true;
                        splitCtrl.sale_prc = spec1;
                        splitCtrl.sale_amt =spec1 * (Gqty - num);
                        splitCtrl.item_qty = Gqty - num;
                        splitCtrl.SpecSheet = itemGive.sheet_no;
                        splitCtrl.SpecType = "B0";
                        // The split gift row gets the "B0" discount text and its price set through
                        // BizPrice.ChangePrice.
                        splitCtrl.discount_info = BizCommon.GetSpectype("B0");
                        listUserItem.Add(splitCtrl);
                        BizPrice.ChangePrice(splitCtrl, spec1, false);

                        // The original row goes back to a normal sale, with its promotion tag
                        // removed and the catalogue name restored.
                        item.SpecType = string.Empty;
                        item.SpecSheet = string.Empty;
                        item.item_name = bi.item_name;
                        // The leftover quantity comes from the running total. In the example, 4 −
                        // 3 leaves 1 unit at the normal price.
                        item.item_qty = sumCqty - Gqty;
                        item.sale_amt = (sumCqty - Gqty) * item.sale_prc.ToDecimal();

                        num += specQty;
                        sumTotalAmt += spec1 * (Gqty - num);
                    }
                    else if(sumCqty<=Gqty)
                    {
                        // When a row ends exactly at Gqty, its price is worked out from the amount
                        // still owed, so any rounding from earlier rows falls on this row.
                        if (sumCqty == Gqty)
                            spec1 = (itemGive.addAmt * Gqty - sumTotalAmt) / item.item_qty.ToDecimal();
                        item.is_Give = true;
                        item.sale_prc = spec1;
                        item.sale_amt =spec1 *item.item_qty.ToDecimal();
                        item.item_qty = item.item_qty.ToDecimal();
                        item.SpecSheet = itemGive.sheet_no;
                        item.SpecType = "B0";
                        num = specQty;
                        sumTotalAmt += spec1 * item.item_qty;
                    }
                }
                // Rebuilds the panel, renumbers Order and refreshes totals, as the bought-units
                // method does.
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
                    if ((listUserItem.Count - i) * paenEx.Height > pnlSaleDetail.Height)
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
                if (listUserItem.Count * paenEx.Height > pnlSaleDetail.Height)
                {
                    pnlPage.Visible = true;
                }
                else
                {
                    pnlPage.Visible = false;
                }
                StatisTotal();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain), ex.Message);
            }
        }

        /// <summary>
        /// 获取买赠优惠
        /// </summary>
        public List<BizSaleMoreAdd> GetResultPayList(List<BizSaleMoreAdd> saleMoreAddList)
        {
    
            // Returns only the promotions the current panel rows satisfy. A null or empty input
            // gives an empty list.
            List<BizSaleMoreAdd> resultPayList = new List<BizSaleMoreAdd>();
            if (saleMoreAddList != null && saleMoreAddList.Count > 0)
            {
                foreach (BizSaleMoreAdd moreAdd in saleMoreAddList)
                {
                    // Passes false with no dictionary, unlike the calls in UpdatePayList that
                    // apply a promotion.
                    BizSaleMoreAdd newMoreAdd = BizSalePriceInstance.Instance.GetEnoughMoreAdd(moreAdd, pnlSaleDetail.Controls, false, null);
                    if (newMoreAdd != null)
                    {
                        resultPayList.Add(newMoreAdd);
                    }
                }
            }
            return resultPayList;

        }

        /// <summary>
        /// 更新优惠单
        /// </summary>
        public void UpdatePayList(List<BizSaleMoreAdd> moreAddList)
        {
            // There is no try/catch here, so a failed lookup or division goes up to the caller.
            // dicResultMoreAdd is shared by the second and third passes.
            Dictionary<int, UserItem> dicResultMoreAdd = new Dictionary<int, UserItem>();
            //加类型
            List<BizSaleMoreAdd> moreAddList1 = moreAddList.Where(t => t.GiveType == 1 && t.SendDetail.GiveType == 0).ToList();
            if (moreAddList1.Any())
            {
                //先买加购
                foreach (BizSaleMoreAdd moreAdd in moreAddList1)
                {
                    // GetEnoughMoreAdd fills this dictionary with row Order mapped to the
                    // quantity, as text, that the promotion covers on that row.
                    Dictionary<int, string> dictionaryItem = new Dictionary<int, string>();
                    BizSaleMoreAdd newMoreAdd = BizSalePriceInstance.Instance.GetEnoughMoreAdd(moreAdd, pnlSaleDetail.Controls, true, dictionaryItem);
                    if (newMoreAdd != null)
                    {
                        bi_item item = newMoreAdd.AddShopGoods(SysPara.softid);
                        if (item != null && dictionaryItem.Any())
                        {
                            foreach (KeyValuePair<int, string> dic in dictionaryItem)
                            {
                                // The lookup by Order relies on the numbering from the last panel
                                // rebuild. Rows added by AddDataGridView have no Order until
                                // ReflashDataGridView runs.
                                UserItem userItem = listUserItem.FirstOrDefault(t => t.Order == dic.Key);
                                // The unit price for the add-on is AddAmt divided by GiveAmtqty;
                                // for example, 20 for 4 units gives 5.
                                decimal salePrice = newMoreAdd.SendDetail.AddAmt / newMoreAdd.SendDetail.GiveAmtqty;
                                // A row no larger than the covered quantity is repriced whole as
                                // "C0". A larger row is reduced, and a separate "C0" row carries
                                // the covered units.
                                if (userItem.item_qty <= dic.Value.ToDecimal())
                                {
                                    userItem.SpecType = "C0";
                                    userItem.SpecSheet = newMoreAdd.SheetNo;
                                    userItem.sale_prc = salePrice;
                                    userItem.sale_amt = userItem.sale_prc * userItem.item_qty;
                                }
                                else
                                {
                                    //分割
                                    userItem.item_qty = userItem.item_qty - dic.Value.ToDecimal();
                                    userItem.sale_amt = userItem.sale_prc * userItem.item_qty;
                                    // The new row is built from the item returned by AddShopGoods.
                                    AddDataGridView(item, moreAdd, dic.Value.ToDecimal(), salePrice);
                                }
                            }
                        }
                        // Refreshes after each promotion, so the next promotion sees new Order
                        // numbers and the added rows.
                        ReflashDataGridView();
                    }
                }
            }

            //第二先买送类型
            List<BizSaleMoreAdd> moreAddList2 = moreAddList.Where(t => t.GiveType == 2).ToList();
            // Buy-give ("C2") promotions are applied after the add-on pass.
            if (moreAddList2.Any())
            {
                foreach (BizSaleMoreAdd moreAdd in moreAddList2)
                {
                    BizSaleMoreAdd newMoreAdd = BizSalePriceInstance.Instance.GetEnoughMoreAdd(moreAdd, pnlSaleDetail.Controls, true, null);
                    if (newMoreAdd != null)
                    {
                        // Rows are passed from last to first, each through DealWithMainUserItem
                        // with the shared result dictionary.
                        for (int i = 0; i < listUserItem.Count; i++)
                        {
                            UserItem ctrl = listUserItem[listUserItem.Count - i - 1];
                            BizSalePriceInstance.Instance.DealWithMainUserItem(ctrl, newMoreAdd, dicResultMoreAdd, "C2");
                        }
                    }
                }
                StatisTotal();
            }

            //第三买送类型 全款买赠
            List<BizSaleMoreAdd> moreAddList3 = moreAddList.Where(t => t.GiveType == 1 && t.SendDetail.GiveType == 1).ToList();
            // Full-price give ("C1") promotions run last.
            if (moreAddList3.Any())
            {
                foreach (BizSaleMoreAdd moreAdd in moreAddList3)
                {
                    BizSaleMoreAdd newMoreAdd = BizSalePriceInstance.Instance.GetEnoughMoreAdd(moreAdd, pnlSaleDetail.Controls, true, null);
                    if (newMoreAdd != null)
                    {
                        // Holds Order mapped to the amount, taken after the call, of each row that
                        // DealWithMainUserItem returns true for.
                        Dictionary<int, decimal> dic = new Dictionary<int, decimal>();
                        for (int i = 0; i < listUserItem.Count; i++)
                        {
                            UserItem ctrl = listUserItem[listUserItem.Count - i - 1];
                            //保存要计算的userItem及原金额,返回true则计算
                            bool isAddResultMoreAdd = BizSalePriceInstance.Instance.DealWithMainUserItem(ctrl, newMoreAdd, dicResultMoreAdd, "C1");
                            if (isAddResultMoreAdd)
                            {
                                dic.Add(ctrl.Order, ctrl.sale_amt);
                            }
                        }

                        if (dic != null && dic.Count > 0)
                        {
                            //计算完之后查找在数值是否有变化，有变化就去做小数差值去做调整（工具目前只有相除后带小数情况）
                            decimal newAmt = dic.Sum(t => t.Value);
                            // The target is TotalAmt minus SendDetail.GiveAmtqty. For example, a
                            // target of 90 against recorded amounts of 29.99 × 3 = 89.97 triggers
                            // the adjustment.
                            if (newAmt != newMoreAdd.TotalAmt - newMoreAdd.SendDetail.GiveAmtqty)
                            {
                                // The first recorded row takes the difference: its amount becomes
                                // the target minus the recorded sum less its own current amount.
                                // In the example, 90 − (89.97 − 29.99) = 30.02. The row must be
                                // present in dicResultMoreAdd.
                                int order = dic.FirstOrDefault().Key;
                                decimal oldAmt = dicResultMoreAdd[order].sale_amt;
                                dicResultMoreAdd[order].sale_amt =newMoreAdd.TotalAmt - newMoreAdd.SendDetail.GiveAmtqty - (newAmt - oldAmt);
                                // The unit price is then worked back from the adjusted amount.
                                dicResultMoreAdd[order].sale_prc = dicResultMoreAdd[order].sale_amt / dicResultMoreAdd[order].item_qty;
                            }
                        }
                    }
                }
            }
            // Totals are refreshed once more after all three passes.
            StatisTotal();
        }

        /// <summary>
        /// 新启一行datagirdview
        /// </summary>
        private void AddDataGridView(bi_item item, BizSaleMoreAdd moreAdd, decimal sendQty, decimal sendPrice)
        {
            // Builds an add-on "C0" row for sendQty units at sendPrice.
            UserItem ctrl = new UserItem(UserItem.Style.Data,item);
            // In return mode this negates the quantity on the bi_item object itself. The row's
            // quantity is later set from sendQty.
            if(sellWay==SellWay.ReturnIn)item.item_qty=-Math.Abs(item.item_qty);
            ctrl.round_amt = 0;
            ctrl.SpecSheet = moreAdd.SheetNo;
            ctrl.SpecType = "C0";
            ctrl.is_integral = moreAdd.IsIntegral;
            ctrl.item_qty = item.item_qty;
            ctrl.unit = item.unit_no;
            // org_prc keeps the item's normal price, while sale_prc holds the promotion price.
            ctrl.org_prc = item.sale_prc;
            ctrl.unit_type = "A";
            ctrl.ButtonLostColor = Color.FromArgb(242, 233, 230);
            ctrl.ButtonGotColor = Color.FromArgb(250, 234, 200);
            ctrl.Width = pnlSaleDetail.Width;
            ctrl.Dock = DockStyle.Top;
            ctrl.BorderType = DockStyle.Bottom;
            ctrl.Click += new EventHandler(saleItem_Click);
            if (item.item_id != 0 && item.itemcs_flag != "1")
            {
                ctrl.DoubleClick += new EventHandler(saleItem_DoubleClick);
            }
            // The final quantity, price and amount come from the arguments. For example, 2 units
            // at 5 gives an amount of 10.
            ctrl.sale_prc = 0;
            ctrl.item_qty = sendQty;
            ctrl.sale_amt = sendQty * sendPrice;
            ctrl.sale_prc = sendPrice;
            // The row is only appended to listUserItem. The caller must run ReflashDataGridView to
            // number it and show it.
            listUserItem.Add(ctrl);
        }

        /// <summary>
        /// 刷新datagirdview
        /// </summary>
        private void ReflashDataGridView()
        {
            // Rebuilds the panel and renumbers Order like the loops above, but does not
            // recalculate totals.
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
                if ((listUserItem.Count - i) * paenEx.Height > pnlSaleDetail.Height)
                {
                    pnlPage.Visible = true;
                    listUserItem[i].Visible = false;
                }
                else pnlPage.Visible = false;
                pnlSaleDetail.Controls.Add(listUserItem[listUserItem.Count - i - 1]);
            }
            if (listUserItem.Count * paenEx.Height > pnlSaleDetail.Height)
            {
                pnlPage.Visible = true;
            }
            else
            {
                pnlPage.Visible = false;
            }
        }

        /// <summary>
        /// 促销计算
        /// </summary>
        private void OrderRecalculatePrice()
        {
            // Runs the promotion service on the current rows and, when it returns rows, shows them
            // in place of the old ones.
            try
            {
                //计算前控件克隆
                tmpUserItemList = new List<UserItem>();
                // Keeps copies of the rows in tmpUserItemList before calculating. Each copy gets
                // its own event handlers through CopyControlValue.
                foreach (UserItem item in listUserItem)
                {
                    UserItem ctrl = new UserItem(UserItem.Style.Data, item.itemInfo);
                    CopyControlValue(ctrl, item);
                    tmpUserItemList.Add(ctrl);
                }
                PromotionComputingCenter<UserItem> result = new PromotionComputingCenter<UserItem>();
                // VipTypeNo is null when no member is attached to the sale.
                result.VipTypeNo = vipInfo?.viptype_no;
                result.OldDatas = listUserItem;
                result = service.OrderRecalculatePrice(result);
                // When the service returns null or no rows, the panel and listUserItem are left
                // unchanged.
                if (result != null && result.Datas != null && result.Datas.Count > 0)
                {
                    pnlSaleDetail.Controls.Clear();
                    for (int i = 0; i < result.Datas.Count; i++)
                    {
                        // A row whose width does not match the panel is treated as not yet set up.
                        // Rows that are already styled are not given their Click handlers a second
                        // time.
                        if (result.Datas[i].Width != pnlSaleDetail.Width)
                        {
                            result.Datas[i].ButtonLostColor = Color.FromArgb(242, 233, 230);
                            result.Datas[i].ButtonGotColor = Color.FromArgb(250, 234, 200);
                            result.Datas[i].Width = pnlSaleDetail.Width;
                            result.Datas[i].Dock = DockStyle.Top;
                            result.Datas[i].BorderType = DockStyle.Bottom;
                            result.Datas[i].Click += new EventHandler(saleItem_Click);

                            if (result.Datas[i].itemInfo.item_id != 0 && result.Datas[i].itemInfo.itemcs_flag != "1")
                            {
                                result.Datas[i].DoubleClick += new EventHandler(saleItem_DoubleClick);
                            }
                        }

                        if (result.Datas.Count - 1 == i)
                            result.Datas[i].Checked = true;
                        else
                            result.Datas[i].Checked = false;
                        if ((result.Datas.Count - i) * paenEx.Height > pnlSaleDetail.Height)
                        {
                            pnlPage.Visible = true;
                            result.Datas[i].Visible = false;
                        }
                        else
                            pnlPage.Visible = false;
                        pnlSaleDetail.Controls.Add(result.Datas[i]);
                        // Bringing each row to the front as it is added sets the z-order, and with
                        // it the order of the docked rows.
                        result.Datas[i].BringToFront();
                    }
                    // The returned rows become the current sale; their Order values are not
                    // reassigned here.
                    listUserItem = result.Datas;
                    StatisTotal();
                }
            }
            catch (Exception ex)
            {
                // A failed calculation is shown to the cashier and logged, and the existing rows
                // are kept.
                MessageBoxEx.Show("买送类促销计算失败：" + ex.Message, "", false);
                Log.WriteLog(GetType(), ex);
            }
        }

        /// <summary>
        /// 找零显示
        /// </summary>
        public void PayDisplay(PayDisplayOrderInfo payDisplay)
        {
            // Shows the payment summary only when the setting is on and an auto-close time is set.
            if (!SysPara.Instance.setupOpSet.IsShowZL) return;
            //AutoCloseFrmTime时间之后关闭找零画面
            if (SysPara.Instance.setupOpSet.AutoCloseFrmTime > 0)
            {
                panlPayDisplay.Visible = true;
                // A normal sale shows paid, change and receivable. A return shows refunded and
                // amount to refund, with the change label blank.
                if (sellWay != SellWay.ReturnIn)
                {
                    lblAccepted.Text = "付款：" + payDisplay.Accepted.ToStringAmtEx(2);
                    lblGiveChange.Text = "找零：" + payDisplay.GiveChange.ToStringAmtEx(2);
                    lblReceivable.Text = "应收：" + payDisplay.Receivable.ToStringAmtEx(2);
                }
                else
                {
                    lblAccepted.Text = "已退：" + payDisplay.Accepted.ToStringAmtEx(2);
                    lblGiveChange.Text = string.Empty;
                    lblReceivable.Text = "应退：" + payDisplay.Receivable.ToStringAmtEx(2);
                }

                // AutoCloseFrmTime is in seconds, and the timer interval is in milliseconds.
                timerShow.Interval = SysPara.Instance.setupOpSet.AutoCloseFrmTime * 1000;
                timerShow.Tick += new System.EventHandler(this.t_Tick);
                timerShow.Start();
            }
            else
            {
                // With no auto-close time the summary panel stays hidden.
                panlPayDisplay.Visible = false;
            }
        }
    }
}
