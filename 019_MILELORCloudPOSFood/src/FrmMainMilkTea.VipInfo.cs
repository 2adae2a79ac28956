/*
 * Handles quantity changes on sale lines, member selection and member repricing, dialog placement,
 * an on-screen keypad and shortcut keys for the main sale form. ChangeQty walks the UserItemFood
 * controls in pnlSaleDetail, changes each checked primary line and rescales the set-meal detail
 * lines that share its PrimaryId, then recomputes totals. The member path runs btnVipInfo_Click,
 * then frmVipInfo_SelVipInfo, then SetPricePrc, then ChangePrice for each eligible line. These
 * methods share the form fields vipInfo, vipType, isIntegral and sellWay, so frmVipInfo_SelVipInfo
 * must set them before SetPricePrc reads them.
 */
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Pub;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Utility;
using System.Security.Cryptography;
using MILELOR.Pay.Model;

namespace MILELOR.Cloud.POS.Food
{
    public partial class FrmMainMilkTea : Form
    {
        /// <summary>
        /// 改变量
        /// </summary>
        /// <param name="operType"></param>
        /// <param name="qnty"></param>
        private void ChangeQty(string operType, decimal qnty = 0)
        {
            // Holds the PrimaryId of the line being changed, so detail lines of the same set meal
            // can be matched to it.
            string itemNO = string.Empty;
            // The first pass checks every line before anything changes: if any checked line is a
            // set-meal detail line, the whole call stops and no quantity changes.
            foreach (Control item in pnlSaleDetail.Controls)
            {
                if (item is UserItemFood)
                {
                    if (((UserItemFood)item).Checked)
                    {
                        if (!((UserItemFood)item).itemInfo.isPrimary)
                        {
                            MessageBoxEx.Show(this, "套菜明细不能单独修改数量！", "", false);
                            return;
                        }
                    }
                }
            }

            // Each checked line is handled in turn, so several checked lines each get the same
            // operation.
            foreach (Control item in pnlSaleDetail.Controls)
            {
                if (item is UserItemFood && ((UserItemFood)item).Checked)
                {
                    itemNO = ((UserItemFood)item).PrimaryId;
                    // For "+" and "-" the new quantity comes from the line's current item_qty; any
                    // other operType keeps the qnty passed in.
                    switch (operType)
                    {
                        case "+":
                            // In Food_Back mode quantities are negative, so "+" moves away from
                            // zero: -2 becomes -3.
                            if (sellWay == SellWay.Food_Back)
                            {
                                qnty = ((UserItemFood)item).item_qty - 1;
                            }
                            else
                            {
                                qnty = ((UserItemFood)item).item_qty + 1;
                            }
                            break;
                        case "-":
                            if (sellWay == SellWay.Food_Back)
                            {
                                // In return mode "-" moves toward zero: -3 becomes -2, but -1
                                // would become 0, which is refused.
                                qnty = ((UserItemFood)item).item_qty + 1;
                                if (qnty == 0)
                                {
                                    MessageBoxEx.Show(this, "数量已经为-1，不能再减少！", "", false);
                                    return;
                                }
                            }
                            else
                            {
                                // In normal mode 3 becomes 2, while 1 would become 0 and is
                                // refused.
                                qnty = ((UserItemFood)item).item_qty - 1;
                                if (qnty <= 0)
                                {
                                    MessageBoxEx.Show(this, "数量小于等于1时，不能再减少！", "", false);
                                    return;
                                }
                            }
                            break;
                        default:
                            break;
                    }
                    // Before the primary line changes, each of its detail lines is checked with
                    // FrmCommon.CheckQty against the new qnty. A failed check ends the method at
                    // once.
                    if (((UserItemFood)item).itemInfo.isPrimary)
                    {
                        foreach (Control control in pnlSaleDetail.Controls)
                        {
                            if (control is UserItemFood)
                            {
                                if (!((UserItemFood)control).itemInfo.isPrimary
                                    && ((UserItemFood)control).PrimaryId == itemNO)
                                {
                                    if (!FrmCommon.CheckQty((UserItemFood)control, qnty, sellWay))
                                        return;
                                }
                            }
                        }
                    }
                    // The ChangeQty(UserItemFood) overload runs only when FrmCommon.ChangQty
                    // reports success.
                    if (FrmCommon.ChangQty((UserItemFood)item, qnty, sellWay))
                    {
                        ChangeQty((UserItemFood)item);
                    }
                    // The change is logged whether or not ChangQty succeeded.
                    BizLog.AddLog(new pos_log()
                    {
                        oper_type = Utils.ToStringEx((SellOper.Qty_Chang)),
                        item_id = ((UserItemFood)item).itemInfo.item_id
                    });
                    if (((UserItemFood)item).itemInfo.isPrimary)
                    {
                        foreach (Control control in pnlSaleDetail.Controls)
                        {
                            if (control is UserItemFood)
                            {
                                if (!((UserItemFood)control).itemInfo.isPrimary
                                    && ((UserItemFood)control).PrimaryId == itemNO)
                                {
                                    // A detail line's quantity is its per-set item_qty times the
                                    // primary line's item_qty read after the change. For example,
                                    // 2 per set with 3 sets gives 6.
                                    FrmCommon.ChangQty((UserItemFood)control, ((UserItemFood)control).itemInfo.item_qty * ((UserItemFood)item).item_qty, sellWay);
                                    BizLog.AddLog(new pos_log()
                                    {
                                        oper_type = Utils.ToStringEx((SellOper.Qty_Chang)),
                                        item_id = ((UserItemFood)control).itemInfo.item_id
                                    });
                                }
                            }
                        }
                    }
                }
            }
            // Totals are recomputed once, after all checked lines are handled.
            StatisTotal();
        }

