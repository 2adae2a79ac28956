/*
 * Recalculates the prices of sale lines on the POS main form, and handles the cashier's manual
 * price change and the pay button. ChangePrice asks BizPrice for the current promotional or member
 * price, checks it against the purchase price and the lowest sale price, applies amount rounding
 * and writes the result to the line. Unless the package or max-discount path applies, it then
 * calls ChangeQty, which applies tiered per-piece prices or hands off to ChangeQtyMore for
 * multi-quantity prices. All three work over the UserItem controls in pnlSaleDetail and the form's
 * sheetNo, vipType, vipInfo and sellWay. btnChange_Click marks a manually priced line with
 * SpecType "30", which ChangeQtyMore then leaves alone.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Tools;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using MILELOR.Cloud.Service;
using System.Windows.Forms;
using MILELOR.DBUtility;
using MILELOR.Cloud.POS.Pay;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMainAI : FrmBase
    {
     
        #region 加载数据

        /// <summary>
        /// 档号改变后触发
        /// </summary>
        /// <param name="uItem"></param>
        /// <param name="isNoExit">false:按数量更改价格后，触发 true:按档号更改价格后，触发</param>
        private void ChangeQty(UserItem uItem, bool isNoExit = true)
        {
            // Reprices every matching line of the same item after a quantity or tier change,
            // either by tiered per-piece prices (small unit "A" only) or, through ChangeQtyMore,
            // by multi-quantity prices.
            var itemInfo = uItem.itemInfo;
            var payCode = string.Empty;
            var isInt = string.Empty;
            //处理商品变成第二件在世击价格，替换价格
            var dtSpec = BizPrice.GetSpecLevelPrice(itemInfo);
            if (dtSpec != null && dtSpec.SpecLevels != null && uItem.unit_type == "A")
            {
                // Baseline price looked up with quantity 0. A limited-quantity promotion
                // (Limit_Type 1 with a positive Limit_Qty) or a package item ends the method with
                // no line changed.
                var priceOld = BizPrice.GetSalePrice(itemInfo, sheetNo, uItem.unit_type, vipType, isIntegral, 0, vipInfo, 0, false);
                if (priceOld.Limit_Type == 1 && priceOld.Limit_Qty > 0)
                {
                    return;
                }
                if (itemInfo?.itemcs_flag == "1")
                {
                    return;
                }
                isInt = priceOld?.Is_integral == true ? "1" : "0";
                // The original sale type is kept aside because priceOld.SaleType is overwritten
                // for each line in the loop below.
                string orginSpecSheet = priceOld.SaleType;
                // 查询已录入的同一个商品
                var userItems = new List<UserItem>();
                // Lines are collected across the whole panel, not just the changed one. In the
                // garment trade, a line must also match colour and size ids. Only discountable
                // (zk_flag "1"), non-package, unit "A" lines count.
                foreach (var ui in pnlSaleDetail.Controls.OfType<UserItem>())
                {
                    if (SysPara.Trade == PosTrade.Garment)
                    {
                        if (ui.itemInfo.item_id == uItem.itemInfo.item_id && ui.colorId == uItem.colorId &&
                            ui.cmId == uItem.cmId && ui.unit_type == "A" && ui.itemInfo.zk_flag == "1" &&
                            ui.itemInfo?.itemcs_flag != "1")
                        {
                            userItems.Add(ui);
                        }
                    }
                    else
                    {
                        if (ui.itemInfo.item_id == uItem.itemInfo.item_id && ui.unit_type == "A" &&
                            ui.itemInfo.zk_flag == "1" && ui.itemInfo?.itemcs_flag != "1")
                        {
                            userItems.Add(ui);
                        }
                    }
                }
                if (userItems != null && userItems.Count > 0)
                {
                    string money = BizSystem.GetValue(SysIds.IsMoneyRudPriceAmt);
                    int startValueIndex = 0;
                    //排序以判断那几个需要享受促销价格
                    userItems = userItems.OrderBy(p => p.Order).ToList();
                    foreach (UserItem dr in userItems)
                    {
                        decimal newPrice = 0;
                        // Lines with a quantity below 1 or a fractional quantity are skipped. They
                        // keep their price and do not advance startValueIndex, so later lines take
                        // the tier numbers they would have used.
                        var i = Math.Abs(dr.item_qty);
                        if (i < 1)
                            continue;
                        if (Utils.ToIntEx(i) != i) //是整数情况+小数情况
                            continue;
                        // A line already on tiered pricing (MJCX) starts from an empty sale type;
                        // any other line starts from the original promotion type. A lower tier
                        // price found below then switches it to MJCX.
                        priceOld.SaleType = dr.SpecType == SpecCode.MJCX ? string.Empty : orginSpecSheet; //避免在上面循环时影响
                        // k is the piece's running number across all matching lines. With two
                        // lines of quantity 2 and 1, the first prices pieces 1 and 2 and the
                        // second prices piece 3.
                        for (var k = startValueIndex + 1; k <= i + startValueIndex; k++)
                        {
                            decimal nwPrice = itemInfo.sale_prc;
                            // With a member type and no promotion in force, the member price is
                            // the base for the tier calculation; otherwise the item's list price
                            // is.
                            if (!string.IsNullOrWhiteSpace(vipType) && string.IsNullOrWhiteSpace(orginSpecSheet))
                            {
                                nwPrice = priceOld.Price.Value;
                            }
                            var dprice = BizCommon.GetSpecLevelPrice(dtSpec.SpecLevels, nwPrice, k, itemInfo.sale_prc);
                            // Each piece takes the tier price only when it is below the baseline.
                            // For example, if the tier price is 10 for piece 1 and 5 for piece 2
                            // against a baseline of 10, the pieces cost 10 and 5.
                            if (dprice < priceOld.Price.Value)
                            {
                                nwPrice = dprice;
                                priceOld.SaleType = SpecCode.MJCX;
                            }
                            else
                            {
                                nwPrice = priceOld.Price.Value;
                            }
                            newPrice += nwPrice;
                        }

                        // The unit price is the unrounded average, e.g. (10 + 5) / 2 = 7.5. The
                        // amount is then rounded to two decimals.
                        dr.sale_prc = newPrice / i;
                        newPrice = Utils.ToDecimal(Utils.ToStringAmtEx(newPrice, 2));
                        // Settings "2" and "12" apply POS amount rounding. The difference between
                        // the two-decimal amount and the rounded amount is kept in round_amt, e.g.
                        // 15.37 rounded to 15.30 stores 0.07.
                        if (money == "2" || money == "12")
                        {
                            decimal checkPrice = BizPrice.GetPosdecimal(newPrice);
                            checkPrice = Utils.ToDecimal(Utils.ToStringAmtEx(checkPrice, 2));
                            if (checkPrice != newPrice)
                            {
                                dr.round_amt = newPrice - checkPrice;
                            }
                            newPrice = checkPrice;
                        }
                        // Return sales always carry a negative amount, whatever the sign of the
                        // computed total.
                        if (sellWay == SellWay.Return)
                        {
                            dr.sale_amt = -Math.Abs(newPrice);
                        }
                        else
                        {
                            dr.sale_amt = newPrice;
                        }
                        dr.SpecType = priceOld.SaleType;
                        // The next line's tier numbering continues after this line's pieces.
                        startValueIndex += Utils.ToIntEx(i);
                    }
                }
            }
            else
            {
                // With isNoExit false, the multi-quantity path is skipped. ChangePrice passes
                // whether the item has any multi-quantity price here.
                if (!isNoExit) return;
                //按数量更改价格
                if (!(itemInfo.itemcs_flag == "1" || itemInfo.item_flag == "03" || (itemInfo.item_flag == "01" && itemInfo.sale_prc == 0) || itemInfo.item_id == 0) && sellWay != SellWay.Return)
                {
                    // Package items, item_flag "03", weighed "01" items with a zero price, items
                    // with id 0 and return sales are left out. Quantity 0 is passed when no
                    // multi-quantity price applies to the counted quantity, so the lines revert to
                    // the ordinary price.
                    var itemQuantity = GetMoreQty(uItem);
                    bool isExit = BizPrice.GetMoreNumPrice(itemInfo, uItem.unit_type, itemQuantity);
                    if (isExit)
                    {
                        ChangeQtyMore(uItem, itemQuantity);
                    }
                    else
                    {
                        ChangeQtyMore(uItem, 0);
                    }
                }
            }
        }

        /// <summary>
        /// 根据多件价规则变化价格
        /// </summary>
        /// <param name="uItem"></param>
        /// <param name="itemQty"></param>
        public void ChangeQtyMore(UserItem uItem, decimal itemQty)
        {
            // Applies the price that BizPrice returns for the given quantity to every matching
            // line of the same item and unit, then hands each line to BizPrice.ChangePrice.
            var itemInfo = uItem.itemInfo;
            if (itemInfo != null)
            {
                // A limited-quantity promotion or a package item leaves all lines as they are.
                var priceId = BizPrice.GetSalePrice(itemInfo, sheetNo, uItem.unit_type, vipType, isIntegral, itemQty, vipInfo, 0, false);
                if (priceId.Limit_Type == 1 && priceId.Limit_Qty > 0)
                {
                    return;
                }
                if (itemInfo?.itemcs_flag == "1")
                {
                    return;
                }
                //查询已经录入的商品
                var userItems = new List<UserItem>();
                bool isCxj = false;
                // A SaleMsg starting with "A" selects the second branch below. That branch also
                // reprices special-barcode (isEighteen) lines and always overwrites the sale type,
                // sheet and integral flag.
                if (!string.IsNullOrWhiteSpace(priceId.SaleMsg) && priceId.SaleMsg.StartsWith("A"))
                {
                    isCxj = true;
                }
                foreach (var ui in pnlSaleDetail.Controls.OfType<UserItem>())
                {
                    if (ui.itemInfo.item_id != uItem.itemInfo.item_id)
                        continue;
                    // Free lines (zero price and amount) are skipped, as are lines with SpecType
                    // "30" (manual price change) or "31" and package lines.
                    if ((ui.sale_prc == 0 && ui.sale_amt == 0) || ui.SpecType == "31" || ui.SpecType == "30")
                    {
                        continue;
                    }
                    if (ui.itemInfo.itemcs_flag == "1")
                    {
                        continue;
                    }
                    if (ui.itemInfo.item_id == uItem.itemInfo.item_id && ui.unit_type == uItem.unit_type && ui.itemInfo.zk_flag == "1")
                    {
                        userItems.Add(ui);
                    }
                }
                if (userItems != null && userItems.Count > 0)
                {
                    foreach (UserItem dr in userItems)
                    {
                        // The absolute quantity is used, so the amount computed here is positive
                        // even on a negative-quantity line.
                        var qty = System.Math.Abs(dr.item_qty);    //商品数量 
                        var dr_sale_amt = dr.sale_amt;          //销售金额
                        var dr_org_prc = dr.org_prc;            //吊牌价

                        if (!isCxj)
                        {
                            // For a line whose total was edited, the amount is kept and the
                            // quantity is derived from it at the tag price. For example, an amount
                            // of 30 with a tag price of 12 gives a quantity of 2.5.
                            if (dr.IsChangeTotalPrice)
                            {
                                dr.sale_amt = dr_sale_amt;
                                dr.sale_prc = dr_org_prc;
                                dr.item_qty = Math.Round(dr_sale_amt / dr_org_prc, 3, MidpointRounding.AwayFromZero);
                            }
                            else
                            {
                                // Special-barcode lines keep their price in this branch. When the
                                // line's quantity equals the item's quantity at three decimals,
                                // the item quantity is used for the amount.
                                if (!dr.isEighteen && !uItem.isEighteen)
                                {
                                    dr.sale_prc = Utils.ToDecimal(priceId.Price);
                                    if (Utils.ToStringAmtEx(itemInfo.item_qty, 3) == Utils.ToStringAmtEx(qty, 3)) dr.sale_amt = dr.sale_prc * itemInfo.item_qty;
                                    else dr.sale_amt = dr.sale_prc * qty;
                                }
                            }
                            dr.is_integral = priceId.Is_integral ? "1" : "0";
                            dr.SpecType = string.IsNullOrWhiteSpace(priceId.SaleType) ? "" : priceId.SaleType;
                            dr.SpecSheet = string.IsNullOrWhiteSpace(priceId.SaleSheet_no) ? "" : priceId.SaleSheet_no;
                        }
                        else
                        {
                            if (dr.IsChangeTotalPrice)
                            {
                                dr.sale_amt = dr_sale_amt;
                                dr.sale_prc = dr_org_prc;
                                dr.item_qty = Math.Round(dr_sale_amt / dr_org_prc, 3, MidpointRounding.AwayFromZero);
                                dr.SpecType = "";
                                dr.SpecSheet = "";
                            }
                            else
                            {
                                dr.sale_prc = Utils.ToDecimal(priceId.Price);
                                dr.sale_amt = dr.sale_prc * qty;
                                dr.SpecType = priceId.SaleType;
                                dr.SpecSheet = priceId.SaleSheet_no;
                                dr.is_integral = priceId.Is_integral ? "1" : "0";
                            }
                        }
                        // Called with false, where btnChange_Click passes true for a manual price
                        // change; priceId carries the promotion details along.
                        BizPrice.ChangePrice(dr, dr.sale_prc, false, priceId);

                    }
                }
            }
        }

        #endregion

        #region 其他按钮功能

        /// <summary>
        /// 商品改价
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnChange_Click(object sender, EventArgs e)
        {
            // Handles a manual price change for the first checked line. It checks the line, opens
            // the edit dialog, checks permissions and price limits, applies the price, logs it and
            // refreshes totals.
            var uItem = pnlSaleDetail.Controls.OfType<UserItem>().FirstOrDefault(x => x.Checked);
            if (uItem == null || uItem.itemInfo == null)
                return; //必须选择商品后才可以改价
            if (!CanChangePriceOfCheckedItem(uItem)) return;

            decimal price = 0;
            bool authA9Passed = false;
            using (var fw = new FrmItemEdit(OperType.ChangePrice, sheetNo, uItem.itemInfo))
            {
                // Listening is switched off while the dialog and authorization run.
                isListen = false;
                // The permission code comes from the dialog's Tag. Failing authorization returns
                // before the dialog is shown.
                var isAcess = AuthOper.Authorized(Utils.ToStringEx(fw.Tag, false), sheetNo, Utils.ToStringEx(uItem.itemInfo.item_id, false));
                if (!isAcess)
                {
                    return;
                }
                fw.TopMost = true;
                fw.StartPosition = FormStartPosition.Manual;
                fw.StartPosition = FormStartPosition.CenterScreen;
                // Only a Yes result continues; the dialog supplies the new price and whether A9
                // authorization already passed inside it.
                if (fw.ShowDialog() != DialogResult.Yes) return;
                price = fw.Result;
                authA9Passed = fw.authA9Passed;
            }
            var itemInfo = uItem.itemInfo;

            // A price of zero turns the line into a gift and needs the separate "AE" permission
            // instead of the price checks below.
            if (price == 0)
            {
                if (!AuthOper.Authorized("AE", sheetNo, itemInfo != null ? Utils.ToStringEx(itemInfo.item_id, false) : null))
                {
                    return;
                }
                uItem.IsItemGive = true;
            }
            else
            {
                if (uItem.sale_amt != 0 && !authA9Passed) //取消授权,跳过权限校验 避免再次促销价格时无法散货折扣[因授权时不许更改价格]
                {
                    // The new price is passed as a percentage of the current unit price for the
                    // "A9" discount permission. For example, changing 20 to 15 passes 75. This is
                    // skipped when the line amount is zero or the dialog already passed A9.
                    var percentage = price / uItem.sale_prc * 100;
                    if (!AuthOper.Authorized("A9", percentage, sheetNo, Utils.ToStringEx(itemInfo.item_id, false)))
                    {
                        return;
                    }
                }

                // Prices above 10000 need an explicit confirmation; the default button is No.
                if (price > 10000)
                {
                    if (MessageBoxEx.Show(this, "修改销售价格大于1万是否继续？", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2)
                        == DialogResult.No)
                    {
                        return;
                    }
                }
                //进价检查
                decimal branchPrice = 0;
                // The purchase price for the line's unit comes from the branch-level lookup. For a
                // unit other than "A" or "B" it stays 0, so the check below never fires.
                var dt = BizPrice.GetInPrice(itemInfo.item_id);
                if (uItem.unit_type == "A")
                {
                    branchPrice = BizCommon.GetInPriceOfBranch("A", itemInfo.item_id, dt.in_prc);
                }
                else if (uItem.unit_type == "B")
                {
                    branchPrice = BizCommon.GetInPriceOfBranch("B", itemInfo.item_id, dt.big_inprc);
                }
                if (price < branchPrice)
                {
                    var lesssale = BizSystem.GetValue(SysIds.lessinPrice);
                    // The lessinPrice setting decides sales below cost: empty or "0" blocks, "2"
                    // asks, and any other value lets the price through silently.
                    if (string.IsNullOrEmpty(lesssale) || lesssale == "0")
                    {
                        //不允许低于进价销售
                        MessageBoxEx.Show(this, "不能低于进价", "", false);
                        return;
                    }
                    if (lesssale == "2")
                    {
                        var dr = MessageBoxEx.Show(this, "低于进价销售,是否继续?", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                                      MessageBoxDefaultButton.Button1);
                        if (dr == DialogResult.No)
                        {
                            return;
                        }
                    }
                }
                //最低售价检查
                decimal checkPrice = uItem.unit_type == "B"
                    ? itemInfo.lowsale_prc * itemInfo.unit_factor
                    : itemInfo.lowsale_prc;
                // For the big unit, the lowest price is scaled by the unit factor, e.g. a lowest
                // price of 3 with factor 12 gives 36. A lowest price of 0 disables the check.
                if (price < checkPrice && checkPrice > 0)
                {
                    MessageBoxEx.Show(this, "不能低于最低售价", "", false);
                    return;
                }
                // For a return against a sale record, the new price may not exceed the original
                // sale price in absolute value.
                if (sellWay == SellWay.Return && isNoPayRet && Math.Abs(price) > Math.Abs(itemInfo.sale_prc))
                {
                    MessageBoxEx.Show(this, "按单退货价格不能大于原销售价格！", "", false);
                    return;
                }
                uItem.IsItemGive = false;
            }

            // A null price result is passed, and true where ChangeQtyMore passes false.
            BizPrice.ChangePrice(uItem, price, true, (SalePriceRet)null);
            BizLog.AddLog(new pos_log
            {
                oper_type = Utils.ToStringEx(21, false),
                item_id = itemInfo.item_id,
                sheet_no = sheetNo,
                oper_txt = "改价为：" + uItem.sale_prc + " ，原价：" + itemInfo.sale_prc
            });

            //销售模块需要保存的价格
            var ui = listUserItem.FirstOrDefault(t => t.Order == uItem.Order);
            // The matching line in listUserItem, found by entry order, gets SpecType "30" so later
            // multi-quantity repricing skips it. EditPrice is fed back into CalcuParam by
            // ChangePrice.
            if(ui != null)
            {
                ui.SpecType = "30";
                ui.SpecSheet = "";
                uItem.SpecialType = "30";
                uItem.EditPrice = price;
            }

            // The id of the operator who authorized the change is stored on the line, then cleared
            // so it is not reused by the next operation.
            if (!string.IsNullOrWhiteSpace(AuthOper.AuthOperId))
            {
                if (ui != null) ui.power_id = AuthOper.AuthOperId;
                AuthOper.AuthOperId = string.Empty;//缓存清除
            }
            var des = string.Format("将商品,货号({0})价格改为:{1}", itemInfo.item_subno, uItem.sale_prc);
            SendMsgToVideo(LogType.ItemPriceEdit, des);
            // Totals are recomputed only after the log and the video message.
            StatisTotal(true);
        }

        /// <summary>
        /// 改价校验
        /// </summary>
        /// <param name="selectedItem"></param>
        /// <returns></returns>
        private bool CanChangePriceOfCheckedItem(UserItem selectedItem)
        {
            // Checks in a fixed order and stops at the first failure, showing its message. The
            // caller guarantees a non-null line before calling.
            if (Utils.ToStringEx(selectedItem.zk_barcode, true) != "")
            {
                MessageBoxEx.Show(this, "已使用折扣码【" + selectedItem.zk_barcode + "】的商品不能改价", "", false);
                return false;
            }
            // A non-empty userId marks the whole sheet as an external order, so no line on it can
            // be repriced.
            if (!string.IsNullOrWhiteSpace(userId))
            {
                MessageBoxEx.Show(this, "此单为【我店】订单，不允许改价！", "", false);
                return false;
            }
            if (selectedItem == null) return false;
            if (selectedItem.itemInfo.itemcs_flag == "1")
            {
                MessageBoxEx.Show(this, "零售特价打包不允许改价！", "", false);
                return false;
            }
            // Weighed items ("01") are blocked only when the elenumChangePrice setting is exactly
            // "0".
            if (selectedItem.itemInfo.item_flag == ("01"))
            {

                var elenumChangePrice = BizSystem.GetValue(SysIds.elenumChangePrice);
                if (elenumChangePrice == "0")
                {
                    MessageBoxEx.Show(this, "称重产品不允许改价", "", false);
                    return false;
                }
            }
            // A zero amount is treated as a gift line.
            if (selectedItem.sale_amt == 0)
            {
                MessageBoxEx.Show(this, "赠送商品不允许改价！", "", false);
                return false;
            }
            if (selectedItem.itemInfo?.chgprc_flag == "0")
            {
                MessageBoxEx.Show(this, "商品档案设置此商品不允许改价！", "", false);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 改变价格促销
        /// </summary>
        /// <param name="uItem"></param>
        /// <param name="vipType"></param>
        private void ChangePrice(UserItem uItem, string vipType)
        {
            // Recomputes a line's price from promotions and member pricing. It applies the
            // in-price and lowest-price guards, the member-type special barcode rounding and POS
            // rounding, then decides whether to overwrite the line and reprices related lines
            // through ChangeQty.
            decimal newPrice;
            var isMoneyRud = BizSystem.GetValue(SysIds.IsMoneyRudPriceAmt);
            var oldPrice = uItem.itemInfo.sale_prc;
            var item = uItem.itemInfo;
            // For item_flag "03" and weighed items with no list price, the tag price becomes both
            // the lookup price and the value restored at the end.
            if (uItem.itemInfo.item_flag == "03" || (uItem.itemInfo.item_flag == "01" && uItem.itemInfo.sale_prc == 0))//鞋服标签打印特殊处理
            {
                item.sale_prc = uItem.org_prc;
                oldPrice = uItem.org_prc;
            }


            uItem.is_integral = uItem.itemInfo.is_integral;
            decimal qtyValue = GetMoreQty(uItem);
            var para = new CalcuParam
            {
                sheetNo = sheetNo,
                item = item,
                unitType = uItem.unit_type,
                viptype_no = vipType,
                isIntegral = this.isIntegral,
                qtyValue = qtyValue,
                vipInfo = this.vipInfo,
                EditPrice = uItem.EditPrice,
                isEighteen = uItem.isEighteen,
            };
            // para.item is the same object as uItem.itemInfo, so this temporarily replaces the
            // item's list price with the discount-code price. The restore near the end undoes it.
            if (Utils.ToStringEx(uItem.zk_barcode, true) != "")
            {
                para.item.sale_prc = uItem.sale_prc;
            }
            var salePrice = BizPrice.GetSalePriceNew(para);
            // A package item's price is already a total, so it is not multiplied by the quantity.
            if(uItem.itemInfo.itemcs_flag == "1")
                newPrice = salePrice.Price.Value;
            else
                newPrice = salePrice.Price.Value * uItem.item_qty;

            // Special-barcode lines follow the CZBarAmtRule setting (empty counts as "0"): "1"
            // cuts to two decimals, anything else formats to two decimals. All other lines are
            // formatted to two decimals.
            if (para.isEighteen)
            {
                var czbarRule = BizSystem.GetValue(SysIds.CZBarAmtRule);
                if (string.IsNullOrEmpty(czbarRule))
                {
                    czbarRule = "0";
                }
                //0:第一位后四舍五入 1:直接抹零
                if (czbarRule == "1")
                {
                    newPrice = Utils.ToDecimal(Utils.ToDecimalCut(newPrice, 2));
                }
                else
                {
                    newPrice = Utils.ToDecimal(Utils.ToStringAmtEx(newPrice, 2));
                }
            }
            else
                newPrice = Utils.ToDecimal(Utils.ToStringAmtEx(newPrice, 2));

            if (sellWay != SellWay.Return && item.itemcs_flag != "1")
            {
                // lowPrice is used only in the memo text. The purchase price is chosen by
                // item.unit_type, while the lookup unit comes from the line's unit type.
                decimal? lowPrice = item.unit_type == "B" ? item.big_inprc : item.in_prc;
                //行级价格控制
                var isLessPrice = BizPrice.SalePriceLessInPrice(item.item_id, item.unit_type == "B" ? item.big_inprc : item.in_prc, para.unitType, salePrice, newPrice);
                // When the promotion falls below cost and the item is loose goods ("00"), the line
                // reverts to the original price and the promotion references and rounding are
                // cleared.
                if (!isLessPrice.bResult && item.item_flag == "00") //散货防止高价赠促销商品，导致散货被赠品价格覆盖
                {
                    MessageBoxEx.Show(isLessPrice.errMsg + ",系统自动转原价销售", "", false);
                    RemoveLessPrcSaleMemo(uItem);
                    decimal zhuanPrice = 0;
                    // The fallback big-unit price is big_saleprc, else the list price times the
                    // unit factor, else the list price. For example, big_saleprc 0, list price 2.5
                    // and factor 12 give 30.
                    if (para.unitType == "B") //大单位
                    {
                        if (item.big_saleprc == 0)
                        {
                            if (item.unit_factor == 0)
                            {
                                zhuanPrice = item.sale_prc;
                            }
                            else
                            {
                                zhuanPrice = item.sale_prc * item.unit_factor;
                            }
                        }
                        else
                        {
                            zhuanPrice = item.big_saleprc;
                        }
                    }
                    else if (para.unitType == "A")
                    {
                        zhuanPrice = item.sale_prc;
                    }
                    string salePrcMemo = string.Format("促销价{0}不能低于进价{1},转原价{2}", salePrice.Price.Value,lowPrice, zhuanPrice);
                    // Memos are joined with "|" so RemoveLessPrcSaleMemo can strip individual
                    // segments later.
                    uItem.sale_memo = Utils.ToStringEx(uItem.sale_memo, true) == "" ? salePrcMemo : uItem.sale_memo + "|" + salePrcMemo;
                    salePrice.Price = zhuanPrice;
                    // The reverted amount uses the item record's quantity rather than the line's
                    // quantity used at the top.
                    newPrice = Utils.ToDecimal((salePrice.Price.Value * item.item_qty).ToString("0.00"));
                    salePrice.SaleType = string.Empty;
                    salePrice.SaleSheet_no = string.Empty;
                    salePrice.roundAmt = 0;
                }
                //零售低于进价是否销售
                var lesssale = BizSystem.GetValue(SysIds.lessinPrice);
                // With below-cost sales disallowed (empty or "0"), the promotional price must also
                // be at least the lowest sale price (times the unit factor for the big unit);
                // point-exchange gifts ("03") are exempt.
                if (string.IsNullOrEmpty(lesssale) || lesssale == "0")
                {
                    RemoveLessPrcSaleMemo(uItem);
                    //散货+促销判断促销价格是否低于最低价，低于原价销售
                    decimal checkPrice = 0;
                    decimal zhuanPrice = 0;
                    if (para.unitType == "B") //大单位
                    {
                        checkPrice = item.lowsale_prc * item.unit_factor;
                        if (item.big_saleprc == 0)
                        {
                            if (item.unit_factor == 0)
                            {
                                zhuanPrice = item.sale_prc;
                            }
                            else
                            {
                                zhuanPrice = item.sale_prc * item.unit_factor;
                            }
                        }
                        else
                        {
                            zhuanPrice = item.big_saleprc;
                        }
                    }
                    else if (para.unitType == "A")
                    {
                        checkPrice = item.lowsale_prc;
                        zhuanPrice = item.sale_prc;
                    }

                    if (salePrice.Price.Value < checkPrice && checkPrice > 0 && item.item_flag != "03") //积分换赠品不需要判断最低价
                    {
                        string salePrcMemo = string.Format("{0}低于最低价{1},转原价{2}", salePrice.Price.Value, checkPrice, zhuanPrice);
                        uItem.sale_memo = Utils.ToStringEx(uItem.sale_memo, true) == "" ? salePrcMemo : uItem.sale_memo + "|" + salePrcMemo;
                        salePrice.Price = zhuanPrice;
                        newPrice = Utils.ToDecimal((salePrice.Price.Value * item.item_qty).ToString("0.00"));
                        salePrice.SaleType = string.Empty;
                        salePrice.SaleSheet_no = string.Empty;
                        salePrice.roundAmt = 0;
                    }
                }

            }
            // The same POS rounding as in ChangeQty; for example, if GetPosdecimal turns 12.37
            // into 12.30, round_amt records 0.07.
            if (isMoneyRud == "2" || isMoneyRud == "12")
            {
                //金额为单分的商品不做尾数处理，如果处理后不是1分则需要特别处理
                decimal checkPrice = BizPrice.GetPosdecimal(newPrice);
                checkPrice = Utils.ToDecimal(Utils.ToStringAmtEx(checkPrice, 2));
                if (checkPrice != newPrice)
                {
                    uItem.round_amt = newPrice - checkPrice;
                }
                newPrice = checkPrice;
            }
            var MaxPackDiscount = BizSystem.GetValue(SysIds.MaxPackVipDiscount);
            // Non-discountable items, the max-pack-discount setting, or a package item whose sale
            // type is not "40" take the computed price directly. Only the big-unit case under the
            // setting also copies the promotion type and sheet.
            if ((uItem.itemInfo.zk_flag == "0" || "1" == MaxPackDiscount) || (uItem.itemInfo.itemcs_flag == "1" && salePrice.SaleType != "40"))
            {
                if ("1" == MaxPackDiscount && salePrice.bResult && uItem.unit_type == "B")//大单位商品不用控制
                {
                    //商品明细价格会员折扣后跟促销价格及会员价格对比，选择价格小的哪个作为所得商品的价格
                    uItem.sale_prc = salePrice.Price.Value;
                    uItem.sale_amt = newPrice;
                    uItem.SpecType = salePrice.SaleType;
                    uItem.SpecSheet = salePrice.SaleSheet_no;
                }
                else
                {
                    uItem.sale_prc = salePrice.Price.Value;
                    uItem.sale_amt = newPrice;
                }
            }
            else
            {
                // Otherwise the line is overwritten only when the new price is lower than the
                // current one, the member was cancelled, or the price is flagged as a member price
                // (covering a member price equal to the tag price).
                if ((salePrice.Price.Value < uItem.sale_prc || isCancelVip) || (!string.IsNullOrEmpty(salePrice.SaleMsg) && salePrice.SaleMsg == "vipprc")) //吊牌价与会员价相同情况处理
                {
                    decimal inPrice = 0;
                    decimal outPrice = 0;
                    var item_id = uItem.itemInfo.item_id;
                    var dt = BizPrice.GetInPrice(item_id);
                    if (uItem.unit_type == "A")
                    {
                        inPrice = BizCommon.GetInPriceOfBranch("A", uItem.itemInfo.item_id, dt.in_prc);
                        outPrice = uItem.itemInfo.sale_prc;
                    }
                    else if (uItem.unit_type == "B")
                    {
                        inPrice = BizCommon.GetInPriceOfBranch("B", uItem.itemInfo.item_id, dt.big_inprc);
                        if (uItem.itemInfo.big_saleprc == 0)
                        {
                            if (uItem.itemInfo.unit_factor == 0)
                            {
                                outPrice = uItem.itemInfo.sale_prc;
                            }
                            else
                            {
                                outPrice = uItem.itemInfo.sale_prc * uItem.itemInfo.unit_factor;
                            }
                        }
                        else
                        {
                            outPrice = uItem.itemInfo.big_saleprc;
                        }
                    }

                    //salePrice.Price是ITEM行级价格，该价格不能低于进价
                    RemoveLessPrcSaleMemo(uItem);
                    if (salePrice.Price.Value < inPrice && uItem.itemInfo.item_flag == "00") //散货防止高价赠促销商品，导致散货被赠品价格覆盖
                    {
                        // For loose goods below cost: "0" or empty reverts to the original price,
                        // "1" accepts the price, "2" asks. Answering No clears SpecType and
                        // returns at once, leaving the line's prices unchanged and skipping
                        // ChangeQty and the steps after it.
                        var lesssale = BizSystem.GetValue(SysIds.lessinPrice);
                        if (string.IsNullOrEmpty(lesssale) || lesssale == "0")
                        {
                            MessageBoxEx.Show(string.Format("{0}不能低于进价{1},转原价{2}", salePrice.Price.Value, inPrice, outPrice), "", false);
                            string salePrcMemo = string.Format("{0}低于最低价{1},转原价{2}", salePrice.Price.Value, inPrice, outPrice);
                            uItem.sale_memo = Utils.ToStringEx(uItem.sale_memo, true) == "" ? salePrcMemo : uItem.sale_memo + "|" + salePrcMemo;
                            salePrice.Price = outPrice;
                            newPrice = Utils.ToDecimal((salePrice.Price.Value * item.item_qty).ToString("0.00"));
                            salePrice.SaleType = string.Empty;
                            salePrice.SaleSheet_no = string.Empty;
                            salePrice.roundAmt = 0;
                        }
                        else if (lesssale == "1")
                        {

                        }
                        else if (lesssale == "2")
                        {
                            var dr = MessageBoxEx.Show(this, "低于进价销售,是否继续?", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                                          MessageBoxDefaultButton.Button1);
                            if (dr == DialogResult.No)
                            {
                                uItem.SpecType = "";
                                return;
                            }
                        }
                    }

                    decimal checkPrice = 0;
                    decimal zhuanPrice = 0;
                    if (uItem.unit_type == "A")
                    {
                        checkPrice = uItem.itemInfo.lowsale_prc;
                        zhuanPrice = uItem.itemInfo.sale_prc;
                    }
                    else if (uItem.unit_type == "B")
                    {
                        checkPrice = uItem.itemInfo.lowsale_prc * uItem.itemInfo.unit_factor;
                        if (uItem.itemInfo.big_saleprc == 0)
                        {

                            if (uItem.itemInfo.unit_factor == 0)
                            {
                                zhuanPrice = uItem.itemInfo.sale_prc;
                            }
                            else
                            {
                                zhuanPrice = uItem.itemInfo.sale_prc * uItem.itemInfo.unit_factor;
                            }

                        }
                        else
                        {
                            zhuanPrice = uItem.itemInfo.big_saleprc;
                        }
                    }
                    RemoveLessPrcSaleMemo(uItem);
                    // The lowest-price guard runs after the cost guard, so a price that passed the
                    // cost check can still revert here; a lowest price of 0 disables it.
                    if (salePrice.Price.Value < checkPrice && checkPrice > 0)
                    {

                        //如果大单位为赠品且大单位有电子秤码时，录入时，大单位为赠品，当称重时同时又把大单位改价了，收银端就有可能电子秤码档案单位兑换比的价格
                        //此处为称重时改价
                        MessageBoxEx.Show(this, "不能低于最低售价，系统自动转原价销售", "", false);
                        string salePrcMemo = string.Format("{0}低于最低价{1},转原价{2}", salePrice.Price.Value, checkPrice, zhuanPrice);
                        uItem.sale_memo = Utils.ToStringEx(uItem.sale_memo, true) == "" ? salePrcMemo : uItem.sale_memo + "|" + salePrcMemo;
                        salePrice.Price = zhuanPrice;
                        newPrice = Utils.ToDecimal((salePrice.Price.Value * uItem.itemInfo.item_qty).ToString("0.00"));
                        salePrice.SaleType = string.Empty;
                        salePrice.SaleSheet_no = string.Empty;
                        salePrice.roundAmt = 0;
                    }

                    uItem.sale_prc = salePrice.Price.Value;
                    uItem.sale_amt = newPrice;
                    uItem.SpecType = salePrice.SaleType;
                    uItem.SpecSheet = salePrice.SaleSheet_no;
                }
                // Whether the item has any multi-quantity price decides if ChangeQty may fall
                // through to ChangeQtyMore; tiered pricing in ChangeQty runs either way.
                var hasPack = BizPrice.GetIsExitMoreNumSalePrice(uItem.itemInfo, uItem.unit_type);
                ChangeQty(uItem, hasPack);
            }
            uItem.is_integral = salePrice.Is_integral ? "1" : "0";
            //更新促销后把itemInfo还原成原价，方便后面除价格外还需要更新的地方取原价
            uItem.itemInfo.sale_prc = oldPrice;
            uItem.Update();
        }

        /// <summary>
        /// 移除低于最低价的标志
        /// </summary>
        /// <param name="uItem"></param>
        private void RemoveLessPrcSaleMemo(UserItem uItem)
        {
            // Strips an earlier "lowest price, reverted to original" memo segment before a new one
            // is appended. Exceptions are logged and swallowed.
            try
            {
                if (uItem == null) return;
                if (Utils.ToStringEx(uItem.sale_memo, true) != "")
                {
                    string[] arr = uItem.sale_memo.Split('|');
                    foreach (string s in arr)
                    {
                        // Only the first segment containing both markers is targeted. Memos from
                        // the promotion-below-cost check contain a different phrase and do not
                        // match.
                        if (Utils.ToStringEx(s, true) != "" && s.Contains("低于最低价") && s.Contains("转原价"))
                        {
                            // The segment is removed together with its leading "|", at every place
                            // where that text occurs.
                            uItem.sale_memo = uItem.sale_memo.Replace("|" + s, "");
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }

        }

        /// <summary>
        /// 支付按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPay_Click(object sender, EventArgs e)
        {
            // No prepared payment argument is passed from the button.
            Pay(null);
        }
        #endregion
    }
}
