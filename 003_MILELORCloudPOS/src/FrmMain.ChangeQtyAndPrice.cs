/*
 * Recalculates the prices and amounts of sale lines on the main POS form when a line's quantity or
 * price changes. ChangeQty either spreads tiered spec-level prices over every matching single-unit
 * line of the item, or hands off to ChangeQtyMore, which re-prices matching lines through
 * BizPrice.GetSalePrice with a quantity. btnChange_Click validates the checked lines, authorizes,
 * takes a manual price from FrmItemEdit, checks it against cost and minimum price, applies it to
 * the first checked line and then recomputes totals. ChangePrice re-prices one line from the
 * pricing service with the same cost and minimum checks, then calls ChangeQty. All of them read
 * and write the UserItem controls in pnlSaleDetail and use the shared vipType, vipInfo, isIntegral
 * and sellWay state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Printing;

using MILELOR.Utility;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.ResourcesEx;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Pay;



namespace MILELOR.Cloud.POS
{
    public partial class FrmMain : MILELOR.Cloud.POS.Pub.FrmBase
    {
        #region InputMeargin 录入扫描方式销售

        #region 修改销售数量
        /// <summary>
        /// Takes one of two branches: tiered pricing when the item has spec levels and the line is
        /// unit A, otherwise quantity-based pricing for unit B lines, item_flag "03", itemcs_flag
        /// "1" or item_id 0 outside refunds. Any other case changes nothing.
        /// </summary>
        private void ChangeQty(UserItem uItem)
        {
            bi_item info = uItem.itemInfo;
            // The tiered branch runs only when this result carries SpecLevels.
            SpecLevelResult specInfo = BizPrice.GetSpecLevelPrice(info);
            

            if (specInfo != null && specInfo.SpecLevels != null && uItem.unit_type == BizCommon.UnitType.A)  //如果是单品，要修改数量
            {
                if (info?.itemcs_flag == "1")
                {
                    return;  
                }
                // 成本后重算价格
                SalePriceRet priceRet = BizPrice.GetSalePrice(info, uItem.unit_type, vipType, isIntegral, 0, vipInfo);
                // The loop below overwrites priceRet.SaleType for each line, so the type as first
                // returned is saved here and reused as each line's starting value.
                string oldSpecType = priceRet.SaleType;

                List<UserItem> listU = new List<UserItem>();
                // Collects the item's unit-A lines that allow discount (zk_flag "1") and are not
                // itemcs_flag "1". In the Fruit trade, colorId and cmId must also match, so each
                // variant is tiered on its own.
                foreach (Control oCtrl in pnlSaleDetail.Controls)
                {
                    if (oCtrl is UserItem)
                    {
                        if (SysPara.Trade == PosTrade.Fruit)
                        {
                            if ((oCtrl as UserItem).itemInfo.item_id == uItem.itemInfo.item_id
                               && (oCtrl as UserItem).colorId == uItem.colorId && (oCtrl as UserItem).cmId == uItem.cmId
                                && (oCtrl as UserItem).unit_type == BizCommon.UnitType.A
                                && (oCtrl as UserItem).itemInfo.zk_flag == "1"
                                && (oCtrl as UserItem).itemInfo?.itemcs_flag != "1")
                            {
                                listU.Add(oCtrl as UserItem);
                            }
                        }
                        else
                        {
                            if ((oCtrl as UserItem).itemInfo.item_id == uItem.itemInfo.item_id
                                && (oCtrl as UserItem).unit_type == BizCommon.UnitType.A
                                && (oCtrl as UserItem).itemInfo.zk_flag == "1"
                                && (oCtrl as UserItem).itemInfo?.itemcs_flag != "1")
                            {
                                listU.Add(oCtrl as UserItem);
                            }
                        }
                    }
                }
                if (listU != null && listU.Count > 0)
                {
                    // Running count of units already priced on earlier lines, so tier positions
                    // continue across lines. For example, with a first line of qty 2 and a second
                    // of qty 3, the first uses positions 1–2 and the second 3–5.
                    int tempNum = 0;
                    // Sorting by Order fixes which line gets the early tier positions.
                    listU = listU.OrderBy(p => p.Order).ToList();
                    foreach (UserItem item in listU)
                    {
                        decimal totalPrc;
                        totalPrc = 0;
                        // Absolute value lets negative refund quantities be tiered. Lines under 1
                        // are skipped unchanged and do not advance tempNum.
                        decimal itemQty = Math.Abs(item.item_qty);
                        if (itemQty < 1)
                        {
                            continue;
                        }
                        //先只处理单数，有零数的按正价来
                        if (((decimal)itemQty.ToIntEx()) != itemQty)
                        {
                            continue;
                        }
                        // A line already marked "60" starts with an empty type, and any other line
                        // starts from oldSpecType. Either way it ends as "60" if any of its
                        // positions gets the lower tier price.
                        priceRet.SaleType = item.SpecType == "60" ? string.Empty : oldSpecType;
                        for (int i = tempNum + 1; i <= itemQty + tempNum; i++)
                        {
                            decimal tempPrice = info.sale_prc;
                            // The base is the item's sale_prc, except for a VIP with no other sale
                            // type, where the computed price is used as the base.
                            if (!string.IsNullOrWhiteSpace(vipType) && string.IsNullOrWhiteSpace(oldSpecType))
                            {
                                tempPrice = (decimal)priceRet.Price;
                            }
                            // Each unit position i is priced separately, and the tier price is
                            // taken only when it is below the normal price. For example, with a
                            // normal price of 10 and tiers giving 10, 10, 8 for positions 1–3, the
                            // total for qty 3 is 28.
                            decimal price = MILELOR.Cloud.POS.BLL.BizCommon.GetSpecLevelPrice(specInfo.SpecLevels, tempPrice, i);
                            if (price < (decimal)priceRet.Price)
                            {
                                tempPrice = price;
                                priceRet.SaleType = "60";
                            }
                            else
                            {
                                tempPrice = (decimal)priceRet.Price;
                            }
                            totalPrc += tempPrice;
                        }
                        // In refund mode the amount is forced negative whatever sign totalPrc has.
                        if (sellWay == SellWay.Refund)
                        {
                            item.sale_amt = -(Math.Abs(totalPrc));
                        }
                        else
                        {
                            item.sale_amt = totalPrc;
                        }
                        // The stored price is the average unit price, for example 28 / 3 ≈ 9.33.
                        item.sale_prc = totalPrc / itemQty;
                        item.SpecType = priceRet.SaleType;
                        tempNum = tempNum + itemQty.ToIntEx();
                    }
                }
            }
            else if ((uItem.unit_type == BizCommon.UnitType.B || info.item_flag == "03" || info.itemcs_flag == "1" || info.item_id == 0) && sellWay != SellWay.Refund)
            {
                decimal itemQty = GetMoreQty(uItem);
                // A price change at this quantity passes the quantity on. Otherwise ChangeQtyMore
                // re-prices with quantity 0, the same quantity the tiered branch uses.
                // ChangeQtyMore returns at once for itemcs_flag "1" items.
                bool priceChanged = BizPrice.GetMoreNumPrice(info, BizCommon.UnitType.A, itemQty);
                if (priceChanged)
                {
                    ChangeQtyMore(uItem, itemQty);
                }
                else
                {
                    ChangeQtyMore(uItem, 0);
                }
            }
        }
        /// <summary>
        /// Re-prices each unit-A, discountable line of the item with GetSalePrice at itemQty, then
        /// pushes each new price through BizPrice.ChangePrice with false, whereas the manual change
        /// in btnChange_Click passes true. Lines are matched to uItem by item_id only, so a unit-B
        /// uItem still re-prices the item's unit-A lines.
        /// </summary>
        public void ChangeQtyMore(UserItem uItem, decimal itemQty)
        {
            bi_item info = uItem.itemInfo;
            if (info != null)
            {
                if (info?.itemcs_flag == "1")
                {
                    return;
                }
                // 成本后重算价格
                SalePriceRet priceRet = BizPrice.GetSalePrice(info, uItem.unit_type, vipType, isIntegral, itemQty, vipInfo);
                List<UserItem> listU = new List<UserItem>();
                bool isMoreNum = false;//是否批量促销
                if (!string.IsNullOrWhiteSpace(priceRet.SaleMsg) && priceRet.SaleMsg.StartsWith("A"))//是否批量促销
                {
                    isMoreNum = true;
                }
                foreach (Control oCtrl in pnlSaleDetail.Controls)
                {
                    if (oCtrl is UserItem)
                    {
                        // Skips lines of other items, free lines whose price and amount are both
                        // zero, and lines typed "31" or "30". btnChange_Click marks manually
                        // priced lines "30", so those lines are left alone here.
                        if (((UserItem)oCtrl).itemInfo.item_id != uItem.itemInfo.item_id) continue;
                        UserItem item = oCtrl as UserItem;
                        if ((item.sale_prc == 0 && item.sale_amt == 0) || item.SpecType == "31" || item.SpecType == "30") continue;//如果屏蔽掉30号进来，那么整条记录将只会执行改价,不会执行后面的改数量促销，如屏蔽30，那么A数量等于1，会执行重量促销。
                        if (item.itemInfo.itemcs_flag == "1")
                        {
                            continue;
                        }
                        if ((oCtrl as UserItem).itemInfo.item_id == uItem.itemInfo.item_id
                                && (oCtrl as UserItem).unit_type == BizCommon.UnitType.A
                                && (oCtrl as UserItem).itemInfo.zk_flag == "1")
                        {
                            listU.Add(oCtrl as UserItem);
                        }
                    }
                }
                if (listU != null && listU.Count > 0)
                {
                    foreach (UserItem item in listU)
                    {
                        decimal itemQty2 = Math.Abs(item.item_qty);
                        // The amount and org_prc are kept before any change, for lines whose total
                        // was fixed by hand.
                        decimal oldSaleTotal = item.sale_amt;
                        decimal org_prc = item.org_prc;
                        //如果是商品数量促销后，需重新计算售价
                        if (!isMoreNum)//商品数量促销
                        {
                            // A line with a changed total keeps that total and derives the
                            // quantity from org_prc, rounded to 3 decimals away from zero. For
                            // example, an amount of 10 at org_prc 4 gives qty 2.5.
                            if (item.IsChangeTotalPrice)
                            {
                                item.sale_amt = oldSaleTotal;
                                item.sale_prc = org_prc;
                                item.item_qty = Math.Round(oldSaleTotal / org_prc, 3, MidpointRounding.AwayFromZero);
                            }
                            else
                            {
                                // Otherwise the amount is the new price times the absolute
                                // quantity.
                                item.sale_prc = priceRet.Price.ToDecimal();
                                item.sale_amt = item.sale_prc * itemQty2;
                            }
                            
                            // Blank sale type and sheet values are stored as empty strings.
                            item.SpecType = string.IsNullOrWhiteSpace(priceRet.SaleType) ? "" : priceRet.SaleType;
                            item.SpecSheet = string.IsNullOrWhiteSpace(priceRet.SaleSheet_no) ? "" : priceRet.SaleSheet_no;
                        }
                        else//重量促销
                        {
                            // Unlike the branch above, a fixed-total line here also clears its
                            // type and sheet.
                            if (item.IsChangeTotalPrice)
                            {
                                item.sale_amt = oldSaleTotal;
                                item.sale_prc = org_prc;
                                item.item_qty = Math.Round(oldSaleTotal / org_prc, 3, MidpointRounding.AwayFromZero);
                                item.SpecType = "";
                                item.SpecSheet = "";
                            }
                            else
                            {
                                item.sale_prc = priceRet.Price.ToDecimal();
                                item.sale_amt = item.sale_prc * itemQty2;
                                //这个重量促销，如果让A数量改过一次，就必须能在重新录入的时候恢复正价。
                                item.SpecType = priceRet.SaleType;
                                item.SpecSheet = priceRet.SaleSheet_no;
                            }
                        }
                        // Applied per line after its price, amount and type are set.
                        BizPrice.ChangePrice(item, item.sale_prc, false);
                        
                    }
                }
            }
        }
        #endregion
        #region 修改价格
        /// <summary>
        /// A first pass over the checked lines aborts the whole action if any of them is
        /// itemcs_flag "1", is a weighed item while elenumChangePrice is "0", or has a zero amount.
        /// After authorization and the dialog, only the first checked line gets the new price.
        /// </summary>
        private void btnChange_Click(object sender, EventArgs e)
        {
            decimal changePrice, alloPrice;
            alloPrice = 0;

            foreach (Control ctrl in pnlSaleDetail.Controls)
            {
                if (ctrl is UserItem)
                {
                    if ((ctrl as UserItem).Checked)
                    {
                        if ((ctrl as UserItem).itemInfo.itemcs_flag == "1")
                        {
                            MessageBoxEx.Show(this, "零售特价打包不允许改价！", "", false);
                            return;
                        }

                        if ((ctrl as UserItem).itemInfo.item_flag == ItemType.称重样式)
                        {
                            string value = BizSystem.GetValue("elenumChangePrice");
                            if (value == "0")
                            {
                                MessageBoxEx.Show("称重产品不允许改价", "", false);
                                return;
                            }

                        }
                        if ((ctrl as UserItem).sale_amt == 0)
                        {
                            MessageBoxEx.Show(this, "赠送商品不允许改价！", "", false);
                            return;
                        }
                    }
                }
            }
            FrmItemEdit frmPrice = new FrmItemEdit(OperType.Edit, null, "");
            try
            {
                isListen = false;
                // The authorization code comes from the dialog's Tag. Returning here still
                // disposes the dialog in finally.
                bool istrue = AuthOper.Authorized(frmPrice.Tag.ToStringEx());
                if (!istrue)
                {
                    return;
                }
                frmPrice.TopMost = true;
                frmPrice.StartPosition = FormStartPosition.Manual;
                frmPrice.StartPosition = FormStartPosition.CenterScreen;
                frmPrice.Text = "修改价格";
                if (frmPrice.ShowDialog() == DialogResult.Yes)
                {
                    foreach (Control ctrl in pnlSaleDetail.Controls)
                    {
                        if (ctrl is UserItem)
                        {
                            if ((ctrl as UserItem).Checked)
                            {
                                //按单品计算进价
                                var itemid = (ctrl as UserItem).itemInfo.item_id;
                                // Cost uses in_prc for unit A and big_inprc for unit B, each
                                // passed through GetInPriceOfBranch. For other unit types,
                                // alloPrice keeps its value of 0.
                                ItemPrice pinfo = BizPrice.GetInPrice(itemid);
                                if ((ctrl as UserItem).unit_type == BizCommon.UnitType.A)
                                {
                                    alloPrice = BizCommon.GetInPriceOfBranch(
                                              BizCommon.UnitType.A, (ctrl as UserItem).itemInfo.item_id, pinfo.in_prc);
                                }
                                else if ((ctrl as UserItem).unit_type == BizCommon.UnitType.B)
                                {
                                    alloPrice = BizCommon.GetInPriceOfBranch(
                                               BizCommon.UnitType.B, (ctrl as UserItem).itemInfo.item_id, pinfo.big_inprc);
                                }


                                // A price of 0 needs the extra "AE" authorization and skips the
                                // cost, minimum and refund checks.
                                if (frmPrice.Result == 0)
                                {
                                    //按单品销售金额进行权限判断
                                    bool authOk = AuthOper.Authorized("AE");
                                    if (!authOk)
                                    {
                                        return;
                                    }

                                }
                                else
                                {
                                    // Prices above 10000 need confirmation, with No as the default
                                    // button.
                                    if (frmPrice.Result > 10000)
                                    {
                                        if (MessageBoxEx.Show(this, "修改销售价格大于1万是否继续？", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                                        {
                                            return;
                                        }
                                    }
                                    //根据进价判断销售价
                                    if (frmPrice.Result < alloPrice)
                                    {

                                        // The lessinPrice setting decides what happens below cost:
                                        // empty or "0" blocks, "2" asks, and "1" or any other
                                        // value lets the price through silently.
                                        string lessinPrice = BizSystem.GetValue("lessinPrice");
                                        if (string.IsNullOrEmpty(lessinPrice) || lessinPrice == "0")
                                        {
                                            MessageBoxEx.Show("不能低于进价", "", false);
                                            return;
                                        }
                                        else if (lessinPrice == "1")
                                        {
                                        }
                                        else if (lessinPrice == "2")
                                        {
                                            DialogResult result = MessageBoxEx.Show(this, "低于进价销售,是否继续?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                                            if (result == DialogResult.No)
                                            {
                                                return;
                                            }
                                        }
                                    }

                                    //判断最低售价.......................................
                                    decimal lowsale_prc = 0;
                                    // For the big unit the minimum is scaled by unit_factor, for
                                    // example 2 × 12 = 24. A minimum of 0 means no check.
                                    if ((ctrl as UserItem).unit_type == BizCommon.UnitType.A) lowsale_prc = (ctrl as UserItem).itemInfo.lowsale_prc;
                                    else if ((ctrl as UserItem).unit_type == BizCommon.UnitType.B) lowsale_prc = (ctrl as UserItem).itemInfo.lowsale_prc * (ctrl as UserItem).itemInfo.unit_factor;
                                    if (frmPrice.Result < lowsale_prc && lowsale_prc > 0)
                                    {
                                        MessageBoxEx.Show("不能低于最低售价", "", false);
                                        return;
                                    }

                                    // During a refund with isNoPayRet set, the price may not
                                    // exceed the item's sale_prc in absolute value.
                                    if (sellWay == SellWay.Refund && isNoPayRet && Math.Abs(frmPrice.Result) > Math.Abs((ctrl as UserItem).itemInfo.sale_prc))
                                    {
                                        MessageBoxEx.Show(this, "按单退货价格不能大于原销售价格！", "", false);
                                        return;
                                    }

                                }
                                changePrice = frmPrice.Result;

                                // The "30" mark makes ChangeQtyMore skip this line later.
                                BizPrice.ChangePrice(ctrl as UserItem, changePrice, true);
                                (ctrl as UserItem).SpecType = "30";
                                // The log records the line's sale_prc after the change and
                                // itemInfo.sale_prc as the original price.
                                BizLog.AddLog(new pos_log()
                                {
                                    oper_type = ((int)OperType.Change).ToStringEx(),
                                    item_id = (ctrl as UserItem).itemInfo.item_id, //商品id
                                    sheet_no = this.sheetNo,
                                    oper_txt = "改价为：" + (ctrl as UserItem).sale_prc + " ，原价：" + (ctrl as UserItem).itemInfo.sale_prc
                                });
                                if (SysPara.Instance.setupVideoSet.IsVideo)
                                {
                                    DJVideo video = new DJVideo();
                                    string price2;
                                    price2 = "将商品," + "货号(" + (ctrl as UserItem).itemInfo.item_subno + ")" + "价格改为:" + (ctrl as UserItem).sale_prc;
                                    // The message is centered to a width of 40 before it is sent.
                                    price2 = video.PaddingCenter(price2, 40);
                                    List<string> list_msg = new List<string>();
                                    list_msg.Add(price2);
                                    video.SendVideoMsg(((int)OperType.Change).ToStringEx(), list_msg);
                                }
                                // The entry in listUserItem with the same Order gets the same mark
                                // and loses its sheet.
                                UserItem itemR = listUserItem.FirstOrDefault(t => t.Order == (ctrl as UserItem).Order);
                                if (itemR != null)
                                {
                                    itemR.SpecType = "30";
                                    itemR.SpecSheet = "";
                                }
                                // Only the first checked line is changed.
                                break;
                            }
                        }
                    }
                    // Totals are recomputed only when the dialog returned Yes.
                    StatisTotal();
                }
            }
            finally
            {
                // Runs on every exit, including the early returns.
                if (frmPrice != null) frmPrice.Dispose();
            }
        }
        /// <summary>
        /// Re-prices one line from GetSalePrice using the line's extra quantity and EditPrice. It
        /// applies the result only when the price drops or the VIP is being cancelled, then runs
        /// ChangeQty on top. For item_flag "03", itemInfo.sale_prc is set to org_prc during the
        /// lookup and old_prc is written back at the end.
        /// </summary>
        private void ChangePrice(UserItem uItem, string vipType)
        {
            decimal xamount;
            string MoneyRudPriceAmt = BizSystem.GetValue("IsMoneyRudPriceAmt");
            decimal old_prc = uItem.itemInfo.sale_prc;
            var info = uItem.itemInfo;
            if (uItem.itemInfo.item_flag == "03")
            {
                info.sale_prc = uItem.org_prc;
            }
            decimal qty = GetMoreQty(uItem);
            SalePriceRet priceRet = BizPrice.GetSalePrice(info, uItem.unit_type, vipType, isIntegral, qty, vipInfo, uItem.EditPrice);
            // For itemcs_flag "1" items the amount is the price itself, not the price times the
            // quantity.
            if (uItem.itemInfo.itemcs_flag == "1")
            {
                xamount = (decimal)priceRet.Price;

            }
            else
            {
                xamount = (decimal)priceRet.Price * uItem.item_qty;
            }
            string eleIsDouPrice = BizSystem.GetValue("eleIsDouPrice");
            // With eleIsDouPrice "1", a weighed item that is not itemcs_flag "1" has its amount
            // doubled.
            if (uItem.itemInfo.item_flag == ItemType.称重样式 && eleIsDouPrice == "1" && uItem.itemInfo.itemcs_flag != "1")
            {
                xamount = xamount * 2;
            }
            // With IsMoneyRudPriceAmt "2", the amount becomes GetPosdecimal's value and the
            // difference goes to round_amt. For example, if 10.37 becomes 10.3, round_amt is 0.07.
            if (MoneyRudPriceAmt == "2")
            {
                decimal l = BizPrice.GetPosdecimal(xamount);
                if (l != xamount)
                {
                    uItem.round_amt = xamount - l;
                }
                else
                {
                    uItem.round_amt = 0;
                }
                xamount = l;
            }

            // Non-discount items, and itemcs_flag "1" items unless SaleType is "40", keep their
            // price and skip ChangeQty. is_integral and Update still run for them.
            if (uItem.itemInfo.zk_flag == "0" || (uItem.itemInfo.itemcs_flag == "1" && priceRet.SaleType != "40")) //商品不折扣，不改价格
            {

            }
            else
            {
                // A higher computed price is applied only when isCancelVip is set.
                if ((decimal)priceRet.Price < uItem.sale_prc || isCancelVip)
                {
                    //根据进价判断修改的销售价
                    decimal alloPrice;
                    alloPrice = 0;
                    var itemid = uItem.itemInfo.item_id;
                    ItemPrice pinfo = BizPrice.GetInPrice(itemid);
                    if (uItem.unit_type == BizCommon.UnitType.A)
                    {
                        alloPrice = BizCommon.GetInPriceOfBranch(
                                  BizCommon.UnitType.A, uItem.itemInfo.item_id, pinfo.in_prc);
                    }
                    else if (uItem.unit_type == BizCommon.UnitType.B)
                    {
                        alloPrice = BizCommon.GetInPriceOfBranch(
                                   BizCommon.UnitType.B, uItem.itemInfo.item_id, pinfo.big_inprc);
                    }

                    // Same lessinPrice rules as the manual change, but a rejection also clears the
                    // line's SpecType.
                    if ((decimal)priceRet.Price < alloPrice)
                    {
                        string lessinPrice = BizSystem.GetValue("lessinPrice");
                        if (string.IsNullOrEmpty(lessinPrice) || lessinPrice == "0")
                        {
                            MessageBoxEx.Show("不能低于进价", "", false);
                            uItem.SpecType = "";
                            return;
                        }
                        else if (lessinPrice == "1")
                        {
                        }
                        else if (lessinPrice == "2")
                        {
                            DialogResult result = MessageBoxEx.Show(this, "低于进价销售,是否继续?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                            if (result == DialogResult.No)
                            {
                                uItem.SpecType = "";
                                return;
                            }
                        }
                    }

                    //判断最低售价.......................................
                    decimal lowsale_prc = 0;
                    if (uItem.unit_type == BizCommon.UnitType.A) lowsale_prc = uItem.itemInfo.lowsale_prc;
                    else if (uItem.unit_type == BizCommon.UnitType.B) lowsale_prc = uItem.itemInfo.lowsale_prc * uItem.itemInfo.unit_factor;
                    // A price under a non-zero minimum, scaled by unit_factor for the big unit,
                    // leaves the line unchanged.
                    if ((decimal)priceRet.Price < lowsale_prc && lowsale_prc > 0)
                    {
                        MessageBoxEx.Show("不能低于最低售价", "", false);
                        return;
                    }

                    uItem.sale_prc = (decimal)priceRet.Price;
                    uItem.sale_amt = xamount;
                    uItem.SpecType = priceRet.SaleType;
                    uItem.SpecSheet = priceRet.SaleSheet_no;
                }

                // Tiered or quantity pricing may then overwrite the price and amount set just
                // above.
                ChangeQty(uItem);

            }
            uItem.is_integral = priceRet.Is_integral;
            // Writes back the sale_prc overwritten for item_flag "03" before the line is redrawn.
            uItem.itemInfo.sale_prc = old_prc;
            uItem.Update();
        }
        #endregion
        #endregion
    }
}
