/*
 * Handles several non-cash tender buttons on the payment form: a scan wallet payment, a
 * third-party payment (both share one refund path for returns), gift tokens, member debt and a
 * manual rounding-off amount, plus paging for the tender buttons. Most handlers take the amount in
 * lblDais, fall back to payable, and swap in the remaining balance when IsSheetRoundStart begins
 * sheet rounding. They then set the form-level payWay code. On success they put the tendered
 * amount in tmpPayable and a label in payId before calling Pay and resetting the pay way. A
 * handler that starts rounding ends it with IsSheetRoundEnd only once paid equals payedAmt.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Cloud.POS;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.ResourcesEx;
using MILELOR.Utility;
using MILELOR.Cloud.POS.ControlEx;

namespace MILELOR.Cloud.POS
{
    public partial class FrmPay : FrmBase
    {
        /// <summary>
        /// Wallet payment under pay way "502". A return with retsys_val "1" is refunded against the
        /// original sheet. Otherwise the amount may be confirmed in FrmVPayPrice, then it is paid
        /// through either the FrmPayScan dialog or Vpay, depending on vpay_lib.
        /// </summary>
        private void btnBWPay_Click(object sender, EventArgs e)
        {
            // Declared outside the try so the finally block can still end sheet rounding after an
            // early return or an exception.
            bool isPointRound = false;
            try
            {
                SetBankCardsCheckState(false, true);
                // isListen stays false while the payment dialogs run; the failure and exception
                // paths set it back to true.
                isListen = false;
                decimal aPayAmt = UtilityHandler.ToDecimal(lblDais.Text);
                // An empty, zero or negative label falls back to the full payable, so a blank
                // entry means pay everything; a return keeps the refund still due.
                if(aPayAmt <= 0 && !(sellWay == SellWay.退货 && aPayAmt < 0))aPayAmt = payable;
                // payWay must be set before VPayRetrun, which gets it as payType and picks the
                // display name "威支付" only for "502".
                payWay = "502";

                isPointRound = IsSheetRoundStart();
                // When rounding starts, the typed amount is ignored and the remaining balance is
                // used; e.g. payable 100 and payedAmt 30 give 70.
                aPayAmt = isPointRound ? (payable - payedAmt) : aPayAmt;
                // This refund branch is taken before the positive-amount check, so a negative
                // return amount reaches VPayRetrun unchanged.
                if (sellWay == MILELOR.Cloud.POS.Model.SellWay.退货 && SysPara.retsys_val=="1")
                {                   
                    VPayRetrun(aPayAmt, payWay);
                    return;
                }                   

                // For a sale, nonpositive input was already replaced by payable, so this rejects
                // only a nonpositive payable or a nonpositive rounding balance.
                if (aPayAmt <= 0)
                {
                    ResetPayWayId(false);
                    MessageBoxEx.Show(this, "威支付，付款金额必须大于零！", "", false);
                    return;
                }

                // Only when vpaynotyfamt is "0" does the cashier see the amount dialog; any other
                // value pays the computed amount directly.
                if (BizSystem.GetValue(Model.SysIds.vpaynotyfamt, false) == "0")
                {
                    // Cleared first so that only the "2" branch below can turn multiple collection
                    // on for this payment.
                    isCheckPosReceiptTimes = false;
                    using (FrmVPayPrice frm = new FrmVPayPrice())
                    {
                        frm.Price = aPayAmt;
                        frm.TopMost = true;
                        frm.StartPosition = FormStartPosition.CenterScreen;
                        DialogResult dr = frm.ShowDialog();
                        if (dr != System.Windows.Forms.DialogResult.OK && dr != DialogResult.Yes)
                        {
                            ResetPayWayId(false);
                            return;
                        }
                        else
                        {                            
                            // An edited amount is checked against posReceiptTimes: "0" stops the
                            // payment, "2" asks for confirmation unless this is a pick-up order,
                            // and any other value accepts the new amount silently.
                            if (aPayAmt != frm.Price)
                            {
                                var sysVal = BizSystem.GetValue(Model.SysIds.posReceiptTimes, false);
                                if (sysVal == "0")
                                {
                                    ResetPayWayId(false);
                                    MessageBoxEx.Show("付款金额不能小于应付金额", "", false);
                                    return;
                                }
                                if (sysVal == "2" && !isPickUpOrder)
                                {
                                    DialogResult drc = MessageBoxEx.Show(this, "多次收款,是否继续？", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, false);
                                    if (drc == DialogResult.No || drc == DialogResult.Cancel)
                                    {
                                        ResetPayWayId(false);
                                        return;
                                    }
                                    else
                                    {
                                        isCheckPosReceiptTimes = true;
                                    }
                                }
                            }

                        }
                        // The dialog's price is used even when unchanged, so from here on the
                        // amount is whatever FrmVPayPrice returned.
                        aPayAmt = frm.Price;
                 
                    }
                }

                // vpay_lib "1" hands the whole scan-and-charge step to FrmPayScan; any other value
                // goes through DoVPay2 and Vpay.
                if (Model.SysPara.vpay_lib == "1")
                {
                    FrmPayScan dlg = new FrmPayScan("", "");
                    // The chained assignment sets both the dialog's and the form's payWay to
                    // "502".
                    dlg.payWay = payWay = "502";
                    dlg.sheetNo = this.SheetNo;
                    dlg.Payable = payable;
                    dlg.payAmt = aPayAmt;
                    dlg.ScanBarcode = this.ScanBarcode;
                    dlg.orderDate = operDate;
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        // The amount settled by the scan dialog, not aPayAmt, becomes tmpPayable,
                        // so Pay records what the dialog actually charged.
                        tmpPayable = dlg.payAmt;
                        payId = dlg.payId;
                        this.Pay(false);
                        ResetPayWayId(false);
                    }
                    else
                    {              
                        // A cancelled or failed scan dialog is treated as a failed payment and
                        // falls back to cash through DoPayFail.
                        DoPayFail("威支付支付失败,转为现金付款！");                        
                    }                   
                    dlg.Dispose();

                }
                else
                {
                    DoVPay2(aPayAmt, this.payWay, "威支付");                   
                }
                // Reached only after the scan or Vpay step, so the early returns above keep
                // ScanBarcode as it was.
                this.ScanBarcode = string.Empty;
            }
            catch (Exception ex)
            {
                isListen = true;
                MessageBoxEx.Show("威支付付款出现异常，转为现金付款！", "", false);
                ResetPayWayId(false);
                // vpayType is cleared so no wallet type from the failed attempt is left for a
                // later Pay call.
                vpayType = string.Empty;
                Log.Error(ex);
            }
            finally
            {
                // Rounding ends only when the sheet is fully covered, i.e. paid equals payedAmt; a
                // partial payment leaves the rounding state open.
                if (isPointRound && paid == payedAmt)
                {
                    IsSheetRoundEnd(false);
                }
            }
        }

        /// <summary>
        /// Runs Vpay, which fills tmpPayable and payId by reference, then records the tender with
        /// Pay(false). aPayWay is used only to log the cancel on failure, and payDesc prefixes the
        /// failure message.
        /// </summary>
        private void DoVPay2(decimal daiShou, string aPayWay, string payDesc)
        {
            Result r = Vpay(operDate, daiShou, ref tmpPayable, ref payId);
            if (r.bResult)
            {
                this.Pay(false);
                ResetPayWayId(false);
                vpayType = string.Empty;
            }
            else
            {
                // The cancel is logged before the failure message box, so the log entry exists
                // even if the cashier leaves the dialog open.
                CancelPayLogs(aPayWay);
                DoPayFail(payDesc + "支付失败,转为现金付款！" + Environment.NewLine + "失败原因：" + r.errMsg);
            }
        }

        /// <summary>
        /// Shared fallback: shows the message, sets pay way "100", clears the multiple-collection
        /// flag and re-enables listening, then blocks the UI thread for 500 ms.
        /// </summary>
        private void DoPayFail(string failMsg)
        {
            MessageBoxEx.Show(failMsg, "", false);
            payWay = "100";
            isCheckPosReceiptTimes = false;
            isListen = true;
            System.Threading.Thread.Sleep(500);
        }

        /// <summary>
        /// Writes a Cancel_Payment log with the pay way's name and code for the current sheet. Any
        /// exception is logged and swallowed, so a logging failure never interrupts the cash
        /// fallback.
        /// </summary>
        private void CancelPayLogs(string sPayWay)
        {
            try
            {
                string txt = "付款类型：" + BizCommon.GetPos_PayWayName(sPayWay, "") + "[" + sPayWay + "]" + "取消支付！";
                pos_log log = new pos_log() { oper_type = UtilityHandler.ToStringEx(OperType.Cancel_Payment), sheet_no = SheetNo, oper_txt = txt };
                BizLog.AddLog(log);
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        /// <summary>
        /// Third-party payment under pay way "503". It follows the wallet handler's refund,
        /// confirmation and multiple-collection rules, but always charges through Vpay and handles
        /// failure inline with a one-second pause and no cancel log.
        /// </summary>
        private void btnSFPay_Click(object sender, EventArgs e)
        {
            bool isPointRound = false;
            try
            {


                SetBankCardsCheckState(false, true);
                isListen = false;
                decimal aPayAmt = UtilityHandler.ToDecimal(lblDais.Text);
                // Unlike the wallet handler, any nonpositive entry becomes payable here, a return
                // included.
                if(aPayAmt <= 0)aPayAmt = payable;

                isPointRound = IsSheetRoundStart();
                aPayAmt = isPointRound ? (payable - payedAmt) : aPayAmt;
                // Set after the rounding step but still before VPayRetrun, which maps any code
                // other than "502" to the third-party name.
                payWay = "503";
                if (sellWay == MILELOR.Cloud.POS.Model.SellWay.退货 && SysPara.retsys_val == "1")
                {
                    VPayRetrun(aPayAmt, payWay);
                }
                else
                {
                    if (aPayAmt <= 0)
                    {
                        ResetPayWayId(false);
                        MessageBoxEx.Show(this, "三方支付，付款金额必须大于零！", "", false);
                        return;
                    }

                    Result r;
                    if (BizSystem.GetValue(Model.SysIds.vpaynotyfamt, false) == "0")
                    {
                        using (FrmVPayPrice frm = new FrmVPayPrice())
                        {
                            isCheckPosReceiptTimes = false;
                            frm.Price = aPayAmt;
                            frm.TopMost = true;
                            frm.StartPosition = FormStartPosition.CenterScreen;
                            DialogResult dr = frm.ShowDialog();
                            if (dr == DialogResult.OK || dr == DialogResult.Yes)
                            {
                                if (aPayAmt != frm.Price)
                                {
                                    var sysVal = BizSystem.GetValue(Model.SysIds.posReceiptTimes, false);
                                    if (sysVal == "0")
                                    {
                                        ResetPayWayId(false);
                                        MessageBoxEx.Show("付款金额不能小于应付金额", "", false);
                                        return;
                                    }
                                    if (sysVal == "2" && !isPickUpOrder)
                                    {
                                        DialogResult drc = MessageBoxEx.Show(this, "多次收款,是否继续？", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, false);
                                        if (drc == DialogResult.No || drc == DialogResult.Cancel)
                                        {
                                            ResetPayWayId(false);
                                            return;
                                        }
                                        else
                                        {
                                            isCheckPosReceiptTimes = true;
                                        }
                                    }
                                }
                                aPayAmt = frm.Price;
                            }
                            else
                            {
                                ResetPayWayId(false);
                                return;
                            }
                         
                        }
                    }
                    // Vpay writes the settled amount and id into tmpPayable and payId, which
                    // Pay(false) then records.
                    r = Vpay(operDate, aPayAmt, ref tmpPayable, ref payId);
                    if (r.bResult)
                    {
                        this.Pay(false);
                        ResetPayWayId(false);
                        vpayType = string.Empty;
                    }
                    else
                    {
                        MessageBoxEx.Show("三方支付支付失败,转为现金付款！", "", false);
                        payWay = "100";
                        isCheckPosReceiptTimes = false;
                        isListen = true;
                        // This one-second pause runs on the UI thread, so the form stays
                        // unresponsive for that time after the failure message.
                        System.Threading.Thread.Sleep(1000);
                    }
                }
            }
            catch (Exception ex)
            {
                isListen = true;
                MessageBoxEx.Show("三方支付付款出现异常，转为现金付款！", "", false);
                ResetPayWayId(false);
                vpayType = string.Empty;
                Log.Error(ex);
            }
            finally
            {
                if (isPointRound && paid == payedAmt)
                {
                    IsSheetRoundEnd(false);
                }
            }
        }

        /// <summary>
        /// Refunds a return to the wallet or third-party payment of the original sheet
        /// (OrgSheetNo). It checks that original payments exist, that they all use this pay way
        /// apart from pay_type "04" and "05" rows, and that their total covers the refund. It then
        /// refunds either through VpayBLL directly or through BizRetGoods.Vpay.
        /// </summary>
        private void VPayRetrun(decimal daiShou, string payType)
        {
            try
            {
                // Only "502" gets the wallet name; any other code is labelled as third-party in
                // every message.
                var payTypeName = payType == "502" ? "威支付" : "三方支付";
                List<pos_pay> payList = BizPay.Select(this.OrgSheetNo);
                if (payList == null || payList.Count <= 0)
                {
                    MessageBoxEx.Show(this, "未查询到" + payTypeName + "支付订单，不允许使用" + payTypeName + "支付退款！", "", false);
                    ResetPayWayId(false);
                    return;
                }

                // Counts original payments in another pay way, ignoring rows whose pay_type is
                // "04" or "05"; a single such payment blocks the refund.
                var otherpayType = payList.Count(t => t.pay_way != payType && t.pay_type != "04" && t.pay_type != "05");
                if (otherpayType > 0)
                {
                    MessageBoxEx.Show(this, "原订单支付方式包含非" + payTypeName + "，不允许使用" + payTypeName + "退款！", "", false);
                    ResetPayWayId(false);
                    return;
                }

                var vpayList = payList.FindAll(j => j.pay_way == payType);
                // Example: original payments of 60 and 20 in this pay way give vpaySum 80, so a
                // return of -50 (retamt 50) passes the check below.
                var vpaySum = vpayList.Sum(t => t.pay_amt);

                // Return amounts arrive negative, so the absolute value is compared with the
                // original total.
                decimal retamt = Math.Abs(daiShou);

                if (vpaySum >= retamt)
                {
                    // Starts as a failure so that only a successful refund call changes it.
                    Result retResult = new Result();
                    retResult.bResult = false;
                    retResult.errMsg = "退货失败";

                    //再根据传入的单号查询原单支付记录信息(威支付)
                    pos_t_vpay_sheet vpayInfo = bizSale.GetVPayInfo(Model.SysPara.softid, this.OrgSheetNo);
                    // With no stored wallet record for the original sheet, nothing is refunded and
                    // the pay way goes back to cash.
                    if (vpayInfo == null)
                    {
                        MessageBoxEx.Show(this, "未查询到原订单" + payTypeName + "支付信息，转为现金！", "", false);
                        ResetPayWayId(false);
                        return;
                    }
                    else
                    {
                        if (MILELOR.Cloud.POS.Model.SysPara.vpay_lib == "1")
                        {
                            // The merchant id and key come from the locally stored payment setup,
                            // while the order details come from the original sheet's wallet
                            // record.
                            var setupPayInfo = BizPay.GetPayInfo(false);
                            MILELOR.Cloud.POS.Pay.WPay.VPayParam vPayParam = new MILELOR.Cloud.POS.Pay.WPay.VPayParam(0);
                            vPayParam.aSoftId = "60";
                            vPayParam.aVPayId = setupPayInfo.bwPayNo;
                            vPayParam.aVPayKey = setupPayInfo.bwPayPwd;
                            // The gateway amount is in cents: 12.34 becomes 1234.
                            vPayParam.amount = UtilityHandler.ToIntEx(Math.Abs(daiShou) * 100);
                            vPayParam.operDate = DateTimeEx.GetNowLongDate;
                            // pay_way and the order numbers come from the stored original record,
                            // not from the payType argument.
                            vPayParam.pay_way = vpayInfo.pay_way;
                            vPayParam.orderNo = vpayInfo.order_no;
                            vPayParam.platorderno = vpayInfo.platorderno;

                            MILELOR.Cloud.POS.Pay.WPay.VpayBLL machPayBLL = new MILELOR.Cloud.POS.Pay.WPay.VpayBLL();
                            var wPayResult = machPayBLL.VpayRefund(vPayParam);
                            // A refund counts as successful only when the call succeeds and the
                            // status is "20" or "21"; any other status takes the failure branch.
                            if (wPayResult.bResult && (wPayResult.status == "20" || wPayResult.status == "21"))
                            {
                                BizLog.AddLog(new pos_log() { oper_type = MILELOR.Utility.UtilityHandler.ToStringEx(OperType.HangUp), oper_txt = string.Format("{0}退款：交易单号{1},退款金额：{2}", payTypeName, vPayParam.orderNo, Math.Abs(daiShou)) });
                                // The recorded amount is daiShou, the same amount that was
                                // refunded.
                                tmpPayable = daiShou;
                                // payId marks the tender as a partial return for this pay way.
                                payId = payTypeName + "部分退货";
                                this.Pay(false);
                                ResetPayWayId(false);
                            }
                            else
                            {
                                // On failure the result message and order number are logged.
                                // ResetPayWayId is called and no refund tender is recorded.
                                pos_log log = new pos_log();
                                log.oper_type = MILELOR.Utility.UtilityHandler.ToStringEx(OperType.HangUp);
                                log.oper_txt = string.Format("{0}退款，失败原因：{1}交易单号{2},退款金额：{3}", payTypeName, wPayResult.msg, vPayParam.orderNo, Math.Abs(daiShou));
                                BizLog.AddLog(log);
                                Log.Debug(payTypeName + "退款失败:" + wPayResult.msg);
                                retResult.errMsg = string.Format(payTypeName + "退款失败", vPayParam.orderNo);
                                MessageBoxEx.Show(payTypeName + "退款失败,转为现金！", "", false);
                                ResetPayWayId(false);
                                isCheckPosReceiptTimes = false;
                            }
                        }
                        else
                        {
                            // The original amount is kept before pay_amt is overwritten with the
                            // refund amount, and both are passed to BizRetGoods.Vpay.
                            decimal? orgPayAmt = vpayInfo.pay_amt;
                            vpayInfo.pay_amt = Math.Abs(daiShou);
                            retResult = BizRetGoods.Vpay(vpayInfo, DateTimeEx.GetNowLongDate, payType, this.SheetNo, orgPayAmt);
                            if (retResult.bResult)
                            {
                                // vpayType holds the refund result only while Pay(false) runs, and
                                // is cleared right after.
                                vpayType = MILELOR.Utility.UtilityHandler.ToStringEx(retResult.oResult);
                                tmpPayable = daiShou;
                                payId = payTypeName + "部分退货";
                                this.Pay(false);
                                ResetPayWayId(false);
                                vpayType = string.Empty;
                            }
                            else
                            {
                                MessageBoxEx.Show(payTypeName + "退款失败,转为现金！", "", false);
                                // Here the pay way is set straight to cash and the UI thread
                                // pauses for one second; isListen is not changed on this path.
                                payWay = "100";
                                isCheckPosReceiptTimes = false;
                                System.Threading.Thread.Sleep(1000);
                            }
                        }
                    }
                }
                else
                {
                    // The original payments in this pay way total less than the refund, so nothing
                    // is refunded.
                    MessageBoxEx.Show(this, "原订单支付金额不足，请检查!", "", false);
                    ResetPayWayId(false);
                }
            }
            catch (Exception ex)
            {

                // Any exception, including one from the refund call, shows a message and resets
                // the pay way.
                MessageBoxEx.Show("退款出现异常，转为现金！", "", false);
                ResetPayWayId(false);
                Log.Error(ex);
            }
        }
        #region 分页上下页


        /// <summary>
        /// 下一页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSubItemNextPage_Click(object sender, EventArgs e)
        {
            // Pages are counted from 1, and iPageSize acts as the last page index, so the button
            // does nothing on the last page; SetButtonView redraws the tender buttons for the new
            // page.
            if (iPageIndex >= iPageSize) return;
            iPageIndex++;
            SetButtonView();
        }

        /// <summary>
        /// 上一页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSubItemUpPage_Click(object sender, EventArgs e)
        {
            // Page 1 is the first page, so going back stops there.
            if (iPageIndex == 1) return;
            iPageIndex--;
            SetButtonView();
        }

        #endregion

        #region 礼券
        /// <summary>
        /// Gift token payment under pay way "101". Tokens already applied to this sheet are removed
        /// from the selectable list, then FrmShoppingToken picks a token and returns its number,
        /// value and the amount it covers.
        /// </summary>
        private void btnToken_Click(object sender, EventArgs e)
        {
            bool isPointRound = false;
            try
            {
                SetBankCardsCheckState(false, true);
                isListen = false;
                decimal pay = UtilityHandler.ToDecimal(lblDais.Text);
                // A blank or nonpositive entry becomes the full payable; only a nonpositive
                // payable reaches the check below.
                if(pay <= 0)pay = payable;
                if (pay <= 0)
                {
                    ResetPayWayId(false);
                    MessageBoxEx.Show(this, "礼券支付，付款金额必须大于零！", "", false);
                    return;
                }
                ////先删除
                if (tokenList.Count > 0 && retlist != null && retlist.Count > 0)
                {
                    foreach (var cardid in tokenList)
                    {
                        var r = retlist.FirstOrDefault(t => t.card_id == cardid || t.cp_barcode == cardid);
                        if (r != null)
                        {
                            retlist.Remove(r);
                        }
                    }
                }
             
                isPointRound = IsSheetRoundStart();
                pay = isPointRound ? (payable - payedAmt) : pay;

                payWay = "101";
                FrmShoppingToken frm = new FrmShoppingToken(vipInfo, retlist, tokenList, SaleDetail);
                frm.orderAmt = pay;
                frm.checkTokenList = checkTokenList;

                if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    tokenNo = frm.tokenNo;
                    // chgAmt from the dialog, not the entered amount, becomes the tendered amount.
                    tmpPayable = frm.chgAmt;
                    cardNo = tokenNo;
                    this.isSync = false;
                    payId = "礼券面值:" + UtilityHandler.ToStringEx(frm.tokenValue);
                    // The used token is added to checkTokenList: the retlist entry when tokenNo
                    // matches a card_id, otherwise the dialog's own token object if it returned
                    // one.
                    if (retlist?.Find(t => t.card_id == tokenNo) == null)
                    {
                        if (frm.token != null)
                        {
                            checkTokenList.Add(frm.token);
                        }
                    }
                    else
                    {
                        checkTokenList.Add(retlist.Find(t => t.card_id == tokenNo));
                    }
                    this.Pay(false);
                    // Unlike the other tenders, this one calls ResetPayWayId with true after
                    // paying.
                    ResetPayWayId(true);
                    tokenNo = string.Empty;
                }
                else
                {
                    // On cancel the card number is cleared and listening resumes without recording
                    // any tender.
                    ResetPayWayCardNo();
                    tokenNo = string.Empty;
                    isListen = true;
                }
                frm.Dispose();
                // Here the rounding end is checked inside the try after the dialog rather than in
                // a finally block.
                if (isPointRound && paid == payedAmt)
                {
                    IsSheetRoundEnd(false);
                }
            }
            catch (Exception ex)
            {
                isListen = true;
                MessageBoxEx.Show("礼券支付出现异常，转为现金付款！", "", false);
                ResetPayWayCardNo();
                Log.Error(ex);
            }
        }

        /// <summary>
        /// Fetches the branch's gift tokens with statuses '4', '5' and '6', filtered to the member
        /// when vipInfo has a vip_no. It parses the JSON result into tList and removes tokens
        /// already in tokenList. It returns false only when the query fails, and tList is replaced
        /// with a new empty list first, so the caller never keeps an old list.
        /// </summary>
        private bool TokenCertain(ref List<vip_tokenResult> tList)
        {
            tList = new List<vip_tokenResult>();

            BizGiftToken bl1 = new BizGiftToken();
            vip_tokenParam param1 = new vip_tokenParam();
            param1.softid = SysPara.softid;
            // The status filter is passed as a pre-quoted, comma-separated list.
            param1.card_status = "'4','5','6'";
            param1.branch_jg = SysPara.BranchNo.ToStringEx();
            if (vipInfo != null && !string.IsNullOrEmpty(vipInfo.vip_no))
                param1.vip_no = vipInfo.vip_no;
            Result res1 = bl1.GetGiftTokenList(param1);
            if (!res1.bResult)
            {
                MessageBoxEx.Show("查询礼券失败:可能服务查询失败", "错误代码" + res1.errMsg, false);
                return false;
            }
            else
            {
                var ret = JsonHelp.ToObject<List<vip_tokenResult>>(res1.oResult.ToStringEx());//json串转列表 
                tList = ret;
                // With no tokens applied yet, the full fetched list is returned unfiltered.
                if (!(tokenList.Count > 0)) return true;
                foreach (var sCardId in tokenList)
                {
                    var r = tList.FirstOrDefault(t => t.card_id == sCardId || t.cp_barcode == sCardId);
                    if (r != null)
                    {
                        tList.Remove(r);
                    }
                }

                return true;
            }
        }
        #endregion

        #region 会员欠款
        /// <summary>
        /// 会员欠款
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnvipDebt_Click(object sender, EventArgs e)
        {
            // Member debt tender under pay way "102": VipDebtCertain must pass and supply the
            // member's current debt, then FrmVipDebt sets the amount put on credit.
            bool isPointRound = false;
            try
            {
                SetBankCardsCheckState(false, true);
                isListen = false;
                decimal payAmt = UtilityHandler.ToDecimal(this.lblDais.Text);
                if(payAmt <= 0)payAmt = payable;
                if (payAmt <= 0)
                {
                    ResetPayWayId(false);
                    MessageBoxEx.Show(this, "会员欠款，金额必须大于零！", "", false);
                    return;
                }
                bool canUse;
                decimal alDebt;
                canUse = VipDebtCertain(out alDebt);
                // Every refusal in VipDebtCertain has already shown its own message, so the
                // handler just stops.
                if (!canUse) return;
                isPointRound = IsSheetRoundStart();
                payAmt = isPointRound ? (payable - payedAmt) : payAmt;
                payWay = "102";
                FrmVipDebt frm = new FrmVipDebt(vipInfo);
                frm.orderAmt = payAmt;
                frm.alDebt = alDebt;
                if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // The counter is what makes VipDebtCertain refuse a second debt tender on the
                    // same order.
                    DebtCount++;
                    tmpPayable = frm.chgAmt;
                    cardNo = vipInfo.vip_no;
                    this.isSync = false;
                    this.Pay(false);
                    ResetPayWayCardNo();
                }
                else
                {
                    // When the debt dialog is cancelled, a stored-value member with balance above
                    // the minimum is sent to stored-value payment instead; e.g. spare_amt 50 and
                    // least_amt 20 give 30 > 0. On a return this happens whatever the balance.
                    if (vipInfo != null && vipInfo.is_spare == "1" &&
                        ((vipInfo.spare_amt - vipInfo.least_amt) > 0 || this.sellWay == MILELOR.Cloud.POS.Model.SellWay.退货))
                    {
                        bntVipPay_Click(null, null);
                    }
                    else
                    {
                        ResetPayWayCardNo();
                    }
                    isListen = true;
                }
                if (isPointRound && paid == payedAmt)
                {
                    IsSheetRoundEnd(false);
                }
            }
            catch (Exception ex)
            {
                isListen = true;
                MessageBoxEx.Show("会员欠款支付出现异常，转为现金付款！", "", false);
                ResetPayWayCardNo();
                Log.Error(ex);
            }
        }

        /// <summary>
        /// Checks, in this order: a member is present, can_credit is not "0", credit_amt is
        /// positive and no debt has been used on this order yet. It then asks the service for the
        /// member's current debt. alDebt stays 0 on every refusal.
        /// </summary>
        private bool VipDebtCertain(out decimal alDebt)
        {
            alDebt = 0;
            if (vipInfo == null)
            {
                MessageBoxEx.Show(this, "会员信息为空,不允许会员欠款支付!", "", false);
                return false;
            }
            else if (vipInfo.can_credit == "0")
            {
                MessageBoxEx.Show(this, "当前会员不允许欠款支付!", "", false);
                return false;
            }
            else if (vipInfo.credit_amt <= 0)
            {
                MessageBoxEx.Show(this, "当前会员信誉额度不足，不允许会员欠款支付!", "", false);
                return false;
            }
            else if (DebtCount > 0)
            {
                MessageBoxEx.Show(this, "一个订单不允许多次会员欠款", "", false);
                return false;
            }
            else
            {
                BizVipInfo biz1 = new BizVipInfo();
                rp_vipdebtParam param1 = new rp_vipdebtParam();
                param1.softid = UtilityHandler.ToIntEx(SysPara.softid);
                param1.vip_no = vipInfo.vip_no;
                Result res1 = biz1.SelectVipDebt(param1);
                if (!res1.bResult)
                {
                    MessageBoxEx.Show("会员欠款失败:可能服务查询失败", "错误代码" + res1.errMsg, false);
                    return false;
                }
                else
                {
                    // The service result is converted to a decimal and becomes the existing debt
                    // passed to FrmVipDebt.
                    alDebt = UtilityHandler.ToDecimal(res1.oResult);
                    return true;
                }
            }
        }
        #endregion

        #region 手动抹零
        /// <summary>
        /// Manual rounding-off. It needs the "AW" authorization once to open the editor and again
        /// for the entered amount. It then replaces the previous rounding amount mlAmt in payable
        /// and records the change with Pay(true).
        /// </summary>
        private void btnML_Click(object sender, EventArgs e)
        {
            isListen = false;
            bool aRet = AuthOper.Authorized("AW");
            if (!aRet)
            {
                return;
            }

            // The editor gets the current rounding amount and the main payable net of the
            // automatic rounding roundAmt.
            FrmItemEdit frm = new FrmItemEdit(OperType.eZero, mlAmt, this.mainPayable - this.roundAmt);
            frm.TopMost = true;
            frm.StartPosition = FormStartPosition.CenterScreen;
            if (frm.ShowDialog() == System.Windows.Forms.DialogResult.Yes)
            {
                decimal userInfo = frm.Result;
                // Returns carry negative amounts, so the entered value is negated to match.
                if (sellWay == MILELOR.Cloud.POS.Model.SellWay.退货)
                    userInfo = -frm.Result;

                // The second authorization is given the absolute amount, so the check can depend
                // on its size.
                bool authResult = AuthOper.Authorized("AW", Math.Abs(userInfo));
                if (!authResult)
                {
                    return;
                }
                // The rounding plus what is already paid must stay below payable; e.g. payable 100
                // and paid 60 reject 40 (0 >= 0) and allow 39.
                if (Math.Abs(userInfo) + Math.Abs(paid) - Math.Abs(payable) >= 0)
                {
                    MessageBoxEx.Show(this, "手动抹零金额不能大于等于待支付金额", "", true);
                    return;
                }

                // An amount of 0 is logged as cancelling the manual rounding.
                string txt = userInfo == 0 ? "取消手动抹零" : "手动抹零：" + UtilityHandler.ToStringEx(userInfo);
                BizLog.AddLog(new pos_log() { oper_type = (int)OperType.MLManual + "", sheet_no = SheetNo, oper_txt = txt });
                this.payWay = "100";
                lblRoundAmt.Text = (roundAmt + userInfo).TryMath();
                tmpPayable = userInfo;
                // The old rounding is added back before the new one is taken off; e.g. payable 95
                // with mlAmt 5 and a new amount of 3 gives 95 + 5 - 3 = 97.
                payable = payable + mlAmt - tmpPayable;
                uTotalAmt.sale_amt = payable.TryMath();
                // Pay is called with true here, unlike the tender handlers, and uTotalAmt.sale_amt
                // has already been updated to the new payable.
                this.Pay(true);
                // The customer display is refreshed with the new payable after Pay.
                ShowDisplay.ShowDisplayItem(listDisplayItems, payable.ToStringEx());
            }
            else
            {
                // On cancel the pay way returns to cash and listening resumes.
                this.payWay = "100";
                isListen = true;
            }
        }
        #endregion

        private void FrmPay_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void timer1_Tick(object sender, EventArgs e)
        {

        }
    }
}
