/*
 * Saves a food-service sale and handles the item scan and search box of the main form. SaveSale
 * checks the sheet number and, on returns, the member's point balance. It then scales down earned
 * points by the share paid with non-point pay ways, charges or refunds member stored-value cards,
 * and saves the master, detail, pay and taste rows through bizSale.Add. After a successful save it
 * decides whether to open the cash drawer, print a receipt and print labels, runs that work on
 * thdPrint and shows a wait form; a watchdog thread closes the form, with a timeout message, if
 * the work runs past about five seconds, and both threads share the finish, frmwait and thdPrint
 * fields. Text entered in txtCode goes either to the pay handler through scanBarcode or to
 * SechItem, which splits weighed-item labels into an item code and a value before binding matches
 * into pnlItemInfo.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Pay;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.ResourcesEx;
using MILELOR.Cloud.POS.ShopMall;
using MILELOR.Cloud.POS.Transfer;
using System.Drawing;
using MILELOR.Tools;

namespace MILELOR.Cloud.POS.JS
{
    public partial class FrmMainFood : Form
    {
        /// <summary>
        /// Every early exit before the save returns with bResult false; after that the result is
        /// whatever bizSale.Add returns. Card charges run first, then the save, then the print
        /// start, so printing only follows a saved sale. The method blocks on the wait dialog until
        /// printing ends or times out.
        /// </summary>
        private Result SaveSale()
        {
            //缓存菜品口味做法，用于保存打印
            Result reuslt = new Result();
            reuslt.bResult = false;
            try
            {
                // Without a sheet number the sale can't be saved or tied to card charges and logs,
                // so the cashier is asked to sell the order again.
                if (string.IsNullOrWhiteSpace(sheetNo))
                {
                    reuslt.bResult = false;
                    reuslt.errMsg = "销售单号为空，请重新销售此单！";
                    return reuslt;
                }

                //销售主表资料                    
                pos_master master = GetSaleMaster();
                Log.WriteDebug(this.GetType(), "销售主表");

                //销售明细信息
                // 菜品口味做法信息
                List<pos_detailtaste> tastes = null;
                // GetSaleDetail fills tastes through ref. tmptastes is a separate list holding the
                // same taste objects, and it is handed to the print thread.
                List<pos_detail> saledetails = GetSaleDetail(ref tastes, false);
                List<pos_detailtaste> tmptastes = new List<pos_detailtaste>();
                tmptastes.AddRange(tastes);

                Log.WriteDebug(this.GetType(), "销售明细");
                //验证会员积分
                if (vipInfo != null && !string.IsNullOrWhiteSpace(vipInfo.vip_no))
                {
                    decimal sumqty = 0;
                    // This check runs only on a return by a member who earns points. vip_integral
                    // is summed over the detail lines and the absolute total is compared with the
                    // balance, so a return needing 30 points against a balance of 20 is refused.
                    if (sellWay == SellWay.Return && vipInfo.is_integral == "1")
                    {
                        foreach (pos_detail detail in saledetails)
                        {

                            sumqty += detail.vip_integral.ToDecimal();

                        }
                        if (Math.Abs(sumqty) > vipInfo.vip_integral.ToDecimal())
                        {
                            reuslt.errMsg = string.Format("\r\n会员积分余额不足，不能退货!\r\n剩余积分{0},本次退货需扣减积分{1}", vipInfo.vip_integral.Value, Math.Abs(sumqty));
                            reuslt.bResult = false;
                            return reuslt;
                        }
                    }
                }
                //客显显示
                display_info disinfo = new display_info();
                // The customer display is sent lblChange's text before the save starts.
                disinfo.disCmd = DisCmd.Show;
                disinfo.disText = new string[] { lblChange.Text };
                Display.SendDis(disinfo);

                #region 会员积分计算
                //会员积分金额
                decimal realamt = 0;
                //非积分金额
                decimal payNoIntegralAmt = 0;
                //是否储值卡支付
                if (vipInfo != null && !string.IsNullOrWhiteSpace(lblVipNo.Text))
                {
                    // realamt sums real_amt only over lines that earn points (vip_integral > 0).
                    // It is only computed when a member number is shown and the member earns
                    // points.
                    if (vipInfo.is_integral == "1")
                    {
                        foreach (pos_detail info in saledetails)
                        {
                            //判断是否积分
                            if (info.vip_integral > 0)
                            {
                                //计算支付会员金额
                                realamt += info.real_amt.ToDecimal();
                            }
                        }
                    }
                }
                bool isSellCardPay = false;
                // GetPays builds the pay rows once, and the same list is used for points, card
                // charges, the save and printing.
                List<pos_pay> salepays = GetPays();
                //固定写法
                for (int i = 0; i < salepays.Count; i++)
                {
                    string paytype = salepays[i].pay_way;
                    // isSellCardPay is set when any pay row has pay_way "100", and the loop stops
                    // at the first match. The flag feeds the cash drawer decision after the save.
                    if (paytype == "100")
                    {

                        isSellCardPay = true;
                        break;
                    }

                }

                foreach (pos_pay payinfo in salepays)
                {
                    // payNoIntegralAmt sums pay_amt over pay rows whose pay way BizCommon reports
                    // with flag "0"; rows with any other flag add nothing.
                    string flag = BizCommon.GetPosPayWayIsIntegral(payinfo.pay_way);

                    if (flag == "0") //非积分支付方式
                    {
                        payNoIntegralAmt += payinfo.pay_amt.ToDecimal();
                    }
                }
                // Points shrink by the share of the point-earning amount paid with non-point pay
                // ways, capped at 1 and rounded to 2 places. Example: realamt 100 and
                // payNoIntegralAmt 30 give s = 0.3, so a line earning 50 points keeps 35. If
                // non-point pay reaches or passes realamt, s is 1 and every line earns 0. The
                // divisor goes through BizPrice.GetPosdecimal first.
                if (realamt > 0 && payNoIntegralAmt > 0)
                {
                    decimal s = Math.Min(1m, payNoIntegralAmt / MILELOR.Cloud.POS.BLL.BizPrice.GetPosdecimal(realamt));
                    foreach (pos_detail detail in saledetails)
                    {
                        //判断是否积分
                        if (detail.vip_integral > 0)
                        {
                            //计算支付会员金额
                            detail.vip_integral = Math.Round(detail.vip_integral.ToDecimal() * (1 - s), 2);
                        }
                    }

                }
                #endregion

                //管理会员储值付款
                // Cards charged below. If a later card or the save fails, each is refunded.
                List<pos_pay> chargedPays = new List<pos_pay>();
                // Only pay rows whose card_no contains the member-card marker are handled here,
                // and the marker is stripped before the card number is sent.
                foreach (pos_pay payinfo in salepays)
                {
                    if (!string.IsNullOrWhiteSpace(payinfo.card_no) && payinfo.card_no.Contains("智鼎会员"))
                    {
                        // The card is charged before the sale is saved. If a later card or the
                        // save fails, the charges already made here are refunded to their cards.
                        if (sellWay == SellWay.Sell)
                        {
                            //智鼎会员储值卡付款
                            //扣减会员储值卡
                            BizResult result2 = MILELOR.Cloud.POS.ShopMall.ZDUnitiy.GetVipPayAmt(payinfo.card_no.Replace("智鼎会员", ""), sheetNo, payinfo.pay_amt.ToDecimal(), DateTime.Now, "");
                            // On a failed charge the error goes to the file log, the operation log
                            // and lblMsg, and the cards already charged are reversed. reuslt keeps
                            // bResult false, and its errMsg is not set on this path.
                            if (!result2.bResult)
                            {
                                Log.WriteLog(this.GetType(), "智鼎会员使用储值卡付款失败，失败原因为：" + result2.errMsg);
                                BizLog.AddLog(new pos_log()
                                {
                                    oper_type = ((int)OperType.OperateError).ToStringEx(),
                                    sheet_no = sheetNo,
                                    oper_txt = result2.errMsg
                                });
                                lblMsg.Text = string.Format("智鼎会员使用储值卡付款失败，失败原因为：{0}", result2.errMsg);
                                chargedPays.ForEach(p => MILELOR.Cloud.POS.ShopMall.ZDUnitiy.GetVipRetSheet(p.card_no.Replace("智鼎会员", ""), sheetNo, p.pay_amt.ToDecimal(), p.pay_amt.ToDecimal(), 0, ""));
                                return reuslt;
                            }
                            // A card joins chargedPays only after its charge succeeds, so a later
                            // failure refunds just the cards already charged.
                            chargedPays.Add(payinfo);
                        }
                        else if (sellWay == SellWay.Return)
                        {
                            //智鼎会员储值卡退款
                            BizResult result2 = MILELOR.Cloud.POS.ShopMall.ZDUnitiy.GetVipRetSheet(payinfo.card_no.Replace("智鼎会员", ""), sheetNo, Math.Abs(payinfo.pay_amt.ToDecimal()), Math.Abs(payinfo.pay_amt.ToDecimal()), 0, "");
                            // Refunds send the absolute pay_amt, so a negative return amount goes
                            // out as a positive one. A failed refund logs the error, shows it and
                            // stops before the save.
                            if (!result2.bResult)
                            {
                                Log.WriteLog(this.GetType(), "智鼎会员储值卡退款失败，失败原因为：" + result2.errMsg);
                                BizLog.AddLog(new pos_log()
                                {
                                    oper_type = ((int)OperType.OperateError).ToStringEx(),
                                    sheet_no = sheetNo,
                                    oper_txt = result2.errMsg
                                });
                                lblMsg.Text = string.Format("智鼎会员储值卡退款失败，失败原因为：{0}", result2.errMsg);
                                return reuslt;
                            }
                        }
                    }
                }


                Log.WriteDebug(this.GetType(), "付款明细");

                // saledetails now carries the adjusted vip_integral values. Master, details, pays
                // and tastes are saved together, and isSync is passed through.
                reuslt = this.bizSale.Add(master, saledetails, salepays, tastes, isSync);
                // A failed save logs the error, shows it in lblMsg, reverses every card charged
                // above and returns the Add result with its message.
                if (!reuslt.bResult)
                {
                    Log.WriteLog(this.GetType(), "销售信息保存失败，失败原因为：" + reuslt.errMsg);
                    BizLog.AddLog(new pos_log()
                    {
                        oper_type = ((int)OperType.OperateError).ToStringEx(),
                        sheet_no = sheetNo,
                        oper_txt = reuslt.errMsg
                    });

                    lblMsg.Text = string.Format("销售信息保存失败，失败原因为：{0}", reuslt.errMsg);
                    chargedPays.ForEach(p => MILELOR.Cloud.POS.ShopMall.ZDUnitiy.GetVipRetSheet(p.card_no.Replace("智鼎会员", ""), sheetNo, p.pay_amt.ToDecimal(), p.pay_amt.ToDecimal(), 0, ""));
                    return reuslt;
                }
                bool isPrint = false;
                string printInfo = string.Empty;
                bool isOpenCash = false;
                //是否有打印标签
                bool isPrintBarcode = false;
                // When no pay row matched, the IsOpenMoneyBox setting alone makes isSellCardPay
                // true, so with that setting on the drawer can open for any pay way.
                if (!isSellCardPay)
                {
                    if (SysPara.Instance.setupMoneyBox.IsOpenMoneyBox) isSellCardPay = true;
                }

                //打印机识别
                if (string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintSet.PrinterName) && SysPara.Instance.setupMoneyBox.IsConPrinter)
                {
                    // Drawer rules, in order: it stays shut if it is wired through the printer but
                    // no printer name is set, or if its port is NONE and it is not wired through
                    // the printer, or if isSellCardPay is false; otherwise it opens.
                    isOpenCash = false;
                }
                else if (SysPara.Instance.setupMoneyBox.MoneyBoxPort.ToUpper() == "NONE" && !SysPara.Instance.setupMoneyBox.IsConPrinter)
                {
                    isOpenCash = false;
                }
                else if (!isSellCardPay)
                {
                    isOpenCash = false;
                }
                else
                {
                    isOpenCash = true;
                    // printInfo names the task shown on the wait form and in the timeout message.
                    // Each later enabled task overwrites it, so with receipt and labels both on,
                    // the label text wins.
                    printInfo = "打开钱箱";
                }

                // A receipt needs both a printer name and the IsPrint setting.
                if (string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintSet.PrinterName))
                {
                    isPrint = false;
                }
                else if (!SysPara.Instance.setupPrintSet.IsPrint)
                {
                    isPrint = false;
                }
                else
                {
                    isPrint = true;
                    printInfo = "打印小票";
                }

                // Labels need IsLabelPrint and also a label template and a label printer name;
                // either one empty turns them off.
                isPrintBarcode = SysPara.Instance.setupFoodSet.IsLabelPrint;
                //至少有一个不具备
                if (string.IsNullOrWhiteSpace(SysPara.Instance.setupFoodSet.LabePrintMold)
                    || string.IsNullOrWhiteSpace(SysPara.Instance.setupFoodSet.LabePrintName))
                {
                    isPrintBarcode = false;
                }
                //三个都不具备则返回
                if (!isPrint && !isOpenCash && !isPrintBarcode) return reuslt;
                //打印方法
                if (isPrintBarcode)
                {
                    printInfo = "打印标签";
                }

                // finish is shared with both threads below. It has to be reset before they start,
                // or the watchdog would stop at once on the value left by the previous sale.
                finish = false;
                // The watchdog polls finish once a second and closes the wait form when it is set.
                // Past the time limit it shows a timeout message on the UI thread, aborts thdPrint
                // and sets finish, then closes the form.
                Thread thdSure = new Thread((ThreadStart)delegate
                {
                    DateTime dt = DateTime.Now;
                    while (true)
                    {
                        if (finish)
                        {
                            CloseWait(frmwait);
                            return;
                        }

                        // TimeSpan.Seconds is the seconds component of the span. With one-second
                        // polling it passes 5 about six seconds after the start.
                        if ((DateTime.Now - dt).Seconds > 5)
                        {

                            try
                            {
                                try
                                {
                                    this.Invoke(new ThreadStart(() =>
                                    {
                                        MessageBoxEx.Show(this, printInfo + "超时，请检查设置", "", false);
                                        if (thdPrint != null)
                                        {
                                            try
                                            {
                                                // Abort raises ThreadAbortException in the print
                                                // thread, and any exception from the call itself is
                                                // ignored.
                                                thdPrint.Abort();
                                            }
                                            catch
                                            {

                                            }

                                        }
                                        finish = true;

                                    }));
                                }
                                catch (Exception ex)
                                {
                                    Log.WriteLog(this.GetType(), ex);
                                }

                            }
                            finally
                            {
                                // The finally closes the wait form even when Invoke throws.
                                CloseWait(frmwait);
                            }

                            return;

                        }
                        Thread.Sleep(1000);
                    }

                    return;
                });
                thdSure.IsBackground = true;
                thdSure.Start();

                // frmwait is assigned before thdPrint starts, so Print and CloseWait pass this
                // instance.
                frmwait = new FrmWait("正在" + printInfo + "...");
                // The print thread uses the values captured here and sets finish when done, so the
                // watchdog stops at its next poll.
                thdPrint = new Thread((ThreadStart)delegate
                {
                    Print(master, saledetails, salepays, vipInfo, tmptastes, isPrint, isOpenCash, isPrintBarcode);

                    finish = true;
                    CloseWait(frmwait);
                });
                thdPrint.IsBackground = true;
                thdPrint.Start();

                // ShowDialog blocks SaveSale until a thread closes the form through CloseWait. A
                // form that is already disposed is not shown.
                if (frmwait != null && !frmwait.IsDisposed)
                {
                    frmwait.ShowDialog();
                }

            }
            catch (Exception ex)
            {
                // Exceptions are logged and their message returned. bResult keeps its last value,
                // which is true if the save had already succeeded.
                Log.WriteLog(this.GetType(), ex);
                reuslt.errMsg = ex.Message;
            }
            return reuslt;

        }

        /// <summary>
        /// Runs on thdPrint and opens the drawer, then prints the receipt, then prints labels, each
        /// only when its flag is set. On a label failure the message shows the text
        /// BizPrintBarcode.Print returns through barCodePath. The finally always sets finish and
        /// closes the wait form, even after an exception, so the watchdog ends.
        /// </summary>
        private void Print(pos_master master, List<pos_detail> details, List<pos_pay> pays, vip_infoResult vipInfo, List<pos_detailtaste> tastes, bool isPrint, bool isOpenCash, bool isPrintBarcode)
        {
            try
            {
                string barCodePath = string.Empty;
                if (isOpenCash) DoOpenCashbox();
                if (isPrint) DoPrint(master, details, pays, vipInfo, tastes);
                if (isPrintBarcode)
                {
                    if (!BizPrintBarcode.Print(master, details, tastes, ref barCodePath))
                    {
                        MessageBoxEx.Show(this, "打印标签失败，失败原因：" + barCodePath, "", false);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);

            }
            finally
            {
                finish = true;
                CloseWait(frmwait);
            }
        }

        /// <summary>
        /// 打印小票
        /// </summary>
        /// <param name="master"></param>
        /// <param name="details"></param>
        /// <param name="pays"></param>
        /// <param name="vipInfo"></param>
        /// <param name="detailTastes"></param>
        private void DoPrint(pos_master master, List<pos_detail> details, List<pos_pay> pays, vip_infoResult vipInfo, List<pos_detailtaste> detailTastes)
        {
            // Called from the print thread, so lblMsg is set on the UI thread.
            try
            {
                Result result = new Result();
                string errMsg = string.Empty;
                this.Invoke(new ThreadStart(() => { lblMsg.Text = "保存数据成功"; }));
                //打印
                bool bPrint = false;
                // The receipt goes through bizSale.PrintData, with the form's img when one is set.
                // A failure shows a message only when errMsg has text, and exceptions are only
                // logged.
                if (img != null)
                {
                    bPrint = bizSale.PrintData(master, details, pays, vipInfo, img, detailTastes, ref errMsg);
                }
                else
                {
                    bPrint = bizSale.PrintData(master, details, pays, vipInfo, null, detailTastes, ref errMsg);
                }
                if (!bPrint)
                {
                    if (!string.IsNullOrWhiteSpace(errMsg)) MessageBoxEx.Show(this, "打印出错，错误原因：" + errMsg, "", false);
                }
            }

            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// 打开钱箱
        /// </summary>
        private void DoOpenCashbox()
        {
            string errMsg = string.Empty;
            try
            {
                // A failed open with an empty errMsg shows nothing. A successful open is written
                // to the operation log under the current sheetNo.
                if (!MILELOR.Cloud.POS.Device.Cashbox.Open(ref errMsg))
                {
                    if (!string.IsNullOrWhiteSpace(errMsg))
                    {
                        MessageBoxEx.Show(this, "无法打开钱箱，错误信息:" + errMsg, "", false);
                        return;
                    }
                }
                else
                {
                    BizLog.AddLog(new pos_log()
                    {
                        oper_type = ((int)OperType.OpenCashBox).ToStringEx(),
                        sheet_no = sheetNo

                    });
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }


        /// <summary>
        /// Both worker threads call this, so the form is closed on the UI thread through Invoke. A
        /// null form is skipped, and any exception from Invoke, such as when the window handle no
        /// longer exists, is swallowed.
        /// </summary>
        public void CloseWait(FrmWait frmwait)
        {

            try
            {
                this.Invoke(new ThreadStart(() =>
                {
                    if (frmwait != null) frmwait.Close();

                }));
            }
            catch
            {

            }

        }


        #region......................扫描搜索.........................

        /// <summary>
        /// 扫描枪输入支付码支付
        /// </summary>     
        private void txtCode_KeyDown(object sender, KeyEventArgs e)
        {
            // scanBarcode is cleared on entry and again after Enter is handled, so bntPay_Click
            // sees the scanned code only during that call.
            scanBarcode = string.Empty;

            //是否启用智鼎支付;
            bool IsPayHq = false;
            // IsPayHq comes from the IsPayHq setting and is passed as the second argument when
            // IsScanPay is read for the 18-character case.
            if (BizSystem.GetValue("IsPayHq", false) == "1") IsPayHq = true;

            if (e.KeyCode == Keys.Add)
            {
            }
            else if (e.KeyCode == Keys.Return) //程序接收到的回车键
            {
                // Enter on an empty box moves focus to the pay amount box and selects its text.
                if (string.IsNullOrWhiteSpace(txtCode.Text))
                {
                    txtPay.Focus();
                    txtPay.SelectAll();
                }
                else if (BizSystem.GetValue("IsScanPay", IsPayHq) == "1" && txtCode.Text.Length == 18 && (txtCode.Text.StartsWith("1") || txtCode.Text.StartsWith("2") || txtCode.Text.StartsWith("5")))
                {

                    //扫描支付
                    scanBarcode = txtCode.Text;
                    // An 18-character code starting with 1, 2 or 5 goes to payment when IsScanPay
                    // is "1"; bntPay_Click reads it from scanBarcode.
                    bntPay_Click(sender, e);
                    txtCode.Text = string.Empty;
                }
                else if (BizSystem.GetValue("IsScanPay", false) == "1" && txtCode.Text.Length == 19 && txtCode.Text.StartsWith("62"))
                {
                    //扫描支付
                    scanBarcode = txtCode.Text;
                    // A 19-character code starting with "62" also goes to payment; here IsScanPay
                    // is read with false as the second argument.
                    bntPay_Click(sender, e);
                    txtCode.Text = string.Empty;
                }
                else
                {
                    // Any other text is searched as an item. SechItem reads txtCode.Text for its
                    // no-code fallback, so the box has to be cleared after the search, not before.
                    SechItem(txtCode.Text);
                    txtCode.Text = string.Empty;
                }
                scanBarcode = string.Empty;
            }
        }

        private void txtCode_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 搜索商品按条码
        /// </summary>
        /// <param name="sechKey"></param>
        /// <param name="qtype">1-表示编码查询,其他-表示简拼查询</param>
        private void SechItem(string sechkey, decimal price = 0.0m, int qtype = 0)
        {
            // qtype 1 searches by code and any other value by short spelling. A weighed-item label
            // switches the search to code below.
            try
            {
                if (qtype == 1) queryType = QueryType.编码查询;
                else queryType = QueryType.简拼查询;

                // Scale settings come from BizSystem. Empty prefixes default to "22" and "25" and
                // an empty barcode type to "02", and barCodeDecimal is the type text run through
                // ToIntEx, with "02" used when the setting is empty.
                string elescalageStart = BizSystem.GetValue("elescalageStart", false);
                string elenumStart = BizSystem.GetValue("elenumStart", false);
                string elebarCodeType = BizSystem.GetValue("elebarCodeType", false);
                int barCodeDecimal = (string.IsNullOrEmpty(elebarCodeType) ? "02" : elebarCodeType).ToIntEx();
                //称重商品位数
                int scalageQty = BizSystem.GetValue("elescalageQty", false).ToIntEx();

                if(string.IsNullOrEmpty(elescalageStart))
                {
                    elescalageStart = "22";
                }
                if (string.IsNullOrEmpty(elenumStart))
                {
                    elenumStart = "25";
                }
                if (string.IsNullOrEmpty(elebarCodeType))
                {
                    elebarCodeType = "02";
                }
                //indexpage 为1
                indexPage = 1;
                //是否称重标记
                bool isScale = false;
                decimal? scalageVal = 0;
                string scalageText = string.Empty;

                //用于扫描软件，非哈理斯条码不锁定方式
                string tagerType = "amt";

                // An empty key stops with a message in lblMsg.
                if (string.IsNullOrEmpty(sechkey))
                {
                    lblMsg.Text = "没有输入搜索关键字";
                    return;
                }

                //哈理斯称重码只有十三有效
                int scan_source = 0;
                // A 13-character code starting with either prefix is a weighed-item label.
                // Characters 2 to 6 are the item code, and the five characters before the last one
                // are the value. Example: "2201234005006" gives code "01234" and value text
                // "00500".
                if (sechkey.Length == 13 && (sechkey.StartsWith(elescalageStart) || sechkey.StartsWith(elenumStart)))
                {
                    //称重码 先搜索原始码
                    queryType = QueryType.编码查询;
                    isScale = true;
                    string realBarcode = string.Empty;

                    realBarcode = sechkey.Substring(2, 5);
                    scalageText = sechkey.Substring(sechkey.Length - 6, 5);

                    // Type "07" converts the value with the elescalageQty digit count as a
                    // quantity. Every other type converts it with barCodeDecimal as an amount, and
                    // tagerType carries that choice to BindItemDataFood.
                    if (elebarCodeType == "07") //数量码
                    {
                        scalageVal = scalageText.ToDecimalOfStr(scalageQty);
                        tagerType = "qty";
                    }
                    else
                    {
                        scalageVal = scalageText.ToDecimalOfStr(barCodeDecimal);
                        tagerType = "amt";
                    }

                    //获取商品编号
                    sechkey = realBarcode;
                    // scan_source 1 marks a label search in itemParam; plain searches send 0.
                    scan_source = 1; //标签码
                }
                itemParam = new bi_itemparam()
                {
                    pageIndex = indexPage,
                    sechkey = sechkey,
                    queryType = queryType,
                    scan_source = scan_source
                };
                // BindItemDataFood fills pnlItemInfo with the matches and passes along the price
                // and the weighed value for the item to use.
                itemInfo.BindItemDataFood(pnlItemInfo, itemParam, price, scalageVal, tagerType);
                
                // A single match is added to the sale at once, with !isScale as the third
                // argument.
                if (pnlItemInfo.Controls.Count == 1)
                {
                    itemInfo_ItemInfoChange(pnlItemInfo.Controls[0], null, !isScale, false, true);
                }
                else if (pnlItemInfo.Controls.Count == 0 && sechkey != "000000")
                {
                    // A weighed label with no match is reported and the search stops. Keys equal
                    // to "000000" never reach this branch, so the price retry below can't recurse
                    // again.
                    if (isScale)
                    {
                        MessageBoxEx.Show(this, "没有此商品", true);
                        return;
                    }
                    // With CanSellNoCodeItem set to "1", typed text is sold as a price through a
                    // "000000" search when the key is at most five characters and the number is in
                    // (0, 100]. Text that starts with 0 and has no point is not taken. Example:
                    // "12.5" sells at 12.5, but "05" is not used as a price.
                    string sellNoCodeItem = BizSystem.GetValue("CanSellNoCodeItem", false);
                    string codeScan = txtCode.Text;
                    bool isCheckInt = true;
                    if (codeScan.Substring(0, 1) == "0" && codeScan.IndexOf('.') == -1)
                    {
                        isCheckInt = false;
                    }
                    decimal dScan = codeScan.ToDecimal();
                    if (sellNoCodeItem == "1" && isCheckInt && sechkey.Length <= 5 && dScan > 0 && dScan <= 100)
                    {
                        price = dScan;
                        SechItem("000000", price);
                        txtCode.Text = "";
                    }
                    else
                    {
                        // isListen is cleared before the dialogs below are shown.
                        this.isListen = false;
                        // Creating an item needs CanSellCreateItem set to "1", a Yes answer, "BJ"
                        // authorization and online mode (SysPara.Net).
                        string createItem = BizSystem.GetValue("CanSellCreateItem", false);
                        if (createItem == "1")
                        {
                            DialogResult dialogResult = MessageBoxEx.Show(this, "没有此商品是否新建？", MessageBoxButtons.YesNo, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, true);
                            if (dialogResult == DialogResult.Yes)
                            {
                                bool isAuth = AuthOper.Authorized("BJ");//菜品登记
                                if (!isAuth) return;
                                if (SysPara.Net) 
                                {
                                    FrmNewItemInfo frmNewItemInfo = new FrmNewItemInfo(sechkey);
                                    Point location = PointToScreen(btnMore.Location);
                                    location.X += 434;
                                    location.Y -= frmNewItemInfo.Height / 2;
                                    frmNewItemInfo.Location = location;
                                    frmNewItemInfo.TopMost = true;
                                    frmNewItemInfo.StartPosition = FormStartPosition.CenterScreen;
                                    // After a new item is saved, the top categories are rebound,
                                    // the items reloaded and the same key searched again so the
                                    // new item is added. Otherwise only the items are reloaded.
                                    if (frmNewItemInfo.ShowDialog() == DialogResult.OK)
                                    {
                                        itemCls.BindItemCls(pnlItemBigCls, new bi_clsparam() { parentNo = "0", pageIndex = 1 });
                                        LoadItemCls();
                                        SechItem(sechkey);
                                    }
                                    else
                                    {
                                        LoadItemCls();
                                    }
                                    // A form shown with ShowDialog is not disposed when it closes,
                                    // so it is disposed here.
                                    frmNewItemInfo.Dispose();
                                }
                                else
                                {
                                    MessageBoxEx.Show(this, "断网模式下无法新建商品", "", false);
                                }
                            }
                            else
                            {
                                LoadItemCls();
                            }
                        }
                        else
                        {
                            MessageBoxEx.Show(this, "没有此商品", true);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// 扫描软件输入编码，根据规则选择多商品
        /// </summary>
        /// <param name="sechKey"></param>
        /// <param name="qtype"></param>
        private void SechItem1(List<string> listSechKey, decimal price = 0.0m, int qtype = 0)
        {
            // Searches each key in turn by code, with the same weighed-label splitting as
            // SechItem. A single match is added with false as the last argument, where SechItem
            // passes true. An empty key or an unmatched weighed label returns and skips the
            // remaining keys.
            try
            {
                //一个条码多包装形式，进价相同取多个商品数量，进价不同取第一个结果
                foreach(string sechkey in listSechKey)
                {
                    string sechKey = sechkey;
                    queryType = QueryType.编码查询;
                    // The scale settings are read again for every key.
                    string elescalageStart = BizSystem.GetValue("elescalageStart", false);
                    string elenumStart = BizSystem.GetValue("elenumStart", false);
                    string elebarCodeType = BizSystem.GetValue("elebarCodeType", false);
                    int barCodeDecimal = (string.IsNullOrEmpty(elebarCodeType) ? "02" : elebarCodeType).ToIntEx();
                    //称重商品位数
                    int scalageQty = BizSystem.GetValue("elescalageQty", false).ToIntEx();

                    if (string.IsNullOrEmpty(elescalageStart))
                    {
                        elescalageStart = "22";
                    }
                    if (string.IsNullOrEmpty(elenumStart))
                    {
                        elenumStart = "25";
                    }
                    if (string.IsNullOrEmpty(elebarCodeType))
                    {
                        elebarCodeType = "02";
                    }
                    //indexpage 为1
                    indexPage = 1;
                    //是否称重标记
                    bool isScale = false;
                    decimal? scalageVal = 0;
                    string scalageText = string.Empty;

                    //用于扫描软件，非哈理斯条码不锁定方式
                    string tagerType = "amt";

                    if (string.IsNullOrEmpty(sechKey))
                    {
                        lblMsg.Text = "没有输入搜索关键字";
                        return;
                    }

                    //哈理斯称重码只有十三有效
                    if (sechKey.Length == 13 && (sechKey.StartsWith(elescalageStart) || sechKey.StartsWith(elenumStart)))
                    {
                        //称重码 先搜索原始码
                        queryType = QueryType.编码查询;
                        isScale = true;
                        string realBarcode = string.Empty;

                        realBarcode = sechKey.Substring(2, 5);
                        scalageText = sechKey.Substring(sechKey.Length - 6, 5);

                        if (elebarCodeType == "07") //数量码
                        {
                            scalageVal = scalageText.ToDecimalOfStr(scalageQty);
                            tagerType = "qty";
                        }
                        else
                        {
                            scalageVal = scalageText.ToDecimalOfStr(barCodeDecimal);
                            tagerType = "amt";
                        }

                        //获取商品编号
                        sechKey = realBarcode;                       
                    }
                    // scan_source is left unset here, unlike in SechItem.
                    itemParam = new bi_itemparam()
                    {
                        pageIndex = indexPage,
                        sechkey = sechKey,
                        queryType = queryType
                    };
                    itemInfo.BindItemDataFood(pnlItemInfo, itemParam, price, scalageVal, tagerType);

                    if (pnlItemInfo.Controls.Count == 1)
                    {
                        itemInfo_ItemInfoChange(pnlItemInfo.Controls[0], null, !isScale, false, false);
                    }
                    else if (pnlItemInfo.Controls.Count == 0 && sechKey != "000000")
                    {
                        if (isScale)
                        {
                            MessageBoxEx.Show(this, "没有此商品", true);
                            return;
                        }
                        string sellNoCodeItem = BizSystem.GetValue("CanSellNoCodeItem", false);
                        string codeScan = txtCode.Text;
                        bool isCheckInt = true;
                        if (codeScan.Substring(0, 1) == "0" && codeScan.IndexOf('.') == -1)
                        {
                            isCheckInt = false;
                        }
                        decimal dScan = codeScan.ToDecimal();
                        // The no-code price fallback reads txtCode.Text rather than the current
                        // key, and it hands the "000000" search to SechItem.
                        if (sellNoCodeItem == "1" && isCheckInt && sechKey.Length <= 5 && dScan > 0 && dScan <= 100)
                        {
                            price = dScan;
                            SechItem("000000", price);
                            txtCode.Text = "";
                        }
                        else
                        {
                            MessageBoxEx.Show(this, "没有此商品", true);
                        }
                    }
                }
                
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// 按选中的分类加载菜品
        /// </summary>
        private void LoadItemCls()
        {
            // itemCls takes the Tag of the checked top category, whose subcategories are then
            // bound into pnlItemCls2, and a checked subcategory replaces it. With nothing checked
            // it stays empty.
            string itemCls = string.Empty;
            try
            {
                foreach (Control c in pnlItemBigCls.Controls)
                {
                    if (c is BtnState && ((BtnState)c).Checked)
                    {
                        itemCls = c.Tag.ToStringEx();
                        this.itemCls.BindSubItemCls(pnlItemCls2, new bi_clsparam() { parentNo = c.Tag.ToStringEx(), pageIndex = 1 });
                        break;
                    }
                }
                foreach (Control c in pnlItemCls2.Controls)
                {
                    if (c is BtnState && ((BtnState)c).Checked)
                    {
                        itemCls = c.Tag.ToStringEx();
                        break;
                    }
                }
                // Items are rebound with the current indexPage and queryType, no price, a zero
                // weighed value and an empty tagerType.
                itemParam = new bi_itemparam()
                {
                    pageIndex = indexPage,
                    itemCls = itemCls,
                    queryType = queryType
                };
                itemInfo.BindItemDataFood(pnlItemInfo, itemParam, 0, 0, "");

            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }
        #endregion

        #region   菜品口味做法

        private void btnTaste_Click(object sender, EventArgs e)
        {
            try
            {
                // Tastes need a selected line, and they are refused on a return when isNoPayRet is
                // set.
                if (GetCheckItem() != null)
                {
                    if (sellWay == SellWay.Return && isNoPayRet)
                    {
                        MessageBoxEx.Show(this, "按单退货不允许修改口味做法！", "", false);
                        return;
                    }
                    ShowFrom(ShowWindow.TasteWindow);
                }
                else MessageBoxEx.Show(this, "选择菜品之后才可以添加口味做法！", "", false);
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }

        }

        /// <summary>
        /// Stores the chosen tastes on the first checked UserItemFood after comparing counts: no
        /// previous list or more tastes gives 1, fewer gives -1, and equal gives 0. Example: going
        /// from 2 tastes to 3 calls SetNextButton, going to 1 calls SetUpButton, and StatisTotal
        /// then refreshes the totals.
        /// </summary>
        public void trlTaste_ResultTasteInfo(List<bi_taste> tasteInfos)
        {
            // 0-无变化 -1减高度 1加高度
            int isChange = 0;
            try
            {
                foreach (Control ctl in this.pnlSaleDetail.Controls)
                {
                    if (ctl is UserItemFood)
                    {
                        if (((UserItemFood)ctl).Checked)
                        {
                            //计算是否改变
                            if (((UserItemFood)ctl).tasteInfos == null) isChange = 1;
                            else if (((UserItemFood)ctl).tasteInfos.Count < tasteInfos.Count) isChange = 1;
                            else if (((UserItemFood)ctl).tasteInfos.Count > tasteInfos.Count) isChange = -1;

                            ((UserItemFood)ctl).tasteInfos = tasteInfos;
                            // Only the first checked row is updated.
                            break;
                        }
                    }
                    
                }

                if (isChange == -1) SetUpButton();
                else if (isChange == 1) SetNextButton();

                StatisTotal();
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }

        }

        /// <summary>
        /// Resizes each UserItemFood by its tastes and sums the heights: 60 plus 20 per taste, 60
        /// for an empty list, and the current height unchanged when the list is null. Example: rows
        /// with 2 tastes, an empty list, and a null list at height 60 sum to 100 + 60 + 60 = 220.
        /// </summary>
        private void SetNextButton()
        {
            //统计点击下翻时菜品明细控件高度
            int detailHeight = 0;
            foreach (Control ctl in pnlSaleDetail.Controls)
            {
                if (ctl is UserItemFood)
                {
                    if (((UserItemFood)ctl).tasteInfos != null && ((UserItemFood)ctl).tasteInfos.Count > 0)
                    {
                        ctl.Height = 60;
                        detailHeight += ctl.Height + (((UserItemFood)ctl).tasteInfos.Count * 20);
                        ctl.Height = ctl.Height + (((UserItemFood)ctl).tasteInfos.Count * 20);//计算是否还能够翻页
                    }

                    else if (((UserItemFood)ctl).tasteInfos != null && ((UserItemFood)ctl).tasteInfos.Count == 0)
                    {
                        ctl.Height = 60;
                        detailHeight += ctl.Height;
                    }


                    else
                    {
                        detailHeight += ctl.Height;
                    }
                }
            }
            // The panel's full height reaches down to the pager; it is set from that on each call,
            // so repeated calls do not keep reducing it.
            int fullHeight = pnlPage.Top - pnlSaleDetail.Top;
            // Example: pnlSaleDetail.Top 100, pnlPage.Top 500 and a pager 40 high give fullHeight
            // 400 and a limit of 360. Rows totaling 380 show the pager and shrink the panel to
            // 360, while 300 keeps the full 400 and hides it.
            if (detailHeight > fullHeight - pnlPage.Height)
            {
                pnlPage.Visible = true;
                pnlSaleDetail.Height = fullHeight - pnlPage.Height;
                itemInfo.ShowNextPageLine(pnlSaleDetail, 0);
            }
            else
            {
                pnlSaleDetail.Height = fullHeight;
                pnlPage.Visible = false;
                itemInfo.ShowAllPageLine(pnlSaleDetail, 0);
            }
        }
        #endregion
    }
}
