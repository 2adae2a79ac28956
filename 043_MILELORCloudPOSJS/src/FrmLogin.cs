/*
 * Drives the login screen of the POS client, then hands control to the main sales form. The
 * constructor and Load size and center the form, restore the saved enterprise ID and operator, and
 * hook the on-screen keypad. The keypad turns clicks into keystrokes for whichever box has focus.
 * btnLogin_Click checks the fields and runs Login on a background STA thread. Login authenticates
 * through BizSysOper, then checks the branch, terminal number, clock, data download, stock number
 * and open shift, writing results into the shared SysPara statics. Finally it marshals back to the
 * UI thread and opens FrmMainFood or FrmMainMilkTea modally. Two tab buttons switch isFast between
 * normal login (enterprise ID + operator + password) and fast login (account + password), and that
 * flag changes validation, the Login request and what AddSoftInfo saves.
 */
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pay.WPayNew;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.ShopMall;
using MILELOR.Utility;
using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.JS
{
    public partial class FrmLogin : FrmBase
    {
        /// <summary>
        /// Static flag that the constructor sets back to true every time a login form is built.
        /// </summary>
        public static bool ShowForm = true;

        /// <summary>
        /// Takes the startup form so it can be hidden once this form has been built.
        /// </summary>
        public FrmLogin(Form frmLoad)
        {
            InitializeComponent();


            // Double buffering plus AllPaintingInWmPaint cuts flicker when the stretched
            // background images repaint. SupportsTransparentBackColor lets the transparent panels
            // and buttons show the form background.
            SetStyle(ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.Selectable, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.UserPaint, true);
            ShowForm = true;

            // The GotFocus hooks point at handlers with empty bodies, so focusing a box runs no
            // extra code.
            txtstoreId.Select();
            this.txtstoreId.GotFocus += this.txtstoreId_Click;
            this.txtUser.GotFocus += this.txtUser_Click;
            this.txtpwd.GotFocus += this.txtpwd_Click;

            // Centers panelMain horizontally on the primary screen and keeps its designer Y.
            // Example: screen 1920 wide, panel 628 wide gives 960 - 314 = 646.
            Rectangle rectScreen = Screen.PrimaryScreen.Bounds;
            int x = rectScreen.Width;
            int xPoint = x / 2 - this.panelMain.Width / 2;
            this.panelMain.Location = new Point(xPoint, this.panelMain.Location.Y);

            // The startup form is hidden here, not closed, so it stays alive while this form runs.
            frmLoad.Hide();
        }
        /// <summary>
        /// Created with the form and initialized in LoadVPay with the handle of the main sales
        /// form.
        /// </summary>
        private MILELOR.Cloud.POS.Pay.WPayNew.VPayController vPayController = new MILELOR.Cloud.POS.Pay.WPayNew.VPayController();
        /// <summary>
        /// Toggles the form between 663x560 and 663x300, then recenters it vertically. Example: on
        /// a 1080-high screen, going to height 300 gives Y = 540 - 150 = 390.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            Rectangle rectScreen = Screen.PrimaryScreen.Bounds;
            if (this.Height == 560)
            {
                this.Size = new Size(663, 300);
            }
            else
            {
                this.Size = new Size(663, 560);
            }
            this.Location = new Point(this.Location.X, rectScreen.Height / 2 - this.Height / 2);
        }




        //注册事件
        private void RegButton()
        {
            // Only Bntex children of pnlNumb get the handler, which covers the ten digit keys and
            // the backspace key. Load calls this once, so every call would add another
            // subscription and each click would send its key again.
            foreach (System.Windows.Forms.Control c in pnlNumb.Controls)
            {
                if (c is Bntex)
                {
                    (c as Bntex).Click += FrmLogin_Click;
                }
            }
        }
        /// <summary>
        /// Sends the clicked key's Tag to whatever control has focus. Because the keypad buttons
        /// have TabStop false, focus stays in the text box the user was typing in.
        /// </summary>
        private void FrmLogin_Click(object sender, EventArgs e)
        {
            // Tags are "0" to "9" or "del". Digits go through SendKeys as literal text, and "del"
            // becomes the {BACKSPACE} key code.
            string s = Utils.ToStringEx(((MILELOR.Cloud.POS.ControlEx.Bntex)sender).Tag);

            if (s != "del")
                SendKeys.Send(s);
            else
                SendKeys.Send("{BACKSPACE}");

        }

        #region 属性
        /// <summary>
        /// Assigned in Load. Login declares its own local of the same name and uses that one
        /// instead.
        /// </summary>
        private MILELOR.Cloud.POS.BLL.BizSysOper bizUserInfo = null;
        private MILELOR.Cloud.POS.BLL.BizSysJh sysJh = null;
        /// <summary>
        /// Assigned in Load. Login uses it to read the current shift number and shift record.
        /// </summary>
        private MILELOR.Cloud.POS.BLL.BizDeal bizDeal = null;
        /// <summary>
        /// 是否快捷登录
        /// </summary>
        private bool isFast = false;

        /// <summary>
        /// 登录按钮
        /// </summary>
        private bool isbntLogin = true;
        /// <summary>
        /// Login calls DelSaleBak on it after the clock checks and before any data download.
        /// </summary>
        private MILELOR.Cloud.POS.BLL.BizSale bizSale = new MILELOR.Cloud.POS.BLL.BizSale();
        #endregion 属性

        /// <summary>
        /// Load errors are logged and not rethrown, so the form still shows with whatever state was
        /// reached. The wait cursor is always restored in finally.
        /// </summary>
        private void FrmLogin_Load(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            try
            {
                // TextBoxEx heights are set to 30 only after AutoSize is turned off. While
                // AutoSize is on, a single-line text box keeps the height its font dictates.
                this.txtpwd.AutoSize = false;
                this.txtstoreId.AutoSize = false;
                this.txtUser.AutoSize = false;
                this.txtpwd.Height = 30;
                this.txtstoreId.Height = 30;
                this.txtUser.Height = 30;

                // FromLoation uses this size to center the form. Example: 783x712 on a 1920x1080
                // screen lands at (569, 184).
                this.Size = new Size(783, 712);
                FromLoation();
                this.txtstoreId.Focus();
                labmsg.Text = "";

                bizUserInfo = new MILELOR.Cloud.POS.BLL.BizSysOper();
                this.txtstoreId.Focus();
                sysJh = new MILELOR.Cloud.POS.BLL.BizSysJh();

                bizDeal = new MILELOR.Cloud.POS.BLL.BizDeal();
                // Vertically centers panelMain, then lifts it 50 pixels. Example: form height 712,
                // panel 340 gives 356 - 170 - 50 = 136.
                panelMain.Location = new Point(panelMain.Location.X, this.Height / 2 - panelMain.Height / 2 - 50);

                MILELOR.Cloud.POS.BLL.BizUpdateApp.DelUpDateFile();

                // InitializeData restores the saved fields and focus first, and RegButton then
                // wires the keypad.
                InitializeData();
                RegButton();
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(FrmLogin), ex);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }


        /// <summary>
        /// Loads the saved enterprise ID (E1006) and operator (E1007), which AddSoftInfo writes
        /// after a normal login. Focus then moves to the first empty box. Example: both saved means
        /// focus ends in txtpwd. Only the ID saved means focus ends in txtUser.
        /// </summary>
        private void InitializeData()
        {
            this.txtstoreId.Text = MILELOR.Cloud.POS.BLL.BizSysParam.GetValue(Utils.ToStringEx((int)Sys_systemEnum.E1006));
            this.txtUser.Text = MILELOR.Cloud.POS.BLL.BizSysParam.GetValue(Utils.ToStringEx((int)Sys_systemEnum.E1007));

            this.txtstoreId.Focus();
            this.txtstoreId.SelectAll();
            if (!string.IsNullOrWhiteSpace(txtstoreId.Text))
            {
                this.txtUser.Focus();
                this.txtUser.SelectAll();
            }
            if (!string.IsNullOrWhiteSpace(txtUser.Text))
            {
                this.txtpwd.Focus();
                this.txtpwd.SelectAll();
            }
        }
        /// <summary>
        /// Centers the whole form on the primary screen using its current Width and Height.
        /// </summary>
        private void FromLoation()
        {
            Rectangle rectScreen = Screen.PrimaryScreen.Bounds;
            int x = rectScreen.Width / 2 - this.Width / 2;
            int y = rectScreen.Height / 2 - this.Height / 2;
            this.Location = new Point(x, y);


        }

        private void txtstoreId_Click(object sender, EventArgs e)
        {

        }
        private void txtUser_Click(object sender, EventArgs e)
        {


        }
        private void txtpwd_Click(object sender, EventArgs e)
        {


        }
        /// <summary>
        /// SysPara.Trade is set before the guard, so it is reset even when a login is already
        /// running.
        /// </summary>
        private void btnLogin_Click(object sender, EventArgs e)
        {
            SysPara.Trade = PosTrade.快餐;
            // isbntLogin is false while a Login thread runs, so repeated clicks or Enter presses
            // start only one thread.
            if (!isbntLogin)
                return;
            string strMsg = string.Empty;
            this.labmsg.Text = string.Empty;

            try
            {
                // validate returns the first missing field's message and focuses that box. An
                // empty string means all required fields are filled.
                strMsg = validate();
                if (!string.IsNullOrWhiteSpace(strMsg))
                {
                    this.labmsg.Text = strMsg;
                    return;
                }

                this.picWait.Visible = true;
                this.isbntLogin = false;
                // isbntLogin is reset only after Login returns on every path. Login blocks on the
                // main form through Invoke, so the flag stays false until the main form closes.
                Thread objThrd = new Thread(new ThreadStart(() =>
                {
                    Login();
                    isbntLogin = true;
                }));
                objThrd.IsBackground = true;
                // STA is set because Login opens forms and message boxes (FrmDownData, FrmSelJH,
                // MessageBoxEx) on this thread.
                objThrd.SetApartmentState(ApartmentState.STA);
                objThrd.Start();
            }
            catch (Exception ex)
            {
                labmsg.Text = "网络无法连接";
                MILELOR.Utility.Log.WriteLog(typeof(FrmLogin), ex);
            }
            finally
            {
                // Runs whenever the guard was passed, including when validation fails, so the
                // print service may be started before any login succeeds.
                StartPrint();
            }
        }

        /// <summary>
        /// Runs on the worker thread and returns early at each failed check. Each early return
        /// leaves the form open for another try. Status text goes through ShowMsg, which marshals
        /// to the UI thread.
        /// </summary>
        private void Login()
        {
            try
            {
                string resultCode = string.Empty;
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                string strMch_id = txtstoreId.Text.Trim();

                UserInfo userInfo = new UserInfo();
                userInfo.sUserPwd = txtpwd.Text;
                // The server request carries the mode as "1" for fast and "0" for normal.
                userInfo.sIsfast = isFast ? "1" : "0";
                // 快捷登录 直接用账号登录
                if (isFast)
                {
                    // In fast mode the store box holds the account name, so it becomes the user ID
                    // and no iSoftid is sent.
                    userInfo.sUserId = txtstoreId.Text.Trim();
                }
                else
                {
                    userInfo.sUserId = txtUser.Text;
                    int? mch_Id = null;
                    try
                    {
                        // Convert.ToInt32 throws on non-numeric text or values outside the int
                        // range. Example: "12a" fails and shows the error. MaxLength 6 limits only
                        // typed length.
                        mch_Id = Convert.ToInt32(strMch_id);
                    }
                    catch
                    {
                        ShowMsg("企业ID不正确", false);
                        return;
                    }

                    userInfo.iSoftid = mch_Id;
                }

                BizSysOper bizUserInfo = new BizSysOper();
                MILELOR.Utility.Log.WriteDebug("开始登录...");
                ShowMsg("开始登录...", true);
                LoginUserResult loginResult = bizUserInfo.Login(userInfo);
                if (loginResult.bResult)
                {
                    // These SysPara statics are the shared login state read by the later checks in
                    // this method and by the main forms.
                    SysPara.softid = loginResult.softid;
                    SysPara.operId = loginResult.operid;
                    SysPara.operName = BizSysOper.GetSaleManName(SysPara.operId);
                    SysPara.Key = loginResult.sKey;
                    SysPara.BranchNo = loginResult.sBranch_no;
                    SysPara.sGrant = loginResult.sGrant;
                    SysPara.sGrantValue = loginResult.sGrantValue;
                    SysPara.Pwd = userInfo.sUserPwd;

                    // 限制收银员登录门店
                    string localDate = BizSysParam.GetValue("1014");
                    // AddSoftInfo saves the logged-in branch under E1015 on each successful login.
                    // From then on, only operators whose sBranch_no equals that saved value pass
                    // this check.
                    string limitBranString = BizSysParam.GetValue(Utils.ToStringEx((int)Sys_systemEnum.E1015));
                    //// 只允许特定门店的操作员登录
                    if (!string.IsNullOrWhiteSpace(limitBranString))
                    {
                        if (loginResult.sBranch_no != limitBranString)
                        {
                            ShowMsg("", false);
                            MessageBoxEx.Show(
                              this, $"收银员属于{loginResult.sBranch_no}机构操作员，不允许登录到[{limitBranString}]机构销售!", "");
                            return;
                        }
                    }

                    // GetLocalJh may open FrmSelJH. Login stops only if the terminal number is
                    // still blank afterwards.
                    if(!GetLocalJh())
                    {
                        ShowMsg("", false);
                        MessageBoxEx.Show(
                              this, $"未设置机号，请设置好机号再试", "");
                        return;
                    }

                    // TimeSpan.Days truncates toward zero. Example: saved 10th 12:00 and now 9th
                    // 11:00 gives -1 day 1 hour, so Days is -1 and login is refused. At 9th 13:00
                    // the gap is -23 hours, Days is 0, and the check passes.
                    if (!string.IsNullOrEmpty(localDate))
                    {
                        DateTime dtLastTime = Convert.ToDateTime(localDate);
                        if ((DateTime.Now - dtLastTime).Days < 0)
                        {
                            MessageBoxEx.Show(this, "您电脑日期不正确,请修改您电脑时间！！", "");
                            this.picWait.Visible = false;
                            ShowMsg("您电脑日期不正确!", false);
                            return;
                        }
                        // More than 15 whole days past the saved date asks for confirmation.
                        // Answering No aborts the login.
                        if ((DateTime.Now - dtLastTime).Days > 15)
                        {
                            DialogResult result = MessageBoxEx.Show(this, "您电脑日期与服务器的时间大15天！是否继续？", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                            if (result == DialogResult.Yes)
                            {
                            }
                            else
                            {
                                ShowMsg("", false);
                                return;
                            }
                        }
                        if ((dtLastTime - DateTime.Now).Days > 2)
                        {
                            DialogResult result = MessageBoxEx.Show(this, "服务器与您电脑日期的时间大2天！是否继续？", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                            if (result == DialogResult.Yes)
                            {
                            }
                            else
                            {
                                ShowMsg("", false);
                                return;
                            }
                        }
                    }

                    bizSale.DelSaleBak();
                    // 下载数据必须等待
                    if (SysPara.Net)
                    {
                        MILELOR.Cloud.POS.Transfer.BizDownData bizDownData = new MILELOR.Cloud.POS.Transfer.BizDownData();
                        ShowMsg("获取下载数据", true);

                        // IsDownData runs only when SysPara.Net is true. It decides whether a
                        // download is needed before FrmDownData is shown.
                        var downResult = bizDownData.IsDownData(SysPara.svrAddr, SysPara.Key, SysPara.BranchNo, Utils.ToStringEx(SysPara.softid));
                        if (downResult.bResult)
                        {
                            // When the result is DbError5 and a value is stored under "1005", the
                            // local database is cleared. The terminal registration is deleted and
                            // Jh is set to "-1". CheckJh then sees no registered terminal and
                            // registers the server's one again.
                            if (Utils.ToStringEx(downResult.oResult) == Utils.ToStringEx((int)ErrorCode.DbError5))
                            {
                                string vDbDate = BizSysParam.GetValue("1005");
                                if (!string.IsNullOrEmpty(vDbDate))
                                {
                                    //清库完成后下载数据
                                    ShowMsg("正在开业清库...", true);
                                    BizSystem.ClearDb("开业清库");
                                    BizSysOper.DelRegJhTerminal();
                                    SysPara.Jh = "-1";
                                }
                            }
                            FrmDownData downData = new FrmDownData();
                            // FrmDownData is modal on this worker thread. Only a DialogResult.No
                            // aborts the login; any other result continues.
                            DialogResult objResult = downData.ShowDialog();

                            if (objResult == DialogResult.No)
                            {
                                ShowMsg("", false);
                                return;
                            }
                        }
                        else if (downResult.sErrCode == Utils.ToStringEx((int)ErrorCode.NetErr406) || downResult.sErrCode == Utils.ToStringEx((int)ErrorCode.NetErr407))
                        {
                            MessageBoxEx.Show(this, "您网络无法连接，正使用离线操作", "");
                        }
                        ShowMsg("", true);
                    }
                    // Saved before the stock and terminal checks, so the entered IDs and branch
                    // are stored even if a later step stops the login.
                    AddSoftInfo();
                    MILELOR.Cloud.POS.BLL.BizLog.AddLog(new pos_log() { oper_type = Utils.ToStringEx((int)MILELOR.Cloud.POS.Model.LogType.Login), oper_txt = "用户登录" + this.txtUser.Text });
                    MILELOR.Cloud.POS.BLL.BizCommon.GetStockNo();
                    // GetStockNo is expected to fill SysPara.StockNo. Without it the login stops
                    // and the wait picture is hidden.
                    if (string.IsNullOrEmpty(SysPara.StockNo))
                    {
                        picWait.Visible = false;
                        MILELOR.Utility.Log.WriteDebug("仓库编号没有获取,不能登录!");
                        MessageBoxEx.Show(this, "仓库编号没有获取", "");
                        return;
                    }

                    if (SysPara.Net)
                    {
                        GetMaxSheetNo();
                    }
                    // When the terminal check fails, FrmSelJH is offered. Login continues after an
                    // OK result without checking again.
                    if (!CheckJh())
                    {
                        MessageBoxEx.Show(this, $"[{SysPara.Jh}]机号被占用/解除绑定，请重新分配机号", "");
                        FrmSelJH frm = new FrmSelJH();
                        if (frm.ShowDialog() != DialogResult.OK)
                        {
                            picWait.Visible = false;
                            MessageBoxEx.Show(this, "请重新分配机号！", "");
                            return;
                        }
                    }

                    MILELOR.Utility.Log.WriteDebug("获取当班信息");
                    // 获取当班信息是否存在
                    SysPara.DealNo = bizDeal.GetDealNo();
                    if (!string.IsNullOrWhiteSpace(SysPara.DealNo))
                    {
                        pos_deal posDeal = bizDeal.GetDealNow(SysPara.softid, SysPara.DealNo);

                        if (posDeal.oper_id != SysPara.operId)
                        {
                            MessageBoxEx.Show(this, $"操作员[{posDeal.oper_id}]还未交班，必须交班以后才允许登录", "");
                            picWait.Visible = false;
                            return;
                        }
                    }
                    GetZhiDingConfig();
                    bizUserInfo.UploadLogPosver();
                    // Invoke runs the block on the UI thread and blocks this worker until the
                    // modal main form closes. The login form is hidden meanwhile.
                    this.Invoke(new ThreadStart(() =>
                    {
                        this.Hide();
                        switch (SysPara.Trade)
                        {
                            case PosTrade.快餐:
                                // PosMainStyle 0 opens FrmMainFood, and any other value opens
                                // FrmMainMilkTea.
                                int PosMainStyle = SysPara.Instance.setupOpSet.PosMainStyle;
                                if (PosMainStyle == 0)
                                {
                                    FrmMainFood frmMain = new FrmMainFood();
                                    // Reading Handle creates the main form's window before
                                    // ShowDialog, so VPay is initialized against a live handle.
                                    LoadVPay(frmMain.Handle);
                                    frmMain.TopLevel = true;
                                    frmMain.ShowDialog();
                                }
                                else
                                {
                                    FrmMainMilkTea frmMain = new FrmMainMilkTea();
                                    LoadVPay(frmMain.Handle);
                                    frmMain.TopLevel = true;
                                    frmMain.ShowDialog();
                                }
                                break;

                        }


                    }));
                }
                else
                {
                    picWait.Visible = false;
                    resultCode = loginResult.sErrCode;
                    // Error code "1005" shows the server message alone. Other codes append
                    // ",错误代码:" and the code.
                    if (resultCode == "1005")
                    {
                        ShowMsg(loginResult.errMsg, false);
                    }
                    else
                    {
                        ShowMsg(loginResult.errMsg + ",错误代码:" + resultCode, false);
                    }
                }
            }
            catch (Exception ex)
            {
                ShowMsg("登陆异常", false);
                MILELOR.Utility.Log.WriteLog(typeof(FrmLogin), ex);
            }
            finally
            {
                MILELOR.Utility.Log.WriteDebug("登录完成.....");
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// Initializes the VPay controller for the given window, then copies its visibility flags
        /// and library name into SysPara. It also pushes the current pay info into the VPay
        /// parameters.
        /// </summary>
        private void LoadVPay(IntPtr handle)
        {
            vPayController.ShieldInitialize(handle, Utils.ToStringEx(SysPara.softid), Utils.ToStringEx((int)POS_BUSSTYPE.支付消费));
            string vpay_lib = string.Empty;
            SysPara.IsVisibleSFZF = vPayController.IsSFZFVisible(Utils.ToStringEx((int)POS_BUSSTYPE.支付消费), ref vpay_lib);
            SysPara.vpay_lib = vpay_lib;
            SysPara.IsFastPay = vPayController.IsScanfastVisible(Utils.ToStringEx((int)POS_BUSSTYPE.支付消费));
            MILELOR.Cloud.POS.Pub.Common.ParamHelper.SetParamForVPay(BizPay.GetPayInfo());
        }
 
        private bool GetLocalJh()
        {
            bool bResult = false;
            try
            {
                // The key is the numeric E1004 value with BranchNo appended, so each branch keeps
                // its own terminal number.
                SysPara.Jh = Utils.ToStringEx(BizSysParam.GetValue(((int)Sys_systemEnum.E1004).ToString() + SysPara.BranchNo));
                if (string.IsNullOrWhiteSpace(SysPara.Jh))
                {
                    MessageBoxEx.Show(this, $"本地机号为空，请给前台分配机号！", "");
                    FrmSelJH frm = new FrmSelJH();
                    frm.ShowDialog();
                }
                // Checked again after the dialog, so a number chosen in FrmSelJH counts.
                // Exceptions are logged and return false.
                if (string.IsNullOrWhiteSpace(SysPara.Jh))
                    bResult = false;
                else
                    bResult = true;

            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(FrmLogin), ex);
            }
            return bResult;
        }
        /// <summary>
        /// Offline always returns true. Online, it compares the locally registered terminal with
        /// the one the server holds for softid, branch and Jh. An empty local value triggers
        /// registration, and AddRegInfo's result decides the outcome. Exceptions return false.
        /// </summary>
        private bool CheckJh()
        {
            bool bResult = false;
            try
            {
                MILELOR.Cloud.POS.BLL.BizSysJh bizSysJh = new MILELOR.Cloud.POS.BLL.BizSysJh();
                // 下载数据必须等待
                if (SysPara.Net)
                {
                    string jhTerminal = string.Empty;
                    jhTerminal = BizSysOper.GetRegJhTerminal();
                    string regTerminal = bizSysJh.GetJhTerminal(SysPara.softid, SysPara.BranchNo, SysPara.Jh);
                    if (string.IsNullOrWhiteSpace(jhTerminal))
                    {
                        bResult = BizSysOper.AddRegInfo(regTerminal);
                    }
                    else
                    {
                        if (jhTerminal == regTerminal)
                            bResult = true;
                    }
                }
                else
                    bResult = true;
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(FrmLogin), ex);
            }

            return bResult;
        }
        /// <summary>
        /// Normal mode saves the enterprise ID (E1006) and operator (E1007), and fast mode saves
        /// the account (E1008). Both modes save the branch under E1015, the value Login's branch
        /// check compares against.
        /// </summary>
        private void AddSoftInfo()
        {
            if (!isFast)
            {
                MILELOR.Cloud.POS.BLL.BizSysParam.SaveValue(new Sys_systemParam() { is_disp = "1", sys_value = this.txtstoreId.Text, sys_id = Utils.ToStringEx((int)Sys_systemEnum.E1006) });
                MILELOR.Cloud.POS.BLL.BizSysParam.SaveValue(new Sys_systemParam() { is_disp = "1", sys_value = this.txtUser.Text, sys_id = Utils.ToStringEx((int)Sys_systemEnum.E1007) });
            }
            else
            {
                MILELOR.Cloud.POS.BLL.BizSysParam.SaveValue(new Sys_systemParam() { is_disp = "1", sys_value = this.txtstoreId.Text, sys_id = Utils.ToStringEx((int)Sys_systemEnum.E1008) });
            }
            MILELOR.Cloud.POS.BLL.BizSysParam.SaveValue(new Sys_systemParam() { is_disp = "1", softid = SysPara.softid, sys_value = SysPara.BranchNo, sys_id = Utils.ToStringEx((int)Sys_systemEnum.E1015) });
        }

        private void GetMaxSheetNo()
        {
            MILELOR.Utility.Log.WriteDebug("获取最大单号...");
            ShowMsg("获取最大单号...", true);
            BizSysOper.GetMaxSheetNo();
        }
        /// <summary>
        /// The digit prefix (0, 1, 2) marks which field failed. In fast mode the operator box is
        /// hidden and skipped.
        /// </summary>
        private string validate()
        {
            string strMsg = string.Empty;
            if (string.IsNullOrWhiteSpace(txtstoreId.Text))
            {
                strMsg = "0:请输入企业Id";
                this.txtstoreId.Focus();
                return strMsg;
            }
            if (!isFast)
            {
                if (string.IsNullOrWhiteSpace(txtUser.Text))
                {
                    strMsg = "1:请输入用户名称";
                    this.txtUser.Focus();
                    return strMsg;
                }

            }
            if (string.IsNullOrWhiteSpace(this.txtpwd.Text))
            {
                strMsg = "2:请输入密码";
                this.txtpwd.Focus();
                return strMsg;
            }
            return strMsg;
        }

        private void FrmLogin_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Opens the numeric keyboard bound to txtstoreId as a modeless window owned by this form.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            FrmNumKeyBoard frmNumKeyBoard = new FrmNumKeyBoard(this.txtstoreId);
            frmNumKeyBoard.Show(this);

        }
        private void FrmLogin_ShowFrm(Form frm)
        {
            this.Hide();
            frm.ShowDialog();
        }

        /// <summary>
        /// Opens the full keyboard bound to txtUser as a modeless window owned by this form.
        /// </summary>
        private void button3_Click_1(object sender, EventArgs e)
        {
            FrmKeyboard frmNumKeyBoard = new FrmKeyboard(this.txtUser);
            frmNumKeyBoard.Show(this);
        }

        /// <summary>
        /// Switches to fast login. It highlights this tab, hides the operator row and widens the
        /// account box to 60 characters. The saved E1008 account is restored, and focus goes to the
        /// password box if an account is present.
        /// </summary>
        private void lblqtLogin_Click(object sender, EventArgs e)
        {
            this.lblqtLogin.BackColor = Color.FromArgb(23, 192, 216);
            this.lblqtLogin.ButtonLostColor = Color.FromArgb(23, 172, 216);
            this.lblcomLogin.BackColor = Color.Transparent;
            this.lblcomLogin.ButtonLostColor = Color.Transparent;
            this.lblqtLogin.ForeColor = Color.White;
            this.lblcomLogin.ForeColor = Color.Black;
            isFast = true;
            txtstoreId.HintText = "请输入QQ、手机号、邮箱";

            this.lblUser.Text = "账号ID";
            this.txtUser.Visible = false;
            this.lblOperId.Visible = false;
            this.txtstoreId.MaxLength = 60;

            txtpwd.HintText = "请输入操作员密码";
            this.txtstoreId.Text = MILELOR.Cloud.POS.BLL.BizSysParam.GetValue(Utils.ToStringEx((int)Sys_systemEnum.E1008));
            this.txtstoreId.Focus();
            this.txtstoreId.SelectAll();
            if (!string.IsNullOrWhiteSpace(txtstoreId.Text))
            {
                this.txtpwd.Focus();
                this.txtpwd.SelectAll();
            }



        }

        /// <summary>
        /// Switches back to normal login. It restores labels, hints and the 6-character limit,
        /// reloads E1006 and E1007, and moves focus to the first empty box, as InitializeData does.
        /// </summary>
        private void lblcomLogin_Click(object sender, EventArgs e)
        {
            this.lblcomLogin.BackColor = Color.FromArgb(23, 192, 216);
            this.lblcomLogin.ButtonLostColor = Color.FromArgb(23, 172, 216);
            this.lblqtLogin.BackColor = Color.Transparent;
            this.lblqtLogin.ButtonLostColor = Color.Transparent;
            this.lblqtLogin.ForeColor = Color.Black;
            this.lblcomLogin.ForeColor = Color.White;

            isFast = false;
            this.txtUser.Visible = true;
            this.lblOperId.Visible = true;
            this.lblUser.Text = "企业ID";
            this.lblOperId.Text = "操作员";
            txtstoreId.HintText = "请输入企业ID";
            txtUser.HintText = "请输入操作员编号";
            txtpwd.HintText = "请输入操作员密码";

            this.txtstoreId.MaxLength = 6;
            this.txtstoreId.Text = MILELOR.Cloud.POS.BLL.BizSysParam.GetValue(Utils.ToStringEx((int)Sys_systemEnum.E1006));
            this.txtUser.Text = MILELOR.Cloud.POS.BLL.BizSysParam.GetValue(Utils.ToStringEx((int)Sys_systemEnum.E1007));
            this.txtstoreId.Focus();
            this.txtstoreId.SelectAll();
            if (!string.IsNullOrWhiteSpace(txtstoreId.Text))
            {
                this.txtUser.Focus();
                this.txtUser.SelectAll();
            }
            if (!string.IsNullOrWhiteSpace(txtUser.Text))
            {
                this.txtpwd.Focus();
                this.txtpwd.SelectAll();
            }
        }

        /// <summary>
        /// The designer wires btnClose to btnClose_Click_1, which goes through KeyEsc instead.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }



        /// <summary>
        /// Safe to call from the Login worker because Invoke runs the update on the UI thread and
        /// waits for it. Invoke failures, for example after the form's handle is gone, are logged
        /// and swallowed.
        /// </summary>
        private void ShowMsg(string msg, bool picEn = false)
        {
            try
            {
                this.labmsg.Invoke(new ThreadStart(() =>
                {
                    this.labmsg.Text = msg;
                    this.picWait.Visible = picEn;
                }));
               
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(FrmLogin), ex);
            }
        }

        private void bntex1_Click(object sender, EventArgs e)
        {

        }

        private void picClose_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        /// <summary>
        /// Overrides the FrmBase Esc handling. It calls Program.Application_ApplicationExit
        /// directly after Application.Exit, so that exit code runs even though no event raised it.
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
        /// Starts bwWebDriveSrv.exe from the Print folder next to the executable when barcode,
        /// label or new-label printing is enabled and no process of that name is running. A missing
        /// file is skipped silently, and errors are logged.
        /// </summary>
        private void StartPrint()
        {
            string path = string.Empty;
            try
            {
                bool IsBarPrint = SysPara.Instance.setupPrintSet.IsBarPrint;
                bool IsLabPrint = SysPara.Instance.setupPrintSet.IsLabPrint;
                bool IsLableNew = SysPara.Instance.setupFoodSet.IsLabelNewPrint;
                if (IsBarPrint || IsLabPrint || IsLableNew)
                {
                    if (!UtilityHandler.ExistPro("bwWebDriveSrv"))
                    {
                        path = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Print", "bwWebDriveSrv.exe");
                        if (File.Exists(path))
                            Process.Start(path);
                    }
                }
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(FrmLogin), ex);
            }
        }

      

        /// <summary>
        /// Enter moves focus to the next visible box. Fast mode skips the hidden operator box and
        /// goes straight to the password.
        /// </summary>
        private void txtstoreId_KeyDown(object sender, KeyEventArgs e)
        {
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

        /// <summary>
        /// Enter in the password box goes through btnLogin_Click, so the same running-login guard
        /// and validation apply.
        /// </summary>
        private void txtpwd_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Enter)
            {
                this.btnLogin_Click(null, null);
            }
        }

        /// <summary>
        /// Cancel exits the whole application through KeyEsc, the same way as the close button.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            KeyEsc();
        }


        #region  默认智订的配置
        /// <summary>
        /// Reads the IsPayHq system value. Only the exact string "1" selects the head-office source
        /// for the three ZDUnitiy settings; anything else uses branch values.
        /// </summary>
        private void GetZhiDingConfig()
        {
            bool isHq = false;
            if (MILELOR.Cloud.POS.BLL.BizSystem.GetValue("IsPayHq", false) == "1")
                isHq = true;
            else
                isHq = false;
            ZDUnitiy.Host = DeZhiDingConfig("ZhiDingVIPApiAddress", isHq);
            ZDUnitiy.DBName = DeZhiDingConfig("ZhiDingDBName", isHq);
            ZDUnitiy.TokenEncryptCode = DeZhiDingConfig("ZhiDingToken", isHq);
        }

        /// <summary>
        /// Head-office mode reads through BizSystem.GetValue, and branch mode reads through
        /// GetBranchValue. Any exception is logged and yields an empty string, so ZDUnitiy may
        /// receive blank settings.
        /// </summary>
        private static string DeZhiDingConfig(string param, bool isHq = true)
        {
            string value = string.Empty;
            try
            {
                if (isHq)
                {
                    value = MILELOR.Cloud.POS.BLL.BizSystem.GetValue(param, isHq);
                }
                else
                {
                    value = MILELOR.Cloud.POS.BLL.BizSystem.GetBranchValue(param);
                }
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(MILELOR.Cloud.POS.BLL.BizPay), ex);
            }
            return value;
        }
        #endregion 默认智订的配置
    }
}
