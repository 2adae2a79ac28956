/*
 * Login window for the food-store point of sale. It takes an enterprise ID, an operator number and
 * a password, or in fast mode a single account ID and a password, validates them, and signs in on
 * a background thread. A successful sign-in fills the shared SysPara settings and then runs a
 * fixed sequence: branch check, terminal-number check, clock checks, optional data download, stock
 * number, terminal binding and current shift. It then hides this form and opens one of two main
 * sales windows modally. The isFast flag, set by the two mode buttons, decides which fields are
 * used, validated and remembered, and the on-screen keyboard is pointed at whichever text box last
 * got focus.
 */
using System;
using System.Drawing;
using System.Data;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Utility;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using System.Threading;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.Cloud.POS.Transfer.Model;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Pay.WPayNew;
using MILELOR.Cloud.POS.Pub;

namespace MILELOR.Cloud.POS.Food
{
    public partial class FrmLogin : FrmBase
    {
        /// <summary>
        /// Set to true in the constructor.
        /// </summary>
        public static bool ShowForm;
        /// <summary>
        /// Used only by LoadVPay, which initializes payment against the main sales window's handle.
        /// </summary>
        VPayController vPayController = new VPayController();
        BizSysOper bizUserInfo = null;
        BizSysJh sysJh = null;
        /// <summary>
        /// Created in FrmLogin_Load, and Login uses it to read the current shift, so Login must not
        /// run before the form has loaded.
        /// </summary>
        BizDeal bizDeal = null;
        /// <summary>
        /// True in fast-login mode, where txtstoreId holds an account ID and txtUser is hidden. Set
        /// only by lblqtLogin_Click and cleared by lblcomLogin_Click.
        /// </summary>
        bool isFast = false;
        /// <summary>
        /// Re-entry guard for btnLogin_Click. It is cleared just before the login thread starts and
        /// set back only after Login returns, so repeated clicks or Enter presses during a login
        /// are ignored.
        /// </summary>
        bool isbntLogin = true;
        MILELOR.Cloud.POS.BLL.BizSale bizSale = new MILELOR.Cloud.POS.BLL.BizSale();
        /// <summary>
        /// The splash or loading form passed in is hidden only after this form's layout has been
        /// computed.
        /// </summary>
        public FrmLogin(Form frmLoad)
        {
            InitializeComponent();
            SetStyle(
            ControlStyles.AllPaintingInWmPaint |
            ControlStyles.DoubleBuffer |
            ControlStyles.OptimizedDoubleBuffer |
            ControlStyles.ResizeRedraw |
            ControlStyles.Selectable |
            ControlStyles.SupportsTransparentBackColor |
            ControlStyles.UserPaint,
            true);

            ShowForm = true;
            txtstoreId.Select();
            txtstoreId.GotFocus += new EventHandler(txtstoreId_Click);
            txtUser.GotFocus += new EventHandler(txtUser_Click);
            txtpwd.GotFocus += new EventHandler(txtpwd_Click);
            // Centers the panel and the keyboard horizontally on the primary screen; y is an
            // x-coordinate despite its name. With a 1920-pixel-wide screen and both controls 628
            // wide, both land at x = 960 - 314 = 646.
            Rectangle rect = Screen.PrimaryScreen.Bounds;
            int w = rect.Width;
            int x = w / 2 - this.panelMain.Width / 2;
            int y = w / 2 - keyBorad1.Width / 2;
            this.panelMain.Location = new Point(x, this.panelMain.Location.Y);
            this.keyBorad1.Location = new Point(y, this.keyBorad1.Location.Y);
            frmLoad.Hide();
        }

        /// <summary>
        /// Toggles the form between 560 and 300 pixels high at width 663, then recenters it
        /// vertically on the primary screen while keeping its X position.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            Rectangle rect = Screen.PrimaryScreen.Bounds;
            if (this.Height == 560)
            {
                Size = new Size(663, 300);
            }
            else
            {
                Size = new Size(663, 560);
            }
            Location = new Point(this.Location.X, rect.Height / 2 - Height / 2);
        }

        /// <summary>
        /// Hooks FrmLogin_Click to every Bntex inside the number pad panel. It is called once from
        /// FrmLogin_Load, and a second call would add the handler twice so each tap would type
        /// twice.
        /// </summary>
        void RegButton()
        {
            foreach (Control ctrl in this.pnlNumb.Controls)
            {
                if (ctrl is Bntex)
                {
                    ((Bntex)ctrl).Click += new EventHandler(FrmLogin_Click);
                }
            }
        }

