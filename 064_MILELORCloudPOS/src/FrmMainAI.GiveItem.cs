/*
 * Handles several parts of the main sales form. It switches the product search mode and the
 * receipt-printing flag, and saves both to the XML config. It turns checked sale lines into gifts
 * or back into priced lines, after operator authorization. It draws watermark captions on the
 * sale-detail panel and opens the gift-token dialog. It also loads detail lines from another
 * sheet, either as a new sale or as negative return lines. These methods share the form's state:
 * queryType, setupSet, isprint, vipInfo, vipType, isIntegral, userId, sheetNo and listUserItem.
 * Each pass that changes lines ends with StatisTotal to recompute the totals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Utility;
using System.Drawing;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Pay;
using MILELOR.Cloud.POS.Model.Static;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMainAI : FrmBase
    {
        #region 查询方式

        /// <summary>
        /// 初始化查询方式
        /// </summary>
        private void setQueryType()
        {
            // Any configured value other than "Like" falls back to exact matching, so an empty or
            // unknown setting shows "精". The button caption always mirrors the mode: "模" for like
            // matching and "精" for exact matching.
            if (SysPara.Instance.setupOpSet.queryType == "Like")
            {
                queryType = QueryType.Like;
                btnQueryType.ButtonText = "模";
            }
            else
            {
                queryType = QueryType.Eq;
                btnQueryType.ButtonText = "精";
            }
        }
        /// <summary>
        /// Toggles between exact and like matching, then writes the new mode into setupSet and
        /// saves it, so setQueryType reads it back the next time it runs.
        /// </summary>
        private void btnQueryType_Click(object sender, EventArgs e)
        {
            if (!SysPara.Instance.setupOpSet.IsAllowChgSearchType)
            {
                // When the setting forbids changing the search type, the click is ignored without
                // any message.
                return;
            }

            switch (queryType)
            {
                case QueryType.Eq:
                    btnQueryType.ButtonText = "模";
                    queryType = QueryType.Like;
                    break;
                case QueryType.Like:
                    btnQueryType.ButtonText = "精";
                    queryType = QueryType.Eq;
                    break;
            }

            // The mode is saved only when setupSet is loaded; otherwise the change lasts only
            // while the form stays open. setQueryType compares the stored string against "Like",
            // so the saved text decides which mode comes back.
            if (setupSet != null)
            {
                setupSet.setupOpSet.queryType = Utils.ToStringEx(queryType);
                Xml.SaveConfig(setupSet);
            }
        }


        /// <summary>
        /// 获取选中的商品
        /// </summary>
        /// <returns></returns>
        private List<UserItem> GetSaleDetailCheckedItems()
        {
            // Looks only at UserItem controls placed directly on pnlSaleDetail, in their control
            // order. Returns an empty list when nothing is checked.
            List<UserItem> result =
                   pnlSaleDetail.Controls.OfType<UserItem>().Where(x => x.Checked).ToList();
            return result;
        }

        /// <summary>
        /// 获取SaleDetail中Checked的项
        /// </summary>
        /// <returns></returns>
        private UserItem GetSaleDetailCheckedItem()
        {
            // Returns the first checked line, or null when none is checked. btnGive_Click uses it
            // only for the authorization item id and the discount-code test; the gift loop itself
            // walks every checked line.
            UserItem checkedItem = GetSaleDetailCheckedItems().FirstOrDefault(x => x.Checked);
            return checkedItem;
        }
        #endregion


        #region 赠送商品


        /// <summary>
        /// 赠送商品按钮事件
        /// </summary>
        /// <param name="sender">事件触发者</param>
        /// <param name="e">事件参数</param>
        private void btnGive_Click(object sender, EventArgs e)
        {
            // The id stays empty when no line is checked, and authorization is still requested
            // with that empty id.
            string itemId = "";
            UserItem item = GetSaleDetailCheckedItem();
            if (item != null)
            {
                itemId = Utils.ToStringEx(item.itemInfo.item_id);
            }





            // Authorization with code "AE" comes before every other test. When it fails, the click
            // ends here with no further message.
            bool ret = AuthOper.Authorized("AE", sheetNo, itemId);
            if (!ret)
            {
                return;
            }



            // The discount-code test looks at the first checked line only.
            if (item != null && Utils.ToStringEx(item.zk_barcode, true) != "")
            {
                MessageBoxEx.Show(this, "已使用折扣码【" + item.zk_barcode + "】的商品不能赠送", "", false);
                return;
            }

            // userId is set by AddRetItem from its argument. While it is non-empty, the sheet
            // refuses all gifting.
            if (!string.IsNullOrWhiteSpace(userId))
            {
                MessageBoxEx.Show(this, "此单为【我店】订单，不允许赠送！", "", false);
                return;
            }

            try
            {
                // Each checked line is toggled on its own. A line with non-zero price and amount
                // becomes a gift; a line whose price or amount is zero is offered for cancelling
                // the gift.
                foreach (UserItem tempItem in pnlSaleDetail.Controls.OfType<UserItem>())
                {
                    if (tempItem.Checked)
                    {
                        // SpecType is cleared for every checked line before the toggle, so a
                        // gifted line loses its special-price type. Cancelling a gift may set it
                        // again from the price lookup.
                        tempItem.SpecType = "";
                        // SpecSheet is kept only for items that have specs.
                        if (!tempItem.itemInfo.haveSpec)
                        {
                            tempItem.SpecSheet = "";
                        }

                        // Both values must be non-zero to gift the line. A line priced at 0, or
                        // with an amount of 0, goes to the cancel branch even if it was never
                        // marked as a gift.
                        if (tempItem.sale_prc != 0 && tempItem.sale_amt != 0)
                        {
                            // itemcs_flag "1" stops the whole loop. AddSaleItem and AddRetItem set
                            // this flag when the detail's is_itemcs is "2".
                            if (tempItem.itemInfo.itemcs_flag == "1")
                            {
                                // Lines already changed earlier in this loop stay gifts, and are
                                // added into the total before returning.
                                MessageBoxEx.Show(this, "零售特价打包不允许赠送！", "", false);
                                StatisTotal(true);
                                return;
                            }

                            // Setting both price and amount to zero is what removes the line's
                            // value from the totals; IsItemGive records that the line is a gift.
                            tempItem.sale_prc = 0;
                            tempItem.sale_amt = 0;

                            tempItem.IsItemGive = true;

                            // The authorizing operator id goes only onto the first line gifted in
                            // this click, because it is cleared right after. Later gifted lines
                            // keep their current power_id.
                            if (!string.IsNullOrWhiteSpace(AuthOper.AuthOperId))
                            {
                                tempItem.power_id = AuthOper.AuthOperId;
                                AuthOper.AuthOperId = string.Empty;
                            }


                            // Each gifted line writes one log entry of the gift type, with the
                            // barcode, and sends one message with the item_subno to the video
                            // channel.
                            BizLog.AddLog(new pos_log
                            {
                                oper_type = Utils.ToStringEx((int)LogType.赠送),
                                sheet_no = sheetNo,
                                item_id = tempItem.itemInfo.item_id,
                                oper_txt = "赠送商品，条码为：" + tempItem.itemInfo.item_barcode
                            });
                            SendMsgToVideo(LogType.赠送, "赠送商品,货号:" + tempItem.itemInfo.item_subno);
                        }
                        else
                        {
                            // The question is asked once for each checked zero-valued line.
                            // Answering No leaves that line unchanged, and the loop moves on to
                            // the next line.
                            DialogResult dr = MessageBoxEx.Show(this, "是否取消赠送?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, false);
                            if (dr == DialogResult.Yes)
                            {
                                bi_item itemInfo = tempItem.itemInfo;

                                // Three restore paths exist. item_flag "03" restores org_prc and
                                // clears IsItemGive directly. item_flag "01" with a zero catalog
                                // price also restores org_prc. Every other item is repriced
                                // through BizPrice.GetSalePrice with the current member settings.
                                if (itemInfo.item_flag != "03")
                                {
                                    if (itemInfo.item_flag == "01" && itemInfo.sale_prc == 0)
                                    {
                                        // Example: org_prc 8.00 with quantity 3 gives sale_prc
                                        // 8.00 and sale_amt 24.00.
                                        decimal po = tempItem.org_prc;
                                        tempItem.sale_prc = po;
                                        tempItem.sale_amt = tempItem.item_qty * po;
                                    }
                                    else
                                    {
                                        SalePriceRet p = null;

                                        decimal plq = tempItem.item_qty;
                                        decimal pm = 0;

                                        // This setting is read again for each repriced line. The
                                        // values "2" and "12" turn on the amount rounding below.
                                        string IsMoneyRudPriceAmt = BizSystem.GetValue(SysIds.IsMoneyRudPriceAmt);

                                        // The GetMSQty result serves two purposes: it is the added
                                        // quantity passed to the price lookup, and it is the
                                        // multiplier used when the price falls back to the catalog
                                        // price below cost.
                                        decimal add = GetMSQty(tempItem);
                                        p = BizPrice.GetSalePrice(itemInfo, sheetNo, tempItem.unit_type, vipType, isIntegral, add, vipInfo);
                                        // A lookup result with limit type 1 and a positive limit
                                        // quantity, on an item without specs, is replaced by the
                                        // catalog price. SaleType and SaleSheet_no are cleared, so
                                        // the line carries no promotion.
                                        if (p.Limit_Type == 1 && p.Limit_Qty > 0 && !itemInfo.haveSpec)
                                        {
                                            p.Price = itemInfo.sale_prc;
                                            // For unit type "B" the catalog price is scaled by
                                            // unit_factor. Example: 2.50 × 12 = 30.00.
                                            if (tempItem.unit_type == "B")
                                            {
                                                p.Price = itemInfo.sale_prc * itemInfo.unit_factor;
                                            }
                                            p.SaleType = "";
                                            p.SaleSheet_no = "";
                                        }

                                        // Lines with itemcs_flag "1" take the price as the whole
                                        // amount; all other lines multiply it by quantity.
                                        // Example: 5.00 × 3 = 15.00.
                                        if (itemInfo.itemcs_flag == "1") pm = p.Price.Value; else pm = p.Price.Value * plq;

                                        // Passing the amount through the amount string format
                                        // fixes its decimals before the rounding and cost
                                        // comparisons.
                                        pm = Utils.ToDecimal(Utils.ToStringAmtEx(pm));

                                        // With rounding on, the difference is kept in round_amt.
                                        // Example: if GetPosdecimal turns 12.37 into 12.30,
                                        // round_amt becomes 0.07 and the amount becomes 12.30.
                                        // When nothing changes, round_amt keeps its earlier value.
                                        if (IsMoneyRudPriceAmt == "2" || IsMoneyRudPriceAmt == "12")
                                        {
                                            decimal bd = BizPrice.GetPosdecimal(pm);
                                            bd = Utils.ToDecimal(Utils.ToStringAmtEx(bd));
                                            if (bd != pm)
                                            {
                                                tempItem.round_amt = pm - bd;
                                            }
                                            pm = bd;
                                        }

                                        // Compares total cost (in_prc × quantity) with the
                                        // computed amount. The lessinPrice setting only matters
                                        // when the amount is below cost.
                                        if (itemInfo.in_prc * plq > pm)
                                        {
                                            string lessinPrice = BizSystem.GetValue(SysIds.lessinPrice);

                                            //默认低于等于进价 则不能销售
                                            if (string.IsNullOrEmpty(lessinPrice) || lessinPrice == "0")
                                            {
                                                // The cashier is told, and the line falls back to
                                                // the catalog price times the GetMSQty quantity.
                                                MessageBoxEx.Show("不能低于进价");
                                                p.Price = itemInfo.sale_prc;
                                                pm = itemInfo.sale_prc * add;
                                            }
                                            else
                                            {
                                                // When selling below cost is allowed, confirmation
                                                // is asked only when IsMoneyRudPriceAmt is "2". With
                                                // "12" or any other value, the below-cost amount
                                                // stays without asking.
                                                if (IsMoneyRudPriceAmt == "2")
                                                {
                                                    DialogResult drq = MessageBoxEx.Show(this, "低于进价销售,是否继续?", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                                MessageBoxDefaultButton.Button1, false);
                                                    if (drq == DialogResult.No)
                                                    {
                                                        p.Price = itemInfo.sale_prc;
                                                        pm = itemInfo.sale_prc * add;
                                                    }
                                                }
                                            }
                                        }
                                        // The price is stored rounded to two places through a
                                        // "0.00" string; the amount goes through
                                        // BizCommon.FormatPrice. SpecType and SpecSheet are
                                        // overwritten only when the lookup returned non-empty
                                        // values, so a SpecSheet kept earlier for a spec item
                                        // otherwise survives.
                                        tempItem.sale_prc = Utils.ToDecimal(p.Price.Value.ToString("0.00"));
                                        tempItem.sale_amt = Utils.ToDecimal(BizCommon.FormatPrice(pm));
                                        if (!string.IsNullOrWhiteSpace(p.SaleType))
                                        {
                                            tempItem.SpecType = p.SaleType;
                                        }
                                        if (!string.IsNullOrWhiteSpace(p.SaleSheet_no))
                                        {
                                            tempItem.SpecSheet = p.SaleSheet_no;
                                        }



                                    }
                                }
                                else
                                {
                                    // For item_flag "03" the price comes back from org_prc, and
                                    // the gift flag is cleared here as well as after logging.
                                    decimal porg = tempItem.org_prc;
                                    tempItem.sale_prc = porg;
                                    tempItem.sale_amt = itemInfo.item_qty * porg;
                                    tempItem.IsItemGive = false;
                                }
                                // Every cancel path clears power_id, writes one cancel log entry
                                // with the barcode, sends one video message, and clears
                                // IsItemGive.
                                tempItem.power_id = string.Empty;

                                BizLog.AddLog(new pos_log
                                {
                                    oper_type = Utils.ToStringEx((int)LogType.赠送),
                                    sheet_no = sheetNo,
                                    item_id = itemInfo.item_id,
                                    oper_txt = "取消赠送，条码为：" + itemInfo.item_barcode
                                });
                                SendMsgToVideo(LogType.赠送, "取消赠送,货号:" + tempItem.itemInfo.item_subno);
                                tempItem.IsItemGive = false;
                            }
                        }
                    }
                }
                // Totals are recomputed once, after all checked lines are processed. If any step
                // in the loop throws, the exception is only logged, this call is skipped, and
                // lines changed before the failure keep their new values.
                StatisTotal(true);

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainAI), ex);
            }
        }
        #endregion



        /// <summary>
        /// 开钱箱操作
        /// </summary>
        /// <param name="sender">事件触发者</param>
        /// <param name="e">事件参数</param>
        private void lblOpenMgr_Click(object sender, EventArgs e)
        {
            // Opens the child form registered as OpenMgr through ShowMoreFrm.
            ShowMoreFrm(ChildrenFrm.OpenMgr);
        }

        private void pnlSaleDetail_Paint(object sender, PaintEventArgs e)
        {
            // In practice-cashier mode the caption is centred horizontally at the bottom of
            // pnlSaleDetail, with a frame drawn 2 pixels above the text top. Example: panel width
            // 400 and text width 200 put the text at x = 100.
            if (SysPara.IsExercisePay)
            {
                string text = "练习收银";
                using (Font fon = new Font("宋体", 23))
                using (SolidBrush brush = new SolidBrush(Color.FromArgb(50, 50, 50)))
                using (Pen pen = new Pen(brush, 1))
                {
                    float wid = e.Graphics.MeasureString(text, fon).Width;
                    float hei = e.Graphics.MeasureString(text, fon).Height;
                    e.Graphics.DrawRectangle(pen, new Rectangle(Utils.ToIntEx((pnlSaleDetail.Width - wid) / 2), Utils.ToIntEx(pnlSaleDetail.Height - hei - 2), Utils.ToIntEx(wid), Utils.ToIntEx(hei)));
                    e.Graphics.DrawString(text, fon, brush, new PointF((pnlSaleDetail.Width - wid) / 2, pnlSaleDetail.Height - hei));
                }
            }
            // The invoice-QR caption is drawn on this panel's graphics, but its position is
            // computed from panelLine2's width and height. Both captions are drawn when both flags
            // are set.
            if (isPrintInvoinceQrCode)
            {
                string text = "打印发票二维码";
                using (Font fon = new Font("宋体", 23))
                using (SolidBrush brush = new SolidBrush(Color.FromArgb(50, 50, 50)))
                using (Pen pen = new Pen(brush, 1))
                {
                    float wid = e.Graphics.MeasureString(text, fon).Width;
                    float hei = e.Graphics.MeasureString(text, fon).Height;
                    e.Graphics.DrawRectangle(pen, new Rectangle(Utils.ToIntEx((panelLine2.Width - wid) / 2), Utils.ToIntEx(panelLine2.Height - hei - 2), Utils.ToIntEx(wid), Utils.ToIntEx(hei)));
                    e.Graphics.DrawString(text, fon, brush, new PointF((panelLine2.Width - wid) / 2, panelLine2.Height - hei));
                }
            }
        }

        /// <summary>
        /// Flips receipt printing after the cashier confirms; answering No leaves the flag and icon
        /// unchanged. The new state is then saved into Config.xml.
        /// </summary>
        private void picIsPrint_Click(object sender, EventArgs e)
        {
            if (isprint)
            {
                DialogResult dr = MessageBoxEx.Show(this, "是否确定关闭打印！", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                              MessageBoxDefaultButton.Button1, false);
                if (dr == DialogResult.No)
                {
                    return;
                }

                isprint = false;
                picIsPrint.BackgroundImage = MILELOR.Cloud.POS.ResourcesEx.Properties.Resources.noprintNew;
            }
            else
            {
                DialogResult dr = MessageBoxEx.Show(this, "是否确定开启打印！", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
           MessageBoxDefaultButton.Button1, false);
                if (dr == DialogResult.No)
                {
                    return;
                }

                isprint = true;
                picIsPrint.BackgroundImage = MILELOR.Cloud.POS.ResourcesEx.Properties.Resources.printNew;
            }


            try
            {
                // The form's setupSet is replaced by what Config.xml holds now. When nothing
                // loads, a new SetupSet is used, and a missing print section is created before
                // IsPrint is set and saved.
                setupSet = Xml.LoadCoinfig<SetupSet>("Config.xml");
                if (setupSet == null)
                    setupSet = new SetupSet();

                if (setupSet.setupPrintSet == null)
                    setupSet.setupPrintSet = new SetupPrintSet();
                if (setupSet != null)
                {
                    setupSet.setupPrintSet.IsPrint = isprint;
                    Xml.SaveConfig(setupSet);
                }
            }
            catch (Exception ex)
            {
                // Load or save failures are only logged. The flag and icon already changed above
                // stay changed.
                Log.WriteLog(typeof(FrmMainAI), ex);
            }
        }


        private void btnToken_Click(object sender, EventArgs e)
        {
            // The FrmGiftToken instance is created before the "AY" authorization and is disposed
            // by the using block whether or not the dialog is shown. isListen is set to false
            // before authorization and stays false even when authorization fails.
            using (FrmGiftToken frm = new FrmGiftToken())
            {
                isListen = false;
                bool ret = AuthOper.Authorized("AY", "", "");
                if (!ret)
                {
                    return;
                }
                frm.ShowDialog();
            }
        }


        #region 统一调用商品添加

        /// <summary>
        /// 添加转单销售
        /// </summary>
        /// <param name="lstDetails">转移的明细</param>
        /// <param name="vip_info">会员信息</param>
        private void AddSaleItem(List<pos_detail> lstDetails, vip_infoResult vip_info)
        {
            // Rebuilds the sale from detail lines transferred from another sheet. It resets the
            // current sale, applies the member, then adds one UserItem for each detail that passes
            // CheckItemQty, keeping the detail's prices and amounts rather than repricing.
            try
            {
                // ResetSale(0) runs before any line is added, unlike AddRetItem, which appends to
                // whatever lines are already present.
                ResetSale(0);
                if (panlPayDisplay.Visible) panlPayDisplay.Visible = false;
                vipInfo = vip_info;
                // With a null vip_info, vipInfo becomes null, while vipType, isIntegral and the
                // member labels keep their previous values.
                if (vipInfo != null)
                {
                    isIntegral = vipInfo.is_integral == "1" ? true : false;
                    vipType = vipInfo.viptype_no;

                    //积分会员显示
                    lblVipNo.Text = vipNo = vipInfo.vip_no;
                    // A null integral or balance is shown as "0.00".
                    lblvipIntegral.Text = vipInfo.vip_integral == null ? "0.00" : vipInfo.vip_integral.Value.ToString("0.00");
                    lblvipMoeny.Text = vipInfo.spare_amt == null ? "0.00" : vipInfo.spare_amt.Value.ToString("0.00");
                    lblVipName.Text = vipInfo.vip_name;

                    ShowDisplay.ShowDisVipInfo(vipInfo);

                }
                BizItemInfo bizItemInfo = new BizItemInfo();
                string IsMoneyRudPriceAmt = BizSystem.GetValue(SysIds.IsMoneyRudPriceAmt);
                string moneyround = BizSystem.GetValue(SysIds.moneyround);

                string IsCheckStock = BizSystem.GetValue(SysIds.IsCheckStock);

                foreach (var pos_detail in lstDetails)
                {
                    // Looks up the item record by softid and the detail's item id. CheckItemQty,
                    // with the 退货 sale way and the detail quantity, decides whether the line is
                    // added; rejected details are skipped, and the next one is tried.
                    bi_item biItem = bizItemInfo.GetItemInfo(MILELOR.Cloud.POS.Model.SysPara.softid, Utils.ToIntEx(pos_detail.item_id));
                    if (FrmCommon.CheckItemQty(this, biItem,
                        Utils.ToDecimal(pos_detail.sub_qty), SellWay.退货))
                    {

                        string tipsStr = string.Empty;
                        // The offline tip applies only when the POS is offline, the item has
                        // stock_flag "1", and IsCheckStock is "1" or "2".
                        if (!MILELOR.Cloud.POS.Model.SysPara.Net && biItem.stock_flag == "1"
                            && (IsCheckStock == "1" || IsCheckStock == "2"))
                        {
                            tipsStr = "离线无法获取实时库存";
                        }

                        // item ends up as the same object GetItemInfo returned, so the assignments
                        // below change fields of that record.
                        bi_item item = new bi_item();
                        item = biItem;
                        item.master_id = pos_detail.pack_no;

                        item.item_id = Utils.ToIntEx(pos_detail.item_id);
                        item.item_name = pos_detail.item_name;
                        item.item_barcode = pos_detail.input_bar;
                        // Both the catalog sale_prc and org_prc take the detail's org_prc. The
                        // UserItem's sale_prc below takes real_prc instead.
                        item.sale_prc = Utils.ToDecimal(pos_detail.org_prc);
                        item.unit_no = pos_detail.unit_no;

                        item.vip_prc = pos_detail.vip_prc;
                        item.item_size = pos_detail.item_size;
                        item.brand_no = pos_detail.brand_no;
                        item.item_subno = pos_detail.item_subno;
                        item.org_prc = Utils.ToDecimal(pos_detail.org_prc);
                        item.item_qty = Utils.ToDecimal(pos_detail.sub_qty);
                        // is_integral is "1" only when the detail earned positive member points.
                        item.is_integral = Utils.ToDecimal(pos_detail.vip_integral) > 0 ? "1" : "0";
                        // is_itemcs "2" maps to "1"; an empty, whitespace or null value, or any
                        // other value, maps to "0".
                        item.itemcs_flag = string.IsNullOrWhiteSpace(pos_detail.is_itemcs) ? "0" : pos_detail.is_itemcs == "2" ? "1" : "0";


                        UserItem userItem = new UserItem(UserItem.Style.Default, item, null);
                        userItem.SpecType = pos_detail.spec_type;
                        userItem.SpecSheet = pos_detail.spec_sheet;


                        userItem.sale_prc = Utils.ToDecimal(pos_detail.real_prc);
                        userItem.is_integral = item.is_integral;
                        // The quantity is kept as the detail gives it, unlike AddRetItem, which
                        // forces it negative.
                        userItem.item_qty = item.item_qty;

                        // Color and size fields are copied only for the 集团版 trade setting.
                        if (SysPara.Trade == PosTrade.集团版)
                        {
                            userItem.colorId = pos_detail.color_id;
                            userItem.cmId = pos_detail.cm_id;
                            userItem.colorName = pos_detail.color_name;
                            userItem.cmName = pos_detail.cm_name;
                        }
                        userItem.unit = item.unit_no;
                        userItem.org_prc = item.org_prc;
                        // The detail amount is rounded to two places through ToStringAmtEx.
                        userItem.sale_amt = Utils.ToDecimal(Utils.ToStringAmtEx(pos_detail.real_amt, 2));

                        userItem.unit_type = pos_detail.unit_type;
                        userItem.ButtonLostColor = Color.FromArgb(242, 233, 230);
                        userItem.ButtonGotColor = Color.FromArgb(250, 234, 200);
                        userItem.Width = pnlSaleDetail.Width;
                        userItem.Dock = DockStyle.Top;
                        userItem.BorderType = System.Windows.Forms.DockStyle.Bottom;
                        userItem.round_amt = Utils.ToDecimal(Utils.ToStringAmtEx(pos_detail.round_amt, 2));

                        // Removing the handler before adding it keeps exactly one saleItem_Click
                        // subscription on the control.
                        userItem.Click -= new EventHandler(saleItem_Click);
                        userItem.Click += new EventHandler(saleItem_Click);


                        // Each line is added to listUserItem and becomes paenEx. The grid is
                        // refreshed and StatisTotal runs after every line, so totals are
                        // recomputed per line rather than once.
                        listUserItem.Add(userItem);
                        paenEx = userItem;

                        ReflashDataGridView();

                        // After the loop, lblMsg shows the last line that was added.
                        lblMsg.Text = "名称:【" + item.item_name + "】条码:【" + item.item_barcode + "】价格:￥:" + item.sale_prc.ToString("F2");

                        StatisTotal(true);

                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged under the FrmMain type. Lines added before the failure stay on
                // the sale.
                Log.WriteLog(typeof(FrmMain), ex);
            }
        }


        /// <summary>
        /// 添加原单退货
        /// </summary>
        /// <param name="lstDetails">原单明细</param>
        private void AddRetItem(List<pos_detail> lstDetails, vip_infoResult vip_info, string _userId)
        {
            // Loads the original sheet's lines as return lines, with the same field mapping as
            // AddSaleItem. The current sale is not reset, CheckItemQty is not called, and quantity
            // and amount are forced negative. _userId is stored in userId, which makes
            // btnGive_Click refuse gifting.
            try
            {
                if (panlPayDisplay.Visible) panlPayDisplay.Visible = false;
                vipInfo = vip_info;
                userId = _userId;
                if (vipInfo != null)
                {
                    isIntegral = vipInfo.is_integral == "1" ? true : false;
                    vipType = vipInfo.viptype_no;

                    //积分会员显示
                    lblVipNo.Text = vipNo = vipInfo.vip_no;
                    lblvipIntegral.Text = vipInfo.vip_integral == null ? "0.00" : vipInfo.vip_integral.Value.ToString("0.00");
                    lblvipMoeny.Text = vipInfo.spare_amt == null ? "0.00" : vipInfo.spare_amt.Value.ToString("0.00");
                    lblVipName.Text = vipInfo.vip_name;

                    ShowDisplay.ShowDisVipInfo(vipInfo);
                }
                BizItemInfo bizItemInfo = new BizItemInfo();
                string IsMoneyRudPriceAmt = BizSystem.GetValue(SysIds.IsMoneyRudPriceAmt);
                string moneyround = BizSystem.GetValue(SysIds.moneyround);

                foreach (var pos_detail in lstDetails)
                {
                    bi_item biItem = bizItemInfo.GetItemInfo(MILELOR.Cloud.POS.Model.SysPara.softid, Utils.ToIntEx(pos_detail.item_id));

                    bi_item item = new bi_item();
                    item = biItem;
                    item.master_id = pos_detail.pack_no;
                    item.item_id = Utils.ToIntEx(pos_detail.item_id);
                    item.item_name = pos_detail.item_name;
                    item.item_barcode = pos_detail.input_bar;
                    item.sale_prc = Utils.ToDecimal(pos_detail.org_prc);
                    item.unit_no = pos_detail.unit_no;

                    item.vip_prc = pos_detail.vip_prc;
                    item.item_size = pos_detail.item_size;
                    item.brand_no = pos_detail.brand_no;
                    item.item_subno = pos_detail.item_subno;
                    item.org_prc = Utils.ToDecimal(pos_detail.org_prc);
                    // Both sub_qty 2 and sub_qty -2 give a quantity of -2.
                    item.item_qty = -Math.Abs(Utils.ToDecimal(pos_detail.sub_qty));
                    item.is_integral = Utils.ToDecimal(pos_detail.vip_integral) > 0 ? "1" : "0";
                    item.itemcs_flag = string.IsNullOrWhiteSpace(pos_detail.is_itemcs) ? "0" : pos_detail.is_itemcs == "2" ? "1" : "0";

                    UserItem userItem = new UserItem(UserItem.Style.Default, item, null);
                    userItem.SpecType = pos_detail.spec_type;
                    userItem.SpecSheet = pos_detail.spec_sheet;


                    userItem.sale_prc = Utils.ToDecimal(pos_detail.real_prc);
                    userItem.is_integral = item.is_integral;
                    userItem.item_qty = item.item_qty;
                    if (SysPara.Trade == PosTrade.集团版)
                    {
                        userItem.colorId = pos_detail.color_id;
                        userItem.cmId = pos_detail.cm_id;
                        userItem.colorName = pos_detail.color_name;
                        userItem.cmName = pos_detail.cm_name;
                    }
                    userItem.unit = item.unit_no;
                    userItem.org_prc = item.org_prc;
                    // The amount is forced negative without the two-place rounding used in
                    // AddSaleItem. Example: real_amt 10.50 gives -10.50. sale_prc keeps real_prc
                    // as given.
                    userItem.sale_amt = -Math.Abs(Utils.ToDecimal(pos_detail.real_amt));

                    userItem.unit_type = pos_detail.unit_type;

                    userItem.ButtonLostColor = Color.FromArgb(242, 233, 230);
                    userItem.ButtonGotColor = Color.FromArgb(250, 234, 200);
                    userItem.Width = pnlSaleDetail.Width;
                    userItem.Dock = DockStyle.Top;
                    userItem.BorderType = System.Windows.Forms.DockStyle.Bottom;
                    userItem.round_amt = Utils.ToDecimal(Utils.ToStringAmtEx(pos_detail.round_amt, 2));
                    // Removing the handler first keeps exactly one saleItem_Click subscription.
                    userItem.Click -= new EventHandler(saleItem_Click);
                    userItem.Click += new EventHandler(saleItem_Click);


                    listUserItem.Add(userItem);

                    paenEx = userItem;

                    ReflashDataGridView();

                    lblMsg.Text = "名称:【" + item.item_name + "】条码:【" + item.item_barcode + "】价格:￥:" + item.sale_prc.ToString("F2");

                    // Totals are recomputed after each return line, as in AddSaleItem.
                    StatisTotal(true);

                }
            }
            catch (Exception ex)
            {
                // Errors are logged under this form's type. Lines added before the failure stay in
                // listUserItem.
                Log.WriteLog(typeof(FrmMainAI), ex);
            }
        }

        #endregion

    }
}
