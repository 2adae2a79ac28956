/*
 * Saves a finished sale from the payment form, then drives the cash drawer, receipt printing and
 * label printing. SaveSale checks the sheet number and, for returns, the member's points balance.
 * It builds the pos_master header and one pos_pay per payment grid row, reduces earned points for
 * amounts paid in ways that earn none, and adds rounding payment rows; for SellWay.电子卡消费 it also
 * builds a second, negative sheet prefixed "C". Pick-up orders get their order status updated
 * first, then bizSale.Add stores the extra sheet before the main one. After a successful save, a
 * watchdog thread and a print thread run while the modal FrmWait is shown; they share the finish
 * flag and frmwait, and Print calls its helpers in a fixed order: drawer, receipt, TD receipt,
 * label.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Utility;
using System.Data.SqlClient;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Device;

namespace MILELOR.Cloud.POS
{
    public partial class FrmPay : FrmBase
    {
        #region 私有方法

        #region 保存订单
        /// <summary>
        /// Returns a Result whose bResult is true only when the main sheet was stored. Every
        /// validation failure returns before anything is stored. Once the save succeeds, later
        /// printing errors don't change the result, because the catch only replaces the result
        /// while saleSaved is still false.
        /// </summary>
        private Result SaveSale()
        {
            Result result = new Result();
            result.bResult = false;
            bool saleSaved = false;
            try
            {
                if (this.TopMost)
                    this.TopMost = false;
                // When disrebate is anything other than 1, ",整单打折" (whole-order discount) is
                // appended to every line memo. This runs before the sheet-number check, so the
                // memos change even when the method then returns early. A null memo simply becomes
                // the suffix.
                if (disrebate != 1)
                {
                    foreach (var item in this.SaleDetail)
                    {
                        item.sale_memo = item.sale_memo + ",整单打折";
                    }
                }
                if (string.IsNullOrWhiteSpace(this.SheetNo))
                {
                    result.bResult = false;
                    result.errMsg = "销售单号为空，请重新销售此单！";
                    return result;
                }
                // Return check for a member: pDsFee1 sums vip_integral over all lines, and its
                // absolute value must not exceed the member's balance when is_integral is "1".
                // Example: a balance of 50 and lines totalling -80 points fails, and the message
                // shows 50.00 and 80.
                if (vipInfo != null && !string.IsNullOrWhiteSpace(this.VipNo))
                {
                    decimal pDsFee1;
                    pDsFee1 = 0;
                    foreach (var item in SaleDetail)
                    {
                        pDsFee1 += UtilityHandler.ToDecimal(item.vip_integral);
                    }
                    if (sellWay == SellWay.退货)
                    {
                        if (vipInfo.is_integral == "1")
                        {
                            if (Math.Abs(pDsFee1) > UtilityHandler.ToDecimal(vipInfo.vip_integral))
                            {
                                result.errMsg = string.Format("\r\n会员积分余额不足，不能退货!\r\n剩余积分{0:0.00},本次退货需扣减积分{1}", vipInfo.vip_integral.Value, Math.Abs(pDsFee1));
                                result.bResult = false;
                                return result;
                            }
                        }
                    }
                }
                // sheet_type is "11" for 电子卡消费 and otherwise the numeric SellWay value; org_sheet
                // is left empty in that case. pay_amt and real_amt both come from payable, and
                // org_amt is the sum of the detail org_amt. ml_amt stays 0 because rounding is
                // recorded below as payment rows.
                this.master = new pos_master();
                this.master.appr_flag = "0";
                this.master.branch_no = SysPara.StockNo;
                this.master.deal_no = SysPara.DealNo;
                this.master.jh_no = SysPara.Jh;
                this.master.ml_amt = 0;
                this.master.oper_id = SysPara.operId;
                this.master.oper_txt = DateTimeEx.GetNowDate;
                this.master.pay_amt = GetMoney(this.payable);
                this.master.sheet_no = this.SheetNo;
                this.master.softid = UtilityHandler.ToStringEx(SysPara.softid, false);
                this.master.vip_no = this.VipNo;
                this.master.oper_date = operDate;
                this.master.org_amt = this.SaleDetail.Sum(t => t.org_amt);
                this.master.sheet_type = UtilityHandler.ToStringEx(sellWay == SellWay.电子卡消费 ? 11 : (int)sellWay, false);
                this.master.real_amt = GetMoney(this.payable).Value;
                this.master.org_sheet = sellWay == SellWay.电子卡消费 ? "" : OrgSheetNo;
                this.master.LGCompanyId = SysPara.LGCompanyId;
                this.master.pos_frm = "PC";
                // A non-empty org_sheet gets the "按单退货!" (return by sheet) prefix, except for
                // pick-up orders. For those, org_sheet carries the order sheet that is updated
                // further down.
                if (!string.IsNullOrWhiteSpace(master.org_sheet) && !isPickUpOrder)
                {
                    master.pos_memo = "按单退货!" + ReMark;
                }
                else
                {
                    master.pos_memo = ReMark;
                }

                this.pays = new List<pos_pay>();
                // integral totals real_amt over lines that earn points, and only for a member with
                // is_integral "1". nointegral totals payments whose way is flagged
                // paywayIsIntegral "0". Their ratio becomes dealIntegral.
                decimal nointegral = 0, integral = 0, dealIntegral;
                if (vipInfo != null && !string.IsNullOrWhiteSpace(this.VipNo) && vipInfo.is_integral == "1")
                {
                    foreach (pos_detail det in this.SaleDetail)
                    {
                        if (det.vip_integral > 0)
                        {
                            integral += UtilityHandler.ToDecimal(det.real_amt);
                        }
                    }
                }
                // Each payment grid row becomes one pos_pay. A grid pay_type of "06" is kept.
                // Otherwise returns always get "01", and sales get "01" for positive amounts and
                // "00" for zero or negative ones. For pay_way "200" or "101" the card column
                // overwrites both card_no and trade_no; for other ways it sets only trade_no, so
                // card_no keeps the form's cardNo.
                foreach (DataGridViewRow row in this.dgvPayDetail.Rows)
                {
                    decimal pay_amt = UtilityHandler.ToDecimal(row.Cells["colPayAmt"].Value);
                    pos_pay pay = new pos_pay();
                    pay.card_no = cardNo;
                    pay.pay_amt = GetMoney(pay_amt);
                    if (UtilityHandler.ToStringEx(row.Cells["pay_type"].Value, false) == "06")
                    {
                        pay.pay_type = "06";
                    }
                    else
                    {
                        if (this.sellWay == SellWay.退货)
                            pay.pay_type = "01";
                        else
                            pay.pay_type = pay_amt > 0 ? "01" : "00";
                    }
                    pay.pay_way = UtilityHandler.ToStringEx(row.Cells["colpaywayid"].Value, false);
                    pay.sheet_no = this.SheetNo;
                    pay.sheet_sort = UtilityHandler.ToIntEx((row.Cells["colFlowId"].Value));
                    pay.softid = UtilityHandler.ToStringEx(SysPara.softid, false);
                    ;
                    pay.oper_date = operDate;
                    if (pay.pay_way == "200" || pay.pay_way == "101")
                        pay.trade_no = pay.card_no = UtilityHandler.ToStringEx(row.Cells["colcard"].Value, false);
                    else
                        pay.trade_no = UtilityHandler.ToStringEx(row.Cells["colcard"].Value, false);
                    pay.pay_memo = UtilityHandler.ToStringEx(row.Cells["paymemo"].Value, false);
                    pay.vpay_type = UtilityHandler.ToStringEx(row.Cells["vpay_type"].Value, false);
                    this.pays.Add(pay);
                    string IsIntegral = UtilityHandler.ToStringEx(row.Cells["paywayIsIntegral"].Value, false);
                    if (IsIntegral == "0")
                        nointegral += UtilityHandler.ToDecimal(pay.pay_amt);
                }
                // Points are cut by the share paid in ways that earn none. Example: earning lines
                // total 100 and non-earning payments 30, so dealIntegral is 0.3 and a 20-point
                // line keeps 14.00. If the whole real_amt was paid that way, or the ratio reaches
                // 1, every line's points become 0. The ratio uses integral as returned by
                // BizPrice.GetPosdecimal.
                if (integral > 0 && nointegral > 0)
                {
                    dealIntegral = nointegral / BizPrice.GetPosdecimal(integral);
                    foreach (var item in this.SaleDetail)
                    {
                        if (nointegral == master.real_amt || dealIntegral >= 1)
                        {
                            item.vip_integral = 0;
                        }
                        else
                        {
                            //计算积分
                            if (item.vip_integral > 0)
                            {
                                item.vip_integral = Math.Round(UtilityHandler.ToDecimal(item.vip_integral * (1 - dealIntegral)), 2);
                            }
                        }
                    }
                }
                ///计算抹零
                decimal roundAmt = this.GetRoundAmt(this.SaleDetail);
                // Automatic rounding from GetRoundAmt and manual mlAmt are each stored as an extra
                // payment with pay_way "100", pay_type "04" or "05", and the next sheet_sort after
                // the current highest. They are added only when there is at least one grid
                // payment, so Max never runs on an empty list.
                if (roundAmt != 0 && this.pays != null && this.pays.Count > 0)
                {
                    this.pays.Add(new pos_pay() { card_no = string.Empty, oper_date = operDate, pay_amt = roundAmt, pay_memo = "自动抹零", pay_type = "04", pay_way = "100", sheet_no = this.SheetNo, sheet_sort = this.pays.Max(p => p.sheet_sort) + 1, softid = UtilityHandler.ToStringEx(SysPara.softid, false), trade_no = string.Empty });
                }
                if (this.mlAmt != 0 && this.pays != null && this.pays.Count > 0)
                {
                    this.pays.Add(new pos_pay() { card_no = string.Empty, oper_date = operDate, pay_amt = this.mlAmt, pay_memo = "手动抹零", pay_type = "05", pay_way = "100", sheet_no = this.SheetNo, sheet_sort = this.pays.Max(p => p.sheet_sort) + 1, softid = UtilityHandler.ToStringEx(SysPara.softid, false), trade_no = string.Empty });
                }
                // When the mlAmtNotIntegral setting is "1", the rounded-off amount also earns no
                // points. Each point-bearing line is scaled by 1 minus (mlAmt + roundAmt) /
                // integral, on top of the reduction above and without rounding. Example: 0.50
                // rounded off on 50 of earning lines scales points by 0.99. The scaling applies
                // only while the rounded amount is non-zero and no larger than integral in
                // absolute value.
                string mlAmtNotIntegral = MILELOR.Cloud.POS.BLL.BizSystem.GetValue(SysIds.mlAmtNotIntegral, false);
                if (mlAmtNotIntegral == "1" && Math.Abs(mlAmt + roundAmt) > 0 && Math.Abs(mlAmt + roundAmt) <= Math.Abs(integral))
                {
                    if (vipInfo != null && !string.IsNullOrWhiteSpace(this.VipNo) && vipInfo.is_integral == "1")
                    {
                        if (Math.Abs(integral) > 0)
                        {
                            decimal pointal = (mlAmt + roundAmt) / integral;
                            foreach (var item in this.SaleDetail)
                            {
                                if (Math.Abs(UtilityHandler.ToDecimal(item.vip_integral)) > 0)
                                {
                                    item.vip_integral = item.vip_integral * (1 - pointal);
                                }
                            }
                        }
                    }
                }
                // The check covers the final list, rounding rows included, so a single grid row
                // without a pay way rejects the save before anything is stored.
                foreach (var item in this.pays)
                {
                    if (string.IsNullOrWhiteSpace(item.pay_way))
                    {
                        result = new Result { bResult = false, errMsg = "付款方式为空，请重新付款！" };
                        return result;
                    }
                }
                // For pay_way "200", a missing trade_no is filled from card_no. If both are empty,
                // the save is rejected with a request to swipe the member again.
                foreach (var item in this.pays)
                {
                    if (item.pay_way != "200")
                        continue;
                    if (string.IsNullOrWhiteSpace(item.trade_no) && !string.IsNullOrWhiteSpace(item.card_no))
                    {
                        item.trade_no = item.card_no;
                    }
                    else if (string.IsNullOrWhiteSpace(item.trade_no) && string.IsNullOrWhiteSpace(item.card_no))
                    {
                        result = new Result() { bResult = false, errMsg = "付款类型使用储值卡付款，但是无法获取会员号，请重新刷会员付款！" };
                        return result;
                    }
                }
                // For 电子卡消费, a second sheet numbered "C" + SheetNo with sheet_type "31" is built.
                // Its amounts are all minus the absolute totalAmt, it has a single pay_way "100"
                // payment of that amount, and it is stored with the ChangeDetail lines.
                if (this.sellWay == SellWay.电子卡消费)
                {
                    this.cMaster = new pos_master();
                    this.cMaster.appr_flag = "0";
                    this.cMaster.branch_no = SysPara.StockNo;
                    this.cMaster.deal_no = SysPara.DealNo;
                    this.cMaster.jh_no = SysPara.Jh;
                    this.cMaster.ml_amt = 0;
                    this.cMaster.oper_id = SysPara.operId;
                    this.cMaster.oper_txt = DateTimeEx.GetNowDate;
                    this.cMaster.pay_amt = -Math.Abs(this.totalAmt);
                    this.cMaster.sheet_no = "C" + this.SheetNo;
                    this.cMaster.softid = UtilityHandler.ToStringEx(SysPara.softid, false);
                    this.cMaster.vip_no = this.VipNo;
                    this.cMaster.oper_date = operDate;
                    this.cMaster.org_amt = -Math.Abs(this.totalAmt);
                    this.cMaster.sheet_type = "31";
                    this.cMaster.real_amt = -Math.Abs(this.totalAmt);
                    this.cMaster.org_sheet = this.OrgSheetNo; ;
                    this.cMaster.pos_memo = "换购退货!" + ReMark;
                    this.cMaster.pos_frm = "PC";

                    this.cpays = new List<pos_pay>();
                    pos_pay pay = new pos_pay();
                    pay.card_no = cardNo;
                    pay.pay_amt = GetMoney(-Math.Abs(this.totalAmt));
                    pay.pay_type = "01";
                    pay.pay_way = "100";
                    pay.sheet_no = "C" + this.SheetNo;
                    pay.sheet_sort = 1;
                    pay.softid = UtilityHandler.ToStringEx(SysPara.softid, false);
                    ;
                    pay.oper_date = operDate;
                    pay.pay_memo = "换购退货";
                    this.cpays.Add(pay);
                }


                // The order named by org_sheet is flagged order_flag "1" and linked to this sale
                // sheet before the sale is stored. If that update fails, SaveSale returns the
                // failure without saving; the same applies to the LG status update. The LG update
                // runs only when LGCompanyId is set and pos_frm equals "LG", ignoring case.
                if (this.isPickUpOrder)
                {
                    pos_masterorderParam orderPara = new pos_masterorderParam();
                    orderPara.sheet_no = this.master.org_sheet;
                    orderPara.sale_sheet = this.master.sheet_no;
                    orderPara.order_flag = "1";
                    orderPara.oper_date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    orderPara.softid = UtilityHandler.ToIntEx(this.master.softid);
                    result = bizSaleOrder.Update(orderPara);
                    if (!result.bResult)
                        return result;
                    if (!string.IsNullOrWhiteSpace(SysPara.LGCompanyId)&& !string.IsNullOrWhiteSpace(this.pos_frm))
                    {
                        if (this.pos_frm.Equals("LG", StringComparison.OrdinalIgnoreCase))
                        {
                            Model.lg_masterorderParam para = new lg_masterorderParam()
                            {
                                companyId = SysPara.LGCompanyId,
                                orderNo = this.master.org_sheet,
                                orderStatus = "1",
                                expressStatus = "1",
                                expressTime = UtilityHandler.ToStringEx(DateTime.Now, false)
                            };
                            result = bizSaleOrder.LgUpdateOrderStatus( para, UtilityHandler.ToIntEx(this.master.softid));
                            if (!result.bResult)
                                return result;
                        }
                    }
                }
                // paylist is looked up by softid, sheet number and the numeric SellWay before
                // anything is stored, and only the main sheet's Add receives it.
                var paylist = bizSale.GetPayMentListInfo(UtilityHandler.ToIntEx(this.master.softid), this.master.sheet_no, UtilityHandler.ToStringEx((int)this.sellWay, false));
                // The exchange-return sheet is saved first; the main sale is saved only when it was.
                if (cMaster != null && !string.IsNullOrEmpty(cMaster.sheet_no))
                    result = bizSale.Add(cMaster, this.ChangeDetail, cpays, null, isSync, null);
                
                // Without an extra sheet, the main sheet is stored directly. When the extra
                // sheet's Add fails, the main sheet is skipped and that failure is what gets shown
                // and returned.
                if (cMaster == null || string.IsNullOrEmpty(cMaster.sheet_no) || result.bResult)
                    result = bizSale.Add(this.master, this.SaleDetail, this.pays, this.DetailPC, isSync, paylist);
                ShowSaveSaleResult(result);
                if (!result.bResult)
                    return result;
                // From here on, an exception is only logged and the successful result is still
                // returned.
                saleSaved = true;
                #region 判断打印情况
                // isOpenCash comes from CanOpenMoneyBox, which needs pays to be built already.
                // Receipt printing needs IsPrint plus a configured normal or TD printer. Labels
                // need their flag, mold and printer name. printInfo only sets the wait text: label
                // overrides receipt, which overrides drawer. When none applies, the method returns
                // without a wait window.
                var printSet = base.setupSet.setupPrintSet;
                var printer = printSet.PrinterName;
                bool isOpenCash = this.CanOpenMoneyBox(printer);
                string printInfo = isOpenCash ? "打开钱箱" : "打印小票";
                bool isNormalPrint = !string.IsNullOrWhiteSpace(printer) && printSet.IsNormalPrint;
                bool isTdPrint = !string.IsNullOrWhiteSpace(printSet.TDPrintName) && printSet.IsTDPrint;
                bool isPrint = printSet.IsPrint && (isNormalPrint || isTdPrint);
                var printFoodSet = base.setupSet.setupFoodSet;
                bool isLabelPrint = printFoodSet.IsLabelPrint && !string.IsNullOrWhiteSpace(printFoodSet.LabePrintMold) && !string.IsNullOrWhiteSpace(printFoodSet.LabePrintName);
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
                    return result;
                }
                // With a pay_way "502" payment, all output is skipped, drawer and labels included,
                // when IsPrintBWPay is off and isVPayUseElectronTickt is set. Otherwise the wait
                // text switches to receipt printing, even if only labels were requested.
                if (this.pays.Any(x => x.pay_way == "502"))
                {
                    if (!base.setupSet.setupPrintPageSet.IsPrintBWPay && isVPayUseElectronTickt)
                    {
                        return result;
                    }
                    else
                    {
                        printInfo = "打印小票";
                    }
                }
                #endregion
                #region 载入等待提示窗口
                // finish must be reset before either thread starts. Both threads read it, and the
                // watchdog stops as soon as it is true.
                this.finish = false;
                this.frmwait = new FrmWait("正在" + printInfo + "...");

                //打印等待窗口
                var frm = new Thread(() =>
                {
                    // The watchdog checks finish after each one-second sleep. Once more than 5000
                    // ms have passed, it shows a timeout message, aborts thdPrint and closes the
                    // wait window, so the timeout fires about five to six seconds after the start.
                    DateTime hs = DateTime.Now;
                    while (true)
                    {
                        if (finish)
                        {
                            CloseWait(frmwait);
                            return;
                        }
                        var ts = DateTime.Now - hs;

                        #region 考虑断网的情况
                        if (ts.TotalMilliseconds > 5000)
                        {
                            try
                            {
                                MessageBoxEx.Show(this, printInfo + "超时，请检查设置");

                                //关闭线程
                                if (thdPrint != null)
                                {
                                    thdPrint.Abort();
                                }

                                finish = true;
                                CloseWait(frmwait);
                            }
                            catch (Exception ex)
                            {
                                Log.Error(ex);
                            }
                            return;
                        }
                        #endregion
                        Thread.Sleep(1000);
                    }
                }
                );
                frm.Start();
                #endregion

                #region 打印/开钱箱线程

                // Whether Print returns or throws, this thread sets finish and closes the wait
                // window. Print does the same in its own finally.
                this.thdPrint = new Thread(() =>
                {
                    try
                    {
                        Print(isOpenCash, isPrint, isNormalPrint, isTdPrint, isLabelPrint);
                    }
                    catch (Exception ex)
                    {
                        Log.Error(ex);
                    }
                    finally
                    {
                        this.finish = true;
                        this.CloseWait(this.frmwait);
                    }

                });
                thdPrint.IsBackground = true;
                thdPrint.Start();

                // ShowDialog blocks SaveSale until frmwait is closed by one of the two threads.
                // SaveSale therefore normally returns only after printing ends or the watchdog
                // times out.
                if (frmwait != null)
                    frmwait.ShowDialog();
                #endregion

            }
            catch (Exception ex)
            {
                Log.Error(ex);
                // Before the save succeeds, any exception becomes a failed Result that carries the
                // exception message.
                if (!saleSaved)
                    result = new Result() { bResult = false, errMsg = ex.Message };
            }
            return result;
        }

        #endregion

        #region 显示订单保存结果
        /// <summary>
        /// A failure is logged under LogType.保存销售单失败 with master.sheet_no, so master must already
        /// be built. The success or failure text is then written to lblMsg, through Invoke when the
        /// caller is off the UI thread.
        /// </summary>
        private void ShowSaveSaleResult(Result result)
        {
            if (!result.bResult)
            {
                MILELOR.Cloud.POS.BLL.BizLog.AddLog(new pos_log()
                {
                    oper_type = UtilityHandler.ToStringEx((int)LogType.保存销售单失败, false),
                    sheet_no = master.sheet_no,
                    oper_txt = result.errMsg
                });
            }
            string strMsg = result.bResult ? "保存数据成功" : "销售信息保存失败，失败原因为：" + result.errMsg;
            if (this.InvokeRequired)
            {
                base.Invoke(new ThreadStart(() =>
                {
                    this.lblMsg.Text = strMsg;
                }));
            }
            else
                this.lblMsg.Text = strMsg;
        }
        #endregion

        #region 检查当前打印机当前设置是否可以实现开钱箱
        /// <summary>
        /// 检查当前打印机当前设置是否可以实现开钱箱
        /// </summary>
        /// <returns></returns>
        private bool CanOpenMoneyBox(string printerName)
        {
            var box = base.setupSet.setupMoneyBox;

            //没设置打印机，返回
            bool isConPrinter = box.IsConPrinter;
            string port = box.MoneyBoxPort;
            if (string.IsNullOrWhiteSpace(printerName) && isConPrinter)
            {
                return false;//没打印机，不可以打开钱箱
            }
            else if (!string.IsNullOrEmpty(port) && port.ToUpper() == "NONE" && !isConPrinter)
            {
                return false;//自动端口为无且不连接打印机。不可打开钱箱
            }
            else
            {
                // Reads pays, so it only makes sense after SaveSale has built them. The drawer
                // opens when any payment uses pay_way "100", including the rounding rows, or when
                // IsOpenMoneyBox is set.
                return this.pays.Any(x => x.pay_way == "100") || box.IsOpenMoneyBox;
            }
        }
        #endregion

        #region 打印小票/条码/开钱箱
        /// <summary>
        /// 打印小票/条码/开钱箱
        /// </summary>
        /// <param name="isOpenCash"></param>
        /// <param name="isPrint"></param>
        /// <param name="isNormalPrint"></param>
        /// <param name="isTdPrint"></param>
        /// <param name="isLabelPrint"></param>
        private void Print(bool isOpenCash, bool isPrint, bool isNormalPrint, bool isTdPrint, bool isLabelPrint)
        {
            // The helpers run in a fixed order: drawer, normal receipt, TD receipt, label. Each
            // one checks its own flags. Every helper except DoLabelPrint catches its own
            // exceptions, so only a label error reaches this catch, and the remaining steps have
            // already run by then.
            try
            {
                DoOpenCashBox(isOpenCash);

                DoNormalPrint(isPrint, isNormalPrint);

                DoTDPrint(isPrint, isTdPrint);

                DoLabelPrint(isLabelPrint);
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
            finally
            {
                this.finish = true;
                this.CloseWait(this.frmwait);
            }
        }
        /// <summary>
        /// 打印收据
        /// </summary>
        /// <param name="isPrint"></param>
        /// <param name="isNormalPrint"></param>
        private void DoNormalPrint(bool isPrint, bool isNormalPrint)
        {
            // Both flags are needed because isPrint can be true through the TD printer alone.
            if (!isPrint) return;
            if (!isNormalPrint) return;
            try
            {
                string msg = string.Empty;
                // A false result shows a message only when msg gives a reason; an unexplained
                // failure stays silent.
                bool result = this.bizSale.PrintData(this.master, this.SaleDetail, this.pays, this.vipInfo, this.img, null, ref msg, PrintType.销售打印, null, ChangeDetail, totalAmt);
                if (result)
                    return;
                if (string.IsNullOrWhiteSpace(msg))
                    return;
                MessageBoxEx.Show(this, "打印出错，错误原因：" + msg);
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }
        /// <summary>
        /// 打印TD小票
        /// </summary>
        /// <param name="isPrint"></param>
        /// <param name="isTdPrint"></param>
        private void DoTDPrint(bool isPrint, bool isTdPrint)
        {
            if (!isPrint) return;
            if (!isTdPrint) return;
            try
            {
                BizPrintTD printTd = new BizPrintTD();
                string msg = string.Empty;
                bool result = false;
                // A TDPrintNum of zero or less is written back as 1 into the shared settings, so
                // at least one copy prints. Only the last copy's result and msg decide whether an
                // error appears. Example: with 3 copies where copy 2 fails and copy 3 succeeds, no
                // error is shown.
                if (base.setupSet.setupPrintSet.TDPrintNum <= 0) base.setupSet.setupPrintSet.TDPrintNum = 1;
                for (int i = 0; i < base.setupSet.setupPrintSet.TDPrintNum; i++)
                    result = printTd.TDPrintData(this.master, this.SaleDetail, this.pays, this.vipInfo, ref msg);
                if (result)
                    return;
                if (string.IsNullOrWhiteSpace(msg))
                    return;
                MessageBoxEx.Show(this, "打印出错，错误原因：" + msg);
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }
        /// <summary>
        /// 打印标签
        /// </summary>
        /// <param name="isLabelPrint"></param>
        private void DoLabelPrint(bool isLabelPrint)
        {
            if (!isLabelPrint) return;
            string msg = string.Empty;
            // Unlike the other helpers, a failed label print shows a message even when msg is
            // empty, and exceptions are not caught here.
            if (BizPrintBarcode.Print(this.SaleDetail, null, ref msg))
                return;
            MessageBoxEx.Show(this, "打印标签失败，失败原因：" + msg);
        }
        /// <summary>
        /// 开钱箱
        /// </summary>
        /// <param name="isOpenCash"></param>
        private void DoOpenCashBox(bool isOpenCash)
        {
            if (!isOpenCash) return;
            string msg = string.Empty;
            try
            {
                // A success and a failure that comes with a message are both logged under
                // LogType.打开钱箱. A failure with an empty msg is neither shown nor logged.
                if (Cashbox.Open(ref msg))
                {
                    MILELOR.Cloud.POS.BLL.BizLog.AddLog(new pos_log()
                    {
                        oper_type = UtilityHandler.ToStringEx((int)LogType.打开钱箱, false),
                        oper_txt = "打开钱箱成功",
                    });
                    return;
                }
                if (string.IsNullOrWhiteSpace(msg))
                    return;
                MessageBoxEx.Show(this, "无法打开钱箱，错误信息:" + msg);
                MILELOR.Cloud.POS.BLL.BizLog.AddLog(new pos_log()
                {
                    oper_type = UtilityHandler.ToStringEx((int)LogType.打开钱箱, false),
                    oper_txt = "无法打开钱箱，错误信息:" + msg,
                });
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }
        #endregion

        #region 关闭等待窗口
        public void CloseWait(FrmWait aFrmWait)
        {
            try
            {
                // Both worker threads and Print's finally call this, so the same form can receive
                // Close more than once. Any error is only logged.
                this.SafeInvoke(aFrmWait, () =>
                {
                    aFrmWait.Close();
                });
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }
        #endregion

        /// <summary>
        /// Returns the amount unchanged. The payable, payment and exchange amounts in SaveSale all
        /// pass through it.
        /// </summary>
        private decimal? GetMoney(decimal? money)
        {
            return money;
        }

        #endregion
    }

}
