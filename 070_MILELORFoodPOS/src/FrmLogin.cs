/*
 * Drives the POS login screen and the start of a sales session. Loading fills or unlocks the
 * enterprise-id box from SysParam and wires the on-screen keypad to send keystrokes.
 * btnLogin_Click validates the three fields and runs Login on a background STA thread, so the form
 * stays responsive. Login authenticates through BizSysOper and copies the result into the static
 * SysParam store; in cloud mode it then checks the remembered branch, upgrades the database and
 * offers a data download. It resolves and verifies the terminal number (Jh) against a hardware
 * fingerprint, loads shift, menu and member settings, persists session values on another thread,
 * and finally hides this form and opens the main sales form modally. ShowMsg marshals status-label
 * and spinner updates from the worker onto the UI thread.
 */
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.Model.BWCloud;
using MILELOR.Food.Model.ShopMall;
using MILELOR.Food.Model.Static;
using MILELOR.Food.Model.Token;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.POS.Payment;
using MILELOR.Food.POS.Service.WMVIP;
using MILELOR.Food.POS.ServiceModel.WMVIP;
using MILELOR.Utility;
using System;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace MILELOR.Food.POS
{
    /// <summary>
    /// 执行启动器
    /// </summary>
    public partial class FrmLogin : Form
    {
        /// <summary>
        /// InitializeComponent must run first so the designer controls exist. The style flags then
        /// make the form do all its painting in WM_PAINT, into an off-screen buffer, and repaint on
        /// every resize. This matters because the backgrounds are stretched images that would
        /// otherwise tear while redrawing.
        /// </summary>
        public FrmLogin()
        {
            InitializeComponent();
            //开启双缓冲  
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.Selectable, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.SetStyle(ControlStyles.UserPaint, true);
        }

        /// <summary> 
        /// 此 API 是从父类进行覆盖，WS_EX_COMPOSITED==33554432  即解决窗体闪烁问题。 
        /// </summary> 
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams pa = base.CreateParams;
                // OR-ing the flag into ExStyle keeps every extended style the base class already
                // set; assigning it instead would drop them.
                pa.ExStyle |= 0x02000000;
                return pa;
            }
        }

        /// <summary>
        /// Lives as long as the form; Login calls its GetDealNo only after the terminal number has
        /// been settled, because the shift lookup depends on SysParam.Jh.
        /// </summary>
        BizDeal bizDeal = new BizDeal();
        /// <summary>
        /// Holds the background thread started in Loading that attaches the keypad click handlers.
        /// </summary>
        Thread thread = null;
        /// <summary>
        /// When true, Login sends the enterprise-id box as the user id with no soft id, and
        /// validate no longer requires an operator.
        /// </summary>
        bool isFast = false;
        bool isbntLogin = true;
        /// <summary>
        /// The running login worker. btnLogin_Click and btnClose2_Click both return early while it
        /// is alive, which stops a second login or a cancel from starting mid-login.
        /// </summary>
        Thread threadLog = null;
        #region 窗体加载
        /// <summary>
        /// Called once from the Load event. A stored SysParam.softId greater than zero locks the
        /// enterprise-id box and shows that id. Zero or a negative value unlocks the box and
        /// focuses it, so the user must type one before validate will pass.
        /// </summary>
        private void Loading()
        {
            Log.DeleteLog(Application.StartupPath + @"\log");
            // Clears the designer placeholder text "labmsg" so the status line starts blank.
            labmsg.Text = "";
            if (SysParam.softId > 0)
            {
                txtsoftId.Enabled = false;
                txtsoftId.Text = Utils.ToStringEx(SysParam.softId);
            }
            else
            {
                txtsoftId.Enabled = true;
                txtsoftId.Focus();
            }

            if (!string.IsNullOrEmpty(SysParam.BranchNo) && SysParam.BranchNo.Trim() != "")
            {
                SysParam.BranchNo = SysParam.BranchNo;
            }
            // In non-cloud mode this moves focus to the operator box, overriding the focus given
            // to the enterprise-id box above; FrmLogin_Shown runs after Load and tries to move it
            // back.
            if (!SysParam.IsCloudModel) txtUser.Focus();

            // The thread is marked IsBackground, so it cannot keep the process alive if the form
            // closes first.
            thread = new Thread(() =>
            {
                RegButton();
            });
            thread.IsBackground = true;
            thread.Start();
        }
        private void FrmLogin_Load(object sender, EventArgs e)
        {
            Loading();
        }

        /// <summary>
        /// Subscribes every child of the keypad panel, the backspace key included, to btnNum_Click.
        /// Each call adds another subscription, so running it twice would make every key press fire
        /// twice.
        /// </summary>
        private void RegButton()
        {
            foreach (Control item in pnlNum.Controls)
            {
                item.Click += btnNum_Click;
            }
        }

        /// <summary>
        /// Each key's Tag decides the action: "del" sends a backspace, "cancel" closes with
        /// DialogResult.No, and any other Tag is typed as-is into the focused box through SendKeys,
        /// so the "00" key inserts two zeros. Tags must avoid the characters SendKeys.Send parses
        /// as modifiers or groups, such as + ^ % ~ and braces or parentheses.
        /// </summary>
        private void btnNum_Click(object sender, EventArgs e)
        {
            string str = Utils.ToStringEx(((ButtonEx)sender).Tag);
            switch (str)
            {
                case "cancel":
                    this.Close();
                    DialogResult = DialogResult.No;
                    break;
                case "del":
                    SendKeys.Send("{BACKSPACE}");
                    break;
                default:
                    SendKeys.Send(str);
                    break;
            }
        }
        #endregion

        #region 事件处理
        private void btnLogin_Click(object sender, EventArgs e)
        {
            // The same guard applies when Enter in the password box routes here, so pressing Enter
            // repeatedly cannot start parallel logins.
            if (threadLog != null && threadLog.IsAlive) return;
            string str = string.Empty;
            labmsg.Text = string.Empty;
            try
            {
                try
                {
                    // validate returns an empty string on success; otherwise it returns a numbered
                    // message and has already focused the offending field.
                    str = validate();
                    if (!string.IsNullOrWhiteSpace(str))
                    {
                        labmsg.Text = str;
                        return;
                    }
                    picWait.Visible = true;
                    threadLog = new Thread(() =>
                      {
                          Login();
                      });
                    //登录使用
                    threadLog.IsBackground = true;
                    // The apartment state must be set before Start, because SetApartmentState
                    // throws once a thread is running. STA is needed because the worker shows
                    // dialogs such as FrmDownData, FrmSelJH and message boxes.
                    threadLog.SetApartmentState(ApartmentState.STA);
                    threadLog.Start();
                }
                catch (Exception ex)
                {
                    // This catch covers only validation and starting the worker; failures inside
                    // Login are caught by Login itself and reported through ShowMsg.
                    labmsg.Text = ex.Message; Log.WriteLog(typeof(FrmLogin), ex);
                }
            }
            finally
            {
                // Runs in finally, so it executes whether validation failed, the worker started or
                // an exception was caught.
                StartPrint();
            }
        }
        #endregion

        #region 继续处理
        /// <summary>
        /// Runs on the worker thread. Every early return leaves the form visible with a status
        /// message in labmsg. Only full success hides the form and shows the main form modally,
        /// which keeps Login blocked until that main form closes.
        /// </summary>
        private void Login()
        {
            try
            {
                int? softidtemp = null;
                string result = string.Empty;
                string txtsoftId_Text = txtsoftId.Text.Trim();
                LoginUserParam param = new LoginUserParam();
                param.sBranch_no = SysParam.BranchNo;
                param.sUserPwd = txtPwd.Text;
                // The fast-mode flag travels as the string "1" or "0".
                param.sIsfast = isFast ? "1" : "0";
                if (isFast)
                {
                    param.sUserId = txtsoftId.Text.Trim();
                }
                else
                {
                    param.sUserId = txtUser.Text;
                    //验证传入的softId是否为数字,在软件保存是softId必须为数字
                    try
                    {
                        // Non-numeric or out-of-range text makes int.Parse throw, and the bare
                        // catch turns any such failure into a message and returns before any
                        // request is made. For example, both "12a" and "99999999999" stop here.
                        softidtemp = int.Parse(txtsoftId_Text);
                    }
                    catch
                    {
                        ShowMsg("企业ID不正确", false);
                        return;
                    }
                    param.iSoftid = softidtemp;
                }
                BizSysOper bizsysoper = new BizSysOper();
                Log.WriteDebug("开始登录...");
                ShowMsg("开始登录...", true);
                // The call is synchronous on the worker; the spinner stays visible meanwhile
                // because the previous ShowMsg passed true.
                LoginUserResult loginresult = bizsysoper.Login(param);
                if (loginresult.bResult)
                {
                    Log.WriteDebug("bizsysoper.Login：成功，正在赋全局变量");
                    // On success the global SysParam values are overwritten from the server result
                    // before any further check, so they remain set even when a later step aborts
                    // the login.
                    SysParam.softId = loginresult.softid;
                    SysParam.operId = loginresult.operid;
                    SysParam.BranchNo = loginresult.sBranch_no;
                    SysParam.StockNo = PosConfig.PosInstance.itemSetup.stock;

                    //负责机构 与机构地址 电话
                    SysParam.branch_addr = loginresult.branch_addr;
                    SysParam.branch_name = loginresult.branch_name;
                    SysParam.branch_tel = loginresult.branch_tel;
                    SysParam.operName = loginresult.oper_name;

                    // When the local config enables a fixed POS menu, both its menu and its branch
                    // replace the values the server returned. That branch then feeds every later
                    // branch-based check, including the cloud comparison and the terminal lookups.
                    if (PosConfig.PosInstance.itemSetup.IsPosMenu)
                    {
                        SysParam.PosMenu = PosConfig.PosInstance.itemSetup.menu_no;
                        SysParam.BranchNo = PosConfig.PosInstance.itemSetup.branch_jg; 
                    }

                    string strLogType = "用户登录:";
                    if (SysParam.IsCloudModel)
                    {
                        Log.WriteDebug("检测到为云端，正在验证收银员是否属于机构");
                        // Reads the branch remembered from the last login under key 1016, the same
                        // key Save writes the encoded branch to.
                        string branchno1 = BizSystem.GetValue(SysParam.softId, Utils.ToStringEx(1016));
                        Log.WriteDebug("上次登录的机构:" + branchno1);
                        if (!string.IsNullOrWhiteSpace(branchno1))
                        {
                            // A value that parses as an int is compared as stored. Anything else
                            // is decoded with IOEDString.Out, using the same key string that Save
                            // passes to IOEDString.Request. The comparison is by string, so a
                            // stored "0001" matches only "0001" and not "1".
                            if (!int.TryParse(branchno1, out int colsetint)) branchno1 = IOEDString.Out(branchno1, "BRANCH_KEY_PLACEHOLDER");
                            Log.WriteDebug("上次登录的机构:" + branchno1 + "不为空，判断收银员所属的机构是否为上次登录机构");
                            // The branch now in SysParam comes from the server, or from local
                            // config when IsPosMenu is set. It must equal the remembered branch,
                            // otherwise the cashier is refused for this terminal.
                            if (SysParam.BranchNo != branchno1)
                            {
                                Log.WriteDebug("收银员属于" + loginresult.sBranch_no + "机构操作员，不允许登录到[" + branchno1 + "]机构销售!");
                                MessageBoxEx.Show(this, string.Format("收银员属于{0}机构操作员，不允许登录到[{1}]机构销售!", loginresult.sBranch_no, branchno1));
                                ShowMsg("", false);
                                return;
                            }
                        }
                        // Database script failures are logged and swallowed, so login carries on
                        // against a database that was not upgraded.
                        try
                        {
                            Log.WriteDebug("正在检查数据库脚本");
                            ShowMsg("正在检查数据库脚本...", true);
                            BizSystem.UpdateDB(SysParam.softId);
                            Log.WriteDebug("数据库脚本升级完成");
                        }
                        catch (Exception ex)
                        {
                            Log.WriteLog(this.GetType(), ex);
                        }

                        BizDownData bizdowndata = new BizDownData();
                        ShowMsg("获取下载数据", true);
                        Log.WriteDebug("获取下载数据");
                        // IsDownLoad decides whether a download is due. When it is, the result
                        // code "2005" additionally clears local data, but only if parameter 1005
                        // holds a non-empty value.
                        BizResult isdownload = bizdowndata.IsDownLoad(SysParam.softId, SysParam.BranchNo);
                        if (isdownload.bResult)
                        {
                            if (Utils.ToStringEx(isdownload.oResult) == "2005")
                            {
                                string ckAutoClearData = BizSystem.GetValue("1005", false);
                                if (!string.IsNullOrEmpty(ckAutoClearData))
                                {
                                    ShowMsg("正在开业清库..." + Utils.ToStringEx(isdownload.oResult), true);
                                    BizSystem.ClearDataDB();//清空数据
                                }
                            }
                            // The download dialog is modal on this worker thread. Answering No
                            // aborts the login with an empty status, and the spinner is hidden
                            // because ShowMsg's picEn defaults to false.
                            FrmDownData fds = new FrmDownData();
                            DialogResult dresult = fds.ShowDialog();
                            if (dresult == DialogResult.No)
                            {
                                ShowMsg("");
                                return;
                            }
                            Log.WriteDebug("下载数据完成");
                        }
                        strLogType = "云端用户登录:";
                    }

                    Log.WriteDebug("正在获取菜谱模式开关");
                    // A GetPosMenuType value of exactly "1" loads the list of menu types from
                    // GetMenuTypeAll. Any other value, including empty, falls back to the single
                    // menu number from the login result.
                    string menutype = BizSystem.GetValue("GetPosMenuType", false);
                    Log.WriteDebug("新式菜谱模式开关:" + menutype);
                    SysParam.MenuType = loginresult.MenuType;
                    Log.WriteDebug("MenuType:" + loginresult.MenuType);
                    if (menutype == "1")
                    {
                        Log.WriteDebug("正在获取新式菜谱");
                        SysParam.ListMenuType = bizsysoper.GetMenuTypeAll();
                        Log.WriteDebug("新式菜谱ListMenuType:" + string.Join(",", SysParam.ListMenuType));
                    }
                    else
                    {
                        Log.WriteDebug("普通菜谱:" + loginresult.menu_no);
                        // This replaces any menu taken from local config above whenever the
                        // new-style switch is not "1".
                        SysParam.PosMenu = loginresult.menu_no;
                    }
                    SysParam.Trade = PosConfig.PosInstance.deskSetup.posTrade;
                    SysParam.sGrant = loginresult.sGrant;
                    SysParam.sGrantValue = loginresult.sGrantValue;
                    // SysParam.Pwd receives the password exactly as typed, without trimming.
                    SysParam.Pwd = param.sUserPwd;

                    // The file creation time of the executable is used as the build time in the
                    // log text. That text joins strLogType, the operator box text and the local
                    // version.
                    DateTime dt1 = File.GetCreationTime(Application.ExecutablePath);
                    string dqver = BizUpdateApp.BizGetLocalVer();
                    pos_log log = new pos_log();
                    log.softid = SysParam.softId;
                    log.oper_type = Utils.ToStringEx(20);
                    log.oper_txt = strLogType + txtUser.Text + "；版本号：" + dqver + "；编译时间：" + dt1.ToString();
                    BizLog.AddOperLog(log);

                    ShowMsg("正在获取系统参数...", true);
                    result = BizSystem.GetValue("1014", false);

                    //判断是否有权限登录到这个机构做销售
                    ShowMsg("正在验证机构总站点数...", true);
                    BizSysJh sysjh = new BizSysJh();
                    // The branch must pass IsValidJg before any terminal lookup. A non-empty
                    // oResult on success is shown to the user as a notice without stopping the
                    // login.
                    BizResult ok = sysjh.IsValidJg(SysParam.softId, SysParam.BranchNo);
                    if (!ok.bResult)
                    {
                        MessageBoxEx.Show(this, ok.errMsg);
                        Log.WriteDebug(GetType(), ok.errMsg);
                        ShowMsg("登录失败！" + ok.errMsg, false);
                        return;
                    }
                    if (!string.IsNullOrWhiteSpace(Utils.ToStringEx(ok.oResult))) MessageBoxEx.Show(this, Utils.ToStringEx(ok.oResult));

                    ShowMsg("正在获取机号...", true);
                    // Cloud mode reads the terminal number from the cached "1016" plus branch
                    // parameter, while local mode looks it up by hardware fingerprint.
                    if (SysParam.IsCloudModel)
                    {
                        //云端，从缓存获取机号为空，则当作机号未分配
                        if (!GetAliLocalJh())
                        {
                            // The spinner is hidden through Invoke because this code runs on the
                            // worker thread.
                            this.Invoke(new MethodInvoker(() => picWait.Visible = false));
                            MessageBoxEx.Show(this, "未设置机号，请设置好机号再试！");
                            ShowMsg("登录失败！未设置机号", false);
                            return;
                        }
                    }
                    else
                    {
                        if (!GetLocalJh())
                        {
                            this.Invoke(new MethodInvoker(() => picWait.Visible = false));
                            MessageBoxEx.Show(this, "未设置机号，请设置好机号再试！如果是刚绑定机号，请下载数据后重试！");
                            ShowMsg("登录失败！未设置机号", false);
                            return;
                        }
                    }

                    ShowMsg("正在验证机号是否有效...", true);
                    if (!IsValidJh())
                    {
                        MessageBoxEx.Show(this, "机号验证无效，无法登录！");
                        ShowMsg("登录失败！机号验证无效", false);
                        return;
                    }
                    ShowMsg("正在验证机号是否被占用...", true);
                    // CheckJh fails when the fingerprint stored for SysParam.Jh matches neither
                    // fingerprint computed here. FrmSelJH then lets the user choose a terminal
                    // again, and only a DialogResult of OK lets the login continue.
                    if (!CheckJh())
                    {
                        MessageBoxEx.Show(this, string.Format("[{0}]机号被占用/解除绑定，请重新分配机号", SysParam.Jh));
                        //重新分配机号
                        FrmSelJH fjh = new FrmSelJH();
                        if (fjh.ShowDialog() != DialogResult.OK)
                        {
                            this.Invoke(new MethodInvoker(() => picWait.Visible = false));
                            MessageBoxEx.Show(this, "请重新分配机号！");
                            ShowMsg("登录失败！机号未解除绑定或被占用", false);
                            return;
                        }
                    }

                    ShowMsg("正在获取当班信息...", true);
                    // The shift lookup and the menu reset both use SysParam.Jh, so they must come
                    // after all of the terminal checks.
                    bizDeal.GetDealNo();
                    //重置菜式菜单
                    bizsysoper.InsertMenu(SysParam.softId, SysParam.BranchNo, SysParam.Jh);

                    InitializationWMVip();

                    // Only local mode reports the active user, version and terminal through
                    // ActiveUserMonitoring.
                    if (!SysParam.IsCloudModel)
                    {
                        log_posverModel log_posver = new log_posverModel()
                        {
                            softid = SysParam.softId,
                            pos_from = "PC",
                            oper_id = SysParam.operId,
                            memo = string.Empty,
                            branch_no = SysParam.BranchNo,
                            current_ver = BizCommon.GetLocalVer(),
                            jh_no = SysParam.Jh
                        };
                        SrvProxy.PosProxy.ActiveUserMonitoring(log_posver);
                    }
                    // GetAllValue and Save run on a thread that is not marked IsBackground, so
                    // they keep running while the main form opens. Save's errors are only logged.
                    new Thread(() =>
                    {
                        BizSystem.GetAllValue();
                        try
                        {
                            Save();
                        }
                        catch (Exception ex)
                        {
                            Log.WriteLog(this.GetType(), ex);
                        }
                    }).Start();
                    LocalConfig.Refresh();//刷新信息

                    //保存登录日志
                    BizLog.AddOperLog(
                        new pos_log()
                        {
                            jh_no = SysParam.Jh,
                            oper_type = Utils.ToStringEx(20),
                            oper_txt = "用户登录" + txtUser.Text + " 操作系统：" + HardwareEx.Get_OSVersion()
                        });
                    //保存登录的明细
                    BizLog.AddOperDetailLog(new pos_log()
                    {
                        jh_no = SysParam.Jh,
                        oper_type = Utils.ToStringEx(20),
                        oper_txt = "用户登录" + txtUser.Text + " 操作系统：" + HardwareEx.Get_OSVersion()
                    });

                    // TimingDelete runs on the thread pool and is never awaited, so its outcome
                    // does not affect login.
                    Task.Factory.StartNew(() => { new BizSale().TimingDelete(); });

                    // Login normally runs on the worker, so InvokeRequired is true and the hide
                    // and the main form run on the UI thread. PosTrade.A8008 opens FrmMainSnack
                    // and every other trade opens FrmMain. InitializationVPay receives the new
                    // form before ShowDialog.
                    if (this.InvokeRequired)
                    {
                        // Invoke is synchronous, so the worker stays alive until the main form
                        // closes. During that time threadLog.IsAlive keeps the login and cancel
                        // handlers inert.
                        this.Invoke(new ThreadStart(() =>
                        {
                            this.Hide();
                            if (SysParam.Trade == PosTrade.A8008)
                            {
                                FrmMainSnack f = new FrmMainSnack();
                                InitializationVPay(f);
                                f.ShowDialog();
                            }
                            else
                            {
                                FrmMain f = new FrmMain();
                                InitializationVPay(f);
                                f.ShowDialog();
                            }
                        }));
                    }
                    else
                    {
                        this.Hide();
                        if (SysParam.Trade == PosTrade.A8008)
                        {
                            FrmMainSnack f = new FrmMainSnack();
                            InitializationVPay(f);
                            f.ShowDialog();
                        }
                        else
                        {
                            FrmMain f = new FrmMain();
                            InitializationVPay(f);
                            f.ShowDialog();
                        }
                    }

                }
                else
                {
                    Log.WriteDebug("bizsysoper.Login：" + loginresult.errMsg);
                    // A non-blank error code is appended to the message. For example, errMsg "bad
                    // password" with code "E01" is shown as "bad password,错误代码:E01".
                    result = loginresult.sErrCode;
                    if (string.IsNullOrWhiteSpace(result))
                    {
                        ShowMsg(loginresult.errMsg, false);
                    }
                    else
                    {
                        ShowMsg(loginresult.errMsg + ",错误代码:" + result, false);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any unexpected exception ends as a status message with the spinner hidden; the
                // finally block only logs completion.
                ShowMsg("登陆异常:" + ex.Message, false);
                Log.WriteLog(typeof(FrmLogin), ex);
            }
            finally
            {
                Log.WriteDebug(typeof(FrmLogin), "登录完成.....");
            }
        }

        /// <summary>
        /// Persists four parameters locally and, in cloud mode, also to the cloud on unawaited
        /// tasks. They are the enterprise id under 1006 (encoded), the branch under 1016 (encoded),
        /// the terminal number under "1016" plus the branch, and the operator id under 1023. The
        /// terminal key is what GetAliLocalJh reads back; for example, branch "0001" gives the key
        /// "10160001".
        /// </summary>
        private void Save()
        {
            try
            {
                //企业id
                sys_systemParam softidparam = new sys_systemParam();
                // The local enterprise-id row is written with softid 0.
                softidparam.softid = 0;
                softidparam.is_disp = "1";
                softidparam.sys_id = Utils.ToStringEx(1006);
                softidparam.sys_value = IOEDString.Request(Utils.ToStringEx(SysParam.softId), "SOFTID_KEY_PLACEHOLDER");
                BizSystem.SaveValue(softidparam);
                if (SysParam.IsCloudModel)
                {
                    Task.Factory.StartNew(() =>
                    {
                        // The softid is changed only after the local SaveValue has already run, so
                        // the local row keeps 0 while the cloud copy carries the real soft id.
                        softidparam.softid = SysParam.softId;
                        BizSystem.SaveCloudValue(softidparam);
                    });
                }

                //机构
                sys_systemParam branchparam = new sys_systemParam();
                branchparam.softid = SysParam.softId;
                branchparam.is_disp = "1";
                branchparam.sys_id = Utils.ToStringEx(1016);
                branchparam.sys_value = IOEDString.Request(SysParam.BranchNo, "BRANCH_KEY_PLACEHOLDER");
                BizSystem.SaveValue(branchparam);
                if (SysParam.IsCloudModel)
                {
                    Task.Factory.StartNew(() =>
                    {
                        BizSystem.SaveCloudValue(branchparam);
                    });
                }

                //机号
                sys_systemParam jhparam = new sys_systemParam();
                jhparam.softid = SysParam.softId;
                jhparam.is_disp = "1";
                // The key embeds the branch, so each branch keeps its own terminal number on the
                // same machine.
                jhparam.sys_id = "1016" + SysParam.BranchNo;
                jhparam.sys_value = SysParam.Jh;
                BizSystem.SaveValue(jhparam);
                if (SysParam.IsCloudModel)
                {
                    Task.Factory.StartNew(() =>
                    {
                        BizSystem.SaveCloudValue(jhparam);
                    });
                }

                //操作员
                sys_systemParam userparam = new sys_systemParam();
                userparam.softid = SysParam.softId;
                userparam.is_disp = "1";
                userparam.sys_id = Utils.ToStringEx(1023);
                userparam.sys_value = SysParam.operId;
                BizSystem.SaveValue(userparam);
                if (SysParam.IsCloudModel)
                {
                    Task.Factory.StartNew(() =>
                    {
                        BizSystem.SaveCloudValue(userparam);
                    });
                }
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// 获取阿里本机机号
        /// </summary>
        /// <returns></returns>
        private bool GetAliLocalJh()
        {
            bool isget = false;
            try
            {
                // Returns true only when SysParam.Jh is non-blank, either as read from the "1016"
                // plus branch parameter or after the FrmSelJH dialog. The dialog's result is
                // ignored; whether a terminal was chosen is judged only by SysParam.Jh afterwards.
                SysParam.Jh = Utils.ToStringEx(BizSystem.GetValue("1016" + SysParam.BranchNo, false));
                if (string.IsNullOrWhiteSpace(SysParam.Jh))
                {
                    MessageBoxEx.Show(this, "本地机号为空，请给前台分配机号！");
                    //分配机号
                    FrmSelJH frm = new FrmSelJH();
                    frm.ShowDialog();
                }
                if (string.IsNullOrWhiteSpace(SysParam.Jh))
                    isget = false;
                else
                    isget = true;
            }
            catch (Exception ex)
            {
                // Any exception is logged and the method returns false, which Login treats as "no
                // terminal number".
                Log.WriteLog(typeof(FrmLogin), ex);
            }
            return isget;
        }

        /// <summary>
        /// Looks up the operator's branch through the local service, and through AliSrvProxy when
        /// that returns null. Only a trimmed branch code of exactly four characters passes to
        /// Program.SetIsCould. For example, " 0012 " trims to "0012" and qualifies, while "12" is
        /// only logged.
        /// </summary>
        public void CheckCould(int softid, string userid)
        {
            sys_operParam param = new sys_operParam();
            param.softid = softid;
            param.use_guid = userid;
            param.bizType = BizType.JGData;//专门搞的框架检索实体
            try
            {
                Log.WriteDebug(string.Format("根据softid:{0},operId:{1}从本地服务中获取机构编码", softid, userid));
                sys_operParam obj = SrvProxy.PosProxy.WebRequestObj<sys_operParam>(pubQueryModel.View_sys_oper, param);
                if (obj == null)//本地服务取不到机构编码时，从阿里服务获取
                {
                    Log.WriteDebug(string.Format("根据softid:{0},operId:{1}从本地服务中获取不到机构编码，则从阿里服务获取", softid, userid));
                    obj = SrvProxy.AliSrvProxy.WebRequestObj<sys_operParam>(pubQueryModel.View_sys_oper, param);
                }
                // The null-conditional covers a null reply from both services, which then yields
                // an empty branch code.
                string branchno = obj?.branch_no;
                branchno = string.IsNullOrEmpty(branchno) ? "" : branchno.Trim();
                Log.WriteDebug("机构编码为" + branchno);
                if (branchno.Length == 4)
                {
                    Log.WriteDebug(string.Format("根据softid:{0},branchno:{1}从阿里服务中验证是否云端", softid, branchno));
                    Program.SetIsCould(softid, branchno, true);
                }
                else
                {
                    Log.WriteDebug("机构编码为" + branchno + ",不是四位数，错误");
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// 启动标签，切换单据打印
        /// </summary>
        private void StartPrint()
        {
            // Only reads PrintSetup.IsTDPrint, so an exception while reading the print settings is
            // logged here rather than escaping from btnLogin_Click's finally block.
            string msg = string.Empty;
            try
            {
                bool istdprint = PosConfig.PosInstance.PrintSetup.IsTDPrint;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmLogin), ex);
            }
        }

        private bool GetLocalJh()
        {
            bool isget = false;
            try
            {
                // The first fingerprint is the MD5 of CPU id, disk id and computer name, and
                // BizSysJh.GetJhNo returns the terminal number bound to it. An exception while
                // building this first one has no fallback and ends in the outer catch with false.
                HardwareEx hw = new HardwareEx();
                string jhTerminal = HashEncode.GetMD5(hw.GetCpuID() + hw.GetDiskId() + hw.GetComputerName());
                BizSysJh obj = new BizSysJh();
                Log.WriteDebug("获取机号1：参数：jhTerminal:" + jhTerminal);
                BizResult ok = obj.GetJhNo(SysParam.softId, SysParam.BranchNo, jhTerminal);
                if (ok.bResult)
                {
                    SysParam.Jh = Utils.ToStringEx(ok.oResult);
                }
                // The retry uses CPU id, BIOS number and computer name. If building that throws,
                // it uses the computer name alone, so a machine bound under the other scheme is
                // still found.
                if (string.IsNullOrWhiteSpace(SysParam.Jh))//重新获取设置
                {
                    try
                    {
                        jhTerminal = HashEncode.GetMD5(hw.GetCpuID() + hw.GetBIOSNumber() + hw.GetComputerName());
                        Log.WriteDebug("获取机号1：参数：主板jhTerminal:" + jhTerminal);
                    }
                    catch
                    {
                        jhTerminal = HashEncode.GetMD5(hw.GetComputerName());
                        Log.WriteDebug("获取机号1：参数：电脑名jhTerminal:" + jhTerminal);
                    }
                    ok = obj.GetJhNo(SysParam.softId, SysParam.BranchNo, jhTerminal);
                    if (ok.bResult) SysParam.Jh = Utils.ToStringEx(ok.oResult);
                }

                // After both lookups fail, FrmSelJH is the last way to supply a number, and
                // success is again judged only by SysParam.Jh.
                if (string.IsNullOrWhiteSpace(SysParam.Jh))
                {
                    MessageBoxEx.Show(this, "本地机号为空，请给前台分配机号！");
                    //重新分配机号
                    FrmSelJH frm = new FrmSelJH();
                    frm.ShowDialog();
                }
                if (string.IsNullOrWhiteSpace(SysParam.Jh))
                    isget = false;
                else
                    isget = true;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmLogin), ex);
            }
            return isget;
        }

        /// <summary>
        /// Returns the server's verdict for the current soft id, branch and Jh; any exception
        /// counts as invalid.
        /// </summary>
        private bool IsValidJh()
        {
            bool isvalid = false;
            try
            {
                BizSysJh obj = new BizSysJh();
                BizResult ok = obj.IsValidJh(SysParam.softId, SysParam.BranchNo, SysParam.Jh);
                isvalid = ok.bResult;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmLogin), ex);
            }
            return isvalid;
        }

        /// <summary>
        /// Compares the fingerprint the server stored for SysParam.Jh with fingerprints computed on
        /// this machine. The disk-based fingerprint is tried first, then the BIOS-based one or the
        /// name-only hash. This mirrors the order in GetLocalJh, so a terminal bound under either
        /// scheme passes.
        /// </summary>
        private bool CheckJh()
        {
            bool ok = false;
            string value = string.Empty;
            try
            {
                BizSysJh objbll = new BizSysJh();
                string jhTerminal = string.Empty;
                HardwareEx hw = new HardwareEx();
                jhTerminal = HashEncode.GetMD5(hw.GetCpuID() + hw.GetDiskId() + hw.GetComputerName());
                Log.WriteDebug("验证机号1：参数：主板jhTerminal:" + jhTerminal);
                BizResult jhinfo = objbll.GetJhTerminal(SysParam.softId, SysParam.BranchNo, SysParam.Jh);
                // When GetJhTerminal fails, value keeps its initial content and the comparisons
                // below still run against it.
                if (!jhinfo.bResult)
                {
                    ok = false;
                }
                else value = Utils.ToStringEx(jhinfo.oResult);
                if (jhTerminal == value) ok = true;
                else//启动没有读到bios，更换jhTerminal的获取方法；
                {
                    try
                    {
                        jhTerminal = HashEncode.GetMD5(hw.GetCpuID() + hw.GetBIOSNumber() + hw.GetComputerName());
                        Log.WriteDebug("验证机号2：参数：主板jhTerminal:" + jhTerminal);
                    }
                    catch
                    {
                        jhTerminal = HashEncode.GetMD5(hw.GetComputerName());
                        Log.WriteDebug("验证机号2：参数：电脑名jhTerminal:" + jhTerminal);
                    }
                    if (jhTerminal == value)
                    {
                        ok = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmLogin), ex);
            }
            return ok;
        }

        /// <summary>
        /// Performs the same check as the IsValidJg call inside Login, but reduces it to a bool and
        /// logs any exception as false.
        /// </summary>
        private bool CheckJg()
        {
            bool isvalid = false;
            try
            {
                BizSysJh obj = new BizSysJh();
                BizResult ok = obj.IsValidJg(SysParam.softId, SysParam.BranchNo);
                isvalid = ok.bResult;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmLogin), ex);
            }
            return isvalid;
        }

        /// <summary>
        /// 保存企业ID和操作员
        /// </summary>
        private void AddSoftInfo()
        {
            // Stores the raw box texts without encoding. In normal mode the enterprise id goes
            // under 1006 and the operator under 1007; in fast mode the enterprise-id box goes
            // under 1008. In both modes the branch goes under 1015 with the current soft id.
            if (!isFast)
            {
                BizSystem.SaveValue(new sys_systemParam()
                {
                    is_disp = "1",
                    sys_value = txtsoftId.Text,
                    sys_id = Utils.ToStringEx(1006)
                });
                BizSystem.SaveValue(new sys_systemParam()
                {
                    is_disp = "1",
                    sys_value = txtUser.Text,
                    sys_id = Utils.ToStringEx(1007)
                });
            }
            else
            {
                BizSystem.SaveValue(new sys_systemParam()
                {
                    is_disp = "1",
                    sys_value = txtsoftId.Text,
                    sys_id = Utils.ToStringEx(1008)
                });
            }

            BizSystem.SaveValue(new sys_systemParam()
            {
                is_disp = "1",
                softid = SysParam.softId,
                sys_value = SysParam.BranchNo,
                sys_id = Utils.ToStringEx(1015)
            });
        }

        /// <summary>
        /// Checks the fields in screen order and stops at the first empty or whitespace-only one,
        /// focusing it. The number prefix on each message identifies which field failed. The
        /// operator check is skipped in fast mode, and a password of only spaces is rejected even
        /// though Login sends the password untrimmed.
        /// </summary>
        private string validate()
        {
            string str = string.Empty;
            if (string.IsNullOrWhiteSpace(txtsoftId.Text))
            {
                str = "1:请先使用同步工具同步数据";
                txtsoftId.Focus(); return str;
            }
            if (!isFast)
            {
                if (string.IsNullOrWhiteSpace(txtUser.Text))
                {
                    str = "2:请输入操作员";
                    txtUser.Focus(); return str;
                }
            }
            if (string.IsNullOrWhiteSpace(txtPwd.Text))
            {
                str = "3:请输入密码";
                txtPwd.Focus(); return str;
            }
            return str;
        }



        /// <summary>
        /// Updates the label and the spinner together, through Invoke when called off the UI
        /// thread. Invoke is synchronous, so the worker waits until the label has changed. picEn
        /// defaults to false, so a plain message also hides the spinner. Errors are logged, not
        /// rethrown.
        /// </summary>
        private void ShowMsg(string msg, bool picEn = false)
        {
            try
            {
                if (labmsg.InvokeRequired)
                {
                    labmsg.Invoke(new ThreadStart(() =>
                    {
                        labmsg.Text = msg;
                        picWait.Visible = picEn;
                    }));
                }
                else
                {
                    labmsg.Text = msg;
                    picWait.Visible = picEn;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmLogin), ex);
            }
        }

        #region 文本框事件

        private void txtsoftId_KeyDown(object sender, KeyEventArgs e)
        {
            // Backspace as well as Enter moves to the operator box. The box's text is selected
            // first, so the next key typed replaces it.
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Back)
            {
                txtUser.SelectAll();
                txtUser.Focus();
            }
        }
        private void txtUser_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter moves to the password box with its text selected, so retyping replaces the old
            // password.
            if (e.KeyCode == Keys.Return)
            {
                txtPwd.SelectAll();
                txtPwd.Focus();
            }
        }

        private void txtPwd_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter submits exactly like the login button and Escape acts as Cancel; both routes
            // keep their handlers' running-worker guards.
            if (e.KeyCode == Keys.Return)
                btnLogin_Click(sender, e);
            else if (e.KeyCode == Keys.Escape)
                btnClose2_Click(sender, e);
        }
        #endregion

        #region 关闭系统

        private void picClose_Click(object sender, EventArgs e)
        {
            // Exits the whole application only when the user confirms with OK; any other answer
            // leaves the form open.
            if (MessageBoxEx.ShowQuestion("确定退出系统？") == DialogResult.OK)
                Application.Exit();
        }
        private void btnClose_Click(object sender, EventArgs e)
        {
            // Unlike btnClose2_Click, this image button skips the threadLog check, so it can ask
            // to exit even while a login is running.
            picClose_Click(sender, e);
        }
        private void btnClose2_Click(object sender, EventArgs e)
        {
            if (threadLog != null && threadLog.IsAlive) return;
            picClose_Click(sender, e);
        }

        #endregion

        #endregion

        #region Refresh
        private void FrmLogin_Shown(object sender, EventArgs e)
        {
            // Shown fires after Load. When the box is disabled because a soft id is stored, Focus
            // has no effect and the focus chosen in Loading remains.
            txtsoftId.Focus();

        }

        #endregion

        #region VIP相关
        public void InitializationWMVip()
        {
            // IsWMVip must be exactly "1". Then the member types are loaded, the flag is set and
            // the client is initialized with four stored token values. Any other value clears
            // StaticModel.IsWMVip and returns without contacting the client.
            string IsOpen = BizSystem.GetValue("IsWMVip", false);
            if (IsOpen == "1")
                StaticModel.typeinfos = new BizVipInfo().GetVipType().LstResult;
            StaticModel.IsWMVip = IsOpen == "1";
            if (!StaticModel.IsWMVip) return;
            WMInitializationDto param = new WMInitializationDto()
            {
                aAccessToken = BizSystem.GetValue("access_token", false),
                aBusinessId = BizSystem.GetValue("business_id", false),
                aPlatId = BizSystem.GetValue("plat_id", false),
                aRefreshToken = BizSystem.GetValue("refresh_token", false)
            };
            MILELOR.Food.POS.ServiceModel.BaseClass.BizResult<string> result = MILELOR.Food.POS.Service.WMVIP.WMVipClient.Initialization(param);
            // A failed initialization is shown and logged, but Login continues to the
            // terminal-bound steps and the main form.
            if (!result.bResult)
            {
                MessageBoxEx.Show(this, "微盟会员初始化失败：" + result.sErrMsg);
                Log.WriteLog(typeof(FrmLogin), "微盟会员初始化失败：" + result.sErrMsg);
            }
        }
        #endregion

        #region 支付模块初始化
        public void InitializationVPay(Form form)
        {
            // Called on the UI thread with the main form before it is shown. Reading form.Handle
            // creates that window's handle, so ShieldInitialize gets a real window. The two
            // member-payment loaders follow and set their visibility flags.
            VPayController controller = new VPayController();
            controller.ShieldInitialize(form.Handle);
            controller.IsSFZFVisible();
            LoadZDPay();
            LoadBWCloudPay();
        }
        private void LoadZDPay()
        {
            try
            {
                // Reads branch-level settings into the ZDUnitiy statics, while the bind code is
                // fixed to "ctx". The next block trims each value and turns null or empty into an
                // empty string.
                ZDUnitiy.Host = BizSystem.GetBranchValue("ZhiDingVIPApiAddress");
                ZDUnitiy.DBName = BizSystem.GetBranchValue("ZhiDingDBName");
                ZDUnitiy.TokenEncryptCode = BizSystem.GetBranchValue("ZhiDingToken");                
                ZDUnitiy.bindCode = "ctx";
                ZDUnitiy.zgShop = BizSystem.GetBranchValue("Branch_id");
                ZDUnitiy.gzKey = BizSystem.GetBranchValue("Branch_key");
                SysParam.ZDSaleNo = BizSystem.GetBranchValue("Branch_code");

                ZDUnitiy.Host = string.IsNullOrEmpty(ZDUnitiy.Host) ? "" : ZDUnitiy.Host.Trim();
                ZDUnitiy.DBName = string.IsNullOrEmpty(ZDUnitiy.DBName) ? "" : ZDUnitiy.DBName.Trim();
                ZDUnitiy.TokenEncryptCode = string.IsNullOrEmpty(ZDUnitiy.TokenEncryptCode) ? "" : ZDUnitiy.TokenEncryptCode.Trim();
                ZDUnitiy.zgShop = string.IsNullOrEmpty(ZDUnitiy.zgShop) ? "" : ZDUnitiy.zgShop.Trim();
                ZDUnitiy.gzKey = string.IsNullOrEmpty(ZDUnitiy.gzKey) ? "" : ZDUnitiy.gzKey.Trim();
                SysParam.ZDSaleNo = string.IsNullOrEmpty(SysParam.ZDSaleNo) ? "" : SysParam.ZDSaleNo.Trim();
                // The module becomes visible only when host, database name and token are all
                // non-empty. The shop id and key are not part of this test.
                if (ZDUnitiy.Host != "" && ZDUnitiy.DBName != "" && ZDUnitiy.TokenEncryptCode != "")
                {
                    //会员管理平台的数据库时，自动更新版本到VIP平台中
                    if (ZDUnitiy.DBName.Contains("bwshopmall"))
                    {
                        string dqver = BizCommon.GetLocalVer();
                        BizResult ok = ZDUnitiy.AddShopBind(dqver, "");
                        if (!ok.bResult)
                        {
                            Log.WriteLog(GetType(), ok.errMsg);
                        }
                    }
                    StaticModel.IsZDVisible = true;
                }
                else
                {
                    StaticModel.IsZDVisible = false;
                }
            }
            catch (Exception ex)
            {
                // An exception part-way through leaves IsZDVisible with whatever value it had
                // before this call.
                Log.WriteLog(GetType(), ex);
            }
        }

        private void LoadBWCloudPay() 
        {
            try
            {
                // The module is visible only when the trimmed host is non-empty and the soft id
                // from Utils.ToIntEx is positive. For example, a set host with soft id "0" keeps
                // it hidden.
                BWCloudUnitiy.Host = BizSystem.GetBranchValue("BWClouldVIPApiAddress");
                BWCloudUnitiy.Softid = Utils.ToIntEx(BizSystem.GetBranchValue("BWClouldSoftid"));
                BWCloudUnitiy.Host = string.IsNullOrEmpty(BWCloudUnitiy.Host) ? "" : BWCloudUnitiy.Host.Trim();
                if (BWCloudUnitiy.Host == "" || BWCloudUnitiy.Softid <= 0)
                {
                    StaticModel.IsBWCloudVIPVisible = false;
                }
                else
                {
                    StaticModel.IsBWCloudVIPVisible = true;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(GetType(), ex);
            }
        }

        #endregion
    }
}
