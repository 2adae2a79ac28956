/*
 * Main sales form of the point-of-sale client, covering start-up, the exit sequence and a few
 * window and status helpers. On load it creates the business-logic objects and sizes the left
 * sales panel and the two item-list panels from a configured or measured screen percentage. It
 * then resets the customer header, starts background network and order checks, and prepares the
 * configured scale and customer display. The closing handler is the reverse path: after
 * confirmation and optional authorization it backs up the configuration and sale data, releases
 * hooks, devices and timers, and ends the process. The customer and sheet properties keep a
 * private copy and the sale-card header control in step, and the UI helpers marshal themselves
 * onto the UI thread when called from worker threads.
 */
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
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMainNewAI : FrmBase
    {
        private SetupSet setupSet;
        private BizItemCls itemCls;
        private BizItemInfo itemInfo;
        private decimal dTotal;
        private string sheetNo;
        private string sLongSheetNo;
        /// <summary>
        /// Created in the load handler and used by the closing handler to back up the current sale
        /// data.
        /// </summary>
        private BizSale bizSale;
        private BizSheetNo sheet;
        private bool isIntegral;
        private string vipNo;
        private string paneLineType;
        private int paneStyleTyle;
        private string saleManId;
        private List<UserItemNew> itemList;
        private List<UserItemNew> tmpUserItemList;
        private UserItemNew paenEx;
        private string strReMark;
        private NetState oldNet;
        private vip_infoResult vipInfo;
        private VipInfoDalneNia vipinfo_DalneNia;
        private string userId;
        private SFVipInfo sFVipInfo;
        private bool IsActivateShop;
        private QueryType queryType;
        private BizPosUser bizPosUser;
        /// <summary>
        /// Print toggle taken from the print settings at load; it picks which image the print icon
        /// shows.
        /// </summary>
        private bool isprint;
        private decimal mlAmt;
        private string scanBarcode;
        private decimal poisonQty;
        private pos_poison poison;
        private bool isNoPayRet;
        private string orgsheetNo;
        private List<pos_pay> payList;
        private bool isPickUpOrder;
        private string ydSheetNo;
        private pos_masterorderResult _master;
        private bool isCancelVip;
        private List<pos_detail> cPosDetail;
        private decimal totalAmt;
        private string shopLastTime;
        private string XCXLastTime;
        /// <summary>
        /// Gates the exit sequence: when false, the closing handler neither confirms nor cleans up
        /// and the form closes normally; when true, every close must pass the confirmation prompt.
        /// </summary>
        private bool isShowDialog;
        private bool isFastVipPay;
        private vip_infoResult fastVipInfo;
        private PromotionComputingCenterService service;
        private System.Windows.Forms.Timer timerShow;
        private bool isPrintInvoinceQrCode;
        /// <summary>
        /// Backing fields for the public customer and sheet properties; each one mirrors a property
        /// on the sale-card header control.
        /// </summary>
        private string _SaleMan;
        private string _txtVipNo;
        private string _VipName;
        private decimal? _vipIntegral;
        private decimal? _vipMoeny;
        private string _MianSheetno;
        private ScanerHook listener;
        private bool isListen;
        private bool isChiness;
        private int SH;
        private int SW;
        /// <summary>
        /// Global keyboard hook, released during exit only when the home-tray control option is
        /// enabled.
        /// </summary>
        private UserActivityHook actHook;
        private CraneofficeWinLock _winlock;
        private int ainum;
        private FrmKeyboardCommonNew keyboardnew;
        private int isZore;
        private int isnext;
        private int isStateZore;
        private int isWD;
        private bool isclear;
        private List<UserItemNew> AIItem;
        private Thread taskScanCode;
        private BizPayCodeHook hook;
        private string vipType;
        private Point offset;
        private bool isLeft;
        private FrmOrderDetail orderDetail;
        private bool isPayCode;
        private string codes;
        private bool isBack;
        private bool isSearch;
        private bi_itemparam itemParam;
        private int indexPage;
        private BizScalageCode bizScalageCode;
        private NFCPay aNfcPay;
        private bool isInDiscount;
        private BizItemInfo bizItemInfo;
        private FrmKeyboardCommon keyboard;
        private bool finish;
        private Thread thdPrint;
        private FrmWait frmwait;
        private BizSaleOrder bizSaleOrder;
        private bool isPYMAllNum;
        private IContainer components;
        private Panel pnlTitle;
        private PictureBox picLog;
        private Panel pnlMain;
        private PictureBox picClose;
        private ToolTip tipMsg;
        private Panel pnlLeft;
        private Panel pnlRight;
        private Bntex btnQueryType;
        private PictureBox picNet;
        private PictureBox pictkf;
        private PictureBox pictprint;
        private PictureBox picChangeWin;
        /// <summary>
        /// Lock-check timer, switched on in the load handler with a 4000 ms interval.
        /// </summary>
        private System.Windows.Forms.Timer tmrChkLock;
        private System.Windows.Forms.Timer tmrPageNextUp;
        private System.Windows.Forms.Timer tmrNow;
        private System.Windows.Forms.Timer tmrGetShopOrder;
        private System.Windows.Forms.Timer tmrKeybd;
        /// <summary>
        /// Its Tick handler is attached in the load handler's finally block, so it is wired even
        /// when the rest of setup throws.
        /// </summary>
        public System.Windows.Forms.Timer tmrAutoDownload;
        private Label lblSoftId;
        private Label label12;
        private Label lblVer;
        private Label lblSoftName;
        private PanelLine pnlOrder;
        private Label lblOrder;
        private Label lblUpdata;
        private Label label17;
        private Button bntConNet;
        private UserItemCls userItemCls1;
        private UItemList pnlItemDetail;
        private USaleCard SaleCard;
        private USaleCardHead uSaleCardHead1;
        private Panel pnlsplit;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel lblAIState;
        private ToolStripStatusLabel lblMsg;
        private ToolStripStatusLabel lblCompanyName;
        private ToolStripStatusLabel tslTel;
        private ToolStripStatusLabel lbljh;
        private ToolStripStatusLabel lblDueDate;
        private PanelLineEx panelLineEx1;
        private PanelLine pnlSearch;
        private System.Windows.Forms.Timer tmrGetXCXOrder;
        private ToolStripStatusLabel lblTime;
        private PanelLine pnlPYM;
        private KeyboardPYMNew keyboardPYM1;
        private Panel panel1;
        private Panel pnlFootBtn;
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
        private PictureBox picSechDel;
        private PictureBox picSechItem;
        private PanelEx pnlsearchother;
        private PanelEx pnltxtsearch;
        private Label lblOper;
        private Label label2;
        private ucWegihtNew ucpnlWegiht;
        private Panel pnlAIItemDetail;
        private PanelLine pnlItemLst;
        private PanelLine pnlAITool;
        private Bntex btnReAI;
        /// <summary>
        /// Tray icon, kept hidden by SetTray and disposed during exit.
        /// </summary>
        private NotifyIcon ntfMenu;
        private ContextMenuStrip contextMenuMax;

        #region 销售内容------------------------------------------------------------------------------------------------

        /// <summary>
        /// Win32 call that fills a LASTINPUTINFO with the tick count of the last keyboard or mouse
        /// input.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetLastInputInfo")]
        public static extern bool GetLastInputInfo(ref LASTINPUTINFO plii);

        [DllImport("user32.dll", ExactSpelling = true, CharSet = CharSet.Auto)]
        public static extern IntPtr GetForegroundWindow();

        [DllImport("user32.dll")]
        public static extern bool SetForegroundWindow(IntPtr hwnd);

        /// <summary>
        /// Returns the milliseconds since the last user input, or 0 when the Win32 call fails, so a
        /// failure reads the same as input that has just happened.
        /// </summary>
        public long getIdleTick()
        {
            LASTINPUTINFO vLastInputInfo = new LASTINPUTINFO();
            // cbSize must hold the structure size before the call, otherwise GetLastInputInfo
            // rejects the structure.
            vLastInputInfo.cbSize = Marshal.SizeOf(vLastInputInfo);
            if (!GetLastInputInfo(ref vLastInputInfo)) return 0;
            else return unchecked((uint)Environment.TickCount - vLastInputInfo.dwTime);
        }
        /// <summary>
        /// Runs the exit sequence. Blocking checks come first (held sales, confirmation,
        /// authorization), so a refusal cancels the close before anything is released.
        /// </summary>
        private void FrmMainNew_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // When this system setting is "1", the program refuses to exit while any held
                // (suspended) sale is stored.
                string val = BizSystem.GetValue(Model.SysIds.posInFetchNoExit, false);
                if (val == "1")
                {
                    BizSale _sale = new BizSale();
                    int count=_sale.GetFetchCount();
                    if (count > 0)
                    {
                        MessageBoxEx.Show("有挂单不能退出软件", "", false);
                        e.Cancel = true;
                        return;
                    }
                }
                if (isShowDialog)
                {
                    if (
                        MessageBoxEx.Show(this, "是否退出软件？", MessageBoxButtons.OKCancel,
                            MessageBoxIcon.Question,
                            MessageBoxDefaultButton.Button2, false) ==
                        DialogResult.Yes)
                    {
                        // In this trade edition the operator must also pass the "BQ"
                        // authorization; a refusal cancels the close.
                        if (MILELOR.Cloud.POS.Model.SysPara.Trade == PosTrade.商超版)
                        {
                            bool passwordState = false;
                            passwordState = AuthOper.Authorized("BQ", "", "");
                            if (!passwordState)
                            {
                                e.Cancel = true;
                                return;
                            }
                        }
                        // Copies Config.xml into an XmlBak folder under a date-and-time file name;
                        // every failure is swallowed so a backup problem never stops the exit.
                        string xmlPath = Path.Combine(Xml.AppPath, "XmlBak");
                        try
                        {
                            if (!Directory.Exists(xmlPath))
                                Directory.CreateDirectory(xmlPath);
                            try
                            {
                                // Grants the Everyone group full control of the backup folder; if
                                // the permission change fails, the copy is still attempted.
                                DirectorySecurity dinfo = Directory.GetAccessControl(xmlPath);

                                SecurityIdentifier everyone = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
                                FileSystemAccessRule fa = new FileSystemAccessRule(everyone, FileSystemRights.FullControl,
                                    AccessControlType.Allow);
                                dinfo.AddAccessRule(fa);
                                Directory.SetAccessControl(xmlPath, dinfo);
                            }
                            catch
                            {
                            }
                            string oldXmlPath=Path.Combine(Xml.AppPath, "Config.xml");
                            string newXmlPath = Path.Combine(xmlPath,
                                "Config_" + DateTimeEx.GetShortDate + DateTimeEx.GetNowTime + ".xml");
                            // Overwrite is on, so a second exit with the same timestamp replaces
                            // that backup instead of throwing.
                            File.Copy(oldXmlPath, newXmlPath, true);
                        }
                        catch
                        {
                        }
                        // Detached before Application.Exit closes the form again, so the handler
                        // does not run a second time and prompt twice.
                        FormClosing -= FrmMainNew_FormClosing;
                        if (Model.SysPara.Instance.setupOpSet.IsCtrlHomeTray)
                        {
                            try
                            {
                                if (actHook != null)
                                {
                                    // Unsubscribes before stopping and clearing the hook so no key
                                    // events reach this form after release; IsKeyBoardHook is
                                    // reset to match.
                                    actHook.KeyDown -= actHook_KeyDown;
                                    actHook.Stop();
                                    actHook = null;
                                    IsKeyBoardHook = false;
                                }
                            }
                            catch (Exception ex)
                            {
                                Log.WriteLog(GetType(), "释放勾键盘失败：原因：" + ex.Message);
                            }
                        }
                        try
                        {
                            ntfMenu.Dispose();
                            ntfMenu = null;
                        }
                        catch (Exception ex)
                        {
                            Log.WriteLog(GetType(), "释放托盘：原因：" + ex.Message);
                        }


                        // Backs up the in-progress sale data before devices are shut down and the
                        // process is killed.
                        bizSale.BakSaleData();
                        if (Model.SysPara.Instance.setupVideoSet.IsVideo)
                        {
                            DJVideo vv = new DJVideo();
                            string msg = "退出软件";
                            // The exit text is centered in a 40-character field before being sent
                            // to the customer video display.
                            msg = vv.PaddingCenter(msg, 40);
                            System.Collections.Generic.List<string> arrMsg = new System.Collections.Generic.List<string>();
                            arrMsg.Add(msg);
                            vv.SendVideoMsg(44.ToStringEx(), arrMsg);
                            if (Model.SysPara.Instance.setupVideoSet.IsClear)
                                vv.ClearVideo();
                            // Each supported video model has its own SDK shutdown call; any other
                            // model name skips the SDK shutdown.
                            switch (Model.SysPara.Instance.setupVideoSet.VideoModel)
                            {
                                case "迪杰":
                                    DJVideo.exitWfSDK();
                                    break;
                                case "迪杰2020":
                                    DJVideoNew.exitWfSDK();
                                    break;
                            }
                        }
                        // The text-to-speech engine is freed on a thread-pool task, and only when
                        // voice is both enabled and initialized, so the UI thread does not wait on
                        // it.
                        Task.Factory.StartNew(() => {
                            if (Model.SysPara.Instance.setupOpSet.IsOpenVoice && Model.SysPara.IsIniVoice)
                            {
                                BWWinTTSSDK.BWTTS_Free();
                            }
                        });

                        string comm = Model.SysPara.Instance.SelScaleShow.scalgeName;
                        // For these three scale models the shared port object is created and then
                        // destroyed, matching the CreateComm call made for the same models at
                        // load.
                        if (comm == "PS1XD" || comm == "PS1X6" || comm== "PS1X-New")
                        {
                            EBDingJianNew.CreateComm();
                            EBDingJianNew.destoryComm();
                        }

                        // This display model has its port opened in the load handler and closed
                        // here.
                        if (Model.SysPara.Instance.setupMoneyBox.SeledShowDevice == "VC110")
                        {
                            HSDisplay.CloseHSCom();
                        }

                        Xml.CheckConfig("Config.xml");
                        if (Model.SysPara.Instance.setupOpSet.IsCloseWindows)
                        {
                            if (
                                MessageBoxEx.Show(this, "是否退出后自动关闭Windows？", MessageBoxButtons.OKCancel, MessageBoxIcon.Question,
                                    MessageBoxDefaultButton.Button2, false) ==
                                DialogResult.Yes)
                            {
                                // Issues an immediate Windows shutdown (no delay) only when the
                                // option is on and the operator confirms.
                                Process.Start("shutdown.exe", "-s -t 0");
                            }
                        }


                        // Automatic deletion runs only when it is enabled and at least one
                        // retention day count is positive; with the tip option it asks first,
                        // otherwise it deletes without asking.
                        if (Model.SysPara.Instance.setupOpSet.IsAutoDeleteSet && (Model.SysPara.Instance.setupOpSet.DelBakDataDay > 0
                                                                                  || Model.SysPara.Instance.setupOpSet.DelLogFileDay > 0))
                        {
                            if (Model.SysPara.Instance.setupOpSet.IsAutoDeleteTip)
                            {
                                if (
                                    MessageBoxEx.Show(this, "您已开启自动删除数据，是否退出后自动删除", MessageBoxButtons.OKCancel,
                                        MessageBoxIcon.Question,
                                        MessageBoxDefaultButton.Button2, false) == DialogResult.Yes)
                                {
                                    FrmCommon vv = new FrmCommon();
                                    vv.AutoDeleteData();
                                }
                            }
                            else
                            {
                                FrmCommon vv = new FrmCommon();
                                vv.AutoDeleteData();
                            }
                        }
                        BizTimeLoadInstance.Instance.ReleaseAllSource();
                        // Only enabled timers are stopped and disposed; for two of them the UI
                        // thread also pauses one second after stopping.
                        if(tmrGetShopOrder.Enabled)
                        {
                            tmrGetShopOrder.Stop();
                            Thread.Sleep(1000);
                            tmrGetShopOrder.Dispose();
                        }
                        if (tmrAutoDownload.Enabled)
                        {
                            tmrAutoDownload.Stop();
                            tmrAutoDownload.Dispose();
                        }
                        if (tmrGetXCXOrder.Enabled) {
                            tmrGetXCXOrder.Stop();
                            Thread.Sleep(1000);
                            tmrGetXCXOrder.Dispose();
                        }
                        // The exit calls escalate: ExitThread and Exit end the message loops, and
                        // Kill ends the process even if other threads would keep it alive.
                        Application.ExitThread();
                        Application.Exit();
                        Process.GetCurrentProcess().Kill();
                    }
                    else
                    {
                        // Declining the confirmation cancels the close and leaves the sale screen
                        // open.
                        e.Cancel = true;
                    }
                }
            }
            catch (InvalidOperationException)
            {
                // An InvalidOperationException during exit forces the process to end immediately
                // through Environment.Exit.
                Environment.Exit(Environment.ExitCode);
            }
            catch (Exception ex)
            {
                // Any other exception is only logged; the close then goes ahead unless it was
                // cancelled before the throw.
                Log.WriteLog(typeof(FrmMainNewAI), ex);
            }
        }



        /// <summary>
        /// Each of these setters stores the value in its backing field and pushes it to the
        /// sale-card header in one chained assignment, so the header shows exactly what the getter
        /// returns.
        /// </summary>
        public string SaleMan
        {
            get { return _SaleMan; }
            set { uSaleCardHead1.SaleMan = _SaleMan = value; }
        }
        public string txtVipNo
        {
            get { return _txtVipNo; }
            set { uSaleCardHead1.txtVipNo = _txtVipNo = value; }
        }
        public string VipName
        {
            get { return _VipName; }
            set { uSaleCardHead1.VipName = _VipName = value; }
        }
        public decimal? vipIntegral
        {
            get { return _vipIntegral; }
            set { uSaleCardHead1.vipIntegral = _vipIntegral = value; }
        }
        public decimal? vipMoeny
        {
            get { return _vipMoeny; }
            set { uSaleCardHead1.vipMoeny = _vipMoeny = value; }
        }
        public string MianSheetno
        {
            get { return _MianSheetno; }
            set { uSaleCardHead1.MianSheetno = _MianSheetno = value; }
        }
        /// <summary>
        /// Has no backing field: it reads and writes the header control directly, and the getter
        /// trims, so setting " A12 " reads back as "A12".
        /// </summary>
        public string SheetNo
        {
            get { return uSaleCardHead1.SheetNo.Trim(); }
            set { uSaleCardHead1.SheetNo = value; }
        }

        const int WM_SYSCOMMAND = 0x0112;
        const int SC_MINIMIZE = 0xF020;
        /// <summary>
        /// When the top-most option is on, every WM_SYSCOMMAND is dropped because only the message
        /// id is tested. That blocks minimize, maximize, restore, move and system-menu or Alt+F4
        /// close, and keeps the form in front.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (Model.SysPara.Instance.setupOpSet.IsMainTopMost)
            {
                if (m.Msg == WM_SYSCOMMAND)
                {
                    return;
                }
            }
            base.WndProc(ref m);
        }
        /// <summary>
        /// Forces this window to the foreground and puts focus in the barcode box. When called off
        /// the UI thread it re-invokes itself through Invoke, so the work always runs on the UI
        /// thread.
        /// </summary>
        private void SetActivate()
        {
            try
            {
                if (InvokeRequired)
                {
                    this.Invoke(new ThreadStart(() => { SetActivate(); }));
                }
                else
                {
                    // The foreground handle is logged before and after the switch, so the log
                    // shows whether another window kept focus.
                    IntPtr activeP=WindowsAPI.GetForegroundWindow();
                    Log.OperLog(string.Format("当前活动窗口句柄:{0}，主窗口句柄:{1}", activeP, Handle));
                    FrmMainNewAI.SetForegroundWindow(Handle);
                    this.BringToFront();
                    this.Activate();
                    this.Focus();
                    this.txtBarcode.Focus();
                    activeP = WindowsAPI.GetForegroundWindow();
                    Log.OperLog(string.Format("当前活动窗口句柄:{0}", activeP));
                    int processId = -1;
                    WindowsAPI.GetWindowThreadProcessId(activeP, ref processId);
                    // Looks up the process that owns the current foreground window to log its name
                    // and window title; an unknown process id throws, and the empty catch ignores
                    // it.
                    Process thePro = System.Diagnostics.Process.GetProcessById(processId);
                    if (thePro != null)
                    {
                        String windowTitle = WindowsAPI.GetWindowTitle(activeP);
                        // 找到了对应的进程, 记录其所在活动窗口的进程名称与窗口名称
                        Log.OperLog(string.Format("当前活动窗口句柄:{0},所在程序：{1},所在窗口:{2}", activeP, thePro.ProcessName, windowTitle));
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Sets the tray tooltip text according to the trade edition; an edition not listed keeps
        /// the existing text. The icon is always hidden and uses the executable's associated icon,
        /// and all errors are ignored.
        /// </summary>
        private void SetTray()
        {
            try
            {
                if (SysPara.Trade == PosTrade.商超版)
                {
                    ntfMenu.Text = "威云POS商业版";
                }
                else if (SysPara.Trade == PosTrade.服装版)
                {
                    ntfMenu.Text = "威云POS服装版";
                }
                else if (SysPara.Trade == PosTrade.中小百货)
                {
                    ntfMenu.Text = "店宝贝";
                }
                else if (SysPara.Trade == PosTrade.dilami)
                {
                    ntfMenu.Text = "威云POS农资版";
                }
                else if(SysPara.Trade == PosTrade.云店)
                {
                    ntfMenu.Text = "智慧云";
                }
                ntfMenu.Visible = false;
                ntfMenu.Icon = Icon.ExtractAssociatedIcon(System.Windows.Forms.Application.ExecutablePath);
            }
            catch
            {

            }
        }
        #endregion

        #region 窗体加载 和 关闭

        /// <summary>
        ///  加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmMainNew_Load(object sender, EventArgs e)
        {
            // The outer try only serves the finally block: however far setup gets, the cursor is
            // restored and the auto-download timer is wired and loaded.
            try
            {
                try
                {
                    SetTray();
                    SetNfcAmt(0);
                    if (SysPara.Instance.setupOpSet.IsMainTopMost) this.TopMost = true;
                    // Weight changes and scale state from the embedded weighing panel are routed
                    // to this form's handlers.
                    this.ucpnlWegiht.ChangeWeight += ChangeWeight;
                    this.ucpnlWegiht.State += Wegiht_State;
                    // The confirm-weight button is disabled when the scale is set to auto-enter
                    // weights.
                    ucpnlWegiht.btnSureWeight.Enabled = !SysPara.Instance.SelScaleShow.IsAutoEnter;
                    Task.Factory.StartNew(() =>
                    {
                        // AI data is imported on a thread-pool task so the form can finish loading
                        // without waiting for it.
                        BizAI.ImportAI();
                    });

                    if (SysPara.Instance.SelScaleShow.IsShowMain)
                    {
                        ucpnlWegiht.Visible = true;
                    }

                    this.Cursor = Cursors.WaitCursor;
                    this.keyboardPYM1.textBox1.TextChanged += TextPY_TextChanged;
                    this.keyboardPYM1.btnClose.Click += KeyBroadPYMClose_Click;
                    this.keyboardPYM1.textBox1.KeyDown += TextPY_KeyDwon;
                    lblSoftId.Text = SysPara.softid.ToStringEx();
                    itemCls = new BizItemCls();
                    itemInfo = new BizItemInfo();
                    bizSale = new BizSale();
                    sheet = new BizSheetNo();
                    bizPosUser = new BizPosUser();
                    tmrChkLock.Interval = 4000;
                    tmrChkLock.Enabled = true;
                    CheckForIllegalCrossThreadCalls = false;
                    // When no left width is configured, the percentage is derived from the
                    // designer width. For example, a 600 px panel on a 1920 px screen gives 31.25,
                    // converted to an integer and then plus one, about 32 percent.
                    int leftWidthPer = 0;
                    if(Model.SysPara.Instance.setupOpSet.Main_LeftWidth<=0)
                            leftWidthPer= (pnlLeft.Width.ToDecimal() / Screen.PrimaryScreen.Bounds.Width.ToDecimal() * 100).ToIntEx() + 1;
                    else
                        leftWidthPer = Model.SysPara.Instance.setupOpSet.Main_LeftWidth;
                    int pnlItemDetailHeight;
                    int pnlAIItemDetailHeight;
                    // The sale card, its header and the search bar all get the same width, that
                    // percentage of the form width; for example, 32 percent of 1920 px is about
                    // 614 px.
                    pnlLeft.Width = SaleCard.Width =((Control)uSaleCardHead1).Width = pnlSearch.Width = ((decimal)leftWidthPer / 100 * base.Width).ToIntEx();
                    panelLine1.Width = pnlSearch.Width - panelLineEx1.Width;
                    // The search text area takes 57 percent of the space left after the
                    // fixed-width tool strip.
                    pnltxtsearch.Width = (0.57m * panelLine1.Width).ToIntEx();

                    // After 40 px is reserved, the item list's height is split in a two-to-one
                    // ratio: a 640 px list gives 600, so 400 px for sale lines and 200 px for AI
                    // suggestions.
                    pnlAIItemDetailHeight = this.pnlItemLst.Height - 40;
                    pnlItemDetailHeight = pnlAIItemDetailHeight * 2 / 3;
                    pnlItemDetail.Height = pnlItemDetailHeight;
                    pnlAIItemDetail.Height = pnlAIItemDetailHeight / 3;






                    txtBarcode.Width = pnltxtsearch.Width - 4;
                    // Data initialization runs after the panels are sized, so controls built there
                    // see the final widths.
                    this.InitializeData();


                    BizSysOper.AddLoginTime();
                    lockTime = BizCommon.GetLockTime();
                    lblVer.Text = BizUpdateApp.BizGetLocalVer();
                    lblOper.Text = MILELOR.Cloud.POS.Model.SysPara.operId;
                    int sysIdValidDate = 1013;
                    // The validity date read from system parameters is shown in the status bar and
                    // also passed to ShowMsg.
                    string validDate = BizSysParam.GetValue(sysIdValidDate.ToString());
                    lblDueDate.Text = string.Format("到期日期:{0}", validDate);
                    // The three checker threads are background threads, so they never keep the
                    // process alive after the form exits.
                    Thread thdNet = new Thread(new ThreadStart(TestNet));
                    thdNet.IsBackground = true;
                    thdNet.Start();
                    Thread thdNet1 = new Thread(new ThreadStart(TestVipNet));
                    thdNet1.IsBackground = true;
                    thdNet1.Start();

                    Thread thdNet2 = new Thread(new ThreadStart(TestGetOrder));
                    thdNet2.IsBackground = true;
                    thdNet2.Start();
                    MILELOR.Cloud.POS.Pub.ShowDisplay.Show(base.Location);


                    // Clears the customer and salesperson fields through the properties, which
                    // also resets the header display.
                    txtVipNo = "";
                    VipName = "";
                    vipIntegral = 0;
                    vipMoeny = 0;
                    SaleMan = saleManId = "";
                    LoadCompanyInfo();
                    ShowUpInfo();
                    ShowBackImage();
                    ShowMsg(validDate);
                    #region 打印事件
                    isprint = SysPara.Instance.setupPrintSet.IsPrint;
                    if (isprint) pictprint.BackgroundImage = MILELOR.Cloud.POS.ResourcesEx.Properties.Resources.打印;
                    else pictprint.BackgroundImage = MILELOR.Cloud.POS.ResourcesEx.Properties.Resources.不打印;
                    #endregion
                    setQueryType();
                    #region 无码销售
                    // The barcode hint advertises no-code sales only when the CanSellNoCodeItem
                    // parameter is "1".
                    if (BizSysParam.GetValue("CanSellNoCodeItem") == "1") txtBarcode.HintText = "0~100进行无码销售";
                    else txtBarcode.HintText = "";
                    #endregion
                    // Scale start-up depends on the configured model: one group opens the shared
                    // port, and three other models are zeroed.
                    string comm = Model.SysPara.Instance.SelScaleShow.scalgeName;
                    if (comm == "PS1XD" || comm == "PS1X6" || comm == "PS1X-New")
                    {
                        EBDingJianNew.CreateComm();
                    }
                    else if (comm == "LONGFLY ACS-C6")
                    {
                        EBLongFly.ClearTocZero();
                    }
                    else if (comm == "中崎MSART-A182")
                    {
                        EBZhongQi.ClearTocZero();
                    }
                    else if (comm == "寺冈5800II")
                    {
                        EBSiGangII.ClearTocZero();
                    }

                    if (Model.SysPara.Instance.setupMoneyBox.SeledShowDevice == "VC110")
                    {
                        HSDisplay.OpenHSCom();
                    }
                    // Price and quantity formatting used by shared controls is routed to the
                    // common formatters.
                    StaticDelegateOld._FormatPrice += BizCommon.FormatPrice;
                    StaticDelegateOld._FormatQty += BizCommon.FormatQty;
                    //  获取功能表格的样式
                    GetFunCGridStyle();


                }
                catch (Exception ex)
                {
                    Log.WriteLog(typeof(FrmMainNewAI), ex);
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;
                tmrAutoDownload.Tick += tmrAutoDownload_Tick;
                LoadAutoLoadTimer();
            }
        }

        #endregion
        /// <summary>
        /// Writes the AI status text, marshalling through Invoke when called from a worker thread.
        /// </summary>
        private void ShowAiState(string msg)
        {
            if (InvokeRequired)
            {
                this.Invoke(new ThreadStart(() => { lblAIState.Text = msg; }));
            }
            else
            {
                lblAIState.Text = msg;
            }
        }
        #region AI
        /// <summary>
        /// 清空AI数据和操作
        /// </summary> 
        private void ClearAI()
        {
            ShowAiState("");
            if (InvokeRequired)
            {
                this.Invoke(new ThreadStart(() => { pnlAIItemDetail.Controls.Clear(); }));
            }
            else
            {
                pnlAIItemDetail.Controls.Clear();
            }
        }
        #endregion
    }
}
