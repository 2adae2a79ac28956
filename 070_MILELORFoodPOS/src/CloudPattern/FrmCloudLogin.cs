/*
 * Logs a cashier in to the cloud POS and then hands control to the main sales form. On load,
 * stored system parameters prefill the enterprise id and last operator, and the on-screen keypad
 * buttons are wired to type into the focused box. The login button checks the input, then starts
 * Login on a background STA thread. Login calls the login service, fills the static SysParam,
 * checks the saved branch, downloads data, validates the branch site count, the terminal number
 * and the machine code, and finally shows FrmMain or FrmMainSnack modally on the UI thread.
 * Worker-thread UI access goes through ShowMsg and RunOnUi, and the threadLog field blocks a
 * second login or a cancel while one is running.
 */
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.Model.Static;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.POS.CloudPatternController;
using MILELOR.Food.POS.Payment;
using MILELOR.Food.POS.ServiceModel.WMVIP;
using MILELOR.Food.POS.Service.WMVIP;
using MILELOR.Utility;
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace MILELOR.Food.POS.CloudPattern
{
    public partial class FrmCloudLogin : Form
    {
        /// <summary>
        /// Used only for LoginCheck, which validates the three text fields on the UI thread before
        /// any worker thread is started.
        /// </summary>
        private LoginController loginController = new LoginController();
        /// <summary>
        /// Kept as a field; its GetDealNo runs near the end of Login, after every terminal-number
        /// check has passed.
        /// </summary>
        private BizDeal bizDeal = new BizDeal();
        /// <summary>
        /// Holds the running login worker; btnLogin_Click and btnClose2_Click both test IsAlive so
        /// a login cannot be started twice or cancelled halfway.
        /// </summary>
        Thread threadLog = null;    //登录线程
        /// <summary>
        /// InitializeComponent must run first so the controls exist; the style flags then turn on
        /// double-buffered user painting with transparent back colours, which cuts flicker on the
        /// stretched background images.
        /// </summary>
        public FrmCloudLogin()
        {
            InitializeComponent();
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.Selectable, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.SetStyle(ControlStyles.UserPaint, true);
        }

        #region 页面加载
        /// <summary>
        /// 页面加载
        /// </summary>
        private void Loading()
        {
            // Runs before anything else in Loading, so the debug lines written just below go into
            // a freshly handled log folder under the startup path.
            MILELOR.Utility.Log.DeleteLog(Application.StartupPath + "\\log");
            // Clears the designer placeholder text so the status label starts empty.
            labmsg.Text = "";
            //加载配置
            try
            {
                // SoftID is read with softid 0 because the enterprise id is not known yet; Save
                // stores it under softid 0 for the same reason.
                string softId = BizSystem.GetValue(0, Utils.ToStringEx((int)SystemId.SoftID));
                MILELOR.Utility.Log.WriteDebug(typeof(FrmCloudLogin), "softid:" + softId);
                txtsoftId.Text = softId;
                // A stored id is trimmed, and a non-blank one locks the field, so this till stays
                // bound to that enterprise.
                softId = string.IsNullOrEmpty(softId) ? "" : softId.Trim();
                if (softId != "")
                {
                    txtsoftId.Enabled = false;
                }
                // LastOper is stored by Save under the real enterprise id, so it is looked up with
                // the id just read and placed straight into the operator box.
                string oper = BizSystem.GetValue(Utils.ToIntEx(softId), Utils.ToStringEx((int)SystemId.LastOper));
                MILELOR.Utility.Log.WriteDebug(typeof(FrmCloudLogin), "加密userId:" + oper);
                txtUser.Text = oper;
            }
            catch (Exception ex)
            {
                // A failure to read the stored settings is only logged; the form still opens with
                // whatever fields were filled.
                Log.WriteLog(GetType(), ex);
            }
            // Focus moves down to the first empty field: it starts on the enterprise id, moves to
            // the operator if that is filled, then to the password if the operator is also filled.
            // Example: with both an id and an operator stored, the password box ends up focused
            // and selected.
            txtsoftId.Focus();
            txtsoftId.SelectAll();
            if (!string.IsNullOrWhiteSpace(txtsoftId.Text))
            {
                txtUser.Focus();
                txtUser.SelectAll();
            }
            if (!string.IsNullOrWhiteSpace(txtUser.Text))
            {
                txtPwd.Focus();
                txtPwd.SelectAll();
            }
            // The keypad handlers are attached on a background thread, so Loading returns without
            // waiting for them.
            Thread th = new Thread(() =>
            {
                RegButton();
            });
            th.IsBackground = true;
            th.Start();
        }

        /// <summary>
        /// 注册软键盘
        /// </summary>
        private void RegButton()
        {
            // Every child of pnlNum must be a ButtonEx, because the result of the as cast is used
            // directly to subscribe btnNum_Click.
            foreach (Control c in pnlNum.Controls)
            {
                (c as ButtonEx).Click += new System.EventHandler(this.btnNum_Click);
            }
        }
        /// <summary>
        /// 注销软建盘
        /// </summary>
        private void UnRegButton()
        {
            // Removes the same handler that RegButton added; delegate removal matches on target
            // and method, so a new delegate instance still detaches it.
            foreach (Control c in pnlNum.Controls)
            {
                (c as ButtonEx).Click -= new System.EventHandler(this.btnNum_Click);
            }
        }
        #endregion

        private void FrmLogin_Load(object sender, EventArgs e)
        {
            // Loading runs on Load, after the constructor has built the controls and before the
            // form is first shown.
            Loading();
        }

        #region 登录页面
        #region  小键盘
        /// <summary>
        /// 小键盘输入
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNum_Click(object sender, EventArgs e)
        {
            // The button Tag chooses the action. The keypad buttons have TabStop off, so the text
            // box keeps focus and SendKeys types into it. "del" sends a backspace, and any other
            // tag, such as "00", is typed as its characters.
            string tag = Utils.ToStringEx((sender as ButtonEx).Tag);
            switch (tag)
            {
                // The cancel tag closes the form and marks the dialog result No.
                case "cancel": //取消                     
                    Close();
                    this.DialogResult = DialogResult.No;
                    break;
                case "del":   //删除
                    SendKeys.Send("{BACKSPACE}");
                    break;
                default:
                    SendKeys.Send(tag);  //特殊明码转EVENT
                    break;
            }
        }
        #endregion  小键盘

        #region 登录
        /// <summary>
        /// 用户登录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLogin_Click(object sender, EventArgs e)
        {
            // If LoginCheck rejects the input, the method returns before the status label or the
            // spinner is touched.
            if (!this.loginController.LoginCheck(txtsoftId.Text, txtUser.Text, txtPwd.Text))
                return;

            // Both the button and Enter in the password box come through here, so this guard drops
            // a second request while the worker is alive.
            if (this.threadLog != null && this.threadLog.IsAlive)
                return;
            try
            {
                labmsg.Text = string.Empty;
                picWait.Visible = true;
                // The thread is set to STA because the worker itself shows modal dialogs such as
                // FrmDownData and FrmSelJH through ShowDialog, and those need a single-threaded
                // apartment.
                this.threadLog = new Thread(() => { Login(); });
                this.threadLog.IsBackground = true;
                this.threadLog.SetApartmentState(ApartmentState.STA);
                this.threadLog.Start();
            }
            catch (Exception ex)
            {
                labmsg.Text = ex.Message;
                Log.WriteLog(GetType(), ex);
            }
            finally
            {
                // StartPrint runs in finally, so it runs whether or not the worker thread started.
                StartPrint();
            }
        }
        /// <summary>
        /// 登录线程
        /// </summary>
        private void Login()
        {
            try
            {
                MILELOR.Utility.Log.WriteDebug("开始登录...");
                // Passing true shows the wait picture next to the message; later calls without the
                // flag hide it again.
                ShowMsg("开始登录...", true);
                string sMsg = string.Empty;   //返回异常码
                string softIdText = string.Empty, userText = string.Empty, pwdText = string.Empty;
                // The text boxes are read on the UI thread; Invoke waits until the lambda has run,
                // so the three locals hold the values before they are used below.
                RunOnUi(() => { softIdText = txtsoftId.Text; userText = txtUser.Text; pwdText = txtPwd.Text; });
                LoginUserParam login = new LoginUserParam();
                login.sUserPwd = pwdText;
                login.sIsfast = "0";
                login.sUserId = userText.Trim();
                // int.Parse throws on a blank or non-numeric enterprise id; the outer catch then
                // shows the exception text in the status label.
                login.iSoftid = int.Parse(softIdText.Trim());

                BizSysOper bizsys = new BizSysOper();
                // The service call runs on the worker thread, so the form keeps repainting while
                // it waits.
                LoginUserResult uResult = bizsys.Login(login);
                if (uResult.bResult)
                {
                    #region 登录成功后的系统参数处理
                    // The login result is copied into the static SysParam, which every later step
                    // here and the main forms read from.
                    SysParam.softId = uResult.softid;
                    SysParam.operId = uResult.operid;
                    SysParam.BranchNo = uResult.sBranch_no;
                    SysParam.StockNo = PosConfig.PosInstance.itemSetup.stock;
                    SysParam.branch_addr = uResult.branch_addr;
                    SysParam.branch_name = uResult.branch_name;
                    SysParam.branch_tel = uResult.branch_tel;
                    SysParam.operName = uResult.oper_name;
                    // Jh starts as "01" and is replaced by GetLocalJh before any terminal-number
                    // check uses it.
                    SysParam.Jh = "01";

                    // When the till is configured with its own POS menu, the configured menu and
                    // branch number override the server values, so the branch check below compares
                    // the configured branch.
                    if (PosConfig.PosInstance.itemSetup.IsPosMenu)
                    {
                        SysParam.PosMenu = PosConfig.PosInstance.itemSetup.menu_no;
                        SysParam.BranchNo = PosConfig.PosInstance.itemSetup.branch_jg;
                    }
                    // lastBranch is written by Save after each successful login, so it holds the
                    // branch of the previous login on this till.
                    String value = MILELOR.Food.POS.BLL.BizSystem.GetValue(SysParam.softId, Utils.ToStringEx((int)MILELOR.Food.Model.SystemId.lastBranch));
                    if (!string.IsNullOrWhiteSpace(value))
                    {
                        // If this till already has a branch saved, only a login whose branch
                        // number, as set above, matches it may go on. A till with no saved branch (the first
                        // login) skips this check.
                        if (SysParam.BranchNo != value)
                        {
                            // The message quotes the server branch from the login result, even
                            // when the compared BranchNo came from local config.
                            RunOnUi(() => MessageBoxEx.Show(this, string.Format("收银员属于{0}机构操作员，不允许登录到[{1}]机构销售!", uResult.sBranch_no, value)));
                            // Calling ShowMsg without the flag clears the label and hides the wait
                            // picture.
                            ShowMsg("");
                            return;
                        }
                    }
                    try
                    {
                        ShowMsg("正在检查数据库脚本...", true);
                        // A failure in UpdateDB is logged and login continues.
                        MILELOR.Food.POS.BLL.BizSystem.UpdateDB(MILELOR.Food.Model.SysParam.softId);
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(this.GetType(), ex);
                    }


                    #endregion
                    BizDownData bizData = new BizDownData();
                    ShowMsg("获取下载数据", true);
                    //下载数据
                    BizResult dResult = bizData.IsDownLoad(SysParam.softId, SysParam.BranchNo);
                    // A true result means data must be downloaded. If the server code is "2005"
                    // and parameter "1005" is non-empty, the local data is cleared first.
                    // FrmDownData is then shown modally on this worker thread, not through
                    // RunOnUi.
                    if (dResult.bResult)
                    {
                        if (Utils.ToStringEx(dResult.oResult) == "2005")
                        {
                            string IsClearInit = BizSystem.GetValue("1005", false);
                            if (!string.IsNullOrEmpty(IsClearInit))
                            {
                                ShowMsg("正在开业清库..." + Utils.ToStringEx(dResult.oResult), true);
                                BizSystem.ClearDataDB();
                            }
                        }
                        FrmDownData dform = new FrmDownData();
                        DialogResult ddState = dform.ShowDialog();
                        // Only a No result from the download form stops the login; any other
                        // result goes on.
                        if (ddState == DialogResult.No)
                        {
                            ShowMsg("");
                            return;
                        }
                    }

                    // When GetPosMenuType is "1", all menu types are loaded. Otherwise the server
                    // menu_no becomes PosMenu, replacing any value taken from local config above.
                    string IsGetPosMenuType = BizSystem.GetValue("GetPosMenuType", false);
                    SysParam.MenuType = uResult.MenuType;
                    if (IsGetPosMenuType == "1")
                        SysParam.ListMenuType = bizsys.GetMenuTypeAll();
                    else
                        SysParam.PosMenu = uResult.menu_no;
                    SysParam.Trade = MILELOR.Food.Model.PosConfig.PosInstance.deskSetup.posTrade;
                    SysParam.sGrant = uResult.sGrant;
                    SysParam.sGrantValue = uResult.sGrantValue;
                    SysParam.Pwd = login.sUserPwd;
                    //获取POS版本信息
                    DateTime dt = File.GetCreationTime(Application.ExecutablePath);
                    string strVer = BizUpdateApp.BizGetLocalVer();
                    pos_log log = new pos_log();
                    log.softid = SysParam.softId;
                    log.oper_type = Utils.ToStringEx((int)MILELOR.Food.Model.Operator.UserLogon);
                    log.oper_txt = "云端用户登录" + userText + "；版本号：" + strVer + "；编译时间：" + dt.ToString();
                    MILELOR.Food.POS.BLL.BizLog.AddOperLog(log);

                    ShowMsg("正在验证机构总站点数...", true);
                    BizSysJh bizjh = new BizSysJh();
                    BizResult jgResult = bizjh.IsValidJg(SysParam.softId, SysParam.BranchNo);
                    // A failed branch site-count check stops the login. A passed check that still
                    // carries oResult text shows that text as a notice and goes on.
                    if (!jgResult.bResult)
                    {
                        RunOnUi(() => MessageBoxEx.Show(this, jgResult.errMsg));
                        ShowMsg("登录失败！" + jgResult.errMsg);
                        return;
                    }
                    if (!string.IsNullOrWhiteSpace(Utils.ToStringEx(jgResult.oResult)))
                    {
                        RunOnUi(() => MessageBoxEx.Show(this, Utils.ToStringEx(jgResult.oResult)));
                    }
                    ShowMsg("正在获取机号...", true);
                    // GetLocalJh may itself open FrmSelJH; false here means no terminal number is
                    // set even after that.
                    if (!GetLocalJh())
                    {
                        RunOnUi(() => picWait.Visible = false);
                        RunOnUi(() => MessageBoxEx.Show(this, "未设置机号，请设置好机号再试！"));
                        ShowMsg("登录失败！未设置机号");
                        return;
                    }
                    ShowMsg("正在验证机号是否有效...", true);
                    // The server must accept the terminal number for this enterprise and branch
                    // before the machine code is compared.
                    if (!IsValidJh())
                    {
                        RunOnUi(() => MessageBoxEx.Show(this, "机号验证无效，无法登录！"));
                        ShowMsg("登录失败！机号验证无效");
                        return;
                    }
                    ShowMsg("正在验证机号是否被占用...", true);
                    // If the machine code does not match, the cashier is offered FrmSelJH. An OK
                    // result lets the login continue, and any other result stops it.
                    if (!CheckJh())
                    {
                        RunOnUi(() => MessageBoxEx.Show(this, string.Format("[{0}]机号被占用/解除绑定，请重新分配机号", SysParam.Jh)));
                        FrmSelJH fjh = new FrmSelJH();
                        if (fjh.ShowDialog() != DialogResult.OK)
                        {
                            RunOnUi(() => picWait.Visible = false);
                            RunOnUi(() => MessageBoxEx.Show(this, "请重新分配机号！"));
                            ShowMsg("登录失败！机号未解除绑定或被占用");
                            return;
                        }
                    }
                    ShowMsg("正在获取当班信息...", true);
                    // The shift serial number is fetched only after all terminal-number checks
                    // have passed, since it depends on SysParam.Jh.
                    bizDeal.GetDealNo();  //.得到班次流水号

                    //新增机构关联会员配置
                    bizsys.InsertMenu(SysParam.softId, SysParam.BranchNo, SysParam.Jh);
                    //初始化微盟会员
                    InitializationWMVip();
                    //保存配置
                    new Thread(() =>
                    {
                        // All parameters are reloaded, then Save runs on this separate thread. The
                        // thread is not marked background, so it can finish even if the app is
                        // closing; its errors are only logged.
                        MILELOR.Food.POS.BLL.BizSystem.GetAllValue();
                        try
                        {
                            Save(); //保存配置.
                        }
                        catch (Exception ex)
                        {
                            Log.WriteLog(typeof(FrmCloudLogin), ex);
                        }
                    }).Start();

                    //插入系统日志
                    MILELOR.Food.POS.BLL.BizLog.AddOperLog(new pos_log
                    {
                        softid = SysParam.softId,
                        jh_no = SysParam.Jh,
                        oper_type = Utils.ToStringEx((int)Operator.UserLogon),
                        oper_txt = "用户登录" + userText + " 操作系统：" + HardwareEx.Get_OSVersion()
                    });

                    //十天执行一次去日志和历史查询数据
                    new System.Threading.Tasks.Task(() =>
                    {
                        // The cleanup runs on a Task, so it does not delay opening the main form.
                        new BizSale().TimingDelete();
                    }).Start();
                    // Login normally runs on the worker, so the main form is created and shown
                    // through Invoke on the UI thread. Invoke blocks the worker until the main
                    // form's ShowDialog returns. This login form is hidden, not closed, during
                    // that time.
                    if (this.InvokeRequired)
                    {
                        this.Invoke(new ThreadStart(() =>
                        {
                            this.Hide();
                            // Snack-type trades get the snack main form; every other trade gets
                            // FrmMain. In both cases the payment setup runs before ShowDialog.
                            if (SysParam.Trade == PosTrade.snackType)
                            {
                                FrmMainSnack mg = new FrmMainSnack();
                                InitializationVPay(mg);
                                mg.ShowDialog();
                            }
                            else
                            {
                                FrmMain mg = new FrmMain();
                                InitializationVPay(mg);
                                mg.ShowDialog();
                            }
                        }));
                    }
                    else
                    {
                        this.Hide();
                        if (SysParam.Trade == PosTrade.snackType)
                        {
                            FrmMainSnack mg = new FrmMainSnack();
                            InitializationVPay(mg);
                            mg.ShowDialog();
                        }
                        else
                        {
                            FrmMain mg = new FrmMain();
                            InitializationVPay(mg);
                            mg.ShowDialog();
                        }
                    }
                }
                else
                {
                    // The server error code is appended when present. Example: errMsg X with code
                    // 101 shows "X,错误代码:101".
                    sMsg = uResult.sErrCode; //异常代码
                    if (string.IsNullOrWhiteSpace(sMsg))
                    {
                        ShowMsg(uResult.errMsg);
                    }
                    else
                    {
                        ShowMsg(uResult.errMsg + ",错误代码:" + sMsg);
                    }
                }
            }
            catch (Exception exp)
            {
                // Any exception in the worker ends up here: the text is shown in the label, the
                // wait picture is hidden, and the error is logged.
                ShowMsg("登陆异常:" + exp.Message);
                Log.WriteLog(this.GetType(), exp);
            }

        }

        /// <summary>
        /// Persists what Loading reads next time. SoftID is stored under softid 0, and the rest
        /// under the real id. The terminal number's key is "1016" plus the branch number, the same
        /// key GetLocalJh reads, so each branch keeps its own terminal. Example: branch 0001 gives
        /// key 10160001.
        /// </summary>
        private void Save()
        {
            try
            {

                //保存机构id
                sys_systemParam st = new sys_systemParam();
                st.softid = 0;
                st.is_disp = "1";
                st.sys_id = Utils.ToStringEx((int)SystemId.SoftID);
                st.sys_value = Utils.ToStringEx(SysParam.softId);
                MILELOR.Food.POS.BLL.BizSystem.SaveValue(st);
                //保存机构号
                sys_systemParam st1 = new sys_systemParam();
                st1.softid = SysParam.softId;
                st1.is_disp = "1";
                st1.sys_id = Utils.ToStringEx((int)SystemId.lastBranch);
                st1.sys_value = SysParam.BranchNo;
                MILELOR.Food.POS.BLL.BizSystem.SaveValue(st1);
                //保存机构关联的机号
                sys_systemParam jsyspara = new sys_systemParam();
                jsyspara.softid = SysParam.softId;
                jsyspara.is_disp = "1";
                jsyspara.sys_id = "1016" + SysParam.BranchNo;
                jsyspara.sys_value = SysParam.Jh;
                MILELOR.Food.POS.BLL.BizSystem.SaveValue(jsyspara);
                //保存操作员
                sys_systemParam st2 = new sys_systemParam();
                st2.softid = SysParam.softId;
                st2.is_disp = "1";
                st2.sys_id = Utils.ToStringEx((int)SystemId.LastOper);
                st2.sys_value = SysParam.operId;
                MILELOR.Food.POS.BLL.BizSystem.SaveValue(st2);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 微盟会员初始化
        /// </summary>
        public void InitializationWMVip()
        {
            // The feature is on only when IsWMVip is exactly "1". The member type list is loaded
            // before the static flag is set, and the method returns early when the feature is off.
            string Model = MILELOR.Food.POS.BLL.BizSystem.GetValue("IsWMVip", false);
            if(Model=="1")
                StaticModel.typeinfos = new MILELOR.Food.POS.BLL.BizVipInfo().GetVipType().LstResult; //微盟会员类型 
            StaticModel.IsWMVip = Model == "1";   //是否微盟会员-缓存中的启用微盟参数是准确的   
            if (!StaticModel.IsWMVip) return;
            // The four token values come from stored system parameters and are passed unchanged to
            // the client initialisation.
            var postInfo = new WMInitializationDto
            {
                aAccessToken = MILELOR.Food.POS.BLL.BizSystem.GetValue("access_token", false),
                aBusinessId = MILELOR.Food.POS.BLL.BizSystem.GetValue("business_id", false),
                aPlatId = MILELOR.Food.POS.BLL.BizSystem.GetValue("plat_id", false),
                aRefreshToken = MILELOR.Food.POS.BLL.BizSystem.GetValue("refresh_token", false)
            };
            var clearResut = WMVipClient.Initialization(postInfo);
            // A failed initialisation is shown and logged, but it does not stop the login.
            if (!clearResut.bResult)
            {
                RunOnUi(() => MILELOR.Food.ControlEx.MessageBoxEx.Show(this, "微盟会员初始化失败：" + clearResut.sErrMsg));
                Log.WriteLog(typeof(FrmLogin), "微盟会员初始化失败：" + clearResut.sErrMsg);
            }
        }

        /// <summary>
        /// 初始化威富通支付参数
        /// </summary>
        public void InitializationVPay(Form form)
        {
            // Called on the UI thread just before ShowDialog; reading form.Handle creates the main
            // form's window handle if it does not exist yet.
            VPayController vpayContorller = new MILELOR.Food.POS.Payment.VPayController();
            vpayContorller.ShieldInitialize(form.Handle);   //初始化盾包
            vpayContorller.IsSFZFVisible();             //是否启用先行收付款按钮
        }

        #region 检查机号
        /// <summary>
        /// 获取客户端机号
        /// </summary>
        /// <returns></returns>
        private bool GetLocalJh()
        {
            bool vret = false;
            try
            {
                // The terminal number is looked up under "1016" plus the current branch number,
                // matching the key Save writes.
                SysParam.Jh = Utils.ToStringEx(BizSystem.GetValue("1016" + SysParam.BranchNo, false));
                if (string.IsNullOrWhiteSpace(SysParam.Jh))
                {
                    RunOnUi(() => MessageBoxEx.Show(this,"本地机号为空，请给前台分配机号！"));
                    FrmSelJH fjh = new FrmSelJH();
                    fjh.ShowDialog();
                }
                // SysParam.Jh is tested again after the dialog, so true is returned only if it is
                // non-blank at that point. Any exception returns false.
                if (string.IsNullOrWhiteSpace(SysParam.Jh))
                    vret = false;
                else
                    vret = true;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmCloudLogin), ex);
            }
            return vret;
        }
        /// <summary>
        /// 机号验证
        /// </summary>
        /// <returns></returns>
        private bool IsValidJh()
        {
            bool vret = false;
            try
            {
                BizSysJh bizjh = new BizSysJh();
                BizResult result = bizjh.IsValidJh(SysParam.softId, SysParam.BranchNo, SysParam.Jh);
                // The server result is returned as is; an exception is logged and counts as
                // invalid.
                vret = result.bResult;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmLogin), ex);
            }
            return vret;
        }
        /// <summary>
        /// 检查本站点是否存在
        /// </summary>
        /// <returns></returns>
        private bool CheckJh()
        {
            bool vret = false;
            string strCpu = string.Empty;
            try
            {
                BizSysJh bizjh = new BizSysJh();
                #region 机器码
                string localCpu = string.Empty;
                HardwareEx hardware = new HardwareEx();
                // The local machine code is the MD5 of the CPU id, disk id and computer name
                // joined together. It is compared with the code the server holds for this
                // enterprise, branch and terminal.
                localCpu = MILELOR.Utility.HashEncode.GetMD5(hardware.GetCpuID() + hardware.GetDiskId() + hardware.GetComputerName());
                #endregion
                BizResult bResult = bizjh.GetJhTerminal(SysParam.softId, SysParam.BranchNo, SysParam.Jh);
                // If the server lookup fails, the terminal counts as taken and false is returned
                // without any hashing comparison.
                if (!bResult.bResult)
                {
                    vret = false;
                    return vret;
                }
                strCpu = Utils.ToStringEx(bResult.oResult);
                if (localCpu == strCpu) vret = true;
                else //跟换硬盘，因此外附机器码
                {
                    // The second candidate uses the BIOS number in place of the disk id; either
                    // match returns true, and no match returns false.
                    localCpu = MILELOR.Utility.HashEncode.GetMD5(hardware.GetCpuID() + hardware.GetBIOSNumber() + hardware.GetComputerName());
                    if (localCpu == strCpu)
                    {
                        vret = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmLogin), ex);
            }
            return vret;
        }
        /// <summary>
        /// 检查机构站点数是否已经达到最大
        /// </summary>
        /// <returns></returns>
        private bool CheckJg()
        {
            bool vret = false;
            try
            {
                BizSysJh bizjh = new BizSysJh();
                // Makes the same site-count call that Login makes through IsValidJg, returning
                // only its success flag, or false on an exception.
                BizResult bResult = bizjh.IsValidJg(SysParam.softId, SysParam.BranchNo);
                vret = bResult.bResult;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmLogin), ex);
            }
            return vret;
        }
        #endregion 检查机号

        private void StartPrint()
        {
            try
            {
                // The print setting is read inside try, so an exception from the config access is
                // logged and not raised to btnLogin_Click.
                bool isTDPrint = PosConfig.PosInstance.PrintSetup.IsTDPrint;
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmLogin), ex);
            }
        }

        private void ShowMsg(string msg, bool picEn = false)
        {
            try
            {
                // Safe to call from the worker or the UI thread; the label and the wait picture
                // are always updated together on the UI thread.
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
            catch (Exception ex) { Log.WriteLog(this.GetType(), ex); }
        }

        private void RunOnUi(Action action)
        {
            // Invoke is synchronous, so the worker waits until the action has finished. Login
            // relies on this to read the text boxes and to wait until a message box is closed.
            if (this.InvokeRequired)
                this.Invoke(action);
            else
                action();
        }
        #region 重写button keydown事件
        /// <summary>
        /// SOFTID回车
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtsoftId_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the enterprise id box moves the cursor to the operator box with its text
            // selected.
            if (e.KeyCode == Keys.Return)
            {
                txtUser.SelectAll();
                txtUser.Focus();
            }
        }
        private void txtBranchNo_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void txtUser_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the operator box moves the cursor to the password box with its text
            // selected.
            if (e.KeyCode == Keys.Return)
            {
                txtPwd.SelectAll();
                txtPwd.Focus();
            }
        }
        private void txtPwd_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter submits, the same as the login button. Escape goes through btnClose2_Click,
            // which keeps the same guard against a running login.
            if (e.KeyCode == Keys.Return)
                btnLogin_Click(sender, e);
            else if (e.KeyCode == Keys.Escape)
                btnClose2_Click(sender, e);
        }
        #endregion
        private void picClose_Click(object sender, EventArgs e)
        {
            // Ends the whole application, not just this form, but only after the user confirms.
            if (MessageBoxEx.ShowQuestion("确定退出系统？") == DialogResult.OK)
                Application.Exit();
        }
        #endregion
        #endregion  登录页面

        #region 标题栏
        /// <summary>
        /// 关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // The title-bar close button uses the same exit confirmation.
            picClose_Click(sender, e);
        }
        #endregion

        #region 登录窗口按钮
        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose2_Click(object sender, EventArgs e)
        {
            // Cancel is ignored while the login worker is still running.
            if (this.threadLog != null && this.threadLog.IsAlive)
            {
                return;
            }
            picClose_Click(sender, e);
        }
        #endregion

        private void FrmCloudLogin_Shown(object sender, EventArgs e)
        {
            // Focus goes to the enterprise id box when the form is first shown; if Loading
            // disabled that box, it cannot take focus.
            txtsoftId.Focus();
        }

        private void FrmCloudLogin_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Detaches the keypad handlers that RegButton attached.
            this.UnRegButton();
        }
    }
}
