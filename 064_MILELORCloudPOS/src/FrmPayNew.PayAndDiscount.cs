/*
 * Handles the payment form's cancel, discount, confirm-payment and pay-method buttons, taking the
 * order from an amount typed into uPayAmt to a saved sale. btnPay_Click throttles and checks the
 * typed amount. Pay then either records one tender, adding grid rows and log entries, or, once
 * isOk is set, calls SaveSale and closes the form with DialogResult.OK. btnDiscount_Click applies
 * or removes a whole-order discount through the ItemDiscount callback, then recomputes payable,
 * rounding and the display fields; it is refused once any tender row exists. These handlers share
 * the fields payable, mainPayable, mlAmt, roundAmt, disType, disrebate and poslog, so the order in
 * which they run changes their results.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Control;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Pub.Common;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Utility;
using System.Linq;
using MILELOR.Pay.Model;
using MILELOR.Pay;
using System.Threading.Tasks;
using System.IO;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.BLL.ShopMall;
using MILELOR.Utility.Extensions;

namespace MILELOR.Cloud.POS
{
    public partial class FrmPayNew : MILELOR.Cloud.POS.Pub.FrmBaseNew
    {
        /// <summary>
        /// 取消支付
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancelling needs the "RU" authorization; without it the form stays open and nothing
            // is reset.
            try
            {
                if (!AuthOper.AuthorizedNor("RU", "", ""))
                {
                    return;
                }
                // IsCancel is set before the online-payment check and put back to false if that
                // check blocks the close.
                IsCancel = true;
                // A fresh list collects this cancel's log entries; the finally block passes poslog
                // to BizLog.AddLogs on every exit path.
                poslog = new List<pos_log>();

                //解决 会员支付后未匹配到线上 可继续关闭支付界面 返回到商品界面，仍有线上支付金额 BUG-7244
                if (Utils.ToDecimal(lblDais.Text) > 0 || string.IsNullOrEmpty(lblDais.Text))
                {
                    // The scan runs only while an amount is still outstanding, that is when
                    // lblDais is above zero or empty. A row whose pay way ID is 503, 502 or 105
                    // then keeps the form open, with a message that an online payment has not been
                    // settled.
                    if (dgvPayDetail.Rows.Count > 0)
                    {
                        foreach (DataGridViewRow r in dgvPayDetail.Rows)
                        {
                            string payWayID = Utils.ToStringEx(r.Cells["colpaywayid"].Value);
                            if(payWayID == "503" || payWayID == "502" || payWayID == "105")
                            {
                                IsCancel = false;
                                MessageBoxEx.Show("当前存在线上支付，未结账完成，不允许关闭结账！", "", false);
                                return;
                            }
                        }
                    }
                }
                // Clears the rounding amount on the customer display before the discount is
                // undone.
                ShowMLAmt("0.00");

                // With a whole-order discount active, the callback is asked to cancel it and a
                // discount log entry is queued; otherwise it is called with DisType.None and a
                // rate of 1. The callback is skipped when no handler is attached. Both calls pass
                // false as the last argument, where btnDiscount_Click passes true.
                if (disType != DisType.None)
                {
                    if (ItemDiscount != null)
                        ItemDiscount(DisType.CancelDis, disrebate, ItemControls, false);
                    poslog.Add(new pos_log { oper_type = Utils.ToStringEx((int)LogType.Discount), sheet_no = SheetNo, oper_txt = "取消整单折扣" });

                }
                else
                {
                    //无整单折扣，不影响
                    if (ItemDiscount != null)
                        ItemDiscount(DisType.None, 1, ItemControls, false);

                }
                tokenList = null; // 取消支付的时候清空掉小票号
                //会员取消需要回滚会员余额
                if (vipInfo != null)
                {
                    // The member balance is rolled back to oldChgAmt only for non-refund sales,
                    // and only when BizCommon.GetPosPayWayIsUse reports pay way 202 as in use.
                    if (sellWay != SellWay.RetailRefund && BizCommon.GetPosPayWayIsUse("202"))
                        vipInfo.chg_amt = oldChgAmt;
                }
                poslog.Add(new pos_log { oper_type = Utils.ToStringEx((int)LogType.FrmPay), sheet_no = SheetNo, oper_txt = "取消结算" });

                // Closes with DialogResult.Cancel, which separates this path from the OK that Pay
                // returns after a successful save.
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
            catch (Exception ex)
            {
                // Errors are shown in lblMsg and logged, and the form stays open.
                lblMsg.Text = ex.Message;
                Log.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType, ex);
            }
            finally
            {
                BizLog.AddLogs(poslog);
            }
        }

        /// <summary>
        /// Forwards the receivable, received, outstanding and change texts to the customer display;
        /// after a save, isShow false is passed to clear it.
        /// </summary>
        private void AdDisplay(bool isShow, string yinsamt, string yishousamt, string daishou, string zhaol)
        {
            ShowDisplay.SetDisShouKuan(isShow, yinsamt, yishousamt, daishou, zhaol);
        }

        /// <summary>
        /// Pushes the rounding amount text to the customer display; callers pass "0.00" to reset
        /// it.
        /// </summary>
        private void ShowMLAmt(string mlAmt)
        {
            ShowDisplay.ShowMLAmt(mlAmt);
        }

        /// <summary>
        /// 取消抹零操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDel_Click(object sender, EventArgs e)
        {
            try
            {
                // Works as a backspace on the typed amount: the last character is dropped, so
                // "12.5" becomes "12.", and an empty amount is left as it is.
                if (uPayAmt.sale_amt.Length > 0)
                    uPayAmt.sale_amt = uPayAmt.sale_amt.Substring(0, uPayAmt.sale_amt.Length - 1);
            }
            catch (Exception ex)
            {
                lblMsg.Text = ex.Message;
                Log.WriteLog(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType, ex);
            }
        }

        /// <summary>
        /// A double click resets both the text box and the typed amount to "0".
        /// </summary>
        private void btnDel_DoubleClick(object sender, EventArgs e)
        {
            txtPay.Text = "0";
            uPayAmt.sale_amt = "0";
        }

        /// <summary>
        /// Returns the sum of real_amt over the sale lines, which is passed to FrmDisAll as the
        /// upper bound; it is 0 when SaleDetail is null or empty.
        /// </summary>
        private decimal GetAllowMaxYHAmt()
        {
            decimal salePrice = 0;
            if (SaleDetail?.Count > 0)
            {
                // In the SPECIALTY trade only lines with allowZK set count, so lines of 10.00
                // (allowed) and 5.00 (not allowed) give 10.00, where other trades give 15.00.
                if (SysPara.Trade == PosTrade.SPECIALTY)
                    salePrice = SaleDetail.FindAll(p => p.allowZK).Sum(p => Utils.ToDecimal(p.real_amt));
                else
                    salePrice = SaleDetail.Sum(p => Utils.ToDecimal(p.real_amt));
            }
            return salePrice;
        }

        /// <summary>
        /// 折扣
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDiscount_Click(object sender, EventArgs e)
        {
            try
            {
                // While isOnCLickXZB is raised the discount is blocked, as payment is in
                // btnPay_Click.
                if (isOnCLickXZB)
                    return;
                // An order carrying a non-empty userId is refused with a message before any
                // authorization is asked.
                if (!string.IsNullOrWhiteSpace(userId))
                {
                    MessageBoxEx.Show(this, "此单为【我店】订单，不允许操作折扣！", "", false);
                    return;
                }
                // A discount changes payable, so it is refused once any tender row exists in
                // dgvPayDetail.
                if (dgvPayDetail.Rows.Count > 0)
                {
                    MessageBoxEx.Show("已经部分支付，不允许再操作折扣", "", false);
                    return;
                }
                decimal value = 0;

                // This first "A7" check decides whether the discount may be opened at all; a
                // second check after the dialog passes the chosen rate.
                bool authorized = AuthOper.Authorized("A7", "", "");
                if (!authorized)
                {
                    return;
                }

                // With a discount already active, the button only offers to remove it, and
                // answering No leaves everything unchanged.
                if (disType != DisType.None)
                {
                    if (MessageBoxEx.Show(this, "已经整单折扣，是否取消整单折扣价格？", MessageBoxButtons.YesNo,
                            MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, false) == DialogResult.Yes)
                    {
                        mlAmt = 0;//当取消整单折扣的时候 将抹零值归零
                        disType = DisType.None;
                        disrebate = 1;
                        pnlDis.Visible = true;
                        lblDiscount.Text = "0.00";

                        //操作动作
                        DiscountItemInfo info = ItemDiscount(DisType.CancelDis, disrebate, ItemControls, true);
                        // SaleDetail and payable take the lines and the amount returned by the
                        // callback; the new empty list is replaced at once by info.details.
                        SaleDetail = new List<pos_detail>();
                        SaleDetail = info.details;
                        payable = info.disPay;
                        //控制取消整单折扣的样式
                        if (info.disType == DisType.None)
                            disType = info.disType;
                        //取消折扣之后需要进行抹零
                        string model = BizSystem.GetValue(SysIds.IsMoneyRudPriceAmt, false);
                        // Settings "3" and "13" of IsMoneyRudPriceAmt turn on rounding. payable
                        // becomes the value from BizPrice.GetPosdecimal and roundAmt keeps the
                        // difference, so 12.37 rounded to 12.30 leaves roundAmt at 0.07.
                        if (model == "3" || model == "13")
                        {
                            decimal round = BizPrice.GetPosdecimal(payable);
                            roundAmt =payable- round;
                            payable = round;
                        }
                        // The rounding label shows roundAmt plus the manual rounding mlAmt, which
                        // was zeroed above; the customer display gets roundAmt alone.
                        lblRoundAmt.Text = UtilityHandler.TryMath(roundAmt + mlAmt);
                        ShowMLAmt(Utils.ToStringEx(roundAmt));
                        // The total, the pay box and the typed amount all show the new payable.
                        // mainPayable is reset to match, so a later discount is computed from the
                        // undiscounted amount.
                        uTotalAmt.sale_amt = txtPay.Text = uPayAmt.sale_amt = UtilityHandler.ToStrForMat(payable, "0.00");
                        mainPayable = Utils.ToDecimal(uTotalAmt.sale_amt);
                        lblDais.Text = "0.00";
                        BizLog.AddLog(new pos_log { oper_type = Utils.ToStringEx((int)LogType.Discount), sheet_no = SheetNo, oper_txt = string.Format("取消整单折扣，应付金额：{0}", uTotalAmt.sale_amt) });
                        // When the video overlay is on, one line centred to 40 characters
                        // announces the cancelled discount.
                        if (SysPara.Instance.setupVideoSet.IsVideo)
                        {
                            DJVideo obj = new DJVideo();
                            string content = "取消整单折扣";
                            content = obj.PaddingCenter(content, 40);
                            List<string> arry = new List<string>();
                            arry.Add(content);
                            obj.SendVideoMsg(Utils.ToStringEx((int)LogType.Discount), arry);
                        }
                        return;
                    }
                    else
                    {
                        return; // 选择No关闭折扣窗口
                    }
                }
                else
                {
                    // Without an active discount, a manual rounding already applied (mlAmt above
                    // 0) blocks discounting.
                    if (mlAmt > 0)
                    {
                        MessageBoxEx.Show("已经手动抹零，不允许再折扣", "", false);
                        return;
                    }
                }
                //计算金额
                decimal allowMaxYHAmt = GetAllowMaxYHAmt();
                // FrmDisAll receives the current payable and the maximum from GetAllowMaxYHAmt;
                // only a Yes result applies a discount.
                using (FrmDisAll from = new FrmDisAll(payable, allowMaxYHAmt))
                {
                    if (from.ShowDialog() == DialogResult.Yes)
                    {
                        payableOld = payable; //记录本单没有折扣前的原始应收金额
                        disType = from.disType;
                        switch (disType)
                        {
                            // A percentage entry becomes a rate, so 85 gives disrebate 0.85.
                            case DisType.Discount:
                                disrebate = from.disValue / 100;
                                break;
                            // For a price entry the sign is dropped and the value kept in
                            // disAmtNew, then negated for refunds so it carries the sign of refund
                            // amounts.
                            case DisType.Price:
                                value = Math.Abs(from.disValue); //抹掉负号
                                disAmtNew = value;
                                if (sellWay == SellWay.RetailRefund)
                                    value = -value;

                                // When disPayable is non-zero, the rate comes from the entered
                                // amount. With mainPayable 100, disPayable 80 and an entry of 90,
                                // (90 - 100 + 80) / 80 gives 0.875. An entry of 10 gives -10,
                                // which is refused with disPayable shown as the maximum, and
                                // disType is reset. When disPayable is zero, disrebate keeps its
                                // current value.
                                if (disPayable != 0)
                                {
                                    if (from.disValue - Math.Abs(mainPayable) + Math.Abs(disPayable) >= 0)
                                    {
                                        disrebate = Math.Abs((from.disValue - Math.Abs(mainPayable) + Math.Abs(disPayable)) / disPayable);
                                    }
                                    else
                                    {
                                        MessageBoxEx.Show("此订单最大可折扣金额为" + Math.Abs(disPayable).ToString(), "", false);
                                        disType = DisType.None;
                                        return;
                                    }
                                }
                                break;
                            // An amount-off entry is signed like a price entry but never changes
                            // disrebate.
                            case DisType.YHAmt:
                                value = Math.Abs(from.disValue); //抹掉负号
                                disAmtNew = value;
                                if (sellWay == SellWay.RetailRefund)
                                    value = -value;
                                break;
                            default:

                                break;
                        }
                        // The second "A7" check gets the rate as a percentage, so 0.875 becomes
                        // 87.5; a refusal resets disType and leaves every amount untouched.
                        bool authorized2 = AuthOper.Authorized("A7", disrebate * 100, SheetNo, "");
                        if (!authorized2)
                        {
                            disType = DisType.None;
                            return;
                        }
                        pnlDis.Visible = true;

                        //操作动作
                        DiscountItemInfo detailsRet = ItemDiscount(disType, disrebate, ItemControls, true);
                        // SaleDetail is replaced by the discounted lines from the callback.
                        SaleDetail = new List<pos_detail>();
                        SaleDetail = detailsRet.details;
                        // For a percentage, the discount is mainPayable minus the callback's total
                        // and payable becomes that total. A total of 85 against mainPayable 100
                        // gives a discount of 15.
                        if (disType == DisType.Discount)
                        {
                            disValue = mainPayable - detailsRet.disPay;
                            discount = disValue;
                            payable = detailsRet.disPay;
                        }
                        else if (disType == DisType.YHAmt)
                        {
                            discount = value;//折扣抹零的时候改变折扣面板的金额                        
                            // An amount-off is taken straight off payable, so 100 less 5 leaves
                            // 95; for a refund the negated value moves a payable of -50 to -45.
                            payable -= value;
                        }
                        else if (disType == DisType.Price)
                        {
                            // A price entry equal to payable leaves payable and discount as they
                            // were; any other entry takes the callback's total, as a percentage
                            // does.
                            if (value != payable)
                            {
                                disValue = mainPayable - detailsRet.disPay;
                                discount = disValue;
                                payable = detailsRet.disPay;
                            }
                        }
                        //折扣之后需要进行抹零                
                        string model1 = BizSystem.GetValue(SysIds.IsMoneyRudPriceAmt, false);
                        // Rounding is applied again to the discounted amount, in the same way as
                        // in the cancel path.
                        if (model1 == "3" || model1 == "13")
                        {
                            decimal round = BizPrice.GetPosdecimal(payable);
                            roundAmt =payable-round;
                            payable = round;
                        }

                        lblRoundAmt.Text = UtilityHandler.TryMath(roundAmt + mlAmt);
                        ShowMLAmt(Utils.ToStringEx(roundAmt));
                        // With receiptMoenySet "0" the pay box starts at 0.00 and uPayAmt keeps
                        // its previous text; any other value fills both the pay box and the typed
                        // amount with payable.
                        string receiptMoenySet = BizSystem.GetValue(SysIds.receiptMoenySet, false);
                        if (receiptMoenySet == "0")
                        {
                            txtPay.Text = "0.00";
                            uTotalAmt.sale_amt = UtilityHandler.TryMath(payable);
                        }
                        else
                        {
                            uTotalAmt.sale_amt = txtPay.Text = uPayAmt.sale_amt = UtilityHandler.TryMath(payable);
                        }
                        //显示折扣金额
                        lblDiscount.Text = UtilityHandler.ToStrForMat(Math.Abs(discount), "0.00");
                        BizLog.AddLog(new pos_log { oper_type = Utils.ToStringEx((int)LogType.Discount), sheet_no = SheetNo, oper_txt = string.Format("整单折扣：{0}，应付金额：{1}", lblDiscount.Text, uTotalAmt.sale_amt) });
                        if (SysPara.Instance.setupVideoSet.IsVideo)
                        {
                            DJVideo obj = new DJVideo();
                            string content = string.Format("整单折扣:{0}", lblDiscount.Text);
                            content = obj.PaddingCenter(content, 40);
                            List<string> arry = new List<string>();
                            arry.Add(content);
                            obj.SendVideoMsg(Utils.ToStringEx((int)LogType.Discount), arry);
                        }
                    }
                    else
                    {
                        // Closing FrmDisAll without Yes leaves no discount type set.
                        disType = DisType.None;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors here are only logged; unlike btnCancel_Click, no message reaches lblMsg.
                Log.WriteLog(typeof(FrmPayNew), ex);
            }
        }

        private void btnPay_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (isOnCLickXZB)
                    return;
                // When IsOpenPayTime is on, a press that comes sooner than PayTime milliseconds
                // after SysPara.OnPayTime is refused, and OnPayTime restarts from now. A PayTime
                // that fails to parse counts as 0. This handler updates OnPayTime only when it
                // refuses a press.
                if (SysPara.Instance.setupOpSet.IsOpenPayTime)
                {
                    TimeSpan time1 = DateTime.Now - SysPara.OnPayTime;
                    var time2 = time1.TotalMilliseconds;
                    double openTime = 0;
                    double.TryParse(Utils.ToStringEx(SysPara.Instance.setupOpSet.PayTime), out openTime);
                    if (time2 < openTime)
                    {
                        SysPara.OnPayTime = DateTime.Now;
                        MessageBoxEx.Show(this, "点击确定支付过快，请确认是否正常支付！", "", false);
                        return;
                    }
                }
                Log.Debug("FrmPay确认支付时间" + DateTime.Now.ToString());
                // A second throttle compares the time since the date field with ListenPayTime
                // milliseconds; a ListenPayTime of 0 or less turns it off.
                if (SysPara.Instance.setupOpSet.IsListenPayTime)
                {
                    if (SysPara.Instance.setupOpSet.ListenPayTime > 0)
                    {
                        TimeSpan CLOUMIN = DateTime.Now - date;
                        var data = CLOUMIN.TotalMilliseconds;
                        if (data < SysPara.Instance.setupOpSet.ListenPayTime)
                        {
                            MessageBoxEx.Show("支付过快，请确认是否正常支付！", "", false);
                            return;
                        }
                    }
                }
                // The current payWay must be in use. Code 100 gets a message that names cash, and
                // any other code is shown by its number.
                if (!BizCommon.GetPosPayWayIsUse(payWay)) // 判断付款方式是否启用
                {
                    if (payWay == "100")
                        MessageBoxEx.Show("【现金】支付方式在后台付款方式未使用，请确认！", "", false);
                    else
                        MessageBoxEx.Show(payWay + "本支付方式在后台付款方式未使用，请确认！", "", false);
                    return;
                }
                // tmpPayable holds the typed amount as a decimal, for the size checks and for Pay.
                tmpPayable = UtilityHandler.TryDecimal(uPayAmt.sale_amt);
                // An amount is refused when it has nine or more integer digits, not counting a
                // leading minus, or six or more decimal digits. "123456789" and "1.123456" fail,
                // while "12345678.12345" passes.
                if (uPayAmt.sale_amt.Contains("."))
                {
                    var tempArry = uPayAmt.sale_amt.Split('.');
                    if (tempArry[0].TrimStart('-').Length >= 9 || tempArry[1].Length >= 6)
                    {
                        MessageBoxEx.Show("金额有误，请确认输入的金额是否正确！", "", false);
                        return;
                    }
                }
                else
                {
                    if (uPayAmt.sale_amt.TrimStart('-').Length >= 9)
                    {
                        MessageBoxEx.Show("金额有误，请确认输入的金额是否正确！", "", false);
                        return;
                    }
                }
                // Above 100000 the cashier is asked to confirm. Either answer clears isFirst when
                // the typed text is ten or more characters long, as "100000.001" is.
                if (tmpPayable> 100000)
                {
                    DialogResult r = MessageBoxEx.Show(this, "金额过大是否继续?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, false);
                    if (r == DialogResult.No)
                    {
                        if (uPayAmt.sale_amt.Length >= 10)
                            isFirst = false;
                        return;
                    }
                    else if (uPayAmt.sale_amt.Length >= 10)
                        isFirst = false;
                }

                if (!IsValidPay())
                    return;
                // Pay(false) records the typed amount as a tender rather than as a manual
                // rounding.
                Pay(false);
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
        }

        private void Pay( bool isML = false)
        {
            string bvalue = string.Empty;
            try
            {
                // While isOk is false, each call records a tender or a manual rounding; once isOk
                // is true, the call saves the sale instead.
                if (!isOk) // 收款最大金额小于等于应收零金额
                {
                    //手动抹零
                    if (isML)
                    {
                        //单据金额大于实际金额，抹零大于实际金额判断
                        if (paid - payable > 0 && sellWay == SellWay.Retail)
                        {
                            // In a retail sale a manual rounding is refused when paid exceeds
                            // payable, for example paid 20 against payable 18.
                            MessageBoxEx.Show(this, "手动抹零金额不能大于待支付金额", "", true);
                            return;
                        }
                        //单据金额等于实际金额，抹零大于实际金额判断
                        else if (paid - payable == 0 && sellWay == SellWay.Retail)
                        {
                            // When paid equals payable, the outstanding amount becomes 0.00, the
                            // change is shown and isOk is set, so the save runs below. Refunds and
                            // amounts still short fall to the next branch, with isOk false.
                            lblDais.Text = UtilityHandler.TryMath(payable - paid);
                            lblZhaol.Text = UtilityHandler.TryMath(Math.Abs(change));
                            isOk = true;
                        }
                        else
                        {
                            lblDais.Text = UtilityHandler.TryMath(payable - paid); //已抹零待收款
                            isOk = false;
                        }
                        // The pay box and the typed amount are filled with the outstanding amount,
                        // and the typed amount is kept in mlAmt as the manual rounding.
                        txtPay.Text = uPayAmt.sale_amt = lblDais.Text;
                        txtPay.SelectAll();
                        mlAmt = tmpPayable; //已抹零金额
                    }
                    else
                    {
                        // A failing validate result shows its text and stops the tender. A passing
                        // result that carries text becomes a Yes/No question, and No stops the
                        // tender.
                        Result result = validate();
                        if (!result.bResult)
                        {
                            MessageBoxEx.Show(this, Utils.ToStringEx(result.oResult), "", true);
                            return;
                        }
                        if (!string.IsNullOrEmpty(Utils.ToStringEx(result.oResult)))
                        {
                            DialogResult r = MessageBoxEx.Show(this, Utils.ToStringEx(result.oResult), MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                MessageBoxDefaultButton.Button1, false);
                            if (r == DialogResult.No)
                            {
                                return;
                            }
                        }
                        lblMsg.Text = string.Format("本次收款金额为：￥:{0}", UtilityHandler.ToStrForMat(tmpPayable, "0.00"));

                        if (!string.IsNullOrEmpty(tokenNo))
                            tokenList.Add(tokenNo);

                        // statistics builds the tender entries, addDataGrid shows them, the
                        // customer display is updated and OperAddLog writes one log entry per
                        // tender.
                        List<PayInfo> payInfos = statistics();
                        addDataGrid(payInfos);
                        AdDisplay(true, uTotalAmt.sale_amt, lblYiShou.Text, lblDais.Text, "");
                        //记录单支付操作内容
                        OperAddLog(payInfos);
                        // After each tender payWay goes back to 100, the code whose not-in-use
                        // message names cash, so the next press uses it unless another pay button
                        // is chosen.
                        payWay = "100";
                    }
                    // If isOk is true by now, the recursive Pay() call takes the save branch.
                    if (isOk)
                    {
                        Pay();
                    }
                }
                else
                {
                    // btnPay is disabled before SaveSale and is not enabled again in this method;
                    // both outcomes then close the form.
                    btnPay.Enabled = false;
                    AdDisplay(true, uTotalAmt.sale_amt, lblYiShou.Text, "", lblZhaol.Text);
                    Result result = SaveSale();
                    if (result.bResult)
                    {
                        // zhaol holds the change amount for the spoken message, payDisplay and the
                        // log below.
                        zhaol = Utils.ToDecimal(lblZhaol.Text);
                        #region 增加语音播报
                        //增加记录播报标识
                        string paywaySound = "0";
                        // The voice flag is read from BW3PlatformSDK.ini in the program folder;
                        // any failure leaves it at "0".
                        try
                        {
                            var filePathBW = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BW3PlatformSDK.ini");
                            IniFile config = new IniFile(filePathBW);
                            paywaySound = Utils.ToStringEx(config.IniReadValue("VoiceConfig", "voice_pay_flag", ""));
                        }
                        catch (Exception)
                        {
                        }
                        // The spoken text gives the received amount, and adds the change part only
                        // when zhaol is not 0.
                        string sMsg = "成功收款:" + Utils.ToDecimal(lblYiShou.Text) + "元" +
                                      (zhaol == 0 ? "" : ",找零:" + zhaol + "元");
                        // No speech is started when the tenders with pay way 502 or 503 together
                        // equal the receivable and the ini flag is "1". Otherwise speech runs on a
                        // background task, provided voice is on and a system voice is set.
                        if (pays?.Where(t => t.pay_way == "502" || t.pay_way == "503")?.Sum(j => j.pay_amt) == Utils.ToDecimal(uTotalAmt.sale_amt) && paywaySound == "1")// 语音开关
                        {
                        }
                        else
                        {
                            Task.Factory.StartNew(() =>
                            {
                                if (SysPara.Instance.setupOpSet.IsOpenVoice &&
                                    !string.IsNullOrWhiteSpace(SysPara.Instance.setupOpSet.SysVoice))
                                    BWWinTTSSDK.BWTTSSpeek(sMsg);
                            });
                        }
                        #endregion
                        //储存支付信息
                        payDisplay = new PayDisplayOrderInfo()
                        {
                            FlowNo = SheetNo,
                            Receivable = Utils.ToDecimal(uTotalAmt.sale_amt),
                            Accepted = Utils.ToDecimal(lblYiShou.Text),
                            GiveChange = Utils.ToDecimal(lblZhaol.Text),
                            ZCAmt=changeSaveAmt
                        };
                        // payDisplay, filled just above, holds the flow number, receivable,
                        // received amount, change and changeSaveAmt; a log entry records the same
                        // totals.
                        BizLog.AddLog(new pos_log { oper_type = Utils.ToStringEx((int)LogType.FrmPay), sheet_no = SheetNo, oper_txt = string.Format("结算完成，应收：{0}，实收：{1}，找零：{2}", uTotalAmt.sale_amt, lblYiShou.Text, zhaol) });
                        // With video on, two lines padded right to 40 characters report completion
                        // and the totals, including the rounding label.
                        if (SysPara.Instance.setupVideoSet.IsVideo)
                        {
                            DJVideo obj = new DJVideo();
                            List<string> arry = new List<string>();
                            string content = "结算完成";
                            content = obj.PaddingRight(content, 40);
                            arry.Add(content);
                            string content2 = string.Format("应收:{0},实收:{1},找零:{2},抹零:{3}", uTotalAmt.sale_amt, Utils.ToDecimal(lblYiShou.Text), zhaol, lblRoundAmt.Text);
                            content2 = obj.PaddingRight(content2, 40);
                            arry.Add(content2);
                            obj.SendVideoMsg(Utils.ToStringEx((int)LogType.FrmPay), arry);
                        }
                        // After a save, the customer display and the rounding are cleared, mlAmt
                        // and vipInfo are reset, and the form closes with DialogResult.OK.
                        AdDisplay(false, "0.00", "0.00", "", "0.00");
                        ShowMLAmt("0.00");
                        mlAmt = 0;
                        lblMsg.Text = "保存成功！";
                        vipInfo = null;
                        DialogResult = DialogResult.OK;
                        this.Close();
                    }
                    else
                    {
                        // A failed save shows errMsg and closes the form without setting
                        // DialogResult here.
                        MessageBoxEx.Show(this, "支付失败，原因：" + result.errMsg, MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, false);
                        this.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception leaves the form open, with its message in lblMsg.
                lblMsg.Text = string.Format("支付过程中出现异常，异常信息为:{0}", ex.Message);
                Log.WriteLog(typeof(FrmPayNew), ex);
            }
        }

        /// <summary>
        /// Total rounding is the order-level roundAmt set by the rounding settings plus each line's
        /// round_amt. Lines of 0.02 and 0.01 with roundAmt 0.07 give 0.10. details must not be
        /// null, since a foreach over null throws.
        /// </summary>
        private decimal GetRoundAmt(List<pos_detail> details)
        {
            return GetPayRound() + GetDetailRound(details);
        }

        private decimal GetDetailRound(List<pos_detail> details)
        {
            decimal detailRound = 0;
            foreach (var item in details)
            {
                detailRound += item.round_amt;
            }
            return detailRound;
        }

        private decimal GetPayRound()
        {
            return roundAmt;
        }

        /// <summary>
        /// Replaces the shared poslog with one entry per tender, writes them through BizLog.AddLogs
        /// and, with video on, sends the same lines padded to 40 characters.
        /// </summary>
        private void OperAddLog(List<PayInfo> payInfos)
        {
            try
            {
                poslog = new List<pos_log>();
                List<string> arry = new List<string>();
                DJVideo obj = new DJVideo();
                foreach (PayInfo payInfo in payInfos)
                {
                    // A card number starting with "ZD" names the tender by ZDUnitiy's item name
                    // plus a member suffix; every other tender uses its pay way name.
                    string cardno = string.IsNullOrEmpty(payInfo.CardNo) ? "" : payInfo.CardNo.Trim();
                    string payName = string.Empty;
                    if (cardno.StartsWith("ZD"))
                    {
                        var itemName = ZDUnitiy.GetItemname();
                        payName = itemName + "会员";
                    }
                    else
                    {
                        payName =  BizCommon.GetPos_PayWayName(payInfo.PayType);
                    }

                    string content = string.Format("付款类型：{0}[{1}]，支付金额：{2}", payName, payInfo.PayType, payInfo.Paid.ToString("0.00"));

                    arry.Add(obj.PaddingRight(content, 40));
                    poslog.Add(new pos_log
                    {
                        oper_type = Utils.ToStringEx((int)LogType.FrmPay),
                        sheet_no = SheetNo,
                        oper_txt = content
                    });

                }
                BizLog.AddLogs(poslog);
                // Log entries are always written. They go to the video overlay only when video
                // is enabled.
                if (SysPara.Instance.setupVideoSet.IsVideo)
                {
                    obj.SendVideoMsg(Utils.ToStringEx((int)LogType.FrmPay), arry);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
        }

        /// <summary>
        /// Writes one log entry saying that the tender of the given pay way was cancelled; it also
        /// replaces the shared poslog list.
        /// </summary>
        private void CancelPayLogs(string payWay)
        {
            try
            {
                poslog = new List<pos_log>();
                string content = string.Format("付款类型：{0}[{1}]取消支付！", BizCommon.GetPos_PayWayName(payWay), payWay);
                poslog.Add(new pos_log
                {
                    oper_type = Utils.ToStringEx((int)LogType.FrmPay),
                    sheet_no = SheetNo,
                    oper_txt = content
                });
                BizLog.AddLogs(poslog);
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
        }

        private bool IsValidPay()
        {
            return true;
        }

        /// <summary>       
        /// 按支付方式支付
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PayTypeALLPay(object sender, EventArgs e)
        {
            // Dispatches on the payName field, so each pay method can be picked either by its code
            // or by its control name.
            try
            {
                lblMsg.Text = "欢迎光临!";
                // In practice mode every pay method is refused.
                if (SysPara.IsExercisePay)
                {
                    MessageBoxEx.Show(this, "练习模式，不允许操作！", "", false);
                    return;
                }
                //重置btn的颜色
                if (payName != "SelfPayType")
                {
                    // Except for SelfPayType, every LabelExNew in pnlPayType is unchecked before
                    // the chosen handler runs.
                    var btn = pnlPayType.Controls.OfType<LabelExNew>();
                    if (btn != null)
                    {
                        foreach (var b in btn)
                        {
                            b.Checked = false;
                        }
                    }
                }

                // Most branches set payWay before calling their handler, so btnPay_Click checks
                // and records that code. SelfPayType, 609, 610, 611, 612 and ZDH leave payWay as
                // it was.
                switch (payName)
                {
                    case "400":
                    case "btnZhifb":
                        payWay = "400";
                        btnZhifb_Click(sender, e);  // 支付宝
                        break;
                    // Code 500 and btnWeiXin call btnBank_Click, while code 300 and btnBank call
                    // btnBank_Click_1.
                    case "500":
                    case "btnWeiXin":
                        payWay = "500";
                        btnBank_Click(sender, e);  //微信支付
                        break;
                    case "502":
                    case "btnBWPay":
                        payWay = "502";
                        btnBWPay_Click(sender, e);
                        break;
                    case "503":
                    case "btnSFPay":
                        payWay = "503";
                        btnSFPay_Click(sender, e);
                        break;
                  
                    case "200":
                    case "bntVipPay":
                        payWay = "200";
                        bntVipPay_Click(sender, e);  // 会员卡支付
                        break;

                    case "300":
                    case "btnBank":
                        payWay = "300";
                        btnBank_Click_1(sender, e);  //银联卡支付
                        break;
                    case "101":
                    case "btnToken":
                        payWay = "101";
                        btnToken_Click(sender, e);  //代金券支付
                        break;
                    case "102":
                    case "btnvipDebt":
                        payWay = "102";
                        btnvipDebt_Click(sender, e);//vip挂账
                        break;
                    case "103":
                        payWay = "103";
                        btnNoNumToken_Click(sender, e);//无码token
                        break;
                    case "104":
                        payWay = "104";
                        btnShopBabyToken_Click(sender, e);//购物券token
                        break;
                    case "SelfPayType":
                        btnSelfPayType_Click(sender, e);//自定义支付
                        break;

                    case "105":
                        payWay = "105";
                        bntCouponVerify_Click(sender, e);  //优惠券            
                        break;

                    case "610":
                        btnChaoDouPay_Click(sender, e);
                        break;
                    case "611":
                        btnJTVip_Click(sender, e);
                        break;
                    case "612":
                        btnJTScan_Click(sender, e);
                        break;
                    case "609":
                        btnXzbPay_Click(sender, e);
                        break;
                    case "617":
                        payWay = "617";
                        btnIntegralAmt_Click(sender, e); // 积分
                        break;
                    case "ZDH":
                        btnZDPay_Click(sender, e);
                        break;
                    // An unknown name shows an unsupported-method message and leaves payWay
                    // unchanged.
                    default:
                        MessageBoxEx.Show("暂不支持此支付方式", "", false);
                        break;

                }

            }
            catch (Exception ex)
            {
                // Only the exception message is logged here, not the exception itself.
                Log.WriteLog(typeof(FrmPayNew), ex.Message);
            }
        }
    }
}
