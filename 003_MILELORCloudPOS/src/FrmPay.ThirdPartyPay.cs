/*
 * Handles several payment buttons on the checkout form: two online wallet payments, refunds
 * through those same wallets on a return, gift tokens, member credit (debt) payment, and manual
 * rounding-off of the amount. Each click handler follows one pattern: it clears the highlight on
 * the pay-type buttons and bank-card toggles, turns isListen off, works out the amount from
 * lblDais or falls back to payable, and shows a dialog or calls a payment service. On success it
 * sets tmpPayable, and payId or cardNo, then calls Pay. Most paths end by setting payWay back to
 * "100" and clearing payId or cardNo, and failure paths turn isListen back on. The form-level
 * fields payWay, payId, tmpPayable, cardNo and isCheckPosReceiptTimes are shared state, so a
 * handler must set them before Pay and reset them after it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.Cloud.POS.Resources;
using MILELOR.Utility;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Device;
using VPay;
using System.Threading;
using MILELOR.Cloud.POS.Pay.WPay;
using MILELOR.Cloud.POS.Pay.LPay;
using MILELOR.Cloud.POS.Pay.JsTong;
using MILELOR.Cloud.POS.Pay.HgPay;
using MILELOR.Cloud.POS.Pay.YLPay;
using MILELOR.Cloud.POS.ControlEx.SubForm;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Pay.ShopInStore;
using MILELOR.Utility.Http;
using System.IO.Ports;
using MILELOR.Cloud.POS.Pay.SwiftPass;
using MILELOR.Cloud.POS.Pay.LtPay;
using MILELOR.Cloud.POS.Pay.YlWxPay;
using MILELOR.Cloud.POS.Pay.QfPay;

namespace MILELOR.Cloud.POS
{
    public partial class FrmPay : FrmBase
    {
        #region 威支付付款
        /// <summary>
        /// Takes a wallet payment with payWay "502". A return goes to VPayRetrun when retsys_val is
        /// "1"; otherwise the amount may be edited in FrmVPayPrice, and the charge then goes either
        /// through the FrmPayScan dialog or through Vpay, depending on SysPara.vpay_lib.
        /// </summary>
        private void btnBWPay_Click(object sender, EventArgs e)
        {
            try
            {
                #region 付款初始
                // Reset step shared by every handler here: no pay-type button stays highlighted
                // and no bank card stays checked, so only the method being run now looks selected.
                foreach (Control ctl in pnlPayType.Controls)
                {
                    if (ctl is Bntex)
                    {
                        ctl.BackgroundImage = null;
                    }
                }
                foreach (Control ctl in pnlBankCard.Controls)
                {
                    ((UBankCard)ctl).Checked = false;
                }
                // isListen stays off for the whole payment attempt; the failure and exception
                // paths below switch it back on, while the success paths leave that to Pay.
                isListen = false;
                #endregion

                decimal slAmt;
                slAmt = UtilityHandler.ToDecimal(lblDais.Text);
                // When the amount due label is empty or not positive, the whole payable is used
                // instead, except on a return whose amount due is already negative.
                if (slAmt <= 0 && !(sellWay == SellWay.退货 && slAmt < 0)) slAmt = payable;
                // payWay is set before the return branch so VPayRetrun and the dialogs below run
                // with "502" already in place; the refusal paths set it back to "100".
                payWay = "502";
                #region 威支付退货

                // Only when the sale is a return and retsys_val is "1" is the refund sent back
                // through the wallet; a return with any other setting falls through to the normal
                // payment flow below.
                if (sellWay == SellWay.退货 && SysPara.retsys_val == "1")
                {
                    VPayRetrun(slAmt, "502");
                    return;
                }

                #endregion
                else
                {
                    #region 是否启用收款金额大于应收金额提示选择框
                    // Reached only when both the label amount and payable are zero or negative, or
                    // on a return whose amount due is negative, so a non-positive charge is
                    // refused before any dialog opens.
                    if (slAmt <= 0)
                    {
                        payWay = "100";
                        payId = string.Empty;
                        MessageBoxEx.Show(this, "威支付，付款金额必须大于零！", "", false);
                        return;
                    }
                    //是否启用收款提示框
                    if (BizSystem.GetValue("vpaynotyfamt", false) == "0")
                    {//启用
                        isCheckPosReceiptTimes = false;
                        // FrmVPayPrice opens with the computed amount and lets the cashier change
                        // it; only OK or Yes continue, and any other result cancels the payment
                        // and resets payWay and payId.
                        using (FrmVPayPrice frm = new FrmVPayPrice()
                        {
                            Price = slAmt,
                            TopMost = true,
                            StartPosition = FormStartPosition.CenterScreen

                        })
                        {
                            DialogResult dr = frm.ShowDialog();
                            if (dr == DialogResult.OK || dr == DialogResult.Yes)
                            {
                                // An edited amount is checked against posReceiptTimes. "0" refuses
                                // any change, "2" on an order that is not a pick-up asks the
                                // cashier to confirm collecting in several payments, and any other
                                // value accepts the new amount without asking.
                                if (slAmt != frm.Price)
                                {
                                    //检查是否允许会员多次收取差额 0:不允许 1:允许  2:一次收取 3:多次收取
                                    string pt = BizSystem.GetValue("posReceiptTimes", false);
                                    if (pt == "0")
                                    {
                                        payWay = "100";
                                        payId = string.Empty;
                                        MessageBoxEx.Show("付款金额不能小于应付金额", "", false);
                                        return;
                                    }
                                    else if (pt == "2" && !isPickUpOrder)
                                    {
                                        // Answering No, or closing the box, abandons the payment
                                        // with payWay and payId cleared; Yes marks
                                        // isCheckPosReceiptTimes so the split collection is known
                                        // later.
                                        DialogResult drs = MessageBoxEx.Show(this, "多次收款,是否继续？", MessageBoxButtons.YesNo,
                                                            MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                                        if (drs == DialogResult.No || drs == DialogResult.Cancel)
                                        {
                                            payWay = "100";
                                            payId = string.Empty;
                                            return;
                                        }
                                        // The flag was set to false just before the price dialog
                                        // opened, so it is true only when the cashier confirmed a
                                        // changed amount under setting "2".
                                        isCheckPosReceiptTimes = true;
                                    }

                                }

                                //支付金额输入值
                                slAmt = frm.Price;
                            }
                            else
                            {
                                payWay = "100";
                                payId = string.Empty;
                                return;
                            }
                        }
                    }
                    #endregion

                    #region 威支付
                    // When vpay_lib is "1", payment goes through the FrmPayScan dialog, which
                    // receives the sheet number, payable, the amount to charge, the scanned
                    // barcode and the order date; otherwise Vpay handles the charge directly.
                    if (SysPara.vpay_lib == "1")
                    {
                        // FrmPayScan is not wrapped in using, so each branch below disposes it by
                        // hand once its results have been read.
                        FrmPayScan ft = new FrmPayScan("", "");
                        ft.payWay = payWay = "502";
                        ft.sheetNo = SheetNo;
                        ft.Payable = payable;
                        ft.payAmt = slAmt;
                        ft.ScanBarcode = ScanBarcode;
                        ft.orderDate = operDate;

                        // tmpPayable and payId are copied from the dialog before it is disposed
                        // and before Pay runs, because Pay is called only after they are filled
                        // from the dialog's result.
                        if (ft.ShowDialog() == DialogResult.OK)
                        {
                            tmpPayable = ft.payAmt;
                            this.payId = ft.payId;
                            ft.Dispose();
                            // payWay and payId are cleared only after Pay returns, so Pay still
                            // sees "502" and the payId from the dialog.
                            this.Pay();
                            payWay = "100";
                            payId = string.Empty;
                        }
                        else
                        {
                            // On a failed or cancelled scan, payWay falls back to "100" and the
                            // receipt-times flag is cleared; payId is left as it was on this path.
                            MessageBoxEx.Show("威支付支付失败,转为现金付款！", "", false);
                            payWay = "100";

                            isCheckPosReceiptTimes = false;

                            ft.Dispose();
                            isListen = true;
                            // Blocks the form's thread for one second after listening is turned
                            // back on, before control returns to the cashier.
                            Thread.Sleep(1000);
                        }
                    }
                    else
                    {
                        // Vpay fills tmpPayable and payId through its ref parameters, so Pay,
                        // called on success, uses the values it wrote.
                        Result result = this.Vpay(operDate, slAmt, ref tmpPayable, ref payId);
                        if (result.bResult)
                        {
                            this.Pay();
                            payWay = "100";
                            payId = string.Empty;
                        }
                        else
                        {
                            MessageBoxEx.Show("威支付支付失败,转为现金付款！", "", false);
                            payWay = "100";
                            isCheckPosReceiptTimes = false;
                            isListen = true;
                            Thread.Sleep(1000);
                        }
                    }
                    #endregion
                }

            }
            catch (Exception ex)
            {
                // Any exception in the flow, including one thrown by Pay, ends here: listening is
                // restored, payId and payWay are reset, and the exception is logged.
                isListen = true;
                MessageBoxEx.Show("威支付付款出现异常，转为现金付款！", "", false);

                payId = string.Empty;
                payWay = "100";
                MILELOR.Utility.Log.WriteLog(typeof(FrmPay), ex);
            }
        }
        #endregion

        #region 三方支付付款
        /// <summary>
        /// Same flow as btnBWPay_Click but with payWay "503" and no scan-dialog branch: the charge
        /// always goes through Vpay.
        /// </summary>
        private void btnSFPay_Click(object sender, EventArgs e)
        {
            try
            {
                #region 付款初始
                foreach (Control ctl in pnlPayType.Controls)
                {
                    if (ctl is Bntex)
                    {
                        ctl.BackgroundImage = null;
                    }
                }
                foreach (Control ctl in pnlBankCard.Controls)
                {
                    ((UBankCard)ctl).Checked = false;
                }

                isListen = false;
                #endregion
                decimal slAmt;
                slAmt = UtilityHandler.ToDecimal(lblDais.Text);
                // Unlike the "502" handler, any amount of zero or below is replaced by payable,
                // even on a return with a negative amount due; for example a label of -20 with
                // payable 80 gives 80.
                if (slAmt <= 0) slAmt = payable;

                payWay = "503";
                #region 三方支付退货
                // A return with retsys_val "1" is refunded through VPayRetrun with "503", which
                // also picks the refund title.
                if (sellWay == SellWay.退货 && SysPara.retsys_val == "1")
                {
                    VPayRetrun(slAmt, "503");
                    return;
                }
                #endregion
                else
                {
                    #region 是否启用收款金额大于应收金额提示选择框
                    if (slAmt <= 0)
                    {
                        //三方支付
                        payWay = "100";
                        payId = string.Empty;

                        MessageBoxEx.Show(this, "三方支付，付款金额必须大于零！", "", false);
                        return;
                    }
                    //是否启用收款提示框
                    if (BizSystem.GetValue("vpaynotyfamt", false) == "0")
                    {//启用
                        // Here the dialog's properties are set after construction, and
                        // isCheckPosReceiptTimes is cleared inside the using block; the OK/Yes and
                        // posReceiptTimes rules that follow match the "502" handler.
                        using (FrmVPayPrice frm = new FrmVPayPrice())
                        {
                            isCheckPosReceiptTimes = false;
                            frm.Price = slAmt;
                            frm.TopMost = true;
                            frm.StartPosition = FormStartPosition.CenterScreen;

                            DialogResult dr = frm.ShowDialog();
                            if (dr == DialogResult.OK || dr == DialogResult.Yes)
                            {
                                if (slAmt != frm.Price)
                                {
                                    //检查是否允许会员多次收取差额 0:不允许 1:允许  2:一次收取 3:多次收取
                                    string pt = BizSystem.GetValue("posReceiptTimes", false);
                                    if (pt == "0")
                                    {
                                        payWay = "100";
                                        payId = string.Empty;
                                        MessageBoxEx.Show("付款金额不能小于应付金额", "", false);
                                        return;
                                    }
                                    else if (pt == "2" && !isPickUpOrder)
                                    {
                                        DialogResult drs = MessageBoxEx.Show(this, "多次收款,是否继续？", MessageBoxButtons.YesNo,
                                                            MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                                        if (drs == DialogResult.No || drs == DialogResult.Cancel)
                                        {
                                            payWay = "100";
                                            payId = string.Empty;
                                            return;
                                        }
                                        isCheckPosReceiptTimes = true;
                                    }
                                }

                                //支付金额输入值
                                slAmt = frm.Price;
                            }
                            else
                            {
                                payWay = "100";
                                payId = string.Empty;
                                return;
                            }
                        }
                    }
                    #endregion

                    #region 三方支付

                    // There is no vpay_lib check here: Vpay writes tmpPayable and payId by ref,
                    // and Pay runs only when result.bResult is true.
                    Result result = Vpay(operDate, slAmt, ref tmpPayable, ref payId);
                    if (result.bResult)
                    {
                        this.Pay();
                        payWay = "100";
                        payId = string.Empty;
                    }
                    else
                    {
                        MessageBoxEx.Show("三方支付支付失败,转为现金付款！", "", false);
                        payWay = "100";
                        isCheckPosReceiptTimes = false;
                        isListen = true;
                        Thread.Sleep(1000);
                    }
                    #endregion
                }

            }
            catch (Exception ex)
            {
                // Exception path: listening is restored, payId and payWay are reset, and the error
                // is logged under FrmPay.
                isListen = true;
                MessageBoxEx.Show("三方支付付款出现异常，转为现金付款！", "", false);
                payId = string.Empty;
                payWay = "100";
                MILELOR.Utility.Log.WriteLog(typeof(FrmPay), ex);
            }

        }

        #endregion


        #region 威支付退货
        /// <summary>
        /// 威支付退货
        /// </summary>
        /// <param name="daiShou"></param>
        private void VPayRetrun(decimal daiShou, string payType)
        {
            // Refunds part or all of a return through the wallet that took the original payment.
            // It checks the original sheet's payments first, then refunds through VpayBLL when
            // vpay_lib is "1" or through BizRetGoods.Vpay otherwise, and on success records the
            // refund with Pay.
            try
            {


                // The title goes into every message and log line here; any payType other than
                // "502" gets the second title.
                var title = payType == "502" ? "威支付" : "三方支付";
                #region 原单威支付支付方式
                // Payments are looked up by OrgSheetNo, the original sale, not by the current
                // return sheet; no payments at all rejects the refund in the last else below.
                var payList = BizPay.Select(OrgSheetNo);
                if (payList != null && payList.Count > 0)
                {
                    // A refund is refused when the original order holds any payment made by a
                    // different pay_way, except payments whose pay_type is "04" or "05", which are
                    // ignored in this check.
                    if (payList.FindAll(t => t.pay_way != payType && t.pay_type != "04" && t.pay_type != "05").Count > 0)
                    {
                        //存在与退货支付方式不一致情况，提示出来
                        MessageBoxEx.Show(this, "原订单支付方式包含非" + title + "，不允许使用" + title + "退款！", "", false);
                        //威支付退款结束
                        payWay = "100";
                        payId = string.Empty;
                        return;
                    }

                    // The wallet refund may not exceed what the original order paid through this
                    // payType. For example, original payments of 30 and 20 give 50, so a return of
                    // -45 passes (50 >= 45) and a return of -60 goes to the shortfall message.
                    decimal? vpayAmt = payList.FindAll(j => j.pay_way == payType).Sum(t => t.pay_amt);
                    if (vpayAmt >= System.Math.Abs(daiShou))
                    {

                        #region 退货
                        BizSale BizSale = new BizSale();
                        Result result = new Result();
                        result.bResult = false;
                        var posLog = string.Empty;
                        var vpayRet = string.Empty;
                        result.errMsg = "退货失败";

                        // GetVPayInfo supplies the original transaction (pay_way, order_no,
                        // platorderno, pay_amt) that the refund must point to; null ends in the
                        // refund-failed message without calling any service.
                        var info = BizSale.GetVPayInfo(SysPara.softid, OrgSheetNo);
                        if (info != null)
                        {
                            #region 威支付退款(退货)
                            // The vpay_lib setting chooses between the VpayBLL refund and the
                            // BizRetGoods.Vpay refund, matching the choice made when paying.
                            if (SysPara.vpay_lib == "1")
                            {
                                VPayParam param = new VPayParam();
                                SetupPayInfo spi = BizPay.GetPayInfo();
                                param = new VPayParam();
                                param.aSoftId = "60";
                                param.aVPayId = spi.bwPayNo;
                                string cardStr = string.Format("{0}{1}{2}", "MILELOR", spi.bwPayPwd, "<SALT_PLACEHOLDER>");
                                // The refund key is the MD5 of the three parts joined above, which
                                // include the shop's bwPayPwd from GetPayInfo.
                                param.aVPayKey = DEncrypt.GetMD5(cardStr);

                                param.branchNo = SysPara.BranchNo;
                                param.branchName = BizBranchInfo.GetBranch_name(SysPara.BranchNo);
                                param.posNo = SysPara.Jh;
                                // The amount is sent in whole hundredths as a positive integer;
                                // for example daiShou -12.34 becomes 1234.
                                param.amount = UtilityHandler.ToIntEx(System.Math.Abs(daiShou) * 100);
                                param.operId = SysPara.operId;
                                param.operName = SysPara.operName;
                                param.operDate = DateTimeEx.GetNowLongDate;
                                param.pay_way = info.pay_way;
                                param.orderNo = info.order_no;
                                param.platorderno = info.platorderno;
                                VpayBLL bll = new VpayBLL();
                                WPayResult wresult = bll.VpayRefund(param);
                                // Success needs both bResult and a status of "20" or "21"; any
                                // other status is logged as a failure with wresult.msg and the
                                // payment falls back to payWay "100".
                                if (wresult.bResult && (wresult.status == "20" || wresult.status == "21"))
                                {
                                    #region 记录日志
                                    BizLog.AddLog(new pos_log()
                                    {
                                        oper_type = UtilityHandler.ToStringEx((int)LogType.威支付),
                                        jh_no = SysPara.Jh,
                                        oper_id = SysPara.operId,
                                        oper_date = DateTime.Now,
                                        oper_txt = title + "退款：交易单号" + param.orderNo + ",退款金额：" + System.Math.Abs(daiShou)
                                    });
                                    #endregion
                                    //保存支付信息
                                    tmpPayable = daiShou;
                                    // tmpPayable keeps the negative daiShou of the return, and
                                    // payId is set to a fixed text for partial returns before Pay
                                    // records the refunded line.
                                    payId = title + "部分退货";
                                    this.Pay();
                                    payWay = "100";
                                    payId = string.Empty;
                                }
                                else
                                {
                                    #region 记录日志
                                    BizLog.AddLog(new pos_log()
                                    {
                                        oper_type = UtilityHandler.ToStringEx((int)LogType.威支付),
                                        jh_no = SysPara.Jh,
                                        oper_id = SysPara.operId,
                                        oper_date = DateTime.Now,
                                        oper_txt = title + "退款，失败原因：" + wresult.msg + "交易单号" + param.orderNo + ",退款金额：" + System.Math.Abs(daiShou)
                                    });
                                    #endregion
                                    MILELOR.Utility.Log.WriteLog(typeof(BizRetGoods), title + "退款失败:" + wresult.msg);

                                    result.errMsg = string.Format(title + "退款失败", param.orderNo);
                                    MessageBoxEx.Show(title + "退款失败,转为现金！", "", false);
                                    //威支付退款结束
                                    payWay = "100";
                                    payId = string.Empty;

                                    isCheckPosReceiptTimes = false;
                                    return;
                                }
                                var payName = string.Empty;
                                // Turns the original transaction's pay_way code into the wallet
                                // name for the refund summary line; codes outside "1", "2", "5"
                                // and "6" leave the name empty.
                                if (info.pay_way == "1")
                                {
                                    payName = "微信";
                                }
                                else if (info.pay_way == "2")
                                {
                                    payName = "支付宝";
                                }
                                else if (info.pay_way == "5")
                                {
                                    payName = "翼支付";
                                }
                                else if (info.pay_way == "6") {
                                    payName = "云闪付";
                                }

                                vpayRet += title + "(" + payName + ")退款：" + System.Math.Abs(daiShou) + "\r\n";
                            }

                            #endregion
                            else
                            {

                                #region 旧p3支付退款(退货)
                                // The old route sends the requested refund amount in info.pay_amt
                                // and passes the original paid amount separately as bak_amt.
                                var bak_amt = info.pay_amt;
                                info.pay_amt = System.Math.Abs(daiShou);
                                // BizRetGoods.Vpay receives the payType, so the same call serves
                                // both "502" and "503" refunds.
                                result = BizRetGoods.Vpay(info, DateTimeEx.GetNowLongDate, payType, bak_amt);
                                if (result.bResult)
                                {
                                    // As on the new route, the negative return amount becomes
                                    // tmpPayable and Pay records it before payWay and payId are
                                    // cleared.
                                    tmpPayable = daiShou;
                                    payId = title + "部分退货";
                                    this.Pay();
                                    payWay = "100";
                                    payId = string.Empty;
                                }
                                else
                                {
                                    MessageBoxEx.Show(title + "退款失败,转为现金！" , "", false);
                                    //威支付退款结束
                                    payWay = "100";

                                    isCheckPosReceiptTimes = false;

                                    Thread.Sleep(1000);
                                }

                                #endregion
                            }
                        }
                        else
                        {
                            // No transaction record for the original sheet means nothing can be
                            // refunded, so the cashier is told to take cash.
                            MessageBoxEx.Show(title + "退款失败,转为现金！", "", false);
                            payWay = "100";
                            payId = string.Empty;
                        }

                        #endregion

                    }
                    else
                    {
                        // Reached when the original wallet payments sum to less than the refund
                        // asked for.
                        MessageBoxEx.Show(this, "原订单支付金额不足，请检查!", "", false);
                        //威支付退款结束
                        payWay = "100";
                        payId = string.Empty;
                        return;
                    }
                }
                else
                {
                    // Reached when BizPay.Select returns null or an empty list for the original
                    // sheet.
                    MessageBoxEx.Show(this, "未查询到" + title + "支付订单，不允许使用" + title + "支付退款！", "", false);
                    //威支付退款结束
                    payWay = "100";
                    payId = string.Empty;
                    return;
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Any exception in the refund resets payWay and payId and is logged; unlike the
                // pay handlers, isListen is not touched here.
                MessageBoxEx.Show("退款出现异常，转为现金！", "", false);
                payWay = "100";
                payId = string.Empty;
                MILELOR.Utility.Log.WriteLog(typeof(FrmPay), ex);
            }
        }

        #endregion

        #region 礼券
        /// <summary>
        /// iPageIndex starts at 1, and iPageSize is used as the last page index, so paging forward
        /// stops on that page.
        /// </summary>
        private void btnSubItemNextPage_Click(object sender, EventArgs e)
        {
            // With iPageIndex 3 and iPageSize 3 the click does nothing; otherwise the index moves
            // forward and SetButtonView redraws the buttons.
            if (iPageIndex >= iPageSize) return;
            iPageIndex++;
            SetButtonView();
        }

        private void btnSubItemUpPage_Click(object sender, EventArgs e)
        {
            // Page 1 is the lower bound, so paging back from the first page does nothing.
            if (iPageIndex == 1) return;
            iPageIndex--;
            SetButtonView();
        }
        #endregion

        #region 购物券取消操作
        private void pnlTop_MouseDown(object sender, MouseEventArgs e)
        {
        }

        #endregion

        #region 购物券支付
        /// <summary>
        /// Pays with gift tokens: tokens already used in this order are taken out of the offered
        /// list, FrmShoppingToken picks one, and the chosen token is recorded in checkTokenList
        /// before Pay runs with payWay "101".
        /// </summary>
        private void btnToken_Click(object sender, EventArgs e)
        {
            try
            {
                #region 付款初始
                foreach (Control ctl in pnlPayType.Controls)
                {
                    if (ctl is Bntex)
                    {
                        ctl.BackgroundImage = null;
                    }
                }
                foreach (Control ctl in pnlBankCard.Controls)
                {
                    ((UBankCard)ctl).Checked = false;
                }
                isListen = false;
                #endregion

                decimal slAmt;
                slAmt = UtilityHandler.ToDecimal(lblDais.Text);
                if (slAmt <= 0) slAmt = payable;

                if (slAmt <= 0)
                {
                    //购物券支付
                    payWay = "100";
                    payId = string.Empty;
                    MessageBoxEx.Show(this, "礼券支付，付款金额必须大于零！", "", false);

                    return;
                }

                #region 清除已选购物券
                // Each id in tokenList is matched against both card_id and cp_barcode, and the
                // first match is removed from retlist so the dialog cannot offer an already
                // applied token again.
                if (tokenList.Count > 0 && retlist != null && retlist.Count > 0)
                {
                    foreach (string cardid in tokenList)
                    {
                        vip_tokenResult ret = retlist.Where(t => t.card_id == cardid || t.cp_barcode == cardid).FirstOrDefault();
                        if (ret != null)
                        {
                            retlist.Remove(ret);
                        }
                    }
                }
                #endregion

                // payWay is set to "101" only after the amount check, so a refused amount leaves
                // it at "100".
                payWay = "101";
                FrmShoppingToken frm = new FrmShoppingToken(vipInfo, retlist, tokenList, SaleDetail);
                frm.orderAmt = slAmt;
                frm.checkTokenList = checkTokenList;
                // On OK the dialog provides tokenNo and chgAmt; tokenNo is also copied into cardNo
                // and the member number into vip_no_history before Pay.
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    tokenNo = frm.tokenNo;
                    tmpPayable = frm.chgAmt;
                    cardNo = tokenNo;
                    vip_no_history = vipInfo?.vip_no;

                    isSync = false;

                    // When the chosen token is not in retlist (for example, entered by hand), the
                    // dialog's own token object is recorded if it exists; otherwise the matching
                    // retlist entry is recorded.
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
                    // cardNo and tokenNo are cleared only after Pay, which runs with them still
                    // set.
                    this.Pay();
                    payWay = "100";
                    cardNo = string.Empty;
                    tokenNo = string.Empty;
                }
                else
                {
                    payWay = "100";
                    cardNo = string.Empty;
                    tokenNo = string.Empty;
                    isListen = true;
                }
                // The token dialog is disposed on both outcomes, after its values have been read.
                frm.Dispose();
            }
            catch (Exception ex)
            {
                isListen = true;
                MessageBoxEx.Show("礼券支付出现异常，转为现金付款！", "", false);
                cardNo = string.Empty;
                payWay = "100";
                MILELOR.Utility.Log.WriteLog(typeof(FrmPay), ex);
            }
        }

        #endregion

        #region 会员欠款支付
        /// <summary>
        /// Pays part of the order as member credit with payWay "102": VipDebtCertain checks the
        /// member and fetches their current debt, FrmVipDebt takes the amount, and Pay records it.
        /// </summary>
        private void btnvipDebt_Click(object sender, EventArgs e)
        {
            try
            {
                #region 付款初始
                foreach (Control ctl in pnlPayType.Controls)
                {
                    if (ctl is Bntex)
                    {
                        ctl.BackgroundImage = null;
                    }
                }
                foreach (Control ctl in pnlBankCard.Controls)
                {
                    ((UBankCard)ctl).Checked = false;
                }
                isListen = false;
                #endregion

                decimal slAmt;
                slAmt = UtilityHandler.ToDecimal(lblDais.Text);
                if (slAmt <= 0) slAmt = payable;

                if (slAmt <= 0)
                {
                    //会员欠款支付
                    payWay = "100";
                    payId = string.Empty;
                    MessageBoxEx.Show(this, "会员欠款，金额必须大于零！", "", false);
                    return;
                }

                decimal alDebt;
                // A failed check returns at once; VipDebtCertain has already shown the reason, and
                // payWay has not been changed yet.
                bool Certain = VipDebtCertain(out alDebt);
                if (!Certain) return;
                payWay = "102";
                FrmVipDebt frm = new FrmVipDebt(vipInfo);
                frm.orderAmt = slAmt;
                frm.alDebt = alDebt;
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    // DebtCount counts credit payments in this order, and VipDebtCertain refuses a
                    // second one while it is above zero.
                    DebtCount++;
                    tmpPayable = frm.chgAmt;
                    cardNo = vipInfo.vip_no;
                    vip_no_history = vipInfo?.vip_no;
                    isSync = false;
                    this.Pay();
                    payWay = "100";
                    cardNo = string.Empty;

                }
                else
                {
                    //只有在传入了vipinfo的情况下才能进行判断，留的空间
                    if (vipInfo != null && vipInfo.is_spare == "1" && ((vipInfo.spare_amt - vipInfo.least_amt) > 0 || sellWay == SellWay.退货))
                    {
                        // Cancelling the credit dialog with a member who has stored value
                        // (is_spare "1") and either spare_amt above least_amt or a return in
                        // progress hands over to the stored-value payment handler; otherwise the
                        // payment is reset.
                        bntVipPay_Click(null, null);
                    }
                    else
                    {
                        payWay = "100";
                        cardNo = string.Empty;
                    }
                    isListen = true;
                }
                frm.Dispose();
            }
            catch (Exception ex)
            {
                isListen = true;
                MessageBoxEx.Show("会员欠款支付出现异常，转为现金付款！", "", false);
                cardNo = string.Empty;
                payWay = "100";
                MILELOR.Utility.Log.WriteLog(typeof(FrmPay), ex);
            }
        }

        /// <summary>
        /// Checks, in order, that a member is loaded, that can_credit is not "0", that credit_amt
        /// is above zero, and that no credit payment was taken in this order; the first failing
        /// check shows its message and returns false.
        /// </summary>
        private bool VipDebtCertain(out decimal alDebt)
        {
            bool result = false;
            alDebt = 0;
            if (vipInfo == null)
            {
                MessageBoxEx.Show(this, "会员信息为空,不允许会员欠款支付!", "", false);
                return result;
            }
            if (vipInfo.can_credit == "0")
            {
                MessageBoxEx.Show(this, "当前会员不允许欠款支付!", "", false);
                return result;
            }
            if (vipInfo.credit_amt <= 0)
            {
                MessageBoxEx.Show(this, "当前会员信誉额度不足，不允许会员欠款支付!", "", false);
                return result;
            }
            // This limit applies only while DebtCount stays above zero, so one member credit
            // payment is allowed per order.
            if (DebtCount > 0)
            {
                MessageBoxEx.Show(this, "一个订单不允许多次会员欠款", "", false);
                return result;
            }

            BizVipInfo bll = new BizVipInfo();
            rp_vipdebtParam param = new rp_vipdebtParam();
            param.softid = UtilityHandler.ToIntEx(SysPara.softid);
            param.vip_no = vipInfo.vip_no;
            // The member's outstanding debt is fetched from the service by softid and vip_no; only
            // a successful call returns true.
            var v = bll.SelectVipDebt(param);
            if (v.bResult)
            {
                // oResult is converted to decimal and passed to FrmVipDebt as alDebt; a failed
                // query returns false and shows errMsg.
                alDebt = UtilityHandler.ToDecimal(v.oResult);
                return result = true;
            }
            else
            {
                MessageBoxEx.Show("会员欠款失败:可能服务查询失败", "错误代码" + v.errMsg, false);
                return result;
            }
        }
        #endregion

        #region 手动抹零
        /// <summary>
        /// Applies a manual round-off after the "AW" permission check, once to open the dialog and
        /// again with the amount, then adjusts payable and calls Pay(true).
        /// </summary>
        private void btnML_Click(object sender, EventArgs e)
        {
            isListen = false;

            // Cancelling either authorization returns without restoring isListen, which was turned
            // off above.
            bool result = AuthOper.Authorized("AW");
            if (!result)
            {
                return;
            }
            FrmItemEdit frm = new FrmItemEdit(OperType.金额, mlAmt)
            {
                TopMost = true,
                StartPosition = FormStartPosition.CenterScreen,
                Text = "抹零金额"
            };
            if (frm.ShowDialog() == DialogResult.Yes)
            {
                decimal ml = frm.Result;
                // On a return the entered amount is negated, so the round-off takes the same sign
                // as the negative amounts of a return.
                if (sellWay == SellWay.退货) ml = -frm.Result;
                // The second authorization gets the size of the amount, so the permission can be
                // limited by amount.
                bool authResult = AuthOper.Authorized("AW", Math.Abs(ml));
                if (!authResult)
                {
                    return;
                }
                // The round-off plus what is already paid must stay below payable. For example,
                // with payable 100 and paid 90, a round-off of 10 gives 0 and is refused, while
                // 9.99 passes.
                if (Math.Abs(ml) + Math.Abs(paid) - Math.Abs(payable) >= 0)
                {
                    MessageBoxEx.Show(this, "手动抹零金额不能大于等于待支付金额", "", true);
                    return;
                }
                else
                {
                    // An amount of 0 is logged as cancelling the manual round-off; any other
                    // amount is logged with its value.
                    if (ml == 0)
                    {
                        BizLog.AddLog(new pos_log
                        {
                            oper_type = UtilityHandler.ToStringEx((int)LogType.手工抹零),
                            sheet_no = SheetNo,
                            oper_txt = "取消手动抹零"
                        });
                    }
                    else
                    {
                        BizLog.AddLog(new pos_log
                        {
                            oper_type = UtilityHandler.ToStringEx((int)LogType.手工抹零),
                            sheet_no = SheetNo,
                            oper_txt = string.Format("手动抹零：{0}", UtilityHandler.ToStringEx(ml))
                        });
                    }
                    payWay = "100";
                    // The shown rounding total is roundAmt plus the new manual amount.
                    lblRoundAmt.Text = UtilityHandler.TryMath(roundAmt + ml);
                    tmpPayable = ml;
                    // payable first gets back the previous value mlAmt and then loses the new one.
                    // For example, payable 99.5 with mlAmt 0.5 and a new ml of 0.8 becomes 99.5 +
                    // (0.5 - 0.8) = 99.2.
                    this.payable += (mlAmt - tmpPayable);
                    this.uTotalAmt.sale_amt = UtilityHandler.TryMath(payable);
                    // Pay is called with true here, unlike the other handlers, after tmpPayable
                    // has been set to the round-off amount.
                    this.Pay(true);
                }
            }
            else
            {
                payWay = "100";
                isListen = true;
            }
        }

        #endregion

        /// <summary>
        /// Runs on every close, whatever the payment outcome, so the amount ShowZLAmt displays is
        /// set to zero before the form goes away.
        /// </summary>
        private void FrmPay_FormClosing(object sender, FormClosingEventArgs e)
        {

            ShowZLAmt("0.00");
        }

        private void timer1_Tick(object sender, EventArgs e)
        {

        }
    }
}
