/*
 * Runs the sale detail list of a point-of-sale card. It builds a row control for each added item,
 * reprices rows, switches rows between given free and charged, and shows a timed payment panel.
 * Rows are kept both in the listUserItem list and as controls in pnlSaleDetail, and
 * ReflashDataGridView is called after the list changes. The selection helpers read the panel, not
 * the list. Prices come from BizPrice, and the methods that change rows call StatisTotal
 * afterwards so the totals follow them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using MILELOR.Tools;
using MILELOR.Cloud.POS.Model.Control;
using System.Drawing.Drawing2D;
using MILELOR.Cloud.POS.Model.Static;

namespace MILELOR.Cloud.POS.Pub.DrawControl
{
    /// <summary>
    /// 零售消费部分
    /// </summary>
    public partial class USaleCard : UserControl
    {
        /// <summary>
        /// Wraps an already priced item in a new UserItemNew row, appends it to listUserItem and
        /// refreshes the totals. The row takes its price and amount from item.real_prc and
        /// item.real_amt. The BizPrice lookup here only rejects items with a zero price (unless
        /// item_flag is "03") and marks haveSpec. fetchToSaleComplete is passed on to StatisTotal.
        /// Any exception is logged and the add stops.
        /// </summary>
        public void AddFetchSaleItem(pos_bi_item item, bool is_Integral, bool fetchToSaleComplete = false)
        {
            try
            {
                // Adding an item hides any payment panel that PayDisplay left showing.
                if (panlPayDisplay.Visible)
                    panlPayDisplay.Visible = false;
                string unit_type = item.unit_type;
                decimal saleAmt = 0m;
                string isMoneyRudPriceAmt = BizSystem.GetValue(SysIds.IsMoneyRudPriceAmt);
                string moneyrudinttype = BizSystem.GetValue(SysIds.moneyround);
                Font item_name_small = new Font("微软雅黑", 12f, FontStyle.Regular);
                Font content_font = new Font("黑体", 11f, FontStyle.Regular);
                Font content_bold_font = new Font("黑体", 11f, FontStyle.Bold);
                Font price_qty_font = new Font("黑体", 11f, FontStyle.Regular);
                Font amt_font = new Font("黑体", 9f, FontStyle.Regular);
                // Widths above 800 keep the 12, 11 and 9 point sizes; narrower controls drop to 7
                // and 6 points.
                if (this.SW > 800)
                {
                    item_name_small = new Font("微软雅黑", 12f, FontStyle.Regular);
                    content_font = new Font("黑体", 11f, FontStyle.Regular);
                    content_bold_font = new Font("黑体", 11f, FontStyle.Bold);
                    price_qty_font = new Font("黑体", 11f, FontStyle.Regular);
                    amt_font = new Font("黑体", 9f, FontStyle.Regular);
                }
                else
                {
                    item_name_small = new Font("微软雅黑", 7f, FontStyle.Regular);
                    content_font = new Font("黑体", 7f, FontStyle.Regular);
                    content_bold_font = new Font("黑体", 7f, FontStyle.Bold);
                    price_qty_font = new Font("黑体", 7f, FontStyle.Regular);
                    amt_font = new Font("黑体", 6f, FontStyle.Regular);
                }
                // paenEx is not a local, so after this call it refers to the newest row.
                paenEx = new UserItemNew(UserItemNew.Style.Item, item);
                // When the discount code lookup fails, the row has no zkm, so Give and the
                // repricing methods treat it as an ordinary row.
                if (item.zk_barcode.ToStringEx(true) != "")
                {
                    BizResultPlus<zkmModel> zkm = bizZKM.GetZKMInfo(item.zk_barcode);
                    if (zkm.bResult)
                    {
                        paenEx.zkm = zkm.Single;
                    }
                }
                paenEx.sale_prc1 = item.sale_prc1;
                paenEx.AddQty += AddQty;
                paenEx.SubQty += SubQty;

                // Items flagged "01" with no sale price fall back to org_prc before pricing, which
                // is the same rule Give uses when it cancels a gift.
                if (item.item_flag == "01" && item.sale_prc == 0)
                {
                    item.sale_prc = item.org_prc;
                }

                // The lookup uses the isIntegral field and a quantity of 0. The is_Integral
                // parameter only sets the row's is_integral flag.
                SalePriceRet saleprice = BizPrice.GetSalePrice(item, sheetNo, unit_type, vipType, isIntegral, 0, vipInfo);
                if (saleprice.Price.Value == 0 && item.item_flag != "03")
                {
                    MessageBoxEx.Show(this.Frm, "价格未录入,不能销售！", "", false);
                    return;
                }
                // A haveSpec set here keeps SpecSheet on the row when Give later makes it a gift.
                if (saleprice.Limit_Qty > 0 && saleprice.Limit_Type == 1 && !string.IsNullOrEmpty(item.spec_sheet))//颜色尺码有任意限购
                    item.haveSpec = true;

                // Example: with a price of 5 and a quantity of 3, a normal line gives 15, while a
                // bundle line (itemcs_flag "1") gives 5 for the whole line.
                if (((bi_item)item).itemcs_flag == "1") //零售特价打包
                    saleAmt = saleprice.Price.Value; 
                else
                    saleAmt = saleprice.Price.Value * item.item_qty;
                // For "03" lines, the current real price is saved as sale_oldPrc before the row
                // copies it.
                if (item.item_flag == "03") //临销
                {
                    item.sale_oldPrc = item.real_prc.Value;
                }
                paenEx.sale_prc = is_Integral == true ? item.real_prc.Value : item.real_prc.Value;
                paenEx.sale_amt = item.real_amt.Value;
                paenEx.SpecSheet = item.spec_sheet;
                paenEx.SpecType = item.spec_type;
                paenEx.org_prc = item.org_prc;
                if (SysPara.Trade == PosTrade.Shoe)
                {
                    paenEx.cmId = item.cm_id;
                    paenEx.cmName = item.cm_name;
                    paenEx.colorId = item.color_id;
                    paenEx.colorName = item.color_name;
                }
                paenEx.SaleMan = item.sale_man;
                paenEx.SaleManName = BizSysOper.GetSaleManName(item.sale_man);
                if (this.SaleMan != null)
                {
                    this.SaleMan(paenEx.SaleManName);
                }
                paenEx.is_integral = is_Integral == true ? "1" : "0";
                paenEx.item_qty = item.item_qty;
                // Unit type "A" shows unit_no; any other value, such as "B", shows maxunit_no.
                paenEx.unit = unit_type == "A" ? item.unit_no : item.maxunit_no;
                paenEx.unit_type = unit_type;
                paenEx.ButtonGotColor = Color.FromArgb(250, 234, 200);
                paenEx.ButtonLostColor = Color.White;
                paenEx.BackColor = Color.White;
                paenEx.Width = this.pnlSaleDetail.Width;
                // Row height scales SH against a 1080 base with integer division: SH 768 gives 768
                // * 120 / 1080 = 85.
                paenEx.Height = SH * 120 / 1080;
                paenEx.Dock = DockStyle.Top;
                paenEx.BorderType = DockStyle.Bottom;
                paenEx.Click += new EventHandler(saleItem_Click);
                // A memo containing 金额修改 marks the row as having had its total changed.
                if (item.sale_memo.Contains("金额修改"))
                {
                    paenEx.IsChangeTotalPrice = true;
                    item.sale_memo.Replace("金额修改", "");
                }
                else
                    paenEx.IsChangeTotalPrice = false;
                paenEx.item_demo = item.sale_memo;
                paenEx.power_id = item.power_id;
                // Double-click details are wired only for rows with a nonzero item_id that are not
                // bundles, which is the same filter ShowItemDetail applies.
                if (item.item_id != 0 && item.itemcs_flag != "1")
                {
                    paenEx.DoubleClick += new EventHandler(saleItem_DoubleClick);
                }
                paenEx.scanWeight = item.scanWeight;
                paenEx.isEighteen = item.isEighteen;
                listUserItem.Add(paenEx);
                ReflashDataGridView();
                this.SetItemMsg(paenEx.itemInfo, paenEx.unit_type, paenEx.sale_prc);
                this.StatisTotal(fetchToSaleComplete);
                // A null, empty or whitespace flag counts as "0". Only when sellWay is SellWay.Exc
                // and the trade is Pharmacy does a line with any other flag add one to poisonQty.
                string s_poison_flag = item.poison_flag.ToStringEx();
                s_poison_flag=string.IsNullOrEmpty(s_poison_flag)?"0":s_poison_flag.Trim();
                if (s_poison_flag == "") s_poison_flag = "0";
                if (sellWay == SellWay.Exc && SysPara.Trade == PosTrade.Pharmacy && s_poison_flag != "0")
                    poisonQty++;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(USaleCard), ex);
            }
        }

        //显示商品详情
        public void ShowItemDetail()
        {
            // Calls the double-click detail handler for each checked row in turn, with null event
            // args. Rows with item_id 0 and bundle rows are left out.
            List<UserItemNew> batchUserItemNews = GetCheckedItems().Where(x => x.itemInfo.item_id != 0
                && x.itemInfo.itemcs_flag != "1").ToList();
            foreach (UserItemNew itemNew in batchUserItemNews)
            {
                saleItem_DoubleClick(itemNew, null);
            }
        }

        //客显
        public void PayDisplay(PayDisplayOrderInfo payDisplay)
        {
            // The panel is added to pnlSaleDetail before the IsShowZL check, so it is placed there
            // whatever that setting is.
            pnlSaleDetail.Controls.Add(panlPayDisplay);
            if (!SysPara.Instance.setupOpSet.IsShowZL)
                return;
            // AutoFormCloseTime is in seconds, since it is multiplied by 1000 for the timer. A
            // value of zero or less keeps the panel hidden.
            if (SysPara.Instance.setupOpSet.AutoFormCloseTime <= 0)
            {
                panlPayDisplay.Visible = false;
            }
            else
            {
                panlPayDisplay.Visible = true;
                // In LackPayment mode the labels read as refunded and to be refunded, and the
                // change label is left blank. Otherwise they show paid, change and receivable.
                if (sellWay != SellWay.LackPayment)  //收款退款复用该方法
                {
                    lblAccepted.Text = "付款：" + Utils.ToStringAmtEx(payDisplay.Accepted, 2);
                    lblGiveChange.Text = "找零：" + Utils.ToStringAmtEx(payDisplay.GiveChange, 2);
                    lblReceivable.Text = "应收：" + Utils.ToStringAmtEx(payDisplay.Receivable, 2);
                }
                else 
                {
                    lblAccepted.Text = "已退：" + Utils.ToStringAmtEx(payDisplay.Accepted, 2);
                    lblGiveChange.Text = string.Empty;
                    lblReceivable.Text = "应退：" + Utils.ToStringAmtEx(payDisplay.Receivable, 2);
                }
                // Example: a setting of 5 gives a 5000 ms interval, after which t_Tick hides the
                // panel.
                timerShow.Interval = SysPara.Instance.setupOpSet.AutoFormCloseTime * 1000;
                // t_Tick is taken off before it is added, so it stays attached once.
                timerShow.Tick -= new EventHandler(t_Tick);
                timerShow.Tick += new EventHandler(t_Tick);
                timerShow.Start();
            }
        }

        /// <summary>
        /// 关闭付款显示面板
        /// </summary>
        private void t_Tick(object sender, EventArgs e)
        {
            // The timer is stopped only on the tick that finds the panel visible and hides it.
            if (panlPayDisplay.Visible)
            {
                panlPayDisplay.Visible = false;
                ((System.Windows.Forms.Timer)sender).Stop();
            }
        }

        private void USaleCard_Load(object sender, EventArgs e)
        {
            // The detail panel takes the control's height minus 148 pixels. The total amount is
            // centred vertically in pnltotal and starts at its horizontal midpoint.
            this.pnlSaleDetail.Height = this.Height - 148;
            int imgTop = (pnltotal.Height - uTotalAmt.Height) / 2;
            this.uTotalAmt.Location = new Point(this.pnltotal.Width / 2, imgTop);
        }

        private void btnPageNext_Click(object sender, EventArgs e)
        {
            // Paging through pnlSaleDetail is handed to itemInfo; btnPageUp_Click does the same
            // for the previous page.
            itemInfo.ShowNextPageLine(pnlSaleDetail, 0);
        }

        private void btnPageUp_Click(object sender, EventArgs e)
        {
            itemInfo.ShowUpPageLine(pnlSaleDetail, 0);
        }

        private void USaleCard_Resize(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 重新计算明细价格（折扣码商品重取折扣价，其余重新加入）
        /// </summary>
        public void NewSetPricePrc()
        {
            // Rebuilds every row from copies. Each row is cloned into tmpUserItemList with
            // CopyControlValue, then the originals are removed from the panel and disposed, and
            // each copy is re-added by one of three routes. The copying must come before Dispose,
            // because the loop below reads the rows' values after the panel is cleared.
            try
            {
                tmpUserItemList = new List<UserItemNew>();
                foreach (UserItemNew line in listUserItem)
                {
                    UserItemNew copyLine = new UserItemNew(UserItemNew.Style.Item, line.itemInfo);
                    CopyControlValue(copyLine, line);
                    tmpUserItemList.Add(copyLine);
                }
                this.pnlSaleDetail.Controls.Clear();
                foreach (UserItemNew old in listUserItem) old.Dispose();
                listUserItem.Clear();
                foreach (UserItemNew line in tmpUserItemList)
                {
                    // Zero-amount rows, such as given items, are re-added unchanged and are not
                    // repriced.
                    if (line.sale_amt == 0)
                    {
                        listUserItem.Add(line);
                        ReflashDataGridView();
                    }
                    else if (line.zkm != null && line.zkm.zk_barcode.ToStringEx(true) != "" && line.zkm.clsbrand_flag != "1")
                    {
                        // This branch handles discount-code rows whose clsbrand_flag is not "1".
                        // The row takes the new discount price only when the lookup succeeds and
                        // SaleType is not "31". Otherwise it is re-added unchanged and keeps its
                        // zkm.
                        string vipTypeNo = string.Empty;
                        if (vipInfo != null)
                            vipTypeNo = vipInfo.viptype_no;
                        SalePriceRet zkPrice = BizPrice.GetZKPrice(SysPara.softid, sheetNo, line.itemInfo, vipTypeNo, line.unit_type, line.is_integral == "1", line.sale_prc);
                        if (zkPrice.bResult && zkPrice.SaleType != "31")
                        {
                            line.sale_prc = zkPrice.Price.ToDecimal();
                            // sale_amt is set to the returned price rounded to two places; it is
                            // not multiplied by the quantity here.
                            line.sale_amt = Utils.ToStringAmt(zkPrice.Price, 2).ToDecimal();
                            line.is_integral = zkPrice.Is_integral ? "1" : "0";
                            line.zkm = null;
                            // The 使用折扣码 text is removed as a 24-character span that starts at the
                            // marker.
                            string memo = line.sale_memo.ToStringEx(true);
                            if (memo != "" && memo.Contains("使用折扣码"))
                            {
                                string zkText = memo.Substring(memo.IndexOf("使用折扣码"), 24);
                                memo = memo.Replace(zkText, "");
                            }
                            line.sale_memo = memo;
                        }
                        listUserItem.Add(line);
                        ReflashDataGridView();
                    }
                    else
                    {
                        // Other rows go back through AddSpecSaleItem with a copied bi_item. They
                        // keep their quantity, unit, scanned weight, edited price, memo and
                        // salesperson, and haveSpec is cleared first.
                        bi_item info = this.CopyEntity<bi_item>(line.itemInfo);
                        info.isEighteen = line.isEighteen;
                        info.item_qty = line.item_qty;
                        info.haveSpec = false;
                        AddSpecSaleItem(info, line.unit_type, sellWay, false, info.item_qty, line.itemcolorcm, line.scanWeight, true, false, line.EditPrice, line.item_demo, line.SaleMan, false);
                    }
                    // DoEvents lets the form repaint between rows, and it also lets other queued
                    // input run while the loop is still going.
                    Application.DoEvents();
                }
                StatisTotal(true);
            }
            catch (Exception ex)
            {
                // Only the message is logged here, while AddFetchSaleItem and Give log the whole
                // exception.
                Log.WriteLog(typeof(USaleCard), ex.Message);
            }
        }

        /// <summary>
        /// 按会员类型重新计算明细价格
        /// </summary>
        public void SetPricePrc()
        {
            try
            {
                // Walks the rows in the panel, not listUserItem, and reprices each one through
                // ChangePrice with the current vipType. Zero-amount rows and discount-code rows
                // keep their prices.
                foreach (UserItemNew line in this.pnlSaleDetail.Controls.OfType<UserItemNew>())
                {
                    if (line.sale_amt == 0 || line.zkm != null)
                        continue;
                    ChangePrice(line, vipType);
                    Application.DoEvents();
                }
                StatisTotal(true);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(USaleCard), ex.Message);
            }
        }

        /// <summary>
        /// 赠送选中商品，已赠送的可取消赠送
        /// </summary>
        public void Give()
        {
            // The "AE" authorization gets the first checked row's item_id, or an empty id when
            // nothing is checked. A refusal ends the call before any row changes.
            string itemId = "";
            UserItemNew checkedItem = GetCheckedItem();
            if (checkedItem != null)
            {
                itemId = checkedItem.itemInfo.item_id.ToStringEx();
            }
            bool authorized = AuthOper.Authorized("AE", sheetNo, itemId);
            if (!authorized)
                return;
            // Every checked item is tested for a discount code.
            if (GetCheckedItems().Any(x => x.zkm != null))
            {
                MessageBoxEx.Show(this.Frm, "已使用折扣码的商品不能赠送", "", false);
                return;
            }
            // A nonempty userId marks the sheet as a 【我店】 order, and such an order cannot take
            // gifts.
            if (!string.IsNullOrWhiteSpace(userId))
            {
                MessageBoxEx.Show(this.Frm, "此单为【我店】订单，不允许赠送！", "", false);
                return;
            }
            try
            {
                // Each checked row is toggled. A row with a nonzero price and amount becomes a
                // gift; any other row asks whether to cancel the gift and is repriced on Yes.
                List<UserItemNew> checkedItems = GetCheckedItems();
                string authOperId = AuthOper.AuthOperId;
                foreach (UserItemNew line in checkedItems)
                {
                    // SpecType is cleared on every checked row, and SpecSheet is too unless
                    // haveSpec is set. Cancelling a gift may fill both again from the price
                    // lookup.
                    line.SpecType = "";
                    if (!line.itemInfo.haveSpec)
                    {
                        line.SpecSheet = "";
                    }
                    if (line.sale_prc != 0 && line.sale_amt != 0)
                    {
                        // A bundle line stops the whole loop. Lines already given before it stay
                        // given, and are added into the total before returning.
                        if (line.itemInfo.itemcs_flag == "1")
                        {
                            MessageBoxEx.Show(this.Frm, "零售特价打包不允许赠送！", "", false);
                            StatisTotal(true);
                            return;
                        }
                        // Giving zeroes the price and amount. That sends the row down the cancel
                        // path on the next Give, makes SetPricePrc skip it and makes
                        // NewSetPricePrc re-add it unchanged.
                        line.sale_prc = 0;
                        line.sale_amt = 0;
                        line.IsItemGive = true;
                        // The authorizing operator's id is read once before the loop and given to
                        // every line in the same batch.
                        if (!string.IsNullOrWhiteSpace(authOperId))
                        {
                            line.power_id = authOperId;
                            AuthOper.AuthOperId = string.Empty;
                        }
                        // Gifts and cancellations share oper_type 11 and differ only in oper_txt.
                        BizLog.AddLog(new pos_log()
                        {
                            oper_type = 11.ToStringEx(),
                            sheet_no = sheetNo,
                            item_id = line.itemInfo.item_id,
                            oper_txt = "赠送商品，条码为：" + line.itemInfo.item_barcode
                        });
                        if (SysPara.Instance.setupVideoSet.IsVideo)
                        {
                            DJVideo video = new DJVideo();
                            string videoMsg = video.PaddingCenter(string.Format("赠送商品,货号:{0}", line.itemInfo.item_subno), 40);
                            video.SendVideoMsg(11.ToStringEx(), new List<string> { videoMsg });
                        }
                        continue;
                    }

                    // The prompt appears once for each row that is not charged, so cancelling
                    // several gifts asks several times. Answering No leaves that row given.
                    DialogResult cancelResult = MessageBoxEx.Show(this.Frm, "是否取消赠送?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, false);
                    if (cancelResult != DialogResult.Yes)
                        continue;

                    bi_item info = line.itemInfo;
                    line.IsItemGive = false;
                    // For "03" lines, and for "01" lines with no item sale price, the row goes
                    // back to org_prc times quantity. Example: an org_prc of 12.50 and a quantity
                    // of 2 give 25.00.
                    if (info.item_flag == "03") //临销
                    {
                        decimal orgPrice = line.org_prc;
                        line.sale_prc = orgPrice;
                        line.sale_amt = info.item_qty * orgPrice;
                    }
                    else if (info.item_flag == "01" && info.sale_prc == 0)
                    {
                        decimal orgPrice = line.org_prc;
                        line.sale_prc = orgPrice;
                        line.sale_amt = line.item_qty * orgPrice;
                    }
                    else
                    {
                        decimal qty = line.item_qty;
                        string roundType = BizSystem.GetValue(SysIds.IsMoneyRudPriceAmt);
                        // GetMSQty supplies the lookup quantity, where AddFetchSaleItem passes 0.
                        decimal msQty = GetMSQty(line);
                        SalePriceRet saleprice = BizPrice.GetSalePrice(info, sheetNo, line.unit_type, vipType, isIntegral, msQty, vipInfo);
                        // With a type 1 purchase limit and no spec, the lookup price is replaced
                        // by the item's own sale_prc. For unit "B" it is multiplied by
                        // unit_factor, so a sale_prc of 3 with a factor of 12 gives 36. The
                        // promotion type and sheet are then cleared, so the row gets neither.
                        if (saleprice.Limit_Type == 1 && saleprice.Limit_Qty > 0 && !info.haveSpec)
                        {
                            saleprice.Price = info.sale_prc;
                            if (line.unit_type == "B")
                            {
                                saleprice.Price = info.sale_prc * info.unit_factor;
                            }
                            saleprice.SaleType = "";
                            saleprice.SaleSheet_no = "";
                        }
                        decimal amt;
                        // Example: with a price of 8 and a quantity of 2, a normal line gives 16,
                        // while a bundle line gives 8.
                        if (info.itemcs_flag == "1") //零售特价打包
                            amt = saleprice.Price.Value;
                        else
                            amt = saleprice.Price.Value * qty;
                        // The amount is rounded to two places first. Under rounding settings "2"
                        // or "12" it goes through GetPosdecimal, and any difference is kept in
                        // round_amt. If 10.37 became 10.30, round_amt would be 0.07.
                        amt = Utils.ToStringAmtEx(amt, 2).ToDecimal();
                        if (roundType == "2" || roundType == "12")
                        {
                            decimal roundedAmt = BizPrice.GetPosdecimal(amt);
                            roundedAmt = Utils.ToStringAmtEx(roundedAmt, 2).ToDecimal();
                            if (roundedAmt != amt)
                            {
                                line.round_amt = amt - roundedAmt;
                            }
                            amt = roundedAmt;
                        }
                        // When in_prc is above the amount and lessinPrice is empty or "0", the
                        // cashier is told and the row goes back to sale_prc times msQty. If
                        // lessinPrice is set, only rounding setting "2" lets the cashier choose,
                        // and No does the same reset. Under any other setting the lower amount
                        // stands.
                        if (info.in_prc > amt)
                        {
                            string lessInPrice = BizSystem.GetValue(SysIds.lessinPrice);
                            if (string.IsNullOrEmpty(lessInPrice) || lessInPrice == "0")
                            {
                                MessageBoxEx.Show("不能低于进价", "", false);
                                saleprice.Price = info.sale_prc;
                                amt = info.sale_prc * msQty;
                            }
                            else if (roundType == "2")
                            {
                                DialogResult lessResult = MessageBoxEx.Show(this.Frm, "低于进价销售,是否继续?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, false);
                                if (lessResult == DialogResult.No)
                                {
                                    saleprice.Price = info.sale_prc;
                                    amt = info.sale_prc * msQty;
                                }
                            }
                        }
                        // The price is stored through a two-decimal string, and the amount goes
                        // through BizCommon.FormatPrice.
                        line.sale_prc = saleprice.Price.Value.ToString("0.00").ToDecimal();
                        line.sale_amt = BizCommon.FormatPrice(amt).ToDecimal();
                        if (!string.IsNullOrWhiteSpace(saleprice.SaleType))
                        {
                            line.SpecType = saleprice.SaleType;
                        }
                        if (!string.IsNullOrWhiteSpace(saleprice.SaleSheet_no))
                        {
                            line.SpecSheet = saleprice.SaleSheet_no;
                        }
                    }
                    // Cancelling a gift clears power_id, so the operator recorded when the item
                    // was given is dropped.
                    line.power_id = string.Empty;
                    BizLog.AddLog(new pos_log()
                    {
                        oper_type = 11.ToStringEx(),
                        sheet_no = sheetNo,
                        item_id = info.item_id,
                        oper_txt = "取消赠送，条码为：" + info.item_barcode
                    });
                    if (SysPara.Instance.setupVideoSet.IsVideo)
                    {
                        DJVideo video = new DJVideo();
                        string videoMsg = video.PaddingCenter(string.Format("取消赠送,货号:{0}", line.itemInfo.item_subno), 40);
                        video.SendVideoMsg(11.ToStringEx(), new List<string> { videoMsg });
                    }
                }
                // Totals are recalculated once after all rows, including rows left as they were
                // after a No answer.
                StatisTotal(true);
            }
            catch (Exception ex)
            {
                // An exception is logged. Rows changed before the failure keep their new values,
                // and the totals are not recalculated.
                Log.WriteLog(typeof(USaleCard), ex);
            }
        }

        private void btnPageNext_Paint(object sender, PaintEventArgs e)
        {
            // Draws a one-pixel top border across the clip rectangle; btnPageUp_Paint also draws a
            // right border.
            Pen pen = new Pen(Color.FromArgb(215, 222, 233), 1);
            // 上
            e.Graphics.DrawLine(pen, new Point(e.ClipRectangle.X, e.ClipRectangle.Y),
                new Point(e.ClipRectangle.X + e.ClipRectangle.Width - 1, e.ClipRectangle.Y));
            pen.Dispose();

        }

        private void btnPageUp_Paint(object sender, PaintEventArgs e)
        {
            Pen pen = new Pen(Color.FromArgb(215, 222, 233), 1);
            //上
            e.Graphics.DrawLine(pen, new Point(e.ClipRectangle.X, e.ClipRectangle.Y),
                new Point(e.ClipRectangle.X + e.ClipRectangle.Width - 1, e.ClipRectangle.Y));
            //右
            e.Graphics.DrawLine(pen, new Point(e.ClipRectangle.X + e.ClipRectangle.Width - 1, e.ClipRectangle.Y),
                new Point(e.ClipRectangle.X + e.ClipRectangle.Width - 1, e.ClipRectangle.Y + e.ClipRectangle.Height - 1));
            pen.Dispose();
        }

        private void pnltotal_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// 取得销售明细控件
        /// </summary>
        /// <returns></returns>
        private List<UserItemNew> GetSaleDetailItems()
        {
            // Rows come from pnlSaleDetail's controls, so only rows placed in the panel count,
            // whatever listUserItem holds.
            return this.pnlSaleDetail.Controls.OfType<UserItemNew>().ToList();
        }

        /// <summary>
        /// 获取选择的商品
        /// </summary>
        /// <returns></returns>
        private List<UserItemNew> GetCheckedItems()
        {
            // Gives an empty list when no row is checked.
            return this.GetSaleDetailItems().Where(x => x.Checked).ToList();
        }

        private UserItemNew GetCheckedItem()
        {
            // Returns the first checked row in panel order, or null when none is checked. Give
            // uses it only for the authorization id.
            return this.GetCheckedItems().FirstOrDefault();
        }
    }
}
