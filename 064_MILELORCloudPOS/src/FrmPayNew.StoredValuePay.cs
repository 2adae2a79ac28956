/*
 * Drives part of the payment form: picking a custom pay-type label, paying from a member's change
 * balance (chg_amt) or rebate balance (retu_amt), manual rounding, quick amount buttons, checking
 * a tender against the configured receipt and change rules, and booking a tender into PayInfo
 * lines. The methods share form state: payable is the amount due, paid the sum already booked,
 * tmpPayable the current tender, payWay and cardNo the pay-way code and account it is booked
 * under, and change the signed change amount. The member flows chain in a fixed order: rebate,
 * then change balance, then the stored-value payment through bntVipPay_Click. Most paths that do
 * not hand on set payWay to "100" and clear cardNo. validate and statistics both read tmpPayable,
 * paid and payable, so the tender must be in tmpPayable before either runs, and statistics adds it
 * to paid.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Pub.Common;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.ResourcesEx;
using System.Linq.Expressions;
using OperLogType = MILELOR.Cloud.POS.Model.LogType;


namespace MILELOR.Cloud.POS
{
    /// <summary>
    /// 支付窗体
    /// </summary>
    public partial class FrmPayNew : FrmBaseNew
    {
        /// <summary>
        /// Handles a click on a custom pay-type label. It first unchecks every other label in
        /// pnlPayType, then either only toggles this one, or asks for confirmation, or goes
        /// straight on to start a payment through btnPay_Click with null arguments. Exceptions
        /// raised while paying are only logged.
        /// </summary>
        private void btnSelfPayType_Click(object sender, EventArgs e)
        {

            if (sender is LabelExNew)
            {
                var except = from s in pnlPayType.Controls.OfType<LabelExNew>() select s;
                if (except != null)
                {
                    foreach (var s in except)
                    {
                        // Compares references, so every label except the clicked one is unchecked;
                        // the clicked label is handled below.
                        if (s != (LabelExNew)sender)
                            s.Checked = false;
                    }
                }

                // In select-only mode, when the current pay-way code parses to 800 or more, a
                // click only toggles the label and the status text. It then returns without
                // starting a payment.
                if (SysPara.Instance.setupOpSet.IsNewCustomPayOnlySel && Utils.ToIntEx(payWay) >= 800)
                {
                    if (((LabelExNew)sender).Checked)
                    {
                        ((LabelExNew)sender).Checked = false;
                        lblMsg.Text = "欢迎使用";
                    }
                    else
                    {
                        ((LabelExNew)sender).Checked = true;
                        lblMsg.Text = "选择" + ((LabelExNew)sender).Text;
                    }
                    return;
                }

                // A non-null e marks a real click; callers that pass a null e skip the
                // confirmation. Any answer other than Yes keeps the label states set above but
                // starts no payment.
                if (e != null && SysPara.Instance.setupOpSet.NewCusPayIsOK)
                {
                    if (MessageBoxEx.ShowQuestion(this, "是否确认选择：" + ((LabelExNew)sender).Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                    {
                        return;
                    }
                }

            }
            try
            {
                // While isOnCLickXZB is set, the label states still change but no payment starts;
                // btnML_Click checks the same flag.
                if (isOnCLickXZB) return;

                // ReSetEraseZero(true) is called on every path that reaches btnPay_Click, and
                // always before it.
                ReSetEraseZero(true);
                btnPay_Click(null, null);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmPayNew), ex.Message);
            }
        }

        #region 储值支付功能


        /// <summary>
        /// Pays part of the remaining amount from the member's change balance vipInfo.chg_amt
        /// through FrmChangePay, then tries to go on to the stored-value payment. Any exception
        /// shows a message, falls back to pay way "100" with no card, and is logged.
        /// </summary>
        private void btnChangePay()
        {
            try
            {
                // The remaining amount comes from lblDais, or from payable when the label is zero
                // or negative. A non-positive amount stops the flow unless the sheet is a return.
                decimal dais = Utils.ToDecimal(lblDais.Text);
                if (dais <= decimal.Zero)
                    dais = payable;
                if (dais <= decimal.Zero && sellWay != MILELOR.Cloud.POS.Model.SellWay.退货)
                {
                    SetpayWay("100");
                    MessageBoxEx.Show(this, "会员支付，付款金额必须大于零！");
                    return;
                }

                // isStart from IsSheetRoundStart is passed to GetDaiShouAmt and checked again at
                // the end; the recomputed amount is written back to lblDais.
                bool isStart = IsSheetRoundStart();
                dais = GetDaiShouAmt(isStart);
                lblDais.Text = Utils.ToStringEx(dais);

                string isPayCHG = BizSystem.GetValue(SysIds.posVipHasZCnotUp);
                // Splits the amount's text at the decimal point to get its fractional part as a
                // decimal. For example, 23.45 gives precent 0.45, while a whole amount or a zero
                // fractional part leaves precent at 0.
                string[] wls = Utils.ToStringEx(dais).Split('.');

                decimal precent = 0;
                if (wls.Length == 2)
                {
                    if (Utils.ToIntEx(wls[1]) > 0)
                        precent = Utils.ToDecimal("0." + wls[1]);
                }


                // && binds tighter than ||. Setting "0" always shows the dialog; setting "1" shows
                // it only when chg_amt is below 1, at least the fractional part, and that part is
                // positive. For example, 23.45 due with chg_amt 0.80 qualifies, but chg_amt 0.30
                // or 1.20 does not. Any other setting skips straight to the stored-value check
                // below.
                if (isPayCHG == "0" || isPayCHG == "1" && vipInfo.chg_amt < 1 && vipInfo.chg_amt >= precent && precent > decimal.Zero)
                {
                    // payWay is set to "202" before the dialog, so CancelPayLogs on the cancel
                    // path receives this code.
                    payWay = "202";
                    var frm = new FrmChangePay();
                    frm.orderAmt = dais;
                    frm.chgAmt = vipInfo.chg_amt;
                    frm.tNum = precent;
                    if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        // The amount confirmed in the dialog becomes the tender, booked against
                        // the member number. Pay(false) is called with these fields set before the
                        // stored-value step is tried.
                        tmpPayable = frm.chgAmt;   //此次支付金额 
                        cardNo = vip_no;         //:会员卡/公司 
                        vip_no_history = vip_no;
                        isSync = false;
                        this.Pay(false);

                        //如果有会员储值且预支付金额使用会员储值 则尝试自动使用会员储值
                        if (vipInfo != null && vipInfo.is_spare == "1" && (vipInfo.spare_amt - vipInfo.least_amt > 0 || this.sellWay == MILELOR.Cloud.POS.Model.SellWay.退货) && MILELOR.Cloud.POS.BLL.BizCommon.GetPosPayWayIsUse("200"))
                            bntVipPay_Click(null, null);
                        else
                        {
                            payWay = "100";
                            cardNo = "";
                        }
                    }
                    else
                    {
                        // On cancel, the stored-value payment is offered only when
                        // IsShowVipPayForm is on and either IsAllowVipPay is on or spare_amt
                        // covers the whole payable. Every other case falls back to "100" with no
                        // card.
                        CancelPayLogs(payWay);
                        //用户点击了取消，则退回
                        //如果有会员储值且预支付金额使用会员储值 則弹出会员储值支付窗体
                        if (vipInfo != null && vipInfo.is_spare == "1" && (vipInfo.spare_amt - vipInfo.least_amt > 0 || this.sellWay == MILELOR.Cloud.POS.Model.SellWay.退货) && MILELOR.Cloud.POS.BLL.BizCommon.GetPosPayWayIsUse("200"))
                        {
                            if (SysPara.Instance.setupOpSet.IsShowVipPayForm)
                            {
                                if (SysPara.Instance.setupOpSet.IsAllowVipPay)
                                {
                                    bntVipPay_Click(null, null);
                                }
                                else
                                {
                                    if (vipInfo.spare_amt - payable >= 0)
                                    {
                                        bntVipPay_Click(null, null);
                                    }
                                    else
                                    {
                                        payWay = "100";
                                        cardNo = "";
                                    }
                                }
                            }
                            else
                            {
                                payWay = "100";
                                cardNo = "";
                            }
                        }
                        else
                        {
                            payWay = "100";
                            cardNo = "";
                        }
                    }
                }
                else
                {
                    //如果有会员储值且预支付金额使用会员储值 则尝试自动使用会员储值
                    if (vipInfo != null && vipInfo.is_spare == "1" && (vipInfo.spare_amt - vipInfo.least_amt > 0 || this.sellWay == MILELOR.Cloud.POS.Model.SellWay.退货) && MILELOR.Cloud.POS.BLL.BizCommon.GetPosPayWayIsUse("200"))
                        bntVipPay_Click(null, null);
                    else
                    {
                        payWay = "100";
                        cardNo = "";
                    }
                 
                }

                // IsSheetRoundEnd(false) is called only when isStart was true and paid equals
                // payedAmt, pairing with the IsSheetRoundStart call above.
                if (isStart && paid == payedAmt)
                {
                    IsSheetRoundEnd(false);
                }
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show("会员暂存金额支付出现异常，转为现金付款！");
                cardNo = "";
                payWay = "100";
                Log.WriteLog(typeof(FrmPayNew), ex);
            }
        }

        //返利支付
        private void btnRetuPay()
        {
            // Pays from the member's rebate balance vipInfo.retu_amt through FrmRetuPay under pay
            // way "203", with the same amount checks as btnChangePay. It then hands on to
            // btnChangePay when chg_amt is positive, the sheet is not a return and pay way "202"
            // is enabled; otherwise it goes to the stored-value check. Exceptions fall back to
            // "100" with no card.
            try
            {
                decimal dais = Utils.ToDecimal(lblDais.Text);
                if (dais <= decimal.Zero)
                    dais = payable;
                if (dais <= decimal.Zero && sellWay != MILELOR.Cloud.POS.Model.SellWay.退货)
                {
                    SetpayWay("100");
                    MessageBoxEx.Show(this, "会员支付，付款金额必须大于零！");
                    return;
                }

                bool isStart = IsSheetRoundStart();
                dais = GetDaiShouAmt(isStart);
                lblDais.Text = Utils.ToStringEx(dais);

                payWay = "203";
                var frm = new FrmRetuPay();
                frm.orderAmt = dais;
                frm.retuAmt = Utils.ToDecimal(vipInfo.retu_amt);
                if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    tmpPayable = frm.retuAmt;   //此次支付金额 
                    cardNo = vip_no;         //:会员卡/公司 
                    vip_no_history = vip_no;
                    isSync = false;
                    this.Pay(false);

                    // After a confirmed rebate payment, the change-balance flow is entered
                    // directly, without looking at IsShowVipChangePayForm.
                    if (vipInfo != null && vipInfo.chg_amt > 0 && sellWay != MILELOR.Cloud.POS.Model.SellWay.退货 && MILELOR.Cloud.POS.BLL.BizCommon.GetPosPayWayIsUse("202")) //储值
                        btnChangePay();
                    else
                    {
                        //如果有会员储值且预支付金额使用会员储值 则尝试自动使用会员储值
                        if (vipInfo != null && vipInfo.is_spare == "1" && (vipInfo.spare_amt - vipInfo.least_amt > 0 || sellWay == MILELOR.Cloud.POS.Model.SellWay.退货) && MILELOR.Cloud.POS.BLL.BizCommon.GetPosPayWayIsUse("200"))
                            bntVipPay_Click(null, null);
                        else
                        {
                            payWay = "100";
                            cardNo = "";
                        }
                    }
                }
                else
                {
                    // On cancel, the change-balance flow runs only if IsShowVipChangePayForm is
                    // on. The stored-value fallback uses the same IsShowVipPayForm and
                    // IsAllowVipPay gates as btnChangePay's cancel path.
                    CancelPayLogs(payWay);
                    //用户点击了取消，则退回
                    if (vipInfo != null && vipInfo.chg_amt > 0 && sellWay != MILELOR.Cloud.POS.Model.SellWay.退货 && MILELOR.Cloud.POS.BLL.BizCommon.GetPosPayWayIsUse("202")) //储值
                    {
                        if (SysPara.Instance.setupOpSet.IsShowVipChangePayForm)
                        {
                            btnChangePay();
                        }
                        else
                        {
                            payWay = "100";
                            cardNo = "";
                        }
                    }
                    else
                    {
                        //如果有会员储值且预支付金额使用会员储值 则尝试自动使用会员储值
                        if (vipInfo != null && vipInfo.is_spare == "1" && (vipInfo.spare_amt - vipInfo.least_amt > 0 || sellWay == MILELOR.Cloud.POS.Model.SellWay.退货) && MILELOR.Cloud.POS.BLL.BizCommon.GetPosPayWayIsUse("200"))
                        {
                            if (SysPara.Instance.setupOpSet.IsShowVipPayForm)
                            {
                                if (SysPara.Instance.setupOpSet.IsAllowVipPay)
                                {
                                    bntVipPay_Click(null, null);
                                }
                                else
                                {
                                    if (vipInfo.spare_amt - payable >= 0)
                                    {
                                        bntVipPay_Click(null, null);
                                    }
                                    else
                                    {
                                        payWay = "100";
                                        cardNo = "";
                                    }
                                }
                            }
                            else
                            {
                                payWay = "100";
                                cardNo = "";
                            }
                        }
                        else
                        {
                            payWay = "100";
                            cardNo = "";
                        }
                    }

                }
                // btnChangePay, when entered above, makes its own IsSheetRoundStart and
                // IsSheetRoundEnd calls; this check uses the isStart taken at the start of this
                // method.
                if (isStart && paid == payedAmt)
                {
                    IsSheetRoundEnd(false);
                }
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show("会员返利金额支付出现异常，转为现金付款！");
                cardNo = "";
                payWay = "100";
                Log.WriteLog(typeof(FrmPayNew), ex);
            }
        }

        #endregion

        private void panelLine1_Click(object sender, EventArgs e)
        {
            // Copies the amount held in the first quick button's Tag into the input box and
            // uPayAmt; only this button also sets isFirst.
            txtPay.Text = uPayAmt.sale_amt = bntex1.Tag.ToString();
            isFirst = true;
        }

        private void panelLine2_Click(object sender, EventArgs e)
        {
            // Tags are filled by SetQuickKey, so these handlers use whatever amounts it last set.
            txtPay.Text = uPayAmt.sale_amt = bntex2.Tag.ToString();
        }

        private void panelLine3_Click(object sender, EventArgs e)
        {
            txtPay.Text = uPayAmt.sale_amt = bntex3.Tag.ToString();
        }

        private void panelLine4_Click(object sender, EventArgs e)
        {
            txtPay.Text = uPayAmt.sale_amt = bntex4.Tag.ToString();
        }

        //设置快捷按钮
        private void SetQuickKey(decimal payAmt)
        {
            // BizPay.GetQuickKeyLst must return at least four amounts for payAmt. Each of the
            // first four is written to ButtonText and the same string to Tag, which the panelLine
            // click handlers read back.
            var lst = BizPay.GetQuickKeyLst(payAmt);
            bntex1.Tag = bntex1.ButtonText = lst[0].ToString();
            bntex2.Tag = bntex2.ButtonText = lst[1].ToString();
            bntex3.Tag = bntex3.ButtonText = lst[2].ToString();
            bntex4.Tag = bntex4.ButtonText = lst[3].ToString();
        }

        /// <summary>
        /// 抹零功能
        /// 1、支付方式为线下支付
        /// 2、有权限按钮“手动抹零”
        /// </summary>
        private void btnML_Click(object sender, EventArgs e)
        {
            // While isOnCLickXZB is set, the click does nothing.
            if (isOnCLickXZB)
            { 
            }
            else
            {
                // Two authorization checks guard rounding: this one before the dialog, and a
                // second one with the chosen amount and sheet number after it. Failing either
                // returns without changes.
                bool canFunc = MILELOR.Cloud.POS.Pub.AuthOper.Authorized("AW", string.Empty, string.Empty);

                if (!canFunc)
                {
                    return;
                }

                // The dialog is given mlAmt. Any result other than Yes only resets payWay to
                // "100".
                FrmItemEdit frm = new FrmItemEdit(OperType.Round, mlAmt);
                frm.TopMost = true;
                frm.StartPosition = FormStartPosition.CenterScreen;
                if (frm.ShowDialog() == DialogResult.Yes)
                {
                    decimal roundamt = frm.Result;

                    // For a return, the entered amount is negated before the checks and bookings
                    // below.
                    if (sellWay == MILELOR.Cloud.POS.Model.SellWay.退货)
                        roundamt = -frm.Result;

                    bool canFunc2 = MILELOR.Cloud.POS.Pub.AuthOper.Authorized("AW", Math.Abs(roundamt), SheetNo, string.Empty);

                    if (!canFunc2)
                    {
                        return;
                    }

                    //验证是否大于实付应付
                    if ((Math.Abs(roundamt) + Math.Abs(paid) - Math.Abs(payable)) >= 0)
                    {
                        // Reached when the absolute rounding plus the absolute paid amount reaches
                        // the absolute payable. For example, payable 50, paid 20 and rounding 30
                        // give 0, so it is refused, while rounding 0.50 gives -29.50 and passes.
                        MessageBoxEx.Show(this, "手动抹零金额不能大于等于待支付金额", "", true);
                    }
                    else
                    {
                        // A zero amount is logged as cancelling manual rounding and any other as
                        // the amount applied; both then go on to apply it.
                        if (roundamt == decimal.Zero)
                        {
                            BizLog.AddLog(new pos_log
                             {
                                 oper_type = Utils.ToStringEx(OperLogType.抹零操作),
                                 sheet_no = SheetNo,
                                 oper_txt = "取消手动抹零"
                             });
                        }
                        else
                        {
                            BizLog.AddLog(new pos_log
                              {
                                  oper_type = Utils.ToStringEx(OperLogType.抹零操作),
                                  sheet_no = SheetNo,
                                  oper_txt = string.Format("手动抹零：{0}", Utils.ToStringEx(roundamt))
                              });
                        }

                        payWay = "100";
                        // The roundAmt field plus the new roundamt is shown as the total rounding;
                        // the field itself is not changed here.
                        lblRoundAmt.Text = UtilityHandler.TryMath(roundAmt + roundamt);
                        // The rounding becomes the tender, and payable drops by it after mlAmt is
                        // added back. For example, payable 49.70, mlAmt 0.30 and new rounding 0.50
                        // give 49.50. Pay(true) is then called with that tender under pay way
                        // "100".
                        tmpPayable = roundamt;

                        payable += mlAmt - tmpPayable;
                        uTotalAmt.sale_amt = UtilityHandler.TryMath(payable);

                        this.Pay(true);
                    }
                }
                else
                {
                    payWay = "100";
                }
            }
        }

        /// <summary>
        /// 验证付款金额不能小于应付金额，不能为零
        /// </summary>
        /// <returns></returns>
        private Result validate()
        {
            // Starts as a pass, so any path that sets nothing, including a caught exception,
            // reports success. oResult carries a message either to refuse (bResult false) or to
            // ask the operator (bResult true).
            Result result = new Result();
            result.bResult = true;
            try
            {
                string change = BizSystem.GetValue(SysIds.refundMoeny); //找零规则
                string receiptTimes = BizSystem.GetValue(SysIds.posReceiptTimes); //收银单据规则(大于等于应付款时)
                string refundMoenyStr = BizSystem.GetValue(SysIds.refundMoenyNum); //大于多少不让找零不让收款
                decimal refundMoeny = Utils.ToDecimal(refundMoenyStr);

                // refundMoeny is parsed first, but an empty or blank setting replaces it with 100;
                // an empty receiptTimes counts as "0".
                if (string.IsNullOrWhiteSpace(refundMoenyStr))
                {
                    refundMoeny = 100;
                }
                if (string.IsNullOrEmpty(receiptTimes))
                {
                    receiptTimes = "0";
                }

                //优惠券只验证一次就可以了，不在验证后面支付方式
                if (isCoupon)
                {
                    // isCoupon lets exactly one call pass unchecked and is then cleared, so the
                    // next call validates normally.
                    isCoupon = false;
                    result.oResult = null;
                    result.bResult = true;
                    return result;
                }

                // A zero tender is refused unless nothing is due.
                if (tmpPayable == decimal.Zero && payable != decimal.Zero)
                {
                    result.oResult = "请输入支付金额!";
                    result.bResult = false;
                    return result;
                }

                //现金支付时，销售单与退货单只能相反，不能相同

                if (((payable - (tmpPayable + paid)) > 0 && this.sellWay == MILELOR.Cloud.POS.Model.SellWay.销售) || ((payable - (tmpPayable + paid)) < 0) && this.sellWay == MILELOR.Cloud.POS.Model.SellWay.退货)
                {
                    //计算付款金额小于应付金额
                    if (receiptTimes == "0" && !isPickUpOrder)
                    {
                        // Underpaid means short of payable on a sale, or short of a negative
                        // payable on a return; for example, sale payable 100, paid 30 and tender
                        // 50 leaves 20. Setting "0" refuses this unless isPickUpOrder; "2" asks
                        // unless isPickUpOrder or isCheckPosReceiptTimes. Every other case returns
                        // a pass, and wholesale sheets never enter this branch.
                        result.oResult = "付款金额不能小于应付金额";
                        result.bResult = false;
                    }
                    //根据规则判断多次收款(支付金额大于等于应付金额时)
                    else if (receiptTimes == "2" && !isPickUpOrder && !isCheckPosReceiptTimes)
                    {
                        result.oResult = "多次收款,是否继续？";
                        result.bResult = true;
                    }
                    return result;
                }
                //根据找零规则控制找零
                if (((paid + tmpPayable - payable) >= refundMoeny && sellWay == MILELOR.Cloud.POS.Model.SellWay.销售 && (!payWay.Equals("101"))) ||
                    (((tmpPayable + paid - payable) <= -refundMoeny) && sellWay == MILELOR.Cloud.POS.Model.SellWay.退货)&&(!payWay.Equals("101")))
                {
                    // Over the change limit means that on a sale, paid plus tender minus payable
                    // reaches refundMoeny, or on a return it falls to -refundMoeny; pay way "101"
                    // is exempt. For example, limit 100, payable 35 and tender 150 give 115.
                    // Setting "0" refuses, "1" passes silently, "2" passes with a question, and
                    // any other value passes.
                    if (change == "0")
                    {
                        result.oResult = string.Format("找零不能大于等于{0}", refundMoeny);
                        result.bResult = false;
                    }
                    else if (change == "1")
                    {
                        result.oResult = null;
                        result.bResult = true;
                    }
                    else if (change == "2")
                    {
                        result.oResult = string.Format("找零大于等于{0},是否继续？", refundMoeny);
                        result.bResult = true;
                    }
                    return result;
                }
            }
            catch (Exception e)
            {
                // Exceptions are only logged; the result built so far is returned.
                Log.WriteLog(typeof(FrmPayNew), e);
            }

            return result;
        }

        /// <summary>
        /// 交易统计判断是否收款完成
        /// </summary>
        /// <returns></returns>
        private List<PayInfo> statistics()
        {
            // Books the current tender: it adds it to paid, returns the PayInfo lines to record,
            // updates the labels, and sets isOk when the sheet is fully paid. It also sends the
            // change amount to the display.
            List<PayInfo> lst = new List<PayInfo>();

            // tmp is the tender rounded to two decimals by a format-and-parse round trip; it is
            // what gets added to paid in every branch.
            decimal tmp = Utils.ToDecimal(UtilityHandler.ToStrForMat(tmpPayable, "0.00"));

            // Exact payment: the sale test uses the rounded tmp and the return test the raw
            // tmpPayable. The tender becomes one PayInfo line with no change. lblZhaol shows the
            // change field as it stands, since this branch does not recalculate it.
            if ((payable - (tmp + paid)) == 0 && this.sellWay == MILELOR.Cloud.POS.Model.SellWay.销售 || ((payable - tmpPayable - paid)) == 0 && this.sellWay == MILELOR.Cloud.POS.Model.SellWay.退货)
            {
                paid += tmp;

                lst.Add(new PayInfo
                {
                    Change = 0,
                    Obligation = 0,//待收

                    Payable = tmpPayable,//收款金额
                    Paid = tmpPayable,//收款金额
                    PayType = payWay, //付款方式
                    CardNo = cardNo, //会员卡/公司/支票账户
                    PayMemo = payId//支付号
                });

                lblYiShou.Text = UtilityHandler.TryMath(paid);
                lblDais.Text = UtilityHandler.TryMath(payable - paid);
                lblZhaol.Text = UtilityHandler.TryMath(Math.Abs(change));
                isOk = true;
            }
            else if ((payable - (tmp + paid)) > 0 && (this.sellWay == MILELOR.Cloud.POS.Model.SellWay.销售 || this.sellWay == MILELOR.Cloud.POS.Model.SellWay.批发) || ((payable - (tmpPayable + paid)) < 0) && this.sellWay == MILELOR.Cloud.POS.Model.SellWay.退货)
            {
                // Part payment on a sale, wholesale or return sheet: the line records the tender
                // as Paid and payable minus the tender as Payable. paid is raised by tmp
                // afterwards, and isOk stays false, so more tenders are expected.
                lst.Add(new PayInfo
                {
                    Change = 0,
                    Obligation = 0,//待收

                    Payable = (payable - tmpPayable),//收款金额
                    Paid = tmpPayable,//收款金额
                    PayType = payWay, //付款方式
                    CardNo = cardNo, //会员卡/公司/支票账户
                    PayMemo = payId//支付号
                });
                paid += tmp;

                lblYiShou.Text = UtilityHandler.TryMath(paid);
                lblDais.Text = UtilityHandler.TryMath(payable - paid);
                isOk = false;
            }
            else
            {
                // Overpayment: change becomes payable minus paid, which is negative on a sale; for
                // example, payable 35, paid 0 and tender 50 give -15. Pay ways "101" and "105"
                // keep the previous change value.
                paid += tmp;

                if (!payWay.Equals("101") && !payWay.Equals("105"))
                    change = payable - paid;

                lst.Add(new PayInfo
                {
                    Change = 0,
                    Obligation = 0,//待收

                    Payable = tmpPayable,//收款金额
                    Paid = tmpPayable,//收款金额
                    PayType = payWay, //付款方式
                    CardNo = cardNo, //会员卡/公司/支票账户
                    PayMemo = payId//支付号
                });

                //微信找零
                string isWxChg = BizSystem.GetValue(SysIds.IsWxChange);
                // WeChat change is offered only when the setting is "1" and the change is negative
                // and under 100 in absolute value. On success, payWay becomes "502" and the QR
                // code is kept in img, so the change line below is booked under "502". Failure
                // keeps the current pay way.
                if (isWxChg == "1")
                {
                    if (Math.Abs(change) > 0 && Math.Abs(change) < 100 && change < 0)
                    {
                        DialogResult isYes = MessageBoxEx.Show("确定使用微信找零吗?", MessageBoxButtons.YesNo);
                        if (isYes == DialogResult.Yes)
                        {
                            var payinfo = BizPay.GetPayInfo();
                            var payConfig = new MILELOR.Cloud.POS.Pay.CaiYang.CYPayConfig();
                            payConfig.AppId = payinfo.CYAppId;
                            payConfig.storeCode = payinfo.CYStoreCode;
                            payConfig.macAddr = payinfo.CYMacAddr;
                            payConfig.AppKey = payinfo.CYAppKey;
                            // uid and orderNo are each a fresh GUID in lowercase with hyphens
                            // removed, so every request gets new identifiers.
                            payConfig.uid = Guid.NewGuid().ToString().Replace("-", "").ToLower();
                            payConfig.amount = Math.Abs(change);
                            payConfig.orderNo = Guid.NewGuid().ToString().Replace("-", "").ToLower();
                            payConfig.payType = MILELOR.Cloud.POS.Pay.CaiYang.CYPayType.WeiXinNATIVE;

                            var CYpayApi = new MILELOR.Cloud.POS.Pay.CaiYang.CYPayApi(payConfig);
                            var result = CYpayApi.GetPayResult(payConfig);
                            if (result.status)
                            {
                                payWay = "502";
                                img = result.QRCode;
                                Log.WriteLog(typeof(FrmPayNew), string.Format("微信找零成功，找零金额：{0}", Math.Abs(change)));
                            }
                            else
                            {
                                MessageBoxEx.Show(this, "微信找零失败，已转为现金找零！");
                                Log.WriteLog(typeof(FrmPayNew), "微信找零失败：" + result.msg);
                            }
                        }
                    }
                }

                //会员储值找零按设置储值整数
                string IsPosChgAmt = BizSystem.GetValue(SysIds.IsPosChgAmt);
                decimal PosChgAmtMin = Utils.ToDecimal(BizSystem.GetValue(SysIds.PosChgAmtMin));
                bool isSetup200 = MILELOR.Cloud.POS.BLL.BizCommon.GetPosPayWayIsUse("201");
                decimal curChange = Math.Abs(change);

                // Here precent is the fractional digits as an integer and is only tested for being
                // positive, so a whole-number change never opens the save dialog.
                string[] wls = Utils.ToStringEx(curChange).Split('.');
                int precent = 0;
                if (wls.Length == 2)
                {
                    if (Utils.ToIntEx(wls[1]) > 0)
                        precent = Utils.ToIntEx(wls[1]);
                }
                // The change-saving dialog needs a member number, the feature switched on with a
                // positive PosChgAmtMin, and a change different from that minimum. It also needs a
                // pay way other than "101", a non-return sheet, and pay way "201" enabled.
                if (!string.IsNullOrWhiteSpace(VipNo) && IsPosChgAmt == "1" && curChange != PosChgAmtMin && PosChgAmtMin > 0 && !payWay.Equals("101") && precent > 0 && sellWay != MILELOR.Cloud.POS.Model.SellWay.退货 && isSetup200)
                {
                    var frmChgSave = new FrmChangeSave();
                    frmChgSave.changeAmt = Math.Abs(change);
                    // The proposed amount to save is what remains after whole multiples of
                    // PosChgAmtMin. For example, change 15.50 with a minimum of 10 gives floor 1
                    // and proposes 5.50; a change below the minimum is proposed in full.
                    if (curChange > PosChgAmtMin)
                    {
                        decimal p = Math.Floor(curChange / PosChgAmtMin);
                        decimal tAmt = curChange - PosChgAmtMin * p;
                        frmChgSave.changeSaveAmt = tAmt;
                    }
                    else
                    {
                        frmChgSave.changeSaveAmt = curChange;
                    }
                    if (frmChgSave.ShowDialog() == DialogResult.OK)
                    {
                        // On OK, change takes the dialog's changeAmt as a negative number, and the
                        // saved part is booked as a negative "201" line.
                        change = -Math.Abs(frmChgSave.changeAmt); //为收款赋值
                        lst.Add(new PayInfo
                        {
                            Change = 0,
                            Obligation = 0,//待收

                            Payable = -Math.Abs(frmChgSave.changeSaveAmt),//收款金额
                            Paid = -Math.Abs(frmChgSave.changeSaveAmt),//收款金额
                            PayType = "201", //付款方式
                            CardNo = cardNo, //会员卡/公司/支票账户
                        });
                    }

                }

                // The remaining change is booked as a negative line under the current pay way,
                // unless that is "101" or the change is zero. After this the sheet counts as fully
                // paid.
                if (!payWay.Equals("101") && Math.Abs(change) > decimal.Zero)
                {
                    lst.Add(new PayInfo
                    {
                        Change = 0,
                        Obligation = 0,//待收

                        Payable = change,//收款金额：找零为负
                        Paid = change,//收款金额：找零为负
                        PayType = payWay, //付款方式
                        CardNo = cardNo, //会员卡/公司/支票账户
                    });
                }

                lblYiShou.Text = UtilityHandler.TryMath(paid);
                lblDais.Text = UtilityHandler.TryMath(0);
                lblZhaol.Text = UtilityHandler.TryMath(Math.Abs(change));
                isOk = true;
            }

            // Runs after every branch, so a "200" tender adds payVipInfo to payVipInfos even on a
            // part payment.
            if (payWay == "200")
            {
                //会员刷卡支付,将脱机刷卡的列表信息保存以供数据保存使用
                payVipInfos.Add(payVipInfo);
            }

            // The display gets change with two decimals. In the part-payment branch change is not
            // updated, so the value it held before is sent.
            MILELOR.Cloud.POS.Model.display_info dis = new MILELOR.Cloud.POS.Model.display_info();
            dis.disCmd = MILELOR.Cloud.POS.Model.DisCmd.正常销售;
            dis.disText = new string[] { change.ToString("0.00") };
            Display.SendDis(dis);
            // The input box is reset to the remaining amount from lblDais and selected, ready for
            // the next tender.
            txtPay.Text = uPayAmt.sale_amt = lblDais.Text;
            txtPay.SelectAll();
            return lst;
        }
    }
}
