/*
 * Runs a card-payment dialog. On load it shows the amount due, opens the card device on the port
 * named in Config.xml, and reads the card balance, which the device gives in cents, into the
 * balance box. A one-shot timer also starts a background poll that retries every 500 ms until a
 * read succeeds. Paying, by button or F2, rereads the card if no balance is shown, validates it
 * and refuses in exercise mode. For the matching pay-way name and software id, it then runs the
 * charge on a worker thread while a modal wait form blocks the UI, and a watchdog thread that
 * shares the finish flag with the worker aborts it after 60 seconds. Success logs the payment and
 * closes the form with OK, failure shows the message in lblMsg, and closing closes the device if
 * it was opened.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Pay.YiKaTong;

namespace MILELOR.Cloud.POS.Pub
{
    public partial class FrmYiKaTongPay : FrmBase
    {
        public FrmYiKaTongPay()
        {
            // Turns off cross-thread checking for all controls process-wide. Without this, the
            // poll, payment and watchdog threads that write lblMsg, set DialogResult and call
            // Close would throw. It must run before any of those threads start.
            Control.CheckForIllegalCrossThreadCalls = false;
            InitializeComponent();
        }
        public string payWay { set; get; }
        /// <summary>
        /// Pay charges the card only when this equals the card pay-way name checked there.
        /// </summary>
        public string payWayName { set; get; }

        /// <summary>
        /// 小票单号
        /// </summary>
        public string sheetNo { set; get; }
        /// <summary>
        /// 支付金额
        /// </summary>
        public decimal payAmt { set; get; }


        /// <summary>
        /// 点击支付结算
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPay_Click(object sender, EventArgs e)
        {
            try
            {
                // Rereads the card first so Pay's validation sees a balance even if the background
                // poll has not succeeded yet. FidCard does nothing when a balance is already
                // shown.
                FidCard();

                Pay();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmYiKaTongPay), ex);
            }
        }

        /// <summary>
        /// Initial wait form. Pay replaces it with a new instance before each charge.
        /// </summary>
        private FrmWait frmwait = new FrmWait("支付中，请稍等...");/*支付等待*/

        private void Pay()
        {
            string payErrMsg = string.Empty;
            this.Cursor = Cursors.WaitCursor;
            try
            {
                // The amount charged comes from the editable pay box, not the value passed in, so
                // payAmt is overwritten here; e.g. "12.30" gives 12.30.
                payAmt = Utils.ToDecimal(uPayAmt.sale_amt);

                payErrMsg = validate(false);

                if (!string.IsNullOrWhiteSpace(payErrMsg))
                {
                    lblMsg.ForeColor = Color.FromArgb(255, 128, 0);
                    lblMsg.Visible = true;
                    lblMsg.Text = "支付出错，错误信息为：" + payErrMsg;
                    return;
                }

                // Exercise mode is checked only after validation, so a missing balance is reported
                // before the exercise-mode message.
                if (SysPara.IsExercisePay)
                {
                    MessageBoxEx.Show(this, "练习模式，不允许操作！", "", false);
                    return;
                }

                #region 自助售货卡支付

                // The charge runs only for this pay-way name and software id. For any other
                // combination, Pay returns after validation without charging or closing the form.
                if (payWayName == "自助售货卡" && SysPara.softid == 129713)
                {
                    //超时控制
                    Thread threadHKpay = null;
                    // Must be reset before the watchdog starts. A true left over from an earlier
                    // payment would make the watchdog close the wait form at once.
                    finish = false;
                    // The watchdog checks once a second. When finish is set it closes the wait
                    // form and exits. After 60 seconds it shows a timeout on the UI thread, aborts
                    // the worker if it is still alive, sets finish and closes the wait form, which
                    // unblocks ShowDialog below.
                    Thread th1 = new Thread(() =>
                    {
                        DateTime t = System.DateTime.Now;
                        while (true)
                        {
                            if (finish)
                            {
                                CloseWait(frmwait);
                                return;
                            }
                            if ((System.DateTime.Now - t).TotalSeconds > 60)
                            {
                                try
                                {
                                    this.Invoke(new ThreadStart(() =>
                                    {
                                        MessageBoxEx.Show(this, "自助售货卡支付超时,请检查网络状况。", "", false);
                                        // threadHKpay is captured by reference, so the watchdog
                                        // sees the worker assigned after it started. The null
                                        // check covers a timeout reached before that assignment.
                                        if (threadHKpay != null && threadHKpay.IsAlive)
                                        {
                                            try
                                            {
                                                threadHKpay.Abort();
                                            }
                                            catch
                                            {
                                            }
                                        }
                                        finish = true;
                                    }));
                                }
                                catch (Exception e)
                                {
                                    Log.WriteLog(typeof(FrmYiKaTongPay), e);
                                }
                                finally
                                {
                                    CloseWait(frmwait);
                                }
                                return;
                            }
                            Thread.Sleep(1000);
                        }
                    });
                    th1.IsBackground = true;
                    th1.Start();

                    // A fresh wait form replaces any one closed by an earlier payment. The
                    // watchdog and worker read the field when they call CloseWait, so they close
                    // this instance.
                    frmwait = new FrmWait("支付中，请稍等...");
                    string errMMsg = string.Empty;

                    threadHKpay = new Thread(() =>
                    {
                        // Converts the pay amount to whole cents for the device call, e.g. 12.34
                        // becomes 1234.
                        int num = Utils.ToIntEx(Utils.ToDecimal(uPayAmt.sale_amt) * 100);
                        PayResult retMsg = BwYiKaTongPay.pay_result(num);
                        Log.WriteDebug(this.GetType(), "自助售货卡支付 订单号:" + sheetNo + "单据金额（单位分）:" + num.ToString());
                        // A null result and a false status both count as failure. The device
                        // message is appended only when a result exists.
                        if (retMsg != null && retMsg.status)
                        {
                            BizLog.AddLog(new pos_log()
                            {
                                oper_type = Utils.ToStringEx(BizLogType.自助售货卡支付, false),
                                sheet_no = sheetNo,
                                jh_no = MILELOR.Cloud.POS.Model.SysPara.Jh,
                                oper_id = MILELOR.Cloud.POS.Model.SysPara.operId,
                                oper_date = DateTime.Now,
                                oper_txt = "自助售货卡支付成功：单号" + sheetNo + ",支付金额：" + payAmt.ToString(),
                            });

                            // Setting OK and closing ends the dialog for the caller. This runs on
                            // the worker thread, so it depends on the cross-thread check being
                            // off.
                            DialogResult = DialogResult.OK;
                            this.Close();
                        }
                        else
                        {
                            errMMsg = "支付失败" + (retMsg != null ? retMsg.msg : "");
                        }
                        // Both outcomes set finish so the watchdog stops, and both close the wait
                        // form so ShowDialog returns on the UI thread.
                        finish = true;
                        CloseWait(frmwait);
                    });
                    threadHKpay.IsBackground = true;
                    threadHKpay.Start();

                    //支付窗口
                    if (frmwait != null && !frmwait.IsDisposed)
                    {
                        // Blocks the UI thread until the worker or the watchdog closes the wait
                        // form. errMMsg is read only after that.
                        frmwait.ShowDialog();
                    }

                    // A non-empty errMMsg means the worker reached its failure branch. If the
                    // worker is aborted on timeout before that, it stays empty and only the
                    // timeout box is shown.
                    if (!string.IsNullOrWhiteSpace(errMMsg))
                    {
                        BizLog.AddLog(new pos_log()
                        {
                            oper_type = Utils.ToStringEx(BizLogType.自助售货卡支付, false),
                            sheet_no = sheetNo,
                            jh_no = MILELOR.Cloud.POS.Model.SysPara.Jh,
                            oper_id = MILELOR.Cloud.POS.Model.SysPara.operId,
                            oper_date = DateTime.Now,
                            oper_txt = "民生银行支付失败，单号" + sheetNo + ",支付金额：" + payAmt.ToString(),
                        });
                        if (lblMsg.InvokeRequired)
                        {
                            lblMsg.Invoke(new ThreadStart(delegate
                            {
                                lblMsg.Visible = true;
                                lblMsg.ForeColor = Color.FromArgb(255, 128, 0);
                                lblMsg.Text = errMMsg;
                            }));
                        }
                        else
                        {
                            lblMsg.Visible = true;
                            lblMsg.ForeColor = Color.FromArgb(255, 128, 0);
                            lblMsg.Text = errMMsg;
                        }
                        return;
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Sets only the text, so the message appears only if lblMsg was already made
                // visible. The cursor is restored in finally on every path, including the early
                // returns.
                lblMsg.Text = ex.Message;
                Log.WriteLog(typeof(FrmYiKaTongPay), ex);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// 数据有效性验证
        /// </summary>
        /// <returns></returns>
        private string validate(bool isScan = false)
        {
            try
            {
                // Only an empty box or a value below zero fails, so a balance of 0 passes. The pay
                // amount is not compared with the balance here.
                if (string.IsNullOrEmpty(this.txtBalance.Text) || Utils.ToDecimal(this.txtBalance.Text) < 0)
                {
                    return "自动售货卡余额为0或未读取到卡!";
                }


            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmYiKaTongPay), ex);
            }

            return string.Empty;
        }
        #region FrmYiKaTongPay_Load
        private void FrmYiKaTongPay_Load(object sender, EventArgs e)
        {
            try
            {
                // Both the due box and the pay box start from payAmt formatted to two decimals,
                // e.g. 8 becomes "8.00". The caller must set payAmt before the form loads.
                uTotalAmt.sale_amt = uPayAmt.sale_amt = payAmt.ToStrForMat("0.00");

                setupSet = Xml.LoadCoinfig<SetupSet>("Config.xml");
                // isOpenCom gates every later device call: the one-off read, the background poll
                // and the close on exit.
                isOpenCom = Initialize();//打开串口

                System.Threading.Thread.Sleep(100);
                FidCard();//赋值余额
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmYiKaTongPay), ex.Message);
            }
        }
        #region 初始化
        private SetupSet setupSet = null;
        private bool isOpenCom = false;
        /// <summary>
        /// 初始化
        /// </summary>
        private bool Initialize()
        {
            bool isOk = false;
            try
            {

                if (setupSet != null && setupSet.setupOpSet != null && !string.IsNullOrEmpty(setupSet.setupOpSet.SerialPort))
                {
                    // The port name is reduced to its number and passed as the argument, e.g.
                    // "COM3" becomes 3. A missing config or an empty port name skips opening and
                    // leaves the result false.
                    int cBaudrate = Utils.ToIntEx(setupSet.setupOpSet.SerialPort.ToLower().Replace("com", ""));
                    int showPrint = BwYiKaTongPay.SCI_OpenCanDevice(cBaudrate);
                    Log.WriteDebug("打开" + setupSet.setupOpSet.SerialPort + "串口的返回结果：" + showPrint.ToString());
                    // Any non-zero return code is treated as failure and reported in lblMsg.
                    if (showPrint != 0)
                    {
                        if (lblMsg.InvokeRequired)
                        {
                            lblMsg.Invoke(new ThreadStart(delegate
                            {
                                lblMsg.Visible = true;
                                lblMsg.ForeColor = Color.FromArgb(255, 128, 0);
                                lblMsg.Text = setupSet.setupOpSet.SerialPort + "打开失败";
                            }));
                        }
                        else
                        {
                            lblMsg.Visible = true;
                            lblMsg.ForeColor = Color.FromArgb(255, 128, 0);
                            lblMsg.Text = setupSet.setupOpSet.SerialPort + "打开失败";
                        }
                        isOk = false;
                    }
                    else
                    {
                        isOk = true;
                    }

                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmYiKaTongPay), ex.Message);
            }
            return isOk;
        }
        #endregion

        #region 一卡通读卡
        private void FidCard()
        {
            try
            {
                if (isOpenCom)
                {
                    // Reads only while no balance is shown or the shown one is negative. Once a
                    // balance is displayed, pressing pay or balance does not re-read the card.
                    if (string.IsNullOrEmpty(this.txtBalance.Text) || Utils.ToDecimal(this.txtBalance.Text) < 0)
                    {
                        // 寻卡并读余额
                        PayResult ret = BwYiKaTongPay.pay_request();
                        if (ret.status)
                        {
                            if (txtBalance.InvokeRequired)
                                txtBalance.Invoke(new ThreadStart(delegate
                                {
                                    // The device returns the balance in cents as text, e.g. "2550"
                                    // becomes 25.50 before formatting.
                                    this.txtBalance.Text = Utils.ToStringEx(Utils.ToDecimal(ret.msg) / 100, false);
                                }));
                            else
                                this.txtBalance.Text = Utils.ToStringEx(Utils.ToDecimal(ret.msg) / 100, false);
                            // Clearing isNoRead ends the background poll in FidCardNew.
                            this.isNoRead = false;
                            lblMsg.Text = "";
                        }
                        else
                        {
                            if (lblMsg.InvokeRequired)
                            {
                                lblMsg.Invoke(new ThreadStart(delegate
                                {
                                    lblMsg.Visible = true;
                                    lblMsg.ForeColor = Color.FromArgb(255, 128, 0);
                                    lblMsg.Text = ret.msg;
                                }));
                            }
                            else
                            {
                                lblMsg.Visible = true;
                                lblMsg.ForeColor = Color.FromArgb(255, 128, 0);
                                lblMsg.Text = ret.msg;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmYiKaTongPay), ex);
            }
        }
        #endregion



        /// <summary>
        /// 关闭等待框
        /// </summary>
        public void CloseWait(FrmWait frmwait)
        {
            try
            {
                // A null wait form is ignored, and any error while closing it is only logged.
                if (frmwait != null)
                {
                    frmwait.FormClose();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmYiKaTongPay), ex);
            }

        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void FrmYiKaTongPay_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // The device is closed only if Initialize opened it. Dispose runs in finally even
                // if closing throws.
                if (isOpenCom)
                    BwYiKaTongPay.SCI_CloseCanDevice();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmYiKaTongPay), ex.Message);
            }
            finally
            {
                this.Dispose();
            }

        }

        private void FrmYiKaTongPay_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                switch (e.KeyCode)
                {
                    // Only F2 is handled here, and it takes the same path as the pay button.
                    case Keys.F2:
                        btnPay_Click(null, null);
                        break;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmYiKaTongPay), ex.Message);
            }
        }


        #endregion

        private void btnBalance_Click(object sender, EventArgs e)
        {
            FidCard();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // The designer enables the timer, so it fires soon after the form is created.
            // Disabling it first means later ticks never start a second poll thread.
            timer1.Enabled = false;
            LoadCard();
        }
        private Thread thdFind = null;
        private void LoadCard()
        {
            try
            {
                if (isOpenCom)
                {
                    // The poll runs on a background thread so the UI stays responsive and the
                    // thread does not keep the process alive. It is started only if the device
                    // opened.
                    thdFind = new Thread(FidCardNew);
                    thdFind.IsBackground = true;
                    thdFind.Start();
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmYiKaTongPay), ex);
            }
        }
        /// <summary>
        /// Shared with the poll thread. It stays true until a read succeeds in FidCard or
        /// FidCardNew.
        /// </summary>
        private bool isNoRead = true;
        /// <summary>
        /// Shared between the payment worker and the watchdog. Either one sets it, and the watchdog
        /// loop ends when it sees it.
        /// </summary>
        private bool finish = false;
        private void FidCardNew()
        {
            try
            {
                // The try wraps the whole loop, so any exception other than an abort is logged and
                // ends polling for good.
                while (isNoRead)
                {
                    System.Threading.Thread.Sleep(500);
                    // Same check as FidCard: every 500 ms, a card is searched for only while no
                    // usable balance is shown.
                    if (string.IsNullOrEmpty(this.txtBalance.Text) || Utils.ToDecimal(this.txtBalance.Text) < 0)
                    {
                        // 寻卡并读余额
                        PayResult ret = BwYiKaTongPay.pay_request();
                        if (ret.status)
                        {
                            if (txtBalance.InvokeRequired)
                                txtBalance.Invoke(new ThreadStart(delegate
                                {
                                    this.txtBalance.Text = Utils.ToStringEx(Utils.ToDecimal(ret.msg) / 100, false);
                                }));
                            else
                                this.txtBalance.Text = Utils.ToStringEx(Utils.ToDecimal(ret.msg) / 100, false);
                            this.isNoRead = false;
                            if (lblMsg.InvokeRequired)
                            {
                                lblMsg.Invoke(new ThreadStart(delegate
                                {
                                    lblMsg.Text = "";
                                }));
                            }
                            else
                            {
                                lblMsg.Text = "";
                            }
                        }
                        else
                        {
                            if (lblMsg.InvokeRequired)
                            {
                                lblMsg.Invoke(new ThreadStart(delegate
                                {
                                    lblMsg.Visible = true;
                                    lblMsg.ForeColor = Color.FromArgb(255, 128, 0);
                                    lblMsg.Text = ret.msg;
                                }));
                            }
                            else
                            {
                                lblMsg.Visible = true;
                                lblMsg.ForeColor = Color.FromArgb(255, 128, 0);
                                lblMsg.Text = ret.msg;
                            }
                        }
                    }
                }
            }
            catch (ThreadAbortException)
            {

            }
            catch (Exception ex)
            {
                // Thread aborts are swallowed above. Any other error is logged here, after which
                // the thread ends.
                Log.WriteLog(typeof(FrmYiKaTongPay), ex);
            }
        }
    }
}