        /// <summary>
        /// Sends the button's Tag as keystrokes to the focused control, so the digit goes into
        /// whichever text box has focus. The backspace key's Tag is "del", which becomes a
        /// {BACKSPACE} keystroke instead of literal text.
        /// </summary>
        void FrmLogin_Click(object sender, EventArgs e)
        {
            Bntex bntex = ((Bntex)(sender));
            string val = Utils.ToStringEx(bntex.Tag);
            if (val != "del")
                SendKeys.Send(val);
            else
                SendKeys.Send("{BACKSPACE}");
        }

        /// <summary>
        /// Sets up the fields and layout, creates the business objects, deletes update files,
        /// pre-fills saved IDs and wires the number pad. Any exception is logged and the cursor is
        /// reset regardless.
        /// </summary>
        private void FrmLogin_Load(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                txtpwd.AutoSize = false;
                txtstoreId.AutoSize = false;
                txtUser.AutoSize = false;
                txtpwd.Height = 30;
                txtstoreId.Height = 30;
                txtUser.Height = 30;

                // The size must be set before FromLoation, because centering uses Width and
                // Height. A 783x712 form on a 1920x1080 screen is placed at (568, 184).
                Size = new Size(783, 712);
                FromLoation();
                txtstoreId.Focus();
                keyBorad1.ShowEx();
                labmsg.Text = "";
                keyBorad1.SetTxtBox = txtstoreId;
                bizUserInfo = new BizSysOper();
                txtstoreId.Focus();//焦点
                sysJh = new BizSysJh();
                bizDeal = new BizDeal();
                // Places the panel 50 pixels above vertical center. With a 712-pixel form and a
                // 340-pixel panel, Y = 356 - 170 - 50 = 136.
                panelMain.Location = new Point(panelMain.Location.X, Height / 2 - this.panelMain.Height / 2 - 50);
                BizUpdateApp.DelUpDateFile();
                InitializeData();
                RegButton();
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
        /// Restores the last enterprise ID and operator saved by AddSoftInfo under 1006 and 1007.
        /// Focus then moves forward past each field that is already filled, so the user normally
        /// lands on the password box.
        /// </summary>
        void InitializeData()
        {
            txtstoreId.Text = BizSysParam.GetValue(Utils.ToStringEx(1006));
            txtUser.Text = BizSysParam.GetValue(Utils.ToStringEx(1007));
            txtstoreId.Focus();
            txtstoreId.SelectAll();
            if (!string.IsNullOrWhiteSpace(txtstoreId.Text))
            {
                txtUser.Focus();
                txtUser.SelectAll();
            }

            if (!string.IsNullOrWhiteSpace(txtUser.Text))
            {
                txtpwd.Focus();
                txtpwd.SelectAll();
            }
        }

        /// <summary>
        /// Centers the whole form on the primary screen using its current size.
        /// </summary>
        void FromLoation()
        {
            Rectangle rect = Screen.PrimaryScreen.Bounds;
            int x = rect.Width / 2 - Width / 2;
            int y = rect.Height / 2 - Height / 2;
            this.Location = new Point(x, y);
        }

        /// <summary>
        /// This handler and the next two are attached to GotFocus, not Click, so tabbing or Enter
        /// navigation also points the on-screen keyboard at the newly focused box.
        /// </summary>
        void txtstoreId_Click(object sender, EventArgs e)
        {
            keyBorad1.SetTxtBox = txtstoreId;
        }

        void txtUser_Click(object sender, EventArgs e)
        {
            keyBorad1.SetTxtBox = txtUser;
        }

        void txtpwd_Click(object sender, EventArgs e)
        {
            keyBorad1.SetTxtBox = txtpwd;
        }

        /// <summary>
        /// Runs on every click and on Enter in the password box. It validates on the UI thread and
        /// then starts Login on a separate thread.
        /// </summary>
        private void btnLogin_Click(object sender, EventArgs e)
        {
            // The trade type is set before the re-entry guard, so it is applied even on ignored
            // clicks.
            SysPara.Trade = Model.PosTrade.FoodStore;//美食
            if (!isbntLogin) return;
            string msg = string.Empty;
            labmsg.Text = string.Empty;
            try
            {
                // A non-empty result means a field is missing. validate has already moved focus to
                // that field, and the message is shown as returned, digit prefix included.
                msg = validate();
                if (!string.IsNullOrWhiteSpace(msg))
                {
                    labmsg.Text = msg;
                    return;
                }                
                picWait.Visible = true;
                isbntLogin = false;
                // Login opens dialogs and forms, so the thread is STA, as WinForms dialogs
                // require. IsBackground keeps it from holding the process open if the application
                // exits.
                System.Threading.Thread loginThread =
                new System.Threading.Thread(() =>
                {
                    Login();
                    isbntLogin = true;
                });
                loginThread.IsBackground = true;
                loginThread.SetApartmentState(System.Threading.ApartmentState.STA);
                loginThread.Start();
                
            }
            catch (Exception ex)
            {
                labmsg.Text = "网络无法连接";
                Log.WriteLog(typeof(FrmLogin), ex);
            }
            finally
            {
                // Runs in finally, so the print service is started on every click, including
                // clicks that fail validation or are ignored.
                StartPrint();
            }
        }

        /// <summary>
        /// Performs the sign-in and every post-login check in sequence. Each failing check shows a
        /// message and returns, leaving this form visible. Only when all checks pass does it open
        /// the main window on the UI thread.
        /// </summary>
        void Login()
        {
            try
            {
                int? nId;
                string msg = string.Empty;
                Cursor = Cursors.WaitCursor;
                var id = txtstoreId.Text.Trim();

                UserInfo loginInfo = new UserInfo();
                loginInfo.sUserPwd = txtpwd.Text;
                loginInfo.sIsfast = isFast ? "1" : "0";
                // In fast mode the account ID is sent as the user ID with no enterprise number. In
                // normal mode the enterprise ID must parse as an int; for example, "12a" makes
                // int.Parse throw, a message is shown, and the login stops.
                if (isFast)
                {
                    loginInfo.sUserId = txtstoreId.Text.Trim();
                }
                else
                {
                    loginInfo.sUserId = txtUser.Text;
                    try { nId = int.Parse(id); }
                    catch
                    { ShowMsg("企业ID不正确", false); return; }

                    loginInfo.iSoftid = nId;
                }
                BizSysOper bizSysOper = new BizSysOper();
                Log.WriteDebug("开始登录...");
                ShowMsg("开始登录...", true);
                LoginUserResult result = bizSysOper.Login(loginInfo);
                if (result.bResult)
                {
                    // These values are copied into the shared SysPara state on success. Every
                    // later step and the main window read them from there.
                    SysPara.softid = result.softid;
                    SysPara.operId = result.operid;
                    SysPara.operName = BizSysOper.GetSaleManName(SysPara.operId);
                    SysPara.Key = result.sKey;
                    SysPara.BranchNo = result.sBranch_no;
                    SysPara.sGrant = result.sGrant;
                    SysPara.sGrantValue = result.sGrantValue;
                    SysPara.Pwd = loginInfo.sUserPwd;
                    // The value under parameter 1014 is parsed as a date by the clock checks
                    // below. If it is empty, those checks are skipped.
                    string lastLogionTime = BizSysParam.GetValue("1014");
                    string localBranchNo = BizSysParam.GetValue(Utils.ToStringEx(1015));
                    // When this option is on, the local clock is set to the server time returned
                    // by the login, before any date comparison is made.
                    if ((SysPara.Instance.setupOpSet.IsAutoSetLocalTime))
                    {
                        DateTime dt = Convert.ToDateTime(result.dSerTime);
                        DateTimeEx.UpdateLocalDateTime(dt);
                    }

                    // AddSoftInfo saves the branch number under 1015 after each successful login,
                    // so from then on an operator from a different branch is refused on this
                    // machine.
                    if (!string.IsNullOrWhiteSpace(localBranchNo))
                    {
                        if (result.sBranch_no != localBranchNo)
                        {
                            MessageBoxEx.Show(this, string.Format("收银员属于{0}机构操作员，不允许登录到[{1}]机构销售!", result.sBranch_no, localBranchNo), "", false);
                            ShowMsg("");
                            return;
                        }
                    }
                    // Login cannot continue without a local terminal number. GetLocalJh may itself
                    // open the terminal selection dialog.
                    if (!GetLocalJh())
                    {
                        picWait.Visible = false;
                        MessageBoxEx.Show(this, "未设置机号，请设置好机号再试", "", false);
                        return;
                    }

                    // TimeSpan.Days truncates toward zero, so these tests count whole days only. A
                    // stored time 20 days in the past gives Days = 20 and prompts the user. A
                    // stored time at least one full day in the future gives Days < 0 and the login
                    // is refused.
                    if (!string.IsNullOrEmpty(lastLogionTime))
                    {
                        DateTime dt = Convert.ToDateTime(lastLogionTime);
                        if ((DateTime.Now - dt).Days < 0)
                        {
                            MessageBoxEx.Show(this, "您电脑日期不正确,请修改您电脑时间！！", "", false);
                            picWait.Visible = false;
                            ShowMsg("您电脑日期不正确!");
                            return;
                        }
                        if ((DateTime.Now - dt).Days > 15)
                        {
                            DialogResult dr = MessageBoxEx.Show(this, "您电脑日期与服务器的时间大15天！是否继续？", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, false);
                            if (dr == DialogResult.Yes)
                            { }
                            else
                            {
                                picWait.Visible = false;
                                ShowMsg("");
                                return;
                            }
                        }

                        if ((dt - DateTime.Now).Days > 2)
                        {
                            DialogResult dr = MessageBoxEx.Show(this, "服务器与您电脑日期的时间大2天！是否继续？", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, false);
                            if (dr == DialogResult.Yes)
                            { }
                            else
                            {
                                picWait.Visible = false;
                                ShowMsg("");
                                return;
                            }
                        }
                    }
                    // Deletes sale backup data before any download or shift handling.
                    bizSale.DelSaleBak();
                    // The whole download block runs only when SysPara.Net is true, so an offline
                    // login skips it.
                    if (SysPara.Net)
                    {
                        BizDownData bizDownData = new BizDownData();
                        ShowMsg("获取下载数据", true);
                        MILELOR.Cloud.POS.Transfer.Model.Result rlt3 = bizDownData.IsDownData(SysPara.svrAddr, SysPara.Key, SysPara.BranchNo, Utils.ToStringEx(SysPara.softid));
                        if (rlt3.bResult)
                        {
                            // When the server answers 2005 and parameter 1005 holds a value, the
                            // local database is cleared and the terminal registration removed. Jh
                            // is then set to "-1", which is the value the CheckJh failure branch
                            // below tests to show the 'assign a terminal number' prompt.
                            if (Utils.ToStringEx(rlt3.oResult) == Utils.ToStringEx(2005))
                            {
                                string csjyrq = BizSysParam.GetValue("1005");
                                if (!string.IsNullOrEmpty(csjyrq))
                                {
                                    ShowMsg("正在开业清库...", true);
                                    BizSystem.ClearDb("开业清库");
                                    BizSysOper.DelRegJhTerminal();
                                    SysPara.Jh = Utils.ToStringEx(-1);
                                }
                            }
                            // The download dialog runs modally on this worker thread. A No result
                            // ends the login, and any other result continues.
                            Pub.FrmDownData frmDown = new MILELOR.Cloud.POS.Pub.FrmDownData();
                            DialogResult dlt = frmDown.ShowDialog();
                            if (dlt == DialogResult.No)
                            {
                                ShowMsg("");
                                return;
                            }

                        }
                        else if (rlt3.sErrCode == Utils.ToStringEx(4006) || rlt3.sErrCode == Utils.ToStringEx(4007))
                        {
                            MessageBoxEx.Show(this, "您网络无法连接，正使用离线操作", "", false);

                        }
                        ShowMsg("", true);
                    }

                    // The IDs and branch are saved here, after the branch, terminal and clock
                    // checks but before the stock and shift checks. A login refused after this
                    // point still updates the remembered values.
                    AddSoftInfo();
                    BizLog.AddLog(new pos_log { oper_type = Utils.ToStringEx(29), oper_txt = "用户登录" + txtUser.Text });
                    // The check that follows reads SysPara.StockNo, and an empty value stops the
                    // login.
                    BizCommon.GetStockNo();
                    if (string.IsNullOrEmpty(SysPara.StockNo))
                    {
                        picWait.Visible = false;
                        Log.WriteDebug("仓库编号没有获取,不能登录!");
                        MessageBoxEx.Show(this, "仓库编号没有获取", "", false);
                        return;
                    }
                    if (SysPara.Net)
                    {
                        GetMaxSheetNo();
                    }

                    // If the binding check fails, the terminal selection dialog is shown. An OK
                    // result lets the login continue without checking the binding again.
                    if (!CheckJh())
                    {
                        if (SysPara.Jh == "-1")
                            MessageBoxEx.Show(this, "请分配机号", "", false);
                        else
                            MessageBoxEx.Show(this, string.Format("[{0}]机号被占用/解除绑定，请重新分配机号", SysPara.Jh), "", false);
                        FrmSelJH frm = new FrmSelJH();
                        if (frm.ShowDialog() != DialogResult.OK)
                        {
                            picWait.Visible = false;
                            MessageBoxEx.Show(this, "请重新分配机号！", "", false);
                            return;
                        }


                    }

                    // An open shift must belong to the operator logging in, or the login is
                    // refused until it is closed. With no open shift, an operator authorized for
                    // "A3" is shown FrmDealNow, marshalled to the UI thread when called from a
                    // background thread.
                    Log.WriteDebug("获取当班信息");
                    SysPara.DealNo = bizDeal.GetDealNo();
                    if (!string.IsNullOrWhiteSpace(SysPara.DealNo))
                    {
                        Model.pos_deal posdeal = bizDeal.GetDealNow(SysPara.softid, SysPara.DealNo);
                        if (posdeal.oper_id != SysPara.operId)
                        {
                            MessageBoxEx.Show(this,
                                string.Format(
                                "操作员[{0}]还未交班，必须交班以后才允许登录", posdeal.oper_id), "", false);
                           picWait.Visible = false;
                            return;
                        }
                    }
                    else
                    {
                        bool authret = AuthOper.Authorized("A3");
                        if (InvokeRequired)
                        {
                            this.Invoke(new System.Threading.ThreadStart(() =>
                            {
                                if (authret)
                                {
                                    MILELOR.Cloud.POS.Pub.FrmDealNow fDealNow = new MILELOR.Cloud.POS.Pub.FrmDealNow();
                                    fDealNow.ShowDialog();
                                }
                            }));

                        }
                        else
                        {
                            if (authret)
                            {
                                MILELOR.Cloud.POS.Pub.FrmDealNow fDealNow = new MILELOR.Cloud.POS.Pub.FrmDealNow();
                                fDealNow.ShowDialog();
                            }
                        }
                    }

                    bizSysOper.UploadLogPosver();
                    // The main window is created and shown on the UI thread. Because ShowDialog
                    // blocks inside Invoke, this worker thread waits, and isbntLogin stays false
                    // until the main window closes. Reading Handle creates the window handle that
                    // LoadVPay needs before the form is shown. PosMainStyle 0 selects FrmMainFood,
                    // and any other value selects FrmMainMilkTea.
                    this.Invoke(new System.Threading.ThreadStart(() =>
                    {
                        Hide();
                        int mainStyle=SysPara.Instance.setupOpSet.PosMainStyle;
                        if (mainStyle == 0)
                        {
                            var frmMain = new FrmMainFood();
                            LoadVPay(frmMain.Handle);
                            frmMain.TopLevel = true;
                            frmMain.ShowDialog();
                        }
                        else {
                            var frmMian = new MILELOR.Cloud.POS.Food.FrmMainMilkTea();
                            LoadVPay(frmMian.Handle);
                            frmMian.TopLevel = true;
                            frmMian.ShowDialog();
                        }

                    }));

                }
                else
                {
                    // Failure path. Error code 1005 shows the server message alone, while any
                    // other code has the code appended.
                    picWait.Visible = false;
                    string sErrCode = result.sErrCode;
                    picWait.Visible = false;
                    if (sErrCode == "1005")//服务器没有连接
                    {
                        ShowMsg(result.errMsg, false);
                    }
                    else
                    {
                        ShowMsg(result.errMsg + ",错误代码:" + sErrCode, false);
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
                // Always logged and the cursor reset, whether the login succeeded, was refused or
                // threw an exception.
                Log.WriteDebug("登录完成.....");
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Initializes the payment component against the given window and software ID, then stores
        /// the visibility flags and the library index it reports in SysPara. Last, it passes the
        /// stored pay settings to the payment layer.
        /// </summary>
        void LoadVPay(IntPtr handle)
        {
            this.vPayController.ShieldInitialize(handle, Utils.ToStringEx(SysPara.softid), "34");
            string vpay_lib_index = string.Empty;
            SysPara.IsVisibleSFZF = this.vPayController.IsSFZFVisible("34", ref vpay_lib_index);
            SysPara.vpay_lib = vpay_lib_index;
            SysPara.IsFastPay = this.vPayController.IsScanfastVisible("34");
            MILELOR.Cloud.POS.Pub.Common.ParamHelper.SetParamForVPay(BizPay.GetPayInfo());
        }

        /// <summary>
        /// The terminal number is stored per branch under "1004" followed by the branch number; for
        /// branch "001" the key is "1004001". If it is empty, the selection dialog opens and
        /// SysPara.Jh is checked again afterwards, so the method succeeds only if a value is there
        /// then. Exceptions are logged and return false.
        /// </summary>
        bool GetLocalJh()
        {
            bool ret = false;
            try
            {
                SysPara.Jh = Utils.ToStringEx(BizSysParam.GetValue("1004" + SysPara.BranchNo));
                if (string.IsNullOrWhiteSpace(SysPara.Jh))
                {
                    MessageBoxEx.Show(this,
                        "本地机号为空，请给前台分配机号！", "", false);
                    FrmSelJH frm = new FrmSelJH();
                    frm.ShowDialog();
                }
                if (string.IsNullOrWhiteSpace(SysPara.Jh))
                    ret = false;
                else
                    ret = true;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmLogin), ex);

            }
            return ret;
        }

        /// <summary>
        /// Offline, the binding is always accepted. Online, it compares the locally registered
        /// terminal with the server's terminal for this software ID, branch and number. If nothing
        /// is registered locally, it registers the server value and returns that call's result.
        /// Exceptions are logged and return false.
        /// </summary>
        bool CheckJh()
        {
            bool ret = false;
            try
            {
                BizSysJh bizSysJh = new BizSysJh();
                if (SysPara.Net)
                {
                    string terminal = string.Empty;
                    terminal = BizSysOper.GetRegJhTerminal();
                    string net_terminal = bizSysJh.GetJhTerminal(SysPara.softid, SysPara.BranchNo, SysPara.Jh);
                    if (string.IsNullOrWhiteSpace(terminal))
                    {
                        ret = BizSysOper.AddRegInfo(net_terminal);
                    }
                    else
                    {
                        if (terminal == net_terminal)
                            ret = true;
                    }
                }
                else
                    ret = true;


            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmLogin), ex);

            }
            return ret;
        }

        /// <summary>
        ///保存企业id和操作员id
        /// </summary>
        void AddSoftInfo()
        {
            // Normal mode saves under 1006 and 1007, which InitializeData and lblcomLogin_Click
            // read back. Fast mode saves only under 1008, which lblqtLogin_Click reads back.
            if (!isFast)
            {
                BizSysParam.SaveValue(new Sys_systemParam { is_disp = "1", sys_value = this.txtstoreId.Text, sys_id = Utils.ToStringEx(1006) });
                BizSysParam.SaveValue(new Sys_systemParam { is_disp = "1", sys_value = this.txtUser.Text, sys_id = Utils.ToStringEx(1007) });
            }
            else
            {
                BizSysParam.SaveValue(new Sys_systemParam { is_disp = "1", sys_value = this.txtstoreId.Text, sys_id = Utils.ToStringEx(1008) });
            }
            // The branch number is saved in both modes, and it is what the branch check in Login
            // compares against on the next login.
            BizSysParam.SaveValue(new Sys_systemParam { is_disp = "1", softid = SysPara.softid, sys_value = SysPara.BranchNo, sys_id = Utils.ToStringEx(1015) });
        }

        /// <summary>
        /// Called only when online. It shows progress and fetches the highest sheet number.
        /// </summary>
        void GetMaxSheetNo()
        {
            Log.WriteDebug("获取最大单号...");
            ShowMsg("获取最大单号...", true);
            BizSysOper.GetMaxSheetNo();

        }

        /// <summary>
        /// Returns the message for the first empty field in screen order and moves focus to that
        /// field. An empty string means the input is valid. The operator field is checked only in
        /// normal mode, because fast mode hides it.
        /// </summary>
        string validate()
        {
            string errMsg = string.Empty;
            if (string.IsNullOrWhiteSpace(txtstoreId.Text))
            {
                errMsg = "0:请输入企业Id";
                txtstoreId.Focus();
                return errMsg;
            }

            if (!isFast)
            {
                if (string.IsNullOrWhiteSpace(txtUser.Text))
                {
                    errMsg = "1:请输入用户名称";
                    txtUser.Focus();
                    return errMsg;
                }
            }

            if (string.IsNullOrWhiteSpace(txtpwd.Text))
            {
                errMsg = "2:请输入密码";
                txtpwd.Focus();
                return errMsg;
            }

            return errMsg;
        }

        /// <summary>
        /// Wired to the form's KeyDown event but does nothing.
        /// </summary>
        private void FrmLogin_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Opens the numeric keyboard form non-modally, owned by this form and targeting the
        /// enterprise ID box.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            FrmNumKeyBoard frm = new FrmNumKeyBoard(this.txtstoreId);
            frm.Show(this);
        }

