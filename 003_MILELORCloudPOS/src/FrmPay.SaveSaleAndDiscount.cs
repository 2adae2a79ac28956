/*
 * Settles the current sale in the pay form and applies or cancels a whole-order discount before
 * payment. SaveSale checks the sheet and member points, then builds the master record and one pay
 * record per payment grid row. It adds rounding rows and, for exchanges, a companion return sheet,
 * then saves through bizSale. Once saved, it decides on cash drawer, receipt, second-printer and
 * label output and runs them on a worker thread behind a modal wait form, which a watchdog thread
 * closes after five seconds. btnDiscount_Click reworks SaleDetail and payable, so it is blocked
 * once any payment row exists.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Utility;
using MILELOR.Cloud.POS.InvoiceBLL;
using MILELOR.Cloud.POS.Transfer.Sales;
using MILELOR.Cloud.POS.Transfer.Member;
using MILELOR.Cloud.POS.ResourcesEx;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;


namespace MILELOR.Cloud.POS
{
    public partial class FrmPay : FrmBase
    {
        /// <summary>
        /// Returns a Result whose bResult is true only when the sale itself was stored; printing
        /// problems after that point are shown to the user but never turn the result false. Writes
        /// the master, pays, cMaster and cpays fields that the print helpers later read.
        /// </summary>
        private Result SaveSale()
        {
            Result saveResult = new Result();
            saveResult.bResult = false;
            bool saleSaved = false;
            try
            {
                // Nothing is written when the sheet number is missing, so the sale can be redone
                // cleanly.
                if (string.IsNullOrWhiteSpace(SheetNo))
                {
                    saveResult.bResult = false;
                    saveResult.errMsg = "销售单号为空，请重新销售此单！";
                    return saveResult;
                }
                // For a return by a member with is_integral "1", the points on the detail lines
                // are summed and compared in absolute value with the member's balance. Example:
                // lines with -30 and -50 points give -80; against a balance of 60 the return is
                // refused and the message shows both figures.
                if (vipInfo != null && !string.IsNullOrWhiteSpace(VipNo))
                {
                    decimal useIntegralAmt = 0;
                    if (sellWay == SellWay.Back && vipInfo.is_integral == "1")
                    {
                        foreach (pos_detail pd in SaleDetail)
                        {
                            useIntegralAmt += pd.vip_integral.ToDecimal();
                        }
                        if (Math.Abs(useIntegralAmt) > vipInfo.vip_integral.ToDecimal())
                        {
                            decimal? vipIntegral = vipInfo.vip_integral;
                            decimal dcIntegral = vipIntegral.Value;
                            string svipIntegral = dcIntegral.ToString("0.00");
                            saveResult.errMsg = $"\r\n会员积分余额不足，不能退货!\r\n剩余积分{svipIntegral},本次退货需扣减积分{Math.Abs(useIntegralAmt)}";
                            saveResult.bResult = false;
                            return saveResult;
                        }
                    }
                }

                // The master amounts come from payable, so any whole-order discount or rounding
                // already applied by btnDiscount_Click is carried here. An exchange is stored as
                // sheet type "11" with no original sheet; the original sheet goes on the companion
                // sheet built below.
                master = new pos_master();
                master.appr_flag = "0";
                master.branch_no = SysPara.StockNo;
                master.deal_no = SysPara.DealNo;
                master.jh_no = SysPara.Jh;
                master.ml_amt = 0;
                master.oper_id = SysPara.operId;
                master.oper_txt = DateTimeEx.GetNowDate;
                master.pay_amt = GetMoney(payable);
                master.sheet_no = SheetNo;
                master.softid = SysPara.softid.ToStringEx();
                master.vip_no = VipNo;
                master.oper_date = operDate;
                master.org_amt = SaleDetail.Sum(t => t.org_amt);
                master.sheet_type = sellWay == SellWay.Exchange ? "11" : ((int)sellWay).ToStringEx();
                master.real_amt = GetMoney(payable).Value;
                master.org_sheet = sellWay == SellWay.Exchange ? "" : OrgSheetNo;
                master.pos_frm = "PC";
                // The return-by-sheet prefix is added only when there is an original sheet and
                // this is not a pick-up order, which also sets org_sheet.
                if (!string.IsNullOrWhiteSpace(master.org_sheet) && !isPickUpOrder)
                {
                    master.pos_memo = "按单退货!" + ReMark;
                }
                else
                {
                    master.pos_memo = ReMark;
                }
                pays = new List<pos_pay>();
                // totalTickingUsedAmt adds up the real amounts of lines that earn points, and
                // integralUsedAmt adds up the payments whose pay way does not take part in points.
                // Their ratio scales the points down further on.
                decimal totalTickingUsedAmt = 0;
                decimal integralUsedAmt = 0;
                #region 会员积分
                if (vipInfo != null && !string.IsNullOrWhiteSpace(VipNo))
                {
                    if (vipInfo.is_integral == "1")
                    {
                        foreach (pos_detail pd in SaleDetail)
                        {
                            if (pd.vip_integral > 0)
                            {
                                totalTickingUsedAmt += pd.real_amt.ToDecimal();
                            }
                        }
                    }                 
                }
                #endregion
                // Each payment grid row becomes one pos_pay. Type "06" is kept as is. Returns
                // always get "01". Otherwise a zero amount gives "00" and any other amount "01".
                // For pay way "200" the grid card value overwrites both card_no and trade_no; for
                // other ways it goes to trade_no only and card_no keeps the form's cardNo.
                foreach (DataGridViewRow dr in dgvPayDetail.Rows)
                {
                    decimal payAmt = dr.Cells["colPayAmt"].Value.ToDecimal();
                    pos_pay pay = new pos_pay();
                    pay.card_no = cardNo;
                    pay.pay_amt = GetMoney(payAmt);
                    if (dr.Cells["pay_type"].Value.ToStringEx() == "06")
                    {
                        pay.pay_type = "06";
                    }
                    else
                    {
                        //储值卡都是实际支付的金额
                        if (sellWay == SellWay.Back) pay.pay_type = "01";
                        else pay.pay_type = payAmt > decimal.Zero ? "01" : "00";//支付金额为0表示优惠券付款
                    }

                    pay.pay_way = dr.Cells["colpaywayid"].Value.ToStringEx();
                    pay.sheet_no = SheetNo;
                    pay.sheet_sort = dr.Cells["colFlowId"].Value.ToIntEx();
                    pay.softid = SysPara.softid.ToStringEx();
                    pay.oper_date = operDate;
                    if (pay.pay_way == "200")
                        pay.trade_no = pay.card_no = dr.Cells["colcard"].Value.ToStringEx();
                    else
                        pay.trade_no = dr.Cells["colcard"].Value.ToStringEx();

                    pay.pay_memo = dr.Cells["paymemo"].Value.ToStringEx();
                    pays.Add(pay);
                    string tmpIsIntegral = dr.Cells["paywayIsIntegral"].Value.ToStringEx();
                    if (tmpIsIntegral == "0")
                        integralUsedAmt += pay.pay_amt.ToDecimal();//付款方式未支持积分支付的金额

                }
                #region 支付方式为消费券 考虑积分扣减
                // Points on earning lines are reduced by the share of the bill paid with non-point
                // pay ways. Example: earning lines total 100 and 30 of it is paid that way, so the
                // ratio is 0.3 and a line with 10 points keeps 7.00. When the whole real amount is
                // paid that way, every line's points become 0. The divisor passes through
                // BizPrice.GetPosdecimal first.
                if (totalTickingUsedAmt > 0 && integralUsedAmt > 0)
                {
                    decimal tmpRatio = integralUsedAmt / BizPrice.GetPosdecimal(totalTickingUsedAmt);
                    foreach (pos_detail tempPd in SaleDetail)
                    {
                        if (integralUsedAmt == master.real_amt)
                        {
                            tempPd.vip_integral = 0;
                        }
                        else
                        {
                            if (tempPd.vip_integral > 0)
                            {
                                tempPd.vip_integral = (tempPd.vip_integral * (1 - tmpRatio)).ToDecimal().Round(2);//门店字段只能2位小数
                            }
                        }
                    }
                }
                #endregion

                // Rounding rows are added only when at least one payment row exists, and each
                // takes the next sort number. Example: payments sorted 1 and 2 give the automatic
                // rounding row 3 and the manual one 4.
                decimal roundAmt = GetRoundAmt(SaleDetail);
                if (roundAmt != 0 && pays != null && pays.Count > 0)
                {
                    pays.Add(new pos_pay()
                    {
                        card_no = string.Empty,
                        oper_date = operDate,
                        pay_amt = roundAmt,
                        pay_memo = "自动抹零",
                        pay_type = "04",
                        pay_way = "100",
                        sheet_no = SheetNo,
                        sheet_sort = pays.Max(p => p.sheet_sort) + 1,
                        softid = SysPara.softid.ToStringEx(),
                        trade_no = string.Empty
                    });
                }
                if (mlAmt != 0 && pays != null && pays.Count > 0)
                {
                    pays.Add(new pos_pay()
                    {
                        card_no = string.Empty,
                        oper_date = operDate,
                        pay_amt = mlAmt,
                        pay_memo = "手动抹零",
                        pay_type = "05",
                        pay_way = "100",
                        sheet_no = SheetNo,
                        sheet_sort = pays.Max(p => p.sheet_sort) + 1,
                        softid = SysPara.softid.ToStringEx(),
                        trade_no = string.Empty
                    });
                }
                // A payment without a pay way stops the save before anything is written.
                foreach (pos_pay pys in pays)
                {
                    if (string.IsNullOrWhiteSpace(pys.pay_way))
                    {
                        return new Result()
                        {
                            bResult = false,
                            errMsg = "付款方式为空，请重新付款！"
                        };
                    }
                }
                #region 储值卡缺失会员号
                // For pay way "200" rows, a blank trade_no is filled from card_no. When both are
                // blank the save is refused.
                foreach (pos_pay py in pays)
                {
                    if (py.pay_way != "200") continue;
                    else
                    {
                        if (string.IsNullOrWhiteSpace(py.trade_no) && !string.IsNullOrWhiteSpace(py.card_no))
                        {
                            py.trade_no = py.card_no;
                        }
                        else if (string.IsNullOrWhiteSpace(py.trade_no) && string.IsNullOrWhiteSpace(py.card_no))
                        {
                            return new Result()
                            {
                                bResult = false,
                                errMsg = "付款类型使用储值卡付款，但是无法获取会员号，请重新刷会员付款！"
                            };
                        }
                    }
                }
                #endregion

                #region 换购处理
                // An exchange also writes a separate sheet numbered "C" plus the sheet number,
                // with type "31". Its amounts are all the negative of totalAmt, it carries a
                // single pay row with sort 1, and it links to OrgSheetNo.
                if (sellWay == SellWay.Exchange)
                {
                    cMaster = new pos_master();
                    cMaster.appr_flag = "0";
                    cMaster.branch_no = SysPara.StockNo;
                    cMaster.deal_no = SysPara.DealNo;
                    cMaster.jh_no = SysPara.Jh;
                    cMaster.ml_amt = 0;
                    cMaster.oper_id = SysPara.operId;
                    cMaster.oper_txt = DateTimeEx.GetNowDate;
                    cMaster.pay_amt = -Math.Abs(totalAmt);
                    cMaster.sheet_no = "C" + SheetNo;
                    cMaster.softid = SysPara.softid.ToStringEx();
                    cMaster.vip_no = VipNo;
                    cMaster.oper_date = operDate;
                    cMaster.org_amt = -Math.Abs(totalAmt);
                    cMaster.sheet_type = "31";
                    cMaster.real_amt = -Math.Abs(totalAmt);
                    cMaster.org_sheet = OrgSheetNo;
                    cMaster.pos_memo = "换购退货!" + ReMark;
                    cMaster.pos_frm = "PC";
                    cpays = new List<pos_pay>();
                    pos_pay cPay = new pos_pay();
                    cPay.card_no = cardNo;
                    cPay.pay_amt = GetMoney(-Math.Abs(totalAmt));
                    cPay.pay_type = "01";
                    cPay.pay_way = "100";
                    cPay.sheet_no = "C" + SheetNo;
                    cPay.sheet_sort = 1;
                    cPay.softid = SysPara.softid.ToStringEx();
                    cPay.oper_date = operDate;
                    cPay.pay_memo = "换购退货";
                    cpays.Add(cPay);
                }
                #endregion

                // For a pick-up order, the source order is updated first. If that fails, nothing
                // of the sale is saved and the order result is returned as the sale result.
                if (isPickUpOrder)
                {
                    pos_masterorderParam po = new pos_masterorderParam();
                    po.sheet_no = master.org_sheet;
                    po.sale_sheet = master.sheet_no;
                    po.order_flag = "1";
                    po.oper_date = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    po.softid = master.softid.ToIntEx();
                    po.pos_frm = string.IsNullOrEmpty(pos_frm) ? "PC" : pos_frm;
                    saveResult = bizSaleOrder.Update(po);
                    if (!saveResult.bResult)
                    {
                        return saveResult;
                    }
                }

                // When the invoice QR code is printed, or for returns with retsys_val "1",
                // real-time sync is switched off for this save. After the save, invoice login data
                // is requested and its oResult becomes the QR code text passed to the receipt.
                bool isNotWriteInvoice = isPrintInvoinceQrCode || (sellWay == SellWay.Back && SysPara.retsys_val == "1");
                if (isNotWriteInvoice)
                {
                    isSync = false;//大票不实时同步
                }

                // The companion exchange sheet is saved before the main sheet. If it fails, the
                // main sheet is not saved and the failure is shown and returned.
                List<pos_payment> lsPmInfo = bizSale.GetPayMentListInfo(master.softid.ToIntEx(), master.sheet_no, ((int)sellWay).ToStringEx());
                if (cMaster != null && !string.IsNullOrEmpty(cMaster.sheet_no))
                {
                    saveResult = bizSale.Add(cMaster, ChangeDetail, cpays, null, isSync, null);
                    if (!saveResult.bResult)
                    {
                        ShowSaveSaleResult(saveResult);
                        return saveResult;
                    }
                }
                saveResult = bizSale.Add(master, SaleDetail, pays, DetailPC, isSync, lsPmInfo);
                ShowSaveSaleResult(saveResult);
                if (!saveResult.bResult)
                {
                    return saveResult;
                }
                // From here on, an exception no longer replaces the successful result, as the
                // catch block checks this flag.
                saleSaved = true;

                string invoinceQrCode = "";
                if (isNotWriteInvoice)
                {
                    Result resultLogin = bizSale.GetInvoiceLoginInfo(master.sheet_no, false);
                    Log.Debug(string.Format("发票数据上传,错误信息：{0},二维码地址：{1}", resultLogin.errMsg, resultLogin.oResult));
                    if (resultLogin.bResult)
                    {
                        invoinceQrCode = resultLogin.oResult.ToStringEx();
                    }
                }
                
                #region 是否开钱箱或打印
                // Whether the drawer may open depends on a payment with pay way "100". The wait
                // text is chosen by priority: label printing over receipt printing over the cash
                // drawer. Receipt printing needs IsPrint plus at least one configured printer, and
                // label printing needs both a label mold and a label printer name.
                bool hasCashPay = pays.Any(x => x.pay_way == "100");
                SetupPrintSet printSet = setupSet.setupPrintSet;
                string printerName = printSet.PrinterName;
                bool isOpenCash = bizSale.CanOpenMoneyBox(hasCashPay);
                string printInfo = isOpenCash ? "打开钱箱" : "打印小票";
                bool isNormalPrint = !string.IsNullOrWhiteSpace(printerName) && printSet.IsNormalPrint;
                bool isTdPrint = !string.IsNullOrWhiteSpace(printSet.TDPrintName) && printSet.IsTDPrint;
                bool isPrint = printSet.IsPrint && (isNormalPrint || isTdPrint);
                SetupFoodSet labelSet = setupSet.setupFoodSet;
                bool isLabelPrint = labelSet.IsLabelPrint;
                if (string.IsNullOrWhiteSpace(labelSet.LabePrintMold) || string.IsNullOrWhiteSpace(labelSet.LabePrintName))
                    isLabelPrint = false;
                if (isPrint)
                {
                    printInfo = "打印小票";
                }
                if (isLabelPrint)
                {
                    printInfo = "打印标签";
                }
                if (!isPrint && !isOpenCash && !isLabelPrint)
                {
                    return saveResult;//销售成功但没有打印
                }
                #endregion 

                #region 执行打印
                // finish is shared by the watchdog, the print thread and the timeout callback. It
                // is reset here so an earlier sale's true value cannot close the new wait form at
                // once.
                finish = false;
                frmwait = new FrmWait("正在" + printInfo + "...");
                // The watchdog checks once a second. If printing ends it closes the wait form.
                // After five seconds it posts to the UI thread a timeout message, stops the print
                // thread, sets finish and closes the wait form.
                Thread thdPrintTimeout = new Thread(() =>
                {
                    DateTime now = DateTime.Now;
                    while (true)
                    {
                        if (finish)
                        {
                            Log.Debug("CloseWait 2");
                            CloseWait(frmwait);
                            return;
                        }

                        if ((DateTime.Now - now).TotalMilliseconds > 5000)
                        {
                            try
                            {
                                Log.Debug("Invoke 5");
                                this.BeginInvoke(new ThreadStart(() =>
                                {
                                    MessageBoxEx.Show(this, printInfo + "超时，请检查设置", "", false);
                                    if (thdPrint != null)
                                    {
                                        thdPrint.Abort();
                                    }

                                    finish = true;
                                    Log.Debug("CloseWait 1");
                                    CloseWait(frmwait);
                                }));
                            }
                            catch (Exception ex)
                            {
                                Log.Error(ex);
                            }
                            return;
                        }
                        Thread.Sleep(1000);
                    }
                });
                thdPrintTimeout.Start();
                // The print job runs in the background so the UI thread can show the modal wait
                // form, which blocks SaveSale until either thread closes it.
                thdPrint = new Thread(() =>
                {
                    Print(isOpenCash, isPrint, isNormalPrint, isTdPrint, isLabelPrint, invoinceQrCode);
                });
                thdPrint.IsBackground = true;
                thdPrint.Start();
                
                frmwait.ShowDialog();
                #endregion
            }
            catch (Exception ex)
            {
                // Exceptions are logged. A failure before the sale is saved is returned as false;
                // after that the caller gets the saved result.
                Log.Error(ex);
                if (!saleSaved)
                {
                    saveResult = new Result() { bResult = false, errMsg = ex.Message };
                }
            }
            return saveResult;
        }

        /// <summary>
        /// A failed save is written to the operation log under the sheet number. The status label
        /// is always updated, through SafeInvoke so it is set on the form's UI thread.
        /// </summary>
        private void ShowSaveSaleResult(Result result)
        {
            if (!result.bResult)
            {
                BizLog.AddLog(new pos_log()
                {
                    oper_type = ((int)LogType.SaveSale).ToStringEx(),
                    sheet_no = master.sheet_no,
                    oper_txt = result.errMsg
                });
            }
            string strMsg = result.bResult ? "保存数据成功" : "销售信息保存失败，失败原因为：" + result.errMsg;
            Log.Debug("Invoke 4");
            SafeInvoke(this, () =>
            {
                lblMsg.Text = strMsg;
            });
        }

        /// <summary>
        /// Runs on the print thread in a fixed order: cash drawer, receipt, second printer, then
        /// labels. Each step checks its own flags, so steps that are off do nothing. The finally
        /// block always sets finish and closes the wait form, so the dialog in SaveSale is released
        /// even after an exception. Label printing has no catch of its own, so its exceptions end
        /// up here.
        /// </summary>
        private void Print(bool isOpenCash, bool isPrint, bool isNormalPrint, bool isTdPrint, bool isLabelPrint, string invoinceQrCode)
        {
            try
            {
                #region 执行打印
                DoOpenCashBox(isOpenCash);
                DoNormalPrint(isPrint, isNormalPrint, invoinceQrCode);
                DoTDPrint(isPrint, isTdPrint);
                DoLabelPrint(isLabelPrint);
                #endregion
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
            finally
            {
                finish = true;
                Log.Debug("CloseWait 3");
                CloseWait(frmwait);
            }
        }

        /// <summary>
        /// Prints the sale receipt from the saved master, details, pays, exchange lines and QR code
        /// text. An error message is shown only when printing fails and a message came back,
        /// marshalled with SafeInvoke because this runs off the UI thread.
        /// </summary>
        private void DoNormalPrint(bool isPrint, bool isNormalPrint, string invoinceQrCode)
        {
            if (!isPrint) return;
            if (!isNormalPrint) return;
            try
            {
                string printMsg = string.Empty;
                PrintDataParam cd = new PrintDataParam()
                {
                    master = master,
                    details = SaleDetail,
                    pays = pays,
                    vipInfo = vipInfo,
                    image = img,
                    printType = PrintType.Sale,
                    changeDetails = ChangeDetail,
                    changeTotalAmt = totalAmt,
                    invoinceQrCode = invoinceQrCode,
                };
                bool result = bizSale.PrintData(cd, ref printMsg);
                if (result) return;
                if (string.IsNullOrWhiteSpace(printMsg)) return;
                SafeInvoke(this, () =>
                {
                    MessageBoxEx.Show(this, "打印出错，错误原因：" + printMsg);
                });
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        /// <summary>
        /// A copy count of zero or less is changed to 1 in the shared print settings before
        /// printing. Each copy is printed in turn, and only the last copy's result and message
        /// decide whether an error is shown.
        /// </summary>
        private void DoTDPrint(bool isPrint, bool isTdPrint)
        {
            if (!isPrint) return;
            if (!isTdPrint) return;
            try
            {
                BizPrintTD tdPrint = new BizPrintTD();
                string printTDMsg = string.Empty;
                bool tdResult = false;
                if (base.setupSet.setupPrintSet.TDPrintNum <= 0)
                    base.setupSet.setupPrintSet.TDPrintNum = 1;

                for (int i = 0; i < base.setupSet.setupPrintSet.TDPrintNum; i++)
                    tdResult = tdPrint.TDPrintData(master, SaleDetail, pays, vipInfo, ref printTDMsg);
                if (tdResult) return;
                if (string.IsNullOrWhiteSpace(printTDMsg)) return;
                MessageBoxEx.Show(this, "打印出错，错误原因：" + printTDMsg, "", false);
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        /// <summary>
        /// Prints labels for the sale lines. Any failure shows the returned message, even when it
        /// is empty.
        /// </summary>
        private void DoLabelPrint(bool isLabelPrint)
        {
            if (!isLabelPrint) return;
            string barCodeMsg = string.Empty;
            if (BizPrintBarcode.Print(SaleDetail, null, ref barCodeMsg)) return;
            MessageBoxEx.Show(this, "打印标签失败，失败原因：" + barCodeMsg, "", false);
        }

        /// <summary>
        /// A successful opening is logged. On failure with a message, the message is shown and
        /// logged; a failure without a message passes silently.
        /// </summary>
        private void DoOpenCashBox(bool isOpenCash)
        {
            if (!isOpenCash) return;
            string openCashMsg = string.Empty;
            try
            {
                if (Cashbox.Open(ref openCashMsg))
                {
                    BizLog.AddLog(new pos_log()
                    {
                        oper_type = ((int)LogType.Opencash).ToStringEx(),
                        oper_txt = "打开钱箱成功"
                    });
                    return;
                }
                if (string.IsNullOrWhiteSpace(openCashMsg)) return;

                MessageBoxEx.Show(this, "无法打开钱箱，错误信息:" + openCashMsg, "", false);
                BizLog.AddLog(new pos_log()
                {
                    oper_type = ((int)LogType.Opencash).ToStringEx(),
                    oper_txt = "无法打开钱箱，错误信息:" + openCashMsg
                });
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        /// <summary>
        /// The close is marshalled to the UI thread and skipped when the form has no handle yet or
        /// is disposed, so the several callers that close the same wait form do no harm.
        /// </summary>
        public void CloseWait(FrmWait formWait)
        {
            SafeInvoke(this, () =>
            {
                if (formWait != null && formWait.IsHandleCreated && !formWait.IsDisposed)
                {
                    formWait.Close();
                }
            });
        }

        /// <summary>
        /// Returns the amount unchanged; a null input stays null.
        /// </summary>
        private decimal? GetMoney(decimal? money)
        {
            return money;
        }

        /// <summary>
        /// Switches between cancelling an existing whole-order discount and applying a new one.
        /// isListen stays false for the whole handler and is set back in finally on every exit
        /// path. Operator right "A7" is checked once to enter and again with the resulting rate.
        /// </summary>
        private void btnDiscount_Click(object sender, EventArgs e)
        {
            try
            {
                SetBankCardsCheckState(false, true);
                // Discounts change SaleDetail and payable, so they are refused once any payment
                // row has been entered.
                if (dgvPayDetail.Rows.Count > 0)
                {
                    MessageBoxEx.Show("已经部分支付，不允许再操作折扣", "", false);
                    return;
                }
                isListen = false;
                decimal price = 0;
                bool right;
                right = AuthOper.Authorized("A7", "", "");
                if (!right)
                {
                    return;
                }
                // Cancelling asks for confirmation, then resets manual rounding and the rate to 1
                // and lets ItemDiscount rebuild the lines and the payable. The totals and labels
                // are then refreshed the same way as after a new discount.
                if (disType != DisType.None)
                {
                    if (MessageBoxEx.Show(this, "已经整单折扣，是否取消整单折扣价格？", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                    {
                        return;
                    }
                    #region 取消整单折扣
                    mlAmt = 0;
                    disType = DisType.None;
                    disrebate = 1;
                    pnlDis.Visible = false;
                    DiscountItemInfo disInfo = ItemDiscount(DisType.CancelDis, disrebate);
                    SaleDetail = disInfo.details;
                    payable = disInfo.disPay;
                    if (disInfo.disType == DisType.None) disType = disInfo.disType;
                    string strCancelMoneySet = BizSystem.GetValue(SysIds.IsMoneyRudPriceAmt, false);
                    // With setting value "3", payable is replaced by BizPrice.GetPosdecimal of
                    // itself and the difference goes to roundAmt. For example, if that call
                    // returns 10.30 for 10.37, roundAmt becomes 0.07 and payable 10.30.
                    if (strCancelMoneySet == "3") // 等于3收取四分
                    {
                        decimal tmpAmt = BizPrice.GetPosdecimal(payable);
                        roundAmt = payable - tmpAmt;
                        payable = tmpAmt;
                    }
                    lblRoundAmt.Text = (roundAmt + mlAmt).TryMath();
                    ShowMLAmt(roundAmt.ToStringEx());
                    uTotalAmt.sale_amt = uPayAmt.sale_amt = txtPay.Text = (payable).ToStrForMat("0.00");
                    mainPayable = uTotalAmt.sale_amt.ToDecimal();
                    lblDais.Text = "0.00";
                    BizLog.AddLog(new pos_log()
                    {
                        oper_type = ((int)LogType.Discount).ToStringEx(),
                        sheet_no = SheetNo,
                        oper_txt = "取消整单折扣，应付金额：" + uTotalAmt.sale_amt
                    });
                    DJVideo.SendVideoMsg(LogType.Discount, "取消整单折扣", HorizontalAlign.Center, 40);

                    return;
                    #endregion
                }
                // Manual rounding and a whole-order discount exclude each other.
                if (mlAmt > 0)
                {
                    MessageBoxEx.Show("已经手动抹零，不允许再折扣", "", false);
                    return;
                }

                disType = DisType.None;
                decimal disValue = 0;
                using (FrmDisAll frmDis = new FrmDisAll(payable))
                {
                    if (frmDis.ShowDialog() != DialogResult.Yes)
                    {
                        disType = DisType.None;
                        return;
                    }
                    disType = frmDis.disType;
                    disValue = frmDis.disValue;
                }
                // A rate discount turns the entered percent into a factor, for example 85 into
                // 0.85. A price discount keeps the entered price, negative for returns. When
                // disPayable is not zero, the rate becomes (disValue - |mainPayable| +
                // |disPayable|) / disPayable taken as absolute. Example: mainPayable 100,
                // disPayable 80 and disValue 90 give 70 / 80 = 0.875. A disValue of 10 gives -10,
                // so it is refused with 80 as the limit.
                payableOld = payable;
                switch (disType)
                {
                    case DisType.Discount:
                        disrebate = disValue / 100;
                        break;
                    case DisType.Price:
                        price = Math.Abs(disValue);
                        disAmtNew = price;
                        //退货整单折价折扣金额为负
                        if (sellWay == SellWay.Back)
                            price = -price;
                        if (disPayable != 0)
                        {
                            if (disValue - Math.Abs(mainPayable) + Math.Abs(disPayable) >= 0)
                            {
                                disrebate = Math.Abs((disValue - Math.Abs(mainPayable) + Math.Abs(disPayable)) / disPayable);
                            }
                            else
                            {
                                MessageBoxEx.Show("此订单最大可折扣金额为" + Math.Abs(disPayable), "", false);
                                disType = DisType.None;
                                return;
                            }
                        }
                        break;
                }
                // The second check passes the rate as a percent, for example 87.5 for 0.875.
                right = AuthOper.Authorized("A7", disrebate * 100);
                if (!right)
                {
                    disType = DisType.None;
                    return;
                }
                #region 整单金额折扣 若相等还需折扣
                pnlDis.Visible = true;
                DiscountItemInfo info = ItemDiscount(disType, disrebate);
                SaleDetail = info.details;
                disType = info.disType;
                // ItemDiscount may change disType, so the returned type decides what follows. For
                // a rate, the discount is mainPayable minus the new payable. For a price, the
                // totals are updated only when the price differs from the current payable.
                if (disType == DisType.Discount)
                {
                    price = mainPayable - info.disPay;
                    discount = price;
                    payable = info.disPay;
                }
                else if (disType == DisType.Price)
                {
                    if (price != payable)
                    {
                        price = mainPayable - info.disPay;
                        discount = price;
                        payable = info.disPay;
                    }
                }
                #endregion
                string strMoneySet = BizSystem.GetValue(SysIds.IsMoneyRudPriceAmt, false);
                if (strMoneySet == "3") // 等于3收取四分
                {
                    decimal tmpAmt = BizPrice.GetPosdecimal(payable);
                    roundAmt = payable - tmpAmt;
                    payable = tmpAmt;
                }
                lblRoundAmt.Text = (roundAmt + mlAmt).TryMath();
                ShowMLAmt(roundAmt.ToStringEx());
                // With receiptMoenySet "0", the paid box is cleared and only the total is updated.
                // Otherwise the total, the paid amount and the paid box all show the new payable.
                string receiptMoenySet = BizSystem.GetValue(SysIds.receiptMoenySet, false);
                if (receiptMoenySet == "0")
                {
                    txtPay.Text = "0.00";
                    uTotalAmt.sale_amt = payable.TryMath();
                }
                else
                {
                    uTotalAmt.sale_amt = uPayAmt.sale_amt = txtPay.Text = (payable).TryMath();
                }
                lblDiscount.Text = Math.Abs(discount).ToStrForMat("0.00");
                // The log entry records the discount type description, the entered value, the
                // discount shown and the new payable.
                string strDisType = JsonHelp.GetDescription(disType);
                BizLog.AddLog(new pos_log()
                {
                    oper_type = ((int)LogType.Discount).ToStringEx(),
                    sheet_no = SheetNo,
                    oper_txt = string.Format("整单折扣({0}:{1})：{2}，应付金额：{3}", strDisType, disValue, lblDiscount.Text, uTotalAmt.sale_amt)
                });
                DJVideo.SendVideoMsg(LogType.Discount, "整单折扣:" + lblDiscount.Text, HorizontalAlign.Center, 40);
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
            finally
            {
                isListen = true;
            }
        }
    }
}
