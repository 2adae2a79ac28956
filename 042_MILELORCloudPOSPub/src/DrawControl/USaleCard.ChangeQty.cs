/*
 * Handles edits to the rows of a sale card and pushes the results to the customer display. A
 * double-click opens the item detail dialog. After it closes, the row is either removed and
 * re-added under a limited-quantity price, or every panel row of the same item is re-priced
 * through ChangeQty and then checked against the minimum and purchase prices before StatisTotal
 * recomputes the totals. ChangeQty chooses between tiered spec-level pricing and ChangeQtyMore's
 * quantity-based pricing. ZKM validates a scanned discount code and either builds a new discounted
 * row in SechZKMItem or applies a category/brand code to the checked row through bizZKM.Calc. Rows
 * are held both in listUserItem and in pnlSaleDetail.Controls, and different methods read
 * different ones, so both must stay in step.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.Pub.DrawControl
{
   public partial class USaleCard : UserControl
    {
        /// <summary>
        /// 修改商品数量
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void saleItem_DoubleClick(object sender, EventArgs e)
        {
            // isListen is cleared before the early return below, so it is off even when a
            // discount-code row is double-clicked.
            isListen = false;
            UserItemNew uItem = (UserItemNew)sender;
            // Rows created from a discount code carry zkm and cannot be edited here; the
            // double-click does nothing for them.
            if (uItem.zkm != null) return;

            // The item id, unit and quantity are read before the dialog opens because the tests
            // after it compare uItem's current unit and quantity against these snapshots.
            string itemno = Utils.ToStringEx(uItem.itemInfo.item_id);
            string unitType = uItem.unit_type;
            decimal oldQty = uItem.item_qty;

            bool IsChange = false;
            DialogResult dr = DialogResult.None;

            // The dialog receives the row together with the sale mode, the whole row list, the
            // member type, integral flag, member info and sheet number; the using block disposes
            // it once ShowDialog returns.
            using (FrmItemDetail fd = new FrmItemDetail(uItem, sellWay, listUserItem, vipType, isIntegral, vipInfo, sheetNo))
            {
                // Frm gives up TopMost while the modal dialog is made TopMost, so the dialog shows
                // above the main form.
                Frm.TopMost = false;
                fd.TopMost = true;
                dr = fd.ShowDialog();
                // IsChange is true only when the dialog's numoramt is 0, and it steers both
                // branches below.
                IsChange = fd.numoramt == 0;
            }

            bi_item item = CopyEntity(uItem.itemInfo);
            // Prices the item at quantity 0 using the row's unit after editing; only Limit_Type
            // and Limit_Qty from this result are used, to choose the branch.
            SalePriceRet priceRet = BizPrice.GetSalePrice(item, sheetNo, uItem.unit_type, vipType, isIntegral, 0, vipInfo, 0, false);
            // Because && binds tighter than ||, the re-add branch needs a Limit_Type 1 price with
            // a positive Limit_Qty, plus either a changed unit, or a grown absolute quantity on an
            // item with specs while IsChange is set. Example: oldQty 2 becomes 3, IsChange true,
            // haveSpec true, limit 1/5 gives a re-add; the same edit with haveSpec false goes to
            // the else branch.
            if ((Math.Abs(uItem.item_qty) > Math.Abs(oldQty) && IsChange && uItem.itemInfo.haveSpec || unitType != uItem.unit_type) && priceRet.Limit_Type == 1 && priceRet.Limit_Qty > 0)
            {
                // The row's weight flag, price, unit and quantity are saved before DelSameItem
                // removes the row.
                bool scanWeight = uItem.scanWeight;
                item.sale_oldPrc = uItem.sale_prc;
                item.unit_type = uItem.unit_type;
                item.haveSpec = false;
                decimal qty = uItem.item_qty;

                // editPrc carries the manual price only when EditPrice is nonzero; otherwise it
                // stays 0, not null.
                decimal? editPrc = default(decimal);
                if (uItem.EditPrice != 0)
                {
                    editPrc = uItem.EditPrice;
                }

                string _ItemDemo = uItem.item_demo;//备注
                string _SaleMan = uItem.SaleMan;//营业员

                // The old row is deleted and a fresh one is built by AddSpecSaleItem with the
                // saved quantity, colour/size, manual price, note and salesperson, so the limited
                // price is applied to a new row.
                DelSameItem(uItem, true);

                item.item_qty = qty;
                AddSpecSaleItem(item, uItem.unit_type, sellWay, false, item.item_qty, uItem.itemcolorcm, scanWeight, false, false, editPrc, _ItemDemo, _SaleMan, false);
            }
            else
            {
                // An IsChange edit only clears IsChangeTotalPrice; any other edit may need price
                // authorization first.
                if (IsChange)
                {
                    uItem.IsChangeTotalPrice = false;
                }
                else
                {
                    // The check is skipped when the list price is zero, which also avoids dividing
                    // by it.
                    if (
                      SysPara.Instance.setupOpSet.IsCalculatePrice &&
                      uItem.itemInfo.sale_prc != decimal.Zero)
                    {
                        // Authorization "A9" receives the new price as a percentage of the list
                        // price, e.g. 8 against 10 gives 80.
                        bool priceModify = AuthOper.Authorized("A9",uItem.sale_prc / uItem.itemInfo.sale_prc * 100,sheetNo, itemno);
                        // When authorization is refused, the row reverts to the list price, its
                        // amount is recomputed and its spec type is cleared, and the method
                        // returns before re-pricing and totals.
                        if (!priceModify)
                        {
                            uItem.SpecType = "";
                            uItem.sale_prc = uItem.itemInfo.sale_prc;
                            uItem.sale_amt = uItem.item_qty * uItem.sale_prc;
                            return;
                        }
                    }
                }

                // Copies the flag onto the listUserItem entry with the same Order, so list and
                // panel agree for ChangeQtyMore's total-price handling.
                UserItemNew uItemNeworg = listUserItem.FirstOrDefault(t => t.Order == uItem.Order);
                if (uItemNeworg != null)
                    uItemNeworg.IsChangeTotalPrice = uItem.IsChangeTotalPrice;
                // Every panel row of the same item is re-priced, because quantity and tier prices
                // depend on the combined quantity.
                List<UserItemNew> userItems = pnlSaleDetail.Controls
                    .OfType<UserItemNew>()
                    .Where(x => x.itemInfo.item_id == uItem.itemInfo.item_id)
                    .ToList();
                foreach (UserItemNew uItemNew in userItems)
                {
                    // ChangeQty re-prices each matching row, but the floor checks below read and
                    // reset uItem, the double-clicked row.
                    ChangeQty(uItemNew);
                    // Return sales and retail special-pack items keep their price and skip both
                    // floor checks.
                    if (sellWay == SellWay.SaleDel || uItem.itemInfo.itemcs_flag == "1") continue;//退货单据 零售特价打包 售价不变
                    //是本身售价最低价
                    decimal tmpQty = uItem.item_qty;
                    decimal tmpPrc = 0;
                    // The floor for unit A is lowsale_prc × quantity; for unit B it also
                    // multiplies by unit_factor, e.g. 2 × 12 × 3 = 72. Any other unit leaves the
                    // floor at 0, so it never triggers.
                    if (uItem.unit_type == "A")
                        tmpPrc = uItem.itemInfo.lowsale_prc * tmpQty;
                    else if (uItem.unit_type == "B")
                        tmpPrc = uItem.itemInfo.lowsale_prc * uItem.itemInfo.unit_factor * tmpQty;

                    // An amount below a positive floor shows a message and resets the row to the
                    // list price.
                    if (uItem.sale_amt < tmpPrc && tmpPrc > 0)
                    {
                        MessageBoxEx.Show("不能低于最低售价", "", false);
                        uItem.SpecType = "";
                        uItem.sale_prc = uItem.itemInfo.sale_prc;
                        uItem.sale_amt = tmpQty * uItem.sale_prc;
                    }
                    //参数控制低于进价售价
                    decimal inPrice = uItem.itemInfo.in_prc;
                    if (uItem.unit_type == "B")
                    {
                        inPrice = uItem.itemInfo.big_inprc;
                    }
                    if (uItem.sale_prc < inPrice)
                    {
                        // Setting lessinPrice decides what happens below purchase price: empty or
                        // "0" blocks the price and resets it, "1" accepts it, "2" asks Yes/No and
                        // resets on No. Any other value accepts it without a prompt.
                        string lessprice = BizSystem.GetValue(SysIds.lessinPrice);
                        if (string.IsNullOrEmpty(lessprice) || lessprice == "0")
                        {
                            MessageBoxEx.Show(FindForm(), "不能低于进价", "", false);
                            uItem.SpecType = "";
                            uItem.sale_prc = uItem.itemInfo.sale_prc;
                            uItem.sale_amt = tmpQty * uItem.sale_prc;
                        }
                        else if (lessprice == "1")
                        {
                            //原价
                        }
                        else if (lessprice == "2")
                        {
                            if (MessageBoxEx.Show(Frm, "低于进价销售,是否继续?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, false) == DialogResult.No)
                            {
                                uItem.SpecType = "";
                                uItem.sale_prc = uItem.itemInfo.sale_prc;
                                uItem.sale_amt = tmpQty * uItem.sale_prc;
                            }
                        }
                    }
                }

                // Totals are recomputed only after every matching row has been re-priced, and the
                // status bar then shows the edited row.
                StatisTotal(true);

                SetItemMsg(uItem.itemInfo, uItem.unit_type, uItem.sale_prc);
            }

        }

        /// <summary>
        /// 设置状态栏的信息
        /// </summary>
        /// <param name="item"></param>
        /// <param name="salePrc"></param>
        private void SetItemMsg(bi_item item, string unitType, decimal salePrc)
        {
            // For unit B the status bar shows big_barcode instead of item_barcode, with the price
            // at two decimals; nothing is shown if no StateMsg handler is attached.
            string name = item.item_name;
            string no = item.item_barcode;
            if (unitType == "B") no = item.big_barcode;
            if (StateMsg != null)
                StateMsg(string.Format("名称:【{0}】条码:【{1}】价格:￥:{2}", name, no, salePrc.ToString("F2")));
        }

        /// <summary>
        /// 获取客显示数据
        /// </summary>
        /// <returns></returns>
        public List<DisplayItemInfo> GetItemLst()
        {
            List<DisplayItemInfo> itemLst = new List<DisplayItemInfo>();
            // ShowItemInfo calls this from a background task. Control.Invoke runs the build on the
            // UI thread and blocks until it finishes, so itemLst is assigned before it is
            // returned.
            if (pnlSaleDetail.InvokeRequired)
            {
                pnlSaleDetail.Invoke(new System.Threading.ThreadStart(() =>
                {
                    itemLst = BuildDisplayItemList();
                }));
            }
            else
            {
                itemLst = BuildDisplayItemList();
            }
            return itemLst;
        }

        private List<DisplayItemInfo> BuildDisplayItemList()
        {
            List<DisplayItemInfo> itemLst = new List<DisplayItemInfo>();
            foreach (UserItemNew item in pnlSaleDetail.Controls.OfType<UserItemNew>())
            {
                // Inserting each row at index 0 gives a list in the reverse of
                // pnlSaleDetail.Controls order.
                itemLst.Insert(0, GetDisplayItemInfo(item));
            }
            return itemLst;
        }

        /// <summary>
        /// 构建客显数据实体
        /// </summary>
        /// <param name="tmp"></param>
        /// <returns></returns>
        private DisplayItemInfo GetDisplayItemInfo(UserItemNew tmp)
        {
            DisplayItemInfo item = new DisplayItemInfo();
            item.sort = tmp.Order;
            item.itemName = tmp.itemInfo.item_name;
            item.itemPrc = tmp.sale_prc.ToString("0.00");
            item.itemOrg = tmp.org_prc.ToString("0.00");
            item.itemUnit = tmp.unit;
            // In return mode, quantity and amount are shown as "-" followed by their absolute
            // value, whatever sign the row stores; quantities use three decimals and money two.
            if (sellWay == SellWay.SaleDel)
            {
                item.itemQty = "-" + Math.Abs(tmp.item_qty).ToString("0.000");
                item.itemAmt = "-" + Math.Abs(tmp.sale_amt).ToString("0.00");
            }
            else
            {
                item.itemQty = tmp.item_qty.ToString("0.000");
                item.itemAmt = tmp.sale_amt.ToString("0.00");
            }
            return item;
        }

        private void lblTotal_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // The display update runs on a Task, keeping the UI thread free. This catch only
                // sees errors from creating or starting the task; ShowItemInfo catches its own.
                var t = new System.Threading.Tasks.Task(() =>
                {
                    ShowItemInfo();
                });
                t.Start();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(USaleCard), ex);
            }
        }

        private void ShowItemInfo()
        {
            try
            {
                // The monitor on obShowAd makes overlapping updates run one at a time. While it is
                // held, GetItemLst waits on the UI thread through Invoke.
                System.Threading.Monitor.Enter(obShowAd);

                List<DisplayItemInfo> itemLst = GetItemLst();
                // Sends the rows with uTotalAmt.sale_amt as the total.
                ShowDisplay.ShowDisplayItem(itemLst, uTotalAmt.sale_amt);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(USaleCard), ex);
            }
            finally
            {
                System.Threading.Monitor.Exit(obShowAd);
            }
        }

        private void ChangeQty(UserItemNew uItem, bool isNoExit = true)
        {
            bi_item itemChaged = uItem.itemInfo;

            // The tiered spec-level mode is used only when the item has spec levels and the row is
            // in unit A; every other case falls to the quantity-price branch.
            SpecLevelResult specLevel = BizPrice.GetSpecLevelPrice(itemChaged);
            if (specLevel != null && specLevel.SpecLevels != null && uItem.unit_type == "A")
            {
                #region specLevel
                SalePriceRet priceRet = BizPrice.GetSalePrice(itemChaged, sheetNo, uItem.unit_type, vipType, isIntegral, 0, vipInfo, 0, false);
                // Items with a limited-quantity price, and retail special-pack items, keep their
                // current prices.
                if (priceRet.Limit_Type == 1 && priceRet.Limit_Qty > 0)
                {
                    return;
                }

                if (itemChaged?.itemcs_flag == "1")
                {
                    return;
                }
                // The original sale type is saved because priceRet.SaleType is overwritten for
                // each row and each piece below.
                string oldSaleType = priceRet.SaleType;
                List<UserItemNew> listUserNews = new List<UserItemNew>();
                foreach (UserItemNew item in pnlSaleDetail.Controls.OfType<UserItemNew>())
                {
                    if (item.itemInfo == null) continue;
                    // Candidates share the item id, are in unit A, allow discount (zk_flag "1")
                    // and are not special-pack items; in the HT trade they must also match colour
                    // and size.
                    bool flag = (item.itemInfo.item_id == uItem.itemInfo.item_id) && item.unit_type == "A" && item.itemInfo.zk_flag == "1" && item.itemInfo.itemcs_flag != "1";
                    if (SysPara.Trade == PosTrade.HT)
                    {
                        if (flag && item.colorId == uItem.colorId && item.cmId == uItem.cmId)
                        {
                            listUserNews.Add(item);
                        }
                    }
                    else
                    {
                        if (flag)
                        {
                            listUserNews.Add(item);
                        }
                    }
                }
                if (listUserNews.Count > 0)
                {
                    string IsMRP = BizSystem.GetValue(SysIds.IsMoneyRudPriceAmt);//设置张数，拆开计算
                    int effectQty = 0;
                    // Rows are taken in Order so that tier numbering runs across all of them;
                    // effectQty counts the pieces already priced.
                    listUserNews = listUserNews.OrderBy(p => p.Order).ToList();
                    foreach (UserItemNew item in listUserNews)
                    {
                        decimal maxRebPrice = 0;
                        decimal qty = Math.Abs(item.item_qty);
                        // Rows with less than one piece or a fractional quantity are skipped and
                        // do not advance effectQty.
                        if (qty < 1) continue;
                        if (Utils.ToIntEx(qty) != qty)//只计算整数买送商品
                        {
                            continue;
                        }
                        // Rows already typed "60" start with an empty sale type; the rest start
                        // from the original one.
                        priceRet.SaleType = item.SpecType == "60" ? string.Empty : oldSaleType;
                        // m is the piece's position across rows: a first row of 2 uses m = 1..2,
                        // and a following row of 3 uses m = 3..5.
                        for (int m = effectQty + 1; m <= qty + effectQty; m++)
                        {
                            decimal salePrice = itemChaged.sale_prc;//为零售价
                            // The base passed to the tier lookup is the retail price, or the
                            // member price when a member type is set and the price result had no
                            // sale type.
                            if (!string.IsNullOrWhiteSpace(vipType) && string.IsNullOrWhiteSpace(oldSaleType))
                            {
                                salePrice = priceRet.Price.Value;
                            }
                            decimal newDjPrice = BizCommon.GetSpecLevelPrice(specLevel.SpecLevels, salePrice, m, itemChaged.sale_prc);
                            // Each piece takes the tier price when it is below priceRet.Price and
                            // marks the sale type MJCX; otherwise it takes priceRet.Price.
                            // priceRet.Price must have a value here.
                            if (newDjPrice < priceRet.Price.Value)
                            {
                                salePrice = newDjPrice;
                                priceRet.SaleType = SpecCode.MJCX;
                            }
                            else
                            {
                                salePrice = priceRet.Price.Value;
                            }
                            maxRebPrice += salePrice;
                        }
                        // The unit price is the unrounded piece total divided by quantity; the
                        // total is then rounded to two decimals.
                        item.sale_prc = maxRebPrice / qty;
                        maxRebPrice = Utils.ToDecimal(Utils.ToStringAmtEx(maxRebPrice, 2));
                        // IsMoneyRudPriceAmt "2" or "12" rounds the amount through GetPosdecimal
                        // and records the difference in round_amt; for example, if 10.37 becomes
                        // 10.30, round_amt is 0.07. round_amt is left unchanged when rounding
                        // changes nothing.
                        if (IsMRP == "2" || IsMRP == "12")
                        {
                            decimal newAmt = BizPrice.GetPosdecimal(maxRebPrice);
                            newAmt = Utils.ToDecimal(Utils.ToStringAmtEx(newAmt, 2));
                            if (newAmt != maxRebPrice)
                            {
                                item.round_amt = maxRebPrice - newAmt;   //优惠
                            }
                            maxRebPrice = newAmt;
                        }
                        // Return sales store the amount as negative.
                        if (sellWay == SellWay.SaleDel)
                            item.sale_amt = -Math.Abs(maxRebPrice);
                        else
                            item.sale_amt = maxRebPrice;
                        item.SpecType = priceRet.SaleType;
                        effectQty += Utils.ToIntEx(qty);
                    }
                }
                #endregion
            }
            else
            {
                // Callers passing isNoExit false get no quantity pricing.
                if (!isNoExit) return;
                // Continues only for a nonzero item id, not a special pack (itemcs_flag "1"), not
                // item_flag "03", not item_flag "01" with zero price, and not a return sale;
                // everything else returns.
                if (!(!(itemChaged.itemcs_flag == "1") && !(itemChaged.item_flag == "03") &&
                    (!(itemChaged.item_flag == "01") || !(itemChaged.sale_prc == 0)) && itemChaged.item_id != 0) || sellWay == SellWay.SaleDel)
                {
                    return;
                }
                // The combined quantity from GetMoreQty is used for pricing only when
                // GetMoreNumPrice reports a quantity price; otherwise the price is looked up at
                // quantity 0.
                decimal itemQty = GetMoreQty(uItem);
                bool isMoID = BizPrice.GetMoreNumPrice(itemChaged, uItem.unit_type, itemQty);
                if (isMoID)//数量多价
                {
                    ChangeQtyMore(uItem, itemQty);
                }
                else
                {
                    ChangeQtyMore(uItem, 0);
                }
            }
        }

        public void ChangeQtyMore(UserItemNew uItem, decimal itemQty)
        {
            bi_item itemChaged = uItem.itemInfo;
            if (itemChaged != null)
            {
                // Prices the item at the given quantity; limited-quantity prices and special-pack
                // items leave the rows untouched.
                SalePriceRet priceRet = BizPrice.GetSalePrice(itemChaged, sheetNo, uItem.unit_type, vipType, isIntegral, itemQty, vipInfo, 0, false);
                if (priceRet.Limit_Type == 1 && priceRet.Limit_Qty > 0)
                {
                    return;
                }

                if (itemChaged?.itemcs_flag == "1")
                {
                    return;
                }
                List<UserItemNew> listUserNews = new List<UserItemNew>();
                bool IsBuy = false; //是否自动触发买送价格
                // A SaleMsg starting with "A" selects the buy-and-gift handling below.
                if (!string.IsNullOrWhiteSpace(priceRet.SaleMsg) && priceRet.SaleMsg.StartsWith("A"))
                {
                    IsBuy = true;
                }
                List<UserItemNew> userItems = GetSaleDetailItems();
                foreach (UserItemNew item in userItems)
                {
                    if (item.itemInfo.item_id == uItem.itemInfo.item_id)
                    {
                        #region 为空代表这一行是新加的

                        // Skipped: rows with both price and amount 0, and rows typed "31" or "30";
                        // discount-code rows are typed "31" in SechZKMItem.
                        if (item.sale_prc == 0 && item.sale_amt == 0 || item.SpecType == "31" || item.SpecType == "30") continue;
                        if (item.itemInfo.itemcs_flag == "1") continue;//零售特价打包商品退出 直接修改键盘 
                        //已输入数量多价
                        if (item.unit_type == uItem.unit_type && item.itemInfo.zk_flag == "1")
                        {
                            listUserNews.Add(item);
                        }
                        #endregion
                    }
                }
                if (listUserNews != null && listUserNews.Count > 0)
                {
                    foreach (UserItemNew item in listUserNews)
                    {
                        decimal qty = Math.Abs(item.item_qty);//数量
                        decimal saleAmt = item.sale_amt;//小计
                        decimal createPrice = item.org_prc;//原价
                        if (!IsBuy)//买送价格
                        {
                            // Rows fixed by total keep their amount and go back to the original
                            // price, and the quantity is derived from them: 25 ÷ 10 gives 2.5,
                            // rounded to three places away from zero.
                            if (item.IsChangeTotalPrice)
                            {
                                item.sale_amt = saleAmt;
                                item.sale_prc = createPrice;
                                item.item_qty = Math.Round(saleAmt / createPrice, 3, MidpointRounding.AwayFromZero);
                            }
                            else
                            {
                                // Rows marked isEighteen, or re-priced from such a row, keep their
                                // price and amount.
                                if (!item.isEighteen && !uItem.isEighteen)
                                {
                                    item.sale_prc = Utils.ToDecimal(priceRet.Price);
                                    // The amount is recomputed only when the new price differs
                                    // from org_prc; otherwise the old amount is kept so repeated
                                    // re-pricing does not build up rounding drift. qty is the
                                    // absolute quantity.
                                    if (createPrice - Utils.ToDecimal(priceRet.Price.Value) != 0)
                                        item.sale_amt = item.sale_prc * qty;
                                    else
                                        item.sale_amt = saleAmt;//保证价格偏移量不积累
                                }
                            }

                            item.is_integral = priceRet.Is_integral ? "1" : "0";

                            // Blank sale type or sheet number from the price result is stored as
                            // an empty string.
                            item.SpecType = string.IsNullOrWhiteSpace(priceRet.SaleType) ? "" : priceRet.SaleType;
                            item.SpecSheet = string.IsNullOrWhiteSpace(priceRet.SaleSheet_no) ? "" : priceRet.SaleSheet_no;
                        }
                        else   //设置赠送单元格相关属性
                        {
                            // In buy-and-gift mode, total-fixed rows lose their spec type and
                            // sheet; the others take the gift price, type, sheet and integral
                            // flag.
                            if (item.IsChangeTotalPrice)
                            {
                                item.sale_amt = saleAmt;
                                item.sale_prc = createPrice;
                                item.item_qty = Math.Round(saleAmt / createPrice, 3, MidpointRounding.AwayFromZero);
                                item.SpecType = "";
                                item.SpecSheet = "";
                            }
                            else
                            {
                                item.sale_prc = Utils.ToDecimal(priceRet.Price);
                                item.sale_amt = item.sale_prc * qty;
                                item.SpecType = priceRet.SaleType;
                                item.SpecSheet = priceRet.SaleSheet_no;
                                item.is_integral = priceRet.Is_integral ? "1" : "0";
                            }
                        }

                        // Every collected row finishes with BizPrice.ChangePrice at its new price
                        // and the same price result.
                        BizPrice.ChangePrice(item, item.sale_prc, false, priceRet);
                    }
                }
            }
        }

        public decimal GetItemQty(UserItemNew uItem)
        {
            decimal a = 0;
            // These four wrappers pass the row and listUserItem to the matching FrmCommonNew
            // method; GetMoreQty supplies the combined quantity used by ChangeQty.
            a = FrmCommonNew.GetItemQty(uItem, listUserItem);
            return a;
        }

        public decimal GetSameItemQty(UserItemNew uItem, bool haveSpec = false)
        {
            decimal a = 0;
            a = FrmCommonNew.GetSameItemQty(uItem, haveSpec, listUserItem);
            return a;
        }

        public decimal GetMSQty(UserItemNew uItem)
        {
            decimal a = 0;
            a = FrmCommonNew.GetMSQty(uItem, listUserItem);
            return a;
        }

        public decimal GetMoreQty(UserItemNew uItem)
        {
            decimal a = 0;
            a = FrmCommonNew.GetMoreQty(uItem, listUserItem);
            return a;
        }

        /// <summary>
        /// 处理折扣码商品
        /// </summary>
        /// <param name="zkm"></param>
        private void SechZKMItem(zkmModel zkm)
        {
            try
            {
                /**********************
                 * 当前_ItemNo为一折折扣码
                 * 需先获取折扣码对应的商品信息
                 * 然后生成折扣码商品行
                 * *******************/
                int itemId = zkm.item_id;
                // The code's item is looked up by id; if none is found, a message is shown and no
                // row is added.
                bi_item itemInfo = bizItemInfo.GetItemInfoItemId(Utils.ToStringEx(itemId));
                if (itemInfo == null)
                {
                    MessageBoxEx.Show(this.ParentForm, "折扣码:" + zkm.zk_barcode + "找不到商品", "", false);
                    return;
                }

                //手动配置的商品档案消息生成折扣码商品
                if (SysPara.BranchNo != "0000")
                {
                    SalePriceRet price = BizPrice.GetbranchPrice(itemInfo, "A");
                    if (price.bResult)
                    {
                        itemInfo.org_prc = Utils.ToDecimal(price.Price);
                        itemInfo.sale_prc = Utils.ToDecimal(price.Price);
                    }
                }

                // The new row is kept in the shared paenEx field and starts in unit A, linked to
                // the code, with a note naming the code.
                paenEx = new UserItemNew(UserItemNew.Style.Normal, itemInfo, null);
                paenEx.unit_type = "A";
                paenEx.zkm = zkm;
                paenEx.item_demo = "使用折扣码:" + zkm.zk_barcode;
                decimal salePrc = itemInfo.sale_prc;

                paenEx.org_prc = itemInfo.sale_prc;
                paenEx.round_amt = 0;
                // Type "31" keeps ChangeQtyMore from re-pricing the row.
                paenEx.SpecialType = "31";
                paenEx.SpecSheet = string.Empty;
                paenEx.SpecType = "31";

                // prc_zk "0" makes prc_zkrate a fixed price, and "1" makes it a multiplier (20 ×
                // 0.8 = 16); any other value keeps the sale price.
                if (zkm.prc_zk == "0")
                {
                    salePrc = zkm.prc_zkrate;
                }
                else if (zkm.prc_zk == "1")
                {
                    salePrc *= zkm.prc_zkrate;
                }

                string viptype = string.Empty;
                if (vipInfo != null)
                {
                    viptype = vipInfo.viptype_no;
                }
                SalePriceRet priceRet = BizPrice.GetZKPrice(SysPara.softid, sheetNo, itemInfo, viptype, "A", itemInfo.is_integral == "1", salePrc);
                // A successful GetZKPrice result of type "40" replaces the code price, unlinks the
                // code and types the row "40". It also cuts the 24 characters starting at "使用折扣码"
                // out of sale_memo.
                if (priceRet.bResult && priceRet.SaleType == "40")
                {
                    salePrc = Utils.ToDecimal(priceRet.Price);
                    paenEx.zkm = null;
                    paenEx.SpecialType = "40";
                    paenEx.SpecType = priceRet.SaleType;
                    string item_demo = Utils.ToStringEx(paenEx.sale_memo, true);
                    if (item_demo != "" && item_demo.Contains("使用折扣码"))
                    {
                        string temp = item_demo.Substring(item_demo.IndexOf("使用折扣码"), 24);
                        item_demo = item_demo.Replace(temp, "");
                    }
                    paenEx.sale_memo = item_demo;
                }

                // The row always sells one piece, with the amount rounded to two decimals.
                paenEx.item_qty = 1;
                paenEx.sale_prc = salePrc;
                paenEx.sale_prc1 = salePrc;
                paenEx.sale_amt = Utils.ToDecimal(Utils.ToStringAmtEx(salePrc, 2));
                paenEx.unit = itemInfo.unit_no;

                paenEx.ButtonGotColor = Color.FromArgb(250, 234, 200);
                paenEx.ButtonLostColor = Color.White;

                paenEx.BackColor = Color.White;
                paenEx.Width = pnlSaleDetail.Width + 2;
                // Row height scales with SH as 120 out of 1080.
                paenEx.Height = SH * 120 / 1080;
                paenEx.Dock = DockStyle.Top;
                paenEx.BorderType = DockStyle.Bottom;
                listUserItem.Add(paenEx);
                // Rebuilds the panel from the list: the entry at index k gets Order k + 1, so the
                // new last row has the highest number and is the only one Checked. Rows whose
                // stacked height (count − i) × height exceeds the panel are hidden, and controls
                // are added from newest to oldest.
                for (int i = 0; i < listUserItem.Count; i++)
                {
                    UserItemNew item = listUserItem[listUserItem.Count - i - 1];
                    item.Order = listUserItem.Count - i;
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
                        listUserItem[i].Visible = false;
                    }
                    else
                    {
                        pnlPage.Visible = false;
                    }
                    pnlSaleDetail.Controls.Add(item);
                }
                // The pager is shown only when all rows together are taller than the panel.
                if (listUserItem.Count * paenEx.Height > pnlSaleDetail.Height)
                {
                    pnlPage.Visible = true;
                }
                else
                {
                    pnlPage.Visible = false;
                }
                SetItemMsg(paenEx.itemInfo, paenEx.unit_type, paenEx.sale_prc);
                BizLog.AddLog(new pos_log() { item_id = itemId, sheet_no = sheetNo, oper_txt = "扫描商品，折扣码为：" + zkm.zk_barcode, oper_type = Utils.ToStringEx((int)LogOperType.Saling) });
                // With voice enabled, name, sub-number, quantity, price and amount are padded to
                // widths 40, 18, 6, 8 and 8 and sent as two lines.
                if (SysPara.Instance.setupVideoSet.IsVideo)//语音开 
                {
                    DJVideo bv = new DJVideo();
                    List<string> listVideo = new List<string>();
                    string item_name = bv.PaddingRight(itemInfo.item_name, 40);
                    string item_number = bv.PaddingRight(itemInfo.item_subno, 18);
                    string item_num = bv.PaddingRight(Utils.ToStringEx(paenEx.item_qty), 6);
                    string item_pricess = bv.PaddingRight(paenEx.sale_prc.ToString("F2"), 8);
                    string item_price = bv.PaddingRight(paenEx.sale_amt.ToString("F2"), 8);
                    listVideo.Add(item_name);
                    listVideo.Add(item_number + item_num + item_pricess + item_price);
                    bv.SendVideoMsg(Utils.ToStringEx((int)LogOperType.Saling), listVideo);
                }
                StatisTotal(true);
                //显示图片
                ShowDisplay.ShowDisplayImg(Utils.ToStringEx(itemId));
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
        }
        #region 折扣码
        /// <summary>
        /// 折扣码
        /// </summary>
        /// <param name="barCode"></param>
        /// <param name="txt"></param>
        /// <returns></returns>
        public bool ZKM<T>(string barCode, ref T txt) where T : TextBox
        {
            bool IsOk = false;
            try
            {
                // A failed lookup or a null record falls through and returns false without a
                // message.
                BizResultPlus<zkmModel> zkminfo = bizZKM.GetZKMInfo(barCode);

                if (((IResult)zkminfo).bResult)
                {
                    zkmModel zkm = zkminfo.Single;
                    if (zkm != null)
                    {
                        // Flag "0" is an item code: it is refused if any panel row already carries
                        // the same barcode. Otherwise SechZKMItem builds the row and true is
                        // returned, even if that method then showed a not-found message.
                        if (zkm.clsbrand_flag == "0")
                        {
                            bool blIsExist = false;
                            foreach (UserItemNew item in pnlSaleDetail.Controls.OfType<UserItemNew>())
                            {
                                if (item.zkm != null && item.zkm.zk_barcode == barCode)
                                {
                                    blIsExist = true;
                                    break;
                                }
                            }
                            //存在时提示折扣码已使用
                            if (blIsExist)
                            {
                                MessageBoxEx.Show(Frm, "折扣码：" + barCode + "已被使用", "", false);
                                txt.Text = "";
                                return IsOk;
                            }
                            //无对应折扣商品时，生成折扣商品
                            SechZKMItem(zkm);
                            IsOk = true;
                            return IsOk;
                        }
                        else if (zkm.clsbrand_flag == "1")//类别品牌
                        {
                            //获取选中的item
                            UserItemNew thisItem = GetCheckedItem();

                            // Orders with a userId set refuse this code before the row is
                            // examined.
                            if(!string.IsNullOrWhiteSpace(userId))
                            {
                                MessageBoxEx.Show(Frm, "此单为【我店】订单，不允许折扣！", "", false);
                                txt.Text = "";
                                return IsOk;
                            }
                            

                            // Special packs, zero-amount (gift) rows and rows that do not allow
                            // discount are refused, and the input box is cleared.
                            if (thisItem != null)
                            {
                                if (thisItem.itemInfo.itemcs_flag == "1")
                                {
                                    MessageBoxEx.Show(Frm, "零售特价打包不允许折扣！", "", false);
                                    txt.Text = "";
                                    return IsOk;
                                }
                               

                                //当前小计为零时提示不允许折扣
                                if (thisItem.sale_amt == 0)
                                {
                                    MessageBoxEx.Show(Frm, "赠送商品不允许折扣！", "", false);
                                    txt.Text = "";
                                    return IsOk;
                                }

                                //当前商品不允许折扣的提示
                                if (thisItem.itemInfo.zk_flag != "1")
                                {
                                    MessageBoxEx.Show(Frm, "商品不允许折扣！", "", false);
                                    txt.Text = "";
                                    return IsOk;
                                }

                                //按比例计算
                                if (!thisItem.IsScanAmt && !thisItem.isEighteen && thisItem.itemInfo.master_id <= 0)
                                {
                                    if (thisItem.item_qty == 1)
                                    {
                                        string inClsNo = thisItem.itemInfo.cls_no;
                                        if (inClsNo.StartsWith(zkm.clsbrand_no))//当前类别满足折扣类别
                                        {
                                            bool blIsExist = false;
                                            foreach (UserItemNew item in pnlSaleDetail.Controls.OfType<UserItemNew>())
                                            {
                                                if (item.zkm != null)
                                                {
                                                    // The checked row itself is ignored, so only a use
                                                    // of the barcode on another row counts as a repeat.
                                                    if (item.Order == thisItem.Order) continue;
                                                    if (item.zkm.zk_barcode == barCode)
                                                    {
                                                        blIsExist = true;
                                                        break;
                                                    }
                                                }
                                            }
                                            //存在时提示折扣码已使用
                                            if (blIsExist)
                                            {
                                                MessageBoxEx.Show(Frm, "折扣码：" + barCode + "已被使用", "", false);
                                                txt.Text = "";
                                                return IsOk;
                                            }
                                            //调用生成折扣的方法
                                            bizZKM.Calc(sheetNo, thisItem.Order, thisItem, zkminfo.Single);
                                            StatisTotal(true);
                                            barCode = "";
                                            IsOk = true;
                                            return IsOk;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Without a checked row, the user is told to scan the item first;
                                // the input box is not cleared on this path.
                                MessageBoxEx.Show(Frm, "类别折扣码，请先扫商品后，再扫折扣码！", "", false);
                                return false;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and the method returns false.
                Log.WriteLog(GetType(), ex);
            }
            return IsOk;
        }
        #endregion

    }
}
