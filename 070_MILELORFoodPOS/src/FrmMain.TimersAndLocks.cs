/*
 * Runs the main form's background polling and screen-lock behaviour. Each tick of the order timer
 * resizes its own interval from the configured refresh seconds and starts three background
 * threads: one fetches untreated orders, one prints kitchen pay slips and one prints desk pay
 * slips. Each print method has its own finish flag, so a tick that overlaps a running print skips
 * that work. A second timer compares idle minutes with the configured lock time and opens a modal
 * lock form; the timer stays off until the form's close callback turns it back on. Order-lock
 * checks, RFID reader setup, reading RFID tags into the sale, search handling and form-closing
 * cleanup share form state such as sheetNo, deskInfo and posSale.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics;
using MILELOR.Food.Model;
using MILELOR.Food.Model.ShopMall;
using MILELOR.Food.ControlEx;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.POS.BLL.WeCharOrder;
using MILELOR.Utility;
namespace MILELOR.Food.POS
{
    public partial class FrmMain : System.Windows.Forms.Form
    {
        private void tmrWXOrder_Tick(object sender, EventArgs e)
        {
       
            if (PosConfig.PosInstance != null && PosConfig.PosInstance.setupOpSet != null)
            {
                // RefreshTime is in seconds and Interval in milliseconds, so a value of 15 gives
                // 15000. The interval is written only when it differs, and zero or negative values
                // keep the current interval. A missing config skips this step, but the threads
                // below still start.
                if (PosConfig.PosInstance.setupOpSet.RefreshTime > 0)
                    if (tmrWXOrder.Interval != PosConfig.PosInstance.setupOpSet.RefreshTime * 1000)
                        tmrWXOrder.Interval = (PosConfig.PosInstance.setupOpSet.RefreshTime * 1000);
            }

            // A new set of threads starts on every tick. GetUntreated has no guard here, while the
            // two print methods return early if their previous run is still busy.
            System.Threading.Thread SelectorThread = new System.Threading.Thread(GetUntreated);
            SelectorThread.Priority = ThreadPriority.Lowest;
            SelectorThread.IsBackground = true;
            SelectorThread.Start();

            System.Threading.Thread threadKCPay = new System.Threading.Thread(PrintKCPay);
            threadKCPay.IsBackground = true;
            threadKCPay.Start();

            System.Threading.Thread threadDeskPay = new System.Threading.Thread(PrintPay);
            threadDeskPay.Priority = ThreadPriority.BelowNormal;
            threadDeskPay.IsBackground = true;
            threadDeskPay.Start();
        }

        private void PrintPay()
        {
            try
            {
                // isDeskfinish works as a re-entry guard: a tick that arrives while an earlier
                // desk print is still running returns at once. The flag is reset on the normal
                // path and in the catch block, so an exception does not stop later desk printing.
                if (!isDeskfinish) return;
                isDeskfinish = false;

                // Each call handles at most one desk pay record. After the optional print, the
                // record is marked through UpdateKCPrintPay, so the next poll can move on to
                // another record.
                PageQueryResult<PosSaleParam> posSaleParam = bizwx.GetDeskPrintPay();
                if (posSaleParam.bResult && posSaleParam.Result != null)
                {
                    PosSaleParam posSale = posSaleParam.Result;
                    string bizResult = "";
                    if (PosConfig.PosInstance.PrintSetup.IsNormalPrint)
                    {
                        // The print outcome is not checked. The record is marked at the next step
                        // whether printing succeeds, fails or is switched off.
                        if (!bizPrint.PrintData(posSale, null, null, ref bizResult, PrintType.PrintDeskPay))
                        {
                        }
                    }
                    bizwx.UpdateKCPrintPay(posSale.master.order_no);
                }
                isDeskfinish = true;
            }
            catch (Exception ex)
            {
                isDeskfinish = true;
                Log.WriteLog(this.GetType(), ex);
            }
        }

        private void PrintKCPay()
        {
            try
            {
                // isfinish guards the KC poll the same way isDeskfinish guards the desk poll. The
                // catch block resets it, so an exception does not stop later KC printing.
                if (!isfinish) return;
                isfinish = false;

                // Each call handles at most one kitchen pay record. Every branch below marks the
                // order through UpdateKCPrintPay, whether PrintData succeeds, fails or is skipped
                // because IsKCPayPrint is off.
                PageQueryResult<PosSaleParam> posSaleParam = bizwx.GetKCNoPrintPay();
                if (posSaleParam.bResult && posSaleParam.Result != null)
                {
                    PosSaleParam posSale = posSaleParam.Result;
                    string bizResult = "";
                    if (PosConfig.PosInstance.PrintSetup.IsKCPayPrint)
                    {
                        // This uses the same PrintDeskPay print type as the desk path.
                        if (!bizPrint.PrintData(posSale, null, null, ref bizResult, PrintType.PrintDeskPay))
                        {
                            bizwx.UpdateKCPrintPay(posSale.master.order_no);
                        }
                        else
                        {
                            bizwx.UpdateKCPrintPay(posSale.master.order_no);
                        }
                    }
                    else
                    {
                        bizwx.UpdateKCPrintPay(posSale.master.order_no);
                    }
                }
                isfinish = true;
            }
            catch (Exception ex)
            {
                isfinish = true;
                Log.WriteLog(this.GetType(), ex);
            }

        }

        private void btnScanCodeOrder_Click(object sender, EventArgs e)
        {
            // A hidden button ignores the click. When an online payment has already covered part
            // of the bill, the dialog is refused unless the isBar setting is on.
            if (!btnScanCodeOrder.Visible) return;
            if (uCtrlPay.IsOnLinePay())
            {
                if (!PosConfig.PosInstance.itemSetup.isBar)
                {
                    MessageBoxEx.Show("已有在线支付完成部分付款，请先结算完成再进行其他操作！");
                    return;
                }
            }
            // The same form instance held in frm is shown as a modal dialog on every click.
            this.frm.ShowDialog();

        }

        //设置人数
        private void UpdateNumber(string AuthUserId)
        {
            //桌台信息为空，
            if (deskInfo == null)
            {
                MessageBoxEx.Show("请先选择桌台");
                return;
            }

            // The message shown here says the bill is already paid, so a desk in status "FD"
            // cannot have its head count changed.
            if (deskInfo.desk_status == "FD")
            {
                MessageBoxEx.Show("该单已经付款，不能修改人数！");
                return;
            }
            else
            {
                FrmDeskNumber frmDeskNumber = new FrmDeskNumber(deskInfo);
                frmDeskNumber.ShowDialog();
                // After the dialog closes, the desk is reloaded by number and passed to
                // uCtrlDesk_EventResultDeskInfo to refresh the screen. The open sale's dr_no is
                // preferred over the selected desk's number when a sale master exists.
                string deskNo = deskInfo.dr_no;
                if (posSale.master != null)
                {
                    deskNo = posSale.master.dr_no;
                }
                uCtrlDesk_EventResultDeskInfo(bizDesk.GetDeskInfo(deskNo), null, false);
            }
        }

        // 设置定时锁屏
        private void tmrChkLock_Tick(object sender, EventArgs e)
        {
            // The lock time is read again on every tick, so a changed setting applies without a
            // restart. A value of zero or less turns auto-lock off.
            lockTime = BizCommon.GetLockTime();
            if (lockTime > 0)
            {
                long spanTick = getIdleTick();
                // The idle tick count is in milliseconds, and integer division truncates it to
                // whole minutes: 179999 ms gives 2, so a 3-minute lock waits until 180000 ms.
                var minutes = (int)spanTick / 60000; 
                if (minutes >= lockTime)
                {
                    LockWin();
                }
            }
        }

        private void LockWin()
        {
            // The lock is written to the operation log with type 1 before the screen is covered.
            BizLog.AddOperLog(new pos_log { oper_type = Utils.ToStringEx(1), oper_txt = "锁屏" });
            // The check timer is turned off first so later ticks cannot open a second lock form.
            // frmLockBack turns it back on when the lock form closes.
            tmrChkLock.Enabled = false;
            FrmLock frmLock = new FrmLock();
            //回调方法，关闭时重作
            frmLock.FrmLockClose = frmLockBack;
            frmLock.ShowDialog();
        }
        /// <summary>
        /// 锁屏窗体关闭方法
        /// </summary>
        private void frmLockBack()
        {
            tmrChkLock.Enabled = true;
        }


        /// <summary>
        /// Closes the on-screen keyboard form if one is open, found by its form name. Returns true
        /// only when a form was found and closed.
        /// </summary>
        public bool FrmKeyBorad()
        {
            if (Application.OpenForms["FrmKeyBorad"] != null)
            {
                Application.OpenForms["FrmKeyBorad"].Close();
                return true;
            }
            else
                return false;
        }

        private void btnService_Click(object sender, EventArgs e)
        {
            // A hidden button ignores the click. Otherwise the service form opens as a modal
            // dialog.
            if (!btnService.Visible) return;
            FrmService frmService = new FrmService();
            frmService.ShowDialog();
        }

        /// <summary>
        /// 单据是否被锁， 返回true 已锁
        /// </summary>
        private bool IsOrderLock(bool isCheckOut = false)
        {
            // Returns true only when the service reports the sheet as locked with a non-empty
            // message and that lock does not apply to checkout. For example, a manual-lock message
            // with isCheckOut true returns false without a prompt, while the same message with
            // isCheckOut false shows it and returns true.
            BizResult bizResult = bizSale.IsOrderLock(sheetNo);
            if (bizResult != null && bizResult.bResult)
            {
                string msg = "";
                msg = string.IsNullOrEmpty(bizResult.errMsg) ? "" : bizResult.errMsg;
                if (msg.Trim() != "")
                {
                    // The text matched is the manual-lock wording in the service message.
                    if ((msg.Contains("手动锁定") & isCheckOut))
                    {
                        //不提示，可以继续操作
                        return false;
                    }
                    else
                    {
                        //返回true，提示，不可以再去操作 
                        MessageBoxEx.Show(bizResult.errMsg);
                        return true;
                    }
                }
                else
                {
                    // A lock report with a blank message is treated as not locked.
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// 锁定当前单据
        /// </summary>
        private bool OrderLock(bool ismanual = false)
        {
            // The service message is shown on both success and failure, and the method returns the
            // service's bResult. A null result returns false without a message.
            BizResult bizResult = bizSale.OrderLock(sheetNo, ismanual);      // （未锁， 锁定单据）
            if (bizResult != null)
            {
                if (bizResult.bResult)
                {
                    MessageBoxEx.Show(bizResult.errMsg);
                    return true;
                }
                else
                {
                    MessageBoxEx.Show(bizResult.errMsg);
                    return false;
                }

            }
            return false;
        }


        private void InitMachine(bool bMessage)
        {
            // A serial port must be configured first. Without one, the user is sent to the
            // settings page and nothing is initialised.
            string strComm = PosConfig.PosInstance.setupOpSet.RfidComPort;
            if (string.IsNullOrWhiteSpace(strComm))
            {
                MessageBoxEx.Show("请到系统设置->系统参数->易盘连接设置，选择串口 ");
                return;
            }
            //重置
            ReaderEditorResult resultV = new ReaderEditorResult();
            // Tag configuration must succeed before the connection is opened. If the connection
            // fails, the reader is disposed and configuration plus connection are tried once more.
            resultV = BWReaderEditor.BWInitRFIDTagConfig();
            if (resultV.bResult)
            {
                // The same connection arguments are repeated in the retry below, so both calls
                // must be changed together.
                resultV = BWReaderEditor.BWInitRFIDConn(2, "192.168.0.222", "9909", strComm, "38400", "8E1");
                if (resultV.bResult)
                {
                    // bMessage only controls the success message. Failure messages are always
                    // shown.
                    if (bMessage)
                        MessageBoxEx.Show("初始化易盘点餐连接参数成功 ");
                }
                else
                {
                    ReaderEditorResult disResult = new ReaderEditorResult();
                    disResult = BWReaderEditor.BWDis_pose();
                    // When disposal or the second tag config fails, an error message is shown and
                    // the reader stays uninitialised.
                    if (disResult.bResult)
                    {
                        resultV = BWReaderEditor.BWInitRFIDTagConfig();
                        if (resultV.bResult)
                        {
                            resultV = BWReaderEditor.BWInitRFIDConn(2, "192.168.0.222", "9909", strComm, "38400", "8E1");
                            if (resultV.bResult)
                            {
                                if (bMessage)
                                    MessageBoxEx.Show("初始化易盘点餐连接参数成功 ");
                            }
                            else
                                MessageBoxEx.Show("易盘初始化失败，请检测硬件连接情况\n\r 错误： " + resultV.msg);
                        }
                        else
                            MessageBoxEx.Show("易盘初始化失败，请检测硬件连接情况\n\r 错误： " + resultV.msg);
                    }
                    else
                        MessageBoxEx.Show("易盘初始化失败，请检测硬件连接情况\n\r 错误： " + disResult.msg);
                }


            }
            else
            {
                MessageBoxEx.Show("易盘初始化失败，请检测硬件连接情况\n\r 错误： " + resultV.msg);
            }

        }

        private void ReadRfidCardToSale()
        {
            // The full item list is loaded once, the first time it is needed, and reused by later
            // reads.
            if (m_listAllitem == null || m_listAllitem.Count <= 0)
            {
                bi_itemParam condition = new bi_itemParam();
                condition.softid = SysParam.softId;
                m_listAllitem = bizItem.GetItemInfoList(condition);
            }
            ReaderEditorResult resultV = new ReaderEditorResult();
            // On success, msg holds the tag strings read from the reader, separated by '@'.
            resultV = BWReaderEditor.BWTryReadRFTag();
            if (resultV.bResult)
            {
                if (string.IsNullOrWhiteSpace(resultV.msg))
                {
                    MessageBoxEx.Show("读取易盘菜品为空 \r\n  ");
                }
                else
                {
                    string strRet = resultV.msg;
                    string[] strArray = strRet.Split('@');
                    if (strArray != null && strArray.Length > 0)
                    {
                        List<bi_itemParam> listItemStatus = new List<bi_itemParam>();
                        for (int j = 0; j < strArray.Length; j++)
                        {
                            // Segments shorter than 8 characters are skipped. Only the last 8
                            // characters of a segment are used: the first 6 are the item id and
                            // the last 2 the quantity. For example, a tag "12345603" gives item
                            // 123456 with quantity 3. Non-digit characters make Convert.ToInt32
                            // throw.
                            if (strArray[j].Length < 8) continue;
                            string tag = strArray[j].Substring(strArray[j].Length - 8, 8);
                            string itemCount = tag.Substring(tag.Length - 2, 2);
                            string itemID = tag.Substring(0, 6);
                            int Itemid = Convert.ToInt32(itemID);

                            if (m_listAllitem != null && m_listAllitem.Count > 0)
                            {
                                // A tag whose id is not in the item list is ignored without any
                                // message.
                                bi_itemParam retInputItem = m_listAllitem.Find(x => x.item_id == Itemid);
                                if (retInputItem != null && retInputItem.item_id > 0)
                                {
                                    // Items with status "00" are not added to the sale. They are
                                    // collected and listed together in the stopped-item message
                                    // below.
                                    if (retInputItem.item_status == "00")
                                    {
                                        listItemStatus.Add(retInputItem);
                                        continue;
                                    }
                                    else
                                    {
                                        retInputItem.item_qty = Convert.ToInt32(itemCount);

                                        //取价格
                                        decimal itemPric = Utils.ToDecimal(retInputItem.sale_prc);
                                        //大箱条码特殊定义   规格等于大箱
                                        int Barcodelength = retInputItem.big_barcode.Length;
                                        // Big-box rule: when the CheckBarCodeLast setting is
                                        // non-empty and the item's big barcode is longer than that
                                        // value, the item sells as unit type "B". Its price is
                                        // big_saleprc if positive, otherwise sale_prc times
                                        // unit_factor. For example, with a price of 5, a factor of
                                        // 12 and no big price, the unit price is 60.
                                        string CheckBarCodeLast = BizSystem.GetValue("CheckBarCodeLast", false);
                                        int CheckBarCodeLastVal = Utils.ToIntEx(CheckBarCodeLast);
                                        if (!string.IsNullOrEmpty(CheckBarCodeLast) && Barcodelength > CheckBarCodeLastVal)
                                        {
                                            retInputItem.unit_type = "B";
                                            if (Utils.ToDecimal(retInputItem.big_saleprc) > 0)
                                                itemPric = Utils.ToDecimal(retInputItem.big_saleprc);
                                            else
                                                itemPric = Utils.ToDecimal(retInputItem.sale_prc) * Utils.ToDecimal(retInputItem.unit_factor);
                                        }
                                        else
                                            retInputItem.unit_type = "A";
                                        // Each valid tag is added to the sale through the same
                                        // handler that item selection uses, with the computed
                                        // price.
                                        uCtrlSale_EventItemInfoResult(retInputItem, itemPric, false);
                                    }
                                }
                            }
                        }

                        // The stopped-item message is shown once, after all tags are processed,
                        // with one barcode and name per line.
                        if (listItemStatus != null && listItemStatus.Count > 0)
                        {
                            string notIn = "";
                            foreach (bi_itemParam vw in listItemStatus)
                            {
                                notIn += vw.item_barcode + "：" + vw.item_name + "\n";
                            }

                            MessageBoxEx.Show("以下菜品已停用： \n" + notIn);
                        }
                    }
                }
            }
            else
            {
                MessageBoxEx.Show("读取易盘菜品错误： "+ resultV.msg);
            }
        }

        //打印
        private void RecepTionPrintDeskSheet()
        {
            // No sheet number means nothing to print. The sale must have a master and details
            // before the full bill can print.
            if (string.IsNullOrWhiteSpace(sheetNo)) return;
            PageQueryResult<PosSaleParam> listPosSale = bizSale.GetSale(SysParam.softId, sheetNo);
            PosSaleParam posInfo = listPosSale.Result;
            if (posInfo == null || posInfo.master == null || posInfo.details == null)
            {
                MessageBoxEx.Show("请先点菜，再打印总单！");
            }
            else
            {
                // The current operator and the desk's section are stamped on the sale.
                // IsPrintSheet marks it for full-bill printing.
                posInfo.master.service_man = SysParam.operName;
                posInfo.master.sect_name = deskInfo.sect_name;
                posInfo.IsPrintSheet = true;
                //打印
                Thread printThread = new Thread(new ParameterizedThreadStart(new BizPrint().RunInThread));
                printThread.IsBackground = true;
                printThread.Start(posInfo);
            }
        }


        //主界面点击事件，浮层
        private void uCtrl_EventSetMainControl()
        {
            // The checked navigation button selects the view. If none of the three is checked, the
            // previous status is kept and MainShow still runs.
            if (btnDesk.Checked)
                mainShowStatus = MainShowStatus.ShowDesk;
            else if (btnSale.Checked)
                mainShowStatus = MainShowStatus.ShowOrder;
            else if (btnPay.Checked)
                mainShowStatus = MainShowStatus.ShowPayment;
            MainShow();
        }

        /// <summary>
        /// 确认执行收银，校验验证码
        /// </summary>
        /// <returns></returns>
        bool Pay_CheckCode()
        {
            // With no open sheet this returns false at once. Otherwise the result comes from
            // frmItemOpt.pay_CheckCode for the current desk and sheet.
            bool bResult = false;
            if (string.IsNullOrEmpty(sheetNo))
            {
                return bResult;
            }
            if (frmItemOpt.pay_CheckCode(deskInfo, sheetNo))
            {
                bResult = true;
            }
            return bResult;
        }


        /// <summary>
        /// 微信支付无需收银操作
        /// </summary>
        /// <returns></returns>
        bool IsWshop_Pay()
        {
            if (posSale != null && posSale.master != null)
            {

                if (posSale.posPays != null && posSale.posPays.Count > 0)
                {
                    // A sale counts as already paid by scan-to-order when a payment has pay_way
                    // "104", sheet_sort 1 and the auto-checkout memo text. In that case the user
                    // is told to finish checkout and the method returns true.
                    pos_pay wxPays = posSale.posPays.Find(x => x.pay_way == "104" && x.sheet_sort == 1 && x.pay_memo.Contains("微信扫码自动结账"));
                    if (wxPays != null)
                    {
                        MessageBoxEx.Show("已在微信扫码点餐支付费用，请结账！");
                        return true;
                    }
                }
                return false;
            }
            return false;
        }

        //系统设置，必须选择执行，退出
        //true 可以退出
        private bool InputItemOper()
        {
            // The check runs only when PosMustInputSaleNo is "1". Otherwise the method returns
            // true.
            string skeyValue = BizSystem.GetValue("PosMustInputSaleNo", false);
            if (skeyValue == "1")
            {
                List<pos_detailtaste> listTaste = null;
                List<pos_detail> listOrders = uCtrlShoppingCart.GetSaleDetail(sheetNo, deskNo, vipInfo, zdvipInfo, ref listTaste, false);
                // Cart lines with a null or empty sale_man need a salesperson. When any exist, the
                // salesperson window opens and the cart is read again. The method returns false if
                // any line is still unassigned; for example, 3 lines with 1 left empty gives
                // false.
                List<pos_detail> listOders = listOrders.FindAll(x => x.sale_man == null || x.sale_man == "");
                if (listOders != null && listOders.Count > 0)
                {
                    ShowMainFrom(ShowWindow.SetNumType, "SaleMan");
                    listOrders = uCtrlShoppingCart.GetSaleDetail(sheetNo, deskNo, vipInfo, zdvipInfo, ref listTaste, false);
                    listOders = listOrders.FindAll(x => x.sale_man == null || x.sale_man == "");
                    if (listOders != null && listOders.Count > 0)
                    {
                        return false;
                    }
                    return true;
                }
            }
            return true;
        }



        //系统设置，必须选择执行，退出
        //true 可以退出
        private bool InputItemOper_bak()
        {
            // This returns true when the salesperson window was opened and false otherwise. It
            // does not read the cart again after the window closes.
            string skeyValue = BizSystem.GetValue("PosMustInputSaleNo", false);
            if (skeyValue == "1")
            {
                List<pos_detailtaste> listTaste = null;
                List<pos_detail> listOrders = uCtrlShoppingCart.GetSaleDetail(sheetNo, deskNo, vipInfo, zdvipInfo, ref listTaste, false);
                List<pos_detail> listOders = listOrders.FindAll(x => x.sale_man == null || x.sale_man == "");
                if (listOders != null && listOders.Count > 0)
                {
                    ShowMainFrom(ShowWindow.SetNumType, "SaleMan");
                    return true;
                }
            }
            return false;

        }

        //text change事件 
        private void txtSearch_TextChanged(object sender, EventArgs e)
        {
            // Search as you type runs only in fuzzy mode and needs at least 2 characters after
            // trimming.
            if (!isLike) return;

            string keyWords = txtSearch.Text.Trim();
            if (keyWords.Length < 2) return;
            System.Diagnostics.Debug.WriteLine(keyWords);
            // The view switches to search only from the order or search views. Typing elsewhere
            // does not change the screen.
            if (mainShowStatus == MainShowStatus.ShowSearch || mainShowStatus == MainShowStatus.ShowOrder)
            {
                mainShowStatus = MainShowStatus.ShowSearch;
                MainShow();
                //解决切换显示中文暂停问题
                Thread.Sleep(250);
                // Results are filtered by the current desk's type, which is null when no desk is
                // selected.
                uCtrlItemSearch.dr_type = deskInfo?.drtype_no;
                uCtrlItemSearch.doQuery(txtSearch, txtSearch.Text, true);
            }
        }
        //关闭事件
        private void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (deskInfo != null)
                {
                    // When the current desk is a non-main member of a union, meaning main_flag is
                    // "0" with a union sheet number, ReUnionMoreDeskToOne is called before the
                    // form closes. Any exception is logged so closing continues.
                    string unionSheetNo = string.IsNullOrEmpty(deskInfo.UniondeskSheetNo) ? "" : deskInfo.UniondeskSheetNo.Trim();
                    if (deskInfo.main_flag == "0" && unionSheetNo != "")
                    {
                        BizResult bizResult = bizDesk.ReUnionMoreDeskToOne(deskInfo, false);
                        if (bizResult.bResult)
                        {
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }

            // Dispose with a wait handle signals the handle once pending timer callbacks finish.
            // Waiting on it keeps closing from going ahead while a callback is still running.
            if (LoadLastingDataTimer != null)
            {
                using (ManualResetEvent mre = new ManualResetEvent(false))
                {
                    if (LoadLastingDataTimer.Dispose(mre))
                    {
                        try
                        {
                            mre.WaitOne();
                            mre.Dispose();
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
        }

        private void btnWinLock_Click(object sender, EventArgs e)
        {
            // A manual lock uses the same path as the idle lock, including the log entry and
            // pausing the idle timer.
            LockWin();
        }

        private void lblStatus_Click(object sender, EventArgs e)
        {

        }

        private void buttonEx5_Click(object sender, EventArgs e)
        {

        }

        private void buttonEx2_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// When true, txtSearch_TextChanged runs searches as the user types. btnLike_Click sets it
        /// and stores it in config.
        /// </summary>
        bool isLike;
        private void btnLike_Click(object sender, EventArgs e)
        {
            // Any active search is cancelled and the box cleared before the mode changes. The
            // label shows "模" when fuzzy mode is on and "精" when it is off.
            uCtrlItemSearch.btnCanel_Click(sender, e);
            txtSearch.Text = "";
            if (btnLike.ButtonText == "精")
            {
                btnLike.ButtonText = "模";
                isLike = true;
            }
            else
            {
                btnLike.ButtonText = "精";
                isLike = false;
            }
            // The mode is saved to Config.xml so it is kept after a restart.
            PosConfig.PosInstance.setupOpSet.IsLike = isLike;
            MILELOR.Utility.Xml.SaveConfig<PosConfig>(PosConfig.PosInstance, "", "Config.xml");
        }

        protected override void Dispose(bool disposing)
        {
            // The designer's components are disposed only on explicit disposal, before the base
            // form cleans up.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
