/*
 * Shows a QR code fetched for this machine, polls its status on a background thread, and on the
 * right status logs the user in and opens the main sales window. InitData builds a client id from
 * the encrypted computer name plus MAC address, asks for a '|'-separated QR result, draws the
 * first part and keeps the second as qrId. QueryQRStatus loops on qrId while isContinue is true,
 * marshalling UI work through Invoke; closing, Escape and the end statuses clear that flag.
 * Login(SQBQRStatus) does the server login and saves the terminal number, then
 * Login(LoginUserResult) checks branch, terminal number, clock, downloads, stock and shift before
 * showing FrmMain or FrmMain2 modally.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pay.WPayNew;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Utility;
using System;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using ZXing;

namespace MILELOR.Cloud.POS
{
    public partial class FrmLoginSQB : Form
    {
        public FrmLoginSQB(Form _frmBG)
        {
            // Must run first so the designer-built panels and labels exist before any other member
            // uses them.
            InitializeComponent();
            frmBG = _frmBG;
        }

        #region 变量

        private Form frmBG;
        private BizDeal bizDeal = new BizDeal();

        private BizSale bizSale = new BizSale();
        private BizSQB bizSQB = new BizSQB();

        private BizSysOper bizsysoper = new BizSysOper();

        /// <summary>
        /// Both settings objects are read through their singleton Instance on every access, not
        /// captured at construction.
        /// </summary>
        protected PreSysPara preSysPara => PreSysPara.Instance;
        private MILELOR.Cloud.POS.Pay.WPayNew.VPayController vPayController = new Pay.WPayNew.VPayController();
        private SetupSet setupSet => SetupSet.Instance;

        /// <summary>
        /// Written by InitData on the UI thread and read by the polling thread on each pass, so a
        /// refreshed QR is polled without restarting the loop.
        /// </summary>
        private string qrId = string.Empty;
        /// <summary>
        /// Loop flag for QueryQRStatus: cleared by every exit path and by terminal statuses, set
        /// back to true only by a successful InitData.
        /// </summary>
        private bool isContinue = true;
        /// <summary>
        /// Kept from InitData and passed to LoginSQB, so the login uses the same id that requested
        /// the QR.
        /// </summary>
        private string clientId = string.Empty;
        #endregion 变量

        #region 窗体载入事件

        /// <summary>
        /// The only call with isExpire false, so it is the only path that starts the poller.
        /// </summary>
        private void FrmLoginSQB_Load(object sender, EventArgs e)
        {
            InitData();
        }

        /// <summary>
        /// isExpire is true only when QueryQRStatus asks for a new code after status 5.
        /// </summary>
        private void InitData(bool isExpire = false)
        {
            try
            {
                HardwareEx hardwareEx = new HardwareEx();
                clientId = EncryptUtil.Encrypt(hardwareEx.GetComputerName() + hardwareEx.GetMacAddress());
                Log.Debug("clientId:" + clientId);
                // An empty or whitespace result ends the form with Cancel instead of showing a
                // code.
                string quryQRCodeResult = bizSQB.GetSQBQrCode(clientId);
                if (!string.IsNullOrWhiteSpace(quryQRCodeResult))
                {
                    isContinue = true;
                    // Example: a result "abc|42" draws "abc" as the QR and polls with id "42"; a
                    // result with no '|' makes qr[1] throw, which the catch turns into a Cancel
                    // close.
                    var qr = quryQRCodeResult.Split('|');
                    qrId = qr[1];
                    GeneratorQR(qr[0]);
                    // The first call comes from Load, so it starts a background STA thread and the
                    // form stays responsive. A refresh after expiry comes from that thread's loop,
                    // which goes on polling, so no second poller starts.
                    if (!isExpire)
                    {
                        Thread thread = new Thread(() =>
                        {
                            QueryQRStatus();
                        });
                        // A background thread does not keep the process alive once the form and
                        // its caller are gone.
                        thread.IsBackground = true;
                        thread.SetApartmentState(ApartmentState.STA);
                        thread.Start();
                    }
                }
                else
                {
                    MessageBoxEx.Show("获取收钱吧二维码失败！", "");
                    // Setting DialogResult before Close makes the caller's ShowDialog return
                    // Cancel.
                    DialogResult = DialogResult.Cancel;
                    Close();
                }
            }
            catch (Exception ex)
            {
                // Any exception here is logged and ends the form with Cancel, the same result as a
                // failed QR fetch.
                Log.Error(ex);
                DialogResult = DialogResult.Cancel;
                Close();
            }
        }

        /// <summary>
        /// Runs on the thread started by InitData; each pass fetches the status for the current
        /// qrId and acts on its status number, then sleeps.
        /// </summary>
        private void QueryQRStatus()
        {
            try
            {
                while (isContinue)
                {
                    // A null status skips every branch and goes straight to the sleep, so polling
                    // continues.
                    var qrstatus = bizSQB.GetSQBQRStatus(qrId);
                    if (qrstatus != null)
                    {
                        if (qrstatus.status == 0)
                        {
                            continue;
                        }
                        else if (qrstatus.status == 1 || qrstatus.status == 4)
                        {
                            // On the polling thread InvokeRequired is true, so the activation
                            // dialog runs on the UI thread while this thread waits inside Invoke.
                            if (this.InvokeRequired)
                            {
                                this.Invoke(new ThreadStart(() =>
                                {
                                    this.Hide();
                                    FrmSQBActivate frmSQBActivate = new FrmSQBActivate();
                                    frmSQBActivate.qrId = qrId;
                                    frmSQBActivate.status = qrstatus;
                                    // Any result but OK stops polling and closes with Cancel; on
                                    // OK, status 4 stops polling and logs in, while status 1
                                    // leaves polling running after the form reappears.
                                    if (frmSQBActivate.ShowDialog() != DialogResult.OK)
                                    {
                                        isContinue = false;
                                        DialogResult = DialogResult.Cancel;
                                        Close();
                                    }
                                    else
                                    {
                                        if (qrstatus.status == 4)
                                        {
                                            this.Show();
                                            isContinue = false;
                                            Login(qrstatus);
                                        }
                                    }
                                    this.Show();
                                }));
                            }
                            else
                            {
                                // Same handling as the Invoke branch, for a call already on the UI
                                // thread.
                                this.Hide();
                                FrmSQBActivate frmSQBActivate = new FrmSQBActivate();
                                frmSQBActivate.qrId = qrId;
                                frmSQBActivate.status = qrstatus;
                                if (frmSQBActivate.ShowDialog() != DialogResult.OK)
                                {
                                    isContinue = false;
                                    DialogResult = DialogResult.Cancel;
                                    Close();
                                }
                                else
                                {
                                    if (qrstatus.status == 4)
                                    {
                                        this.Show();
                                        isContinue = false;
                                        Login(qrstatus);
                                    }
                                }
                                this.Show();
                            }
                        }
                        else if (qrstatus.status == 2)
                        {
                            // Status 2 only updates the message line; polling goes on.
                            ShowMsg("激活中...");
                        }
                        else if (qrstatus.status == 3)
                        {
                            // Polling stops before Login. Login then runs on the UI thread
                            // through Invoke.
                            isContinue = false;
                            if (this.InvokeRequired)
                                this.Invoke(new ThreadStart(() => { Login(qrstatus); }));
                            else
                                Login(qrstatus);
                        }
                        else if (qrstatus.status == 6)
                        {
                            // Status 6 stops polling, then shows a failure box and closes with
                            // Cancel on the UI thread; Invoke is called directly because this loop
                            // runs on the thread started by InitData.
                            isContinue = false;
                            this.Invoke(new ThreadStart(() =>
                            {
                                MessageBoxEx.Show("激活失败！", "");
                                DialogResult = DialogResult.Cancel;
                                Close();
                            }));
                        }
                        else if (qrstatus.status == 5)
                        {
                            // Clearing the flag first means that if InitData fails or gets no code
                            // the loop ends; Invoke waits for InitData, so the next poll after the
                            // sleep uses the new qrId.
                            isContinue = false;
                            // InitData(true) fetches a new QR on the UI thread and sets isContinue
                            // back to true; this loop then keeps polling.
                            this.Invoke(new ThreadStart(() => { InitData(true); }));
                        }
                    }
                    // Every status that does not end the loop waits 500 ms before the next
                    // request.
                    Thread.Sleep(500);
                }
            }
            catch (Exception ex)
            {
                // Any exception ends polling for good; its message is shown in lblmsg and the form
                // stays open.
                Log.Error(ex);
                ShowMsg(ex.Message);
            }
        }

        /// <summary>
        /// Logs in with the merchant and user ids from the status plus clientId; only when bResult
        /// is true and SetSysJh saves the terminal number does it go on to video, the full login
        /// and the print helper.
        /// </summary>
        private void Login(SQBQRStatus status)
        {
            try
            {
                LoginUserResult loginret =
                    bizsysoper.LoginSQB(status.external_merchant_id,
                        clientId, status.external_user_id);
                if (loginret != null && loginret.bResult && SetSysJh(loginret))
                {
                    // StartPrint runs only after Login(loginret) returns, which, when that call
                    // reaches the main window, is after the modal main window closes.
                    StartVideo();
                    // 登录系统
                    Login(loginret);
                    //打开打印子程序
                    StartPrint();
                }
                else
                {
                    // Reached on a server refusal and also when SetSysJh fails despite bResult;
                    // code 1005 shows the server message alone, any other code appends it.
                    var code = loginret?.sErrCode;
                    if (code == "1005")
                    {
                        ShowMsg(loginret.errMsg);
                    }
                    else
                    {
                        ShowMsg(loginret.errMsg + ",错误代码:" + code);
                    }
                }
            }
            catch (Exception ex)
            {
                ShowMsg("登陆异常");
                Log.Error(ex);
            }
        }

        /// <summary>
        /// Registers jhNo locally, then saves it as a parameter whose sys_id is "1004" followed by
        /// the branch number, e.g. branch "01" gives "100401"; SysPara.Jh is set and true returned
        /// only if that save succeeds.
        /// </summary>
        private bool SetSysJh(LoginUserResult loginret)
        {
            var result = false;

            try
            {
                // The registration result is not checked; only SaveValue decides the return value.
                BizSysOper.AddRegInfo(loginret.jhNo);
                var sys = new Sys_systemParam();
                sys.softid = loginret.softid;
                sys.sys_id = "1004" + loginret.BranchInfo.branch_no;
                sys.sys_value = loginret.jhNo;
                sys.is_disp = "1";
                if (BizSysParam.SaveValue(sys))
                {
                    SysPara.Jh = loginret.jhNo;
                    result = true;
                }
                else
                {
                    MessageBoxEx.Show(this, "保存机号出错，请重试！", "");
                }
            }
            catch (Exception ex)
            {
                // An exception, such as a missing BranchInfo, is logged and gives false.
                Log.Error(ex);
            }

            return result;
        }

        /// <summary>
        /// Stores session values in SysPara, runs the branch, terminal, clock, download, stock and
        /// shift checks, then hides this form and opens the main window; each failed check shows a
        /// message and returns with this form still open.
        /// </summary>
        private void Login(LoginUserResult loginret)
        {
            try
            {
                try
                {
                    DateTimeEx.SetDateTimeFormat();
                    this.Cursor = Cursors.WaitCursor;
                    Log.Debug("开始登录...");
                    ShowMsg("开始登录...");
                    BizLog.AddLog(new pos_log { oper_type = LogType.登录系统.ToStringEx(), oper_txt = "用户登录" + loginret.operid });
                    MILELOR.Cloud.POS.Device.DJVideo.SendVideoMsg(LogType.登录系统, "用户登录" + loginret.operid, HorizontalAlign.Center, 40);

                    // The log entry and video message are sent before bResult is checked.
                    if (!loginret.bResult) return;
                    SysPara.softid = loginret.softid;
                    SysPara.operId = loginret.operid;
                    SysPara.operName = BizSysOper.GetSaleManName(SysPara.operId);
                    SysPara.Key = loginret.sKey;
                    SysPara.BranchNo = loginret.sBranch_no;
                    Log.Debug("FrmLogin,loginret:" + loginret.sBranch_no);

                    SysPara.sGrant = loginret.sGrant;
                    SysPara.sGrantValue = loginret.sGrantValue;
                    SysPara.PayCode = string.Empty;
                    SysPara.PayCodeCount = 0;

                    // Both come from stored parameters; an empty value skips the matching check
                    // below.
                    string login_time = preSysPara.login_time;
                    string branch_no = preSysPara.branch_no;

                    // Only with this setting on is the local clock set to the server time; an
                    // unparsable dSerTime throws into the catch below.
                    if (setupSet.setupOpSet.IsAutoSetLocalTime)
                    {
                        DateTime dSerTime = Convert.ToDateTime(loginret.dSerTime);
                        DateTimeEx.UpdateLocalDateTime(dSerTime);
                    }

                    // A stored branch that differs from the operator's branch blocks the login.
                    if (!string.IsNullOrWhiteSpace(branch_no))
                    {
                        if (loginret.sBranch_no != branch_no)
                        {
                            MessageBoxEx.Show(this, "收银员属于" + loginret.sBranch_no + "机构操作员，不允许登录到[" + branch_no + "]机构销售!", "");
                            ShowMsg("");
                            return;
                        }
                    }

                    // GetLocalJh overwrites the SysPara.Jh set by SetSysJh with the stored
                    // branch_jh value.
                    if (!GetLocalJh())
                    {
                        MessageBoxEx.Show(this, "未设置机号，请设置好机号再试", "");
                        return;
                    }

                    // TimeSpan.Days truncates toward zero: a login_time 16 days ago gives 16 and
                    // asks to continue, one 30 hours ahead gives -1 and blocks, one 12 hours ahead
                    // gives 0 and passes.
                    if (!string.IsNullOrEmpty(login_time))
                    {
                        DateTime time = Convert.ToDateTime(login_time);
                        if ((DateTime.Now - time).Days < 0)
                        {
                            MessageBoxEx.Show(this, "您电脑日期不正确,请修改您电脑时间！！", "");
                            ShowMsg("您电脑日期不正确!");
                            return;
                        }
                        if ((DateTime.Now - time).Days > 15)
                        {
                            DialogResult dr1 = MessageBoxEx.Show(this, "您电脑日期与服务器的时间大15天！是否继续？",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                MessageBoxDefaultButton.Button1);
                            // Only Yes continues; any other answer clears the message and returns.
                            if (dr1 == DialogResult.Yes)
                            {
                            }
                            else
                            {
                                ShowMsg("");
                                return;
                            }
                        }
                        if ((time - DateTime.Now).Days > 2)
                        {
                            DialogResult dr2 = MessageBoxEx.Show(this, "服务器与您电脑日期的时间大2天！是否继续？", MessageBoxButtons.YesNo,
                                MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                            if (dr2 == DialogResult.Yes)
                            {
                            }
                            else
                            {
                                ShowMsg("");
                                return;
                            }
                        }
                    }

                    // Local sale backups are deleted before any download or clearing.
                    bizSale.DelSaleBak();

                    if (SysPara.Net)
                    {
                        // The soft id request runs as a separate task that is not awaited; the
                        // download check goes on at once.
                        Task.Factory.StartNew(() => { bizsysoper.GetLGSoftId(); });
                        Transfer.BizDownData bizDownData = new Transfer.BizDownData();
                        ShowMsg("获取下载数据");
                        Transfer.Model.Result result = bizDownData.IsDownData
                            (SysPara.svrAddr, SysPara.Key, SysPara.BranchNo,
                            SysPara.softid.ToStringEx());
                        if (result.bResult)
                        {
                            // Result 2005 with a stored login_count clears the local database and
                            // the registered terminal and sets Jh to "-1", which picks the
                            // assign-number message if CheckJh later fails.
                            if (result.oResult.ToStringEx() == 2005.ToStringEx())
                            {
                                string login_count = preSysPara.login_count;
                                if (!string.IsNullOrEmpty(login_count))
                                {
                                    ShowMsg("正在开业清库..." + result.oResult.ToStringEx());
                                    BizSystem.ClearDb("开业清库");
                                    BizSysOper.DelRegJhTerminal();
                                    SysPara.Jh = "-1";
                                }
                            }

                            // Whenever the check succeeds the download dialog opens; only a No
                            // result stops the login.
                            MILELOR.Cloud.POS.Pub.FrmDownData frm = new FrmDownData();
                            DialogResult dr = frm.ShowDialog();
                            if (dr == DialogResult.No)
                            {
                                ShowMsg("");
                                return;
                            }
                        }
                        else if (result.sErrCode == 4006.ToStringEx() || result.sErrCode == 4007.ToStringEx())//连接服务器异常
                        {
                            // Codes 4006 and 4007 warn and continue offline; any other failure
                            // continues without a message.
                            MessageBoxEx.Show(this, "您网络无法连接，正使用离线操作", "");
                        }
                        ShowMsg("");
                    }

                    // Soft id, operator and branch are saved before the stock number is resolved;
                    // an empty stock number blocks the login.
                    AddSoftInfo();
                    BizCommon.GetStockNo();
                    if (string.IsNullOrEmpty(SysPara.StockNo))
                    {
                        Log.Debug("仓库编号没有获取,不能登录!");
                        MessageBoxEx.Show(this, "仓库编号没有获取", "");
                        return;
                    }
                    Log.Debug("FrmLogin,机构编号:" + SysPara.BranchNo + "仓库编号:" + SysPara.StockNo);

                    if (SysPara.Net)
                    {
                        //获取POS单号
                        GetMaxSheetNo();
                    }

                    // If the check fails the user picks a number in FrmSelJH; an OK result
                    // continues without checking again.
                    if (!CheckJh())
                    {
                        if (SysPara.Jh == "-1")
                            MessageBoxEx.Show(this, "请分配机号", "");
                        else
                            MessageBoxEx.Show(this, "[" + SysPara.Jh + "]机号被占用/解除绑定，请重新分配机号", "");
                        FrmSelJH frmSelJH = new FrmSelJH();
                        if (frmSelJH.ShowDialog() != DialogResult.OK)
                        {
                            MessageBoxEx.Show(this, "请重新分配机号！", "");
                            return;
                        }
                    }

                    Log.Debug("获取当班信息");
                    // An open shift must belong to this operator; with no open shift, the A3
                    // authorization result only decides whether FrmDealNow opens, and the login
                    // goes on either way.
                    SysPara.DealNo = bizDeal.GetDealNo();
                    if (!string.IsNullOrWhiteSpace(SysPara.DealNo))
                    {
                        var deal = bizDeal.GetDealNow(SysPara.softid, SysPara.DealNo);
                        if (deal.oper_id != SysPara.operId)
                        {
                            MessageBoxEx.Show(this, "操作员[" + deal.oper_id + "]还未交班，必须交班以后才允许登录", "");
                            return;
                        }
                    }
                    else
                    {
                       var authret= MILELOR.Cloud.POS.Pub.AuthOper.Authorized("A3");
                        // Both branches do the same thing; the Invoke branch covers a call from a
                        // non-UI thread.
                        if (this.InvokeRequired)
                        {
                            this.Invoke(new ThreadStart(() =>
                            {
                                if (authret)
                                {
                                    var frm = new FrmDealNow();
                                    frm.ShowDialog();
                                }
                            }));
                        }
                        else
                        {
                            if (authret)
                            {
                                var frm = new FrmDealNow();
                                frm.ShowDialog();
                            }
                        }
                    }
                    bizsysoper.UploadLogPosver();
                    // Invoke on the UI thread runs the delegate directly; voice init counts as
                    // ready only when it returns 1, and only the mixed trade value opens a main
                    // window, any other value opens none.
                    this.Invoke(new ThreadStart(() =>
                    {
                        this.Hide();
                        if (setupSet.setupOpSet.IsOpenVoice)
                        {
                            int result1 = MILELOR.Cloud.POS.Device.BWWinTTSSDK.BWTTS_Init();
                            if (result1 == 1) SysPara.IsIniVoice = true;
                        }

                        var Trade = SysPara.Trade;
                        switch (Trade)
                        {
                            case PosTrade.既有零散也有称重:
                                var PosMainStyle = setupSet.setupOpSet.PosMainStyle;
                                AppPara.PosMainStyle = PosMainStyle;
                                Log.Debug(PosMainStyle == 0 ? "触摸模式" : "键盘模式");
                                if (PosMainStyle == 0)
                                {
                                    var frmMain = new FrmMain();
                                    // Reading Handle creates the window handle, so LoadVPay gets a
                                    // live handle before the window is shown.
                                    LoadVPay(frmMain.Handle);
                                    frmMain.TopLevel = true;
                                    frmMain.ShowDialog();
                                }
                                else
                                {
                                    var frmMain2 = new FrmMain2();
                                    LoadVPay(frmMain2.Handle);
                                    frmMain2.TopLevel = true;
                                    frmMain2.ShowDialog();
                                }
                                break;
                        }
                    }));
                }
                catch (Exception ex)
                {
                    ShowMsg("登陆异常");
                    Log.Error(ex);
                }
            }
            finally
            {
                // Runs on every path, including early returns, so the wait cursor is always
                // cleared.
                Log.Debug("登录完成.....");
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Sets up the pay controller with the main window handle, soft id, "73" and the configured
        /// pay version, then stores two visibility flags; the code filled by ref is discarded.
        /// </summary>
        private void LoadVPay(IntPtr handle)
        {
            SetupPayInfo payInfo = BizPay.GetPayInfo(false);
            vPayController.ShieldInitialize(handle, SysPara.softid.ToStringEx(), "73", payInfo.bwPayVer);
            string code = string.Empty;
            SysPara.IsVisibleSFZF = vPayController.IsSFZFVisible("73", ref code);
            SysPara.IsFastPay = vPayController.IsScanfastVisible("73");
        }

        /// <summary>
        /// KeyPreview is on, so Escape reaches the form even when a child control has focus; it
        /// stops polling and closes with Cancel, as the close panel does.
        /// </summary>
        private void FrmLoginSQB_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                isContinue = false;
                DialogResult = DialogResult.Cancel;
                Close();
            }
        }

        /// <summary>
        /// Loads the stored branch_jh; when it is blank, FrmSelJH opens, and the result is true
        /// only if SysPara.Jh is non-blank after that.
        /// </summary>
        private bool GetLocalJh()
        {
            bool ret = false;
            try
            {
                SysPara.Jh = preSysPara.branch_jh;
                if (string.IsNullOrWhiteSpace(SysPara.Jh))
                {
                    MessageBoxEx.Show(this, "本地机号为空，请给前台分配机号！", "");
                    FrmSelJH frmSelJH = new FrmSelJH();
                    frmSelJH.ShowDialog();
                }
                ret = !string.IsNullOrWhiteSpace(SysPara.Jh);
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
            return ret;
        }

        /// <summary>
        /// Offline always passes; online, the locally registered terminal must equal the server's
        /// for this soft id, branch and Jh, or, when none is registered, the server's value is
        /// registered and that call's result returned; exceptions give false.
        /// </summary>
        private bool CheckJh()
        {
            bool result = false;
            try
            {
                BizSysJh bizSysJh = new BizSysJh();
                if (SysPara.Net)
                {
                    var regJhTerminal = BizSysOper.GetRegJhTerminal();
                    var ret = bizSysJh.GetJhTerminal(SysPara.softid, SysPara.BranchNo,
                        SysPara.Jh);
                    if (string.IsNullOrWhiteSpace(regJhTerminal))
                    {
                        result = BizSysOper.AddRegInfo(ret);
                    }
                    else
                    {
                        if (regJhTerminal == ret)
                            result = true;
                    }
                }
                else result = true;
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
            return result;
        }

        /// <summary>
        /// Saves soft id, operator id and branch number as system parameters; only the branch entry
        /// also carries softid.
        /// </summary>
        private void AddSoftInfo()
        {
            //保存软件信息
            BizSysParam.SaveValue(new Sys_systemParam()
            {
                is_disp = "1",
                sys_value = SysPara.softid.ToString(),
                sys_id = Model.SysIds.pre_softid
            });
            BizSysParam.SaveValue(new Sys_systemParam()
            {
                is_disp = "1",
                sys_value = SysPara.operId,
                sys_id = Model.SysIds.oper_id
            });
            BizSysParam.SaveValue(new Sys_systemParam()
            {
                is_disp = "1",
                softid = SysPara.softid,
                sys_value = SysPara.BranchNo,
                sys_id = Model.SysIds.branch_no
            });
        }

        /// <summary>
        /// Updates lblmsg while the maximum sheet number is fetched; called only when online.
        /// </summary>
        private void GetMaxSheetNo()
        {
            Log.Debug("获取最大单号...");
            ShowMsg("获取最大单号...");
            BizSysOper.GetMaxSheetNo();
        }

        /// <summary>
        /// Starts the print helper from the Print folder under the executable directory when TD
        /// printing or bar or label printing is on and no process of that name runs; a missing file
        /// is skipped without a message.
        /// </summary>
        private void StartPrint()
        {
            string ExeFile = string.Empty;
            try
            {
                var isTDPrint = setupSet.setupPrintSet.IsTDPrint;
                if (isTDPrint)
                {
                    if (!MILELOR.Utility.UtilityHandler.ExistPro("bwWebDriveSrv"))
                    {
                        ExeFile = System.IO.Path.Combine(MILELOR.Utility.CurProc.ExeDir, "Print", "bwWebDriveSrv.exe");
                        if (System.IO.File.Exists(ExeFile))
                            System.Diagnostics.Process.Start(ExeFile);
                    }
                }
                var isBarPrint = setupSet.setupPrintSet.IsBarPrint;
                var isLabPrint = setupSet.setupPrintSet.IsLabPrint;
                if (isBarPrint || isLabPrint)
                {
                    if (!MILELOR.Utility.UtilityHandler.ExistPro("bwWebDriveSrv"))
                    {
                        ExeFile = System.IO.Path.Combine(MILELOR.Utility.CurProc.ExeDir, "Print", "bwWebDriveSrv.exe");
                        if (System.IO.File.Exists(ExeFile))
                            System.Diagnostics.Process.Start(ExeFile);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }

        }

        /// <summary>
        /// The video device object is created regardless; video starts only when the setting is on,
        /// and errors are only logged.
        /// </summary>
        private void StartVideo()
        {
            try
            {
                var djvideo = new MILELOR.Cloud.POS.Device.DJVideo();
                var IsVideo = setupSet.setupVideoSet.IsVideo;
                if (IsVideo)
                {
                    djvideo.StartVideo();
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        /// <summary>
        /// From another thread the label is set through Invoke, which blocks the caller until the
        /// UI thread has applied it; any failure is logged with the message text.
        /// </summary>
        private void ShowMsg(string msg)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new ThreadStart(() =>
                    {
                        lblmsg.Text = msg;
                    }));
                }
                else
                {
                    lblmsg.Text = msg;
                }
            }
            catch (Exception ex)
            {
                Log.Error(msg, ex);
            }
        }

        /// <summary>
        /// Encodes msg as a 256 by 256 QR code with UTF-8 and error correction level H and no
        /// margin; the panel stretches it into its 129 by 163 area.
        /// </summary>
        private Image GeneratorQR(string msg)
        {
            BarcodeWriter barcodeWriter = new BarcodeWriter { Format = BarcodeFormat.QR_CODE };
            barcodeWriter.Options.Hints.Add(EncodeHintType.CHARACTER_SET, "UTF-8");
            barcodeWriter.Options.Hints.Add(EncodeHintType.ERROR_CORRECTION, ZXing.QrCode.Internal.ErrorCorrectionLevel.H);
            int code = 256;//生成二维码的大小（像素）
            barcodeWriter.Options.Height = code;
            barcodeWriter.Options.Width = code;
            barcodeWriter.Options.Margin = 0;// 二维码的边距,单位不是固定像素
            ZXing.Common.BitMatrix bitMatrix = barcodeWriter.Encode(msg);

            Bitmap qrImage = barcodeWriter.Write(bitMatrix);
            // The old image is disposed only after the panel holds the new one, so the panel never
            // paints a disposed image.
            Image oldImage = this.pnlQRCode.BackgroundImage;
            this.pnlQRCode.BackgroundImage = qrImage;
            if (oldImage != null)
                oldImage.Dispose();
            return qrImage;
        }

        /// <summary>
        /// Stops polling and closes with Cancel, as Escape does.
        /// </summary>
        private void pnlClose_Click(object sender, EventArgs e)
        {
            isContinue = false;
            DialogResult = DialogResult.Cancel;
            Close();
        }

        #endregion
    }
}