        /// <summary>
        /// Hides this form and blocks until the given form closes.
        /// </summary>
        private void FrmLogin_ShowFrm(Form frm)
        {
            Hide();
            frm.ShowDialog();
        }

        /// <summary>
        /// Opens the full keyboard form non-modally, owned by this form and targeting the operator
        /// box.
        /// </summary>
        private void button3_Click_1(object sender, EventArgs e)
        {
            FrmKeyboard frm = new FrmKeyboard(this.txtUser);
            frm.Show(this);
        }

        /// <summary>
        /// Switches to fast login and reloads the saved account under 1008, replacing whatever was
        /// typed. Focus skips to the password when an account is already saved.
        /// </summary>
        private void lblqtLogin_Click(object sender, EventArgs e)
        {
            //快速登录
            lblqtLogin.BackColor = Color.FromArgb(247, 120, 30);
            lblqtLogin.ButtonLostColor = Color.FromArgb(247, 120, 30);
            lblcomLogin.BackColor = Color.Transparent;
            lblcomLogin.ButtonLostColor = Color.Transparent;

            lblqtLogin.ForeColor = Color.White;
            lblcomLogin.ForeColor = Color.Black;
            isFast = true;
            txtstoreId.HintText = "请输入QQ、手机号、邮箱";
            lblUser.Text = "账号ID";
            this.txtUser.Visible = false;
            lblOperId.Visible = false;
            // Raised from the designer's 6 so the box can hold an account ID rather than an
            // enterprise number.
            this.txtstoreId.MaxLength = 60;
            txtpwd.HintText = "请输入操作员密码";
            txtstoreId.Text = BizSysParam.GetValue(Utils.ToStringEx(1008));
            txtstoreId.Focus();
            txtstoreId.SelectAll();
            if (!string.IsNullOrWhiteSpace(txtstoreId.Text))
            {
                txtpwd.Focus();
                txtpwd.SelectAll();
            }

        }