        #region  会员
        /// <summary>
        /// 点击会员事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnVipInfo_Click(object sender, EventArgs e)
        {
            try
            {
                // Permission "A6" is needed; a refusal returns silently.
                bool isSure = AuthOper.Authorized("A6");
                if (!isSure)
                {
                    return;
                }
                using (FrmVipInfo frm = new FrmVipInfo(null, null))
                {
                    // The member is cleared before the dialog opens, so a cancelled dialog leaves
                    // no member selected.
                    vipInfo = null;
                    Point p = this.PointToScreen(this.btnMore.Location);
                    // Both screen coordinates are replaced, which centres the dialog in a
                    // rectangle of this form's size. For example, a width of 1024 and a dialog
                    // width of 400 give X = 312.
                    p.X = (this.Width / 2) - frm.Width / 2;
                    p.Y = (this.Height / 2) - frm.Height / 2;
                    frm.Location = p;
                    frm.StartPosition = FormStartPosition.Manual;
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        frmVipInfo_SelVipInfo(frm.objVipInfo);
                        BizLog.AddLog(new pos_log(){
                            oper_type = Utils.ToStringEx(SellOper.VipOtherPay),
                            oper_txt = "会员编号：" + frm.VipNo
                        });
                    }
                    else
                    {
                        // On cancel, a null member is sent to the customer display.
                        ShowDisplay.ShowDisVipInfo(null);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are shown in lblMsg as well as logged, so the cashier sees them.
                this.lblMsg.Text = ex.Message;
                Log.WriteLog(typeof(FrmMainMilkTea), ex);
            }
        }

        /// <summary>
        /// 会员信息
        /// </summary>
        /// <param name="vipInfo"></param>
        private void frmVipInfo_SelVipInfo(vip_infoResult vipInfo)
        {
            try
            {
                // The field is set before the null check, so passing null leaves no member
                // selected; the labels keep their old text.
                this.vipInfo = vipInfo;
                if (vipInfo != null)
                {
                    vipType = vipInfo.viptype_no;
                    lblVipNo.Text = vipInfo.vip_no;
                    lblVipName.Text = vipInfo.vip_name;
                    // Points and stored balance are shown with two decimals, for example 12.5 as
                    // "12.50".
                    lblIntegral.Text = Utils.ToDecimal(vipInfo.vip_integral).ToString("0.00");
                    lblStore.Text = Utils.ToDecimal(vipInfo.spare_amt).ToString("0.00");
                    // ChangePrice reads isIntegral through the field, so it has to be set before
                    // SetPricePrc runs.
                    isIntegral = vipInfo.is_integral == "1";
                    // Lines are repriced only when the member has a non-blank vip_no.
                    if (!string.IsNullOrWhiteSpace(vipInfo.vip_no))
                        SetPricePrc();
                    BizLog.AddLog(new pos_log()
                    {
                        oper_type = Utils.ToStringEx(SellOper.VipOtherPay),
                        sheet_no = sheetNo,
                        oper_txt = "会员号：" + vipInfo.vip_no + ",消费前金额：" + vipInfo.spare_amt.ToString()
                    });
                    ShowDisplay.ShowDisVipInfo(vipInfo);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainMilkTea), ex);
            }
        }

