/*
 * Handles checkout and item lookup on the food sales screen. It shows the change as the tendered
 * amount is typed. It checks and saves a finished sale through bizSale. After saving, a worker
 * thread opens the cash drawer and prints the receipt and labels, while a watchdog thread closes
 * the wait dialog or reports a timeout after about five seconds. On Enter, the code box sends 18-
 * or 19-character scan codes to payment and everything else to item search. Item search splits
 * scale barcodes into an item code plus an amount or quantity, fills the item panel and adds a
 * single match to the sale. These methods share form state, including sellWay, vipInfo, sheetNo,
 * finish, frmwait, thdPrint, scanBarcode, isSearch, itemParam and queryType.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Threading;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.Cloud.POS.Pay;

namespace MILELOR.Cloud.POS.Food
{
    public partial class FrmMainFood : Form
    {
        /// <summary>
        /// Recomputes the change display each time the tendered text changes, against dPaidTotal.
        /// For a return, a shortfall is shown as a negative value (tendered 30 against 50 shows
        /// "-20.00"). For a sale, an excess is shown unless payWay is "101" (tendered 100 against
        /// 85.5 shows "14.50"). Every other case shows "0.00", and so does any sellWay other than
        /// Sell or Return, which leaves the display unchanged.
        /// </summary>
        private void txtPay_TextChanged(object sender, EventArgs e)
        {
            if (sellWay == SellWay.Return)
            {
                //按照本次支付的预付款之后如果支出余额小于0
                if (Utils.ToDecimal(txtPay.Text) - dPaidTotal < 0)
                    lblChange.Text = txtChange.Text = "-" + Math.Abs(Utils.ToDecimal(txtPay.Text) - dPaidTotal).ToString("0.00");
                else lblChange.Text = txtChange.Text = "0.00";
            }
            else if (sellWay == SellWay.Sell)
                if (Utils.ToDecimal(txtPay.Text) - dPaidTotal > 0 && payWay != "101") //如果不是预付款支付，则计算找零；如果是现金先不计算
                    lblChange.Text = txtChange.Text = (Utils.ToDecimal(txtPay.Text) - dPaidTotal).ToString("0.00");
                else
                    lblChange.Text = txtChange.Text = "0.00";
        }

        /// <summary>
        /// Selecting the whole text on click lets the next keystrokes replace the tendered amount
        /// instead of appending to it.
        /// </summary>
        private void txtPay_MouseDown(object sender, MouseEventArgs e)
        {
            txtPay.SelectAll();
        }

        /// <summary>
        /// Saves the current sale and returns a Result whose bResult stays false unless bizSale.Add
        /// succeeds. After a successful save, it decides whether to open the cash drawer, print a
        /// receipt or print labels. If any of these applies, it starts the watchdog and print
        /// threads, sends kitchen printing and blocks on the modal wait dialog until one of the
        /// threads closes it. Exceptions are logged and their message is copied into errMsg.
        /// </summary>
        private Result SaveSale()
        {
            Result r = new Result();
            r.bResult = false;

            try
            {
                // Without a sheet number nothing is built or saved, and the caller is told to redo
                // the sale.
                if (string.IsNullOrWhiteSpace(sheetNo))
                {
                    r.bResult = false;
                    r.errMsg = "销售单号为空，请重新销售此单！";
                    return r;
                }

                //组织数据信息
                pos_master master = GetSaleMaster();
                Log.WriteDebug(typeof(FrmMainFood),"销售主表");
                List<pos_detailtaste> details = null;
                // GetSaleDetail also fills the taste list through the ref argument. With false, it
                // builds the lines that are saved and printed.
                List<pos_detail> saledetails = GetSaleDetail(ref details, false);
                List<pos_detailtaste> tmptastes = new List<pos_detailtaste>();
                // The tastes are copied into a separate list because details is passed by ref
                // again further down for kitchen printing. The print thread needs the list as it
                // was at save time.
                tmptastes.AddRange(details);

                Log.WriteDebug(typeof(FrmMainFood), "销售明细");
                //退货，如果会员的积分不足则退出                
                decimal tmpinteral = 0.00m;
                // On a return by a member whose is_integral is "1", the points on all lines are
                // summed and compared with the member's balance. For example, lines of -30 and -25
                // points need 55, so a balance of 40 refuses the return before anything is saved.
                if (vipInfo != null && !string.IsNullOrWhiteSpace(vipInfo.vip_no))
                {
                    tmpinteral = 0.00m;
                    if (sellWay == SellWay.Return && vipInfo.is_integral == "1")
                    {
                        foreach (pos_detail sd in saledetails)
                        {
                            tmpinteral += Utils.ToDecimal(sd.vip_integral);
                        }
                        if (Math.Abs(tmpinteral) > Utils.ToDecimal(vipInfo.vip_integral))
                        {
                            r.errMsg = string.Format("\r\n会员积分余额不足，不能退货!\r\n剩余积分{0},本次退货需扣减积分{1}",
                                vipInfo.vip_integral.Value, Math.Abs(tmpinteral));
                            r.bResult = false;
                            return r;
                        }
                    }
                }


                //将交易数据显示到客户显示器
                display_info di = new display_info();
                // The amount sent to the customer display is (dPayAmt - yfPayAmt) + otherAmt +
                // FreeAmt, formatted to two decimals.
                di.disCmd = DisCmd.Money;
                di.disText = new string[] { ((dPayAmt - yfPayAmt) + otherAmt + FreeAmt).ToString("0.00") };
                Display.SendDis(di);

                //判断是否支付积分支持积分卡
                decimal isintegralamt = 0.00m;      //可支付积分的商品总金额
                decimal saleAmt = 0.00m; //可以参与积分支付的实际金额
                // isintegralamt sums real_amt over the lines that carry positive vip_integral. It
                // stays 0 unless a member with is_integral "1" is attached and lblVipNo is filled.
                if (vipInfo != null && !string.IsNullOrWhiteSpace(lblVipNo.Text) && vipInfo.is_integral == "1")
                {
                    foreach (pos_detail sd in saledetails)
                    {
                        if (sd.vip_integral > 0)
                            isintegralamt += Utils.ToDecimal(sd.real_amt);  //可支持积分
                    }
                }
                // isallowzero is set as soon as any payment uses pay way "100". It later decides
                // whether the cash drawer may open.
                bool isallowzero = false;               //是否有现金支付                
                List<pos_pay> tmppays = GetPays();
                for (int i = 0; i < tmppays.Count; i++)
                {
                    string paytype = tmppays[i].pay_way;
                    if (paytype == "100")
                    {
                        isallowzero = true;
                        break;
                    }                                           
                }
                // saleAmt adds up only the payments whose pay way BizCommon reports with the flag
                // "0".
                foreach (pos_pay pp in tmppays)
                {
                    string paywayIsIntegral = BizCommon.GetPosPayWayIsIntegral(pp.pay_way);
                    if (paywayIsIntegral == "0")
                        saleAmt += Utils.ToDecimal(pp.pay_amt);
                }

                //会员按卡支付积分，改写明细中的可支持积分
                //计算比例
                if (isintegralamt > 0 && saleAmt > 0)
                {
                    //解决小数位的问题
                    decimal hbfbs = Math.Min(1m, saleAmt / BizPrice.GetPosdecimal(isintegralamt));
                    //实际支付金额的所占比例
                    foreach (pos_detail sd in saledetails)
                    {
                        if (saleAmt == master.real_amt)
                        {
                            sd.vip_integral = 0;    //全部支付积分，两者是想等的                            
                        }
                        else
                        {
                            if (sd.vip_integral > 0)        //有积分支付，并支付其他类型，积分*实际支付的方式/积分商品金额
                                sd.vip_integral = Math.Round(Utils.ToDecimal(sd.vip_integral * (1 - hbfbs)), 2);
                        }
                    }
                }
                // Payment records for this sheet and sell direction are fetched so bizSale.Add can
                // save them together with the master, lines, pays and tastes.
                List<pos_payment> payments = bizSale.GetPayMentListInfo(Utils.ToIntEx(master.softid), master.sheet_no, Utils.ToStringEx((int)sellWay));

                Log.WriteDebug(typeof(FrmMainFood), "付款明细"+isSync.ToString());
                //调用接口保存数据
                r = bizSale.Add(master, saledetails, tmppays, details, isSync, payments);
                // On failure, the reason is written to the file log, to a POSSaleSave pos_log
                // entry for the sheet and to the status label. The method then returns before any
                // device work.
                if (r.bResult == false)
                {

                    Log.WriteLog(typeof(FrmMainFood), "销售信息保存失败，失败原因为：" + r.errMsg);
                    BizLog.AddLog(new pos_log
                    {
                        oper_type = Utils.ToStringEx((int)BizLog.OperType.POSSaleSave),
                        sheet_no = sheetNo,
                        oper_txt = r.errMsg
                    });
                    lblMsg.Text = string.Format("销售信息保存失败，失败原因为：{0}", r.errMsg);
                    return r;
                }

                bool isPrint = false;
                string printInfo = string.Empty;
                bool isOpenCash = false;
                bool isPrintBarcode = false;

                // The drawer is also allowed to open without a "100" payment when the money-box
                // setting IsOpenMoneyBox is on.
                if (!isallowzero)
                {
                    if (SysPara.Instance.setupMoneyBox.IsOpenMoneyBox) isallowzero = true;  //打开钱箱
                }
                // Whether the drawer opens depends on three blocking checks. It stays shut if it
                // is printer-driven but no printer name is set, or if it is not printer-driven and
                // the port is "NONE", or if opening is not allowed. Otherwise it opens.
                if (string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintSet.PrinterName) && SysPara.Instance.setupMoneyBox.IsConPrinter) //通过打印控制钱箱
                    isOpenCash = false;
                else if (SysPara.Instance.setupMoneyBox.MoneyBoxPort.ToUpper() == "NONE" && SysPara.Instance.setupMoneyBox.IsConPrinter == false)
                    isOpenCash = false;
                else if (isallowzero == false)  //是否有现金支付
                    isOpenCash = false;
                else
                {
                    isOpenCash = true;
                    printInfo = "打开钱箱";
                }

                // A receipt is printed only when a printer name is configured and IsPrint is on.
                if (string.IsNullOrWhiteSpace(SysPara.Instance.setupPrintSet.PrinterName))    //小票
                    isPrint = false;
                else if (!SysPara.Instance.setupPrintSet.IsPrint) //是否打印
                    isPrint = false;
                else
                {
                    isPrint = true;
                    printInfo = "打印小票";
                }
                
                //是否打印标签
                isPrintBarcode = SysPara.Instance.setupFoodSet.IsLabelPrint;
                // Label printing needs IsLabelPrint together with a non-blank label mold and label
                // printer name.
                if (string.IsNullOrWhiteSpace(SysPara.Instance.setupFoodSet.LabePrintMold)
                    || string.IsNullOrWhiteSpace(SysPara.Instance.setupFoodSet.LabePrintName))
                    isPrintBarcode = false;
                //否则直接返回
                Log.WriteDebug("是否打印：" + isPrint.ToString() + "是否开钱箱:" + isOpenCash.ToString()+"是否打印标签:"+isPrintBarcode.ToString());
                // With no drawer, receipt or label work the saved result returns at once. Kitchen
                // printing below is skipped in that case as well.
                if (!isPrint && !isOpenCash && !isPrintBarcode)
                {
                    return r;
                }
                // printInfo keeps the last matching task for the wait and timeout texts, so labels
                // win over receipt and receipt wins over drawer.
                if (isPrintBarcode) printInfo = "打印标签";
                //然后开启线程来判断是否打印还是不打印信息或者是开钱箱操作
                finish = false;
               // The watchdog closes the wait dialog once finish is set. If more than five seconds
               // pass first, it uses the UI thread to show a timeout message, abort thdPrint and
               // set finish, and then closes the dialog and stops.
               Thread thdFinish = new Thread(new ThreadStart(() =>
               {
                DateTime startTime = DateTime.Now;
                   while (true)
                   {
                       if (finish)
                       {
                           CloseWait(frmwait);
                           break;
                       }
                       if ((DateTime.Now - startTime).Seconds > 5)
                       {
                           try
                           {

                               this.Invoke(new ThreadStart(() =>
                               {
                                   MessageBoxEx.Show(this, printInfo + "超时，请检查设置");
                                   if (thdPrint != null)
                                   {
                                       try
                                       {
                                           thdPrint.Abort();
                                       }
                                       catch { }
                                   }
                                   finish = true;
                               }));

                           }
                           catch (Exception e1)
                           {
                               Log.WriteLog(typeof(FrmMainFood), e1);
                           }
                           finally
                           {
                               CloseWait(frmwait);
                           }
                           break;
                       }
                       Thread.Sleep(1000);
                   }
               }));
                thdFinish.IsBackground = true;
                thdFinish.Start();

                // The wait dialog is created after the watchdog starts. CloseWait reads the
                // frmwait field when it runs, so it closes this instance.
                frmwait = new FrmWait("正在" + printInfo + "...");

                // Drawer, receipt and label work run off the UI thread so the modal wait dialog
                // can be shown while they run.
                thdPrint = new Thread(new ThreadStart(() =>
                {
                    Print(master, saledetails, tmppays, vipInfo, tmptastes, isPrint, isOpenCash, isPrintBarcode);
                }));
                thdPrint.IsBackground = true;
                thdPrint.Start();

                BizPrint bprint = new BizPrint();
                // The lines are rebuilt with true for kitchen printing, and details is replaced by
                // the ref argument. Kitchen printing is given the form's pays field, not tmppays.
                List<pos_detail> newSaleDetails = GetSaleDetail(ref details, true);
                bprint.KitchenPrintData(master, newSaleDetails, pays, details);

                // ShowDialog blocks this method until the print thread or the watchdog closes the
                // dialog.
                if (frmwait != null && !frmwait.IsDisposed)
                {
                    frmwait.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainFood), ex);
                r.errMsg = ex.Message;
            }
            return r;

        }       

        /// <summary>
        /// 打印工作
        /// </summary>
        /// <param name="master"></param>
        /// <param name="details"></param>
        /// <param name="pays"></param>
        private void Print(pos_master master, List<pos_detail> details, List<pos_pay> pays, vip_infoResult vipInfo, List<pos_detailtaste> tastes
            , bool isPrint, bool isOpenCash, bool isPrintBarcode)
        {
            try
            {
                    // Runs in a fixed order: drawer, then receipt, then labels. A label failure is
                    // reported with the reason returned by BizPrintBarcode.
                    if (isOpenCash) DoOpenCashbox();
                if (isPrint) DoPrint(master, details, pays, vipInfo, tastes);
                if (isPrintBarcode)
                {
                    string labelErrMsg = string.Empty;
                    if (!BizPrintBarcode.Print(master, details, tastes, ref labelErrMsg))
                    {
                        MessageBoxEx.Show(this, "打印标签失败，失败原因：" + labelErrMsg);
                    }
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(FrmMainFood), e);
            }
            finally
            {
                // The finally block always raises finish and closes the wait dialog, even after an
                // exception, so the watchdog loop ends without reporting a timeout.
                finish = true;
                CloseWait(frmwait);
            }
        }

        /// <summary>
        /// 打印
        /// </summary>
        /// <param name="master"></param>
        /// <param name="details"></param>
        /// <param name="pays"></param>
        private void DoPrint(pos_master master, List<pos_detail> details, List<pos_pay> pays, vip_infoResult vipInfo, List<pos_detailtaste> detailTastes)
        {
            // Runs on the print thread, so the status label is updated through BeginInvoke.
            try
            {
                Result r = new Result();

                string errMsg = string.Empty;
                this.BeginInvoke(new ThreadStart(() => { lblMsg.Text = "保存数据成功"; }));

                bool bResult = false;
                
                //检索图片信息
                if (img != null)
                {
                    // Uses PrintData when the trade is Food and IsPrintNameOnlyRow is set,
                    // otherwise PrintDataBak. Both print the master copy and receive img when it
                    // is loaded, or null otherwise.
                    if (SysPara.Trade == PosTrade.Food && SysPara.Instance.setupPrintPageSet.IsPrintNameOnlyRow)
                        bResult = bizSale.PrintData(master, details, pays, vipInfo, img, detailTastes, ref errMsg,PrintType.Master);
                    else
                        bResult = bizSale.PrintDataBak(master, details, pays, vipInfo, img, detailTastes, ref errMsg, PrintType.Master);
                }
                else
                {
                    if (SysPara.Trade == PosTrade.Food && SysPara.Instance.setupPrintPageSet.IsPrintNameOnlyRow)
                        bResult = bizSale.PrintData(master, details, pays, vipInfo, null, detailTastes, ref errMsg, PrintType.Master);
                    else
                        bResult = bizSale.PrintDataBak(master, details, pays, vipInfo, null, detailTastes, ref errMsg, PrintType.Master);
                }

                // A failed print is shown to the user only when a reason came back in errMsg.
                if (!bResult)
                {
                    if (!string.IsNullOrWhiteSpace(errMsg))
                        MessageBoxEx.Show(this, "打印出错，错误原因：" + errMsg);
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(FrmMainFood),e);
            }
        }

        /// <summary>
        /// 开现金钱箱
        /// </summary>
        private void DoOpenCashbox()
        {
            string errMsg = string.Empty;
            try
            {
                // A successful opening is recorded as a CashBoxOpen pos_log entry for the current
                // sheet. A failure is shown only when Cashbox supplied a message.
                if (Cashbox.Open(ref errMsg))
                {
                    BizLog.AddLog(new pos_log
                    {
                        oper_type = Utils.ToStringEx((int)BizLog.OperType.CashBoxOpen),
                        sheet_no = sheetNo
                    });
                }
                else if (!string.IsNullOrWhiteSpace(errMsg))
                {
                    MessageBoxEx.Show(this, "无法打开钱箱，错误信息:" + errMsg);
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(FrmMainFood), e);
            }

        }             

        /// <summary>
        /// Marshals the close onto the UI thread with Invoke so both worker threads can call it.
        /// Any exception from Invoke or Close is swallowed. The parameter hides the field of the
        /// same name.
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
            catch { }
        }


        #region //keydown
        private void txtCode_KeyDown(object sender, KeyEventArgs e)
        {           
           
            // scanBarcode is cleared on every key so a payment code can reach bntPay_Click only
            // during the Enter handling below.
            scanBarcode = string.Empty;
            bool isPayHq = false;

            if (BizSystem.GetValue("IsPayHq", false) == "1")
                isPayHq = true;
           
            if (e.KeyCode == Keys.Return)
            {
               
                //优先处理扫描电子秤商品
                string isScanCode = "";
                // The scan-pay switch comes from the branch value IsScanPay_Local when
                // IsUseBwPayLocal is set, and otherwise from IsScanPay, read with the IsPayHq
                // flag.
                if (SysPara.Instance.setupOpSet.IsUseBwPayLocal)
                    isScanCode = BizSystem.GetBranchValueNew("IsScanPay_Local");
                else
                    isScanCode = BizSystem.GetValue("IsScanPay", isPayHq);                
                // Pressing Enter on an empty code box moves focus to the tendered amount and
                // selects it.
                if (string.IsNullOrWhiteSpace(txtCode.Text))
                {
                    txtPay.Focus();
                    txtPay.SelectAll();
                }
                else if (isScanCode == "1" && txtCode.Text.Length == 18 && (txtCode.Text.StartsWith("1") || txtCode.Text.StartsWith("2") || txtCode.Text.StartsWith("5")))
                {                    
                    // Empty scale settings fall back to the prefixes "22" and "25" and the barcode
                    // type "02". SechItem applies the same defaults.
                    string startcode = BizSystem.GetValue("elescalageStart", false);
                    string num = BizSystem.GetValue("elenumStart", false);
                    string barCodeType = BizSystem.GetValue("elebarCodeType", false);
                    if (string.IsNullOrEmpty(startcode))
                    {
                        startcode = "22";
                    }
                    if (string.IsNullOrEmpty(num))
                    {
                        num = "25";
                    }
                    if (string.IsNullOrEmpty(barCodeType))
                    {
                        barCodeType = "02";
                    }
                    if ((barCodeType.Equals("94") || barCodeType.Equals("98")) && (txtCode.Text.StartsWith(startcode) || txtCode.Text.StartsWith(num)))
                    {
                        SechItem(txtCode.Text);
                        if (isSearch)
                        {
                            txtCode.Text = string.Empty;
                            return;
                        }
                    }
                    scanBarcode = txtCode.Text;
                    bntPay_Click(sender, e);
                    txtCode.Text = string.Empty;
                }
                else if (isScanCode == "1" && txtCode.Text.Length == 19 && txtCode.Text.StartsWith("62"))
                {
                    scanBarcode = txtCode.Text;
                    bntPay_Click(sender, e);
                    txtCode.Text = string.Empty;
                }
                else
                {
                    // Every other input is searched as an item key.
                    SechItem(txtCode.Text);                       
                    txtCode.Text = string.Empty;
                }

                scanBarcode = string.Empty;     //finish

            }
        }
        #endregion

        #region //TextChanged
        private void txtCode_TextChanged(object sender, EventArgs e)
        {
        }
        #endregion


        #region //搜索商品
        /// <summary>
        /// 搜索商品
        /// </summary>
        private void SechItem(string sechkey, decimal price = 0.00m,int qtype = 0)
        {
            try
            {
                bool isWeight = false;
                isSearch = false;
                if (qtype == 1)
                    queryType = QueryType.Details;
                else
                    queryType = QueryType.Receipt;
                string startcode = BizSystem.GetValue("elescalageStart", false);
                string num = BizSystem.GetValue("elenumStart", false);
                string barCodeType = BizSystem.GetValue("elebarCodeType", false);                
                // elescalageAmt and elescalageQty are read as integers and passed to
                // UtilityHandler.ToDecimalOfStr with the amount or quantity digits of scale
                // barcodes.
                int elescalageAmtInt = Utils.ToIntEx(BizSystem.GetValue("elescalageAmt",false));
                int elescalageQtyInt = Utils.ToIntEx(BizSystem.GetValue("elescalageQty", false));
                if (string.IsNullOrEmpty(startcode))
                {
                    startcode = "22";
                }
                if (string.IsNullOrEmpty(num))
                {
                    num = "25";
                }
                if (string.IsNullOrEmpty(barCodeType))
                {
                    barCodeType = "02";
                }
                // Every search starts from the first page of results.
                indexPage = 1;
                bool isMuch = false;
                decimal? amtOrQty = 0.00m;
                string unitType = string.Empty;         //重量还是数量
                string unitNum = string.Empty;
                if (string.IsNullOrEmpty(sechkey))
                {
                    lblMsg.Text = "没有输入搜索关键字";
                    return;
                }
                string amt_qty = "amt";
                int scan_source = 0;

                // A 13-character scale code is split into a 5-character item code and the 5
                // characters before the last one. For "2212345006509", the item code is "12345"
                // and the digits are "00650". These digits are converted with the quantity setting
                // for type "07" and with the amount setting otherwise. The key becomes 5
                // characters long, so the 18-character branch below cannot also match.
                if (sechkey.Length == 13 && (sechkey.StartsWith(startcode) || sechkey.StartsWith(num)))
                {
                    queryType = QueryType.Details;
                    isMuch = true;
                    string barcode = sechkey.Substring(2, 5);
                    unitType = sechkey.Substring(sechkey.Length - 6, 5);
                    if (barCodeType == "07")
                    {
                        amtOrQty = UtilityHandler.ToDecimalOfStr(unitType, elescalageQtyInt);
                        amt_qty = "qty";
                    }
                    else
                    {
                        amtOrQty = UtilityHandler.ToDecimalOfStr(unitType, elescalageAmtInt);
                        amt_qty = "amt";
                    }
                    sechkey = barcode;
                    scan_source = 1;
                }

                decimal? countit = 0.00m;
                // An 18-character scale code gives the item code from positions 2–6, unitNum from
                // 7–11 and unitType from 12–16, and the final character is not read.
                if (sechkey.Length == 18 && (sechkey.StartsWith(startcode) || sechkey.StartsWith(num)))
                {
                    isWeight = true;
                    decimal? weight = 0.00m;
                    countit = 0.00m;
                    isMuch = true;
                    queryType = QueryType.Details;                   
                    string barcode = sechkey.Substring(2, 5);
                    unitType = sechkey.Substring(sechkey.Length - 6, 5);
                    unitNum = sechkey.Substring(sechkey.Length - 11, 5);
                    // For type "94", weight divided by countit (unitType converted with 3) gives
                    // the amount, and a zero countit gives 0. For type "98", unitNum gives the
                    // amount directly. For other types the amount stays 0, so those codes are
                    // refused by the zero check.
                    if (barCodeType == "94")
                    {
                        countit = UtilityHandler.ToDecimalOfStr(unitType, 3);                                  
                        weight = UtilityHandler.ToDecimalOfStr(unitNum, elescalageAmtInt);                        
                        amtOrQty = countit == 0 ? 0m : Utils.ToDecimal(Utils.ToStringAmtEx(weight / countit, elescalageAmtInt)); //保留两位小数
                        amt_qty = "amt";
                    }
                    else if (barCodeType == "98")
                    {
                        amtOrQty = UtilityHandler.ToDecimalOfStr(unitNum, elescalageQtyInt);
                        countit = UtilityHandler.ToDecimalOfStr(unitType, 3);
                        amt_qty = "amt";
                    }
                    if (amtOrQty == 0.00m)
                    {
                        MessageBoxEx.Show(this, "商品数量为0，请确认是否输入有误！");
                        return;
                    }
                    sechkey = barcode;
                    scan_source = 1;
                }
                
                // scan_source is 1 only for the two scale formats and 0 for typed or plain keys.
                itemParam = new bi_itemparam { pageIndex = indexPage, sechkey = sechkey ,queryType = queryType,scan_source = scan_source};
                itemInfo.BindItemDataFood(pnlItemInfo, itemParam, price, amtOrQty, amt_qty, isWeight, countit);

                // A single bound control is added to the sale. isSearch tells txtCode_KeyDown the
                // scan was an item and not a payment code. The third argument is the inverse of
                // isMuch.
                if (pnlItemInfo.Controls.Count == 1)
                {
                    isSearch= true;
                    itemInfo_ItemInfoChange(pnlItemInfo.Controls[0], null, !isMuch, false,true);
                }
                else if (pnlItemInfo.Controls.Count == 0 && sechkey != "000000")
                {
                    isSearch = false;
                    if (isWeight)
                    {
                        return;
                    }
                    if (isMuch)
                    {
                        MessageBoxEx.Show(this, "没有此商品", true);
                        return;
                    }
                    string strCanSellNoCodeItem = BizSystem.GetValue("CanSellNoCodeItem", false);
                    string strInput = txtCode.Text;
                    bool isNumber = true;
                    // Text starting with "0" and containing no dot is not accepted as a price, so
                    // "05" is refused while "0.5" is accepted.
                    if (strInput.Substring(0, 1) == "0" && strInput.IndexOf('.') == -1)
                    {
                        isNumber = false;
                    }
                    decimal decInput = Utils.ToDecimal(strInput);
                    // With CanSellNoCodeItem "1", a key of at most 5 characters and a value above
                    // 0 up to 100 sells item "000000" at the typed price. For example, typing
                    // "12.5" searches "000000" with price 12.5. The check reads txtCode.Text, not
                    // the key.
                    if (strCanSellNoCodeItem == "1" && isNumber == true && sechkey.Length <= 5 && decInput > 0 && decInput <= 100)
                    {
                        price = Utils.ToDecimal(strInput);
                        SechItem("000000", price);
                        txtCode.Text = "";
                    }
                    else
                    {
                        MessageBoxEx.Show(this, "没有此商品", true);
                    }
                }              
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(FrmMainFood), e);
            }
        }  
        /// <summary>
        /// Adds several keys in turn, always searching Details. It decodes only the 13-character
        /// scale format, sets no scan_source and passes false as the last argument when adding a
        /// match. An empty key, or a scale key with no match, returns and leaves the remaining keys
        /// unprocessed. The scale settings are reread for every key.
        /// </summary>
        private void SechItem1(List<string> listSechKey, decimal price = 0.00m,int qtype = 0)
        {
            try
            {
                foreach (string sechkey in listSechKey)
                {
                    string strSechKey = sechkey;
                    queryType = QueryType.Details;
                    string startcode = BizSystem.GetValue("elescalageStart", false);
                    string num = BizSystem.GetValue("elenumStart", false);
                    string barCodeType = BizSystem.GetValue("elebarCodeType", false);
                    // Here qty holds the elescalageAmt setting and is used for non-"07" amounts,
                    // as elescalageAmtInt is in SechItem.
                    int qty = Utils.ToIntEx(BizSystem.GetValue("elescalageAmt", false));
                    int elescalageQtyInt = Utils.ToIntEx(BizSystem.GetValue("elescalageQty", false));
                    if (string.IsNullOrEmpty(startcode))
                    {
                        startcode = "22";
                    }
                    if (string.IsNullOrEmpty(num))
                    {
                        num = "25";
                    }
                    if (string.IsNullOrEmpty(barCodeType))
                    {
                        barCodeType = "02";
                    }
                    indexPage = 1;
                    bool isMuch = false;
                    decimal? amtOrQty = 0.00m;
                    string unitType = string.Empty;
                    if (string.IsNullOrEmpty(strSechKey))
                    {
                        lblMsg.Text = "没有输入搜索关键字";
                        return;
                    }
                    string amt_qty = "amt";
                    if (strSechKey.Length == 13 && (strSechKey.StartsWith(startcode) || strSechKey.StartsWith(num)))
                    {
                        queryType = QueryType.Details;
                        isMuch = true;
                        string barcode = strSechKey.Substring(2, 5);
                        unitType = strSechKey.Substring(strSechKey.Length - 6, 5);
                        if (barCodeType == "07")
                        {
                            amtOrQty = UtilityHandler.ToDecimalOfStr(unitType, elescalageQtyInt);
                            amt_qty = "qty";
                        }
                        else
                        {
                            amtOrQty = UtilityHandler.ToDecimalOfStr(unitType, qty);
                            amt_qty = "amt";
                        }
                        strSechKey = barcode;
                    }

                    itemParam = new bi_itemparam { pageIndex = indexPage, sechkey = strSechKey, queryType = queryType };
                    itemInfo.BindItemDataFood(pnlItemInfo, itemParam, price, amtOrQty, amt_qty);
                    if (pnlItemInfo.Controls.Count == 1)
                    {
                        itemInfo_ItemInfoChange(pnlItemInfo.Controls[0], null, !isMuch, false, false);
                    }
                    else if (pnlItemInfo.Controls.Count == 0 && strSechKey != "000000")
                    {
                        string strCanSellNoCodeItem = BizSystem.GetValue("CanSellNoCodeItem", false);
                        if (isMuch)
                        {
                            MessageBoxEx.Show(this, "没有此商品", true);
                            return;
                        }
                        // The no-code check reads txtCode.Text, not the current key, so every
                        // unmatched key in the list tests the same typed value.
                        string strInput = txtCode.Text;
                        bool isNumber = true; ;
                        if (strInput.Substring(0, 1) == "0" && strInput.IndexOf('.') == -1)
                        {
                            isNumber = false;
                        }
                        decimal decInput = Utils.ToDecimal(strInput);
                        if (strCanSellNoCodeItem == "1" && isNumber == true && strSechKey.Length <= 5 && decInput > 0 && decInput <= 100)
                        {
                            price = Utils.ToDecimal(strInput);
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
            catch (Exception e)
            {
                Log.WriteLog(typeof(FrmMainFood), e);
            }
        }
        #endregion

        #region //LoadItemCls
        /// <summary>
		/// 加载商品类别
		/// </summary>
		private void LoadItemCls()
        {
            // itemcls ends as the checked subclass if there is one, or else the checked top-level
            // class, or else empty.
            string itemcls = string.Empty;
            try
            {
                //加载商品子大类
                foreach (Control c in pnlItemBigCls.Controls)
                {
                    // The first checked top-level button also rebinds the subclass panel from page
                    // 1 for that class, before the subclass buttons are read below.
                    if (c is BtnState && ((BtnState)c).Checked)
                    {
                        itemcls = Utils.ToStringEx(c.Tag);
                        itemCls.BindSubItemCls(pnlItemCls2, new bi_clsparam { parentNo = Utils.ToStringEx(c.Tag),pageIndex = 1 });
                        break;
                    }
                }
                foreach (Control c in pnlItemCls2.Controls)
                {
                    if (c is BtnState && ((BtnState)c).Checked)
                    {
                        itemcls = Utils.ToStringEx(c.Tag);
                        break;
                    }
                }
                // Items are bound with the current indexPage and queryType, filtered by the chosen
                // class.
                itemParam = new bi_itemparam { pageIndex = indexPage, itemCls = itemcls, queryType = queryType };
                itemInfo.BindItemDataFood(pnlItemInfo, itemParam);
            }
            catch (Exception e)
            {
                Log.WriteLog(typeof(FrmMainFood), e);
            }
        }
        #endregion

        #region //口味做法
        /// <summary>
        /// 口味做法
        /// </summary>
        private void btnTaste_Click(object sender, EventArgs e)
        {
            bool isSelected = false;
            try
            {
                // Tastes cannot be changed on a return while isNoPayRet is set.
                if (sellWay == SellWay.Return && isNoPayRet)
                {
                    MessageBoxEx.Show(this, "按单退货不允许修改口味做法！", "", false);
                    return;
                }
                // The taste window opens only if at least one dish row in the sale list is
                // checked. Otherwise the user is asked to select a dish first.
                foreach (Control c in pnlSaleDetail.Controls)
                {
                    if (c is UserItemFood)
                    {
                        if (((UserItemFood)c).Checked)
                        {
                            isSelected = true;
                        }
                    }
                }
                if (isSelected)
                    ShowFrom(ShowWindow.Taste);
                else
                    MessageBoxEx.Show(this, "选择菜品之后才可以添加口味做法！", "", false);
            }
            catch (Exception ee)
            {
                Log.WriteLog(typeof(FrmMainFood), ee);
            }
        }
        #endregion
    }
}