        /// <summary>
        /// Switches back to normal login and restores the labels, hints and 6-character limit. It
        /// reloads the saved enterprise ID and operator, replacing typed input, and advances focus
        /// past each filled field.
        /// </summary>
        private void lblcomLogin_Click(object sender, EventArgs e)
        {
            //普通登录
            lblcomLogin.BackColor = Color.FromArgb(247, 120, 30);
            lblcomLogin.ButtonLostColor = Color.FromArgb(247, 120, 30);
            lblqtLogin.BackColor = Color.Transparent;
            lblqtLogin.ButtonLostColor = Color.Transparent;
            lblqtLogin.ForeColor = Color.Black;
            lblcomLogin.ForeColor = Color.White;
            isFast = false;
            txtUser.Visible = true;
            lblOperId.Visible = true;
            lblUser.Text = "企业ID";
            lblOperId.Text = "操作员";
            txtstoreId.HintText = "请输入企业ID";
            txtUser.HintText = "请输入操作员编号";
            txtpwd.HintText = "请输入操作员密码";
            this.txtstoreId.MaxLength = 6;
            txtstoreId.Text = BizSysParam.GetValue(Utils.ToStringEx(1006));
            txtUser.Text = BizSysParam.GetValue(Utils.ToStringEx(1007));
            txtstoreId.Focus();
            txtstoreId.SelectAll();
            if (!string.IsNullOrWhiteSpace(txtstoreId.Text))
            {
                txtUser.Focus();
                txtUser.SelectAll();
            }

            if (!string.IsNullOrWhiteSpace(txtUser.Text))
            {
                txtpwd.Focus();
                txtpwd.SelectAll();
            }

        }