        /// <summary>
        /// 会员重新计算价格
        /// </summary>
        private void SetPricePrc()
        {
            MILELOR.Cloud.POS.Model.bi_item itemInfo = null;
            MILELOR.Cloud.POS.Model.SalePriceRet ret = null;
            foreach (Control item in this.pnlSaleDetail.Controls)
            {
                if (item is UserItemFood)
                {
                    ret = new MILELOR.Cloud.POS.Model.SalePriceRet();
                    itemInfo = new bi_item();
                    itemInfo = ((UserItemFood)item).itemInfo;
                    // Lines with item_flag "03" are skipped, as are lines whose zk_flag is not "1"
                    // and lines with a zero sale amount.
                    if (itemInfo.item_flag != "03" && itemInfo.zk_flag == "1" && ((UserItemFood)item).sale_amt != 0)
                    {
                        ChangePrice((UserItemFood)item, vipType);
                        // Lets the UI repaint between lines while many lines are repriced.
                        Application.DoEvents();
                    }
                }
            }
            StatisTotal();
        }

        /// <summary>
        /// 会员则改变价格
        /// </summary>
        /// <param name="uItem"></param>
        /// <param name="vipType"></param>
        private void ChangePrice(MILELOR.Cloud.POS.ControlEx.UserItemFood uItem, string vipType)
        {
            decimal amt = 0;
            decimal roundAmt = 0;
            // Both system settings are read again on every call, so a changed setting takes effect
            // on the next line.
            string isMoneyRudPriceAmt = BizSystem.GetValue("IsMoneyRudPriceAmt", false);
            // The current sale_prc is passed in so the price lookup can compare against it. The
            // lookup also uses the vipInfo and isIntegral fields.
            SalePriceRet ret = BizPrice.GetSalePrice(uItem.itemInfo, uItem.unit_type, vipType,
                      isIntegral, 0, vipInfo, uItem.sale_prc);
            // For example, a price of 12.50 and a quantity of 2 give an amount of 25.00.
            amt = ret.Price.Value * uItem.item_qty;
            string eleIsDouPrice = BizSystem.GetValue("eleIsDouPrice", false);
            // Lines with item_flag "01" have their amount doubled when eleIsDouPrice is "1",
            // unless itemcs_flag is "1": 25.00 becomes 50.00.
            if (uItem.itemInfo.item_flag == "01" && eleIsDouPrice == "1" && uItem.itemInfo.itemcs_flag != "1")
            {
                amt *= 2; 
            }
            // In rounding mode "2" the amount is replaced by GetPosdecimal's result and the
            // difference is kept. If 50.30 became 50.00, roundAmt would be 0.30.
            if (isMoneyRudPriceAmt == "2")
            {
                decimal posAmt = BizPrice.GetPosdecimal(amt);
                if (posAmt != amt)
                {
                    roundAmt = amt - posAmt;
                }
                amt = posAmt;
            }
            // Lines with zk_flag "0" keep their price. Chef-flagged lines also keep their price,
            // except under SaleType "40".
            if (uItem.itemInfo.zk_flag == "0" ||
                (uItem.itemInfo.itemcs_flag == "1" && ret.SaleType != "40"))//厨师不打折
            {
            }
            else
            {
                // The new price replaces the old one only when it is lower, or when the lookup
                // marks it "vipprc". This keeps a member from being charged more.
                if (ret.Price < uItem.sale_prc || (!string.IsNullOrEmpty(ret.SaleMsg) && ret.SaleMsg == "vipprc"))
                {
                    uItem.sale_prc = ret.Price.Value;
                    uItem.sale_amt = amt;
                    if (isMoneyRudPriceAmt == "2")
                        uItem.round_amt = roundAmt;
                    uItem.SpecType = ret.SaleType;
                    uItem.SpecSheet = ret.SaleSheet_no;
                }
            }
            // The points flag and the display refresh are applied even when the price stays the
            // same.
            uItem.is_integral = ret.Is_integral;
            uItem.Update();
        }
        #endregion

