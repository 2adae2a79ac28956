using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.BLL.Promotion;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.DalneNiaApiModel;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pay.WPayNew;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Pub.DrawControl;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS
{
    /// <summary>
    /// 主窗体
    /// </summary>
    public partial class FrmMainNew : MILELOR.Cloud.POS.Pub.FrmBase
    {
        private MILELOR.Cloud.POS.Model.SetupSet setupSet;

        #region 声明变量
        /// <summary>
        /// 货品信息对象
        /// </summary>
        private MILELOR.Cloud.POS.BLL.BizItemCls itemCls;

        /// <summary>
        /// 货品信息对象
        /// </summary>
        private MILELOR.Cloud.POS.BLL.BizItemInfo itemInfo;

        /// <summary>
        /// 总金额
        /// </summary>
        private decimal dTotal = 0;

        /// <summary>
        /// 单号
        /// </summary>
        private string sheetNo = "";

        /// <summary>
        /// 销售主表放到内存防止打印报错
        /// </summary>
        private string sLongSheetNo = "";

        /// <summary>
        /// 表销售类
        /// </summary>
        private MILELOR.Cloud.POS.BLL.BizSale bizSale;

        /// <summary>
        /// 单号操作类
        /// </summary>
        private MILELOR.Cloud.POS.BLL.BizSheetNo sheet;

        /// <summary>
        /// 是否可积分标识
        /// </summary>
        private bool isIntegral = true;

        private string vipNo = "";

        /// <summary>
        /// 用户行类型.
        /// </summary>
        private string paneLineType = "";

        /// <summary>
        /// 用户行风格.
        /// </summary>
        private int paneStyleTyle = 0;

        /// <summary>
        /// 营业员ID
        /// </summary>
        private string saleManId = "";

        /// <summary>
        /// 货品单集合
        /// </summary>
        private List<UserItemNew> itemList = new List<UserItemNew>();

        /// <summary>
        /// 临时数据
        /// </summary>
        private List<UserItemNew> tmpUserItemList = new List<UserItemNew>();

        private UserItemNew paenEx;

        private string strReMark = "";

        /// <summary>
        /// 网络状态
        /// </summary>
        private NetState oldNet = NetState.Normal;
        /// <summary>
        /// 会员集合
        /// </summary>
        private vip_infoResult vipInfo;

        private VipInfoDalneNia vipinfo_DalneNia;
        private string userId = "";
        private SFVipInfo sFVipInfo;
        /// <summary>
        /// 店铺是否已激活，线上用
        /// </summary>
        private bool IsActivateShop = true;
        /// <summary>
        /// 查询类型
        /// </summary>
        private QueryType queryType;
        /// <summary>
        /// 平台用户
        /// </summary>
        private BizPosUser bizPosUser;
        /// <summary>
        /// 是否打印
        /// </summary>
        private bool isprint = false;
        /// <summary>
        /// 毛量
        /// </summary>
        private decimal mlAmt = 0;
        private string scanBarcode = "";
        private decimal poisonQty = 0;
        private pos_poison poison = null;
        private bool isNoPayRet = false;
        private string orgsheetNo = "";
        private List<pos_pay> payList = null;
        private bool isPickUpOrder = false;
        private string ydSheetNo;

        private pos_masterorderResult _master = null;
        private bool isCancelVip = false;

        private List<pos_detail> cPosDetail = null;

        private decimal totalAmt = 0;


        /// <summary>
        /// 更新店铺订单获取上传信息时间
        /// </summary>
        private string shopLastTime = "";

        //上次获取小程序订单时间
        private string XCXLastTime = "";

        /// <summary>
        /// 是否显示关闭确认
        /// </summary>
        private bool isShowDialog = true;

        /// <summary>
        /// 是否快捷会员充值
        /// </summary>
        private bool isFastVipPay = false;

        /// <summary>
        /// 快捷会员充值
        /// </summary>
        private vip_infoResult fastVipInfo;

        private PromotionComputingCenterService service = null;

        private System.Windows.Forms.Timer timerShow;

        /// <summary>
        /// 是否打印发票QrCode标识码,零售取消功能调用
        /// </summary>
        private bool isPrintInvoinceQrCode = false;
        #endregion

        private string _SaleMan = null;

        /// <summary>
        /// Each setter writes the value to both the backing field and the card header control, so
        /// the two stay in step.
        /// </summary>
        public string SaleMan {
            get { return _SaleMan; }
            set { uSaleCardHead1.SaleMan = _SaleMan = value; }
        }

        private string _txtVipNo = null;

        public string txtVipNo {
            get { return _txtVipNo; }
            set { uSaleCardHead1.txtVipNo = _txtVipNo = value; }
        }

        private string _VipName = null;

        public string VipName {
            get { return _VipName; }
            set { uSaleCardHead1.VipName = _VipName = value; }
        }

        private decimal? _vipIntegral = null;

        public decimal? vipIntegral {
            get { return _vipIntegral; }
            set { uSaleCardHead1.vipIntegral = _vipIntegral = value; }
        }

        private decimal? _vipMoeny = null;

        public decimal? vipMoeny {
            get { return _vipMoeny; }
            set { uSaleCardHead1.vipMoeny = _vipMoeny = value; }
        }


        private string _MianSheetno = null;

        public string MianSheetno {
            get { return _MianSheetno; }
            set { uSaleCardHead1.MianSheetno = _MianSheetno = value; }
        }

        /// <summary>
        /// The sheet number is read back from the header control and trimmed; it has no backing
        /// field of its own.
        /// </summary>
        public string SheetNo {
            get { return uSaleCardHead1.SheetNo.Trim(); }
            set { uSaleCardHead1.SheetNo = value; }
        }

        private const int WM_SYSCOMMAND = 0x0112;
        private const int SC_MINIMIZE = 0xF020;

        private ScanerHook listener;
        private bool isListen;
        private bool isChiness;
        private int SH;
        private int SW;

        /// <summary>
        /// 重写 WndProc 方法目的不响应Alt+F4
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            // When the main window is set top-most, every WM_SYSCOMMAND is swallowed, not only
            // Alt+F4: minimize, maximize, move and the system-menu close are all ignored as well.
            if (SysPara.Instance.setupOpSet.IsMainTopMost)
            {
                if (m.Msg == WM_SYSCOMMAND)
                {
                    return;
                }
            }
            base.WndProc(ref m);
        }


        #region 键盘锁
        [DllImport("user32.dll", EntryPoint = "GetLastInputInfo")]
        public static extern bool GetLastInputInfo(ref LASTINPUTINFO plii);

        [DllImport("user32.dll", EntryPoint = "GetForegroundWindow", ExactSpelling = true, CharSet = CharSet.Auto)]//该API获得最前窗口
        public static extern IntPtr GetForegroundWindow();

        [DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]//该API将指定窗口带到屏幕的最前面
        public static extern bool SetForegroundWindow(IntPtr hwnd);

        /// <summary>
        /// Returns the milliseconds since the last keyboard or mouse input, or 0 if the call fails,
        /// which reads as "just active". Environment.TickCount wraps about every 24.9 days and then
        /// turns negative, so the difference is taken as an unsigned 32-bit value.
        /// </summary>
        public long getIdleTick()
        {
            LASTINPUTINFO vLastInputInfo = new LASTINPUTINFO();
            // GetLastInputInfo needs cbSize set to the struct size, 8 bytes here, or the call
            // fails.
            vLastInputInfo.cbSize = Marshal.SizeOf(vLastInputInfo);
            if (!GetLastInputInfo(ref vLastInputInfo)) return 0;
            else return unchecked((uint)Environment.TickCount - vLastInputInfo.dwTime);
        }

        /// <summary>
        /// 窗体关闭中
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmMainNew_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            try
            {
                // When the held-sale guard is set to "1", closing is refused while any held sale
                // remains; every other value skips the check.
                string isfetchnoexit = BizSystem.GetValue(SysIds.posInFetchNoExit, false);
                if (isfetchnoexit == "1")
                {
                    BizSale sale = new BizSale();
                    int cnt = sale.GetFetchCount();
                    if (cnt > 0)
                    {
                        MessageBoxEx.Show("有挂单不能退出软件");
                        e.Cancel = true;
                        return;
                    }
                }

                // The open-shift check only warns; unlike the held-sale check it never cancels the
                // close.
                var IsExitDealMsg = BizSystem.GetValue(SysIds.IsExitDealMsg, false);
                if (IsExitDealMsg == "1")
                {
                    var dealNo = new BizDeal().GetDealNo("");
                    if (!string.IsNullOrWhiteSpace(dealNo))
                    {
                        MessageBoxEx.Show(this, "前台尚未交班");
                    }
                }

                if (this.isShowDialog)
                {
                    // The dialog offers OK and Cancel but the result is compared with
                    // DialogResult.Yes, so exit proceeds only if MessageBoxEx maps its confirm
                    // button to Yes; any other result cancels the close.
                    if (MessageBoxEx.Show(this, "是否退出软件？", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        // In this trade edition the operator must pass an extra authorisation
                        // before exit; a refusal cancels the close and nothing has yet been backed
                        // up or released.
                        if (SysPara.Trade == PosTrade.巴枫适用)
                        {
                            bool flag = false;
                            flag = AuthOper.Authorized("BQ", "", "");
                            if (!flag)
                            {
                                e.Cancel = true;
                                return;
                            }
                        }
                        try
                        {
                            // The config file is copied into XmlBak under a name built from the
                            // short date and current time, so each exit keeps its own copy; a copy
                            // within the same time value overwrites the earlier one.
                            string path = System.IO.Path.Combine(Xml.AppPath, "XmlBak");
                            if (!System.IO.Directory.Exists(path))
                                System.IO.Directory.CreateDirectory(path);

                            try
                            {
                                // Granting the Everyone SID full control is best effort; failure
                                // is ignored and the backup copy is still attempted.
                                System.Security.AccessControl.DirectorySecurity sec = System.IO.Directory.GetAccessControl(path);
                                System.Security.Principal.SecurityIdentifier usersid = new System.Security.Principal.SecurityIdentifier(System.Security.Principal.WellKnownSidType.WorldSid, null);
                                System.Security.AccessControl.FileSystemAccessRule ace = new System.Security.AccessControl.FileSystemAccessRule(usersid, System.Security.AccessControl.FileSystemRights.FullControl, System.Security.AccessControl.AccessControlType.Allow);
                                sec.AddAccessRule(ace);
                                System.IO.Directory.SetAccessControl(path, sec);
                            }
                            catch { }

                            var fromName = System.IO.Path.Combine(Xml.AppPath, "Config.xml");
                            var toName = System.IO.Path.Combine(path, "Config_" + DateTimeEx.GetShortDate + DateTimeEx.GetNowTime + ".xml");
                            System.IO.File.Copy(fromName, toName, true);

                        }
                        catch
                        {

                        }

                        // The handler is detached before the exit steps so that the
                        // Application.Exit call below, which raises FormClosing again, does not
                        // re-enter this method and ask the question a second time.
                        this.FormClosing -= this.FrmMainNew_FormClosing;

                        if (SysPara.Instance.setupOpSet.IsCtrlHomeTray)
                        {
                            try
                            {
                                if (actHook != null)
                                {
                                    actHook.KeyDown -= actHook_KeyDown;
                                    actHook.Stop();
                                    actHook = null;
                                    IsKeyBoardHook = false;
                                }
                            }
                            catch (Exception ex)
                            {
                                Log.WriteLog(this.GetType(), "释放勾键盘失败：原因：" + ex.Message);
                            }
                        }

                        try
                        {
                            ntfMenu.Dispose();
                            ntfMenu = null;
                        }
                        catch (Exception ex)
                        {
                            Log.WriteLog(this.GetType(), "释放托盘：原因：" + ex.Message);
                        }
                        //备份销售数据
                        bizSale.BakSaleData();

                        //清除客显
                        if (SysPara.Instance.setupVideoSet.IsVideo)
                        {
                            DJVideo vi = new DJVideo();
                            string vo_s = "退出软件";
                            vo_s = vi.PaddingCenter(vo_s, 40);
                            List<string> arr_vl = new List<string>();
                            arr_vl.Add(vo_s);
                            vi.SendVideoMsg(Utils.ToStringEx(44), arr_vl);
                            if (SysPara.Instance.setupVideoSet.IsClear)
                                vi.ClearVideo();
                            string modelVideo = SysPara.Instance.setupVideoSet.VideoModel;
                            switch (modelVideo)
                            {
                                case "迪杰":
                                    DJVideo.exitWfSDK();
                                    break;
                                case "迪杰2020":
                                    DJVideoNew.exitWfSDK();
                                    break;
                            }
                        }

                        //TTS
                        Task.Factory.StartNew(() =>
                        {
                            if (SysPara.Instance.setupOpSet.IsOpenVoice && SysPara.IsIniVoice)
                                BWWinTTSSDK.BWTTS_Free();
                        });

                        // For these scales the port is created and then destroyed at once, so the
                        // release runs even when no port was open during the session.
                        var deviceName = SysPara.Instance.SelScaleShow.scalgeName;
                        if (deviceName == "PS1XD" || deviceName == "PS1X6" || deviceName == "PS1X-New")
                        {
                            EBDingJianNew.CreateComm();
                            EBDingJianNew.destoryComm();
                        }

                        if (SysPara.Instance.setupMoneyBox.SeledShowDevice == "VC110")
                        {
                            HSDisplay.CloseHSCom();
                        }

                        Xml.CheckConfig("Config.xml");

                        if (SysPara.Instance.setupOpSet.IsCloseWindows)
                        {
                            if (MessageBoxEx.Show(this, "是否退出后自动关闭Windows？", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                            {
                                // The shutdown is started before the later cleanup steps, and "-t
                                // 0" gives no delay, so Windows may begin shutting down while old
                                // data is still being deleted.
                                System.Diagnostics.Process.Start("shutdown.exe", "-s -t 0");    //退出并关机
                            }
                        }
                        //退出后删除数据
                        if (SysPara.Instance.setupOpSet.IsAutoDeleteSet && (SysPara.Instance.setupOpSet.DelBakDataDay > 0 || SysPara.Instance.setupOpSet.DelLogFileDay > 0))
                        {
                            if (SysPara.Instance.setupOpSet.IsAutoDeleteTip)
                            {
                                if (MessageBoxEx.Show(this, "您已开启自动删除数据，是否退出后自动删除", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                                {
                                    new FrmCommon().AutoDeleteData();
                                }
                            }
                            else
                            {
                                new FrmCommon().AutoDeleteData();
                            }
                        }

                        BizTimeLoadInstance.Instance.ReleaseAllSource();

                        // Each polling timer is only stopped and disposed when it is enabled; a
                        // disabled timer is left as it is. The one-second sleeps give a tick that
                        // is already running time to finish before disposal.
                        if (tmrGetShopOrder.Enabled)
                        {
                            tmrGetShopOrder.Stop();
                            Thread.Sleep(1000);
                            //停止已有线程
                            tmrGetShopOrder.Dispose();
                        }

                        if (tmrAutoDownload.Enabled)
                        {
                            tmrAutoDownload.Stop();
                            tmrAutoDownload.Dispose();
                        }
                        //停止已有线程
                        if (tmrGetXCXOrder.Enabled)
                        {
                            tmrGetXCXOrder.Stop();
                            Thread.Sleep(1000);//挂起1s
                            tmrGetXCXOrder.Dispose();
                        }

                        // Exit runs in three escalating steps: end this UI thread's loop, close
                        // all forms, then kill the process so that no foreground thread or device
                        // callback can keep it alive.
                        Application.ExitThread();
                        Application.Exit();
                        System.Diagnostics.Process.GetCurrentProcess().Kill();
                    }
                    else
                    {
                        e.Cancel = true;
                    }
                }
            }
            catch (System.InvalidOperationException)
            {
                // An InvalidOperationException anywhere in the closing sequence ends the process
                // at once with the current exit code, skipping any cleanup steps that had not yet
                // run.
                Environment.Exit(Environment.ExitCode);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain), ex);
            }
        }

        // A second copy of LASTINPUTINFO; the build uses the one in FrmMainNew.StaticState.cs (same fields, with their marshalling).
#if false
        /// <summary>
        /// The field order and types must match the native LASTINPUTINFO layout: a 4-byte size
        /// followed by a 4-byte tick count.
        /// </summary>
        public struct LASTINPUTINFO
        {
            public int cbSize;
            public uint dwTime;
        }
#endif

        private void SetActivate()
        {
            try
            {
                // When called off the UI thread, the method re-runs itself on the UI thread
                // through a synchronous Invoke.
                if (InvokeRequired)
                {
                    this.Invoke(new ThreadStart(() => { SetActivate(); }));
                }
                else
                {
                    IntPtr gp = WindowsAPI.GetForegroundWindow();
                    Log.OperLog(string.Format("当前活动窗口句柄:{0}，主窗口句柄:{1}", gp, this.Handle));
                    SetForegroundWindow(this.Handle);
                    this.BringToFront();
                    this.Activate();
                    this.Focus();
                    this.txtBarcode.Focus();
                    gp = WindowsAPI.GetForegroundWindow();
                    Log.OperLog(string.Format("当前活动窗口句柄:{0}", gp));
                    int pi = -1;
                    WindowsAPI.GetWindowThreadProcessId(gp, ref pi);
                    // GetProcessById throws if the process has already exited; the outer catch
                    // swallows this, so the logging is best effort.
                    var myprocess = System.Diagnostics.Process.GetProcessById(pi);
                    if (myprocess != null)
                    {
                        string title1 = WindowsAPI.GetWindowTitle(gp);
                        Log.OperLog(string.Format("当前活动窗口句柄:{0},所在程序：{1},所在窗口:{2}", gp, myprocess.ProcessName, title1));
                    }
                }
            }
            catch
            {

            }
        }

        #endregion

        #region 托盘
        private void SetTray()
        {
            //设置托盘
            try
            {
                if (SysPara.Trade == PosTrade.巴枫适用)
                {
                    ntfMenu.Text = "威云POS商业版";
                }
                else if (SysPara.Trade == PosTrade.服装版)
                {
                    ntfMenu.Text = "威云POS服装版";
                }
                else if (SysPara.Trade == PosTrade.直销版)
                {
                    ntfMenu.Text = "店宝贝";
                }
                else if (SysPara.Trade == PosTrade.农资版)
                {
                    ntfMenu.Text = "威云POS农资版";
                }
                else if (SysPara.Trade == PosTrade.智慧云)
                {
                    ntfMenu.Text = "智慧云";
                }
                // The tray icon stays hidden here; its text depends on the trade edition, and
                // editions not listed keep the designer text.
                ntfMenu.Visible = false;//先设为影藏
                ntfMenu.Icon = System.Drawing.Icon.ExtractAssociatedIcon(Application.ExecutablePath);//托盘上显示的图标为程序的图标            
            }
            catch
            {

            }
        }
        #endregion

        /// <summary>
        /// 加载窗体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmMainNew_Load(object sender, EventArgs e)
        {
            try
            {
                SetTray();//在托盘中显示的信息
                SetNfcAmt(0);
                if (SysPara.Instance.setupOpSet.IsMainTopMost)
                    TopMost = true;

                ucpnlWegiht.ChangeWeight += new Action<decimal>(ChangeWeight);//计重事件
                ucpnlWegiht.State += new Action<decimal, bool>(Wegiht_State);
                ucpnlWegiht.CState += new Action<bool>(Wegiht_CState);
                ucpnlWegiht.btnSureWeight.Enabled = !SysPara.Instance.SelScaleShow.IsAutoEnter;

                Task.Factory.StartNew(() =>
                {
                    BizAI.ImportAI();//加载AI成功
                });
                if (SysPara.Instance.SelScaleShow.IsShowMain)
                {
                    ucpnlWegiht.Visible = true;
                }

                this.Cursor = Cursors.WaitCursor;
                #region 添加委托
                keyboardPYM1.textBox1.TextChanged += new EventHandler(TextPY_TextChanged);
                keyboardPYM1.btnCloseNum.Click += KeyBroadPYMClose_Click;
                keyboardPYM1.btnClose.Click += KeyBroadPYMClose_Click;
                keyboardPYM1.textBox1.KeyDown += TextPY_KeyDwon;
                #endregion

                lblSoftId.Text = SysPara.softid.ToStringEx();//id

                itemCls = new BizItemCls();
                itemInfo = new BizItemInfo();
                bizSale = new BizSale();
                sheet = new BizSheetNo();
                bizPosUser = new BizPosUser();

                // The lock check runs every 4 seconds; the idle time it compares against lockTime
                // comes from getIdleTick.
                tmrChkLock.Interval = 4000;
                tmrChkLock.Enabled = true;
                // This turns off cross-thread checks for every control in the application, which
                // lets background threads such as TestNet touch controls without an exception.
                Control.CheckForIllegalCrossThreadCalls = false;

                int left = 0;
                // With no saved width, the left panel's share of the screen is worked out as a
                // percentage and rounded up by 1. For example, 600 px on a 1920 px screen gives
                // 31.25, so ToIntEx plus 1 gives 32 or 33 depending on how it rounds.
                if (SysPara.Instance.setupOpSet.Main_LeftWidth <= 0)
                    left = ((decimal)pnlLeft.Width / Screen.PrimaryScreen.Bounds.Width * 100).ToIntEx() + 1;
                else
                    left = SysPara.Instance.setupOpSet.Main_LeftWidth;

                // The left panel, sale card, card header and search panel all share one width, the
                // stated percentage of the form width. For example, 32% of 1366 gives about 437
                // px.
                pnlLeft.Width = SaleCard.Width = uSaleCardHead1.Width = pnlSearch.Width = ((decimal)left / 100 * this.Width).ToIntEx();
                panelLine1.Width = pnlSearch.Width - panelLineEx1.Width;
                // The search text box takes 57% of the remaining search line, and the barcode box
                // sits 4 px narrower inside it.
                pnltxtsearch.Width = (0.57M * panelLine1.Width).ToIntEx();
                txtBarcode.Width = pnltxtsearch.Width - 4;
                InitializeData();
                //设置锁屏
                BizSysOper.AddLoginTime();

                lockTime = BizCommon.GetLockTime();

                lblVer.Text = BizUpdateApp.BizGetLocalVer();
                lblOper.Text = SysPara.operId;

                // The expiry date is read from system parameter 1013.
                int intialid = 1013;
                string dueDate = BizSysParam.GetValue(intialid.ToString());
                lblDueDate.Text = string.Format("到期日期:{0}", dueDate);

                // These three checkers run as background threads, so they never keep the process
                // alive on exit.
                Thread ThreadTest = new Thread(new ThreadStart(TestNet)); //实例化线程
                ThreadTest.IsBackground = true;
                ThreadTest.Start();//开启线程

                Thread tThreadTest = new Thread(new ThreadStart(TestVipNet)); //实例化线程
                tThreadTest.IsBackground = true;
                tThreadTest.Start();//开启线程

                //线程1
                Thread ThreadTest1 = new Thread(new ThreadStart(TestGetOrder)); //实例化线程
                ThreadTest1.IsBackground = true;
                ThreadTest1.Start();//开启线程

                ShowDisplay.Show(this.Location);
                txtVipNo = "";
                VipName = "";
                vipIntegral = vipMoeny = 0;
                SaleMan = saleManId = "";

                LoadCompanyInfo();

                ShowUpInfo();
                ShowBackImage();

                ShowMsg(dueDate);
                isprint = SysPara.Instance.setupPrintSet.IsPrint;
                if (isprint)
                    pictprint.BackgroundImage = MILELOR.Cloud.POS.ResourcesEx.Properties.Resources.打印;
                else
                    pictprint.BackgroundImage = MILELOR.Cloud.POS.ResourcesEx.Properties.Resources.不打印;

                setQueryType();

                if (BizSysParam.GetValue("CanSellNoCodeItem") == "1")
                {
                    txtBarcode.HintText = "0~100进行无码销售";
                }
                else
                    txtBarcode.HintText = "";

                // The scale is set up by model name: one family opens its port here, and the
                // others are zeroed.
                var deviceName = SysPara.Instance.SelScaleShow.scalgeName;
                if (deviceName == "PS1XD" || deviceName == "PS1X6" || deviceName == "PS1X-New")
                {
                    EBDingJianNew.CreateComm();
                }
                else if (deviceName == "LONGFLY ACS-C6")
                {
                    EBLongFly.ClearTocZero();
                }
                else if (deviceName == "中崎MSART-A182")
                {
                    EBZhongQi.ClearTocZero();
                }
                else if (deviceName == "寺冈5800II")
                {
                    EBSiGangII.ClearTocZero();
                }

                //钱箱开串口
                if (SysPara.Instance.setupMoneyBox.SeledShowDevice == "VC110")
                {
                    HSDisplay.OpenHSCom();
                }

                // These static delegates are added on every load and never removed, so loading the
                // form twice would format each value twice.
                Model.Static.StaticDelegateOld._FormatPrice += new Model.Static.StaticDelegateOld.FormatPrice(BizCommon.FormatPrice);
                Model.Static.StaticDelegateOld._FormatQty += new Model.Static.StaticDelegateOld.FormatQty(BizCommon.FormatQty);

                GetFunCGridStyle();
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainNew), ex);
            }
            finally
            {
                Cursor = Cursors.Default;
                // The auto-download tick handler is attached in finally, so it is hooked up even
                // if the load above throws partway through.
                this.tmrAutoDownload.Tick += this.tmrAutoDownload_Tick;
                LoadAutoLoadTimer();
            }
        }

        private void Wegiht_CState(bool bo)
        {
            this.SaleCard.CState(bo);
        }

        #region 键盘管理
        private UserActivityHook actHook;
        private MILELOR.Utility.CraneofficeWinLock _winlock = null;
        private int ainum = 0;
        private FrmKeyboardCommonNew keyboardnew;
        #endregion

        private void ShowAiState(string msg)
        {
        }
        int isZore = 0;
        int isnext = 0;
        int isStateZore = 0;
        private int isWD = 0;
        private bool isclear = false;
        private List<UserItemNew> AIItem = new List<UserItemNew>();

        private void ClearAI()
        {
            ShowAiState("");
        }

        private Thread taskScanCode;
        private BizPayCodeHook hook = null;
        private string vipType = "";

        private Point offset;
        private bool isLeft;
        private BizVipInfo bizVipinfo;
        private VPayController vPayController;
        private FrmOrderDetail orderDetail;
        private bool isPayCode;
        private string codes;
        private bool shouldProcessEnter;
        private bool isBack;
        private bool isSearch;
        private bi_itemparam itemParam;

        private int indexPage;
        private BizScalageCode bizScalageCode;

        #region NFC
        private NFCAlone NFCAlone;
        private NFCPay aNfcPay;
        private bool isClearNfc = true;
        #endregion

        private BizItemInfo bizItemInfo;
        private FrmKeyboardCommon keyboard;
        private bool finish;
        private Thread thdPrint;
        private FrmWait frmwait;
        private BizSaleOrder bizSaleOrder;
        private bool isPYMAllNum;

        #region 控件
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pnlTitle;
        private System.Windows.Forms.PictureBox picLog;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.PictureBox picClose;
        private System.Windows.Forms.ToolTip tipMsg;
        private System.Windows.Forms.Panel pnlLeft;
        private System.Windows.Forms.Panel pnlRight;
        private Bntex btnQueryType;
        private System.Windows.Forms.PictureBox picNet;
        private System.Windows.Forms.PictureBox pictkf;
        private System.Windows.Forms.PictureBox pictprint;
        private System.Windows.Forms.PictureBox picChangeWin;
        private System.Windows.Forms.Timer tmrChkLock;
        private System.Windows.Forms.Timer tmrPageNextUp;
        private System.Windows.Forms.Timer tmrNow;
        private System.Windows.Forms.Timer tmrGetShopOrder;
        private System.Windows.Forms.Timer tmrKeybd;
        public System.Windows.Forms.Timer tmrAutoDownload;
        private System.Windows.Forms.Label lblSoftId;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label lblVer;
        private System.Windows.Forms.Label lblSoftName;
        private PanelLine pnlOrder;
        private System.Windows.Forms.Label lblOrder;
        private System.Windows.Forms.Label lblUpdata;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Button bntConNet;
        private MILELOR.Cloud.POS.Pub.DrawControl.UserItemCls userItemCls1;
        private UItemList pnlItemDetail;
        private USaleCard SaleCard;
        private USaleCardHead uSaleCardHead1;
        private System.Windows.Forms.Panel pnlsplit;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel lblMsg;
        private System.Windows.Forms.ToolStripStatusLabel lblCompanyName;
        private System.Windows.Forms.ToolStripStatusLabel tslTel;
        private System.Windows.Forms.ToolStripStatusLabel lbljh;
        private System.Windows.Forms.ToolStripStatusLabel lblDueDate;
        private PanelLineEx panelLineEx1;
        private PanelLine pnlSearch;
        private System.Windows.Forms.Timer tmrGetXCXOrder;
        private System.Windows.Forms.ToolStripStatusLabel lblTime;
        private PanelLine pnlPYM;
        private KeyboardPYMNew keyboardPYM1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel pnlFootBtn;
        private ButtonForImageEx btnMore;
        private ButtonForImageEx btnGive;
        private ButtonForImageEx btnVip;
        private ButtonForImageEx btnSaveSale;
        private ButtonForImageEx btnChange;
        private ButtonForImageEx btnDiscount;
        private ButtonForImage bntPay;
        private PanelLine pnlPY;
        private PanelLine pnlZoreCode;
        private ButtonForImageEx btnPYM;
        private ButtonForImageEx btnZoreCodeItem;
        private PanelLine panelLine1;
        private TextBoxEx txtBarcode;
        private System.Windows.Forms.PictureBox picSechDel;
        private System.Windows.Forms.PictureBox picSechItem;
        private PanelEx pnlsearchother;
        private PanelEx pnltxtsearch;
        private System.Windows.Forms.Label lblOper;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NotifyIcon ntfMenu;
        private System.Windows.Forms.ContextMenuStrip contextMenuMax;
        private ucWegihtNew ucpnlWegiht;
        private System.Windows.Forms.PictureBox btnAbout;
        #endregion
    }
}
