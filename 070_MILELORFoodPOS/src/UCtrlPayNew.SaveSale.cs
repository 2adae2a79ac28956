/*
 * Settles the current bill and runs the follow-up work that depends on it. SaveSale first has
 * SaveSaleParam rebuild the shared saleParam from the on-screen labels and the payment grid. It
 * then posts the bill through bizSale, picking quick-service, bar or normal account mode. Once
 * that succeeds it posts unpaid payment rows to the voucher, company, debt and member services,
 * updates points, uploads a sales summary and records member payments, then prints or opens the
 * cash drawer under a watchdog. FootTheBill and SaveSaleSrv are separate save paths that call
 * bizSale.SavePay directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.Model;
using MILELOR.Utility;
using MILELOR.Food.DAL;
using MILELOR.Food.ControlEx;
using System.Threading;
using MILELOR.Food.Model.ShopMall;
using MILELOR.Food.Model.Static;

namespace MILELOR.Food.POS
{
    /// <summary>
    /// 支付
    /// </summary>
    public partial class UCtrlPayNew : UserControl
    {
        /// <summary>
        /// 保存销售
        /// </summary>
        /// <returns></returns>
        private BizResult SaveSale()
        {
            // Starts as a failure so that any exception caught below returns bResult false with
            // the exception text in errMsg.
            BizResult bossResult = new BizResult() { bResult = false };
            try
            {
                // Rebuilds saleParam from the labels and the grid. It throws when the sheet number
                // or any pay_way is missing, which lands in the outer catch before anything is
                // posted.
                SaveSaleParam();
                // Only one posting mode runs: quick-service trade takes priority over the bar
                // setting, and the normal account save is the fallback.
                if (SysParam.Trade == PosTrade.quickService)
                {
                    bossResult = bizSale.QuickPay(saleParam);
                }
                else if (PosConfig.PosInstance.itemSetup.isBar)
                {
                    bossResult =bizSale.BarPay(saleParam);
                }
                else
                {
                    bossResult = bizSale.SaveAccount(saleParam);
                }
                if (bossResult.bResult)
                {
                    // On success the posting call returns the settlement time in errMsg, and
                    // Convert.ToDateTime parses it into the master record.
                    saleParam.master.settle_date = Convert.ToDateTime(bossResult.errMsg);
                    var result = new BizResult();
                    // Uses the master sheet number, trimmed. If it is null, empty or only spaces,
                    // it falls back to the desk status sheet number, so the member calls below
                    // always get some sheet reference.
                    var sh_no = saleParam.master?.sheet_no;
                    sh_no = string.IsNullOrEmpty(sh_no) ? "" : sh_no.Trim();
                    if (sh_no == "") {
                        sh_no = saleParam.deskStatus.sheet_no;
                    }
                    // Only rows with pay_type "06" and isPay false are collected. Card numbers
                    // with the label prefix go to zdVipNos with the prefix removed; the rest are
                    // joined into a quoted, comma-separated list.
                    var zdVipNos = new List<string>();
                    var gv_vip_nos = string.Empty;
                    for (int i = 0; i < saleParam.posPays.Count; i++) {
                        if (saleParam.posPays[i].pay_type == "06" && !saleParam.posPays[i].isPay) {
                            if (saleParam.posPays[i].card_no.StartsWith("智鼎")) {
                                zdVipNos.Add(saleParam.posPays[i].card_no.Split(':').LastOrDefault());
                            } else
                                gv_vip_nos += "'" + saleParam.posPays[i].card_no + "',";
                        }
                    }
                    if (!string.IsNullOrEmpty(gv_vip_nos)) {
                        // Drops the trailing comma. For example, cards A1 and B2 build
                        // "'A1','B2',", which becomes "'A1','B2'" for a single TradingPay call.
                        gv_vip_nos = gv_vip_nos.Substring(0, gv_vip_nos.Length - 1);
                        var stampParam = new MILELOR.Food.Model.GiftVoucher.vip_trading_stampParam();
                        stampParam.card_id = gv_vip_nos;
                        stampParam.sheet_no = saleParam.master.sheet_no;
                        result = (new BizGiftVoucher()).TradingPay(stampParam);
                        if (!result.bResult) {
                            Log.WriteLog(GetType(), result.errMsg);
                        }
                    }
                    // Each prefixed card gets its own try block, so one failing StampCancel is
                    // logged and the remaining cards are still processed.
                    if (zdVipNos.Count > 0) {
                        foreach (var vipno in zdVipNos) {
                            try {
                                var zdResult = ZDUnitiy.StampCancel(vipno, sh_no, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "");
                                if (!zdResult.bResult) {
                                    MILELOR.Utility.Log.WriteLog(GetType(), zdResult.errMsg);
                                }
                            } catch (Exception ex) {
                                MILELOR.Utility.Log.WriteLog(GetType(), ex);
                            }
                        }
                    }
                    // Find returns only the first unpaid row with pay_way "102", so a second
                    // company row in the same bill is not posted to the company flow.
                    var companypay = saleParam.posPays.Find(x => x.pay_way == "102" && x.isPay == false);
                    if (companypay != null) {
                        var paramcmpyflow = new MILELOR.Food.Model.pos_cmpy_flowParam() {
                            bizType = BizType.pay,
                            cmpy_man = Cus_Man,
                            cmpy_no = Cmpy_no,
                            deal_no = SysParam.DealNo,
                            oper_id = SysParam.operId,
                            sheet_amt = companypay.pay_amt,
                            sheet_no = saleParam.master.sheet_no,
                            softid = SysParam.softId
                        };
                        var paymentbll = new BLL.BizCmpyFlow();
                        result = paymentbll.AddCmpyFlow(paramcmpyflow);
                        if (!result.bResult) {
                            Log.WriteLog(GetType(), result.errMsg);
                        }
                    }
                    // As with the company row, only the first unpaid pay_way "107" row creates a
                    // debt record. The record is also kept on saleParam.rpvipdebtParam.
                    var vipdebtPay = saleParam.posPays.Find(x => x.pay_way == "107" && x.isPay == false);
                    if (vipdebtPay != null) {
                        var vipdebtparam = new MILELOR.Food.Model.VipDebt.rp_vipdebtParam();
                        vipdebtparam.softid = SysParam.softId;
                        vipdebtparam.vip_no = vipdebtPay.card_no;
                        vipdebtparam.oper_date = vipdebtPay.oper_date;
                        vipdebtparam.sheet_no = saleParam.master.sheet_no;
                        vipdebtparam.debt_amt = vipdebtPay.pay_amt;
                        vipdebtparam.needpay_amt = vipdebtPay.pay_amt;
                        // A new debt starts fully outstanding: needpay_amt equals debt_amt,
                        // settled and free amounts are zero, and settle_flag is "0".
                        vipdebtparam.settle_amt = 0.00M;
                        vipdebtparam.free_amt = 0.00M;
                        vipdebtparam.settle_flag = "0";
                        saleParam.rpvipdebtParam = vipdebtparam;
                        var debtbll = new BLL.BizVip_Dept.BizVipDebt();
                        result = debtbll.Insert(vipdebtparam);
                        if (!result.bResult) {
                            Log.WriteLog(GetType(), result.errMsg);
                        }
                    }

                    //智鼎会员
                    var zdvippays = saleParam.posPays.FindAll(x => x.pay_way == "111" && x.isPay == false);
                    if (zdvippays?.Count > 0) {
                        // For each unpaid pay_way "111" row, the text after the last colon is used
                        // as the member number, so "label:123" becomes "123". The sheet is
                        // recorded only when the charge succeeds. A null pay_amt or oper_date
                        // throws into the outer catch.
                        foreach (var zdvippay in zdvippays) {
                            var sheetVip = zdvippay.card_no;
                            if (sheetVip.IndexOf(":") != -1) {
                                sheetVip = zdvippay.card_no.Split(':').LastOrDefault();
                            }
                            var zdResult = ZDUnitiy.GetVipPayAmt(sheetVip, zdvippay.sheet_no, zdvippay.pay_amt.Value, zdvippay.oper_date.Value, "");
                            if (!zdResult.bResult) {
                                Log.WriteLog(GetType(), "智鼎会员扣款失败，卡号：" + sheetVip + ",原因：" + zdResult.errMsg);
                            } else {
                                ZDUnitiy.VipSaleSheet(sheetVip, zdvippay.sheet_no, zdvippay.pay_amt.Value, 0, zdvippay.oper_date.Value, "");
                            }
                        }
                    }
                    //威云会员
                    var wmvippays = saleParam.posPays.FindAll(x => x.pay_way == "112" && x.isPay == false);
                    if (wmvippays?.Count > 0) {
                        foreach (var wmvippay in wmvippays) {
                            var sheetVip = wmvippay.card_no;
                            if (sheetVip.IndexOf(":") != -1) {
                                sheetVip = wmvippay.card_no.Split(':').LastOrDefault();
                            }
                            // The same amount is passed twice. Failures are only logged, and
                            // unlike pay_way "111" no sheet record follows a successful charge.
                            var zdResult = MILELOR.Food.Model.BWCloud.BWCloudUnitiy.Vipexpense(sheetVip, wmvippay.pay_amt.Value, wmvippay.pay_amt.Value, wmvippay.sheet_no);
                            if (!zdResult.bResult) {
                                Log.WriteLog(GetType(), "威云会员扣款失败，卡号：" + sheetVip + ",原因：" + zdResult.errMsg);
                            }
                        }
                    }
                    // Points are handled only when the master vip_no carries the label prefix and
                    // the looked-up member has is_integral "1". Any exception is logged and the
                    // sale continues.
                    decimal integral = 0;  //消费积分默认为0
                    decimal newValue = 0;
                    //积分处理
                    try {
                        var vipno = saleParam.master.vip_no;
                        vipno = string.IsNullOrEmpty(vipno) ? "" : vipno.Trim();
                        if (vipno != ""&& vipno.StartsWith("智鼎")) {
                            var zdvipno = vipno.Split(':').LastOrDefault();
                            var zdResult = ZDUnitiy.GetVipInfoForVipNo(zdvipno);
                            if (zdResult.is_integral == "1") {     //判断是否积分
                                // The earned points come from calcIntegral over saleParam.details,
                                // and newValue starts from the member's current balance.
                                integral = calcIntegral(saleParam);
                                newValue = Utils.ToDecimal(zdResult.vip_integral);
                                if (saleParam.master != null) {
                                    // Sheet type "11" adds the points and any other type subtracts
                                    // them, with a floor at zero. For example, with a balance of
                                    // 100 and 12 points, the result is 112 or 88; with a balance
                                    // of 5 it is clamped to 0.
                                    if (saleParam.master.sheet_type == "11") {
                                        newValue += integral;
                                    } else {
                                        newValue -= integral;
                                        newValue = newValue < 0 ? 0 : newValue;
                                    }
                                    // Sends the new balance as an absolute value. The points are
                                    // written to the member's sheet record only when that update
                                    // succeeds.
                                    var zdResultintegral = ZDUnitiy.VipIntegralAddDec(sh_no, zdvipno, 0, newValue, "消费得积分", "");
                                    if (zdResultintegral.bResult) {
                                        var vipresult = ZDUnitiy.VipSaleSheet(zdvipno, sh_no, 0, integral, DateTime.Now, "");
                                        if (!vipresult.bResult) {
                                            Log.WriteLog(GetType(), "更新消费积分，单号：" + sh_no + ",错误信息：" + vipresult.errMsg);
                                        }
                                    }
                                }
                            }
                        }
                    } catch (Exception ex) {
                        MILELOR.Utility.Log.WriteLog(GetType(), ex);
                    }
                    //对接智鼎销售数据
                    try {
                        // The sales summary is uploaded only when a prefixed "06" card or a
                        // pay_way "111" row was present. FindAll never returns null, so the null
                        // check is harmless.
                        if (zdVipNos.Count > 0 || zdvippays?.Count > 0) {
                            var qty = 0M;
                            var price = 0M;
                            GetQtyPrice(out qty, out price);
                            var sales = new List<MILELOR.Food.Model.ShopMall.saleitem>();
                            var salepays = new List<MILELOR.Food.Model.ShopMall.salepay>();
                            // One summary line covers the whole sheet. Its amount is the sum of
                            // every pay row, including the free and ML rows that SaveSaleParam
                            // appended.
                            sales.Add(new MILELOR.Food.Model.ShopMall.saleitem() {
                                item_subno = SysParam.ZDSaleNo,
                                oper_date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                                sale_qnty = qty,
                                sale_price = price,
                                sale_amount = saleParam.posPays.Sum(p => p.pay_amt.Value),
                                shop_sheetno = sh_no
                            });
                            salepays.Add(new MILELOR.Food.Model.ShopMall.salepay() {
                                oper_date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                                pay_way = "A",
                                pay_amount = saleParam.master.pay_amt.Value,
                                shop_sheetno = sh_no
                            });
                            // A failed upload is retried once with the same lists, and each
                            // failure is logged.
                            var zdResult = ZDUnitiy.ImPort(sales, salepays, "0", "");
                            if (!zdResult.bResult) {
                                MILELOR.Utility.Log.WriteLog(this.GetType(), "上传销售失败，单号：" + sh_no + ",错误信息：" + zdResult.errMsg + ",重试一次");
                                zdResult = ZDUnitiy.ImPort(sales, salepays, "0", "");
                                if (!zdResult.bResult) {
                                    MILELOR.Utility.Log.WriteLog(this.GetType(), "上传销售失败，单号：" + sh_no + ",错误信息：" + zdResult.errMsg);
                                }
                            }
                        }
                    } catch (Exception ex) {
                        MILELOR.Utility.Log.WriteLog(GetType(), ex);
                    }
                    BizVipFlow flowbll = new BizVipFlow();
                    //保存付款信息
                    if (PosConfig.PosInstance.itemSetup.isBar)
                    {
                        // In bar mode only unpaid pay_way "103" rows are kept. Because
                        // saleParam.posPays is replaced, every later step, including the cash
                        // drawer check, sees the narrowed list.
                        saleParam.posPays = saleParam.posPays.FindAll(x => x.pay_way == "103" && !x.isPay);
                    }
                    if (saleParam.posPays?.Count > 0)
                        saleParam.posPays = saleParam.posPays.FindAll(p => p.pay_way != "107");
                    result = flowbll.VipPayAmt(saleParam);
                    if (!result.bResult) {
                        // The failure message box appears only when StaticModel.IsWMVip is set;
                        // the error is logged in every case.
                        if (StaticModel.IsWMVip)
                            MessageBoxEx.Show("会员实际扣款失败！错误：" + result.errMsg + "");
                        Log.WriteLog(this.GetType(), result.errMsg);
                    }
                    // Bar mode returns before printing and cash drawer handling.
                    if (PosConfig.PosInstance.itemSetup.isBar)
                        return bossResult;

                    bool isPrint = false;
                    string printInfo = string.Empty;
                    bool isOpenCash = false;
                    bool isPrintBarcode = false;
                    // The drawer stays closed when it is wired through a printer but no printer
                    // name is set, or when it has no port and no printer link. Otherwise it opens
                    // if a pay_way "100" row remains or the setup always opens it.
                    if (string.IsNullOrWhiteSpace(PosConfig.PosInstance.PrintSetup.PrinterName) && PosConfig.PosInstance.MoneyBox.IsConPrinter)
                        isOpenCash = false;
                    else if (PosConfig.PosInstance.MoneyBox.MoneyBoxPort.ToUpper() == "NONE" && !PosConfig.PosInstance.MoneyBox.IsConPrinter)
                        isOpenCash = false;
                    else
                    {
                        if (saleParam.posPays.Find(x => x.pay_way == "100") != null || PosConfig.PosInstance.MoneyBox.IsOpenMoneyBox)
                        {
                            isOpenCash = true;
                            printInfo = "打开钱箱";
                        }
                    }
                    // A receipt prints only when the mode is not PDF, printing is enabled and a
                    // bill template name is set. printInfo ends up holding the last task chosen,
                    // and it is shown in the wait form.
                    if (PosConfig.PosInstance.PrintSetup.PrintType == PrintMode.pdf)
                        isPrint = false;
                    else if (!PosConfig.PosInstance.PrintSetup.IsPrint)
                        isPrint = false;
                    else if (string.IsNullOrEmpty(PosConfig.PosInstance.PrintSetup.BillOfAccountsName))
                        isPrint = false;
                    else
                    {
                        isPrint = true;
                        printInfo = "打印结账小票";
                    }

                    // If there is neither a print job nor a drawer to open, the method returns at
                    // once without showing the wait form.
                    if (!isPrint && !isOpenCash && !isPrintBarcode)
                        return bossResult;

                    // The finish field is shared by the print path, the watchdog thread and this
                    // method. It is reset before the threads start so that an earlier run cannot
                    // close this wait form.
                    finish = false;
                    frmwait = new FrmWait($"正在{printInfo}...");
                    // The watchdog checks about once a second. When finish is set it closes the
                    // wait form. Once more than 5000 ms have passed it shows a timeout on the UI
                    // thread, aborts the print thread and closes the form, so the dialog cannot
                    // stay open indefinitely.
                    Thread thdTime = new Thread(() =>
                    {
                        DateTime time = DateTime.Now;
                        while (true)
                        {
                            if (finish)
                            {
                                CloseWait(frmwait);
                                return;
                            }
                            if ((DateTime.Now - time).TotalMilliseconds > 5000)
                            {
                                try
                                {
                                    // Exceptions from Invoke, such as those raised after the
                                    // control is gone, are swallowed so the watchdog thread ends
                                    // quietly.
                                    this.Invoke(new ThreadStart(() =>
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
                                catch
                                {
                                }
                                return;
                            }
                            Thread.Sleep(1000);
                        }
                    });
                    thdTime.Start();
                    thdPrint = new Thread(() =>
                    {
                        Print(isPrint, isOpenCash, isPrintBarcode);
                    });
                    // Marked as a background thread so a stuck print job does not keep the process
                    // alive at exit.
                    thdPrint.IsBackground = true;
                    thdPrint.Start();
                    // ShowDialog blocks the UI thread here until CloseWait, from the watchdog or
                    // the print path, closes the form.
                    frmwait.ShowDialog();
                }
                else
                {
                    MessageBoxEx.Show("结账失败，失败原因：" + bossResult.errMsg);
                    // This exact message from the posting service means the desk data changed, so
                    // the payment view is refreshed before the user retries.
                    if (bossResult.errMsg == "结账桌台数据已经发生变化，系统将自动刷新数据，请重新结账！")
                    {
                        this._RefreshPay(string.Empty, new EventArgs());
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception text is returned to the caller in errMsg along with the logged
                // exception.
                bossResult.errMsg = ex.ToStringEx();
                Log.WriteLog(this.GetType(), ex);
            }
            return bossResult;
        }
        /// <summary>
        /// 计算积分
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        private decimal calcIntegral(PosSaleParam condition) {
            // Sums the absolute vip_integral of each detail and skips spec_type "40" rows. For
            // example, values -3 and 5 plus a "40" row worth 4 give 8.
            decimal integral2 = 0;
            foreach (var detail in condition.details) {
                if (detail.spec_type != "40")     //条件判断为套餐子商品 不计算消费积分
                    integral2 += Math.Abs(Utils.ToDecimal(detail.vip_integral));
            }
            return integral2;
        }
        
        /// <summary>
        /// 保存销售参数
        /// </summary>
        private void SaveSaleParam()
        {
            #region 保护代码
            // A blank sheet number stops the save before saleParam is touched.
            if (string.IsNullOrWhiteSpace(this.sheetNo))
            {
                throw new Exception("销售单号为空，请重新销售此单！");
            }
            #endregion

            saleParam.DepositAmt = buffetAmt;
            saleParam.master.deal_no = SysParam.DealNo;
            saleParam.master.org_amt = Utils.ToDecimal(lblSaleAmt.Text);
            // pay_amt includes the free amount. For example, an account amount of 90, ML of 0.5
            // and free of 10 give 100.5.
            saleParam.master.pay_amt = Utils.ToDecimal(lblAccountAmt.Text) + Utils.ToDecimal(lblMLAmt.Text) + Utils.ToDecimal(lblFreeAmt.Text);//免单金额也算入，余额支付需要的应收金额 = 实付金额 + 免单金额
            saleParam.master.real_amt = Utils.ToDecimal(lblSaleAmt.Text);
            saleParam.master.ml_amt = decimal.Zero;
            saleParam.master.service_amt = Utils.ToDecimal(lblServiceAmt.Text);
            saleParam.master.pay_status = "02";
            saleParam.master.free_amt = this.freeAmt;
            saleParam.master.order_amt = decimal.Zero;
            if (saleParam.saleDesk != null)
            {
                saleParam.saleDesk.service_amt = Utils.ToDecimal(lblServiceAmt.Text);
                saleParam.saleDesk.cover_amt = Utils.ToDecimal(lblCoverAmt.Text);
                saleParam.saleDesk.mincons_amt = Utils.ToDecimal(lblMinconsAmt.Text);
                saleParam.saleDesk.overmoney_amt = Utils.ToDecimal(lblovermoneyAmt.Text);
                saleParam.saleDesk.cash_total = saleParam.saleDesk.service_amt + saleParam.saleDesk.cover_amt + saleParam.saleDesk.mincons_amt + Utils.ToDecimal(lblovermoneyAmt.Text);
                // Each original amount is divided by the master discount when the discount is
                // positive and by 1 otherwise. For example, 9 at a discount of 0.9 stores 10,
                // while a discount of 0 stores 9 unchanged.
                saleParam.saleDesk.service_org_amt = this.service_org_amt / (saleParam.master.discount > decimal.Zero ? saleParam.master.discount : decimal.One); //存对于折扣的原价金额
                saleParam.saleDesk.cover_org_amt = this.cover_org_amt / (saleParam.master.discount > decimal.Zero ? saleParam.master.discount : decimal.One);       //存对于折扣的原价金额
                saleParam.saleDesk.mincons_org_amt = this.Parmincons_org_amt / (saleParam.master.discount > decimal.Zero ? saleParam.master.discount : decimal.One);       //存对于折扣的原价金额
                saleParam.saleDesk.overmoney_org_amt = this.Overmoney_org_amt / (saleParam.master.discount > decimal.Zero ? saleParam.master.discount : decimal.One);       //存对于折扣的原价金额
            }

            // The list is rebuilt on each call, so repeated settle attempts do not duplicate pay
            // rows.
            saleParam.posPays = new List<pos_pay>();
            pos_pay pay = new pos_pay();
            foreach (DataGridViewRow row in dgvPayInfos.Rows)
            {
                pay = new pos_pay();
                pay.sheet_no = saleParam.master.sheet_no;
                pay.sheet_sort = Utils.ToIntEx(row.Cells["colFlow"].Value);
                pay.card_no = Utils.ToStringEx(row.Cells["colCardNo"].Value);
                // colIsNew "1" or "3" marks a row as new, and only "3" also sets isPay. Later
                // steps skip isPay rows, so "3" rows are saved but not charged again.
                pay.isNew = Utils.ToStringEx(row.Cells["colIsNew"].Value) == "1" || Utils.ToStringEx(row.Cells["colIsNew"].Value) == "3" ? true : false;
                pay.oper_date = DateTime.Now;
                pay.pay_amt = Utils.ToDecimal(row.Cells["colPayAmt"].Value);
                pay.pay_type = Utils.ToStringEx(row.Cells["colPayType"].Value);
                pay.pay_way = Utils.ToStringEx(row.Cells["colPayWay"].Value);
                // Pay ways "111", "112" and "113" get a label and a colon added before the card
                // number. SaveSale later splits the number back out after the last colon.
                if (pay.pay_way == "111") {
                    pay.card_no = "智鼎会员:" + Utils.ToStringEx(row.Cells["colCardNo"].Value);
                } else if (pay.pay_way == "112") {
                    pay.card_no = "威云会员:" + Utils.ToStringEx(row.Cells["colCardNo"].Value);
                } else if (pay.pay_way == "113") {
                    pay.card_no = "抖音券:" + Utils.ToStringEx(row.Cells["colCardNo"].Value);
                }
                pay.softid = SysParam.softId;
                pay.trade_no = Utils.ToStringEx(row.Cells["colTransNo"].Value);
                pay.pay_memo = Utils.ToStringEx(row.Cells["pay_memo"].Value);
                pay.isPay = Utils.ToStringEx(row.Cells["colIsNew"].Value) == "3" ? true : false;
                pay.oper_id = Utils.ToStringEx(row.Cells["oper_id"].Value);
                saleParam.posPays.Add(pay);
            }
            // The free amount is added as its own row with pay_type "02" and pay_way "100",
            // numbered by GetFlowId after the grid rows.
            if (this.freeAmt > decimal.Zero)
            {

                pay = new pos_pay();
                pay.sheet_no = saleParam.master.sheet_no;
                pay.sheet_sort = GetFlowId();
                pay.card_no = string.Empty;
                pay.isNew = true;
                pay.oper_date = DateTime.Now;
                pay.pay_amt = this.freeAmt;
                pay.pay_type = "02";
                pay.pay_way = "100";
                pay.softid = SysParam.softId;
                pay.trade_no = string.Empty;
                pay.oper_id = SysParam.operId;
                saleParam.posPays.Add(pay);
            }
            // Math.Abs lets a negative ML amount add a row too, with pay_type "04"; only zero is
            // skipped.
            if (Math.Abs(mlAmt) > decimal.Zero)
            {
                pay = new pos_pay();
                pay.sheet_no = saleParam.master.sheet_no;
                pay.sheet_sort = GetFlowId();
                pay.card_no = string.Empty;
                pay.isNew = true;
                pay.oper_date = DateTime.Now;
                pay.pay_amt = mlAmt;
                pay.pay_type = "04";
                pay.pay_way = "100";
                pay.softid = SysParam.softId;
                pay.trade_no = string.Empty;
                pay.oper_id = SysParam.operId;
                saleParam.posPays.Add(pay);
            }

            #region 写入卡号

            for (int i = 0; i < saleParam.posPays.Count; i++)
            {
                // For pay_way "101" rows whose pay_type is not "03", a blank trade_no is filled
                // from card_no. When both are blank the save is aborted.
                if (saleParam.posPays[i].pay_way == "101" && saleParam.posPays[i].pay_type!="03")//储值卡
                {
                    if (string.IsNullOrWhiteSpace(saleParam.posPays[i].trade_no) && !string.IsNullOrWhiteSpace(saleParam.posPays[i].card_no))
                    {
                        saleParam.posPays[i].trade_no = saleParam.posPays[i].card_no;
                    }
                    else if (string.IsNullOrWhiteSpace(saleParam.posPays[i].trade_no) && string.IsNullOrWhiteSpace(saleParam.posPays[i].card_no))
                        throw new Exception("付款类型使用储值卡付款，但是无法获取会员号，请重新刷会员付款！");
                }
            }

            #endregion

            // Any row with a blank pay_way aborts the save. This covers both the grid rows and the
            // appended rows.
            foreach (pos_pay item in saleParam.posPays)
            {
                if (string.IsNullOrWhiteSpace(item.pay_way))
                {
                    throw new Exception("付款方式为空，请重新付款！");
                }
            }
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <returns></returns>
        private BizResult FootTheBill()
        {
            // The result stays false when the desk is already settled or an exception occurs.
            // Exceptions are logged, not shown.
            BizResult result = new BizResult() { bResult = false };
            try
            {
                // Guards against settling twice: status "01" means already paid. Status is set
                // before SavePay and is put back if the save fails.
                if (saleParam.master == null|| saleParam.master.pay_status == "01")
                {
                    MessageBoxEx.Show("此桌台已埋单！");
                }
                else
                {
                    var prevStatus = saleParam.master.pay_status;
                    saleParam.master.pay_status = "01";
                    try
                    {
                        result = bizSale.SavePay(saleParam);
                    }
                    finally
                    {
                        if (result == null || !result.bResult)
                            saleParam.master.pay_status = prevStatus;
                    }
                    if (result.bResult)
                    {
                        // The listener is told the dr_no only after SavePay succeeds.
                        if (EventFootTheBillResult != null)
                            EventFootTheBillResult(saleParam.master.dr_no);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
            return result;
        }

        /// <summary>
        /// 保存售后或查台数据
        /// </summary>
        /// <returns></returns>
        private BizResult SaveSaleSrv()
        {
            // Builds a separate parameter with zero amounts, an empty sheet number and status "01"
            // rather than using saleParam. There is no try block here, so exceptions reach the
            // caller.
            BizResult result = new BizResult();
            PosSaleParam param = new PosSaleParam();

            param.master = new pos_master();
            param.master.softid = SysParam.softId;
            param.master.sheet_no = string.Empty;
            param.master.org_amt = decimal.Zero;
            param.master.pay_amt = decimal.Zero;
            param.master.real_amt = decimal.Zero;
            param.master.ml_amt = decimal.Zero;
            param.master.service_amt = decimal.Zero;
            param.master.pay_status = "01";
            param.master.free_amt = decimal.Zero;
            param.master.order_amt = decimal.Zero;
            param.posPays = new List<pos_pay>();
            pos_pay pay = new pos_pay();
            foreach (DataGridViewRow row in dgvPayInfos.Rows)
            {
                pay = new pos_pay();
                pay.sheet_no = param.master.sheet_no;
                pay.sheet_sort = Utils.ToIntEx(row.Cells["colFlow"].Value);
                pay.card_no = Utils.ToStringEx(row.Cells["colCardNo"].Value);
                // Unlike SaveSaleParam, only colIsNew "1" marks a row as new. isPay is not set,
                // and card numbers get no label prefix.
                pay.isNew = Utils.ToStringEx(row.Cells["colIsNew"].Value) == "1" ? true : false;
                pay.oper_date = DateTime.Now;
                pay.pay_amt = Utils.ToDecimal(row.Cells["colPayAmt"].Value);
                pay.pay_type = Utils.ToStringEx(row.Cells["colPayType"].Value);
                pay.pay_way = Utils.ToStringEx(row.Cells["colPayWay"].Value);
                pay.card_no = Utils.ToStringEx(row.Cells["colCardNo"].Value);
                pay.softid = SysParam.softId;
                pay.trade_no = Utils.ToStringEx(row.Cells["colTransNo"].Value);
                pay.oper_id = Utils.ToStringEx(row.Cells["oper_id"].Value);
                param.posPays.Add(pay);
            }

            result = bizSale.SavePay(param);
            return result;
        }
    }
}
