/*
 * Runs the two scan-to-pay tenders of the payment form, "502" (named 威支付) and "503" (named 三方支付),
 * and the refund path for them. BWPay and SFPay work out the amount, may let the cashier edit it,
 * then either call Vpay, which builds a VPayParam through GetVPayParam and SetGoodsDetail and
 * sends it through VPayController, or use a PayResultNew the caller passes in. A success stores a
 * pos_t_vpay_sheet record, writes logs and hands off to Pay(false). Failures show a message and
 * reset payWay to "100", which the messages call switching to cash. Shared fields carry state:
 * Vpay and GetVPayParam read payWay, and payId, tmpPayable and vpayType carry the result to Pay.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Pay.Model;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Pub.Common;
using MILELOR.Cloud.POS.Pay.WPay;
using MILELOR.Utility;
using MILELOR.Pay;
using System.Threading;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Pay.WPayNew;
using logOperType = MILELOR.Cloud.POS.Model.LogType;
namespace MILELOR.Cloud.POS
{
    public partial class FrmPayNew : FrmBaseNew
    {
        #region BW支付

        /// <summary>
        /// 威支付/第三方  付款
        /// </summary>
        /// <param name="payResult">不为Null 表示 直接用指定付款信息付款</param>
        private void BWPay(MILELOR.Pay.Model.PayResultNew payResult = null)
        {
            // Declared outside the try so the finally block can tell whether sheet rounding was
            // started and must be ended.
            bool isRound = false;
            try
            {
                #region str
                // payWay is set before anything else because GetVPayParam and VPayRetrun read it
                // to choose the tender name and interface type.
                payWay = "502";

                decimal daishou = Utils.ToDecimal(lblDais.Text);
                if (daishou <= 0)
                    daishou = payable;
                isRound = IsSheetRoundStart();
                // The amount actually used comes from GetDaiShouAmt with the rounding flag, and is
                // written back to the label so the cashier sees the figure being charged.
                daishou = GetDaiShouAmt(isRound);

                lblDais.Text = Utils.ToStringEx(daishou);
                // With this sale mode and the RetMoenyToSheet setting on "1", the amount is handed
                // to VPayRetrun and no new charge is made.
                if (sellWay == MILELOR.Cloud.POS.Model.SellWay.POSSale)
                {
                    if (MILELOR.Cloud.POS.BLL.BizLocalSystem.RetMoenyToSheet == "1")//退货原路返回
                    {

                        VPayRetrun(daishou, payWay);
                        return;
                    }
                }
                // Checked after rounding, so a zero or negative amount stops here before any
                // dialog or payment call.
                if (daishou <= 0)
                {
                    MessageBoxEx.Show(this, "威支付，付款金额必须大于零！");
                    payWay = "100";
                    payId = string.Empty;
                    SetpayWay(payWay);
                    return;
                }
                // The edit dialog is only offered for a fresh payment; when a ready PayResultNew
                // is passed in, its amount is taken as is.
                if (BizSystem.GetValue(SysIds.vpaynotyfamt) == "0" && payResult == null)//允许修改付款金额
                {

                    // Cleared first so the multiple-receipts flag is only true when the cashier
                    // confirms it in this dialog.
                    isCheckPosReceiptTimes = false;
                    using (FrmVPayPrice dlg = new FrmVPayPrice())
                    {
                        dlg.Price = daishou;
                        dlg.TopMost = true;
                        dlg.StartPosition = FormStartPosition.CenterScreen;
                        if (Utils.DialogResultIsOK(dlg.ShowDialog()))
                        {
                            // An unchanged amount skips the posReceiptTimes checks. A changed one
                            // is refused on "0", needs confirmation on "2" for orders that are not
                            // pick-up orders, and is accepted without a prompt for any other
                            // value.
                            if (daishou != dlg.Price)
                            {
                                string posReceiptTimes = BizSystem.GetValue(SysIds.posReceiptTimes);
                                if (posReceiptTimes == "0")
                                {
                                    MessageBoxEx.Show("付款金额不能小于应付金额");
                                    payWay = "100";
                                    SetpayWay(payWay);
                                    payId = string.Empty;
                                    return;
                                }
                                else
                                {
                                    if (posReceiptTimes == "2" && !isPickUpOrder)
                                    {
                                        if (Utils.DialogResultIsCancel(MessageBoxEx.ShowQuestion(this, "多次收款,是否继续？")))
                                        {
                                            payWay = "100";
                                            SetpayWay("502");
                                            payId = string.Empty;
                                            return;
                                        }
                                        else
                                        {
                                            isCheckPosReceiptTimes = true;
                                        }
                                    }
                                }
                            }
                            // Reached on OK whether or not the amount changed, so the dialog price
                            // replaces the computed amount.
                            daishou = dlg.Price;

                        }
                        else
                        {
                            // Cancelling the dialog abandons this tender and restores the "100"
                            // way.
                            payWay = "100";
                            SetpayWay(payWay);
                            payId = string.Empty;
                            return;
                        }
                    }
                }
                #endregion
                // Set again before the payment call because the dialog branch runs SetpayWay,
                // which Vpay and GetVPayParam then rely on through payWay.
                payWay = "502";

                if (payResult == null)
                {
                    #region
                    // tmpPayable and payId are form fields passed by reference, so Vpay fills in
                    // the charged amount and the transaction label that Pay(false) then uses.
                    Result res = Vpay(operDate, daishou, ref tmpPayable, ref payId);
                    if (res.bResult)
                    {
                        // After Pay(false) the tender fields are cleared so the next payment
                        // starts from the "100" way with no transaction label or vpay type.
                        Pay(false);
                        payWay = "100";
                        SetpayWay(payWay);
                        payId = string.Empty;
                        vpayType = string.Empty;

                    }
                    else
                    {
                        // On failure the pay logs recorded for this way are cancelled before
                        // falling back, and the main thread pauses half a second before returning.
                        CancelPayLogs(payWay);
                        MessageBoxEx.Show("威支付支付失败,转为现金付款！" + Environment.NewLine + "失败原因：" + res.errMsg);
                        payWay = "100";
                        SetpayWay(payWay);
                        isCheckPosReceiptTimes = false;
                        Thread.Sleep(500);
                    }
                    #endregion
                }
                else
                {
                    // pay_amt is in cents, e.g. 1234 becomes 12.34. intf_type 1 labels the
                    // transaction 第三方支付 and any other value 威支付, matching the label Vpay builds.
                    tmpPayable = Utils.ToDecimal(payResult.pay_amt) / 100.0M;
                    string wPayType = payResult.intf_type == 1 ? "第三方支付(" + payResult.pay_type_name + ")" : "威支付(" + payResult.pay_type_name + ")";
                    payId = wPayType + "交易单号" + payResult.order_no;

                    Pay(false);
                    payWay = "100";
                    SetpayWay(payWay);
                    payId = string.Empty;
                    vpayType = string.Empty;
                    payResult = null;// 清空
                }
                // Cleared on both the success and the failure path of the payment call so a
                // scanned code is not reused by the next attempt.
                ScanBarcode = string.Empty;
            }
            catch (Exception ex)
            {
                // Any exception in the flow falls back to "100" and is written to the log;
                // vpayType is cleared too so no stale type reaches a later Pay call.
                MessageBoxEx.Show("威支付付款出现异常，转为现金付款！" + Environment.NewLine +
                    "失败原因：" + ex.Message);
                payId = string.Empty;
                payWay = "100";
                SetpayWay(payWay);
                Log.WriteLog(typeof(FrmPayNew), ex);
                vpayType = string.Empty;
            }
            finally
            {
                // Rounding is only ended when it was started in this call and paid equals
                // payedAmt; otherwise the sheet stays in its rounding state.
                if (isRound && (paid == payedAmt))
                {
                    IsSheetRoundEnd(false);
                }
            }
        }

        
        /// <summary>
        /// Click handler for the "502" tender. When isOnCLickXZB is set it only resets the way to
        /// "100" and makes no payment.
        /// </summary>
        private void btnBWPay_Click(object sender, EventArgs e)
        {
            try
            {
                if (isOnCLickXZB)
                {
                    SetpayWay("100");
                    return;
                }
                BWPay();
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show("威支付付款出现异常，转为现金付款！" + Environment.NewLine +
                   "失败原因：" + ex.Message);
                payId = string.Empty;
                payWay = "100";
                Log.WriteLog(typeof(FrmPayNew), ex);
                vpayType = string.Empty;
                SetpayWay(payWay);
                                   
            }
        }

        /// <summary>
        /// Same flow as BWPay for the "503" tender, which GetVPayParam sends with intf_type 1. On
        /// success vpayType is left as set by Vpay, and the catch block does not clear it.
        /// </summary>
        private void SFPay(MILELOR.Pay.Model.PayResultNew payResult = null)
        {
            bool IsRound = false;
            try
            {
                #region str
                // Set first because VPayRetrun and, later, GetVPayParam branch on payWay.
                payWay = "503";

                decimal daishou = Utils.ToDecimal(lblDais.Text);
                if (daishou <= 0)
                    daishou = payable;

                IsRound = IsSheetRoundStart();
                // The amount comes from GetDaiShouAmt with the rounding flag; the label is then
                // updated to show it.
                daishou = GetDaiShouAmt(IsRound);

                lblDais.Text = Utils.ToStringEx(daishou);
                if (sellWay == MILELOR.Cloud.POS.Model.SellWay.POSSale)
                {
                    if (MILELOR.Cloud.POS.BLL.BizLocalSystem.RetMoenyToSheet == "1")//退货原路返回
                    {

                        VPayRetrun(daishou, payWay);
                        return;
                    }
                }
                if (daishou <= 0)
                {
                    MessageBoxEx.Show(this, "三方支付，付款金额必须大于零！");
                    payWay = "100";
                    SetpayWay(payWay);
                    payId = string.Empty;
                    return;
                }
                // Only a fresh payment gets the edit dialog; a passed-in PayResultNew keeps its
                // own amount.
                if (BizSystem.GetValue(SysIds.vpaynotyfamt) == "0" && payResult == null)//允许修改付款金额
                {
                    using (FrmVPayPrice dlg = new FrmVPayPrice())
                    {
                        isCheckPosReceiptTimes = false;
                        dlg.Price = daishou;
                        dlg.TopMost = true;
                        dlg.StartPosition = FormStartPosition.CenterScreen;
                        if (Utils.DialogResultIsOK(dlg.ShowDialog()))
                        {
                            if (daishou != dlg.Price)
                            {
                                // Same rule as the "502" path: "0" refuses a changed amount, "2"
                                // asks to confirm multiple receipts unless this is a pick-up
                                // order, other values accept the change.
                                string posReceiptTimes = BizSystem.GetValue(SysIds.posReceiptTimes);
                                if (posReceiptTimes == "0")
                                {
                                    payWay = "100";
                                    SetpayWay(payWay);
                                    payId = string.Empty;
                                    MessageBoxEx.Show("付款金额不能小于应付金额");
                                    return;
                                }
                                else
                                {
                                    if (posReceiptTimes == "2" && !isPickUpOrder)
                                    {
                                        if (Utils.DialogResultIsCancel(MessageBoxEx.ShowQuestion(this, "多次收款,是否继续？")))
                                        {
                                            payWay = "100";
                                            SetpayWay(payWay);
                                            payId = string.Empty;
                                            return;
                                        }
                                        else
                                        {
                                            isCheckPosReceiptTimes = true;
                                        }
                                    }
                                }
                            }
                            daishou = dlg.Price;

                        }
                        else
                        {
                            payWay = "100";
                            SetpayWay(payWay);
                            payId = string.Empty;
                            return;
                        }
                    }
                }
                #endregion
                payWay = "503";

                if (payResult == null)
                {
                    // tmpPayable and payId are passed by reference so Vpay writes the charged
                    // amount and transaction label straight into the form fields.
                    Result res = Vpay(operDate, daishou, ref tmpPayable, ref payId);
                    if (res.bResult)
                    {
                        Pay(false);
                        payWay = "100";
                        SetpayWay("503");
                        payId = string.Empty;


                    }
                    else
                    {
                        CancelPayLogs(payWay);
                        MessageBoxEx.Show("三方支付支付失败,转为现金付款！" + Environment.NewLine + "失败原因：" + res.errMsg);
                        payWay = "100";
                        SetpayWay(payWay);
                        isCheckPosReceiptTimes = false;
                        Thread.Sleep(500);
                    }
                }
                else
                {
                    // pay_amt is in cents, so 500 becomes 5.00, and the label follows intf_type as
                    // in Vpay.
                    tmpPayable = Utils.ToDecimal(payResult.pay_amt) / 100.0M;
                    string wPayType = payResult.intf_type == 1 ? "第三方支付(" + payResult.pay_type_name + ")" : "威支付(" + payResult.pay_type_name + ")";
                    payId = wPayType + "交易单号" + payResult.order_no;
                    Pay(false);
                    payWay = "100";
                    SetpayWay(payWay);
                    payId = string.Empty;
                    payResult = null;// 清空
                }
                ScanBarcode = string.Empty;
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show("三方支付付款出现异常，转为现金付款！" + Environment.NewLine +
                     "失败原因：" + ex.Message);
                payId = string.Empty;
                payWay = "100";
                SetpayWay(payWay);
                Log.WriteLog(typeof(FrmPayNew), ex);
            }
            finally
            {
                // Ends rounding only when this call started it and paid equals payedAmt.
                if (IsRound && (paid == payedAmt))
                {
                    IsSheetRoundEnd(false);
                }
            }
        }

        /// <summary>
        /// Click handler for the "503" tender; isOnCLickXZB makes it only reset the way to "100".
        /// </summary>
        private void btnSFPay_Click(object sender, EventArgs e)
        {
            try
            {
                if (isOnCLickXZB)
                {
                    SetpayWay("100");
                    return;
                }
                SFPay();
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show("三方支付付款出现异常，转为现金付款！" + Environment.NewLine +
                     "失败原因：" + ex.Message);
                payId = string.Empty;
                payWay = "100";
                SetpayWay(payWay);
                Log.WriteLog(typeof(FrmPayNew), ex);
            }
        }

        /// <summary>
        /// Refunds through the same tender the original sheet used. It checks the original sheet's
        /// pay lines and the stored vpay record, then calls BizRetGoods.Vpay and on success hands
        /// the negative amount to Pay(false).
        /// </summary>
        private void VPayRetrun(decimal daiShou, string payType) //2016-11-24 退款需要判断所退款订单是否通过威支付付款
        {

            try
            {
                // "502" is named 威支付 and any other payType 三方支付 in the messages.
                string payName = payType == "502" ? "威支付" : "三方支付";
                // Pay lines for the original sheet are read locally first; only when none are
                // found is the online copy queried, and errors from that lookup are ignored.
                List<pos_pay> lstDetailPays = MILELOR.Cloud.POS.BLL.BizPay.Select(OrgSheetNo);
                if (lstDetailPays == null || lstDetailPays.Count == 0)
                {
                    try
                    {
                        BizResultPlus<pos_pay> posPayR = bizSale.GetOnLinepospay(OrgSheetNo);
                        if (posPayR.bResult)
                        {
                            lstDetailPays = posPayR.Lst;
                        }
                    }
                    catch
                    { }
                }

                if (lstDetailPays != null && lstDetailPays.Count > 0)
                {
                    // Refused when any original pay line uses another pay_way, unless its pay_type
                    // is "04" or "05", which this check lets through.
                    if (lstDetailPays.FindAll(t => (t.pay_way != payType && t.pay_type != "04" && t.pay_type != "05")).Count > 0)
                    {
                        MessageBoxEx.Show(this, "原订单支付方式包含非" + payName + "，不允许使用" + payName + "退款！");
                        payWay = "100";
                        payId = string.Empty;
                        return;

                    }
                    // Sums only the lines paid with this way; the refund must not exceed it. E.g.
                    // lines of 30 and 20 give 50, so a daiShou of -45 (45 after Math.Abs) passes.
                    decimal? totalAmt = lstDetailPays.FindAll(j => j.pay_way == payType).Sum(t => t.pay_amt);
                    decimal tmpPay = Math.Abs(daiShou);
                    if (totalAmt >= tmpPay)
                    {
                        BizSale bizSales = new BizSale();
                        Result result = new Result();
                        result.bResult = false;
                        result.errMsg = "退货失败";
                        pos_t_vpay_sheet vpay = bizSales.GetVPayInfo(SysPara.softid, OrgSheetNo);
                        // A local record with a missing or blank flow_no is treated as absent and
                        // replaced by the first online record, if any.
                        if (vpay == null || string.IsNullOrEmpty(vpay.flow_no) || vpay.flow_no.Trim() == "")
                        {
                            try
                            {
                                BizResultPlus<pos_t_vpay_sheet> vpayR = bizSales.GetOnLineVpaySheet(OrgSheetNo);
                                if (vpayR.bResult)
                                {

                                    List<pos_t_vpay_sheet> lstVpay = vpayR.Lst;
                                    vpay = lstVpay != null ? lstVpay.FirstOrDefault() : null;
                                }
                            }
                            catch (Exception ex)
                            {
                                Log.WriteLog(typeof(FrmPayNew), ex);
                            }
                        }
                        if (vpay != null)
                        {
                            // The original amount is kept and passed alongside the record, whose
                            // pay_amt is overwritten with the refund amount before the call.
                            decimal? payAmt = vpay.pay_amt;//设置退货前的付款金额
                            vpay.pay_amt = Math.Abs(daiShou);
                            result = MILELOR.Cloud.POS.BLL.BizRetGoods.Vpay(vpay, DateTimeEx.GetNowLongDate, payType, SheetNo, payAmt);
                            if (result.bResult)
                            {
                                // On success tmpPayable gets the signed daiShou, so the refund
                                // reaches Pay(false) as a negative figure labelled as a partial
                                // return.
                                vpayType = Utils.ToStringEx(result.oResult);
                                tmpPayable = daiShou;
                                payId = payName + "部分退货";
                                Pay(false);
                                payWay = "100";
                                payId = string.Empty;
                                vpayType = string.Empty;
                            }
                            else
                            {
                                // A failed refund falls back to "100" without calling SetpayWay
                                // and pauses the main thread half a second.
                                MessageBoxEx.Show(payName + "退款失败,转为现金！");
                                payWay = "100";
                                isCheckPosReceiptTimes = false;
                                Thread.Sleep(500);
                            }
                        }
                        else
                        {
                            MessageBoxEx.Show(payName + "退款失败,转为现金！");
                            payWay = "100";
                            payId = string.Empty;
                        }


                    }
                    else
                    {
                        MessageBoxEx.Show(this, "原订单支付金额不足，请检查!");
                        payWay = "100";
                        payId = string.Empty;
                        return;

                    }

                }
                else
                {
                    // No pay lines found either locally or online, so this tender cannot be used
                    // to refund.
                    MessageBoxEx.Show(this, "未查询到" + payName + "支付订单，不允许使用" + payName + "支付退款！");
                    payWay = "100";
                    payId = string.Empty;
                    return;
                }

            }
            catch (Exception ex)
            {
                // Any exception falls back to "100" and clears payId and vpayType so nothing from
                // the refund attempt remains.
                MessageBoxEx.Show("退款出现异常，转为现金！");
                payWay = "100";
                payId = string.Empty;
                vpayType = string.Empty;
                Log.WriteLog(typeof(FrmPayNew), ex);
            }
        }


        /// <summary>
        /// 调用支付功能付款
        /// 如果失败 会弹出原因
        /// 成功不会提示
        /// 切换成功
        /// </summary>
        /// <returns></returns>
        private Result Vpay(string operDate, decimal vpayAmt, ref decimal tmpPayable, ref string payId)
        {
            // Starts as a failure, so a null reply or an exception returns this result unchanged.
            Result res = new Result();
            res.bResult = false;
            res.errMsg = "第三方支付支付失败";
            try
            {
                
                // The parameters depend on payWay and the current sale lines, so payWay must
                // already be set by the caller.
                VPayParam param = GetVPayParam(operDate, vpayAmt);
                //分版本处理
                VPayController vpayController = new VPayController();
               
                // bwPayVer picks the version of the payment interface; a null result is treated as
                // failure without any log entry.
                MILELOR.Pay.Model.PayResultNew payResult = vpayController.VPayFormRefund(param, SysPara.VPayInfo.bwPayVer);

                if (payResult == null) return res;
                // This log entry is shared by every outcome below; each branch sets its oper_txt
                // before adding it.
                pos_log log = new pos_log { oper_type = Utils.ToStringEx((int)logOperType.付款成功), sheet_no = SheetNo, jh_no = SysPara.Jh, oper_id = SysPara.operId, oper_date = DateTime.Now };
                string payName = payResult.pay_type_name;
                int intfType = param.intf_type;
                string pty = intfType == 1 ? "第三方支付(" + payName + ")" : "威支付(" + payName + ")";
                string flow = payResult.order_no;
                string postStr = string.Format("交易单号：{0},付款码：{1},支付金额：{2}", flow, payResult.pay_code, vpayAmt);
                string retCode = payResult.ret_code;
                string retInfo = payResult.ret_info;
                // ret_code "2" is a manual confirmation by the cashier: it counts as success with
                // the requested amount, but unlike the automatic success no vpay record is stored,
                // no member step runs and vpayType is not set.
                if (retCode == "2")//收银员确认
                {
                    tmpPayable = vpayAmt;
                    payId = pty + "交易单号" + flow;
                    res.bResult = true;
                    res.errMsg = "收银员人工确认成功";
                    log.oper_txt = "收银员人工确认成功：" + postStr;
                    MILELOR.Cloud.POS.BLL.BizLog.AddLog(log);
                    pos_log plog = new pos_log();
                    plog.softid = SysPara.softid;
                    plog.jh_no = SysPara.Jh;
                    plog.oper_type = Utils.ToStringEx((int)logOperType.人工确认);
                    plog.oper_date = DateTime.Now;
                    plog.sheet_no = SheetNo;
                    plog.other_flag = "1";//此Log只记今日数据
                    plog.oper_txt = pty + "交易单号" + flow + ",收银员人工确认成功：" + postStr;
                    MILELOR.Cloud.POS.BLL.BizLog.AddLog(plog);
                    return res;
                }
                else if (retCode == "3")
                {
                    res.bResult = false;
                    res.errMsg = "收银员人工确认失败";
                    log.oper_txt = "收银员人工确认失败：" + postStr;
                    MILELOR.Cloud.POS.BLL.BizLog.AddLog(log);
                    pos_log plog = new pos_log();
                    plog.softid = SysPara.softid;
                    plog.jh_no = SysPara.Jh;
                    plog.oper_type = Utils.ToStringEx((int)logOperType.付款失败);
                    plog.oper_date = DateTime.Now;
                    plog.sheet_no = SheetNo;
                    plog.other_flag = "1";//此Log只记今日数据
                    plog.oper_txt = pty + "交易单号" + flow + ",收银员人工确认失败：" + postStr;
                    MILELOR.Cloud.POS.BLL.BizLog.AddLog(plog);
                    return res;
                }

                // Only ret_code "1" together with pay_status 11 counts as an automatic success;
                // any other pair falls to the failure branch with ret_info as the message.
                if (retCode == "1" && payResult.pay_status == 11)
                {
                    // 成功 此时 已经由威付款 需要切换付款方式
                    int payType = payResult.pay_type;
                    // ticket_apply is parsed as an integer; any value of 1 or more sets the
                    // electronic-ticket flag.
                    isVPayUseElectronTickt = Utils.ToIntEx(payResult.ticket_apply) >= 1;
                    vpayType = Utils.ToStringEx(payType);
                    // Stores the payment record before the form fields are updated; the record
                    // keeps the sheet number in flow_no.
                    DoAddVPayInfo(vpayAmt, payResult);
                    tmpPayable = vpayAmt;
                    res.bResult = true;
                    log.oper_txt = pty + " " + postStr;
                    MILELOR.Cloud.POS.BLL.BizLog.AddLog(log);

                    payId = pty + "交易单号" + flow;
                    // Runs a random timeout check and then the member step, which only acts for
                    // the "502" way.
                    ValidateVPayLastDate();

                    string strOpenId = Utils.ToStringEx(payResult.buyer_id);
                    RegisterVPayVip(strOpenId, payType);

                    return res;
                }
                else
                {
                    // Failure text comes from ret_info, which the caller shows in its fallback
                    // message.
                    res.bResult = false;
                    res.errMsg = retInfo;
                    log.oper_txt = pty + "付款失败:" + retInfo + " " + postStr;
                    MILELOR.Cloud.POS.BLL.BizLog.AddLog(log);
                    pos_log plog = new pos_log();
                    plog.softid = SysPara.softid;
                    plog.jh_no = SysPara.Jh;
                    plog.oper_type = Utils.ToStringEx((int)logOperType.付款失败);
                    plog.oper_date = DateTime.Now;
                    plog.sheet_no = SheetNo;
                    plog.other_flag = "1";//此Log只记今日数据
                    plog.oper_txt = pty + "交易单号" + flow + ",付款失败:" + retInfo + " " + postStr;
                    MILELOR.Cloud.POS.BLL.BizLog.AddLog(plog);
                    return res;
                }
            }
            catch (Exception ex)
            {
                // An exception adds a failure log with the exception message and returns the
                // initial failure result.
                MILELOR.Cloud.POS.BLL.BizLog.AddLog(new pos_log { softid = SysPara.softid, jh_no = SysPara.Jh, oper_type = Utils.ToStringEx((int)logOperType.付款失败), oper_date = DateTime.Now, sheet_no = SheetNo, other_flag = "1", oper_txt = "付款失败,错误:" + ex.Message });
                Log.WriteLog(typeof(FrmPayNew), ex.Message);
                return res;
            }
        }

        /// <summary>
        ///  增加第三方一些信息
        /// </summary>
        private void DoAddVPayInfo(decimal vpayAmt, PayResultNew payResult)
        {
            // Builds the payment record for the current sheet from the reply: order_no, pay_no
            // into platorderno, pay_status, pay_type, tpc_no and transaction_id, with the
            // requested amount, not the amount in the reply.
            pos_t_vpay_sheet t = new pos_t_vpay_sheet();
            t.softid = SysPara.softid;
            t.flow_no = SheetNo;
            t.order_no = payResult.order_no;
            t.platorderno = payResult.pay_no;
            t.status_flag = Utils.ToStringEx(payResult.pay_status);
            t.pay_amt = vpayAmt;
            t.oper_date = DateTimeEx.GetNowLongDate;
            t.pay_way = Utils.ToStringEx(payResult.pay_type);
            t.tpc_no = payResult.tpc_no;

            t.transaction_id = payResult.transaction_id;
            BizSale bizSale = new BizSale();
            bizSale.AddVPayInfo(t);
        }


        #region 获取付款参数
        /// <summary>
        /// 获取威付款参数
        /// </summary>
        /// <param name="operDate"></param>
        /// <param name="vpayAmt"></param>
        /// <returns></returns>
        private VPayParam GetVPayParam(string operDate, decimal vpayAmt)
        {
            // Fills the request for the current sheet; SetGoodsDetail must run before disct_memo
            // is built because it sets disct_amt.
            VPayParam param = new VPayParam(0);
            param.operDate = operDate;
            // Amount is sent in cents: 12.34 becomes 1234.
            param.amount = Utils.ToIntEx(vpayAmt * 100);

            param.qRCode = ScanBarcode;
            if (sellWay == MILELOR.Cloud.POS.Model.SellWay.POSSale)
                param.Type = 1;
            // "503" sends intf_type 1, any other way 0; Vpay later uses the same value to pick the
            // label.
            param.intf_type = payWay == "503" ? 1 : 0;
            SetGoodsDetail(param);
            param.business_no = SheetNo;

            string payType = payWay == "502" ? "威支付" : "第三方支付";
            param.payinfo = string.Format("{0}收款:{1}元", payType, vpayAmt);//Desc
            param.disct_memo = string.Format("折让总金额:{0}元", param.disct_amt);
            param.vip_no = vip_no;
            string strVipInfo = "";
            // Member name and card number are only sent when both a member record and a member
            // number are present; otherwise vip_info is empty.
            if (vipInfo != null && !string.IsNullOrEmpty(vip_no))
            {
                strVipInfo = "会员姓名:" + vipInfo.vip_name + "  会员卡号:" + vipInfo.vip_no;
            }
            param.vip_info = strVipInfo;

            param.bus_type = "1";//零售1，餐饮2
            // The full request is written to the debug log as JSON.
            string strLog = JsonHelp.ToString(param);
            Log.WriteDebug(GetType(), "付款参数：" + strLog);
            return param;
        }
        /// <summary>
        /// 往付款接口传商品明细与销售额信息
        /// </summary>
        /// <returns></returns>
        private void SetGoodsDetail(VPayParam vpay)
        {
            
            // Totals over every sale line: total_amt is the sum of real_amt, orgnl_amt the sum of
            // org_amt, and disct_amt their difference.
            decimal realAmt = 0;
            decimal orgAmt = 0;
            decimal disctAmt = 0;
            var isItemSaleFunc = SysPara.VPayInfo.isItemSaleFunc == "1";
            List<MILELOR.Cloud.POS.Model.goods_detail> lsGoodsDetail = new List<Model.goods_detail>();
            foreach (pos_detail t in SaleDetail)
            {
                realAmt += t.real_amt.Value;
                orgAmt += t.org_amt.Value;
                // Recomputed from the running totals each time, so after the loop it is the
                // whole-sheet discount: lines of org 10/real 8 and org 5/real 5 give 15 - 13 = 2.
                disctAmt = orgAmt - realAmt;
                // Line-level goods data is only built and sent when isItemSaleFunc is "1".
                if (isItemSaleFunc)
                {
                    MILELOR.Cloud.POS.Model.goods_detail goodsDetail = new Model.goods_detail();
                    // The goods code falls back from input_bar to item_subno to item_id, moving on
                    // whenever the value is empty or whitespace.
                    string goodsId = string.IsNullOrEmpty(t.input_bar) ? "" : t.input_bar;
                    if (goodsId.Trim() == "")
                    {
                        goodsId = string.IsNullOrEmpty(t.item_subno) ? "" : t.item_subno;
                    }
                    if (goodsId.Trim() == "")
                    {
                        goodsId = string.IsNullOrEmpty(t.item_id.Value.ToString()) ? "" : t.item_id.Value.ToString();
                    }
                    goodsDetail.goods_id = goodsId; //商品编码
                    goodsDetail.goods_name = t.item_name; //商品名称
                    // Price is the real unit price in cents; quantity is limited to two decimals
                    // by formatting with F2 and parsing back, e.g. 1.5 becomes 1.50.
                    goodsDetail.price = Utils.ToIntEx(Utils.ToDecimal(t.real_prc) * 100); //商品单价
                    goodsDetail.quantity = Utils.ToDecimal(Utils.ToDecimal(t.sub_qty).ToString("F2"));
                    
                    lsGoodsDetail.Add(goodsDetail);
                }


            }
            vpay.total_amt = realAmt; //总金额
            vpay.orgnl_amt = orgAmt; //原价金额
            vpay.disct_amt = disctAmt; //折让金额
            if (isItemSaleFunc)
            {
                // The list is wrapped in an object under the goods_detail key before being sent.
                vpay.goods_detail = "{\"goods_detail\":" + JsonHelp.ToString(lsGoodsDetail) + "}";
            }
        }

        /// <summary>
        /// 如果是微信付款，且付款成功，则注册会员
        /// </summary>
        /// <param name="strOpenId"></param>
        /// <param name="iPayType"></param>
        private void RegisterVPayVip(string strOpenId, int iPayType)
        {
            // Acts only for the "502" way with IsBWPayVIP on "1", and only for pay type 1.
            string isBWPayVIP = BizSystem.GetValue(SysIds.IsBWPayVIP);
            // 如果是威支付付款则自动注册会员
            if (payWay != "502" || isBWPayVIP != "1") return;
            if (iPayType == 1)//微信支付
            {
                # region
                if (string.IsNullOrWhiteSpace(strOpenId)) return;
                // Stops when there is no open id, or when a member record is loaded but its card
                // number is blank.
                if (vipInfo != null && string.IsNullOrWhiteSpace(vipInfo.vip_no)) return;

                Result res = bizVip.SelectVpayVip(strOpenId);
                // A true result leads to the phone registration dialog. Otherwise, if ishasVipPay
                // is false, the member list in oResult is parsed and the first entry gets points;
                // if it is true, the loaded member gets them.
                if (res.bResult)
                {
                    RegisterVipByTel(bizVip, strOpenId, Utils.ToStringEx(iPayType));
                }
                else if (!ishasVipPay)
                {
                    // 查询此会员是否已经注册
                    // 如果已经注册 修改积分 未注册 注册 且 赠积分
                    string sVipInfo = Utils.ToStringEx(res.oResult);
                    if (string.IsNullOrWhiteSpace(sVipInfo)) return;
                    // oResult is read as a JSON array of vip_infoResult; an empty or blank string
                    // ends the step with no change.
                    List<vip_infoResult> lsInfos = JsonHelp.ToObject<List<vip_infoResult>>(sVipInfo);
                    if (lsInfos != null && lsInfos.Any())
                    {
                        vip_infoResult info = lsInfos.FirstOrDefault();
                        SetVipIntegral(info);
                    }
                }
                else if (vipInfo != null)
                {
                    SetVipIntegral(vipInfo);
                }
                #endregion
            }
        }

        /// <summary>
        /// 通过手机注册威支付
        /// </summary>
        /// <param name="strOpenId"></param>
        /// <param name="strPayType"></param>
        private void RegisterVipByTel(BizVipInfo bizVip, string strOpenId, string strPayType)
        {
            // Asks for a phone number and registers or binds the open id with it; cancelling the
            // dialog skips registration, and a failed call shows nothing.
            using (FrmInputTel f = new FrmInputTel("会员快速注册/绑定"))
            {
                f.TopMost = true;
                f.StartPosition = FormStartPosition.CenterScreen;
                if (f.ShowDialog() != DialogResult.OK) return;
                Result res = bizVip.VpayNewVip(strOpenId, strPayType, f.Result);
                if (res != null && res.bResult)
                {
                    MessageBoxEx.Show(this, "威支付支付即注册会员成功！");
                }
            }
        }

        private static void ValidateVPayLastDate()
        {
            // Only checks when the IsPayTimeout option is set and the ini file exists in the
            // working directory.
            if (!SysPara.Instance.setupOpSet.IsPayTimeout) return;
            string servicePath = Environment.CurrentDirectory + "\\BW3PlatformSDK.ini";
            if (!File.Exists(servicePath)) return;
            Random ra = new Random();
            // Random.Next(1,9) returns 1 to 8, so the check goes on about one call in eight.
            int rnum = ra.Next(1,9);
            if (rnum != 5) return;
            var newIni = new IniFile(servicePath);
            // If PayFormLastDate does not parse, now is null, the difference is null and the
            // comparison is false, so no warning is shown.
            DateTime? now = Utils.ToDateTimeEx(newIni.IniReadValue("Main", "PayFormLastDate"));
            TimeSpan? ts2 = DateTime.Now - now;
            TimeSpan tsstd2 = new TimeSpan(0, 1, 0);
            // Warns when the stored time is more than one minute before the current time.
            if (ts2 > tsstd2)
            {
                MessageBoxEx.Show("系统检测到支付接口调用异常（请不要使用支付插件，以免造成数据异常）",
                      MessageBoxButtons.OK);
            }
        }
        #endregion
        #endregion
    }
}