        private void dialogFrom(System.Windows.Forms.Form frm, bool IsCenter = false)
        {
            bool flag = true;
            try
            {
                    if (flag)
                    {
                        Point pt = new System.Drawing.Point();
                        // Centred on the primary screen: a 1920-wide screen and a 600-wide dialog
                        // give X = 660.
                        if (IsCenter)
                        {
                            System.Drawing.Rectangle rect = System.Windows.Forms.Screen.PrimaryScreen.Bounds;
                            pt.X = (rect.Width - frm.Width) / 2;
                            pt.Y = (rect.Height - frm.Height) / 2;
                        }
                        else
                        {
                            // Otherwise the dialog is placed relative to btnMore: 390 pixels to
                            // the right, and raised by half its height plus 140.
                            pt = this.PointToScreen(btnMore.Location);
                            pt.X += 390;
                            pt.Y -= (frm.Height / 2 + 140);
                        }
                        frm.Location = pt;
                        frm.StartPosition = FormStartPosition.Manual;
                        frm.TopMost = true;
                        // The dialog is modal and is disposed here, so callers must not use frm
                        // after this call.
                        frm.ShowDialog();
                        frm.Dispose();
                    }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainMilkTea), ex);
            }
        }


        /// <summary>
        /// 取消菜品口味
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancleTaste_Click(object sender, EventArgs e)
        {
            // Cancelling the taste reuses the taste-escape handler, with no sender or event
            // arguments.
            bizTaste_EscTaste(null, null);
        }


        /// <summary>
        /// 重置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnReset_Click(object sender, EventArgs e)
        {
            // Permission "AM" is needed before the current sale is cleared and the button panel is
            // shown again.
            bool IsSure = AuthOper.Authorized("AM");
            if (!IsSure)
            {
                return;
            }
            ResetSale();
            ShowFrom(ShowWindow.Btn, null, null);
        }

        /// <summary>
        /// 小键盘事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        
        public void btnNum(object sender, EventArgs e)
        {
            // The sender must be a Bntex; its ButtonText is used as the key to send.
            string strKeyCode = ((MILELOR.Cloud.POS.ControlEx.Bntex)sender).ButtonText;
            switch (strKeyCode)
            {
                case "Del":
                    // "Del" maps to Backspace. Any other text is wrapped in braces, for example
                    // "5" as "{5}", so SendKeys sends it literally to the focused control.
                    SendKeys.Send("{BACKSPACE}");
                    break;
                default:
                    SendKeys.Send("{" + strKeyCode + "}");
                    break;
            }
        }
        #region  快捷键
        /// <summary>
        /// 快捷键
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmMainMilkTea_KeyDown(object sender, KeyEventArgs e)
        {
            // The modifier must be Ctrl alone, so Ctrl+Shift+N does not match.
            if (Control.ModifierKeys == Keys.Control)
            {
                switch (e.KeyCode)
                {
                    case Keys.N:
                        NetControl();
                        break;
                    default:
                        break;
                }
            }
            // F12 is checked whatever modifiers are held.
            if (e.KeyCode == Keys.F12)
            {//110W余额支付
                // Stored-balance payment needs all of the following: a member with chg_amt above
                // zero, a mode other than return, pay way "202" enabled, and isVipZC set.
                if (vipInfo != null && vipInfo.chg_amt > 0 && sellWay != SellWay.Food_Back 
                    && BizCommon.GetPosPayWayIsUse("202")
                    && isVipZC)
                {
                    btnChangePay(vipInfo.vip_no);
                }
            }
        }
        #endregion

    }
}
