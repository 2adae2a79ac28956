/*
 * Handles deposits and refunds when a table is settled and cleared. RefundWYVip spreads a refund
 * over earlier member payments. MoreCashPay splits cash back into deposit return rows. Both write
 * negative payment rows through WritePosPay and deposit return rows through BackDeposit, keyed by
 * the softid, sheet_no and dr_no of saleParam.master. DeskClear checks the on-screen amounts,
 * saves the sale and returns deposits before it calls BarSavePay, then prints or opens the cash
 * drawer while a watcher thread enforces a timeout. getdeposit and btnBuffetAmt_Click read and set
 * the deposit held in buffetAmt.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.Model.BWCloud;
using System.Threading;
using MILELOR.Utility;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.POS.Pay;
namespace MILELOR.Food.POS
{
    public partial class UCtrlPayNew : UserControl
    {

        /// <summary>
        /// Refunds amt across LstPay in list order, taking min(remaining, pay_amt) from each
        /// payment; currAmt reports what is still unrefunded. Example: amt 150 with payments of 100
        /// and 80 refunds 100 (50 left), then 50 from the second and stops, returning true with
        /// currAmt 0.
        /// </summary>
        bool RefundWYVip(List<pos_pay> LstPay, decimal amt, out decimal currAmt)
        {
            bool bResult = false;
            currAmt = amt;
            decimal sl_amt = amt;
            decimal hand_amt = 0;
            try
            {
                foreach (pos_pay Pay in LstPay)
                {
                    // Zero and negative rows are skipped, so refund rows already in the list are
                    // not refunded again.
                    if (Pay.pay_amt <= 0)
                        continue;
                    // Caps this payment's share at what is still owed, so the last payment used is
                    // only partly refunded.
                    if (sl_amt < Pay.pay_amt)
                        hand_amt = sl_amt;
                    else
                        hand_amt = (decimal)Pay.pay_amt;
                    string vipNo = Pay.card_no;
                    // When card_no holds colon-separated parts, only the last part is sent as the
                    // member number.
                    if (vipNo.IndexOf(":") != -1)
                    {
                        vipNo = Pay.card_no.Split(':').LastOrDefault();
                    }
                    // The same amount is passed for both amount arguments of the cloud refund for
                    // this sheet.
                    Result rtlt = BWCloudUnitiy.VipRefund(vipNo, hand_amt, hand_amt, Pay.sheet_no);
                    // A failed refund is logged and the loop moves on to the next payment, so the
                    // shortfall can still be covered by later payments.
                    if (!rtlt.bResult)
                    {
                        Log.WritePayLog("单号：" + Pay.sheet_no + ",威云会员【" + vipNo + "】退款失败，原因：" + rtlt.errMsg);
                        Log.WriteLog(this.GetType(), rtlt.errMsg);
                        continue;
                    }
                    else
                    {
                        // Records the refunded share as a negative payment row built from this
                        // payment.
                        WritePosPay(Pay, hand_amt);
                        // An exact zero means the full amount is covered, so the loop stops before
                        // touching more payments.
                        if (sl_amt - hand_amt == 0)
                        {
                            currAmt = 0;
                            break;
                        }
                        else
                        {
                            sl_amt = (sl_amt - hand_amt);
                            currAmt = sl_amt;
                            Log.WritePayLog(string.Format("单号：{0},威云会员【{1}】退款：{2}", Pay.sheet_no, vipNo, hand_amt));
                        }
                    }
                }
                // True only when nothing is left. If every refund fails, currAmt stays at amt. If
                // an exception is caught, currAmt keeps its last value and false is returned.
                bResult = currAmt == 0 ? true : false;
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
                MessageBoxEx.Show(ex.Message);
            }
            return bResult;
        }
        /// <summary>
        /// 押金找零
        /// </summary>
        /// <param name="LstPay"></param>
        /// <param name="amt"></param>
        /// <param name="deposits_sort"></param>
        /// <param name="oldamt"></param>
        void MoreCashPay(ref List<pos_pay> LstPay, ref int deposits_sort, decimal amt, ref decimal oldamt)
        {
            try
            {
                // Draws oldamt down from cash payments (pay_way "100") and writes the change as a
                // separate refund. cshangeAmt uses the oldamt passed in, before the loop lowers
                // it. Example: amt 100, oldamt 30, cash rows 20 and 50: the rows drop to 0 and 40,
                // deposit returns of 20 and 10 are written, then 70 is refunded as cash change.
                List<pos_pay> Cashs = LstPay.FindAll(x => x.pay_way == "100");
                decimal cshangeAmt = amt - oldamt;
                decimal currentamt = 0;
                foreach (pos_pay Pay in Cashs)
                {
                    // Once oldamt reaches zero the remaining cash rows are left alone. If cash
                    // runs out first, the remainder stays in the ref oldamt for the caller.
                    if (oldamt > 0)
                    {
                        if (Pay.pay_amt - oldamt >= 0)
                            currentamt = oldamt;
                        else
                            currentamt = (decimal)Pay.pay_amt;
                        oldamt = oldamt - currentamt;
                        // The cash rows in the caller's list are changed in place, so later code
                        // sees the reduced amounts.
                        Pay.pay_amt = Pay.pay_amt - currentamt;
                        // Drawn portions are written with an empty model, and the change row below
                        // uses model "1". Each row takes the next deposits_sort, which the caller
                        // receives back through ref.
                        BackDeposit("", deposits_sort, "100", currentamt, "");
                        deposits_sort++;
                    }
                    else
                        break;
                }
                // A zero change still writes a zero refund row and a zero deposit row. The deposit
                // row is written only when the refund row succeeds.
                if (cshangeAmt >= 0)
                {
                    var currentPay = new pos_pay();
                    currentPay.softid = saleParam.master.softid;
                    currentPay.sheet_no = saleParam.master.sheet_no;
                    currentPay.pay_type = "01";
                    currentPay.pay_way = "100";
                    currentPay.card_no = "";
                    currentPay.trade_no = "";
                    bool isok = WritePosPay(currentPay, cshangeAmt);
                    if (isok)
                    {
                        BackDeposit("", deposits_sort, "100", cshangeAmt, "1");
                        deposits_sort++;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
                // Rethrows after logging, so rows written before the failure remain and the caller
                // handles the error.
                throw;
            }
        }

        /// <summary>
        /// Writes a return row of type "20" whose deposit_amt is the negative of amt. A failed
        /// insert throws; the returned flag is never set to true, so callers cannot rely on it.
        /// </summary>
        bool BackDeposit(string pay_sheet_no, int sheet_sort, string pay_way, decimal amt, string model)
        {
            bool bResult = false;
            var deposit = new BizPosDeposit();
            try
            {
                // Type "20" marks a return, while btnBuffetAmt_Click records paid deposits as type
                // "10". print_time starts at 0, and the row takes its keys from saleParam.master,
                // not from any payment.
                var currenntPay_deposits = new pos_deposit()
                {
                    softid = saleParam.master.softid,
                    sheet_no = saleParam.master.sheet_no,
                    dr_no = saleParam.master.dr_no,
                    sheet_sort = sheet_sort,
                    model = model,
                    deposit_type = "20",
                    deposit_amt = -amt,
                    pay_way = pay_way,
                    oper_id = SysParam.operId,
                    oper_date = DateTime.Now,
                    print_time = 0,
                    pay_sheet_no = pay_sheet_no,
                    code_value = ""
                };
                var result = deposit.Insert(currenntPay_deposits);
                if (!result.bResult)
                    throw new Exception(result.errMsg);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return bResult;
        }
        /// <summary>
        /// Builds a refund row from Pay as a template, with the amount negated, sheet_sort fixed at
        /// 2 and refund_flag "1"; Pay itself is not modified. Returns true only when RefundPay
        /// succeeds. Failures are logged, exceptions are also shown to the user, and nothing is
        /// thrown.
        /// </summary>
        bool WritePosPay(pos_pay Pay, decimal amt)
        {
            bool bResult = false;
            BizPosPay BPP = new BizPosPay();
            pos_pay posPay = new pos_pay();
            posPay.softid = Pay.softid;
            posPay.sheet_no = Pay.sheet_no;
            posPay.sheet_sort = 2;
            posPay.oper_date = DateTime.Now;
            posPay.pay_type = Pay.pay_type;
            posPay.pay_way = Pay.pay_way;
            posPay.card_no = Pay.card_no;
            posPay.pay_amt = -amt;
            posPay.pay_memo = "押金退款";
            posPay.trade_no = Pay.trade_no;
            posPay.refund_flag = "1";
            posPay.oper_id = SysParam.operId;
            try
            {
                var result = BPP.RefundPay(posPay);
                if (result.bResult)
                {
                    bResult = true;
                }
                else
                {
                    Log.WriteLog(GetType(), result.errMsg);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
                MessageBoxEx.Show(ex.Message);
            }
            return bResult;
        }

        /// <summary>
        /// Only hotel trade has deposits; every other trade gets 0 without a query. The query
        /// passes model "1" with the given softid and sheet, and sums deposit_amt over the rows
        /// returned. A failed query or an exception is logged and yields 0.
        /// </summary>
        decimal GetDepositAmt(int softid,string sheetNo)
        {
            decimal depositAmt = 0;
            try
            {
                if (SysParam.Trade != PosTrade.酒店)
                    return 0;
                pos_deposit deposit = new pos_deposit();
                deposit.model = "1";
                deposit.softid = softid;
                deposit.sheet_no = sheetNo;
                var result = new BizPosDeposit().GetListPos_Deposit(deposit);
                if (result.bResult)
                {
                    // An empty or null list leaves the sum at 0.
                    if (result?.LstResult?.Count > 0)
                    {
                        depositAmt = result.LstResult.Sum(p => p.deposit_amt);
                    }
                }
                else
                {
                    Log.WriteLog(this.GetType(), result.errMsg);
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
            return depositAmt;
        }
        /// <summary>
        /// Clearing is blocked while any amount is still unpaid or change is outstanding. The order
        /// matters: the sale is saved, then deposits are returned through the sale-parameter
        /// overload of BackDeposit, and only when that succeeds is BarSavePay called.
        /// </summary>
        void DeskClear()
        {
            try
            {
                //金额校验
                if (Utils.ToDecimal(lblWaitPayAmt.Text) > 0)
                {
                    MessageBoxEx.Show("当前订单存在未结算金额，不允许清台");
                    return;
                }

                // The change label is negative while change is still owed, and clearing is refused
                // in that state.
                if (Utils.ToDecimal(lblChange_Amt.Text) < 0)
                {
                    MessageBoxEx.Show("当前订单存在找零金额，不允许清台");
                    return;
                }
                BizResult rtl = new BizResult();
                SaveSaleParam();
                if (!BackDeposit(saleParam))
                    return;
                rtl = bizSale.BarSavePay(saleParam);
                if (rtl.bResult)
                {
                    buffetAmt = 0;
                    //打印开关判定
                    bool isPrint = false;
                    string printInfo = string.Empty;
                    bool isOpenCash = false;
                    bool isPrintBarcode = false;
                    // The drawer stays shut when it is wired through a printer but no printer is
                    // named, or when it has no port and no printer link. Otherwise it opens only
                    // if the sale includes a cash payment.
                    if (string.IsNullOrWhiteSpace(PosConfig.PosInstance.PrintSetup.PrinterName) && PosConfig.PosInstance.MoneyBox.IsConPrinter) isOpenCash = false;
                    else if (PosConfig.PosInstance.MoneyBox.MoneyBoxPort.ToUpper() == "NONE" && !PosConfig.PosInstance.MoneyBox.IsConPrinter) isOpenCash = false;
                    else
                    {
                        if (saleParam.posPays.Find(x => x.pay_way == "100") != null)
                        {
                            isOpenCash = true;
                            printInfo = "打开钱箱";
                        }
                    }

                    // Printing needs a print mode other than none, printing switched on, and a
                    // bill printer name; any missing condition turns printing off.
                    if (PosConfig.PosInstance.PrintSetup.PrintType == PrintMode.不打印) isPrint = false;   //不打印
                    else if (!PosConfig.PosInstance.PrintSetup.IsPrint) isPrint = false;
                    else if (string.IsNullOrEmpty(PosConfig.PosInstance.PrintSetup.BillOfAccountsName)) isPrint = false;  //未设置账单打印机

                    else
                    {
                        isPrint = true;
                        printInfo = "打印结账小票";
                    }

                    // isPrintBarcode is never set to true here. When there is nothing to print and
                    // no drawer to open, the screen is reset at once with no wait dialog. This
                    // early return also skips SetPayStatus.
                    if (!isPrint && !isOpenCash && !isPrintBarcode)
                    {
                        if (EventDeskClearFinishResult != null) EventDeskClearFinishResult.Invoke(saleParam.master.dr_no);
                        LoadSystemPayType();
                        LoadBankCard();
                        accountAmt = saleAmt = thisPayAmt = paidAmt = changeAmt = mlAmt = 0;
                        payWay = "100";
                        lblPaidAmt.Text = "0";
                        lblMLAmt.Text = "0.00";
                        dgvPayInfos.Rows.Clear();
                        cardNo = string.Empty;
                        return;
                    }

                    // The watcher thread checks finish once a second and closes the wait form when
                    // finish is set. After 5 seconds it switches to the UI thread through Invoke,
                    // reports the timeout, aborts the print thread, sets finish and closes the
                    // form. Errors from Invoke are ignored.
                    finish = false;
                    frmwait = new FrmWait("正在" + printInfo + "...");
                    Thread thrWait = new Thread(() =>
                    {
                        DateTime beginTime = DateTime.Now;
                        while (true)
                        {
                            if (finish)
                            {
                                CloseWait(frmwait);
                                break;
                            }
                            else
                            {
                                if ((DateTime.Now - beginTime).TotalMilliseconds > 5000)
                                {
                                    try
                                    {
                                        this.Invoke(new ThreadStart(delegate
                                        {
                                            MessageBoxEx.Show(printInfo + "超时，请检查设置");
                                            if (thdPrint != null)
                                            {
                                                thdPrint.Abort();
                                            }
                                            finish = true;
                                            CloseWait(frmwait);
                                        }));
                                    }
                                    catch { }
                                    break;
                                }
                                System.Threading.Thread.Sleep(1000);
                            }
                        }
                    });
                    thrWait.Start();
                    thdPrint = new Thread(() =>
                    {
                        Print(isPrint, isOpenCash, isPrintBarcode);
                    });
                    // As a background thread, printing does not keep the process alive if the
                    // application exits.
                    thdPrint.IsBackground = true;
                    thdPrint.Start();
                    // ShowDialog blocks the UI thread until CloseWait closes the form. The reset
                    // below then matches the early-return path.
                    frmwait.ShowDialog();
                    if (EventDeskClearFinishResult != null) EventDeskClearFinishResult.Invoke(saleParam.master.dr_no);
                    LoadSystemPayType();
                    LoadBankCard();
                    accountAmt = saleAmt = thisPayAmt = paidAmt = changeAmt = mlAmt = 0;
                    payWay = "100";
                    lblPaidAmt.Text = "0";
                    lblMLAmt.Text = "0.00";
                    dgvPayInfos.Rows.Clear();
                    cardNo = string.Empty;
                }
                else
                {
                    MessageBoxEx.Show("清台失败，失败原因：" + rtl.errMsg);
                    // Only this exact error text triggers a reload of the payment data before the
                    // user tries again.
                    if (rtl.errMsg == "清台桌台数据已经发生变化，系统将自动刷新数据，请重新清台！")
                    {
                        _RefreshPay(string.Empty, new EventArgs());
                    }
                }
                // Runs after both a successful clear that printed and a failed save.
                SetPayStatus();
            }
            catch (Exception ex)
            {
                MessageBoxEx.Show("清台失败，失败原因：" + ex.Message);
                Log.WriteLog(GetType(), ex);
            }

        }
        /// <summary>
        /// Loads the deposit for the current sheet from the temporary deposit store into buffetAmt.
        /// When none is found there and bar mode is on, it reads the saved deposit rows and shows
        /// their total in txtYSDeposit. Returns false when master is missing, when either query
        /// fails or on an exception.
        /// </summary>
        bool getdeposit()
        {
            bool bResult = false;
            try
            {
                if (saleParam.master == null)
                {
                    MessageBoxEx.Show("初始化押金失败");
                    return false;
                }

                //绑定押金

                var result = new BizPosDepositTmp().GetListPos_Deposit(new pos_deposit() { softid = saleParam.master.softid, sheet_no = saleParam.master.sheet_no, model = "1" });
                if (!result.bResult)
                {
                    Log.WriteLog(GetType(), result.errMsg);
                    MessageBoxEx.Show("初始化押金失败：" + result.errMsg);
                    return bResult;
                }
                else
                    bResult = true;

                // An empty or missing list resets buffetAmt so a previous sheet's deposit is not
                // carried over.
                if (result.LstResult == null || result.LstResult.Count <= 0)
                {
                    buffetAmt = 0;
                }

                if (result.LstResult?.Count > 0)
                    buffetAmt = result.LstResult.Sum(p => p.deposit_amt);
                else
                {

                    if (PosConfig.PosInstance.itemSetup.isBar)
                    {
                        BizPosDeposit deposit = new BizPosDeposit();
                        result = deposit.GetListPos_Deposit(new pos_deposit() { softid = saleParam.master.softid, sheet_no = saleParam.master.sheet_no, model = "1" });
                        if (!result.bResult)
                        {
                            Log.WriteLog(GetType(), result.errMsg);
                            return false;
                        }
                        // Sums the saved deposit rows, so an empty list shows 0.00.
                        txtYSDeposit.Text = result.LstResult.Sum(p => p.deposit_amt).ToString("0.00");
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
                MessageBoxEx.Show("初始化押金失败：" + ex.Message);
            }
            return bResult;
        }

        /// <summary>
        /// A change is refused once the saved rows contain a paid deposit (type "10"). If the
        /// lookup itself fails, it is only logged and the user may still set the amount.
        /// </summary>
        private void btnBuffetAmt_Click(object sender, EventArgs e)
        {
            try
            {
                var deposit = new BizPosDeposit();
                var result = deposit.GetListPos_Deposit(new pos_deposit() { softid = saleParam.master.softid, sheet_no = saleParam.master.sheet_no, model = "1" });
                if (result.bResult)
                {
                    if (result.LstResult?.Count > 0)
                    {
                        var currenntPay_deposits = result.LstResult.Find(p => p.deposit_type == "10");
                        if (currenntPay_deposits != null)
                        {
                            MessageBoxEx.Show("押金已经付过款，无法修改押金");
                            return;
                        }
                    }
                }
                else
                {
                    Log.WriteLog(this.GetType(), result.errMsg);
                }

                var pay_Deposits = new BizPosDepositTmp();
                var frmnum = new FrmNumKeys(OperType.Buffet, null, "", 0);
                frmnum.TopMost = true;
                // Only the keypad's Yes result counts. The amount is inserted into the temporary
                // store as sort 1, type "10", which getdeposit later sums into buffetAmt.
                if (frmnum.ShowDialog() == System.Windows.Forms.DialogResult.Yes)
                {
                    buffetAmt = frmnum.Result;
                    var currenntPay_deposits = new pos_deposit()
                    {
                        softid = saleParam.master.softid,
                        dr_no = saleParam.master.dr_no,
                        sheet_no = saleParam.master.sheet_no,
                        sheet_sort = 1,
                        deposit_type = "10",
                        deposit_amt = buffetAmt,
                        oper_id = SysParam.operId,
                        oper_date = DateTime.Now
                    };
                    var rtl = pay_Deposits.Insert(currenntPay_deposits);
                    if (rtl.bResult)
                    {
                        // After a successful insert the payment is recomputed through OnPay with
                        // the control's current desk, people, member, rounding, original amount
                        // and discount values.
                        IsPreDeposit = true;
                        OnPay(deskInfo, drtype_no, peopleNum, vipInfo, mlAmt, OrgAmt, Discount);
                        MessageBoxEx.Show("设置押金成功");
                    }
                    else
                    {
                        MessageBoxEx.Show(rtl.errMsg);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
                MessageBoxEx.Show(ex.Message);
            }
        }

        /// <summary>
        /// Releases the designer components only during explicit disposal, then lets the base
        /// control release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
