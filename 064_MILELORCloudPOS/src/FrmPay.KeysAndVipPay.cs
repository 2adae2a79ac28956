/*
 * Handles the payment form's keyboard input and several payment buttons. Letter, function and
 * Enter keys start payment actions, and digit, decimal, Backspace and Delete keys edit the amount
 * string, which is kept in both uPayAmt.sale_amt and txtPay. The member, points, 智鼎 and bank
 * handlers follow the same pattern. Each one checks its guards, gets the amount due from
 * GetDaiShouAmt, sets payWay and shows a dialog. On OK it fills tmpPayable, payId and cardNo
 * before calling the shared Pay(). On cancel it calls CancelPayLogs and sets isListen back to
 * true. isListen is false while a payment dialog is open, and most handlers end by calling
 * SetEraseZero in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using MILELOR.Utility;
using MILELOR.Pay;
using MILELOR.Tools;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model.Static;
using WindowsInput;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.BLL.ShopMall;

namespace MILELOR.Cloud.POS
{
    public partial class FrmPay : FrmBase
    {
        /// <summary>
        /// Runs in two passes on every key press. The first switch starts actions by key code. The
        /// second switch then lets only digit and decimal keys go on to amount entry, so a key such
        /// as D fires the discount and then returns at the second switch's default.
        /// </summary>
        private void FrmPay_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                switch (e.KeyCode)
                {
                    case Keys.Enter:
                        // Blocks Enter presses that come too close together. It measures the
                        // milliseconds since SysPara.OnPayTime against the configured PayTime. A
                        // blocked press resets OnPayTime to now, so the window starts again from
                        // each rejected press.
                        if (SysPara.Instance.setupOpSet.IsOpenPayTime == true)
                        {
                            TimeSpan ts = DateTime.Now - SysPara.OnPayTime;
                            
                            double timeDiff = ts.TotalMilliseconds;

                            double payTime = 0;
                            // If PayTime does not parse, payTime stays 0, and a non-negative
                            // elapsed time is never below 0, so the check lets every press
                            // through.
                            double.TryParse(SysPara.Instance.setupOpSet.PayTime.ToStringEx(), out payTime);
                            
                            // Example: PayTime is "500" and Enter comes 300 ms after OnPayTime.
                            // 300 < 500, so a warning shows and nothing is paid.
                            if (timeDiff < payTime)
                            {
                                SysPara.OnPayTime = DateTime.Now;
                                MessageBoxEx.Show(this, "点击确定支付过快，请确认是否正常支付！");
                                return;
                            }
                        }

                        // When the pay-code flag is set and the typed text equals SysPara.PayCode,
                        // the flag is cleared and the shared PayCodeCount is decremented once.
                        // Enter then goes on to the normal payment path below.
                        if (isPayCode&&uPayAmt.sale_amt == SysPara.PayCode)
                        {
                            isPayCode = false;
                            SysPara.PayCodeCount--;
                        }

                        // Enter does nothing more while btnPay is disabled.
                        if (btnPay.Enabled)
                        {
                            string jzWebType = BizSystem.GetValue(SysIds.JZWebIsVPay);
                            // `&&` binds tighter than `||`, so the text qualifies as a scanned
                            // code if it has 18 characters starting with 1, 2 or 5, or 19
                            // characters starting with "62". Pay way "502" must also be enabled,
                            // the sale must not be a refund, and the JZWebIsVPay setting must be
                            // "1". A typed amount such as "58.50" fails the length test and goes
                            // to btnPay_Click.
                            if(BizCommon.GetPosPayWayIsUse("502") &&
                                (uPayAmt.sale_amt.Length == 18 && (uPayAmt.sale_amt.StartsWith("1") || uPayAmt.sale_amt.StartsWith("2") || uPayAmt.sale_amt.StartsWith("5")) ||
                                uPayAmt.sale_amt.Length == 19 && uPayAmt.sale_amt.StartsWith("62"))
                                && sellWay != SellWay.refund && jzWebType == "1")
                            {
                                // The code is handed over through the ScanBarcode field and
                                // cleared right after btnBWPay_Click returns. Later calls
                                // therefore see no leftover code.
                                ScanBarcode = uPayAmt.sale_amt;
                                btnBWPay_Click(null,null);
                                ScanBarcode = string.Empty;
                                // After the scan payment, the entry is reset to the remaining
                                // amount, payable - paid. isFirst is set to false so the next
                                // digit replaces this value instead of appending to it.
                                uPayAmt.sale_amt = (payable - paid).ToString();
                                isFirst = false;
                            }
                            else
                            {
                                btnPay_Click(sender,e);
                            }                                                                                   
                        }

                        break;

                    // Each letter shortcut fires its button handler only when its matching flag
                    // field is true. E, F and F4 have no flag and always run their handlers.
                    case Keys.D:
                        if (btnDiscount.Visible)
                            btnDiscount_Click(sender, e);
                        break;
                    case Keys.A:
                        if (zhifubKey)
                            btnZhifb_Click(sender, e);
                        break;
                    case Keys.W:
                        if (weiXinKey)
                            btnBank_Click(sender, e);
                        break;
                    case Keys.V:
                        if (vipPayKey)
                            bntVipPay_Click(sender, e);
                        break;
                    case Keys.B:
                        if (bankPayKey)
                            btnBank_Click_1(sender, e);
                        break;
                    case Keys.Y:
                        if (bwPayKwy)
                            btnBWPay_Click(sender, e);
                        break;
                    case Keys.G:
                        if (giftTokeKey)
                            btnToken_Click(sender, e);
                        break;
                    // F1 to F3 all go through SetPayKey, which receives the original sender and
                    // event arguments.
                    case Keys.F1:
                    case Keys.F2:
                    case Keys.F3:
                        SetPayKey(sender, e);
                        break;
                    case Keys.F4:
                        btnML_Click(sender, e);
                        break;
                    case Keys.Q:
                        if (vipQianKey)
                            btnvipDebt_Click(sender, e);
                        break;
                    case Keys.H://H核卷
                        if (couponVerify)
                        {
                            bntCouponVerify_Click(sender, e);
                        }
                        break;
                    case Keys.C://C超豆
                        if (chaodouPay)
                        {
                            btnChaoDouPay_Click(sender, e);
                        }
                        break;
                    case Keys.E://智鼎
                        btnZDPay_Click(sender, e);
                        break;
                    case Keys.F://F积分抵现
                        btnIntegralAmt_Click(sender, e);
                        break;
                    // These letters have no fixed action here. The key's name as text is passed to
                    // SetHotKey.
                    case Keys.I:
                    case Keys.J:
                    case Keys.K:
                    case Keys.L:
                    case Keys.M:
                    case Keys.N:
                    case Keys.O:
                    case Keys.P:
                    case Keys.S:
                    case Keys.T:
                    case Keys.U:
                    case Keys.X:
                    case Keys.Z:
                        SetHotKey(e.KeyCode.ToStringEx());
                        break;
                    case Keys.R:
                        // R starts a change payment only when a member is loaded with a positive
                        // chg_amt, the sale is not a refund, and pay way "202" is enabled.
                        if(vipInfo != null && vipInfo.chg_amt > decimal.Zero &&
                            sellWay != SellWay.refund && BizCommon.GetPosPayWayIsUse("202"))
                        {
                            btnChangePay();
                        }
                        break;
                    // These keys are accepted in the first pass without any action. Numpad digits
                    // and the decimal key are still entered by the second pass.
                    case Keys.LWin:
                    case Keys.RWin:
                    case Keys.Apps:
                    case Keys.B | Keys.IMEAccept:
                    case Keys.Sleep:
                    case Keys.NumPad0:
                    case Keys.NumPad1:
                    case Keys.NumPad2:
                    case Keys.NumPad3:
                    case Keys.NumPad4:
                    case Keys.NumPad5:
                    case Keys.NumPad6:
                    case Keys.NumPad7:
                    case Keys.NumPad8:
                    case Keys.NumPad9:
                    case Keys.Multiply:
                    case Keys.Add:
                    case Keys.Separator:
                    case Keys.Subtract:
                    case Keys.Decimal:
                    case Keys.Divide:
                        break;
                }

                // Digit keys from both rows, plus the numpad and main-row decimal keys, fall
                // through to amount entry. Any other key handles Backspace or Delete and then
                // returns.
                switch (e.KeyValue)
                {
                    case (int)Keys.D0:
                    case (int)Keys.D1:
                    case (int)Keys.D2:
                    case (int)Keys.D3:
                    case (int)Keys.D4:
                    case (int)Keys.D5:
                    case (int)Keys.D6:
                    case (int)Keys.D7:
                    case (int)Keys.D8:
                    case (int)Keys.D9:
                    case (int)Keys.NumPad0:
                    case (int)Keys.NumPad1:
                    case (int)Keys.NumPad2:
                    case (int)Keys.NumPad3:
                    case (int)Keys.NumPad4:
                    case (int)Keys.NumPad5:
                    case (int)Keys.NumPad6:
                    case (int)Keys.NumPad7:
                    case (int)Keys.NumPad8:
                    case (int)Keys.NumPad9:
                    case (int)Keys.Decimal:
                    case (int)Keys.OemPeriod:
                        break;
                    default:
                        //退格键
                        if (e.KeyValue == 8)
                        {
                            if (uPayAmt.sale_amt.Length > 0)
                                uPayAmt.sale_amt = uPayAmt.sale_amt.Substring(0, uPayAmt.sale_amt.Length - 1);
                        }
                        //删除键
                        else if (e.KeyValue == 46)
                        {
                            // Key value 46 is Delete. It resets the entry to "-0" for a refund or
                            // "0" otherwise, so the next digit replaces the zero.
                            if (sellWay == SellWay.refund)
                                uPayAmt.sale_amt = "-0";
                            else
                                uPayAmt.sale_amt = "0";
                        }
                        // Enter, letters and every other non-digit key stop here, so they never
                        // reach the isFirst reset below.
                        return;
                }

                // When the entry has not been typed into yet, the first digit clears both the text
                // box and the amount string. This makes the digit replace the preset value instead
                // of appending to it.
                if (!isFirst)
                {
                    txtPay.Text = uPayAmt.sale_amt = "";
                }

                #region 输入数字
                // Converts the key into the single character to append. Any unmatched key gives an
                // empty string.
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
                    case Keys.NumPad2 :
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
                    case Keys.NumPad5 :
                        enterStr = "5";
                        break;
               
                    case Keys.D6:
                    case Keys.NumPad6:
                        enterStr = "6";
                        break;
                  
                    case Keys.D7:
                    case Keys.NumPad7 :
                        enterStr = "7";
                        break;
            
                    case Keys.D8:
                    case Keys.NumPad8 :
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
                // A second decimal point is ignored. For example, "12.5" followed by "." stays
                // "12.5".
                if (enterStr == "." && payStr.IndexOf(".") > -1)
                    return;

                // A lone zero is replaced by the digit rather than kept as a leading zero. In a
                // refund, "-0" followed by 5 becomes "-5", while "0" followed by "." becomes "0.".
                if ((payStr == "0" || payStr == "-0") && enterStr != ".")
                {
                    if(sellWay == SellWay.refund)
                    {
                        txtPay.Text = uPayAmt.sale_amt = "-" + enterStr;
                    }
                    else
                    {
                        txtPay.Text = uPayAmt.sale_amt = enterStr;
                    }
                }
                else
                {
                    // A refund amount always carries a minus sign. If the entry was just cleared
                    // to "" and 7 is pressed, a refund gives "-7" and a sale gives "7". A later 2
                    // then gives "-72".
                    if(sellWay == SellWay.refund && payStr.IndexOf("-")==-1)
                    {
                        txtPay.Text = uPayAmt.sale_amt = "-" + payStr + enterStr;
                    }
                    else
                    {
                        txtPay.Text = uPayAmt.sale_amt = payStr + enterStr;
                    }
                }
                
                // Marks the entry as typed-into, so later digits append until something sets
                // isFirst back to false.
                this.isFirst = true;
                #endregion
                return;
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, so a failed key press leaves the form open
                // and the entry as it was.
                Log.WriteLog(typeof(FrmPay), ex);
            }
        }

        #region 快捷支付
        /// <summary>
        /// Each quick-pay panel copies the amount stored in its button's Tag, which SetQuickKey
        /// fills in, into the text box and the amount string.
        /// </summary>
        private void panelLine1_Click(object sender, EventArgs e)
        {
             txtPay.Text = uPayAmt.sale_amt = bntex1.Tag.ToString();
        }

        private void panelLine2_Click(object sender, EventArgs e)
        {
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

        /// <summary>
        /// Fills the four quick-pay buttons from BizPay.GetQuickKeyLst. Both Tag and caption get
        /// the same text. The list must hold at least four values, because indexes 0 to 3 are read
        /// directly.
        /// </summary>
        private void SetQuickKey(decimal payAmt)
        {
            List<decimal> list = BizPay.GetQuickKeyLst(payAmt);
            this.bntex1.Tag = this.bntex1.ButtonText = list[0].ToString();
            this.bntex2.Tag = this.bntex2.ButtonText = list[1].ToString();
            this.bntex3.Tag = this.bntex3.ButtonText = list[2].ToString();
            this.bntex4.Tag = this.bntex4.ButtonText = list[3].ToString();
        }
        #endregion


        /// <summary>
        /// 会员快捷付款
        /// </summary>
        /// <param name="payAmt"></param>
        private void autoVipPay(decimal payAmt)
        {
            try
            {
                // Stops listening while the member payment runs. Only the catch block below sets
                // isListen back to true.
                isListen = false;

                decimal tmpAmt = Utils.ToDecimal(lblDais.Text.ToStringEx());
                if (tmpAmt <= 0&&sellWay!=SellWay.refund)
                    tmpAmt = payable;
                bool sheetRoundIsStart = IsSheetRoundStart();

                // The amount checked against zero is the result of GetDaiShouAmt, which depends on
                // whether sheet rounding has started. The value read from lblDais just above is
                // replaced here.
                tmpAmt = GetDaiShouAmt(sheetRoundIsStart);
               
                if (tmpAmt <= 0 && sellWay != SellWay.refund)
                {
                    ResetPayWayId();
                    MessageBoxEx.Show(this, "会员支付，付款金额必须大于零！");
                    return;
                }

                payWay = "200";
                // The amount recorded for Pay() is the payAmt argument, not the due amount
                // computed above.
                this.tmpPayable = payAmt;

                // The member's vipin_id is used as the pay id. When vipin_id is empty or vipInfo
                // is null, vip_no is used instead.
                payId = string.IsNullOrEmpty(vipInfo?.vipin_id) ? vip_no : vipInfo?.vipin_id;
                this.isSync = false;
                this.cardNo = vip_no;
                vip_no_history = vip_no;
                vipin_id = vipInfo?.vipin_id;
                payVipInfo = vipInfo;
                // Pay() runs after tmpPayable, payId, cardNo, vip_no_history, vipin_id and
                // payVipInfo are all set, and after payWay is "200".
                Pay();

                ResetPayWayCardNo();

                List<pos_log> logs = new List<pos_log>();

                // One log entry per automatic member payment records the card number and payAmt,
                // and is added through BizLog.AddLogs.
                pos_log log = new pos_log
                {
                    oper_type = ((int)OperType.Cz).ToStringEx(),
                    jh_no = MILELOR.Cloud.POS.Model.SysPara.Jh,
                    sheet_no = base.SheetNo,
                    oper_id = MILELOR.Cloud.POS.Model.SysPara.operId,
                    oper_date = DateTime.Now,
                    oper_txt = "储值卡付款：" + "会员卡号：" + vip_no + ",支付金额：" + payAmt
                };
                logs.Add(log);
                BizLog.AddLogs(logs);
            }
            catch (Exception ex)
            {
                // On failure, listening resumes, the pay way and card are reset, and the exception
                // is logged.
                isListen = true;
                MessageBoxEx.Show(this, "自动会员付款出现异常！");
                ResetPayWayCardNo();
                Log.WriteLog(typeof(FrmPay), ex);

            }
        }

        /// <summary>
        /// 积分抵现
        /// </summary>
        private void btnIntegralAmt_Click(object sender, EventArgs e)
        {
            #region 积分抵现
            try
            {
                // Points can be redeemed only once per sheet, which is checked as pay way "617"
                // already present. A member must be loaded and must have a positive point balance.
                // Each failed check only shows a message, and the finally block still runs.
                if (IsExitsPay("617"))
                {
                    MessageBoxEx.Show(this, "本单已使用了积分抵扣！");
                    return;
                }

                if(vipInfo==null)
                {
                    MessageBoxEx.Show(this, "请先刷会员卡");
                    return;
                }

                if (vipInfo.vip_integral <= 0)
                {
                    MessageBoxEx.Show(this, "会员卡【" + vipInfo.vip_no + "】没有积分可抵现");
                    return;
                }

                // If isOnCLickXZB is set after SetBankCardsCheckState, the handler returns before
                // touching isListen or the amount. Only the finally block runs.
                SetBankCardsCheckState(false, true);

                if (isOnCLickXZB)
                {
                    return;
                }

                isListen = false;
                decimal tmpAmt = Utils.ToDecimal(lblDais.Text.ToStringEx());
                if (tmpAmt <= 0 && sellWay != SellWay.refund)
                    tmpAmt = payable;
                bool sheetRoundIsStart = IsSheetRoundStart();

                tmpAmt = GetDaiShouAmt(sheetRoundIsStart);

                if (tmpAmt <= 0 && sellWay != SellWay.refund)
                {
                    ResetPayWayId();
                    MessageBoxEx.Show(this, "积分抵现，付款金额必须大于零！");
                    return;
                }

                payWay = "617";
                // GetIntegralRule receives the member type, the point balance, the amount due and
                // the sheet total. A false bResult aborts with its errMsg after the pay way is
                // reset.
                BizResultPlus<vip_integralamt> rs = bizVipIntegral.GetIntegralRule(vipInfo.viptype_no, vipInfo.vip_integral.ToDecimal(), tmpAmt, payable);
                if (rs.bResult == false)
                {
                    ResetPayWayId();
                    MessageBoxEx.Show(this, rs.errMsg);
                    return;
                }
                // Two dialogs in turn: first pick a rule, then confirm the points to use.
                // Cancelling either one skips Pay(), logs the cancel and listens again.
                using (FrmVIpIntegralAmtRule frmVrule = new FrmVIpIntegralAmtRule(rs.Lst))
                {
                    if ((UIHelper.FormShowDialog(frmVrule) == DialogResult.OK))
                    {
                        vip_integralamt dr = frmVrule.Rule;
                        using (FrmVIpIntegralAmtBL bl = new FrmVIpIntegralAmtBL(dr, vipInfo.vip_integral.ToDecimal(), tmpAmt))
                        {
                            if (bl.ShowDialog() == DialogResult.OK)
                            {
                                resultVipIntegralAmt ret = bl.Result;
                                // The cash value from the confirm dialog becomes the payment
                                // amount. The number of points spent becomes payId.
                                this.tmpPayable = ret.amt;
                                payId = ret.integral.ToStringEx();
                                this.isSync = false;
                                this.cardNo = vipInfo.vip_no;
                                vip_no_history = vipInfo.vip_no;
                                vipin_id = vipInfo.vipin_id;
                                payVipInfo = vipInfo;
                                Pay();

                                pos_log log = new pos_log();
                                log.oper_type = ((int)OperType.Goodsbuy).ToStringEx();
                                log.jh_no = MILELOR.Cloud.POS.Model.SysPara.Jh;
                                log.oper_id = MILELOR.Cloud.POS.Model.SysPara.operId;
                                log.sheet_no = base.SheetNo;
                                log.oper_date = DateTime.Now;
                                // The log text records the card, the points deducted, the cash
                                // value and the chosen rule id.
                                log.oper_txt = string.Format("购买商品，积分抵现，卡号:{0},扣{1},积分抵现：{2}，规则:{3}", cardNo, ret.integral, ret.amt,ret.ruleId);
                                BizLog.AddLog(log);
                            }
                            else
                            {
                                CancelPayLogs(payWay);
                                isListen = true;
                            }
                        }
                    }
                    else
                    {
                        CancelPayLogs(payWay);
                        isListen = true;
                    }
                }

                // Runs whether the dialogs were confirmed or cancelled, because it follows the
                // using block.
                ResetPayWayCardNo();
            }
            catch (Exception ex)
            {
                isListen = true;
                MessageBoxEx.Show(this, "积分抵现出现异常，转为现金付款！");
                ResetPayWayCardNo();
                Log.WriteLog(typeof(FrmPay), ex);

            }
            finally
            {
                // Runs on every exit, including the early returns inside try, and always passes an
                // empty pay way.
                SetEraseZero(string.Empty);
            }
            #endregion
        }

        /// <summary>
        /// 智鼎会员付款
        /// </summary>
        private void btnZDPay_Click(object sender, EventArgs e)
        {
            try
            {
                // The same bank-card reset and isOnCLickXZB early exit used by the other payment
                // handlers.
                SetBankCardsCheckState(false, true);

                if (isOnCLickXZB)
                {
                    return;
                }

                isListen = false;
                decimal tmpAmt = Utils.ToDecimal(lblDais.Text.ToStringEx());
                if (tmpAmt <= 0 && sellWay != SellWay.refund)
                    tmpAmt = payable;
                bool sheetRoundIsStart = IsSheetRoundStart();

                tmpAmt = GetDaiShouAmt(sheetRoundIsStart);
                // The item name is read before the amount check, so the same label prefixes both
                // the zero-amount message and the payId.
                string itemName = ZDUnitiy.GetItemname();
                if(tmpAmt<=0 && sellWay != SellWay.refund)
                {
                    ResetPayWayId();
                    MessageBoxEx.Show(this, itemName + "会员支付，付款金额必须大于零！");
                    return;
                }

                payWay = "200";
                string vipCard = string.Empty;
                // A card_id starting with "ZD" loses that prefix before the dialog gets it.
                // "ZD123" sets both vip_no and vipCard to "123". Any other card_id leaves vipCard
                // empty and vip_no unchanged.
                if(ZDvipinfo != null)
                {
                   string card_id = string.IsNullOrEmpty(ZDvipinfo.card_id) ? "" : ZDvipinfo.card_id;
                    if(card_id != "" && ZDvipinfo.card_id.StartsWith("ZD"))
                    {
                        vip_no = vipCard = card_id.Substring(2);
                    }
                }

                FrmZDPayScan frmZDpay = new FrmZDPayScan(vipCard, "");
                frmZDpay.payWay = payWay;
                frmZDpay.sheetNo = SheetNo;
                frmZDpay.payDetail = GetPayDetails();
                frmZDpay.Payable = payable;
                frmZDpay.payAmt = tmpAmt;
                frmZDpay.isFastVipPay = isFastVipPay;
                // With fast member pay on, the dialog takes its card number and password from
                // fastVipInfo, so fastVipInfo must be set whenever isFastVipPay is true.
                if (isFastVipPay)
                {
                    frmZDpay.vip_no = fastVipInfo.vip_no;
                    frmZDpay.vip_pass = fastVipInfo.vip_pass;
                }
                frmZDpay.sellWay = sellWay;
                frmZDpay.vipinfo = ZDvipinfo;
                // The dialog receives the existing pay rows and the card numbers already used with
                // pay way "200" on this sheet.
                frmZDpay.HadPayVipInfo = GetPayVipInfo();
                if (UIHelper.FormShowDialog(frmZDpay) == DialogResult.OK)
                {
                    this.tmpPayable = frmZDpay.payAmt;
                    
                    // payId is the item name, then "会员", then the dialog's pay id.
                    payId = ZDUnitiy.GetItemname() + "会员" + frmZDpay.payId;
                    this.isSync = false;
                    if (!this.TopMost)
                        this.TopMost = true;
                    // The "ZD" prefix is added back to the card number, history number and
                    // vipin_id recorded for this payment.
                    this.cardNo = "ZD" + frmZDpay.vip_no;
                    vip_no_history = "ZD" + frmZDpay.vip_no;
                    vipin_id = "ZD" + frmZDpay.vipin_id;
                    zdpayVipInfo = frmZDpay.vipinfo;
                    Pay();

                    ResetPayWayCardNo();
                }
                else
                {
                    CancelPayLogs(payWay);
                    ResetPayWayCardNo();
                    isListen = true;

                    string jusVipPos = BizSystem.GetValue(SysIds.PosJustVipCard);
                    // On cancel with the PosJustVipCard setting "1", a 智鼎 member loaded and vip_no
                    // non-empty, the whole payment is cancelled through btnCancel_Click.
                    if (jusVipPos == "1" && ZDvipinfo != null && !string.IsNullOrEmpty(vip_no))
                    {
                        btnCancel_Click(null, null);
                    }
                }
                // If sheet rounding started and paid equals payedAmt, the rounding is ended with
                // IsSheetRoundEnd(false). This runs after both OK and cancel.
                if (sheetRoundIsStart && paid == payedAmt)
                {
                    this.IsSheetRoundEnd(false);
                }
            }
            catch (Exception ex)
            {
                isListen = true;
                MessageBoxEx.Show(this, "智鼎会员付款出现异常，转为现金付款！");
                ResetPayWayCardNo();
                Log.WriteLog(typeof(FrmPay), ex);

            }
            finally
            {
                SetEraseZero(string.Empty);
            }
        }

        /// <summary>
        /// Pays from a member's stored-value card through FrmPayScan. A confirmed payment ends with
        /// SetEraseZero("200"); every other exit ends with SetEraseZero using an empty string.
        /// </summary>
        private void bntVipPay_Click(object sender, EventArgs e)
        {
            bool  isbntVipPay = false;
            
            try
            {
                SetBankCardsCheckState(false, true);

                if (isOnCLickXZB)
                {
                    return;
                }
                // Once a data-clear result has been seen, SysPara.ServerDataClear stays set. Later
                // clicks stop here with the saved message and do not query the server again.
                if (SysPara.ServerDataClear)
                {
                    MessageBoxEx.Show(this, SysPara.ServerDataClearMsg);
                    return;
                }

                // The server is asked only when SysPara.Net is true. The flag is latched only when
                // IsDataClear and IsClearAll are both true; a null result lets the payment
                // continue.
                if(SysPara.Net)
                {
                    DataClearResult dr = BizUpdata.IsDataClear();
                    if (dr != null)
                    {
                        if (dr.IsDataClear && dr.IsClearAll)
                        {
                            SysPara.ServerDataClear = true;
                            SysPara.ServerDataClearMsg = dr.errMsg;
                            MessageBoxEx.Show(this, SysPara.ServerDataClearMsg);
                            return;
                        }
                    }
                }

                // The IsPOSTHToSpareAmt setting "0" forbids refunds to a stored-value card. Any
                // other value, including empty, allows them.
                string isPosTHToSpareAmt = BizSystem.GetValue(SysIds.IsPOSTHToSpareAmt).ToStringEx(true);

                if (isPosTHToSpareAmt == "0" && sellWay == SellWay.refund)
                {
                    MessageBoxEx.Show(this, "退货时不允许把金额退到储值卡中");
                    return;
                }

                isListen = false;
                decimal tmpAmt = Utils.ToDecimal(lblDais.Text.ToStringEx());
                if (tmpAmt <= 0 && sellWay != SellWay.refund)
                    tmpAmt = payable;
                bool sheetRoundIsStart = IsSheetRoundStart();

                tmpAmt = GetDaiShouAmt(sheetRoundIsStart);
                // The label is updated to the amount due before the zero check, so it shows the
                // same value the dialog will receive.
                lblDais.Text = tmpAmt.ToStringEx();
                if (tmpAmt <= 0 && sellWay != SellWay.refund)
                {
                    ResetPayWayId();
                    MessageBoxEx.Show(this, "会员支付，付款金额必须大于零！");
                    return;
                }
                payWay = "200";
                string isJustVip = BizSystem.GetValue(SysIds.PosJustVipCard);
                FrmPayScan frmvip = null;
                // The PosJustVipCard setting "1" chooses the FrmPayScan constructor that also
                // takes this form. Any other value uses the two-argument constructor.
                if (isJustVip == "1")
                {
                    frmvip = new FrmPayScan(this, vip_no, vip_pass);
                }
                else
                {
                    frmvip = new FrmPayScan(vip_no, vip_pass);
                }
                frmvip.payWay = payWay = "200";
                frmvip.sheetNo = SheetNo;
                frmvip.payDetail = GetPayDetails();
                frmvip.Payable = payable;
                frmvip.payAmt = tmpAmt;
                frmvip.isFastVipPay = isFastVipPay;
                if (isFastVipPay)
                {
                    frmvip.vip_no = fastVipInfo.vip_no;
                    frmvip.vip_pass = fastVipInfo.vip_pass;
                }
                frmvip.sellWay = sellWay;
                frmvip.vipinfo = vipInfo;
                frmvip.HadPayVipInfo = GetPayVipInfo();
                // On OK, the amount, pay id, card and member data all come from the dialog rather
                // than from this form's vipInfo.
                if (UIHelper.FormShowDialog(frmvip) == DialogResult.OK)
                {
                    this.tmpPayable = frmvip.payAmt;
                    payId = frmvip.payId;
                    this.isSync = false;
                    this.TopMost = true;
                    cardNo = frmvip.vip_no;
                    vip_no_history = frmvip.vip_no;
                    vipin_id = frmvip.vipin_id;
                    payVipInfo = frmvip.vipinfo;
                    Pay();

                    ResetPayWayCardNo();

                    // Records success so that the finally block passes "200" to SetEraseZero.
                    isbntVipPay = true;
                }
                else
                {
                    if (!this.TopMost)
                        this.TopMost = true;
                    CancelPayLogs(payWay);
                    ResetPayWayCardNo();
                    isListen = true;

                    // On cancel, the whole payment is cancelled only when PosJustVipCard is "1", a
                    // member is loaded whose is_spare is "1", and vip_no is non-empty.
                    if (isJustVip == "1" && vipInfo != null && vipInfo.is_spare == "1" && !string.IsNullOrEmpty(vip_no))
                    {
                        btnCancel_Click(null, null);
                    }
                }

                if (sheetRoundIsStart && paid == payedAmt)
                {
                    this.IsSheetRoundEnd(false);
                }
            }
            catch (Exception ex)
            {
                isListen = true;
                MessageBoxEx.Show(this, "会员付款出现异常，转为现金付款！");
                ResetPayWayCardNo();
                Log.WriteLog(typeof(FrmPay), ex);

            }
            finally
            {
                // SetEraseZero gets "200" only after a confirmed member payment. An early return,
                // a cancel or an exception passes an empty string.
                if (isbntVipPay)
                    SetEraseZero("200");
                else
                    SetEraseZero(string.Empty);
            }
        }

        /// <summary>
        /// 获取付款明细
        /// </summary>
        /// <returns></returns>
        private List<PayInfo> GetPayDetails()
        {
            // Builds one PayInfo per pay-detail grid row from its card, pay way id and amount
            // columns. An empty grid gives an empty list.
            List<PayInfo> logs = new List<PayInfo>();
            foreach (DataGridViewRow r in this.dgvPayDetail.Rows)
            {
                PayInfo p = new PayInfo();
                p.CardNo = r.Cells["colcard"].Value.ToStringEx();
                p.PayType = r.Cells["colpaywayid"].Value.ToStringEx();
                p.Paid = r.Cells["colPayAmt"].Value.ToDecimal();
                logs.Add(p);
            }
            return logs;
        }

        /// <summary>
        /// 获取付款vip信息
        /// </summary>
        /// <returns></returns>
        private List<string> GetPayVipInfo()
        {
            // Collects the card column of each grid row whose pay way id is "200". A card used
            // twice appears twice.
            List<string> vips = new List<string>();
            foreach (DataGridViewRow r in this.dgvPayDetail.Rows)
            {
                if (r.Cells["colpaywayid"] != null && r.Cells["colpaywayid"].Value.ToStringEx() == "200")
                    vips.Add(r.Cells["colcard"].Value.ToStringEx());
            }

            return vips;
        }

        /// <summary>
        /// 银行卡付款
        /// </summary>
        private void btnBank_Click_1(object sender, EventArgs e)
        {
            // Set only after Pay() succeeds. It tells the finally block whether to pass "300" to
            // SetEraseZero.
            bool isSuccess = false;//用于异常处理 是否已付款成功
            try
            {
                SetBankCardsCheckState(false, true);

                // Unlike the other handlers, this early exit also switches the pay way to "100".
                if (isOnCLickXZB)
                {
                    SetpayWay("100");
                    return;
                }

                isListen = false;

                decimal tmpAmt = Utils.ToDecimal(lblDais.Text);
                if (tmpAmt <= 0)
                    tmpAmt = payable;

                bool sheetRoundIsStart = IsSheetRoundStart();

                tmpAmt = GetDaiShouAmt(sheetRoundIsStart);

                if (tmpAmt <= 0 && sellWay != SellWay.refund)
                {
                    ResetPayWayId();
                    MessageBoxEx.Show(this, "银行卡，付款金额必须大于零！");
                    return;
                }

                UIHelper.SetText(lblDais, tmpAmt.ToStringEx());

                payWay = "300";

                // The bank dialog is opened with the current vip_no and an empty second argument,
                // in pay way "300". Unlike the member dialog, it gets no pay details or member
                // data.
                FrmPayScan frmbank = new FrmPayScan(vip_no, "");
                frmbank.payWay = payWay = "300";
                frmbank.sheetNo = SheetNo;
                frmbank.Payable = payable;
                frmbank.payAmt = tmpAmt;
                frmbank.sellWay = sellWay;
                if (UIHelper.FormShowDialog(frmbank) == DialogResult.OK)
                {
                    this.tmpPayable = frmbank.payAmt;
                    // The dialog's payId becomes cardNo. The payId field is not changed here.
                    cardNo = frmbank.payId;
                    Pay();
                    ResetPayWayCardNo();

                    isSuccess = true;//此时已付款成功
                }
                else
                {
                    CancelPayLogs(payWay);
                    // On cancel, the pay logs are cancelled, the pay way is set to "100" and
                    // listening resumes.
                    payWay = "100";
                    SetpayWay(payWay);
                    isListen = true;
                }

                if (sheetRoundIsStart && paid == payedAmt)
                {
                    this.IsSheetRoundEnd(false);
                }
            }
            catch (Exception ex)
            {
                isListen = true;
                MessageBoxEx.Show(this, "银行卡付款出现异常，转为现金付款！");
                ResetPayWayCardNo();
                Log.WriteLog(typeof(FrmPay), ex);
            }
            finally
            {
                // "300" is passed only after a successful bank payment. Every other exit passes an
                // empty string.
                if (isSuccess)//付款成功 自动找零
                    SetEraseZero("300");
                else//付款失败，继续当前金额
                    SetEraseZero(string.Empty);
            }
        }

        /// <summary>
        /// 付款界面打开,设置金额选中
        /// </summary>
        private void FrmPay_Activated(object sender, EventArgs e)
        {
            // Each time the form is activated, focus returns to the amount box with its text
            // selected.
            this.txtPay.Focus();
            txtPay.SelectAll();
        }
    }
}
