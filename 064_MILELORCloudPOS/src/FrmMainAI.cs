/*
 * Runs the main point-of-sale sale screen as a Windows form. The form keeps sale, member, device
 * and display state in fields, and the code reads that state when it handles keys and when it
 * shuts down. The close handler gates exit on held sales, shift status and a wholesale
 * authorization, and on confirmation it backs up the configuration, saves sale data and releases
 * hooks, display, scale, voice and timers before it kills the process. A global keyboard hook
 * sends Ctrl+Home to the window-switch handler. The form's own KeyDown handler works out the
 * modifier flags and passes a fixed set of keys to Run.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.BLL.Promotion;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.BrileNor;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Pay.WPayNew;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.Cloud.Service;
using MILELOR.Pay;
using MILELOR.Tools;
using MILELOR.Utility;
using MILELOR.Utility.Param;
using System.Runtime.InteropServices;
using MILELOR.Cloud.POS.Model.DalneNiaApiModel;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMainAI : FrmBase
    {
        #region 变量

        BizItemCls itemCls = new BizItemCls();
        BizItemInfo itemInfo = new BizItemInfo();
        decimal dTotal = 0;

        string sheetNo = "";
        string sLongSheetNo = "";

        BizSale bizSale = new BizSale();
        BizSheetNo sheet = new BizSheetNo();
        bool isIntegral = false;

        string vipNo = "";

        private string paneLineType = ""; //pnlSaleDetail的换肤样式
        private int paneStyleTyle = 0;

        private string saleMan = "";
        private List<UserItem> itemList = new List<UserItem>();
        private List<UserItem> tmpUserItemList;
        private UserItem paenEx = null;

        private string strReMark = ""; //交班报表备注信息

        private NetState oldNet = NetState.不显示;

        vip_infoResult vipInfo = null;

        /// <summary>
        /// 爱客vip对象
        /// </summary>
        private VipInfoDalneNia vipinfo_DalneNia = null;

        string userId = "";

        bool IsActivateShop = false;

        private QueryType queryType;

        private BizPosUser bizPosUser = new BizPosUser();

        private bool isprint = false;

        decimal mlAmt = 0;

        private string scanBarcode = "";

        private decimal poisonQty = 0;
        private pos_poison poison = new pos_poison();

        private bool isNoPayRet = false;

        string orgsheetNo = "";
        private List<pos_pay> payList = null;

        private bool isPickUpOrder = false;

        string ydSheetNo = "";
        private pos_masterorderResult _master;

        private bool isCancelVip = false;

        private List<pos_detail> cPosDetail = null;

        private decimal totalAmt = 0;

        string shopLastTime = "";
        string XCXLastTime = "";

        /// <summary>
        /// When false, FrmMain_FormClosing skips its whole body: no prompt and no cleanup, and the
        /// form closes without cancelling.
        /// </summary>
        private bool isShowDialog = true;

        private List<pos_ycdata> pos_Ycdatas = null; //软件云存储

        int addSaleNum = 0;//添加商品数量
        int delNumSheet = 0;//退货商品数量

        private bool isFastVipPay = false;//快捷支付会员支付

        private bool IsAutoSure = false;

        /// <summary>
        /// 称重商品数据
        /// </summary>
        private UserItem czTmpItem;

        private vip_infoResult fastVipInfo; //快捷支付用交易会员信息

        private PromotionComputingCenterService service = new PromotionComputingCenterService();

        private System.Windows.Forms.Timer timerShow = new System.Windows.Forms.Timer();
        #endregion

        //当前交易是否打印了二维码发票
        bool isPrintInvoinceQrCode = false;
        #region 最小化到托盘
        /// <summary>
        /// These values match the Win32 WM_SYSCOMMAND message and its SC_MINIMIZE command, as used
        /// when a window message is checked for a minimize request.
        /// </summary>
        const int WM_SYSCOMMAND = 0x0112;
        const int SC_MINIMIZE = 0xF020;
        BizVipInfo bizVipinfo = new BizVipInfo();
        private VPayController vPayController = null;
        private CraneofficeWinLock _winlock = null;

        /// <summary>
        /// Global keyboard hook; FrmMain_FormClosing unsubscribes actHook_KeyDown, stops it and
        /// nulls it on exit when the Ctrl+Home tray option is on.
        /// </summary>
        private UserActivityHook actHook;
        private int ainum;
        private FrmKeyboardCommonNew keyboardnew;
        private int isZore;
        private int isnext;
        private int isStateZore;
        private int isWD;
        private bool isclear;
        private bool isPYMAllNum;
        private List<UserItem> AIItem;
        private Thread taskScanCode;
        private BizPayCodeHook hook;
        private bi_itemparam itemParam;
        private string vipType;
        private NFCAlone NFCAlone;
        private decimal oldkg;
        private decimal Predeckg;
        private bool isReZore;
        private decimal _tmpAmt;
        private decimal tmpQty = 0;
        private NFCPay aNfcPay;
        private ScanerHook listener;
        private bool isListen;
        private bool isChiness;
        private bool isPayCode;
        private string codes;
        private bool isInDiscount;
        private FrmOrderDetail orderDetail;
        private SetupSet setupSet;
        private FrmWait frmwait;
        private bool finish;
        private Thread thdPrint;
        private bool shouldProcessEnter;
        private FrmKeyboardCommon keyboard;
        private FrmKeyboard AIkeyboard;
        private BizClothColorCm bizClothColorCm = new BizClothColorCm();
        private BizZKM bizZKM = new BizZKM();
        private bool isBack;
        private bool isSearch;
        /// <summary>
        /// While greater than zero, FrmMain_KeyDown returns at once, so no function key reaches Run
        /// during that busy state.
        /// </summary>
        private int EnterNum;
        private BizScalageCode bizScalageCode = new BizScalageCode();
        private int pnlValue;
        private int clsSubIndex;
        private int indexPage;
        private int AIindexPage;
        private int clsIndex;
        private BizItemInfo bizItemInfo = new BizItemInfo();
        private Point offset;
        private bool isLeft;
        private BizSaleOrder bizSaleOrder = new BizSaleOrder();
        private BizShopOrder bizOrder = new BizShopOrder();

        private System.ComponentModel.IContainer components;
        private Panel pnlTitle;
        private Panel panel2;
        private Panel panel3;
        private Label lblTime;
        private Label lblSheetNo;
        private Panel panel7;
        private Panel pnlMsg;
        private Panel panel4;
        private Bntex btnMore;
        private Bntex btnVip;
        private Bntex btnSaveSale;
        private Bntex btnChange;
        private Bntex btnDiscount;
        private Bntex btnDel;
        private Bntex bntQty;
        private Bntex btnSub;
        private Bntex btnAdd;
        private Label label12;
        private Label lblSoftId;
        private Panel pnlTool;
        private Bntex bntPay;
        private Label lblUpdata;
        private Label label17;
        private Label lblNet;
        private Label lblNetTitle;
        private System.Windows.Forms.Timer tmrNow;
        private PictureBox picSechItem;
        private PanelLine panelLine2;
        private PanelLine panelLine3;
        private PanelLine penItemCls;
        private PanelLine panelLine4;
        private PanelLine panelLine5;
        private System.Windows.Forms.Timer tmrChkLock;
        private PictureBox picSechDel;
        private PanelLine pnlPage;
        private Bntex btnPageNext;
        private Bntex btnPageUp;
        private PanelLine pnlLeftSubMeun;
        private System.Windows.Forms.Timer tmrPageNextUp;
        private Panel panel1;
        private PanelLine pnlItemDetail;
        private PanelLine pnlItemLst;
        private Bntex btnSubItemNextPage;
        private PanelLine pnlSubItemType;
        private Bntex btnSubItemUpPage;
        private PanelLine panelLine6;
        private Bntex btnClsPre;
        private Bntex btnClsNext;
        private PictureBox picLog;
        private Label lblSoftName;
        private PanelLine pnlSaleDetail;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel lblJh;
        private PictureBox picChangeWin;
        private PanelLine panelLine7;
        private ToolStripStatusLabel lblDueDate;
        private ToolStripStatusLabel tslInc;
        private TextBoxEx txtBarcode;
        private Label lblVer;
        private ToolStripStatusLabel lblMsg;
        private Button bntConNet;
        private PictureBox picReMark;
        private ToolStripStatusLabel tslTel;
        private PictureBox picHelp;
        private System.Windows.Forms.Timer tmrGetShopOrder;
        private Bntex btnQueryType;
        private ToolTip tipMsg;
        private ToolStripStatusLabel lblOpenMgr;
        private Bntex btnGive;
        private PictureBox picIsPrint;
        private Panel panel9;
        private Panel panel8;
        private Panel panel6;
        private Panel panel5;
        private Panel panel11;
        private PanelLine panelLine1;
        private Panel panel12;
        private Panel pnlTotalQty;
        private Label lblTotalQty;
        private Bntex btnToken;
        private UserAmt uTotalAmt;
        private System.Windows.Forms.Timer tmrKeybd;
        private Label lblCount;
        public System.Windows.Forms.Timer tmrAutoDownload;
        private PanelLine pnlOrder;
        private Label lblOrder;
        private PanelEx panlPayDisplay;
        private LabelEx lblGiveChange;
        private LabelEx lblAccepted;
        private LabelEx lblReceivable;
        private System.Windows.Forms.Timer tmrGetXCXOrder;
        private PanelLine pnlJS;
        private Panel panel10;
        private Panel panel13;
        private Panel panel14;
        private Label label1;
        private Label lblTotalJS;
        private ucWegihtNew ucpnlWegiht;
        private Panel pnlAIItemDetail;
        private Label lblAIState;
        private PanelLine pnlAITool;
        private Bntex btnPYM;
        private Bntex btnZoreCodeItem;
        private PanelLine pnlPYM;
        private KeyboardPYMNew keyboardPYM1;
        private PanelEx pnlinfo2;
        private Label lblSaleMantitle;
        private Label lblvipMoeny;
        private Label label7;
        private Label lblVipName;
        private Label lblVipNameTitle;
        private Label lblSaleMan;
        private PanelEx pnlinfo1;
        private Label lblvipIntegral;
        private Label label3;
        private Label lblVipNo;
        private Label lblOperIdtitle;
        private Label lblVipNotitle;
        private Label lblOperId;
        private PanelLine panelLine8;
        private PanelLine panelLine9;
        private Label lblMianSheetno;
        private Label lblOper;
        private Label label4;
        private Bntex btnReAI;
        private NotifyIcon ntfMenu;
        private ContextMenuStrip contextMenuMax;
        private PictureBox btnAbout;

        /// <summary>
        /// Win32 call that fills LASTINPUTINFO with the tick count of the last keyboard or mouse
        /// input; getIdleTick relies on it.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetLastInputInfo")]
        public static extern bool GetLastInputInfo(ref LASTINPUTINFO plii);

        /// <summary>
        /// Win32 calls to read which window has focus and to bring a window to the front.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetForegroundWindow", ExactSpelling = true, CharSet = CharSet.Auto)]
        public static extern IntPtr GetForegroundWindow();

        [DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
        public static extern bool SetForegroundWindow(IntPtr hwnd);

        /// <summary>
        /// Returns the milliseconds since the last user input, or 0 if the Win32 call fails, so 0
        /// means either "just used" or "unknown".
        /// </summary>
        public long getIdleTick()
        {

            LASTINPUTINFO vLastInputInfo = new LASTINPUTINFO();

            // cbSize must hold the struct size before the call, because Win32 checks it and fails
            // the call otherwise.
            vLastInputInfo.cbSize = Marshal.SizeOf(vLastInputInfo);

            //   得到最后输入信息

            if (!GetLastInputInfo(ref vLastInputInfo)) return 0;

            //   得到系统启动到现在所经过的毫秒数

            return unchecked((uint)Environment.TickCount - vLastInputInfo.dwTime);


        }

        /// <summary>
        /// Either cancels the close or runs the full shutdown. It returns early with e.Cancel set
        /// when held sales block exit, when the user declines, or when wholesale authorization
        /// fails. The confirmed path ends by killing the process.
        /// </summary>
        private void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {



                // When posInFetchNoExit is "1", any held (suspended) sale counted by GetFetchCount
                // blocks the exit. The local BizSale here is scoped to this block; the field
                // bizSale is the one used later for BakSaleData.
                string _value = BizSystem.GetValue(SysIds.posInFetchNoExit, false);
                if (_value == "1")
                {
                    BizSale bizSale = new BizSale();
                    int fetchCount = bizSale.GetFetchCount();
                    if (fetchCount > 0)
                    {
                        MessageBoxEx.Show("有挂单不能退出软件");
                        e.Cancel = true;
                        return;
                    }
                }

                // Only warns that the shift is not handed over when a deal number exists. It does
                // not cancel, so closing goes on to the exit prompt.
                string isExitDealMsg = BizSystem.GetValue(SysIds.IsExitDealMsg, false);
                if (isExitDealMsg == "1")
                {
                    string Dealno = new BizDeal().GetDealNo(string.Empty);
                    if (!string.IsNullOrWhiteSpace(Dealno))
                    {
                        MessageBoxEx.Show(this, "前台尚未交班");
                    }
                }






                if (isShowDialog)
                {
                    // Proceeds only when the dialog result equals DialogResult.Yes; any other
                    // result reaches the else branch and cancels the close.
                    if (MessageBoxEx.Show(this, "是否退出软件？", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        // In wholesale trade mode the operator must also pass the "BQ"
                        // authorization check; a refusal cancels the close and none of the cleanup
                        // below runs.
                        if (SysPara.Trade == PosTrade.批发)
                        {
                            bool isCanExit = AuthOper.Authorized("BQ");
                            if (isCanExit == false)
                            {
                                e.Cancel = true;
                                return;
                            }
                        }

                        #region 退出时备份Config.xml

                        // Copies Config.xml into XmlBak under a name built from the current date
                        // and time, so each exit keeps its own backup. Copy overwrites a
                        // same-named file, and any failure, including a missing Config.xml, is
                        // swallowed so exit continues.
                        try
                        {
                            string pathBak = Path.Combine(Xml.AppPath, "XmlBak");
                            if (!Directory.Exists(pathBak)) Directory.CreateDirectory(pathBak);

                            // Failures while changing the folder's access rules are ignored on
                            // their own, so the copy below is still tried.
                            try
                            {
                                DirectorySecurity dirAC = Directory.GetAccessControl(pathBak);
                                SecurityIdentifier account = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
                                FileSystemAccessRule fsAccessRule = new FileSystemAccessRule(account, FileSystemRights.FullControl, AccessControlType.Allow);
                                dirAC.AddAccessRule(fsAccessRule);
                                Directory.SetAccessControl(pathBak, dirAC);
                            }
                            catch
                            { }


                            string pathConfig = Path.Combine(Xml.AppPath, "Config.xml");
                            string fileBak = Path.Combine(pathBak, "Config_" + DateTimeEx.GetShortDate + DateTimeEx.GetNowTime + ".xml");
                            System.IO.File.Copy(pathConfig, fileBak, true);


                        }
                        catch
                        {}
                        #endregion


                        // Detaching this handler first stops Application.Exit below from raising
                        // FormClosing again and showing the exit prompt a second time.
                        this.FormClosing -= new FormClosingEventHandler(FrmMain_FormClosing);

                        // The hook exists only when the Ctrl+Home tray option is enabled.
                        // Unsubscribing before Stop keeps a late key event from calling into a
                        // closing form, and IsKeyBoardHook is cleared to match.
                        if (SysPara.Instance.setupOpSet.IsCtrlHomeTray)
                        {
                            try
                            {
                                if (actHook != null)
                                {
                                    actHook.KeyDown -= new KeyEventHandler(actHook_KeyDown);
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
                            // Disposing the tray icon removes it from the notification area.
                            // Without this step it can stay visible after the process is killed.
                            ntfMenu.Dispose();
                            ntfMenu = null;

                        }
                        catch (Exception ex1)
                        {
                            Log.WriteLog(this.GetType(), "释放托盘：原因：" + ex1.Message);
                        }

                        // Backs up the current sale data through the field bizSale before devices
                        // and timers are released.
                        bizSale.BakSaleData();

                        #region 文本播报
                        // When the customer video display is on, it shows a farewell text centred
                        // to a width of 40 and optionally clears the screen. It then calls the SDK
                        // exit matching the configured model string; other model strings get no
                        // SDK exit.
                        if (SysPara.Instance.setupVideoSet.IsVideo)
                        {
                            DJVideo video = new DJVideo();


                            string quxiaoshuying = "退出软件";
                            quxiaoshuying = video.PaddingCenter(quxiaoshuying, 40);
                            List<string> showmsg = new List<string>();

                            showmsg.Add(quxiaoshuying);

                            video.SendVideoMsg(44.ToStringEx(), showmsg);
                            if (SysPara.Instance.setupVideoSet.IsClear)
                                video.ClearVideo();

                            switch (SysPara.Instance.setupVideoSet.VideoModel)
                            {
                                case "迪杰":
                                    DJVideo.exitWfSDK();
                                    break;
                                case "迪杰2020":
                                    DJVideoNew.exitWfSDK();
                                    break;
                            }

                        }
                        #endregion

                        // Text-to-speech is freed on a thread-pool task that is not awaited, and
                        // only when voice is on and was initialized.
                        Task.Factory.StartNew(() =>
                        {
                            if (SysPara.Instance.setupOpSet.IsOpenVoice && SysPara.IsIniVoice) BWWinTTSSDK.BWTTS_Free();
                        });

                        //台秤秤端口关闭
                        switch (Model.SysPara.Instance.SelScaleShow.scalgeName)
                        {
                            case "PS1XD":
                            case "PS1X6":
                            case "PS1X-New":
                                EBDingJianNew.CreateComm();
                                EBDingJianNew.destoryComm();
                                break;
                        }

                        // The VC110 customer display holds a serial port that is closed here.
                        if (SysPara.Instance.setupMoneyBox.SeledShowDevice == "VC110")
                        {
                            //串口断开
                            MILELOR.Cloud.POS.Device.HSDisplay.CloseHSCom();
                        }
                        
                        Xml.CheckConfig("Config.xml");

                        // When enabled and confirmed, shutdown.exe with "-s -t 0" asks Windows to
                        // shut down at once, while this process continues its own exit.
                        if (SysPara.Instance.setupOpSet.IsCloseWindows)
                        {
                            if (MessageBoxEx.Show(this, "是否退出后自动关闭Windows？", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                            {
                                Process.Start("shutdown.exe", "-s -t 0");
                            }
                        }

                        // Auto-delete runs only if it is enabled and at least one retention period
                        // (backup data days or log file days) is above zero. With the tip option
                        // it asks first; otherwise it deletes without asking.
                        if (SysPara.Instance.setupOpSet.IsAutoDeleteSet && (SysPara.Instance.setupOpSet.DelBakDataDay > 0 || SysPara.Instance.setupOpSet.DelLogFileDay > 0))
                        {
                            if (SysPara.Instance.setupOpSet.IsAutoDeleteTip)
                            {
                                if (MessageBoxEx.Show(this, "您已开启自动删除数据，是否退出后自动删除", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                                {
                                    FrmCommon fc = new FrmCommon();
                                    fc.AutoDeleteData();
                                }
                            }
                            else
                            {
                                FrmCommon fc = new FrmCommon();
                                fc.AutoDeleteData();
                            }

                        }

                        BizTimeLoadInstance.Instance.ReleaseAllSource();
                        // Each timer is stopped and disposed only if it is still enabled. The
                        // one-second sleeps after stopping the two order-polling timers give an
                        // in-flight tick time to finish before disposal.
                        if (tmrGetShopOrder.Enabled)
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

                        if (tmrGetXCXOrder.Enabled)
                        {
                            tmrGetXCXOrder.Stop();
                            Thread.Sleep(1000);
                            tmrGetXCXOrder.Dispose();
                        }

                        // ExitThread and Exit end the message loop, and Kill then ends the process
                        // at once, so no code after this line runs and lingering threads cannot
                        // keep it alive.
                        Application.ExitThread();
                        Application.Exit();
                        Process.GetCurrentProcess().Kill();
                    }
                    else
                    {
                        e.Cancel = true;
                    }
                }

            }
            catch (System.InvalidOperationException)
            {
                Environment.Exit(Environment.ExitCode);
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainAI), ex);
            }
        }
        /// <summary>
        /// Left empty, so pressing Esc does nothing through KeyEsc on this form.
        /// </summary>
        protected override void KeyEsc()
        {

        }

        /// <summary>
        /// Handles keys from the global hook, so it fires even when the form lacks focus. Only Ctrl
        /// alone plus Home toggles the window through picChangeWin_Click. Ctrl+Shift+Home does not
        /// match, because ModifierKeys must equal Control exactly.
        /// </summary>
        private void actHook_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (Control.ModifierKeys == Keys.Control)
                {
                    switch (e.KeyCode)
                    {
                        case Keys.Home:
                            picChangeWin_Click(null, null);
                            break;

                    }

                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain), ex);
            }

        }

        #endregion

        /// <summary>
        /// Works out which of Alt, Ctrl and Shift are held and passes listed keys with those flags
        /// to Run. Keys outside the list, such as Left, Right, Space or Back, are ignored here, and
        /// End is handled on its own.
        /// </summary>
        private void FrmMain_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (EnterNum > 0) return;//字典处理键盘繁忙状态或双击鼠标键盘繁忙状态禁用键盘上的功功能键

                // Alt+F1 opens the about box and returns before the general dispatch, so Run never
                // sees this combination.
                if (e.Modifiers == Keys.Alt && e.KeyCode == Keys.F1)
                {
                    btnAbout_Click(null, null);
                    return;
                }

                bool isAlt = false;
                bool isCtrl = false;
                bool isShift = false;
                // The first chain handles three- and two-key combinations from e.Modifiers.
                // Tracing Ctrl+Alt+D1: the chain sets ctrl and alt, the Shift|Alt test is false,
                // and in the else branch ModifierKeys equals none of the single keys, so the flags
                // stay ctrl=true, alt=true, shift=false.
                if ((e.Modifiers == (Keys.Shift | Keys.Control | Keys.Alt)))
                {
                    isCtrl = true;
                    isAlt = true;
                    isShift = true;
                }
                else if ((e.Modifiers == (Keys.Control | Keys.Alt)))
                {
                    isCtrl = true;
                    isAlt = true;
                }
                else if ((e.Modifiers == (Keys.Control | Keys.Shift)))
                {
                    isCtrl = true;
                    isShift = true;
                }
                // Shift+Alt is tested separately, so the else branch below runs for every other
                // state. The else reads the live Control.ModifierKeys, so a single Ctrl, Alt or
                // Shift is picked up there: Ctrl+F5 gives ctrl=true only. Shift can be added
                // alongside Ctrl or Alt only when ModifierKeys is exactly Shift.
                if ((e.Modifiers == (Keys.Shift | Keys.Alt)))
                {
                    isAlt = true;
                    isShift = true;
                }
                else
                {
                    if (Control.ModifierKeys == Keys.Control)
                    {
                        isCtrl = true;
                    }
                    else if (Control.ModifierKeys == Keys.Alt)
                    {
                        isAlt = true;
                    }
                    if (Control.ModifierKeys == Keys.Shift)
                    {
                        isShift = true;
                    }
                }
                switch (e.KeyCode)
                {
                    case Keys.Tab:
                    case Keys.Enter:
                    case Keys.Escape:
                    case Keys.PageDown:
                    case Keys.PageUp:
                    case Keys.Home:
                    case Keys.Up:
                    case Keys.Down:
                    case Keys.Insert:
                    case Keys.Delete:
                    case Keys.D0:
                    case Keys.D1:
                    case Keys.D2:
                    case Keys.D3:
                    case Keys.D4:
                    case Keys.D5:
                    case Keys.D6:
                    case Keys.D7:
                    case Keys.D8:
                    case Keys.D9:
                    case Keys.A:
                    case Keys.B:
                    case Keys.C:
                    case Keys.D:
                    case Keys.E:
                    case Keys.F:
                    case Keys.G:
                    case Keys.H:
                    case Keys.I:
                    case Keys.J:
                    case Keys.K:
                    case Keys.L:
                    case Keys.M:
                    case Keys.N:
                    case Keys.O:
                    case Keys.P:
                    case Keys.Q:
                    case Keys.R:
                    case Keys.S:
                    case Keys.T:
                    case Keys.U:
                    case Keys.V:
                    case Keys.W:
                    case Keys.X:
                    case Keys.Y:
                    case Keys.Z:
                    case Keys.NumPad0:
                    case Keys.NumPad1:
                    case Keys.NumPad2:
                    case Keys.NumPad3:
                    case Keys.NumPad4:
                    case Keys.NumPad5:
                    case Keys.NumPad6:
                    case Keys.NumPad7:
                    case Keys.NumPad8:
                    case Keys.NumPad9:
                    case Keys.Add:
                    case Keys.Subtract:
                    case Keys.Divide:
                    case Keys.F1:
                    case Keys.F2:
                    case Keys.F3:
                    case Keys.F4:
                    case Keys.F5:
                    case Keys.F6:
                    case Keys.F7:
                    case Keys.F8:
                    case Keys.F9:
                    case Keys.F10:
                    case Keys.F11:
                    case Keys.F12:
                    case Keys.Oemplus:
                    case Keys.OemMinus:
                    case Keys.OemQuestion:
                        // The key code is passed as an int together with the flags, so Run decides
                        // the action for each combination; letters and digits arrive here just
                        // like function keys.
                        Run(isAlt, isCtrl, isShift, (int)e.KeyCode, sender, e);
                        break;
                    case Keys.End:
                        // End sets the NFC amount from tmpAmt only when the IsPYPByKey setting is
                        // "1"; otherwise End does nothing.
                        string _value = BizSystem.GetValue(SysIds.IsPYPByKey, false);
                        if (_value == "1")
                        {
                            SetNfcAmt(tmpAmt, true);
                        }
                        break;

                }

            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMainAI), ex);
            }
        }
    }
}
