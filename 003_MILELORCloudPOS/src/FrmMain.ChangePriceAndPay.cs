/*
 * Handles manual price edits, automatic re-pricing and checkout for the main sales form.
 * btnChange_Click sets one line's price by hand after checks on permission, purchase cost and
 * lowest sale price. ChangePrice and ChangeQtyMore re-price lines from BizPrice.GetSalePrice for
 * the current member and quantity. bntPay_Click runs CheckSaleMan, re-pricing, CheckSaleAmt and
 * CheckPickUpAmt, then opens either the reserve-order dialog or FrmPay. The static sellWay and
 * listUserItem are shared state: sellWay picks the validation and checkout path, and listUserItem
 * mirrors the sale lines so price markers and a restored basket stay in step with the panel.
 */
using MILELOR.Cloud.POS.Pub;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Utility;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model.Static;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMain : FrmBase
    {
        /// <summary>
        /// Static, so every FrmMain shares one sale mode; btnChange_Click applies the
        /// original-price cap only for OrderRet, and bntPay_Click uses it to choose re-pricing, the
        /// reserve dialog or FrmPay.
        /// </summary>
        public static SellWay sellWay;
        /// <summary>
        /// Cache of the sale lines matched by Order; btnChange_Click copies the manual-price marker
        /// here, and a cancelled payment clears it and refills it from tmpUserItemList.
        /// </summary>
        public static List<UserItem> listUserItem = new List<UserItem>();
        /// <summary>
        /// Static lock object, so the body of bntPay_Click is serialized across all FrmMain
        /// instances, not only within one form.
        /// </summary>
        private static object lockPay = new object();

        /// <summary>
        /// Manual price change for the checked line. Excluded-price lines and free lines are
        /// rejected, and so are weighed lines when the setting forbids it. Authorization and a new
        /// price are asked for, and the price is checked against the zero-price permission, the
        /// 10000 prompt, purchase cost, the lowest sale price and, for order returns, the original
        /// price before it is applied.
        /// </summary>
        void btnChange_Click(object sender, EventArgs e)
        {
            // Stays 0 when unit_type is neither A nor B, so the cost check below then only catches
            // negative prices.
            var sellAmt = 0m;//当前批发总价
            // Nothing happens when no line is checked.
            var item = GetCheckedSaleItem();
            if (item == null)
            {
                return;
            }
            if (item.itemInfo.itemcs_flag == "1")
            {
                //排除价商品
                MessageBoxEx.Show(this, "零售特价打包不允许改价！");
                return;
            }
            //称重产品检测是否允许改价
            if (item.itemInfo.item_flag == "01")
            {
                // Only the value "0" blocks weighed items; any other value lets the change
                // continue.
                var isPrice = BizSystem.GetValue(SysIds.elenumChangePrice);
                if (isPrice == "0")
                {
                    MessageBoxEx.Show("称重产品不允许改价");
                    return;
                }
            }

            // A line with zero amount is treated as a gift, so its price cannot be edited.
            if (item.sale_amt == 0)
            {
                MessageBoxEx.Show(this, "赠送商品不允许改价！");
                return;
            }
            //修改价格界面
            decimal newPrice;
            // The dialog is disposed when the using block ends, so its Result is copied into
            // newPrice inside the block.
            using (FrmItemEdit frm = new FrmItemEdit(OperType.Alter, null))
            {
                this.isListen = false;
                // The dialog's Tag serves as the permission code; a refused authorization ends the
                // change with nothing altered.
                var result = AuthOper.Authorized(frm.Tag.ToStringEx(), "");
                if (!result)
                {
                    return;
                }
                frm.TopMost = true;

                frm.StartPosition = FormStartPosition.Manual;
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.Text = "修改价格";
                // Any result other than Yes, such as closing the dialog, cancels the change.
                if (frm.ShowDialog() != DialogResult.Yes) return;
                newPrice = frm.Result;
            }
            //修改为0元
            if (newPrice == 0)
            {
                // A zero price needs the extra permission code AE on top of the dialog's own
                // permission.
                bool authResults = AuthOper.Authorized("AE", "");
                if (!authResults)
                {
                    return;
                }
            }
            else
            {
                // Prices above 10000 need confirmation; the default button is No, so pressing
                // Enter cancels.
                if (newPrice > 10000)
                {
                    if (MessageBoxEx.Show(this, "修改销售价格大于1万是否继续？", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                    {
                        return;
                    }
                }

                //检查进价
                var itemId = item.itemInfo.item_id;
                // Cost is the item's purchase price adjusted per branch by GetInPriceOfBranch,
                // using in_prc for unit A and big_inprc for unit B.
                ItemPrice itemPrice = BizPrice.GetInPrice(itemId);
                if (item.unit_type == "A")
                {
                    sellAmt = BizCommon.GetInPriceOfBranch("A", item.itemInfo.item_id, itemPrice.in_prc);
                }
                else if (item.unit_type == "B")
                {
                    sellAmt = BizCommon.GetInPriceOfBranch("B", item.itemInfo.item_id, itemPrice.big_inprc);
                }
                // Example: with cost 5.00, a new price of 4.50 enters this check. The lessinPrice
                // values in the first cases refuse it, "2" asks first, and any other value lets it
                // through without a prompt, because the switch has no default.
                if (newPrice < sellAmt)
                {
                    #region 低于进价 方式
                    var isAllow = BizSystem.GetValue(SysIds.lessinPrice);
                    switch (isAllow)
                    {
                        case null:
                        case "":
                        case "0":
                            MessageBoxEx.Show("不能低于进价");
                            return;
                        case "2":
                            // Unlike the 10000 prompt, the default button here is Yes.
                            var dia = MessageBoxEx.Show(this, "低于进价销售,是否继续?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                            if (dia == DialogResult.No)
                            {
                                return;
                            }
                            break;
                            #endregion
                    }
                }
                #region 低于最低售价
                // For unit B the floor scales with unit_factor: a lowest price of 2.00 with factor
                // 12 gives 24.00 for the big unit. A floor of 0 means no limit.
                decimal lowsale_prc = 0;
                if (item.unit_type == "A") lowsale_prc = item.itemInfo.lowsale_prc;
                else if (item.unit_type == "B") lowsale_prc = item.itemInfo.lowsale_prc * item.itemInfo.unit_factor;
                if (newPrice < lowsale_prc && lowsale_prc > 0)
                {
                    MessageBoxEx.Show("不能低于最低售价");
                    return;
                }
                // For order-based returns with isNoPayRet set, absolute values are compared, so
                // sign is ignored: a new price of -8 against an original 10 passes, and 12 fails.
                if (sellWay == SellWay.OrderRet)
                {
                    if (this.isNoPayRet)
                    {
                        if (Math.Abs(newPrice) > Math.Abs(item.itemInfo.sale_prc))
                        {
                            MessageBoxEx.Show(this, "按单退货价格不能大于原销售价格！");
                            return;
                        }
                    }
                }
                #endregion
            }
            // Reached only after every check passed; the log below reads the new price from
            // item.sale_prc and the original from itemInfo.sale_prc.
            BizPrice.ChangePrice(item, newPrice, true);
            // Marker "30" keeps this line out of GetSameUnitItemList, so ChangeQtyMore will not
            // overwrite the manual price.
            item.SpecType = "30";
            BizLog.AddLog(new pos_log
            {
                oper_type = ((int)LogType.SetItemPrice).ToString(),
                item_id = item.itemInfo.item_id,
                sheet_no = this.sheetNo,
                oper_txt = string.Format("改价为：{0} ，原价：{1}", item.sale_prc, item.itemInfo.sale_prc)
            });
            //视频显示信息
            var msg = string.Format("将商品,货号({0})价格改为:{1}", item.itemInfo.item_subno, item.sale_prc);
            // Sends the change to the video overlay without checking setupVideoSet.IsVideo, which
            // checkout does check.
            DJVideo.SendVideoMsg(LogType.SetItemPrice, msg);
            //更新缓存listUserItem的类型
            var uItem = listUserItem.FirstOrDefault(t => t.Order == item.Order);
            if (uItem != null)
            {
                uItem.SpecType = "30";
                uItem.SpecSheet = "";
            }

            // Totals are refreshed last so they include the new amount.
            StatisTotal();
        }
        /// <summary>
        /// Re-prices one line for the member data in vipData and the quantity from GetMoreQty. The
        /// new amount may be doubled and then rounded. A price is written only when it is lower
        /// than the current one, or when the member is being cancelled, and only after the cost and
        /// lowest-price checks pass. On the paths that reach Update, itemInfo.sale_prc is put back
        /// first.
        /// </summary>
        private void ChangePrice(UserItem uItem, string sVipType)
        {
            decimal newAmt;
            var isMoneyRud = BizSystem.GetValue(SysIds.IsMoneyRudPriceAmt);
            // The original item price is saved because, for item_flag "03", itemInfo.sale_prc is
            // temporarily replaced by org_prc before GetSalePrice runs.
            var itemSaleprc = uItem.itemInfo.sale_prc;
            var item = uItem.itemInfo;
            if (uItem.itemInfo.item_flag == "03")//统一价则以uItem.org_prc为准
            {
                item.sale_prc = uItem.org_prc;
                itemSaleprc = uItem.org_prc;
            }
            // GetMoreQty supplies the quantity that decides quantity-based prices.
            var qty = GetMoreQty(uItem);
            var saleP = BizPrice.GetSalePrice(item, uItem.unit_type, vipData, qty, uItem.EditPrice);
            // For excluded-price lines the returned price is the whole amount; other lines
            // multiply by quantity, e.g. 3.50 × 2 = 7.00.
            if (uItem.itemInfo.itemcs_flag == "1") //排除价商品
                newAmt = saleP.Price.Value;
            else
                newAmt = saleP.Price.Value * uItem.item_qty;

            #region 双倍积分

            // When eleIsDouPrice is "1", weighed items that are not excluded-price get their
            // amount doubled: 7.00 becomes 14.00.
            var isSetDouIntg = BizSystem.GetValue(SysIds.eleIsDouPrice);
            if (uItem.itemInfo.item_flag == "01")
            {
                if (isSetDouIntg == "1")
                {
                    if (uItem.itemInfo.itemcs_flag != "1")
                    {
                        newAmt = newAmt * 2;
                    }

                }
            }


            #endregion

            // With IsMoneyRudPriceAmt "2", the amount is replaced by GetPosdecimal's result and
            // the difference is kept in round_amt. If 7.36 came back as 7.40, round_amt would be
            // -0.04. round_amt is written only when rounding changed the value.
            if (isMoneyRud == "2")
            {
                //金额四舍五入，去掉分
                var tmpAmt = BizPrice.GetPosdecimal(newAmt);
                if (tmpAmt != newAmt)
                {
                    uItem.round_amt = newAmt - tmpAmt;
                }

                newAmt = tmpAmt;
            }
            // Lines that take no discount, and excluded-price lines whose price type is not "40",
            // keep their current price; only the integral flag is refreshed and the item price
            // restored.
            if (uItem.itemInfo.zk_flag == "0" || (uItem.itemInfo.itemcs_flag == "1" && saleP.SaleType != "40"))
            {
                //不参加打折，打折回头改单还原
                uItem.is_integral = saleP.Is_integral;
                uItem.itemInfo.sale_prc = itemSaleprc;
                uItem.Update();
                return;
            }
            // Only a price lower than the line's current one is applied, unless isCancelVip is
            // set, in which case the new price replaces the member price even when it is higher.
            if (saleP.Price.Value < uItem.sale_prc || this.isCancelVip)
            {
                var sellAmt = 0m;//当前批发总价
                //检查价格能否能销售
                var itemId = uItem.itemInfo.item_id;
                ItemPrice itemPrice = BizPrice.GetInPrice(itemId);
                if (uItem.unit_type == "A")
                {
                    sellAmt = BizCommon.GetInPriceOfBranch("A", uItem.itemInfo.item_id, itemPrice.in_prc);
                }
                else if (uItem.unit_type == "B")
                {
                    sellAmt = BizCommon.GetInPriceOfBranch("B", uItem.itemInfo.item_id, itemPrice.big_inprc);
                }
                // This uses the same cost rule as btnChange_Click, but "1" is listed explicitly as
                // allowed, and a refusal also clears SpecType.
                if (saleP.Price.Value < sellAmt)
                {
                    #region 低于进价 方式
                    var isAllow = BizSystem.GetValue(SysIds.lessinPrice);
                    switch (isAllow)
                    {
                        case null:
                        case "":
                        case "0":
                            MessageBoxEx.Show("不能低于进价");
                            uItem.SpecType = "";
                            return;
                        case "1":

                            break;
                        case "2":
                            var dia = MessageBoxEx.Show(this, "低于进价销售,是否继续?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                            if (dia == DialogResult.No)
                            {
                                uItem.SpecType = "";
                                return;
                            }
                            break;
                            #endregion
                    }
                }

                #region 低于最低售价

                decimal lowsale_prc = 0;
                if (uItem.unit_type == "A") lowsale_prc = uItem.itemInfo.lowsale_prc;
                else if (uItem.unit_type == "B") lowsale_prc = uItem.itemInfo.lowsale_prc * uItem.itemInfo.unit_factor;
                // This uses the same floor rule as the manual change: unit B scales lowsale_prc by
                // unit_factor, and 0 disables it.
                if (saleP.Price.Value < lowsale_prc && lowsale_prc > 0)
                {
                    MessageBoxEx.Show("不能低于最低售价");
                    return;
                }
                #endregion

                // Price, amount, promotion type and sheet are all written from the same
                // GetSalePrice result.
                uItem.sale_prc = saleP.Price.Value;
                uItem.sale_amt = newAmt;
                uItem.SpecType = saleP.SaleType;
                uItem.SpecSheet = saleP.SaleSheet_no;

            }

            // ChangeQty runs whether or not the price was lowered.
            ChangeQty(uItem);

            uItem.is_integral = saleP.Is_integral;
            // Puts back the item price replaced for flag "03" lines before Update.
            uItem.itemInfo.sale_prc = itemSaleprc;
            uItem.Update();
        }

        /// <summary>
        /// 获取销售商品列表
        /// </summary>
        /// <param name="uItem"></param>
        /// <returns></returns>
        List<UserItem> GetSameUnitItemList(UserItem uItem)
        {
            // Collects the lines of the same item that can be re-priced together. Gifts are
            // skipped (price and amount both 0, or SpecType "31"), and so are manually priced
            // lines ("30") and excluded-price lines. Of the rest, only unit A lines whose item
            // takes discounts (zk_flag "1") are kept.
            List<UserItem> listSaleDetail = new List<UserItem>();
            List<UserItem> items = GetSaleDetailUserItems();
            foreach (var item in items)
            {
                if (item.itemInfo.item_id != uItem.itemInfo.item_id)
                {
                    continue;
                }
                if ((item.sale_prc == 0 && item.sale_amt == 0) || item.SpecType == "31")
                {//赠送商品
                    continue;
                }
                if (item.SpecType == "30")
                {
                    continue;
                }
                if (item.itemInfo.itemcs_flag == "1")
                {//排除价商品
                    continue;
                }
                // Unit B lines are never returned, so they keep their own price.
                if (item.itemInfo.item_id == uItem.itemInfo.item_id && item.unit_type == "A" && item.itemInfo.zk_flag == "1")
                {
                    listSaleDetail.Add(item);
                }
            }
            return listSaleDetail;
        }
        /// <summary>
        /// Applies the price GetSalePrice returns for itemQty to every line from
        /// GetSameUnitItemList. It returns early when the item is missing, is excluded-price, or
        /// has no matching lines.
        /// </summary>
        public void ChangeQtyMore(UserItem uItem, decimal itemQty)
        {
            var item = uItem.itemInfo;
            if (item == null) return;
            if (item.itemcs_flag == "1") return;//排除价商品
            var saleP = BizPrice.GetSalePrice(item, uItem.unit_type, vipData, itemQty);
            // A SaleMsg starting with "A" selects the second branch, where lines priced by total
            // amount lose their promotion marker instead of taking the new one.
            bool isHasShowMsg = false;
            if (!string.IsNullOrWhiteSpace(saleP.SaleMsg))
            {
                if (saleP.SaleMsg.StartsWith("A"))
                {
                    isHasShowMsg = true;
                }
            }
            var lisItems = GetSameUnitItemList(uItem);
            //有可能为空,如扫描无码成功后的界面
            if (lisItems == null || lisItems.Count <= 0) return;
            foreach (var lItem in lisItems)
            {
                // Quantity is taken as an absolute value, so a line with negative quantity still
                // gets a positive amount.
                var tmpQty = Math.Abs(lItem.item_qty);
                var tmpSaleAmt = lItem.sale_amt;
                var tmpPric = lItem.org_prc;
                if (!isHasShowMsg)
                {
                    // Lines priced by total keep their amount, and quantity is derived from amount
                    // and org_prc, rounded to 3 places away from zero: 10.00 / 3.00 gives 3.333.
                    if (lItem.IsChangeTotalPrice)
                    {
                        //为了防止未重新计价前的金额错误
                        lItem.sale_amt = tmpSaleAmt;
                        lItem.sale_prc = tmpPric;
                        lItem.item_qty = Math.Round(tmpSaleAmt / tmpPric, 3, MidpointRounding.AwayFromZero);
                    }
                    else
                    {
                        // Other lines get the new unit price times quantity: 2.50 × 4 = 10.00.
                        lItem.sale_prc = saleP.Price.ToDecimal();
                        lItem.sale_amt = lItem.sale_prc * tmpQty;
                    }

                    // Blank promotion values are stored as empty strings.
                    lItem.SpecType = string.IsNullOrWhiteSpace(saleP.SaleType) ? "" : saleP.SaleType;
                    lItem.SpecSheet = string.IsNullOrWhiteSpace(saleP.SaleSheet_no) ? "" : saleP.SaleSheet_no;
                }
                else
                {
                    if (lItem.IsChangeTotalPrice)
                    {
                        //为了防止未重新计价前的金额错误
                        lItem.sale_amt = tmpSaleAmt;
                        lItem.sale_prc = tmpPric;
                        lItem.item_qty = Math.Round(tmpSaleAmt / tmpPric, 3, MidpointRounding.AwayFromZero);
                        lItem.SpecType = "";
                        lItem.SpecSheet = "";
                    }
                    else
                    {
                        lItem.sale_prc = saleP.Price.ToDecimal();
                        lItem.sale_amt = lItem.sale_prc * tmpQty;
                        lItem.SpecType = saleP.SaleType;
                        lItem.SpecSheet = saleP.SaleSheet_no;

                    }
                }
                // Each line is passed to BizPrice.ChangePrice with its new price and false, where
                // the manual change passes true.
                BizPrice.ChangePrice(lItem, lItem.sale_prc, false);
            }


        }
        /// <summary>
        /// 开始销售，如果当前vipData不为null，则执行会员销售
        /// </summary>
        private void bntPay_Click(object sender, EventArgs e)
        {
            // Checkout runs validation, re-pricing and logging, then opens either the
            // reserve-order dialog or FrmPay. Any exception is shown in lblMsg and logged instead
            // of escaping the click handler.
            try
            {
                lock (lockPay)
                {
                    // isClearNfc stays true during payment; it is set back to false at the end, or
                    // after a reserve order is confirmed.
                    isClearNfc = true;
                    this.isListen = false;
                    if (!isSale())
                    {
                        lblMsg.Text = "请先销售再结算！";
                        MessageBoxEx.Show(this, "请先销售再结算！");
                        return;
                    }
                    // Each check returns early and leaves the sale untouched.
                    if (!IsValidPay()) return;
                    var listSaleDetail = new List<pos_detail>();
                    // The list passed here is empty; further down it is filled by GetSaleDetail if
                    // it is still empty.
                    if (!CheckSaleMan(listSaleDetail)) return;
                    // Checkout itself requires permission A1.
                    var resSite = AuthOper.Authorized("A1", "");
                    if (!resSite)
                    {
                        return;
                    }
                    // vipData is dereferenced without a null check, so it must be set here;
                    // VipInfo itself may be null, as the ?. below allows.
                    var vipInfo = this.vipData.VipInfo;
                    VpaySetVip();
                    //零售&提货
                    if (sellWay == SellWay.Normal || sellWay == SellWay.ReceiveOrder)
                    {
                        // Normal sales and pick-ups are re-priced before totals are read.
                        // PosSaleNewWay "1" uses OrderRecalculatePrice. Otherwise gift rules and
                        // the add-on list for the member type run, and any resulting payments are
                        // merged into the pay list.
                        if (BizSystem.GetValue(SysIds.PosSaleNewWay) == "1")
                        {
                            //重新计算优惠价格
                            OrderRecalculatePrice();
                        }
                        else
                        {
                            SpecOrderGive();
                            BizSalePriceInstance.Instance.LoadSaleMoreAddList(vipInfo?.viptype_no);
                            var tmpPayList = GetResultPayList(BizSalePriceInstance.Instance.SaleMoreAddList);
                            if (tmpPayList.Any())
                            {
                                UpdatePayList(tmpPayList);
                            }
                        }

                    }

                    // Payable is read after re-pricing, so it reflects the recalculated totals.
                    var payable = this.uTotalAmt.sale_amt.ToDecimal();
                    if (!CheckSaleAmt(sellWay, payable)) return;
                    BizLog.AddLog(new pos_log
                    {
                        sheet_no = this.sheetNo,
                        oper_txt = "结算(触摸屏模式)",
                        oper_type = ((int)LogType.PayTool).ToStringEx()
                    });
                    if (setupSet.setupVideoSet.IsVideo)
                    {
                        DJVideo.SendVideoMsg(LogType.PayTool, "结算,单号:" + sheetNo);
                    }
                    // Reserve orders return here, before the pick-up check and FrmPay; only a
                    // confirmed FrmOrderGoods resets the sale.
                    if (sellWay == SellWay.Reserve)
                    {
                        if (listSaleDetail == null || !listSaleDetail.Any())
                        {
                            listSaleDetail = GetSaleDetail("");
                        }
                        using (var frmOrderGoods = new FrmOrderGoods(vipInfo, payList, order_master))
                        {
                            frmOrderGoods.SaleDetail = listSaleDetail;
                            frmOrderGoods.detailPC = GetDetailPC("");
                            frmOrderGoods.payable = payable;
                            frmOrderGoods.SheetNo = ydSheetNo;
                            frmOrderGoods.ReMark = _posMemo;
                            if (frmOrderGoods.ShowDialog() == DialogResult.OK)
                            {
                                this.isClearNfc = false;
                                ResetSale();
                            }
                        }
                        return;
                    }
                    // The pick-up payment check only has an effect for ReceiveOrder.
                    if (!CheckPickUpAmt(sellWay, payList, payable)) return;
                    if (string.IsNullOrEmpty(sheetNo) || sheetNo == "")
                    {
                        // Falls back to the displayed sheet number with dashes removed, e.g. 12-34
                        // becomes 1234.
                        sheetNo = this.lblSheetNo.Text.Replace("-", "");
                    }
                    // The item panel is disabled and the NFC amount zeroed while FrmPay is open;
                    // both are restored after the dialog closes.
                    pnlItemDetail.Enabled = false;
                    SetNfcAmt(0m, true);
                    if (listSaleDetail == null || !listSaleDetail.Any())
                    {
                        listSaleDetail = GetSaleDetail("");

                    }
                    using (FrmPay frm = new FrmPay(sellWay, vipInfo))
                    {
                        this.isListen = false;
                        // While open, FrmPay can raise ItemDiscount, which frm_ItemDiscount
                        // handles in this form.
                        frm.ItemDiscount += new FrmPay.ItemDiscounteEventHandle(frm_ItemDiscount);
                        if (order_master != null)
                        {
                            frm.pos_frm = order_master.pos_frm;
                        }
                        frm.SaleDetail = listSaleDetail;
                        frm.DetailPC = GetDetailPC("");
                        frm.payable = payable;
                        frm.disPayable = GetPayable();
                        frm.SheetNo = sheetNo;
                        frm.VipNo = lblVipNo.Text;
                        frm.ReMark = _posMemo;
                        frm.ScanBarcode = this.scanBarcode;
                        frm.OrgSheetNo = this.orgsheetNo;
                        frm.PosPay = this.payList;
                        frm.isPickUpOrder = isPickUpOrder;
                        frm.ChangeDetail = cPosDetail;
                        frm.totalAmt = totalAmt;
                        // vip_no_history starts empty and is read back after OK as the last
                        // fallback for the member number.
                        frm.vip_no_history="";
                        frm.UserId = userId;
                        frm.isPrintInvoinceQrCode = isPrintInvoinceQrCode;
                        if (frm.ShowDialog() == DialogResult.OK)
                        {
                            //结算成功后自动弹出换购界面
                            if (sellWay == SellWay.Normal)
                            {
                                // Member number fallback order: vipInfo.vip_no, then the label,
                                // then the number FrmPay recorded.
                                var vipNo = string.Empty;
                                if (vipInfo != null && !string.IsNullOrWhiteSpace(vipInfo.vip_no)) vipNo = vipInfo.vip_no;
                                else if (!string.IsNullOrEmpty(this.lblVipNo.Text)) vipNo = this.lblVipNo.Text;
                                else if (!string.IsNullOrEmpty(frm.vip_no_history)) vipNo = frm.vip_no_history;
                                // The exchange screen opens only when all of these hold: a member
                                // number exists, the auto-show option is on, the member lookup
                                // returns a member, and the server returns at least one gift for
                                // that member's points.
                                if (!string.IsNullOrWhiteSpace(vipNo) && setupSet.setupOpSet.IsAutoShowSoreExchange)
                                {
                                    BizVipInfo bll = new BizVipInfo();
                                    SechParam serch = new SechParam();
                                    serch.querType = "vip_no";
                                    serch.querValue = vipNo;
                                    var re = bll.Select(serch);
                                    var lisvip = new List<vip_infoResult>();
                                    if (re.bResult && re.oResult != null)
                                    {
                                        lisvip = re.oResult.ToStringEx().ToObject<List<vip_infoResult>>();
                                    }

                                    if (lisvip != null && lisvip.Count > 0)
                                    {
                                    // The request carries the soft id and the first found member's
                                    // point balance; it is transformed with part of SysPara.Key
                                    // and sent with its MD5 digest.
                                    pos_gift pos = new pos_gift();
                                    pos.softid = SysPara.softid;
                                    pos.num = lisvip[0].vip_integral;
                                    var json = JsonHelp.ToString(pos);
                                    var resultJson = IOEDString.Request(json, SysPara.Key.Substring(0, 8));
                                    var md5Promax = HashEncode.GetMD5(resultJson);
                                    var rspit = PosProxy.NetRequest(Condition.GET_SORE_CHANGE, resultJson, md5Promax, SysPara.Key);
                                    if (rspit.bResult)
                                    {
                                        // The reply is unwrapped twice: first the transport
                                        // result, then an inner Result whose oResult holds the
                                        // gift list.
                                        var rspsult = rspit.oResult.ToStringEx().ToObject<Result>();
                                        if (rspsult.bResult)
                                        {
                                            List<pos_gift> li = rspsult.oResult.ToStringEx().ToObject<List<pos_gift>>();
                                            if (li != null && li.Count > 0)
                                            {
                                                using (FrmSoreExchange ti = new FrmSoreExchange(vipNo))
                                                {
                                                    ti.TopMost = true;
                                                    ti.ShowDialog();
                                                }
                                            }
                                        }
                                    }
                                    }
                                }
                            }
                            // After a successful payment the sale is reset and the payment summary
                            // shown.
                            ResetSale();
                            PayDisplay(frm.payDisplay);
                        }
                        else
                        {
                            // On a cancelled payment, a non-empty tmpUserItemList is put back into
                            // the panel for normal sales and pick-ups.
                            if (tmpUserItemList.Any())
                            {
                                if (sellWay == SellWay.Normal || sellWay == SellWay.ReceiveOrder)
                                {
                                    //批进另存后移除相应的子控件
                                    pnlSaleDetail.Controls.Clear();
                                    for (int i = 0; i < tmpUserItemList.Count; i++)
                                    {
                                        // Entry j gets Order j+1, and entries are added from last
                                        // to first; with 3 lines, index 2 gets Order 3 and is
                                        // added first.
                                        tmpUserItemList[tmpUserItemList.Count - i - 1].Order = tmpUserItemList.Count - i;
                                        // Only the last entry ends up checked.
                                        if (i == tmpUserItemList.Count - 1)
                                        {
                                            tmpUserItemList[i].Checked = true;
                                        }
                                        else
                                        {
                                            tmpUserItemList[i].Checked = false;
                                        }
                                        //根据显示的行数隐藏显示 多余的不显示  
                                        if ((tmpUserItemList.Count - i) * paenEx.Height > pnlSaleDetail.Height)
                                        {
                                            tmpUserItemList[i].Visible = false;
                                        }
                                        pnlSaleDetail.Controls.Add(tmpUserItemList[tmpUserItemList.Count - i - 1]);
                                    }

                                    // Resets FrmPay's static discount, then refills listUserItem
                                    // from the restored lines before paging and totals are
                                    // recalculated.
                                    FrmPay.disAmtNew = 0.0m;
                                    listUserItem.Clear();
                                    listUserItem.AddRange(tmpUserItemList);
                                    ShowLeftPagePanel(listUserItem.Count);
                                    StatisTotal();
                                }
                                // The scanned barcode is cleared whenever tmpUserItemList had
                                // lines, in any sale mode.
                                scanBarcode = string.Empty;
                            }
                        }
                    }

                    pnlItemDetail.Enabled = true;
                    this.isClearNfc = false;
                    // After the dialog closes, the NFC display shows tmpAmt again.
                    SetNfcAmt(this.tmpAmt, true);
                }
            }
            catch (Exception ex)
            {
                lblMsg.Text = ex.Message;
                Log.Error(ex);
            }
        }

        #region bntPay_Click
        /// <summary>
        /// Decides whether checkout may go on without a salesperson. PosMustInputItemNo "1" skips
        /// the check. When PosMustInputSaleNo and PosMustInputToItem are both "1", it fails only if
        /// no detail line has a salesperson. Otherwise, PosMustInputSaleNo "1" with no saleMan
        /// opens FrmSaleMan and fails if none is picked.
        /// </summary>
        bool CheckSaleMan(List<pos_detail> listSaleDetail)
        {
            //检测参数，属性，当前销售，提货，按单退货情况
            var elenum = BizSystem.GetValue(SysIds.PosMustInputSaleNo);
            var elenumItem = BizSystem.GetValue(SysIds.PosMustInputItemNo);
            var elenumToItem = BizSystem.GetValue(SysIds.PosMustInputToItem);

            if (elenumItem == "1")
            {
                //初始化标识
                elenum = "0";
            }
            else if (elenum == "1" && elenumToItem == "1")
            {
                // Builds a fresh detail list for this check only.
                listSaleDetail = GetSaleDetail("");
                //检测
                if (listSaleDetail.All(x => string.IsNullOrWhiteSpace(x.sale_man)))
                {
                    MessageBoxEx.Show(this, "没有任何商品选择营业员！");
                    return false;
                }
                //初始化标识
                elenum = "0";
            }
            // elenum can still be "1" here only when neither per-item mode applied.
            if (elenum == "1" && string.IsNullOrEmpty(saleMan))
            {
                //用于自动调用暂付和取单(条码处为0)
                ShowMoreFrm(ChildrenFrm.FrmSaleMan);
                if (string.IsNullOrEmpty(saleMan))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Blocks a normal sale with a payable of zero or less when IsMoneyZero is "0"; every other
        /// sale mode passes.
        /// </summary>
        bool CheckSaleAmt(SellWay aSellWay, decimal payable)
        {
            //检查零头,重算等问题等
            if (aSellWay == SellWay.Normal)
            {
                if (payable <= 0)
                {
                    if (BizSystem.GetValue(SysIds.IsMoneyZero) == "0")
                    {
                        lblMsg.Text = "销售金额大于0元才能结算！";
                        MessageBoxEx.Show(this, "销售金额大于0元才能结算！");
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// For pick-up orders, fails when the payments already on the list exceed payable: 120
        /// against a payable of 100 is refused. A null or empty list passes.
        /// </summary>
        bool CheckPickUpAmt(SellWay aSellWay, List<pos_pay> listPay, decimal payable)
        {
            //检查提货金额
            if ((aSellWay == SellWay.ReceiveOrder))
            {
                if (listPay != null && listPay.Any())
                {
                    var payAmt = listPay.Sum(t => t.pay_amt).ToDecimal();
                    if (payAmt > payable)
                    {
                        MessageBoxEx.Show("提货单金额低于订货金额,请确认！");
                        return false;
                    }
                }

            }
            return true;
        }

        #endregion
    }
}