        /// <summary>
        /// Ends the message loop directly, without the extra exit call that KeyEsc makes.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        /// <summary>
        /// Marshals the update onto the label's UI thread, so Login can call it from its worker
        /// thread. Leaving picEn at its default hides the waiting picture. Exceptions, for example
        /// from a label whose handle does not exist, are logged and ignored.
        /// </summary>
        void ShowMsg(string msg, bool picEn = false)
        {
            try
            {
                labmsg.Invoke(new System.Threading.ThreadStart(() =>
                {
                    labmsg.Text = msg;
                    picWait.Visible = picEn;
                }));
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmLogin), ex);
            }
        }

        /// <summary>
        /// Toggles the on-screen keyboard. Hiding it recenters the panel. Showing it places the
        /// keyboard under the panel, shifting the panel up when both would overflow the screen.
        /// With a 243 keyboard, a 340 panel and Y 136, the total is 729; on a 600-high screen the
        /// panel moves up 129 to Y 7 and the keyboard goes to 357, and on a 1080-high screen the
        /// keyboard goes to 506.
        /// </summary>
        private void bntex1_Click(object sender, EventArgs e)
        {
            if (keyBorad1.Visible == true)
            {
                this.keyBorad1.Visible = false;

                panelMain.Location = new Point(panelMain.Location.X, Height / 2 - this.panelMain.Height / 2 - 50);
            }
            else
            {
                keyBorad1.Visible = true;
                int maxHeight = keyBorad1.Height + panelMain.Height + this.panelMain.Location.Y + 10;
                if (maxHeight > Screen.PrimaryScreen.Bounds.Height)
                {
                    int c = maxHeight - Screen.PrimaryScreen.Bounds.Height;
                    panelMain.Location = new Point(panelMain.Location.X, panelMain.Location.Y - c);
                    keyBorad1.Location = new Point(keyBorad1.Location.X, panelMain.Location.Y + panelMain.Height + 10);
                }
                else
                {
                    keyBorad1.Location = new Point(keyBorad1.Location.X, panelMain.Location.Y + panelMain.Height + 30);

                }
            }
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

        private void btnClose_Click_1(object sender, EventArgs e)
        {
            KeyEsc();
        }

        /// <summary>
        /// If any barcode, label or new-label print option is on and the print helper process is
        /// not running, it starts the helper from the Print folder beside the executable, but only
        /// when that file exists. Any failure is logged, and the login still goes ahead.
        /// </summary>
        void StartPrint()
        {
            string str = string.Empty;
            try
            {
                bool print_barprint = MILELOR.Cloud.POS.Model.SysPara.Instance.setupPrintSet.IsBarPrint;
                bool print_labflg = MILELOR.Cloud.POS.Model.SysPara.Instance.setupPrintSet.IsLabPrint;
                bool food_newlabelprint = MILELOR.Cloud.POS.Model.SysPara.Instance.setupFoodSet.IsLabelNewPrint;
                if (print_barprint || print_labflg || food_newlabelprint)
                {
                    if (!UtilityHandler.ExistPro("bwWebDriveSrv"))
                    {
                        str = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Print", "bwWebDriveSrv.exe");
                        if (File.Exists(str))
                            System.Diagnostics.Process.Start(str);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmLogin), ex);
            }
        }

        /// <summary>
        /// Enter moves to the operator box in normal mode, or straight to the password in fast
        /// mode, where the operator box is hidden.
        /// </summary>
        private void txtstoreId_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Return)
            {
                if (!isFast)
                {
                    txtUser.Focus();
                    txtUser.SelectAll();
                }
                else
                {

                    txtpwd.Focus();
                    txtpwd.SelectAll();
                }

            }
        }

        private void txtUser_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Return)
            {
                txtpwd.Focus();
                txtpwd.SelectAll();
            }
        }

        /// <summary>
        /// Enter submits the form. Passing null is fine because btnLogin_Click does not use its
        /// arguments.
        /// </summary>
        private void txtpwd_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Return)
            {
                btnLogin_Click(null, null);
            }
        }
    }


}
