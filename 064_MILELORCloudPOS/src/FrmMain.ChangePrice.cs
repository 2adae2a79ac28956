/*
 * Handles the sale screen's price-change button and the re-pricing of a sale line. btnChange_Click
 * edits either several checked lines at once (when batch price change is on and the trade is Saas)
 * or only the first checked line. Each line is screened by CanChangePriceOfCheckedItem, and the
 * new price comes from an edit dialog. Permission checks, the over-10000 confirmation and the cost
 * and minimum price rules then run before BizPrice.ChangePrice writes the price, a log entry is
 * added and the line is marked with special type "30". ChangePrice rebuilds a line's price and
 * amount through BizPrice.GetSalePriceNew, passing the line's EditPrice along, then applies
 * rounding and the below-cost and below-minimum rules; it reads and writes form state such as
 * sheetNo, sellWay, userId, listUserItem and Pub.AuthOper.AuthOperId.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Utility;
using MILELOR.Cloud.POS.ResourcesEx;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMain : FrmBase
    {
        /// <summary>
        /// Every early return leaves the sale untouched and skips the StatisTotal refresh at the
        /// end. Only a completed change, or a batch-mode click with no checked lines, reaches it.
        /// </summary>
        private void btnChange_Click(object sender, EventArgs e)
        {
            // Batch mode needs both the IsBatChangePri setup flag and the Saas trade. Otherwise
            // only one line is edited, even when several are checked.
            if (SysPara.Instance.setupOpSet.IsBatChangePri && SysPara.Trade == PosTrade.Saas)
            {
                if (pnlSaleDetail.Controls.Count == 0)
                    return;

                // Checked lines are taken in panel order, and every later step in batch mode works
                // on this same list.
                var selecteds = pnlSaleDetail.Controls.OfType<UserItem>().Where(p => p.Checked).ToList();
                if (selecteds?.Count > 0)
                {
                    List<UserItem> lstItems = new List<UserItem>();
                    lstItems.Clear();
                    List<string> itemids = new List<string>();
                    itemids.Clear();

                    bool passReady = true;
                    string errInfos = string.Empty;
                    // Screening stops at the first line that is null, lacks item data or fails the
                    // rule check, so one bad line cancels the whole batch. A null line gives no
                    // message; a rule failure shows errInfos, or nothing when the check already
                    // showed its own box and left errInfos empty.
                    foreach (var item in selecteds)
                    {
                        if (item == null || item.itemInfo == null)
                        {
                            passReady = false;
                            break;
                        }
                        if (!CanChangePriceOfCheckedItem(item, out errInfos))
                        {
                            passReady = false;
                            break;
                        }

                        lstItems.Add(item);
                        itemids.Add(item.itemInfo.item_id.ToStringEx());
                    }

                    if (!passReady)
                    {
                        errInfos = string.IsNullOrEmpty(errInfos) ? "" : errInfos.Trim();
                        if (errInfos != "")
                            MessageBoxEx.Show(this, errInfos);

                        return;
                    }

                    decimal result = 0.00m;
                    bool authA9Passed = false;

                    // The dialog receives the item data of all screened lines and returns one
                    // price, which is later applied to every selected line.
                    using (var frmEdit = new Pub.FrmItemMoreEdit(OperType.Edit, sheetNo, lstItems.Select(p => p.itemInfo).ToList()))
                    {
                        // isListen is switched off before any prompt appears.
                        isListen = false;
                        // The dialog's Tag is used as the permission code, checked for all line
                        // ids on this sheet. A refusal returns before the dialog is shown, and the
                        // using block still disposes the form.
                        bool bOKAuth = Pub.AuthOper.Authorized(frmEdit.Tag.ToStringEx(), lstItems.Select(p => p.itemInfo.item_id.ToStringEx()).ToList(), this.sheetNo);
                        if (!bOKAuth)
                        {
                            return;
                        }

                        frmEdit.TopMost = true;
                        frmEdit.StartPosition = FormStartPosition.Manual;
                        frmEdit.StartPosition = FormStartPosition.CenterScreen;
                        // Only DialogResult.Yes continues; any other way of closing the dialog
                        // abandons the change.
                        if (frmEdit.ShowDialog() != DialogResult.Yes)
                            return;

                        result = frmEdit.Result;
                        // authA9Passed reports whether the dialog already cleared the A9 check, so
                        // the rate check below is not asked again.
                        authA9Passed = frmEdit.authA9Passed;
                    }

                    // A price of exactly zero runs the AE permission check instead of the
                    // discount-rate check and the price rules.
                    if (result == 0.00m)
                    {
                        if (!Pub.AuthOper.Authorized("AE", lstItems.Select(p => p.itemInfo.item_id.ToStringEx()).ToList(), this.sheetNo))
                        {
                            return;
                        }
                    }
                    else
                    {
                        if (!authA9Passed)
                        {
                            // Only lines with a non-zero amount are sent for the A9 rate check.
                            var temp = selecteds.FindAll(p => p.sale_amt != decimal.Zero);
                            if (temp?.Count > 0)
                            {
                                List<MoreItemChgPri> lst = new List<MoreItemChgPri>();
                                lst.Clear();
                                foreach (var item in temp)
                                {
                                    // The rate is the new price as a percentage of the line's
                                    // current price. For example, a price of 8 on a line priced 10
                                    // gives 8 / 10 * 100 = 80.
                                    var disRate = result / item.sale_prc * 100;
                                    // All requests are sent together in one Authorized call, so a
                                    // single refusal stops every line.
                                    lst.Add(new MoreItemChgPri { roleTag = "A9", disRate = disRate, sheet_no = this.sheetNo, item_id = item.itemInfo.item_id.ToStringEx() });
                                }

                                if (lst?.Count > 0)
                                {
                                    if (!Pub.AuthOper.Authorized(lst))
                                        return;
                                }
                            }
                        }

                        // Prices above 10000 need confirmation. The second button (No) is the
                        // default, so pressing Enter declines.
                        if (result > 10000)
                        {
                            if (MessageBoxEx.Show(this, "修改销售价格大于1万是否继续？", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                            {
                                return;
                            }
                        }

                        decimal itemInprice = 0.00m;
                        var wordtitle = string.Empty;
                        var msgInfos = string.Empty;
                        passReady = true;

                        // Every selected line is checked against the one price before anything is
                        // saved, so either all lines change or none do.
                        foreach (var item in selecteds)
                        {
                            itemInprice = 0.00m;
                            // Cost comes from the line's unit type: "A" uses in_prc and "B" uses
                            // big_inprc, each passed through GetInPriceOfBranch. Any other unit
                            // type leaves the cost at 0, which a non-negative price never falls
                            // below.
                            var itemprice = BizPrice.GetInPrice(item.itemInfo.item_id);
                            if (item.unit_type == "A")
                            {
                                itemInprice = BizCommon.GetInPriceOfBranch("A", item.itemInfo.item_id, itemprice.in_prc);
                            }
                            else if (item.unit_type == "B")
                            {
                                itemInprice = BizCommon.GetInPriceOfBranch("B", item.itemInfo.item_id, itemprice.big_inprc);
                            }

                            // The first line whose cost blocks the price stops the loop. A
                            // question is only recorded, and later lines are still checked.
                            if (result < itemInprice)
                            {
                                // The lessinPrice setting decides what a below-cost price does.
                                // Empty or "0" refuses it, "1" allows it silently, "2" records a
                                // question, and any other value falls through as allowed.
                                string sSysValue = BizSystem.GetValue(SysIds.lessinPrice);
                                if (string.IsNullOrEmpty(sSysValue) || sSysValue == "0")
                                {
                                    wordtitle = "不能低于进价";
                                    passReady = false;
                                    break;
                                }
                                else if (sSysValue == "1")
                                { }
                                else if (sSysValue == "2")
                                {
                                    msgInfos = "低于进价销售,是否继续?";
                                    passReady = false;
                                }
                            }

                            // For the big unit, the per-unit minimum is scaled by unit_factor; a
                            // minimum of 2.5 with factor 12 gives 30. A minimum of 0 or less means
                            // no limit.
                            decimal lowsale_prc = item.itemInfo.lowsale_prc;
                            if (item.unit_type == "B")
                                lowsale_prc = lowsale_prc * item.itemInfo.unit_factor;

                            if (result < lowsale_prc && lowsale_prc > 0)
                            {
                                wordtitle = "不能低于最低售价";
                                passReady = false;
                                break;
                            }

                            // On a return by original sheet with isNoPayRet set, the new price may
                            // not exceed the original price in absolute value, so negative return
                            // prices are compared by size.
                            if (sellWay == SellWay.按单退货 && isNoPayRet && Math.Abs(result) > Math.Abs(item.itemInfo.sale_prc))
                            {
                                wordtitle = "按单退货价格不能大于原销售价格！";
                                passReady = false;
                                break;
                            }
                        }

                        // A refusal wins over a question: when both are set, only the refusal is
                        // shown and the change stops. A question defaults to Yes, and only No
                        // cancels.
                        if (!passReady)
                        {
                            wordtitle = string.IsNullOrEmpty(wordtitle) ? "" : wordtitle.Trim();
                            if (wordtitle != "")
                            {
                                MessageBoxEx.Show(this, wordtitle);
                                return;
                            }

                            msgInfos = string.IsNullOrEmpty(msgInfos) ? "" : msgInfos.Trim();
                            if (msgInfos != "")
                            {
                                DialogResult isok = MessageBoxEx.Show(this, msgInfos, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                                if (isok == DialogResult.No)
                                {
                                    return;
                                }
                            }
                        }

                        //　最后保存
                        foreach (var item in selecteds)
                        {
                            // Each line is priced through BizPrice.ChangePrice first, so the log
                            // text reads the line's sale_prc after the change, next to
                            // itemInfo.sale_prc.
                            BizPrice.ChangePrice(item, result);
                            BizLog.AddLog(new pos_log
                            {
                                softid = SysPara.softid,
                                oper_id = SysPara.operId,
                                jh_no = SysPara.Jh,
                                oper_type = LogType.改价.ToStringEx(),
                                item_id = item.itemInfo.item_id,
                                sheet_no = sheetNo,
                                oper_txt = "改价为：" + item.sale_prc + " ，原价：" + item.itemInfo.sale_prc
                            });

                            // The matching entry in listUserItem is found by Order. When one is
                            // found, it gets special type "30" with an empty special sheet, and
                            // the panel line keeps the edited price in EditPrice; ChangePrice
                            // later passes that value to pricing as calParam.EditPrice.
                            var temp = listUserItem.FirstOrDefault(t => t.Order == item.Order);
                            if (temp != null)
                            {
                                temp.SpecType = "30";
                                temp.SpecSheet = "";

                                //电子券退款操作
                                item.SpecialType = "30"; //被修改价格的商品
                                item.EditPrice = result;
                            }
                            // An operator id left behind by the authorisation is stamped on the
                            // matching entry as power_id and then cleared.
                            if (!string.IsNullOrWhiteSpace(Pub.AuthOper.AuthOperId))
                            {
                                if (temp != null)
                                    temp.power_id = Pub.AuthOper.AuthOperId;
                                Pub.AuthOper.AuthOperId = string.Empty;
                            }

                            string logstr = string.Format("将商品,货号({0})价格改为:{1}", item.itemInfo.item_subno, item.sale_prc);
                            // Each changed line also sends a text message through SendMsgToVideo.
                            SendMsgToVideo(LogType.改价, logstr);
                        }
                    }
                }
            }
            else
            {
                // Single mode edits only the first checked line in panel order.
                var uItemDemo = pnlSaleDetail.Controls.OfType<UserItem>().FirstOrDefault(x => x.Checked);
                if (uItemDemo == null || uItemDemo.itemInfo == null)
                    return;

                // 选中的商品，判断是否可以改价
                if (!CanChangePriceOfCheckedItem(uItemDemo))
                    return;

                decimal result = 0.00m;
                bool authA9Passed = false;
                // The single-item dialog gets that line's item data. The Tag permission is checked
                // against this sheet and item before the dialog is shown.
                using (var frmEdit = new Pub.FrmItemEdit(OperType.Edit, sheetNo, uItemDemo.itemInfo, ""))
                {
                    isListen = false;
                    bool bOKAuth = Pub.AuthOper.Authorized(frmEdit.Tag.ToStringEx(), sheetNo, uItemDemo.itemInfo.item_id.ToStringEx());
                    if (!bOKAuth)
                    {
                        return;
                    }

                    frmEdit.TopMost = true;
                    frmEdit.StartPosition = FormStartPosition.Manual;
                    frmEdit.StartPosition = FormStartPosition.CenterScreen;
                    if (frmEdit.ShowDialog() != DialogResult.Yes)
                        return;

                    result = frmEdit.Result;
                    authA9Passed = frmEdit.authA9Passed;
                }

                var chgItem = uItemDemo.itemInfo;
                // A zero price needs AE permission and marks the line as a gift through
                // IsItemGive. Any other price clears that flag, but only after passing all the
                // checks below.
                if (result == 0.00m)
                {
                    if (!Pub.AuthOper.Authorized("AE", this.sheetNo, chgItem?.item_id.ToStringEx()))
                    {
                        return;
                    }

                    uItemDemo.IsItemGive = true;
                }
                else
                {
                    // The A9 rate check runs only when the line has an amount and the dialog did
                    // not already pass it. The rate is computed as in batch mode, so 8 on 10 gives
                    // 80.
                    if (uItemDemo.sale_amt != decimal.Zero && !authA9Passed)
                    {
                        var disRate = result / uItemDemo.sale_prc * 100;
                        if (!Pub.AuthOper.Authorized("A9", disRate, this.sheetNo, chgItem.item_id.ToStringEx()))
                        {
                            return;
                        }
                    }
                    if (result > 10000)
                    {
                        if (MessageBoxEx.Show(this, "修改销售价格大于1万是否继续？", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                        {
                            return;
                        }
                    }
                    decimal itemInprice = 0.00m;
                    var itemprice = BizPrice.GetInPrice(chgItem.item_id);
                    if (uItemDemo.unit_type == "A")
                    {
                        itemInprice = BizCommon.GetInPriceOfBranch("A", chgItem.item_id, itemprice.in_prc);
                    }
                    else if (uItemDemo.unit_type == "B")
                    {
                        itemInprice = BizCommon.GetInPriceOfBranch("B", chgItem.item_id, itemprice.big_inprc);
                    }
                    // The cost here comes from the line's own unit type. The multi-line path reads
                    // the unit type from the line as well.
                    if (result < itemInprice)
                    {
                        // Here a "2" setting asks at once, with Yes as the default, instead of
                        // waiting until all checks are done.
                        string sSysValue = BizSystem.GetValue(SysIds.lessinPrice);
                        if (string.IsNullOrEmpty(sSysValue) || sSysValue == "0")
                        {
                            MessageBoxEx.Show(this, "不能低于进价");
                            return;
                        }
                        else if (sSysValue == "1")
                        { }
                        else if (sSysValue == "2")
                        {
                            DialogResult isok = MessageBoxEx.Show(this, "低于进价销售,是否继续?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                            if (isok == DialogResult.No)
                            {
                                return;
                            }
                        }
                    }
                    //最低售价处理
                    decimal lowsale_prc = chgItem.lowsale_prc;
                    // The same scaling as in batch mode applies: the big-unit minimum is the
                    // per-unit minimum times unit_factor.
                    if (uItemDemo.unit_type == "B")
                        lowsale_prc = lowsale_prc * chgItem.unit_factor;

                    if (result < lowsale_prc && lowsale_prc > 0)
                    {
                        MessageBoxEx.Show(this, "不能低于最低售价");
                        return;
                    }
                    if (sellWay == SellWay.按单退货 && isNoPayRet && Math.Abs(result) > Math.Abs(chgItem.sale_prc))
                    {
                        MessageBoxEx.Show(this, "按单退货价格不能大于原销售价格！");
                        return;
                    }

                    uItemDemo.IsItemGive = false;
                }

                // Both the zero-price path and the checked non-zero path reach this point. The
                // rest mirrors the batch save for one line.
                BizPrice.ChangePrice(uItemDemo, result);

                BizLog.AddLog(new pos_log
                {
                    softid = SysPara.softid,
                    oper_id = SysPara.operId,
                    jh_no = SysPara.Jh,
                    oper_type = LogType.改价.ToStringEx(),
                    item_id = chgItem.item_id,
                    sheet_no = sheetNo,
                    oper_txt = "改价为：" + uItemDemo.sale_prc + " ，原价：" + chgItem.sale_prc
                });
                var temp = listUserItem.FirstOrDefault(t => t.Order == uItemDemo.Order);
                if (temp != null)
                {
                    temp.SpecType = "30";
                    temp.SpecSheet = "";

                    //电子券退款操作
                    uItemDemo.SpecialType = "30"; //被修改价格的商品
                    uItemDemo.EditPrice = result;
                }
                if (!string.IsNullOrWhiteSpace(Pub.AuthOper.AuthOperId))
                {
                    if (temp != null)
                        temp.power_id = Pub.AuthOper.AuthOperId;
                    Pub.AuthOper.AuthOperId = string.Empty;
                }

                string logstr = string.Format("将商品,货号({0})价格改为:{1}", chgItem.item_subno, uItemDemo.sale_prc);
                SendMsgToVideo(LogType.改价, logstr);
            }

            // Totals are recalculated once, after the change.
            StatisTotal(true);
        }

        // 判断选中的数据是否允许改价，返回错误信息
        private bool CanChangePriceOfCheckedItem(UserItem selectedItem, out string errMsg)
        {
            // Checks run in a fixed order and stop at the first failure. The discount-code and
            // product-setting failures show their own box and leave errMsg empty; the others only
            // fill errMsg for the caller. A non-blank form userId refuses every line, whatever the
            // line holds.
            errMsg = string.Empty;
            // 已经使用【折扣码】的不能再改价
            if (selectedItem.zk_barcode.ToStringEx(true) != "")
            {
                MessageBoxEx.Show(this, "已使用折扣码【" + selectedItem.zk_barcode + "】的商品不能改价");
                return false;
            }

            if (!string.IsNullOrWhiteSpace(userId))
            {
                errMsg = "此单为【我店】订单，不允许改价！";
                return false;
            }

            if (selectedItem == null)
                return false;

            //零售筛选打包不允许改价
            if (selectedItem.itemInfo.itemcs_flag == "1")
            {
                errMsg = "零售特价打包不允许改价！";
                return false;
            }

            // Weighed items (item_flag "01") are refused only when elenumChangePrice is "0"; any
            // other value allows them.
            if (selectedItem.itemInfo.item_flag == "01")
            {
                string sysChgPri = BizSystem.GetValue(SysIds.elenumChangePrice);
                if (sysChgPri == "0")
                {
                    errMsg = "称重产品【" + selectedItem.itemInfo.item_name + "】不允许改价";
                    return false;
                }
            }

            // A line with a zero amount is refused as a gift line.
            if (selectedItem.sale_amt == decimal.Zero)
            {
                errMsg = "赠送商品【" + selectedItem.itemInfo.item_name + "】不允许改价！";
                return false;
            }

            //商品设置是否允许改价
            if (selectedItem.itemInfo?.chgprc_flag == "0")
            {
                MessageBoxEx.Show(this, "商品档案设置【" + selectedItem.itemInfo.item_name + "】不允许改价！");
                return false;
            }

            return true;
        }

        // 判断选中的数据是否允许改价
        private bool CanChangePriceOfCheckedItem(UserItem selectedItem)
        {
            // 已经使用【折扣码】的不能再改价
            if (selectedItem.zk_barcode.ToStringEx(true) != "")
            {
                // Same checks in the same order as the overload above, but every failure shows its
                // message here, with shorter texts that mostly omit the item name.
                MessageBoxEx.Show(this, "已使用折扣码【" + selectedItem.zk_barcode + "】的商品不能改价");
                return false;
            }

            if (!string.IsNullOrWhiteSpace(userId))
            {
                MessageBoxEx.Show(this, "此单为【我店】订单，不允许改价！");
                return false;
            }

            if (selectedItem == null)
                return false;

            //零售筛选打包不允许改价
            if (selectedItem.itemInfo.itemcs_flag == "1")
            {
                MessageBoxEx.Show(this, "零售特价打包不允许改价！");
                return false;
            }

            if (selectedItem.itemInfo.item_flag == "01")
            {
                string sysChgPri = BizSystem.GetValue(SysIds.elenumChangePrice);
                if (sysChgPri == "0")
                {
                    MessageBoxEx.Show("称重产品不允许改价");
                    return false;
                }
            }

            if (selectedItem.sale_amt == decimal.Zero)
            {
                MessageBoxEx.Show(this, "赠送商品不允许改价！");
                return false;
            }

            //商品设置是否允许改价
            if (selectedItem.itemInfo?.chgprc_flag == "0")
            {
                MessageBoxEx.Show(this, "商品档案设置此商品不允许改价！");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Recomputes a line's price and amount from the pricing engine for the given member type,
        /// then applies rounding and the below-cost and below-minimum rules. It writes the price,
        /// amount, special type and sheet back to the line before calling Update. The item's own
        /// sale_prc is saved on entry and restored at the end, because item and uItem.itemInfo are
        /// the same object.
        /// </summary>
        private void ChangePrice(UserItem uItem, string vipType)
        {
            decimal saleAmount = 0;
            string IsMoneyRudAmt = BizSystem.GetValue(SysIds.IsMoneyRudPriceAmt);
            decimal sale_prc = uItem.itemInfo.sale_prc;
            bi_item item = uItem.itemInfo;
            // Items with flag "03", and weighed items with a zero list price, are priced from the
            // line's org_prc. The value is written into itemInfo, which the pricing call sees
            // through calParam.item.
            if (uItem.itemInfo.item_flag == "03" ||
                    (uItem.itemInfo.item_flag == "01" && uItem.itemInfo.sale_prc == 0))
            {
                item.sale_prc = uItem.org_prc;
                sale_prc = uItem.org_prc;
            }

            uItem.is_integral = uItem.itemInfo.is_integral;

            // GetMoreQty supplies the quantity used for pricing. EditPrice carries a manual price
            // from btnChange_Click into the pricing engine.
            decimal qtyValue = GetMoreQty(uItem);

            CalcuParam calParam = new CalcuParam();
            calParam.sheetNo = sheetNo;
            calParam.item = item;
            calParam.unitType = uItem.unit_type;
            calParam.viptype_no = vipType;
            calParam.isIntegral = isIntegral;
            calParam.qtyValue = qtyValue;
            calParam.vipInfo = vipInfo;
            calParam.EditPrice = uItem.EditPrice; //将修改的价格传到后面
            calParam.isEighteen=uItem.isEighteen;

            SalePriceRet salePriceRet = BizPrice.GetSalePriceNew(calParam);
            // For a package (itemcs_flag "1"), the returned price is already the package total,
            // unless only the main line is shown; then it is per unit and is multiplied by
            // quantity. Other items always multiply by item_qty.
            if (uItem.itemInfo.itemcs_flag == "1")
            {
                if (uItem.IsTJDBOnlyShowMain)
                {
                    saleAmount = salePriceRet.Price.Value * uItem.item_qty;
                }
                else
                {
                    saleAmount = salePriceRet.Price.Value; //主打包的金额是特价打包的总金额
                }
            }
            else
                saleAmount = salePriceRet.Price.Value * uItem.item_qty;
            // With isEighteen set, a CZBarAmtRule of "1" truncates the amount to two decimals
            // through ToDecimalCut. Empty or any other value uses the same ToStringAmtEx
            // formatting as the non-isEighteen path.
            if (calParam.isEighteen)
            {
                //如果是添加烟需要四舍五入金额
                string CZBarAmtRuleRound = BizSystem.GetValue(SysIds.CZBarAmtRule);
                if (string.IsNullOrEmpty(CZBarAmtRuleRound))
                {
                    CZBarAmtRuleRound = "0";
                }
                if (CZBarAmtRuleRound == "1")
                {
                    saleAmount = Utils.ToDecimal(Utils.ToDecimalCut(saleAmount,2));
                }
                else
                {
                    saleAmount = Utils.ToDecimal(saleAmount.ToStringAmtEx());
                }
            }
            else
                saleAmount = 
                  Utils.ToDecimal(saleAmount.ToStringAmtEx());

            // 这句仅限于 改价的情况下 判断 【特价】【会员价】【最低价/进价】的检验
            if (sellWay != SellWay.按单退货 && item.itemcs_flag != "1")
            {
                // This block is skipped for returns by original sheet and for packages. Old
                // below-minimum and below-cost remarks are removed first so that repeated
                // re-pricing does not pile them up; new remarks are appended with a '|' separator.
                uItem.sale_memo = Utils.RemoveString(uItem.sale_memo, new string[] { "低于最低价", "低于进价" }, '|');
                //低于进价检查
                BizLessPrcCheckPrc checkPrc = BizPriceNew.CheckInPriceOrLessPrcOrOrgPrc(item);
                //取得根据低于进价规则生成的实际销售价
                BizLessPrcResult lessInprc = BizPriceNew.LessInPrice(item, salePriceRet, checkPrc, saleAmount);
                // A forced correction (not a question, with a message and a changed price) is
                // announced, its remark kept and its real price used. The amount is redone as
                // price times quantity, rounded to two places, and the sale type, sheet and
                // rounding are cleared so the line carries no promotion reference.
                if (!lessInprc.Question && lessInprc.Message.ToStringEx(true) != "" && lessInprc.IsChangedPrc)
                {
                    MessageBoxEx.Show(this, lessInprc.Message);
                    uItem.sale_memo = uItem.sale_memo.ToStringEx(true) == "" ? lessInprc.Remark : uItem.sale_memo + "|" + lessInprc.Remark;
                    salePriceRet.Price = lessInprc.RealPrc;
                    saleAmount = Utils.ToDecimal((salePriceRet.Price.Value * item.item_qty).ToString("0.00"));//小数点后两位四舍五入
                    salePriceRet.SaleType = string.Empty;
                    salePriceRet.SaleSheet_no = string.Empty;
                    salePriceRet.roundAmt = 0.00m;
                }
                // The minimum-price correction is applied here without a message, on top of any
                // cost correction above.
                BizLessPrcResult lowPrc = BizPriceNew.lessLowPrc(item, salePriceRet, checkPrc);
                if (lowPrc.IsChangedPrc)
                {
                    uItem.sale_memo = uItem.sale_memo.ToStringEx(true) == "" ? lowPrc.Remark : uItem.sale_memo + "|" + lowPrc.Remark;
                    salePriceRet.Price = lowPrc.RealPrc;
                    saleAmount = Utils.ToDecimal((salePriceRet.Price.Value * item.item_qty).ToString("0.00"));//小数点后两位四舍五入
                    salePriceRet.SaleType = string.Empty;
                    salePriceRet.SaleSheet_no = string.Empty;
                    salePriceRet.roundAmt = 0.00m;
                }
            }
            //金额四舍五入到毫厘
            if (IsMoneyRudAmt == "2" || IsMoneyRudAmt == "12")
            {
                // With IsMoneyRudAmt "2" or "12", the amount becomes GetPosdecimal's value and the
                // difference is kept as round_amt. For instance, 12.34 brought to 12.30 leaves
                // 0.04. round_amt is written only when the two values differ.
                decimal posdecimal = BizPrice.GetPosdecimal(saleAmount);
                posdecimal = Utils.ToDecimal(posdecimal.ToStringAmtEx());
                if (posdecimal != saleAmount)
                {
                    uItem.round_amt = saleAmount - posdecimal;
                }

                saleAmount = posdecimal;
            }

            string strMaxPackVipDiscount = BizSystem.GetValue(SysIds.MaxPackVipDiscount);

            // The computed result is written directly when the item has zk_flag "0", when
            // MaxPackVipDiscount is "1", or for a package whose sale type is not "40".
            if (uItem.itemInfo.zk_flag == "0" || "1" == strMaxPackVipDiscount ||
                    (uItem.itemInfo.itemcs_flag == "1" && salePriceRet.SaleType != "40"))
            {
                if ("1" == strMaxPackVipDiscount && salePriceRet.bResult && uItem.unit_type == "B")//若漏扫数大件则计算第二个数量的售价
                {
                    uItem.sale_prc = salePriceRet.Price.Value;
                    uItem.sale_amt = saleAmount;
                    uItem.SpecType = salePriceRet.SaleType;
                    uItem.SpecSheet = salePriceRet.SaleSheet_no;
                }
                else
                {
                    uItem.sale_prc = salePriceRet.Price.Value;
                    uItem.sale_amt = saleAmount;
                    uItem.SpecType = salePriceRet.SaleType;
                    uItem.SpecSheet = salePriceRet.SaleSheet_no;
                }
            }
            else
            {
                /*
                 * 这句仅限于 改价的情况下 判断 【特价】【会员价】【最低价/进价】的检验
                 * 这道是 为了判断如果计算的售价小于原有的售价（改价）或者判断是否是会员价 的检验
                */
                if ((salePriceRet.Price.Value < uItem.sale_prc || isCancelVip)
                    || (!(string.IsNullOrEmpty(salePriceRet.SaleMsg)) && salePriceRet.SaleMsg == "vipprc"))
                {
                    // Otherwise the computed price replaces the line's price only if it is lower,
                    // if the member price is being cancelled (isCancelVip), or if the engine
                    // reports SaleMsg "vipprc". A higher price leaves the line's price as it is.
                    uItem.sale_memo = Utils.RemoveString(uItem.sale_memo, new string[] { "低于最低价", "低于进价" }, '|');
                    BizLessPrcCheckPrc checkPrc = BizPriceNew.CheckInPriceOrLessPrcOrOrgPrc(uItem.itemInfo);
                    // Here LessInPrice is given the unit price, not the amount used in the first
                    // block.
                    BizLessPrcResult lessInprc = BizPriceNew.LessInPrice(uItem.itemInfo, salePriceRet, checkPrc, salePriceRet.Price.Value);
                    if (!lessInprc.Question && lessInprc.Message.ToStringEx(true) != "" && lessInprc.IsChangedPrc)
                    {
                        MessageBoxEx.Show(this, lessInprc.Message);
                        uItem.sale_memo = Utils.StringConcat(uItem.sale_memo, lessInprc.Remark, "|");
                        salePriceRet.Price = lessInprc.RealPrc;
                        saleAmount = Utils.ToDecimal((salePriceRet.Price.Value * uItem.itemInfo.item_qty).ToString("0.00"));
                        salePriceRet.SaleType = string.Empty;
                        salePriceRet.SaleSheet_no = string.Empty;
                        salePriceRet.roundAmt = 0.00m;
                    }
                    else if (lessInprc.Question && lessInprc.Message.ToStringEx(true) != "")
                    {
                        DialogResult isok = MessageBoxEx.Show(this, lessInprc.Message, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                        if (isok == DialogResult.No)
                        {
                            uItem.SpecType = "";
                            return;
                        }
                    }
                    // Unlike the first block, a minimum-price correction here is announced with a
                    // message.
                    BizLessPrcResult lowPrc = BizPriceNew.lessLowPrc(uItem.itemInfo, salePriceRet, checkPrc);
                    if (lowPrc.IsChangedPrc)
                    {
                        MessageBoxEx.Show(this, lowPrc.Message);
                        uItem.sale_memo = Utils.StringConcat(uItem.sale_memo, lowPrc.Remark, "|");
                        salePriceRet.Price = lowPrc.RealPrc;
                        saleAmount = Utils.ToDecimal((salePriceRet.Price.Value * uItem.itemInfo.item_qty).ToString("0.00"));
                        salePriceRet.SaleType = string.Empty;
                        salePriceRet.SaleSheet_no = string.Empty;
                        salePriceRet.roundAmt = 0.00m;
                    }
                    uItem.sale_prc = salePriceRet.Price.Value;
                    uItem.sale_amt = saleAmount;
                    uItem.SpecType = salePriceRet.SaleType;
                    uItem.SpecSheet = salePriceRet.SaleSheet_no;
                }

                //判断单品是否存在先多品
                bool isMoreItem = BizPrice.GetIsExitMoreNumSalePrice(uItem.itemInfo, uItem.unit_type);
                ChangeQty(uItem, isMoreItem);
            }
            // The integral flag follows the pricing result, and the list price saved on entry is
            // put back on itemInfo before the line redraws.
            uItem.is_integral = salePriceRet.Is_integral ? "1" : "0";
            uItem.itemInfo.sale_prc = sale_prc;
            uItem.Update();
        }

        /// <summary>
        /// 用卡界面
        /// </summary>
        private void btnPay_Click(object sender, EventArgs e)
        {
            // Opens payment with a null argument.
            this.Pay(null);
        }
    }
}
