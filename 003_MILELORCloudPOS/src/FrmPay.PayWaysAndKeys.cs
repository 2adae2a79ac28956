/*
 * Handles the payment form's whole-order discount, the scan, member and bank card payment buttons,
 * the keyboard that drives amount entry and shortcuts, and the quick-amount buttons. Each payment
 * button first clears the highlighted pay-type buttons and bank card choices and turns off
 * isListen. It then takes the amount from the outstanding label or the payable total and opens
 * FrmPayScan. On OK it copies the dialog's amount and id into tmpPayable and payId or cardNo,
 * calls Pay(false), and sets payWay back to "100". The discount handler rebuilds SaleDetail and
 * payable through ItemDiscount, applies optional rounding, and updates labels, log and customer
 * display. FrmPay_KeyDown maps letter and function keys onto these handlers and builds the typed
 * amount one character at a time in uPayAmt and txtPay, with a leading minus for refunds.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Utility;
using System.Linq;

namespace MILELOR.Cloud.POS
{
    public partial class FrmPay : FrmBase
    {
        #region 销售
        /// <summary>
        /// 整单折扣
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDiscount_Click(object sender, EventArgs e)
        {
            // Cancels or applies a whole-order discount; every exit, including the early returns
            // before isListen is cleared, passes through the finally block, which turns key
            // listening back on.
            try
            {
                // Clears the highlight of every pay-type button so that no payment method appears
                // selected while the discount is handled.
                foreach (Control item in pnlPayType.Controls)
                {
                    if (item is Bntex)
                    {
                        Bntex button = item as Bntex;
                        button.BackgroundImage = null;
                    }
                }
                // The foreach casts every control in pnlBankCard to UBankCard, so that panel must
                // hold only UBankCard controls, or an InvalidCastException is thrown and merely
                // logged.
                foreach (UBankCard item in pnlBankCard.Controls)
                {
                    item.Checked = false;
                }
                // Once any payment row exists the discount is locked, because the amounts already
                // paid were measured against the current payable.
                if (dgvPayDetail.Rows.Count > 0)
                {
                    MessageBoxEx.Show("已经部分支付，不允许再操作折扣", "", false); return;
                }
                isListen = false;//如果进入到选择整单折扣时 禁用键盘
                decimal disPrice = 0;
                // Authorization for A7 is checked before the cancel branch below, so even removing
                // an existing discount requires it.
                bool isAccess = AuthOper.Authorized("A7");
                if (!isAccess)
                {
                    return;
                }
                // An existing discount turns the button into a cancel action; answering No leaves
                // every field unchanged and returns.
                if (disType != DisType.None)
                {
                    if (MessageBoxEx.Show(this, "已经整单折扣，是否取消整单折扣价格？", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        // Cancelling resets manual rounding, the type and the rate to 1, then asks
                        // ItemDiscount to restore the line prices. The new payable also becomes
                        // mainPayable, so a later discount starts from the restored total.
                        mlAmt = 0.0M;
                        disType = DisType.None;
                        disrebate = 1;
                        pnlDis.Visible = false;
                        var discountInfo = ItemDiscount(DisType.CancelDis, disrebate);
                        SaleDetail = new List<pos_detail>();
                        SaleDetail = discountInfo.details;//取消整单折扣
                        payable = discountInfo.disPay;
                        if (discountInfo.disType == DisType.None)
                            disType = discountInfo.disType;

                        // Setting value "3" of IsMoneyRudPriceAmt rounds payable with
                        // BizPrice.GetPosdecimal and keeps the dropped part in roundAmt. For
                        // instance, if 99.56 were rounded to 99.50, roundAmt would be 0.06 and
                        // payable 99.50.
                        string IsMoneyRudPriceAmt = BizSystem.GetValue("IsMoneyRudPriceAmt", false);
                        if (IsMoneyRudPriceAmt == "3")
                        {
                            decimal rudPayable = BizPrice.GetPosdecimal(payable);
                            this.roundAmt = payable - rudPayable;
                            payable = rudPayable;
                        }
                        // The rounding label shows automatic and manual rounding added together,
                        // while the customer display receives only roundAmt.
                        lblRoundAmt.Text = UtilityHandler.TryMath(this.roundAmt + mlAmt);
                        ShowMLAmt(UtilityHandler.ToStringEx(roundAmt));
                        // Total, paid amount and entry box all receive the same two-decimal
                        // string, and the outstanding label is reset to 0.00.
                        uTotalAmt.sale_amt = uPayAmt.sale_amt = txtPay.Text = UtilityHandler.ToStrForMat(payable, "0.00");
                        mainPayable = UtilityHandler.ToDecimal(uTotalAmt.sale_amt);
                        lblDais.Text = "0.00";
                        BizLog.AddLog(new pos_log() { oper_type = UtilityHandler.ToStringEx(2), sheet_no = SheetNo, oper_txt = string.Format("取消整单折扣，应付金额：{0}", uTotalAmt.sale_amt) });
                        // When the customer display is enabled, the message is centred to a width
                        // of 40 before being sent.
                        if (SysPara.Instance.setupVideoSet.IsVideo)
                        {
                            DJVideo xs = new DJVideo();
                            string Msg = "取消整单折扣";
                            Msg = xs.PaddingCenter(Msg, 40);
                            List<string> str = new List<string>();
                            str.Add(Msg);
                            xs.SendVideoMsg(UtilityHandler.ToStringEx(2), str);
                        }
                    }
                    return;
                }
                // Manual rounding and a whole-order discount exclude each other. This check comes
                // after the cancel branch, so a discount can still be cancelled while mlAmt is
                // set.
                if (mlAmt > 0)
                {
                    MessageBoxEx.Show("已经手动抹零，不允许再折扣", "", false); return;
                }

                // FrmDisAll is given the current payable and returns the chosen type and value;
                // any result other than Yes clears disType.
                using (FrmDisAll frmDisAll = new FrmDisAll(this.payable))
                {
                    if (frmDisAll.ShowDialog() == DialogResult.Yes)
                    {
                        // The payable before discounting is kept in payableOld.
                        payableOld = payable;
                        disType = frmDisAll.disType;
                        switch (disType)
                        {
                            case DisType.Discount:
                                // A percentage becomes a rate, for example 85 gives 0.85.
                                disrebate = frmDisAll.disValue / 100;
                                break;
                            case DisType.Price:
                                // The positive amount is kept in disAmtNew, but the local value is
                                // negated for a refund so that it carries the refund's sign.
                                disPrice = Math.Abs(frmDisAll.disValue);
                                FrmPay.disAmtNew = disPrice;
                                if (sellWay == SellWay.RefundSale) //退货
                                    disPrice = -disPrice;
                                // When disPayable is non-zero, the price becomes a rate. With
                                // mainPayable 100, disPayable 60 and a value of 90, (90 - 100 +
                                // 60) / 60 gives about 0.833. A value of 30 gives -10, which is
                                // rejected with |disPayable| shown as the maximum. When disPayable
                                // is zero, disrebate keeps whatever value it already had.
                                if (disPayable != 0)//支持部分退货后整单折扣
                                {
                                    if ((frmDisAll.disValue - Math.Abs(mainPayable) + Math.Abs(disPayable)) >= 0)
                                        disrebate = Math.Abs((frmDisAll.disValue - Math.Abs(mainPayable) + Math.Abs(disPayable)) / disPayable);
                                    else
                                    {
                                        MessageBoxEx.Show("此订单最大可折扣金额为" + Math.Abs(disPayable).ToString(), "", false);
                                        disType = DisType.None;
                                        return;
                                    }
                                }
                                break;
                            default:
                                break;
                        }
                        // The second authorization passes the rate as a percentage, so 0.85 is
                        // checked as 85; refusal clears disType and nothing is applied.
                        bool pass = AuthOper.Authorized("A7", disrebate * 100);
                        if (!pass)
                        {
                            disType = DisType.None;
                            return;
                        }
                        pnlDis.Visible = true;
                        // ItemDiscount returns the new line details, the resulting payable and the
                        // type it actually applied, and that type replaces disType.
                        var discountInfo = ItemDiscount(disType, disrebate);
                        SaleDetail = new List<pos_detail>();
                        SaleDetail = discountInfo.details;
                        disType = discountInfo.disType;
                        if (disType == DisType.Discount)
                        {
                            // The discount amount is the difference from mainPayable, e.g. 100 -
                            // 85 = 15, and is stored both in disValue and discount.
                            disValue = mainPayable - discountInfo.disPay;
                            this.discount = disValue;
                            this.payable = discountInfo.disPay;
                        }
                        else if (disType == DisType.Price)
                        {
                            // For a price discount the amounts change only when the entered price
                            // differs from the current payable; otherwise payable, disValue and
                            // discount keep their values.
                            if (disPrice != this.payable)
                            {
                                this.disValue = mainPayable - discountInfo.disPay;
                                this.discount = disValue;
                                this.payable = discountInfo.disPay;
                            }
                        }

                        string IsMoneyRudPriceAmt = BizSystem.GetValue("IsMoneyRudPriceAmt", false);
                        if (IsMoneyRudPriceAmt == "3")
                        {
                            decimal radPayable = BizPrice.GetPosdecimal(payable);
                            this.roundAmt = payable - radPayable;
                            this.payable = radPayable;
                        }
                        lblRoundAmt.Text = UtilityHandler.TryMath(this.roundAmt + mlAmt);
                        ShowMLAmt(UtilityHandler.ToStringEx(this.roundAmt));
                        // With receiptMoenySet equal to "0", the entry box starts at 0.00 and only
                        // the total shows the payable; any other value pre-fills the entry and
                        // paid amount with the full payable.
                        string receiptSets = BizSystem.GetValue("receiptMoenySet", false);
                        if (receiptSets == "0")
                        {
                            txtPay.Text = "0.00";
                            uTotalAmt.sale_amt = UtilityHandler.TryMath(payable);
                        }
                        else
                        {
                            this.uTotalAmt.sale_amt = this.uPayAmt.sale_amt = this.txtPay.Text = UtilityHandler.TryMath(this.payable);
                        }

                        // The label shows the absolute value, so a refund's negative discount
                        // appears positive in the label and in the log text.
                        lblDiscount.Text = UtilityHandler.ToStrForMat(Math.Abs(this.discount), "0.00");
                        BizLog.AddLog(new pos_log() { oper_type = UtilityHandler.ToStringEx(2), sheet_no = SheetNo, oper_txt = string.Format("整单折扣：{0}，应付金额：{1}", lblDiscount.Text, uTotalAmt.sale_amt) });
                        if (SysPara.Instance.setupVideoSet.IsVideo)
                        {
                            DJVideo xs = new DJVideo();
                            string disMsg = string.Format("整单折扣:{0}", lblDiscount.Text);
                            disMsg = xs.PaddingCenter(disMsg, 40);
                            List<string> DSmsg = new List<string>();
                            DSmsg.Add(disMsg);
                            xs.SendVideoMsg(UtilityHandler.ToStringEx(2), DSmsg);
                        }
                    }
                    else
                    {
                        disType = DisType.None;
                    }

                }

            }
            catch (Exception ex)
            {
                // Exceptions are only logged; fields changed before the failure keep their new
                // values.
                Log.WriteLog(typeof(FrmPay), ex);
            }
            finally
            {
                // This is where key handling is re-enabled after every path through the method.
                isListen = true;
            }
        }
        #endregion
        #region 扫码支付
        /// <summary>
        /// 支付宝
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnZhifb_Click(object sender, EventArgs e)
        {
            // Starts a scan payment with payWay "400" for the amount still due. On OK the dialog's
            // amount and id go through Pay(false). When the amount check passes, payWay always
            // ends as "100", which the error message calls cash.
            try
            {
                foreach (Control item in pnlPayType.Controls)
                {
                    if (item is Bntex)
                    {
                        Bntex button = item as Bntex;
                        button.BackgroundImage = null;
                    }
                }
                foreach (UBankCard item in pnlBankCard.Controls)
                {
                    item.Checked = false;
                }
                // Shortcuts stay off while the dialog is open; the cancel and exception branches
                // turn them back on here.
                isListen = false;
                // A zero or negative outstanding amount falls back to the full payable, and a
                // payable that is still not positive aborts with a message.
                decimal payAmt = UtilityHandler.ToDecimal(lblDais.Text);
                if (payAmt <= 0) payAmt = payable;
                if (payAmt <= 0)
                {
                    payWay = "100"; payId = string.Empty;
                    MessageBoxEx.Show(this, "支付宝支付，付款金额必须大于零！", "", false);
                    return;
                }
                payWay = "400";
                using (FrmPayScan fp = new FrmPayScan("", ""))
                {
                    // The form's payWay is set in the same statement as the dialog's, so both hold
                    // the same method while the scan runs.
                    fp.payWay = payWay = "400";
                    fp.sheetNo = SheetNo;
                    fp.Payable = this.payable;
                    fp.payAmt = payAmt;
                    fp.SaleDetail = this.SaleDetail;
                    if (fp.ShowDialog() == DialogResult.OK)
                    {
                        // The dialog may change the amount, so tmpPayable takes the dialog's
                        // payAmt rather than the amount passed in.
                        this.tmpPayable = fp.payAmt;
                        payId = fp.payId;
                        Pay(false);
                        // Resetting payWay and payId after Pay keeps the next payment from
                        // inheriting this method and id.
                        payWay = "100"; payId = string.Empty;
                    }
                    else
                    {
                        payWay = "100";//为了当扫描没有成功时可以切换其它方式
                        isListen = true;
                    }
                }
            }
            catch (Exception ex)
            {
                isListen = true;
                MessageBoxEx.Show("支付宝付款出现异常，转为现金付款！", "", false);
                payId = string.Empty;
                payWay = "100";
                Log.WriteLog(typeof(FrmPay), ex);
            }
        }
        /// <summary>
        /// 微信
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBank_Click(object sender, EventArgs e)
        {
            // Follows the same flow as the Alipay handler with payWay "500". It differs in the
            // tx_pay switch below and in clearing cardNo instead of payId in the exception branch.
            try
            {
                foreach (Control item in pnlPayType.Controls)
                {
                    if (item is Bntex)
                    {
                        Bntex button = item as Bntex;
                        button.BackgroundImage = null;
                    }
                }
                foreach (UBankCard item in pnlBankCard.Controls)
                {
                    item.Checked = false;
                }
                isListen = false;
                decimal payAmt = UtilityHandler.ToDecimal(lblDais.Text);
                if (payAmt <= 0) payAmt = payable;
                if (payAmt <= 0)
                {
                    payWay = "100"; payId = string.Empty;
                    MessageBoxEx.Show(this, "微信支付，付款金额必须大于零！", "", false);
                    return;
                }
                payWay = "500";
                using (FrmPayScan fp = new FrmPayScan("", ""))
                {
                    fp.payWay = payWay = "500";
                    fp.sheetNo = SheetNo;
                    fp.Payable = this.payable;
                    fp.payAmt = payAmt;
                    fp.SaleDetail = this.SaleDetail;
                    if (fp.ShowDialog() == DialogResult.OK)
                    {
                        // When setting tx_pay is "1", the method code held by the dialog replaces
                        // "500" before Pay runs.
                        if (UtilityHandler.ToStringEx(BizSystem.GetValue("tx_pay", false)) == "1")
                            payWay = fp.payWay;
                        this.tmpPayable = fp.payAmt;
                        payId = fp.payId;
                        Pay(false);
                        payWay = "100"; payId = string.Empty;
                    }
                    else
                    {
                        payWay = "100";
                        isListen = true;
                    }
                }
            }
            catch (Exception ex)
            {
                isListen = true;
                MessageBoxEx.Show("微信付款出现异常，转为现金付款！", "", false);
                cardNo = string.Empty;
                payWay = "100";
                Log.WriteLog(typeof(FrmPay), ex);
            }
        }
        #endregion


        #region 页面事件 按键事件
        /// <summary>
        /// Double-clicking delete resets the entry to "0", without the minus sign that the Delete
        /// key uses for refunds.
        /// </summary>
        private void btnDel_DoubleClick(object sender, EventArgs e)
        {
            txtPay.Text = uPayAmt.sale_amt = "0";
        }
        /// <summary>
        /// 键盘
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmPay_KeyDown(object sender, KeyEventArgs e)
        {
            // Handling has two stages. The switch dispatches command keys. The code after it edits
            // the amount for digit, point, Backspace and Delete keys, whatever the switch did.
            try
            {
                switch (e.KeyCode)
                {
                    case Keys.Enter: //回车键 
                        // On Enter, if the pay-code flag is set and the typed amount equals
                        // SysPara.PayCode, the flag is cleared and the shared PayCodeCount is
                        // decremented before paying.
                        if (isPayCode && uPayAmt.sale_amt == SysPara.PayCode)
                        {
                            isPayCode = false;
                            SysPara.PayCodeCount--;
                        }
                        // Enter only triggers payment while btnPay is enabled.
                        if (btnPay.Enabled)
                            btnPay_Click(sender, e);
                        break;
                    // Keys.D is the letter D; the digit row uses D0 to D9 and is handled further
                    // down.
                    case Keys.D:
                        if (btnDiscount.Visible)
                            btnDiscount_Click(sender, e);
                        break;
                    case Keys.A:
                        // Each letter shortcut runs only when its flag is true, so a disabled
                        // method's key does nothing in this switch.
                        if (zhifubKey) btnZhifb_Click(sender, e);
                        break;
                    case Keys.W:
                        if (weiXinKey) btnBank_Click(sender, e);
                        break;
                    case Keys.V:
                        if (vipPayKey) bntVipPay_Click(sender, e);
                        break;
                    case Keys.B:
                        if (bankPayKey) btnBank_Click_1(sender, e);
                        break;
                    case Keys.Y:
                        if (bwPayKwy) btnBWPay_Click(sender, e);
                        break;
                    case Keys.G:
                        if (giftTokeKey) btnToken_Click(sender, e);
                        break;
                    // F1 to F3 share SetPayKey, which receives the original sender and event
                    // arguments.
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
                    // These remaining letters go to btnSFPay_Click when sfPayKey is true;
                    // otherwise the key's name, e.g. "C", is passed to SetHotKey.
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
                        if (sfPayKey)
                            btnSFPay_Click(sender, e);
                        else
                            SetHotKey(UtilityHandler.ToStringEx(e.KeyCode));
                        break;
                    // The keys from here on are listed only to do nothing in this switch; numeric
                    // keypad keys are still treated as digits below.
                    case Keys.LWin:
                        break;
                    case Keys.RWin:
                        break;
                    case Keys.Apps:
                        break;
                    case Keys.IMEAccept | Keys.B:
                        break;
                    case Keys.Sleep:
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
                    case Keys.Multiply:
                        break;
                    case Keys.Add:
                        break;
                    case Keys.Separator:
                        break;
                    case Keys.Subtract:
                        break;
                    case Keys.Decimal:
                        break;
                    case Keys.Divide:
                        break;
                }
                // isNumKey uses Windows key codes: 48-57 for the digit row, 96-105 for the numeric
                // keypad, 110 for the keypad decimal and 190 for the period.
                int keyValue = e.KeyValue;
                bool isNumKey = (keyValue > 47 && keyValue < 58) || (keyValue > 95 && keyValue < 106) || keyValue == 110 || keyValue == 190;
                if (isNumKey)
                {
                    // isFirst false means nothing has been typed yet, so the first key replaces
                    // the pre-filled amount instead of appending to it.
                    if (!isFirst)
                        uPayAmt.sale_amt = txtPay.Text = "";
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
                    payStr = uPayAmt.sale_amt;
                    // A second decimal point is ignored; returning here also skips setting
                    // isFirst.
                    if (enterStr == "." && payStr.IndexOf(".") > -1) return;//已有.只能输入数字
                    // A lone "0" or "-0" is replaced by the digit, with "-" in front for refunds,
                    // so typing 5 on "0" gives "5" and not "05"; a point is appended instead,
                    // giving "0.".
                    if ((payStr == "0" || payStr == "-0") && enterStr != ".")
                    {
                        if (sellWay == SellWay.RefundSale)
                        {
                            uPayAmt.sale_amt = txtPay.Text = "-" + enterStr;
                        }
                        else
                        {
                            uPayAmt.sale_amt = txtPay.Text = enterStr;
                        }

                    }
                    else
                    {
                        //退货销售
                        if (sellWay == SellWay.RefundSale && !payStr.Contains("-"))
                        {
                            // For a refund a missing minus is added in front while appending, e.g.
                            // "12" plus "3" becomes "-123".
                            uPayAmt.sale_amt = txtPay.Text = "-" + payStr + enterStr;
                        }
                        else
                        {
                            uPayAmt.sale_amt = txtPay.Text = payStr + enterStr;
                        }

                    }

                    // After any accepted character, further keys append rather than replace.
                    isFirst = true;
                }
                else if (keyValue == 8)//backspace
                {
                    // Backspace shortens only uPayAmt, leaving txtPay as it is, and an empty
                    // amount stays empty.
                    if (uPayAmt.sale_amt.Length > 0)
                        uPayAmt.sale_amt = uPayAmt.sale_amt.Substring(0, uPayAmt.sale_amt.Length - 1);
                }
                else if (keyValue == 46)//del
                {
                    // Delete (key code 46) resets the amount to "-0" for a refund and "0"
                    // otherwise, so the next digit replaces it through the check above.
                    if (sellWay == SellWay.RefundSale)
                        uPayAmt.sale_amt = "-0";
                    else
                        uPayAmt.sale_amt = "0";
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPay), ex);
            }
        }
        /// <summary>
        /// Each quick-amount panel copies the Tag that SetQuickKey stored on its button; before
        /// SetQuickKey has run, the Tag is null and ToString throws.
        /// </summary>
        private void panelLine1_Click(object sender, EventArgs e)
        {
            uPayAmt.sale_amt = txtPay.Text = bntex1.Tag.ToString();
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
        /// <summary>
        /// 快捷键
        /// </summary>
        /// <param name="payAmt"></param>
        private void SetQuickKey(decimal payAmt)
        {
            // BizPay.GetQuickKeyLst must return at least four amounts, or indexing throws. The
            // first four fill buttons 1 to 4, and each button's caption and Tag hold the same
            // string.
            List<decimal> qkLst = BizPay.GetQuickKeyLst(payAmt);
            this.bntex1.Tag = this.bntex1.ButtonText = qkLst[0].ToString();
            this.bntex2.Tag = this.bntex2.ButtonText = qkLst[1].ToString();
            this.bntex3.Tag = this.bntex3.ButtonText = qkLst[2].ToString();
            this.bntex4.Tag = this.bntex4.ButtonText = qkLst[3].ToString();
        }
        /// <summary>
        /// 会员
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bntVipPay_Click(object sender, EventArgs e)
        {
            // Member payment uses payWay "200"; unlike the scan payments, a non-positive amount is
            // allowed for a refund.
            try
            {
                foreach (Control item in pnlPayType.Controls)
                {
                    if (item is Bntex)
                    {
                        Bntex button = item as Bntex;
                        button.BackgroundImage = null;
                    }
                }
                foreach (UBankCard item in pnlBankCard.Controls)
                {
                    item.Checked = false;
                }
                isListen = false;
                decimal payAmt = UtilityHandler.ToDecimal(lblDais.Text);
                if (payAmt <= 0) payAmt = payable;
                if (payAmt <= 0 && sellWay != SellWay.RefundSale)
                {
                    payWay = "100"; payId = string.Empty;
                    MessageBoxEx.Show(this, "会员支付，付款金额必须大于零！", "", false);
                    return;
                }
                payWay = "200";
                // The dialog receives the current member number and password, the payments made so
                // far, the sell mode and the member cards already used on this order.
                using (FrmPayScan fp = new FrmPayScan(vip_no, vip_pass))
                {
                    fp.payWay = payWay = "200";
                    fp.sheetNo = SheetNo;
                    fp.payDetail = GetPayDetails();
                    fp.Payable = this.payable;
                    fp.payAmt = payAmt;
                    fp.sellWay = sellWay;
                    fp.HadPayVipInfo = GetPayVipInfo();
                    if (fp.ShowDialog() == DialogResult.OK)
                    {
                        this.tmpPayable = fp.payAmt;
                        payId = fp.payId;
                        // After OK, isSync is set to false, and the member number from the dialog
                        // becomes cardNo for Pay and is kept in vip_no_history.
                        this.isSync = false;
                        cardNo = fp.vip_no;
                        this.vip_no_history = fp.vip_no;
                        Pay(false);
                        // Afterwards cardNo is cleared and payWay returns to "100"; payId is not
                        // reset on this path.
                        payWay = "100"; cardNo = string.Empty;
                    }
                    else
                    {
                        cardNo = string.Empty; payWay = "100";
                        isListen = true;
                    }
                }
            }
            catch (Exception ex)
            {
                isListen = true;
                MessageBoxEx.Show("会员付款出现异常，转为现金付款！", "", false);
                cardNo = string.Empty;
                payWay = "100";
                Log.WriteLog(typeof(FrmPay), ex);
            }
        }
        /// <summary>
        /// 记录已经支付的信息
        /// </summary>
        /// <returns></returns>
        private List<PayInfo> GetPayDetails()
        {
            // Builds one PayInfo per payment grid row from the colcard, colpaywayid and colPayAmt
            // cells; an empty grid gives an empty list.
            List<PayInfo> infoLst = new List<PayInfo>();
            PayInfo info;
            foreach (DataGridViewRow d in dgvPayDetail.Rows)
            {
                info = new PayInfo();
                info.CardNo = UtilityHandler.ToStringEx(d.Cells["colcard"].Value);
                info.PayType = UtilityHandler.ToStringEx(d.Cells["colpaywayid"].Value);
                info.Paid = UtilityHandler.ToDecimal(d.Cells["colPayAmt"].Value);
                infoLst.Add(info);
            }
            return infoLst;

        }
        /// <summary>
        /// 获取已经支付的会员信息
        /// </summary>
        /// <returns></returns>
        private List<string> GetPayVipInfo()
        {
            // Collects the card number of every grid row whose method is "200", keeping duplicates
            // when one card paid more than once.
            List<string> vlst = new List<string>();
            foreach (DataGridViewRow d in dgvPayDetail.Rows)
            {
                if (d.Cells["colpaywayid"] != null && UtilityHandler.ToStringEx(d.Cells["colpaywayid"].Value) == "200")
                    vlst.Add(UtilityHandler.ToStringEx(d.Cells["colcard"].Value));
            }
            return vlst;
        }
        /// <summary>
        /// 银行卡
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBank_Click_1(object sender, EventArgs e)
        {
            // Bank card payment uses payWay "300" and passes the member number but no password;
            // like the member path, it allows a non-positive amount for a refund.
            try
            {
                foreach (Control item in pnlPayType.Controls)
                {
                    if (item is Bntex)
                    {
                        Bntex button = item as Bntex;
                        button.BackgroundImage = null;
                    }
                }
                foreach (UBankCard item in pnlBankCard.Controls)
                {
                    item.Checked = false;
                }
                isListen = false;
                decimal payAmt = UtilityHandler.ToDecimal(lblDais.Text);
                if (payAmt <= 0) payAmt = payable;
                if (payAmt <= 0 && sellWay != SellWay.RefundSale)
                {
                    payWay = "100"; payId = string.Empty;
                    MessageBoxEx.Show(this, "银行卡，付款金额必须大于零！", "", false);
                    return;
                }
                payWay = "300";
                using (FrmPayScan fp = new FrmPayScan(vip_no, ""))
                {
                    fp.payWay = payWay = "300";
                    fp.sheetNo = SheetNo;
                    fp.Payable = this.payable;
                    fp.payAmt = payAmt;
                    fp.sellWay = sellWay;
                    if (fp.ShowDialog() == DialogResult.OK)
                    {
                        this.tmpPayable = fp.payAmt;
                        // Here the dialog's payId is stored in cardNo, not in payId, before
                        // Pay(false) runs.
                        cardNo = fp.payId;
                        Pay(false);
                        payWay = "100"; cardNo = string.Empty;
                    }
                    else
                    {
                        payWay = "100";
                        isListen = true;
                    }
                }
            }
            catch (Exception ex)
            {
                isListen = true;
                MessageBoxEx.Show("银行卡付款出现异常，转为现金付款！", "", false);
                cardNo = string.Empty;
                payWay = "100";
                Log.WriteLog(typeof(FrmPay), ex);
            }
        }
        /// <summary>
        /// Focusing and selecting the entry on activation lets the next typed amount replace the
        /// old text.
        /// </summary>
        private void FrmPay_Activated(object sender, EventArgs e)
        {
            this.txtPay.Focus();
            txtPay.SelectAll();
        }
        /// <summary>
        /// Only digits, Backspace, '-' and '.' pass. Because &amp;&amp; binds before ||, the test
        /// rejects characters below '0' other than Backspace, and every character above '9'.
        /// </summary>
        private void txtPay_KeyPress(object sender, KeyPressEventArgs e)
        {
            switch (e.KeyChar)
            {
                case (char)45:
                case (char)46:
                    break;
                default:
                    if (e.KeyChar < 48 && e.KeyChar != 8 || e.KeyChar > 57)
                        e.Handled = true;
                    break;
            }
            // A second '.' is blocked, and '-' is accepted only while the box is empty or
            // whitespace, so a minus can stand only at the start.
            if (e.KeyChar == 46 && txtPay.Text.IndexOf('.') > -1)
                e.Handled = true;

            if (e.KeyChar == 45 && !String.IsNullOrWhiteSpace(txtPay.Text)) e.Handled = true;
            // base.OnKeyPress raises the form's own KeyPress event with the same arguments,
            // including the Handled flag set above.
            base.OnKeyPress(e);
        }
        #endregion
        /// <summary>
        /// Passes the show flag and the four amount strings unchanged to
        /// ShowDisplay.SetDisShouKuan.
        /// </summary>
        private void AdDisplay(bool isShow, string yinsamt, string yishousamt, string daishou, string zhaol)
        {
            ShowDisplay.SetDisShouKuan(isShow, yinsamt, yishousamt, daishou, zhaol);
        }
        /// <summary>
        /// Hands the rounding amount string to ShowDisplay as it is.
        /// </summary>
        private void ShowMLAmt(string mlAmt)
        {
            ShowDisplay.ShowMLAmt(mlAmt);
        }

        /// <summary>
        /// Hands the change amount string to ShowDisplay as it is.
        /// </summary>
        private void ShowZLAmt(string zlAmt)
        {
            ShowDisplay.ShowZLAmt(zlAmt);
        }
    }
}
