/*
 * Runs the self-checkout login screen. It collects an enterprise ID, operator number and password,
 * or in quick mode a single account plus password, and checks them on the UI thread. Login then
 * runs on a background thread: it stores the session in SysPara and goes through branch,
 * terminal-number, clock, data-download, registration and open-shift checks, any of which can stop
 * it early. When every check passes it hides this form and shows the main sale screen modally
 * through Invoke. isFast selects the mode and is set by the two tab buttons; isbntLogin blocks a
 * second login while one is running. The number pad sends keystrokes to whichever box has focus.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.BLL;
using System.IO;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Pub.Common;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.Cloud.POS.Transfer.APIService;
using System.Runtime.InteropServices;
using MILELOR.Cloud.POS.Pay.WPayNew;
using System.Diagnostics;

namespace MILELOR.Cloud.POS.SelfCash
{
    public partial class FrmLogin : MILELOR.Cloud.POS.Pub.FrmBase
    {
        [DllImport("user32", EntryPoint = "keybd_event", SetLastError = true)]
        private static extern void keybd_event(Keys bVk, byte bScan, uint dwFlags, uint dwExtraInfo);

        #region  属性
        /// <summary>
        /// Returns the shared SetupSet instance on every access, so the print, video, voice and pay
        /// switches read below always see its current values.
        /// </summary>
        private SetupSet setupSet { get { return SetupSet.Instance; } }

        /// <summary>
        /// Static, so it is shared by every instance; the constructor sets it to true as soon as a
        /// login form has been built.
        /// </summary>
        public static bool ShowForm = false;

        /// <summary>
        /// Initialised by LoadVPay with the main window's handle just before that window is shown.
        /// </summary>
        VPayController vPayController = new VPayController();//聚合支付 

        /// <summary>
        /// Created in FrmLogin_Load; Login uses its own BizSysOper instance for the actual login
        /// call.
        /// </summary>
        BizSysOper bizUserInfo = null;

        BizSysJh sysJh = null;//机号   

        /// <summary>
        /// Created in FrmLogin_Load and used by Login to read the currently open shift. If Load
        /// throws before it is assigned, the shift check in Login throws into Login's catch.
        /// </summary>
        BizDeal bizDeal = null;

        /// <summary>
        /// False for normal login (enterprise ID, operator number, password); true for quick login,
        /// where txtstoreId holds the account and the operator row is hidden. It changes what
        /// validate checks, what Login sends, what AddSoftInfo saves and where Enter moves focus.
        /// </summary>
        bool isFast = false;//是否快速登录 
        /// <summary>
        /// Login gate: btnLogin_Click clears it before starting the login thread, and the thread
        /// sets it back only after Login returns. Any click or Enter in between does nothing.
        /// </summary>
        bool isbntLogin = true;

        /// <summary>
        /// Used only to delete backup sale records after a successful login.
        /// </summary>
        BizSale bizSale = new BizSale();

        /// <summary>
        /// Set by Listener_ScanerEvent once any scan arrives.
        /// </summary>
        string bwPos = string.Empty;//扫码绑门店

        /// <summary>
        /// Used only in the newer-POS download branch, to ask whether the database must be cleared.
        /// </summary>
        TransferService transferService = new TransferService();


        /// <summary>
        /// Replaced, never reused, by ResetScanerHook.
        /// </summary>
        ScanerHook listener = new ScanerHook();//触发码枪 
        #endregion

        /// <summary>
        /// frmLoad is the startup form; it is hidden only after this form is fully built, so one of
        /// the two is always on screen. The GotFocus subscriptions make the on-screen keyboard
        /// follow focus moves from Tab, Enter and code as well as from clicks.
        /// </summary>
        public FrmLogin(Form frmLoad)
        {
            InitializeComponent();

            // Enables double buffering and transparent back colours so the image backgrounds and
            // custom controls repaint without flicker.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.Selectable | ControlStyles.SupportsTransparentBackColor | ControlStyles.UserPaint, true);
            ShowForm = true;
            txtstoreId.Select();
            this.txtstoreId.GotFocus += new EventHandler(txtstoreId_Click);
            this.txtUser.GotFocus += new EventHandler(txtUser_Click);
            this.txtpwd.GotFocus += new EventHandler(txtpwd_Click);
            // Centres panelMain and the keyboard horizontally on the primary screen, keeping their
            // designer Y positions. Example: screen width 1920 and panel width 608 give x = 960 −
            // 304 = 656.
            Rectangle winScreen = Screen.PrimaryScreen.Bounds;
            int centerWidth = winScreen.Width;
            int x = centerWidth / 2 - panelMain.Width / 2;
            int x2 = centerWidth / 2 - this.keyBorad1.Width / 2;
            panelMain.Location = new Point(x, panelMain.Location.Y);
            this.keyBorad1.Location = new Point(x2, keyBorad1.Location.Y);
            frmLoad.Hide();
        }
        /// <summary>
        /// Toggles the window between heights 560 and 300 at width 663, then recentres it
        /// vertically. Example: screen height 768 and new height 300 give y = 384 − 150 = 234.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            Rectangle rect = Screen.PrimaryScreen.Bounds;
            if (Height == 560)
            {
                this.Size = new Size(663, 300);
            }
            else
            {
                this.Size = new Size(663, 560);
            }
            //这里this是体窗
            this.Location = new Point(this.Location.X, rect.Height / 2 - this.Height / 2);
        }

        /// <summary>
        /// Fixes the three text boxes at 30 pixels high, sizes the form to 783×712 and centres it,
        /// points the keyboard at the ID box and creates the business objects. It then recentres
        /// panelMain vertically, removes update files and restores the saved login fields. An
        /// exception is only logged, so the form still opens, and the cursor is reset in finally
        /// either way.
        /// </summary>
        private void FrmLogin_Load(object sender, EventArgs e)
        {

            Cursor = Cursors.WaitCursor;
            try
            {
                // AutoSize is switched off first so the 30-pixel heights set next are kept.
                this.txtpwd.AutoSize = false;
                this.txtstoreId.AutoSize = false;
                this.txtUser.AutoSize = false;
                this.txtpwd.Height = 30;
                this.txtstoreId.Height = 30;
                this.txtUser.Height = 30;
                this.Size = new System.Drawing.Size(783, 712);
                FromLoation();
                this.txtstoreId.Focus();
                keyBorad1.ShowEx();
                this.labmsg.Text = "";
                this.keyBorad1.SetTxtBox = txtstoreId;
                bizUserInfo = new BizSysOper();
                this.txtstoreId.Focus();


                sysJh = new BizSysJh();
                bizDeal = new BizDeal();
                // Places the panel 50 pixels above the vertical centre. Example: form height 712
                // and panel height 329 give y = 356 − 164 − 50 = 142 (integer division).
                panelMain.Location = new Point(panelMain.Location.X, this.Height / 2 - panelMain.Height / 2 - 50);
                BizUpdateApp.DelUpDateFile();

                // Runs last because it decides focus from the restored values and registers the
                // pad buttons.
                InitializeData();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmLogin), ex);
            }
            finally
            {

                Cursor = Cursors.Default;
            }
        }




        /// <summary>
        /// Restores the enterprise ID (parameter 1006) and operator (1007) that AddSoftInfo saves
        /// after a successful normal login, then focuses the first field to type into. Both filled
        /// → password; only the ID → operator; none → ID. The two checks are independent, so a
        /// saved operator with an empty ID still sends focus to the password.
        /// </summary>
        private void InitializeData()
        {
            // 企业Id
            this.txtstoreId.Text = BizSysParam.GetValue(Utils.ToStringEx(1006));

            // 用户名称
            this.txtUser.Text = BizSysParam.GetValue(Utils.ToStringEx(1007));

            this.txtstoreId.Focus();
            this.txtstoreId.SelectAll();

            if (!string.IsNullOrWhiteSpace(this.txtstoreId.Text))
            {
                this.txtUser.Focus();
                this.txtUser.SelectAll();
            }

            if (!string.IsNullOrWhiteSpace(this.txtUser.Text))
            {
                this.txtpwd.Focus();
                this.txtpwd.SelectAll();
            }
            // Must run only once per form: a second call would add a second Click handler to each
            // pad button and send every digit twice.
            RegButton();
        }
        /// <summary>
        /// Attaches FrmLogin_Click to every Bntex directly inside pnlNumb, which are the eleven pad
        /// keys (digits 0–9 and backspace). Buttons nested deeper would not be reached.
        /// </summary>
        private void RegButton()
        {
            foreach (var item in this.pnlNumb.Controls)
            {
                if (item is Bntex)
                {
                    (item as Bntex).Click += new EventHandler(FrmLogin_Click);
                }
            }
        }
        /// <summary>
        /// Each pad key's Tag says what to type: "del" becomes a Backspace keystroke, anything else
        /// is sent as text through SendKeys to the control that has focus. Digit tags contain none
        /// of the SendKeys special characters, so they are typed literally.
        /// </summary>
        private void FrmLogin_Click(object sender, EventArgs e)
        {
            string zm = Utils.ToStringEx((sender as Bntex).Tag);

            if (zm != "del")
                System.Windows.Forms.SendKeys.Send(zm);
            else
                System.Windows.Forms.SendKeys.Send("{BACKSPACE}");
        }
        /// <summary>
        /// 重置脚扫码 
        /// </summary>
        private void ResetScanerHook()
        {
            // Stops the current hook before making a new one, so only one hook delivers scans to
            // this form; failures are logged and the form keeps working without scanner input.
            try
            {
                if (listener != null)
                {
                    listener.Stop();
                }

                listener = new ScanerHook();
                //触发码枪监听 
                listener.ScanerEvent += new ScanerHook.ScanerDelegate(Listener_ScanerEvent);
                listener.StartLogin();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmLogin), ex);
            }
        }



        /// <summary>
        /// The scanned codes are not read; the first scan only sets bwPos to a fixed marker, and
        /// later scans leave it unchanged.
        /// </summary>
        private void Listener_ScanerEvent(ScanerHook.ScanerCodes codes)
        {

            if (string.IsNullOrWhiteSpace(this.bwPos))
            {
                this.bwPos = "bwyunpos";
            }
        }






        #region addview



        #region 边框


        /// <summary>
        /// Centres the whole form on the primary screen. Example: a 1024×768 screen and a 783×712
        /// form give x = 512 − 391 = 121, y = 384 − 356 = 28.
        /// </summary>
        private void FromLoation()
        {
            Rectangle winScreen = Screen.PrimaryScreen.Bounds;
            int centerWidth = winScreen.Width / 2;
            int centerhegiht = winScreen.Height / 2;
            int x = centerWidth - this.Width / 2;
            int y = centerhegiht - this.Height / 2;
            Location = new Point(x, y);
        }

        #endregion

        /// <summary>
        /// Subscribed to GotFocus in the constructor: it retargets the on-screen keyboard to this
        /// box. The two handlers below do the same for their boxes.
        /// </summary>
        private void txtstoreId_Click(object sender, EventArgs e)
        {
            this.keyBorad1.SetTxtBox = this.txtstoreId;
        }
        private void txtUser_Click(object sender, EventArgs e)
        {
            this.keyBorad1.SetTxtBox = this.txtUser;
        }

        private void txtpwd_Click(object sender, EventArgs e)
        {
            this.keyBorad1.SetTxtBox = this.txtpwd;
        }
        /// <summary>
        /// Runs validate on the UI thread and shows its message in labmsg, then starts a background
        /// thread that starts the video and runs Login. The try/finally means StartPrint runs on
        /// every call that passes the isbntLogin gate, including when validation fails and returns
        /// early. The catch covers only failures while starting the thread, since Login catches its
        /// own exceptions.
        /// </summary>
        private void btnLogin_Click(object sender, EventArgs e)
        {

            if (!this.isbntLogin)
                return;

            string errInfo = string.Empty;

            this.labmsg.Text = string.Empty;

            try
            {

                errInfo = validate();

                if (!string.IsNullOrWhiteSpace(errInfo))
                {
                    this.labmsg.Text = errInfo;
                    return;
                }

                // The spinner is shown and the gate closed before the thread starts, so a fast
                // second click cannot start a second login.
                this.picWait.Visible = true;
                this.isbntLogin = false;
                System.Threading.Thread thread = new System.Threading.Thread(() =>
                {
                    StartVideo();//先启动视频窗口
                    Login();
                    // Login does not return until the main screen it opens through Invoke is
                    // closed, so the gate stays closed for the whole session and reopens only on
                    // failure or after the main screen exits.
                    this.isbntLogin = true;
                });
                thread.IsBackground = true;
                // STA is set because Login can open FrmDownData, FrmSelJH and message boxes from
                // this thread, and WinForms dialogs need an STA thread.
                thread.SetApartmentState(System.Threading.ApartmentState.STA);
                thread.Start();
            }
            catch (Exception ex)
            {
                this.labmsg.Text = "网络无法连接";
                Log.WriteLog(typeof(FrmLogin), ex);
            }
            finally
            {
                StartPrint();//启动打印服务 
            }
        }
        /// <summary>
        /// 启动打印服务 
        /// </summary>
        private void StartPrint()
        {
            string applocation = string.Empty;
            try
            {
                if (PosTrade.FBMachine == SysPara.Trade)
                {
                    setupSet.setupPrintSet.IsTDPrint = false;
                    return;
                }

                //小票打印 
                bool printF = setupSet.setupPrintSet.IsTDPrint;
                if (printF)
                {
                    if (!UtilityHandler.ExistPro("bwWebDriveSrv"))
                    {
                        applocation = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Print", "bwWebDriveSrv.exe");
                        if (File.Exists(applocation)) Process.Start(applocation);
                    }
                }

                //条码打印 标签打印 
                bool barPrint = setupSet.setupPrintSet.IsBarPrint;
                bool labPrint = setupSet.setupPrintSet.IsLabPrint;
                if (barPrint || labPrint)
                {
                    if (!UtilityHandler.ExistPro("bwWebDriveSrv"))
                    {
                        applocation = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Print", "bwWebDriveSrv.exe");
                        if (File.Exists(applocation)) Process.Start(applocation);
                    }
                }
            }
            catch (Exception ex)
            {

                Log.WriteLog(typeof(FrmLogin), ex);
            }

        }
        /// <summary>
        /// 启动视频服务 
        /// </summary>
        private void StartVideo()
        {
            try
            {

                DJVideo dv = new DJVideo();
                //启动视频 
                bool iSTartVideo = setupSet.setupVideoSet.IsVideo;
                if (iSTartVideo)
                {
                    dv.StartVideo();//启动视频 
                }
            }
            catch (Exception ex)
            {

                Log.WriteLog(typeof(FrmLogin), ex);
            }
        }
        /// <summary>
        /// Runs on the login thread. It builds the UserInfo for the selected mode, calls
        /// BizSysOper.Login and logs the attempt. On success it copies the session into SysPara and
        /// runs the branch, terminal, clock, download, stock, registration and shift checks in
        /// order; each failure shows a message and returns. Finally it hides this form and opens
        /// the main screen on the UI thread. Any exception shows a generic error and is logged.
        /// </summary>
        private void Login()
        {
            try
            {
                string errInfo = string.Empty;
                this.Cursor = Cursors.WaitCursor;
                int? nsoftid;
                string tempsoftid = this.txtstoreId.Text.Trim();
                UserInfo userinfo = new UserInfo();
                userinfo.sUserPwd = this.txtpwd.Text;
                userinfo.sIsfast = isFast ? "1" : "0";
                // Quick mode sends the account as the user ID and leaves iSoftid unset; normal
                // mode sends the operator number plus the enterprise ID as a number.
                if (isFast)
                {
                    userinfo.sUserId = this.txtstoreId.Text.Trim();
                }
                else
                {
                    userinfo.sUserId = this.txtUser.Text;
                    try
                    {
                        // The ID box allows 6 characters in normal mode, so any digit string fits
                        // an int. Example: " 001234 " is trimmed and parses to 1234; letters make
                        // Parse throw, and the user sees the invalid-ID message.
                        nsoftid = int.Parse(tempsoftid);
                    }
                    catch
                    {
                        ShowMsg("企业ID不正确", false);
                        return;
                    }
                    userinfo.iSoftid = nsoftid;
                }

                BizSysOper sc = new BizSysOper();

                Log.Debug("开始登录...");

                ShowMsg("开始登录...", true);

                LoginUserResult loginret = sc.Login(userinfo);
                // The log entry is written before the result is checked, so failed attempts are
                // recorded too, with the operator text, local version and executable creation
                // time.
                DateTime appdate = File.GetCreationTime(Application.ExecutablePath);
                string appver = BizUpdateApp.BizGetLocalVer();
                pos_log dr = new pos_log();
                dr.oper_type = Utils.ToStringEx((int)LogType.LogManLoginCrm);
                dr.oper_txt = "用户登录" + this.txtUser.Text + "；版本号：" + appver + "；编译时间：" + appdate.ToString();
                BizLog.AddLog(dr);
                DJVideo.SendVideoMsg(LogType.LogManLoginCrm, "用户登录");

                if (loginret.bResult)
                {
                    SysPara.softid = loginret.softid;
                    SysPara.operId = loginret.operid;
                    SysPara.operName = BizSysOper.GetSaleManName(SysPara.operId);
                    SysPara.Key = loginret.sKey;
                    SysPara.BranchNo = loginret.sBranch_no;
                    Log.Debug("FrmLogin,loginret:" + loginret.sBranch_no);
                    SysPara.sGrant = loginret.sGrant;
                    SysPara.sGrantValue = loginret.sGrantValue;
                    // The password is kept in SysPara, and the pay code and its counter are reset
                    // for the new session.
                    SysPara.Pwd = userinfo.sUserPwd;
                    SysPara.PayCode = string.Empty;
                    SysPara.PayCodeCount = 0;

                    // value5 (parameter 1014) is read as a date for the clock check below. jhstore
                    // (parameter 1015) is the branch that AddSoftInfo saved at the last successful
                    // login, so an operator from another branch is refused; while 1015 is empty
                    // this check is skipped.
                    string value5 = BizSysParam.GetValue("1014");
                    string jhstore = BizSysParam.GetValue(Utils.ToStringEx(1015));
                    if (!string.IsNullOrWhiteSpace(jhstore))
                    {
                        if (loginret.sBranch_no != jhstore)
                        {
                            MessageBoxEx.Show(this, string.Format("收银员属于{0}机构操作员，不允许登录到[{1}]机构销售!", loginret.sBranch_no, jhstore), "", false);
                            ShowMsg("", false);
                            return;
                        }
                    }


                    // A blank local terminal number stops the login before any data is downloaded.
                    if (!GetLocalJh())
                    {
                        this.picWait.Visible = false;
                        MessageBoxEx.Show(this, "未设置机号，请设置好机号再试", "", false);
                        return;

                    }
                    #region 数据下载

                    // i counts whole days from the stored time to now, and TimeSpan.Days truncates
                    // toward zero. Stored time 30 hours in the future → Days = −1 → refused; 20
                    // hours in the future → 0 → accepted. Stored time 20 days and 3 hours ago → 20
                    // > 15 → the user must confirm. A value that is not a date makes Convert throw
                    // into the outer catch.
                    if (!string.IsNullOrEmpty(value5))
                    {
                        DateTime logintime = Convert.ToDateTime(value5);
                        int i = (System.DateTime.Now - logintime).Days;
                        if (i < 0)
                        {
                            MessageBoxEx.Show(this, "您电脑日期不正确,请修改您电脑时间！！", "", false);
                            this.picWait.Visible = false;
                            ShowMsg("您电脑日期不正确!", false);
                            return;
                        }
                        else if (i > 15)
                        {
                            DialogResult result1 = MessageBoxEx.Show(this, "您电脑日期与服务器的时间大15天！是否继续？", MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, false);
                            if (result1 == DialogResult.Yes)
                            {

                            }
                            else
                            {
                                this.picWait.Visible = false;
                                ShowMsg("", false);
                                return;
                            }
                        }
                        else if ((logintime - System.DateTime.Now).Days > 2)
                        {
                            DialogResult result1 = MessageBoxEx.Show(this, "服务器与您电脑日期的时间大2天！是否继续？", MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, false);
                            if (result1 == DialogResult.Yes)
                            {

                            }
                            else
                            {
                                this.picWait.Visible = false;
                                ShowMsg("", false);
                                return;
                            }
                        }
                    }

                    //清除备用单
                    bizSale.DelSaleBak();
                    // Download and clearing happen only online; SysPara.IsNewPos chooses between
                    // the table-compare flow and the IsDownData flow.
                    if (SysPara.Net)
                    {
                        if (SysPara.IsNewPos)//2.5版本 
                        {
                            BizDownData downData1 = new BizDownData();
                            downData1.DwTabcompare(Utils.ToStringEx(SysPara.softid), SysPara.BranchNo);
                            //清空换牌 
                            string clearDB = BizSysParam.GetValue("1005");
                            // Clearing needs parameter 1005 to be non-empty and ClearDBCheck to
                            // agree. After ClearDb the terminal registration is removed and Jh is
                            // set to "-1", so a failing CheckJh later asks for a terminal number
                            // to be assigned rather than reporting one as taken.
                            if (!string.IsNullOrEmpty(clearDB))
                            {
                                if (transferService.ClearDBCheck(Utils.ToIntEx(TransCommon.GetValue(Utils.ToStringEx(SysPara.softid), SysPara.BranchNo, "1007"))))//中心端  进行开业清库
                                {
                                    ShowMsg("正在开业清库...", true);
                                    BizSystem.ClearDb("开业清库");
                                    //清除机号 绑定 
                                    BizSysOper.DelRegJhTerminal();
                                    SysPara.Jh = "-1";
                                }
                            }

                            //各表格数据处理 
                            FrmDownData frm = new FrmDownData();
                            // FrmDownData runs modally on this thread; a No result ends the login
                            // here.
                            DialogResult result = frm.ShowDialog();
                            if (result == DialogResult.No)
                            {
                                return;
                            }
                        }
                        else//原版本 
                        {
                            BizDownData downData = new BizDownData();
                            ShowMsg("获取下载数据", true);
                            MILELOR.Cloud.POS.Transfer.Model.Result downRet = downData.IsDownData(SysPara.svrAddr, SysPara.Key, SysPara.BranchNo, Utils.ToStringEx(SysPara.softid));
                            // Clearing happens only when oResult equals 2005 and parameter 1005 is
                            // non-empty. On failure, error codes 4006 and 4007 show the offline
                            // notice; any other failure goes on without a message.
                            if (downRet.bResult)
                            {
                                //清空换牌 
                                if (Utils.ToStringEx(downRet.oResult) == Utils.ToStringEx(2005))//中心端  进行开业清库
                                {
                                    //清空换牌 
                                    string clearDB = BizSysParam.GetValue("1005");
                                    if (!string.IsNullOrEmpty(clearDB))
                                    {
                                        ShowMsg("正在开业清库..." + Utils.ToStringEx(downRet.oResult), true);
                                        BizSystem.ClearDb("开业清库");
                                        //清除机号 绑定 
                                        BizSysOper.DelRegJhTerminal();
                                        SysPara.Jh = "-1";
                                    }
                                }

                                FrmDownData frm = new FrmDownData();
                                DialogResult result = frm.ShowDialog();
                                if (result == DialogResult.No)
                                {
                                    return;
                                }
                            }
                            else
                            {
                                if (downRet.sErrCode == Utils.ToStringEx(4006) || downRet.sErrCode == Utils.ToStringEx(4007))
                                {
                                    MessageBoxEx.Show(this, "您网络无法连接，正使用离线操作", "", false);
                                }
                            }
                            // Clears the text but keeps the spinner showing.
                            ShowMsg("", true);
                        }
                    }

                    #endregion
                    // Saves the entered fields and the branch, which InitializeData, the mode
                    // buttons and the branch check above read on later logins.
                    AddSoftInfo();

                    //获取仓库编号 
                    BizCommon.GetStockNo();
                    if (string.IsNullOrEmpty(SysPara.StockNo))
                    {
                        this.picWait.Visible = false;
                        Log.Debug("仓库编号没有获取,不能登录!");
                        MessageBoxEx.Show(this, "仓库编号没有获取", "", false);
                        return;
                    }
                    Log.Debug("FrmLogin,机构编号:" + SysPara.BranchNo + "仓库编号:" + SysPara.StockNo);
                    if (SysPara.Net)
                    {

                        GetMaxSheetNo();
                    }

                    // isClose carries the FrmSelJH outcome out of the Invoke delegate. On the
                    // login thread InvokeRequired is true, so the dialog runs on the UI thread and
                    // any result other than OK stops the login. The direct branch covers a call
                    // from the UI thread and returns immediately on a non-OK result.
                    bool isClose = false;
                    if (!CheckJh())
                    {
                        if (SysPara.Jh == "-1")
                            MessageBoxEx.Show(this, "请分配机号", "", false);
                        else
                            MessageBoxEx.Show(this, string.Format("[{0}]机号被占用/解除绑定，请重新分配机号", SysPara.Jh), "", false);

                        if (this.InvokeRequired)
                        {
                            this.Invoke(new System.Threading.ThreadStart(() =>
                            {
                                FrmSelJH frmselJH = new FrmSelJH();
                                if (!(frmselJH.ShowDialog() == DialogResult.OK))
                                    isClose = true;
                            }));
                        }
                        else
                        {
                            FrmSelJH frmselJH = new FrmSelJH();
                            if (!(frmselJH.ShowDialog() == DialogResult.OK))
                            {
                                isClose = frmselJH.isClose;
                                this.picWait.Visible = false;
                                MessageBoxEx.Show(this, "请重新分配机号！", "", false);
                                return;
                            }
                        }
                        if (isClose)
                        {
                            ShowMsg("请重新分配机号", true);
                            return;
                        }

                    }

                    Log.Debug("获取当班信息");
                    // An open shift must belong to the operator now logging in. Another operator's
                    // open shift blocks the login until it is handed over; an empty shift number
                    // skips the check.
                    SysPara.DealNo = bizDeal.GetDealNo();
                    if (!string.IsNullOrWhiteSpace(SysPara.DealNo))
                    {
                        pos_deal posDeal = bizDeal.GetDealNow(SysPara.softid, SysPara.DealNo);

                        if (posDeal.oper_id != SysPara.operId)
                        {
                            MessageBoxEx.Show(this, string.Format("操作员[{0}]还未交班，必须交班以后才允许登录", posDeal.oper_id), "", false);
                            picWait.Visible = false;
                            return;
                        }
                    }

                    sc.UploadLogPosver();

                    // Invoke runs the rest on the UI thread and blocks this thread until it
                    // finishes. Because the main screen is shown with ShowDialog, Login returns
                    // only after that screen is closed.
                    this.Invoke(new System.Threading.ThreadStart(() =>
                    {
                        try
                        {
                            this.Hide();

                            //播放声音 
                            if (setupSet.setupOpSet.IsOpenVoice)
                            {
                                // IsIniVoice is set only when the TTS init returns 1; other values
                                // leave it as it was.
                                int flag = BWWinTTSSDK.BWTTS_Init();
                                if (flag == 1)
                                    SysPara.IsIniVoice = true;
                            }

                            // Only the SelfCash case opens a main screen: style 0 opens FrmMain,
                            // any other value FrmMain2.
                            switch (SysPara.Trade)
                            {
                                case PosTrade.SelfCash:
                                    int sType = setupSet.setupOpSet.PosSelfCashMainStyle;
                                    if (sType == 0)
                                    {
                                        FrmMain frmMain = new FrmMain();
                                        // Reading Handle creates the window, so payment is
                                        // initialised against it before ShowDialog. LoadVPay runs
                                        // BindBKBranch, which sets the BindBranchMsg passed to
                                        // ShowPosMsg on the next line, so this order must stay.
                                        LoadVPay(frmMain.Handle);//初始聚合支付 
                                        frmMain.ShowPosMsg(VBankResults.Instance.BindBranchMsg);//无人值守 分配门店操作 
                                        frmMain.TopLevel = true;
                                        frmMain.ShowDialog();
                                        frmMain.Dispose();
                                    }
                                    else
                                    {
                                        FrmMain2 frmMain = new FrmMain2();
                                        LoadVPay(frmMain.Handle);//初始聚合支付 
                                        frmMain.TopLevel = true;
                                        frmMain.ShowDialog();
                                        frmMain.Dispose();
                                    }
                                    break;

                            }
                        }
                        catch (Exception ex)
                        {

                            Log.Error("登录成功，进入主界面出错。", ex);
                        }
                    }));
                }
                else
                {
                    this.picWait.Visible = false;
                    errInfo = loginret.sErrCode;

                    picWait.Visible = false;
                    // For error code "1005" only the server message is shown; every other code is
                    // appended to the message.
                    if (errInfo == "1005")
                    {
                        ShowMsg(loginret.errMsg, false);
                    }
                    else
                    {
                        ShowMsg(loginret.errMsg + ",错误代码:" + errInfo, false);
                    }
                }
            }
            catch (Exception ex)
            {
                ShowMsg("登陆异常", false);
                Log.WriteLog(typeof(FrmLogin), ex);
            }
            finally
            {
                Log.Debug("登录完成.....");
                this.Cursor = Cursors.Default;
            }
        }
        private void LoadVPay(IntPtr handle)
        {
            // Loads the pay settings, initialises the payment controller for the given window with
            // the enterprise ID, app type "35" and the configured pay version, then records which
            // payment options are visible and binds the branch. "35" is the value GetVer gives for
            // SelfCash.
            SetupPayInfo setupPay = BizPay.GetPayInfo();
            // The pay screens' order numbers (079 VPayParam, made by FrmPayScan) read the pay settings from here, as the
            // retail sale screens keep them (064 FrmMain).
            SysPara.VPayInfo = setupPay;
            vPayController.ShieldInitialize(handle, Utils.ToStringEx(SysPara.softid), "35", setupPay.bwPayVer);

            string sVersion = string.Empty;
            // Besides its visibility result, IsSFZFVisible fills sVersion through ref, which is
            // stored as the payment library version.
            SysPara.IsVisibleSFZF = vPayController.IsSFZFVisible("35", ref sVersion);
            SysPara.vpay_lib = sVersion;

            SysPara.IsFastPay = vPayController.IsScanfastVisible("35");//！聚合支付加载 

            BindBKBranch();
        }
        /// <summary>
        /// Runs only when IsOpenBK is on; it binds the branch and shows the result. Errors are
        /// logged and not rethrown, so LoadVPay and the main screen go on.
        /// </summary>
        private void BindBKBranch()
        {
            try
            {
                if (setupSet.setupOpSet.IsOpenBK)
                {
                    VBankResults.Instance.DoBindBranch();
                    MessageBoxEx.Show(this, VBankResults.Instance.BindBranchMsg, false);
                }
            }
            catch (Exception ex)
            {
                Log.Error("帮刻无人值守绑定门店出错。", ex);
            }
        }
        /// <summary>
        /// 聚合支付版本号 
        /// </summary>
        /// <returns></returns>
        private string GetVer()
        {
            // Maps the trade type to a payment app-type code: RetailBak and SelfCash share "35",
            // SelfCashTD gives "33", FBMachine "34", and any other trade an empty string.
            string appType = string.Empty;
            switch (SysPara.Trade)
            {
                case PosTrade.RetailBak:
                case PosTrade.SelfCash:
                    appType = "35";
                    break;
                case PosTrade.SelfCashTD:
                    appType = "33";
                    break;
                case PosTrade.FBMachine:
                    appType = "34";
                    break;
            }

            return appType;
        }


        /// <summary>
        /// 读取本地机号
        /// </summary>
        private bool GetLocalJh()
        {
            // The key is "1004" followed by the branch number; for example branch "0002" reads key
            // "10040002". If it is blank, FrmSelJH is shown once, and the method returns true only
            // if SysPara.Jh is non-blank afterwards. An exception returns false.
            bool tf = false;
            try
            {
                SysPara.Jh = Utils.ToStringEx(BizSysParam.GetValue(Utils.ToStringEx(1004) + SysPara.BranchNo));
                if (string.IsNullOrWhiteSpace(SysPara.Jh))
                {
                    MessageBoxEx.Show(this, "本地机号为空，请给前台分配机号！", "", false);
                    FrmSelJH frm = new FrmSelJH();
                    frm.ShowDialog();//还是没机号 就要退退出 
                }


                if (string.IsNullOrWhiteSpace(SysPara.Jh)) tf = false; else tf = true;

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmLogin), ex);
            }
            return tf;
        }
        /// <summary>
        ///  检查机号
        /// </summary>
        private bool CheckJh()
        {
            // Offline always passes. Online, the locally registered terminal value is compared
            // with the server's value for this enterprise, branch and terminal number. With no
            // local registration, the server value is registered and AddRegInfo's result is
            // returned; otherwise only an exact match passes. An exception returns false.
            bool tf = false;
            try
            {

                BizSysJh bizJh = new BizSysJh();

                if (SysPara.Net)
                {

                    string jhTerminal = string.Empty;
                    //取出机号和终端 
                    jhTerminal = BizSysOper.GetRegJhTerminal();

                    string JhTerminal = bizJh.GetJhTerminal(SysPara.softid, SysPara.BranchNo, SysPara.Jh);


                    if (string.IsNullOrWhiteSpace(jhTerminal))
                    {
                        tf = BizSysOper.AddRegInfo(JhTerminal);//注册机号  
                    }
                    else
                    {
                        if (jhTerminal == JhTerminal)
                            tf = true;
                    }
                }
                else
                    tf = true;//单机版直接pass 

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmLogin), ex);
            }
            return tf;
        }

        /// <summary>
        /// Normal mode saves the enterprise ID under 1006 and the operator under 1007; quick mode
        /// saves the account under 1008. The branch is always saved under 1015, together with the
        /// enterprise ID, for the branch check in Login.
        /// </summary>
        private void AddSoftInfo()
        {
            //保存 参数
            if (!isFast)
            {
                BizSysParam.SaveValue(new Sys_systemParam { is_disp = "1", sys_value = this.txtstoreId.Text, sys_id = Utils.ToStringEx(1006) });
                BizSysParam.SaveValue(new Sys_systemParam { is_disp = "1", sys_value = this.txtUser.Text, sys_id = Utils.ToStringEx(1007) });
            }
            else//快速
            {
                BizSysParam.SaveValue(new Sys_systemParam { is_disp = "1", sys_value = this.txtstoreId.Text, sys_id = Utils.ToStringEx(1008) });
            }
            BizSysParam.SaveValue(new Sys_systemParam { is_disp = "1", softid = SysPara.softid, sys_value = SysPara.BranchNo, sys_id = Utils.ToStringEx(1015) });
        }

        /// <summary>
        /// 拉取最大单号
        /// </summary>
        private void GetMaxSheetNo()
        {
            Log.Debug("获取最大单号...");

            ShowMsg("获取最大单号...", true);
            BizSysOper.GetMaxSheetNo();// 票据号从中心获取 
        }

        /// <summary>
        /// Returns the first missing field as a message prefixed "0:", "1:" or "2:" and focuses
        /// that box; an empty string means the input is complete. The operator check is skipped in
        /// quick mode because that row is hidden.
        /// </summary>
        private string validate()
        {
            string errInfo = string.Empty;
            if (string.IsNullOrWhiteSpace(this.txtstoreId.Text))
            {
                errInfo = "0:请输入企业Id";
                this.txtstoreId.Focus();
                return errInfo;
            }

            if (!isFast)
            {
                if (string.IsNullOrWhiteSpace(this.txtUser.Text))
                {
                    errInfo = "1:请输入用户名称";
                    this.txtUser.Focus();
                    return errInfo;
                }
            }

            if (string.IsNullOrWhiteSpace(this.txtpwd.Text))
            {
                errInfo = "2:请输入密码";
                this.txtpwd.Focus();
                return errInfo;
            }
            return errInfo;
        }
        #endregion


        private void FrmLogin_KeyDown(object sender, KeyEventArgs e)
        {

        }

        /// <summary>
        /// Opens a numeric keyboard form for the ID box, non-modally and owned by this form;
        /// button3_Click_1 below does the same with a full keyboard for the operator box.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            FrmNumKeyBoard frmNumKeyBoard = new FrmNumKeyBoard(this.txtstoreId);
            frmNumKeyBoard.Show(this);
        }

        /// <summary>
        /// Hides this form before the modal dialog, so only the dialog is visible until it closes.
        /// </summary>
        private void FrmLogin_ShowFrm(Form frm)
        {
            this.Hide();
            frm.ShowDialog();
        }



        private void button3_Click_1(object sender, EventArgs e)
        {
            FrmKeyboard frmKeyboard = new FrmKeyboard(txtUser);
            frmKeyboard.Show(this);
        }

        /// <summary>
        /// Switches to quick login: highlights this tab, hides the operator row, allows 60
        /// characters for a phone number or email, and loads the saved quick account (1008). When
        /// an account was saved, focus goes straight to the password.
        /// </summary>
        private void lblqtLogin_Click(object sender, EventArgs e)
        {
            this.lblqtLogin.BackColor = Color.FromArgb(73, 185, 223);
            this.lblqtLogin.ButtonLostColor = Color.FromArgb(73, 185, 223);
            this.lblcomLogin.BackColor = Color.Transparent;
            this.lblcomLogin.ButtonLostColor = Color.Transparent;

            this.isFast = true;

            this.txtstoreId.HintText = "请输入手机号、邮箱";
            this.lblUser.Text = "账号ID";
            this.txtUser.Visible = false;
            this.lblOperId.Visible = false;
            this.txtstoreId.MaxLength = 60;
            this.txtpwd.HintText = "请输入操作员密码";
            //快速登入用保存的账号  
            this.txtstoreId.Text = BizSysParam.GetValue(Utils.ToStringEx(1008));

            this.txtstoreId.Focus();
            this.txtstoreId.SelectAll();

            if (!string.IsNullOrWhiteSpace(this.txtstoreId.Text))
            {
                this.txtpwd.Focus();
                this.txtpwd.SelectAll();
            }

        }

        /// <summary>
        /// Switches back to normal login and resets the labels, hints and the 6-character limit.
        /// The saved ID and operator (1006, 1007) replace whatever was typed, then focus goes to
        /// the first empty field as in InitializeData.
        /// </summary>
        private void lblcomLogin_Click(object sender, EventArgs e)
        {
            this.lblcomLogin.BackColor = Color.FromArgb(73, 185, 223);
            this.lblcomLogin.ButtonLostColor = Color.FromArgb(73, 185, 223);
            this.lblqtLogin.BackColor = Color.Transparent;
            this.lblqtLogin.ButtonLostColor = Color.Transparent;


            this.isFast = false;

            this.txtUser.Visible = true;
            this.lblOperId.Visible = true;
            this.lblUser.Text = "企业ID";
            this.lblOperId.Text = "操作员";
            this.txtstoreId.HintText = "请输入企业ID";
            this.txtUser.HintText = "请输入操作员编号";
            this.txtpwd.HintText = "请输入操作员密码";
            this.txtstoreId.MaxLength = 6;
            //普通登入用保存的账号  
            this.txtstoreId.Text = BizSysParam.GetValue(Utils.ToStringEx(1006));
            this.txtUser.Text = BizSysParam.GetValue(Utils.ToStringEx(1007));


            this.txtstoreId.Focus();
            this.txtstoreId.SelectAll();

            if (!string.IsNullOrWhiteSpace(this.txtstoreId.Text))
            {
                this.txtUser.Focus();
                this.txtUser.SelectAll();
            }

            if (!string.IsNullOrWhiteSpace(this.txtUser.Text))
            {
                this.txtpwd.Focus();
                this.txtpwd.SelectAll();
            }

        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        /// <summary>
        /// 登陆消息
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="picEn"></param>
        private void ShowMsg(string msg, bool picEn = false)
        {
            try
            {
                if (this.labmsg.InvokeRequired)
                {
                    this.labmsg.Invoke(new System.Threading.ThreadStart(() =>
                    {
                        this.labmsg.Text = msg;
                        this.picWait.Visible = picEn;
                    }));
                }
                else
                {
                    this.labmsg.Text = msg;
                    this.picWait.Visible = picEn;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmLogin), msg + "\r\n" + ex.ToString());
            }

        }

        /// <summary>
        /// Toggles the on-screen keyboard. Hiding recentres the panel. Showing puts the keyboard 30
        /// pixels below the panel, unless panel and keyboard would overflow the screen; then the
        /// panel moves up by the overflow and the keyboard sits 10 pixels below it. Example: panel
        /// Y 300, 329 high, keyboard 243: 243+329+300+10 = 882 &gt; 768, so the panel moves to 186
        /// and the keyboard to 525.
        /// </summary>
        private void bntex1_Click(object sender, EventArgs e)
        {
            if (this.keyBorad1.Visible)
            {
                this.keyBorad1.Visible = false;
                panelMain.Location = new Point(panelMain.Location.X, this.Height / 2 - panelMain.Height / 2 - 50);
                return;
            }
            this.keyBorad1.Visible = true;
            int sumheight = this.keyBorad1.Height + panelMain.Height + panelMain.Location.Y + 10;
            if (sumheight > Screen.PrimaryScreen.Bounds.Height)
            {
                int diheight = sumheight - Screen.PrimaryScreen.Bounds.Height;
                panelMain.Location = new Point(panelMain.Location.X, panelMain.Location.Y - diheight);
                this.keyBorad1.Location = new Point(this.keyBorad1.Location.X, panelMain.Location.Y + panelMain.Height + 10);
                return;
            }
            this.keyBorad1.Location = new Point(this.keyBorad1.Location.X, panelMain.Location.Y + panelMain.Height + 30);
        }

        private void picClose_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        /// <summary>
        /// Exits the application and then calls the program's exit handler directly, with null
        /// arguments.
        /// </summary>
        protected override void KeyEsc()
        {
            Application.Exit();
            Program.Application_ApplicationExit(null, null);
        }

        /// <summary>
        /// The close button shares KeyEsc's exit path.
        /// </summary>
        private void btnClose_Click_1(object sender, EventArgs e)
        {
            this.KeyEsc();
        }

        private void txtstoreId_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter moves to the operator box in normal mode and straight to the password in quick
            // mode, where the operator box is hidden.
            if (e.KeyData == Keys.Enter)
            {

                if (!isFast)
                {
                    this.txtUser.Focus();
                    this.txtUser.SelectAll();
                }
                else
                {
                    this.txtpwd.Focus();
                    this.txtpwd.SelectAll();
                }

            }
        }

        private void txtUser_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Enter)
            {
                this.txtpwd.Focus();
                this.txtpwd.SelectAll();
            }
        }

        private void txtpwd_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Enter)
            {

                // Enter in the password box logs in; btnLogin_Click does not read its arguments,
                // so nulls are accepted, and the isbntLogin gate still blocks a repeat.
                btnLogin_Click(null, null);

            }
        }
    }
}
