/*
 * Handles the payment form's whole-order discount, its per-method payment buttons and its keyboard
 * entry of the amount being paid. The discount handler and each payment handler follow the same
 * pattern: clear the bank-card check state, set isListen false, work out an amount from lblDais,
 * payable and payedAmt, then show a dialog and copy its result into shared fields. Those shared
 * fields include payable, disType, disrebate, tmpPayable, payId, cardNo and payWay. A successful
 * payment dialog is followed by Pay(false) and a reset of the pay way. FrmPay_KeyDown sends letter
 * and function keys to those handlers and builds the typed amount digit by digit in
 * uPayAmt.sale_amt and txtPay. The quick-amount buttons and the two display helpers write preset
 * or computed values to the same fields.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Model;
using System.Configuration;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Pub;
using ZXing;
using System.Net.Security;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model.Static;

namespace MILELOR.Cloud.POS
{
    public partial class FrmPay : FrmBase
    {
        /// <summary>
        /// Either cancels an existing whole-order discount or asks for a new one, then recomputes
        /// payable, rounding and the labels. It is refused once any payment row exists or after
        /// manual rounding (mlAmt &gt; 0). It needs "A7" authorisation twice: once to open the
        /// discount dialog and once more with the resulting rate as a percentage.
        /// </summary>
        private void btnDiscount_Click(object sender, EventArgs e)
        {
            try
            {
                // Runs before every other step, so the bank-card state is cleared even when the
                // discount is refused.
                SetBankCardsCheckState(false, true);

                // A discount after a partial payment would change payable under rows that were
                // already paid, so any row in dgvPayDetail blocks it.
                if (dgvPayDetail.Rows.Count > 0)
                {
                    MessageBoxEx.Show("已经部分支付，不允许再操作折扣", "", false);
                    return;
                }
                // The finally block sets isListen back to true on every exit path, including the
                // early returns.
                isListen = false;
                decimal disPrice = 0;
                decimal disValue = 0;
                bool verify = MILELOR.Cloud.POS.Pub.AuthOper.Authorized("A7");
                if (!verify)
                {
                    return;
                }
                else
                {
                    // When a discount is already active, this click only offers to cancel it and
                    // then returns whatever the answer. Stacking a second discount is never
                    // possible from here.
                    if (disType != DisType.None)
                    {
                        if (MessageBoxEx.Show(this, "已经整单折扣，是否取消整单折扣价格？", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, false) == DialogResult.Yes)
                        {
                            // Cancelling restores a rate of 1, clears manual rounding and asks
                            // ItemDiscount for undiscounted details and the payable that goes with
                            // them.
                            mlAmt = 0;
                            disType = DisType.None;
                            disrebate = 1;
                            pnlDis.Visible = false;
                            var disInfo = ItemDiscount.Invoke(DisType.CancelDis, disrebate);
                            SaleDetail = new List<pos_detail>();
                            SaleDetail = disInfo.details;
                            payable = disInfo.disPay;
                            if (disInfo.disType == DisType.None)
                                disType = disInfo.disType;
                            // With setting "3", payable is rounded by GetPosdecimal and the
                            // difference is kept in roundAmt. For example, 99.87 rounded to 99.80
                            // gives roundAmt 0.07 and payable 99.80.
                            string rpriceCancel = BizSystem.GetValue(SysIds.IsMoneyRudPriceAmt);
                            if (rpriceCancel == "3")
                            {
                                decimal after_round_pric = BizPrice.GetPosdecimal(payable);
                                roundAmt = payable - after_round_pric;
                                payable = after_round_pric;
                            }

                            lblRoundAmt.Text = UtilityHandler.TryMath(roundAmt + mlAmt);
                            ShowMLAmt(MILELOR.Utility.UtilityHandler.ToStringEx(roundAmt));
                            // One chained assignment puts the same formatted payable into the
                            // total, the text box and the amount field. mainPayable is then read
                            // back from the total so it matches what is shown.
                            uTotalAmt.sale_amt = txtPay.Text = uPayAmt.sale_amt = MILELOR.Utility.UtilityHandler.ToStrForMat(payable, "0.00");
                            mainPayable = MILELOR.Utility.UtilityHandler.ToDecimal(uTotalAmt.sale_amt);
                            lblDais.Text = "0.00";


                            BizLog.AddLog(new pos_log
                            {
                                oper_type = MILELOR.Utility.UtilityHandler.ToStringEx(2),
                                sheet_no = SheetNo,
                                oper_txt = "取消整单折扣，应付金额：" + uTotalAmt.sale_amt
                            });
                            DJVideo.SendVideoMsg(LogType.Setting, "取消整单折扣", System.Windows.Forms.VisualStyles.HorizontalAlign.Center, 40);


                        }
                        return;
                    }
                    // Manual rounding and a discount exclude each other. The check is made only
                    // after the cancel branch, so an active discount can still be cancelled.
                    if (mlAmt > 0)
                    {
                        MessageBoxEx.Show("已经手动抹零，不允许再折扣", "", false);
                        return;
                    }
                    // disType is None while the dialog is open. Cancelling the dialog leaves it
                    // None and changes nothing else.
                    disType = DisType.None;
                    using (MILELOR.Cloud.POS.Pub.FrmDisAll frm = new MILELOR.Cloud.POS.Pub.FrmDisAll(payable))
                    {
                        if (frm.ShowDialog() == DialogResult.Yes)
                        {
                            disType = frm.disType;
                            disValue = frm.disValue;
                        }
                        else
                        {
                            disType = DisType.None;
                            return;
                        }
                    }
                    // disValInput keeps the value typed by the user for the log. disValue itself
                    // is overwritten with the discount amount further down.
                    decimal disValInput = disValue;
                    payableOld = payable;
                    switch (disType)
                    {
                        case DisType.Discount:
                            // For the Discount type the input is a percentage. For example, 90
                            // gives disrebate 0.9.
                            disrebate = disValue / 100;
                            break;
                        case DisType.Price:
                            // For the Price type the input is the new order total. It is stored as
                            // positive in disAmtNew, and disPrice is negated for a ReCash sale so
                            // it compares with a negative payable.
                            disPrice = Math.Abs(disValue);
                            disAmtNew = disPrice;

                            if (sellWay == SellWay.ReCash) disPrice = -disPrice;
                            if (disPayable != 0)
                            {
                                // The rate applies only to the disPayable share of mainPayable.
                                // For example, with mainPayable 100, disPayable 80 and a target of
                                // 90, the rate is (90 - 100 + 80) / 80 = 0.875. A target of 10
                                // gives -10, which is rejected below. When disPayable is 0,
                                // disrebate keeps its previous value.
                                if (disValue - Math.Abs(mainPayable) + Math.Abs(disPayable) >= 0)
                                {
                                    disrebate = Math.Abs((disValue - Math.Abs(mainPayable) + Math.Abs(disPayable)) / disPayable);
                                }
                                else
                                {
                                    // The limit shown is the whole of |disPayable|. Going further
                                    // would need a negative rate.
                                    MessageBoxEx.Show("此订单最大可折扣金额为" + Math.Abs(disPayable), "", false);
                                    disType = DisType.None;
                                    return;
                                }
                            }
                            break;
                    }
                    // The second check passes the rate as a percentage, for example 87.5, so
                    // authorisation can depend on how deep the discount is.
                    bool verify2 = MILELOR.Cloud.POS.Pub.AuthOper.Authorized("A7", disrebate * 100);
                    if (!verify2)
                    {
                        disType = DisType.None;
                        return;
                    }
                    //UI
                    pnlDis.Visible = true;

                    //处理主单数据和折扣数据
                    var disInfoOuble = ItemDiscount.Invoke(disType, disrebate);
                    // ItemDiscount applies the type and rate to the details and returns the new
                    // lines and the discounted payable. discount then holds the difference from
                    // mainPayable.
                    SaleDetail = disInfoOuble.details;
                    if (disType == DisType.Discount)
                    {
                        disValue = mainPayable - disInfoOuble.disPay;
                        discount = disValue;
                        payable = disInfoOuble.disPay;

                    }
                    else if (disType == DisType.Price)
                    {
                        // For the Price type, payable and discount are updated only when the
                        // target differs from the current payable. A target equal to payable
                        // leaves both unchanged.
                        if (disPrice != payable)
                        {
                            disValue = mainPayable - disInfoOuble.disPay;
                            discount = disValue;
                            payable = disInfoOuble.disPay;
                        }
                    }


                    // Same rounding step as in the cancel branch, applied to the discounted
                    // payable.
                    string rprice = BizSystem.GetValue(SysIds.IsMoneyRudPriceAmt);
                    if (rprice == "3")
                    {
                        decimal after_round_pric = BizPrice.GetPosdecimal(payable);
                        roundAmt = payable - after_round_pric;
                        payable = after_round_pric;
                    }

                    lblRoundAmt.Text = UtilityHandler.TryMath(roundAmt + mlAmt);
                    ShowMLAmt(MILELOR.Utility.UtilityHandler.ToStringEx(roundAmt));

                    // With receiptMoenySet "0" the entry box is left at 0.00 and only the total
                    // shows the new payable. Otherwise the amount received is pre-filled with the
                    // full payable.
                    string receiptMoenySet = BizSystem.GetValue(SysIds.receiptMoenySet);
                    if (receiptMoenySet == "0")
                    {
                        txtPay.Text = "0.00";
                        uTotalAmt.sale_amt = UtilityHandler.TryMath(payable);
                    }
                    else
                        uTotalAmt.sale_amt = txtPay.Text = uPayAmt.sale_amt = UtilityHandler.TryMath(payable);

                    // The label shows the discount as an absolute value, so a ReCash discount is
                    // not shown as negative.
                    lblDiscount.Text = MILELOR.Utility.UtilityHandler.ToStrForMat(Math.Abs(discount), "0.00");
                    string disTypeDescr = JsonHelp.GetDescription(disType);
                    BizLog.AddLog(new pos_log
                    {
                        oper_type = MILELOR.Utility.UtilityHandler.ToStringEx(2),
                        sheet_no = SheetNo,
                        oper_txt = string.Format("整单折扣({0}:{1})：{2}，应付金额：{3}", disTypeDescr, disValInput, lblDiscount.Text, uTotalAmt.sale_amt)
                    });
                    DJVideo.SendVideoMsg(LogType.Setting, "整单折扣:" + lblDiscount.Text, System.Windows.Forms.VisualStyles.HorizontalAlign.Center, 40);
                }
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.Error(ex);
            }
            finally
            {
                // Listening resumes even when an exception was logged or a guard returned early.
                isListen = true;
            }
        }




        /// <summary>
        /// 支付宝付款
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnZhifb_Click(object sender, EventArgs e)
        {
            try
            {
                // amt comes from lblDais first, and payable is used when lblDais parses to zero or
                // less. A non-positive result is refused for this scan payment.
                SetBankCardsCheckState(false, true);
                isListen = false;
                decimal amt = MILELOR.Utility.UtilityHandler.ToDecimal(lblDais.Text);
                if (amt <= 0) amt = payable;
                if (amt <= 0)
                {
                    ResetPayWayId(false);
                    MessageBoxEx.Show(this, "支付宝支付，付款金额必须大于零！", "", false);
                    return;
                }
                // When IsSheetRoundStart returns true, the amount offered is overridden with what
                // is left, payable - payedAmt, even if lblDais held another value.
                var roundStart = IsSheetRoundStart();
                amt = roundStart ? payable - payedAmt : amt;

                // payWay is set before the dialog so that Pay and the dialog both see "400".
                payWay = "400";
                FrmPayScan frm = new FrmPayScan("", "");
                frm.payWay = payWay = "400";
                frm.sheetNo = SheetNo;
                frm.Payable = payable;
                frm.payAmt = amt;
                frm.SaleDetail = SaleDetail;

                // On OK the amount and id the dialog confirmed are copied out before Pay(false)
                // reads them. isListen is set back to true here only on cancel or exception.
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    tmpPayable = frm.payAmt;
                    payId = frm.payId;
                    Pay(false);
                    ResetPayWayId(false);
                }
                else
                {
                    // Cancelling puts payWay back to "100" so the next payment does not inherit
                    // "400".
                    payWay = "100";
                    isListen = true;
                }
                frm.Dispose();
                // IsSheetRoundEnd(false) runs only when a round was started and paid equals
                // payedAmt after the dialog.
                if (roundStart && paid == payedAmt)//整单优惠金额
                {
                    IsSheetRoundEnd(false);
                }
            }
            catch (Exception ex)
            {
                // On an exception, listening is restored, the user is told, the pay way is reset
                // and the error is logged.
                isListen = true;
                MessageBoxEx.Show("支付宝付款出现异常，转为现金付款！", "", false);
                ResetPayWayId(false);
                MILELOR.Utility.Log.Error(ex);
            }
        }

        /// <summary>
        /// 微信付款
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnWePay_Click(object sender, EventArgs e)
        {
            try
            {
                SetBankCardsCheckState(false, true);
                isListen = false;
                decimal amt = MILELOR.Utility.UtilityHandler.ToDecimal(lblDais.Text);
                if (amt <= 0) amt = payable;
                if (amt <= 0)
                {
                    ResetPayWayId(false);
                    MessageBoxEx.Show(this, "微信支付，付款金额必须大于零！", "", false);
                    return;
                }
                var roundStart=IsSheetRoundStart();
                amt = roundStart ? payable - payedAmt : amt;

                payWay = "500";
                FrmPayScan frm = new FrmPayScan("", "");
                frm.payWay = payWay = "500";
                frm.sheetNo = SheetNo;
                frm.Payable = payable;
                frm.payAmt = amt;
                frm.SaleDetail = SaleDetail;
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    // With setting tx_pay set to "1", the dialog may report a different pay way,
                    // and that code, not "500", is the one Pay records.
                    if (BizSystem.GetValue(SysIds.tx_pay) == "1")
                        payWay = frm.payWay;
                    tmpPayable = frm.payAmt;
                    payId = frm.payId;
                    Pay(false);
                    ResetPayWayId(false);
                }
                else
                {
                    payWay = "100";
                    isListen = true;
                }
                frm.Dispose();
                if (roundStart&&paid == payedAmt)//整单优惠金额
                {
                    IsSheetRoundEnd(false);
                }
            }
            catch (Exception ex)
            {
                isListen = true;
                MessageBoxEx.Show("微信付款出现异常，转为现金付款！", "", false);
                ResetPayWayCardNo();
                MILELOR.Utility.Log.Error(ex);
            }
        }

        /// <summary>
        /// A double click clears the amount being typed to "0" in both the text box and the amount
        /// field.
        /// </summary>
        private void btnDel_DoubleClick(object sender, EventArgs e)
        {
            txtPay.Text = uPayAmt.sale_amt = "0";
        }

        /// <summary>
        /// Handles Enter, hotkey letters, F-keys and typed digits for the amount field. The first
        /// switch dispatches commands. The key-value block after it builds the typed amount, so
        /// digit keys fall through the first switch with no effect.
        /// </summary>
        private void FrmPay_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                switch (e.KeyCode)
                {
                    case Keys.Enter:
                        // When the typed value equals SysPara.PayCode while isPayCode is set, the
                        // flag is cleared and PayCodeCount is decremented before normal Enter
                        // handling.
                        if (isPayCode && uPayAmt.sale_amt == SysPara.PayCode)
                        {
                            isPayCode = false;
                            SysPara.PayCodeCount--;
                        }
                        if (btnPay.Enabled)
                        {
                            string IsVipMoneyPay = BizSystem.GetValue(SysIds.JZWebIsVPay);
                            // A typed value of 18 characters starting with 1, 2 or 5, or of 19
                            // characters starting with 62, is treated as a scanned barcode rather
                            // than an amount.
                            var scanMumPay = uPayAmt.sale_amt.Length == 18 && (uPayAmt.sale_amt.StartsWith("1") || uPayAmt.sale_amt.StartsWith("2") || uPayAmt.sale_amt.StartsWith("5"));
                            var scanUnionPay = uPayAmt.sale_amt.Length == 19 && (uPayAmt.sale_amt.StartsWith("62"));
                            // A scanned code goes to btnBWPay_Click only if pay way "502" is
                            // enabled, the sale is not ReCash and JZWebIsVPay is "1". Otherwise
                            // Enter is a normal payment.
                            if (BizCommon.GetPosPayWayIsUse("502") && (scanMumPay || scanUnionPay) && sellWay != SellWay.ReCash && IsVipMoneyPay == "1")
                            {
                                ScanBarcode = uPayAmt.sale_amt;
                                btnBWPay_Click(null, null);
                                ScanBarcode = string.Empty;
                                // After the barcode payment the field is refilled with the
                                // remaining payable - paid. isFirst false makes the next digit
                                // replace it instead of appending.
                                uPayAmt.sale_amt = UtilityHandler.ToStringEx(payable - paid);
                                isFirst = false;
                            }
                            else
                            {
                                btnPay_Click(sender, e);
                            }
                        }
                        break;
                    // Each letter hotkey fires only when its matching flag or the button's
                    // visibility allows it.
                    case Keys.D:
                        if (btnDiscount.Visible) btnDiscount_Click(sender, e);
                        break;
                    case Keys.A:
                        if (zhifubKey) btnZhifb_Click(sender, e);
                        break;
                    case Keys.W:
                        if (weiXinKey) btnWePay_Click(sender, e);
                        break;
                    case Keys.V:
                        if (vipPayKey) bntVipPay_Click(sender, e);
                        break;
                    case Keys.B:
                        if (bankPayKey) btnBank_Click(sender, e);
                        break;
                    case Keys.Y:
                        if (bwPayKwy) btnBWPay_Click(sender, e);
                        break;
                    case Keys.G://礼品卡具有代金卷的功能
                        if (giftTokeKey) btnToken_Click(sender, e);
                        break;
                    // F1 to F3 share SetPayKey, and F4 runs the manual-rounding handler.
                    case Keys.F1:
                    case Keys.F2:
                    case Keys.F3:
                        SetPayKey(sender, e);
                        break;
                    case Keys.F4:
                        btnML_Click(sender, e);
                        break;
                    case Keys.Q:
                        if (vipQianKey) btnvipDebt_Click(sender, e);
                        break;
                    case Keys.H:
                        if (couponVerify)
                        {
                            bntCouponVerify_Click(sender, e);

                        }
                        break;
                    // Other letters go to SetHotKey with the key name, for example "C".
                    case Keys.C:
                    case Keys.E:
                    case Keys.F:
                    case Keys.I:
                    case Keys.J:
                    case Keys.K:
                    case Keys.L:
                    case Keys.M:
                    case Keys.N:
                    case Keys.O:
                    case Keys.P:
                    case Keys.R:
                    case Keys.S:
                    case Keys.T:
                    case Keys.U:
                    case Keys.X:
                    case Keys.Z:
                        SetHotKey(e.KeyCode.ToStringEx());
                        break;
                    // Windows, menu and numpad keys do nothing here. Numpad digits are handled by
                    // the key-value block below.
                    case Keys.LWin:
                        break;
                    case Keys.RWin:
                        break;
                    case Keys.Apps:
                        break;
                    case Keys.NumPad0:
                        break;
                    case Keys.NumPad1:
                        break;
                    case Keys.NumPad2:
                        break;
                    case Keys.NumPad3:
                        break;
                    case Keys.NumPad4:
                        break;
                    case Keys.NumPad5:
                        break;
                    case Keys.NumPad6:
                        break;
                    case Keys.NumPad7:
                        break;
                    case Keys.NumPad8:
                        break;
                    case Keys.NumPad9:
                        break;

                }

                // Standard virtual-key codes: 48 to 57 are the top-row digits, 96 to 105 the
                // numpad digits, 110 the numpad decimal and 190 the period key.
                int keyVal = e.KeyValue;
                bool isNumber = keyVal > 47 && keyVal < 58;
                bool isNumPad = keyVal > 95 && keyVal < 106;

                if (isNumber || isNumPad || keyVal == 110 || keyVal == 190)
                {
                    // isFirst false means the field still holds a preset value, so the first digit
                    // clears it instead of appending.
                    if (!isFirst)
                    {
                        uPayAmt.sale_amt = txtPay.Text = "";
                    }


                    #region 赋值
                    switch (e.KeyCode)
                    {
                        case Keys.D0:
                        case Keys.NumPad0:
                            enterStr = "0";
                            break;
                        case Keys.D1:
                        case Keys.NumPad1:
                            enterStr = "1";
                            break;
                        case Keys.D2:
                        case Keys.NumPad2:
                            enterStr = "2";
                            break;
                        case Keys.D3:
                        case Keys.NumPad3:
                            enterStr = "3";
                            break;
                        case Keys.D4:
                        case Keys.NumPad4:
                            enterStr = "4";
                            break;
                        case Keys.D5:
                        case Keys.NumPad5:
                            enterStr = "5";
                            break;
                        case Keys.D6:
                        case Keys.NumPad6:
                            enterStr = "6";
                            break;
                        case Keys.D7:
                        case Keys.NumPad7:
                            enterStr = "7";
                            break;
                        case Keys.D8:
                        case Keys.NumPad8:
                            enterStr = "8";
                            break;
                        case Keys.D9:
                        case Keys.NumPad9:
                            enterStr = "9";
                            break;
                        case Keys.Decimal:
                        case Keys.OemPeriod:
                            enterStr = ".";
                            break;
                        default:
                            enterStr = string.Empty;
                            break;
                    }
                    #endregion

                    payStr = uPayAmt.sale_amt;
                    // A second decimal point is ignored.
                    if (enterStr == "." && payStr.Contains(".")) return;

                    // A lone "0" or "-0" is replaced by the digit. For a ReCash sale, typing 5
                    // over "-0" gives "-5". A point over "0" falls to the append branch and gives
                    // "0.".
                    if ((payStr == "0" || payStr == "-0") && enterStr != ".")
                    {
                        if (sellWay == SellWay.ReCash)
                            uPayAmt.sale_amt = txtPay.Text = "-" + enterStr;
                        else
                            uPayAmt.sale_amt = txtPay.Text = enterStr;
                    }
                    else
                    {
                        // For a ReCash sale a minus sign is added once if missing. For example, ""
                        // followed by 3 becomes "-3".
                        if (sellWay == SellWay.ReCash && !payStr.Contains("-"))
                            uPayAmt.sale_amt = txtPay.Text = "-" + payStr + enterStr;
                        else
                            uPayAmt.sale_amt = txtPay.Text = payStr + enterStr;
                    }
                    // From here on, digits append until something sets isFirst back to false.
                    isFirst = true;
                }
                else if (keyVal == 8)
                {
                    // Backspace (8) trims one character from the amount field only. txtPay is not
                    // updated here.
                    if (uPayAmt.sale_amt.Length > 0)
                        uPayAmt.sale_amt = uPayAmt.sale_amt.Substring(0, (uPayAmt.sale_amt.Length - 1));
                }
                else if (keyVal == 46)
                {
                    // Delete (46) resets the amount to the zero that matches the sell way.
                    uPayAmt.sale_amt = sellWay == SellWay.ReCash ? "-0" : "0";
                }                
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.Error(ex);
            }
        }

        /// <summary>
        /// Each quick-amount panel copies the value SetQuickKey stored in its button's Tag into the
        /// amount field and the text box.
        /// </summary>
        private void panelLine1_Click(object sender, EventArgs e)
        {
            uPayAmt.sale_amt = txtPay.Text =  bntex1.Tag.ToString();
        }

        private void panelLine2_Click(object sender, EventArgs e)
        {
            uPayAmt.sale_amt = txtPay.Text = bntex2.Tag.ToString();
        }

        private void panelLine3_Click(object sender, EventArgs e)
        {
            uPayAmt.sale_amt = txtPay.Text = bntex3.Tag.ToString();
            
        }

        private void panelLine4_Click(object sender, EventArgs e)
        {
            uPayAmt.sale_amt = txtPay.Text = bntex4.Tag.ToString();
        }

        private void SetQuickKey(decimal dPayAmt)
        {
            // Reads indexes 0 to 3, so GetQuickKeyLst must return at least four amounts for
            // dPayAmt or this throws. Each value is kept both as button text and as the Tag that
            // the panel clicks read.
            List<decimal> quickAmtLst = BizPay.GetQuickKeyLst(dPayAmt);
            bntex1.Tag = bntex1.ButtonText = quickAmtLst[0].ToString();
            bntex2.Tag = bntex2.ButtonText = quickAmtLst[1].ToString();
            bntex3.Tag = bntex3.ButtonText = quickAmtLst[2].ToString();
            bntex4.Tag = bntex4.ButtonText = quickAmtLst[3].ToString();
        }

        /// <summary>
        /// The member payment handler follows the same steps as the scan payments, but a
        /// non-positive amount is allowed for a ReCash sale. It passes the current member number
        /// and password to the dialog.
        /// </summary>
        private void bntVipPay_Click(object sender, EventArgs e)
        {
            try
            {
                SetBankCardsCheckState(false, true);
                isListen = false;
                decimal amt = MILELOR.Utility.UtilityHandler.ToDecimal(lblDais.Text);
                if (amt <= 0) amt = payable;
                if (amt <= 0 && sellWay != SellWay.ReCash)
                {
                    ResetPayWayId(false);
                    MessageBoxEx.Show(this, "会员支付，付款金额必须大于零！", "", false);
                    return;
                }
                var roundStart = IsSheetRoundStart();
                amt = roundStart ? payable - payedAmt : amt;

                payWay = "200";
                FrmPayScan frm = new FrmPayScan(vip_no,vip_pass);
                frm.payWay = payWay = "200";
                frm.sheetNo = SheetNo;
                // The dialog also gets the rows already paid and the card numbers of earlier
                // member payments on this sheet.
                frm.payDetail = GetPayDetails();
                frm.Payable = payable;
                frm.payAmt = amt;
                frm.sellWay = sellWay;
                frm.HadPayVipInfo = GetPayVipInfo();
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    tmpPayable = frm.payAmt;
                    payId = frm.payId;
                    // isSync is cleared and cardNo takes the member number the dialog confirmed,
                    // which can differ from vip_no, before Pay(false) records the payment.
                    isSync = false;
                    cardNo = frm.vip_no;
                    Pay(false);
                    ResetPayWayCardNo();
                }
                else
                {
                    ResetPayWayCardNo();
                    isListen = true;
                }
                frm.Dispose();
                if (roundStart && paid == payedAmt)//整单优惠金额
                {
                    IsSheetRoundEnd(false);
                }
            }
            catch (Exception ex)
            {
                isListen = true;
                MessageBoxEx.Show("会员付款出现异常，转为现金付款！", "", false);
                ResetPayWayCardNo();
                MILELOR.Utility.Log.Error(ex);
            }
        }

        /// <summary>
        /// 获取已付明细
        /// </summary>
        /// <returns></returns>
        private List<PayInfo> GetPayDetails()
        {
            // Builds one PayInfo per payment grid row, in grid order, reading the card, pay-way
            // and amount columns. No rows gives an empty list.
            List<PayInfo> pays = new List<PayInfo>();
            foreach (DataGridViewRow item in dgvPayDetail.Rows)
            {
                PayInfo payInfo = new PayInfo();
                payInfo.CardNo = item.Cells["colcard"].Value.ToStringEx();
                payInfo.PayType = item.Cells["colpaywayid"].Value.ToStringEx();
                payInfo.Paid = item.Cells["colPayAmt"].Value.ToDecimal();
                pays.Add(payInfo);
            }
            return pays;
        }
        /// <summary>
        /// 获取已付会员信息
        /// </summary>
        /// <returns></returns>
        private List<string> GetPayVipInfo()
        {
            // Keeps the card number of every row whose pay way is "200", the code bntVipPay_Click
            // sets. Repeated cards are kept once per row.
            List<string> payVipInfo = new List<string>();
            foreach (DataGridViewRow item in dgvPayDetail.Rows)
            {
                if (item.Cells["colpaywayid"] != null && item.Cells["colpaywayid"].Value.ToStringEx() == "200")
                    payVipInfo.Add(item.Cells["colcard"].Value.ToStringEx());
            }
            return payVipInfo;
        }
        /// <summary>
        /// 银行卡付款
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBank_Click(object sender, EventArgs e)
        {
            // The bank card handler works like the member payment handler, including allowing
            // non-positive ReCash amounts. On OK the dialog's payId is stored in cardNo, not in
            // payId.
            try
            {
                SetBankCardsCheckState(false, true);
                isListen = false;
                decimal amt = MILELOR.Utility.UtilityHandler.ToDecimal(lblDais.Text);
                if (amt <= 0) amt = payable;
                if (amt <= 0 && sellWay != SellWay.ReCash)
                {
                    ResetPayWayId(false);
                    MessageBoxEx.Show(this, "银行卡，付款金额必须大于零！", "", false);
                    return;
                }
                var roundStart = IsSheetRoundStart();
                amt = roundStart ? payable - payedAmt : amt;
                payWay = "300";
                FrmPayScan frm = new FrmPayScan(vip_no, "");
                frm.payWay = payWay = "300";
                frm.sheetNo = SheetNo;
                frm.Payable = payable;
                frm.payAmt = amt;
                frm.sellWay = sellWay;
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    tmpPayable = frm.payAmt;
                    cardNo = frm.payId;
                    Pay(false);
                    ResetPayWayCardNo();
                }
                else
                {
                    payWay = "100";
                    isListen = true;
                }
                frm.Dispose();
                if (roundStart && paid == payedAmt)//整单优惠金额
                {
                    IsSheetRoundEnd(false);
                }
            }
            catch (Exception ex)
            {
                isListen = true;
                MessageBoxEx.Show("银行卡付款出现异常，转为现金付款！", "", false);
                ResetPayWayCardNo();
                MILELOR.Utility.Log.Error(ex);
            }
        }

        /// <summary>
        /// Focusing and selecting all in txtPay makes the first keystroke after activation replace
        /// the whole text.
        /// </summary>
        private void FrmPay_Activated(object sender, EventArgs e)
        {
            txtPay.Focus();
            txtPay.SelectAll();
        }

        /// <summary>
        /// Allows only '-', '.', digits and backspace. A second '.' is blocked, and '-' is accepted
        /// only while the box is empty or whitespace, so it can only come first.
        /// </summary>
        private void txtPay_KeyPress(object sender, KeyPressEventArgs e)
        {
            int num = e.KeyChar;
            if (num == 45 || num == 46 || (num >= 48 && num <= 57) || num == 8)
            {
            }
            else
            {
                e.Handled = true;
            }

            if (num == 46 && txtPay.Text.Contains(".")) e.Handled = true;
            if (num == 45 && !string.IsNullOrWhiteSpace(txtPay.Text)) e.Handled = true;
            base.OnKeyPress(e);
        }

        /// <summary>
        /// AdDisplay passes the due, received, outstanding and change amounts unchanged to
        /// ShowDisplay.SetDisShouKuan.
        /// </summary>
        private void AdDisplay(bool isShow, string yinsamt, string yishousamt, string daishou, string sChange)
        {
            ShowDisplay.SetDisShouKuan(isShow, yinsamt, yishousamt, daishou, sChange);
        }

        /// <summary>
        /// ShowMLAmt passes the rounding amount string unchanged to ShowDisplay.ShowMLAmt.
        /// </summary>
        private void ShowMLAmt(string sMlAmt)
        {
            ShowDisplay.ShowMLAmt(sMlAmt);
        }
    }
}
