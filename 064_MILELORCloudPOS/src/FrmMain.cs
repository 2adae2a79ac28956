/*
 * Main cashier form of the point-of-sale client, partial over the form class: its fields hold the
 * current sale (sheet numbers, item lists, member data, payment lists, running totals), device and
 * hook objects, and the form's controls. FrmMain_FormClosing runs a guarded shutdown. It can
 * refuse to exit while held orders exist or authorization fails, and it asks for confirmation. It
 * then backs up Config.xml and tears down the keyboard hook, tray icon, customer display, voice
 * engine, scale and timers before killing the process. Two key handlers turn keystrokes into
 * actions: the global hook handles Ctrl+Home, and the form-level handler works out modifier flags
 * and passes most keys on to Run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.DAL;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.DalneNiaApiModel;
using MILELOR.Cloud.POS.Model.BrileNor;
using MILELOR.Cloud.POS.Pub;
using MILELOR.DBUtility;
using MILELOR.Utility;
using MILELOR.Cloud.POS.BLL.Promotion;
using MILELOR.Tools;
using MILELOR.Cloud.Service;
using System.IO;
using System.Xml;
using System.Security.AccessControl;
using MILELOR.Cloud.POS.Pay.WPayNew;
using System.Runtime.InteropServices;
using WindowsInput;
using DataTable = System.Data.DataTable;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMain : FrmBase
    {
        // 商品目录
        BizItemCls itemCls = new BizItemCls();

        // 商品信息
        BizItemInfo itemInfo = new BizItemInfo();

        // 小计(后面)
        decimal dTotal = 0m;

        // 票据号
        string sheetNo;

        // 长单号
        string sLongSheetNo;

        // 查UserItem集合
        BizSale bizSale = new BizSale();

        // 取票据号的类

        BizSheetNo sheet = new BizSheetNo();

        //积分
        bool isIntegral = false;
        string vipNo = string.Empty;

        string paneLineType = "0";

        int paneStyleTyle = 0;

        string saleMan;

        List<UserItem> itemList = new List<UserItem>();   //本页所有条目，不分组
        List<UserItem> tmpUserItemList = new List<UserItem>();  //用来存储前半部分条目，即本页待售条目
        private UserItem paenEx;

        string strReMark = string.Empty;
        NetState oldNet;
        /// <summary>
        ///计重数量
        /// </summary>

        private decimal oldkg =0;

    

        private decimal Predeckg = 0;

        private bool isReZore = false;    //只是判断是否来回调价，再次调价为零无条码商品时肯定能调出来，此种情况不属于添加商品的状态，标识符为false.

        vip_infoResult vipInfo;

        VipInfoDalneNia vipinfo_DalneNia;

        string userId;

        /// <summary>
        /// 是否启用标识
        /// </summary>
        bool IsActivateShop;
        private QueryType queryType;

        //查询会员状态 

        private BizPosUser bizPosUser = new BizPosUser();

        private decimal _tmpAmt;

        bool isprint = false;

        private decimal tmpQty=0  ;

        #region 

        decimal mlAmt = 0;                                      //码零支付金额

        string scanBarcode = string.Empty;

        decimal poisonQty = 0;              //毒药数量
        pos_poison poison;

        bool isNoPayRet = false;                                //退货无小票退货          
        string orgsheetNo = string.Empty;

        List<pos_pay> payList = new List<pos_pay>();

        bool isPickUpOrder = false;
        string ydSheetNo;//预定单号
        pos_masterorderResult _master;          //订单主表

        bool isCancelVip;

        /// <summary>
        /// 单据信息
        /// </summary>
        List<pos_detail> cPosDetail = new List<pos_detail>();                      //单据条目集合

        decimal totalAmt = 0;

        #endregion Declaration

        private List<pos_ycdata> pos_Ycdatas;
        private int addSaleNum;
        private int delNumSheet;
        private bool isFastVipPay;
        private bool IsAutoSure;
        private UserItem czTmpItem;
        private vip_infoResult fastVipInfo;
        private PromotionComputingCenterService service = new PromotionComputingCenterService();
        private System.Windows.Forms.Timer timerShow = new System.Windows.Forms.Timer();
        private bool isPrintInvoinceQrCode;
        private BizVipInfo bizVipinfo = new BizVipInfo();
        private VPayController vPayController = new VPayController();
        /// <summary>
        /// Standard Win32 values for the system-command window message and its minimize command,
        /// kept for matching minimize requests at the message level.
        /// </summary>
        private const int WM_SYSCOMMAND = 0x0112;
        private const int SC_MINIMIZE = 0xF020;
        /// <summary>
        /// Global keyboard hook whose KeyDown is wired to actHook_KeyDown; on a confirmed close it
        /// is unsubscribed, stopped and set to null, but only when the Ctrl+Home tray option is
        /// enabled.
        /// </summary>
        private UserActivityHook actHook;
        private CraneofficeWinLock _winlock;
        private int ainum;
        private FrmKeyboardCommonNew keyboardnew;
        private int isZore;
        private int isnext;
        private bool isclear;
        private bool isPYMAllNum;
        private List<UserItem> AIItem;
        private Thread taskScanCode;
        private BizPayCodeHook hook = new BizPayCodeHook();
        private bi_itemparam itemParam;
        private string vipType;
        private NFCAlone NFCAlone;
        private BizSpecPackDetail bizPackDetail = new BizSpecPackDetail();
        private bool isClearNfc;
        private NFCPay aNfcPay;
        private ScanerHook listener;
        private bool isListen;
        private bool isChiness;
        private bool isPayCode;
        private string codes;
        private FrmOrderDetail orderDetail;
        private FrmWait frmwait;
        private bool finish;
        private Thread thdPrint;
        private bool shouldProcessEnter;
        private FrmKeyboardCommon keyboard;
        private BizZKM bizZKM = new BizZKM();
        private bool isBack;
        private bool isSearch;
        /// <summary>
        /// Nonzero while an Enter sequence from the scanner is in progress; FrmMain_KeyDown returns
        /// at once whenever this is above zero, so every shortcut, including Alt+F1, is ignored
        /// during that time.
        /// </summary>
        private int EnterNum;
        private DateTime startEnter;
        private BizScalageCode bizScalageCode = new BizScalageCode();
        private int pnlValue;
        private int clsSubIndex;
        private int indexPage;
        private int AIindexPage;
        private int clsIndex;
        private int twoclsIndex;
        private BizItemInfo bizItemInfo = new BizItemInfo();
        private Point offset;
        private bool isLeft;
        private BizSaleOrder bizSaleOrder = new BizSaleOrder();
        private BizShopOrder bizOrder = new BizShopOrder();
        private SetupSet setupSet;
        private BizClothColorCm bizClothColorCm = new BizClothColorCm();
        private BizSpecPackMaster bizSpecPackMaster = new BizSpecPackMaster();

        #region 控件

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pnlTitle;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label lblTime;
        private System.Windows.Forms.Label lblSheetNo;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Panel pnlMsg;
        private System.Windows.Forms.Panel panel4;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnMore;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnVip;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnSaveSale;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnChange;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnDiscount;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnDel;
        private MILELOR.Cloud.POS.ControlEx.Bntex bntQty;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnSub;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnAdd;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label lblSoftId;
        private System.Windows.Forms.Panel pnlTool;
        private MILELOR.Cloud.POS.ControlEx.Bntex bntPay;
        private System.Windows.Forms.Label lblUpdata;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label lblNet;
        private System.Windows.Forms.Label lblNetTitle;
        private System.Windows.Forms.Timer tmrNow;
        private System.Windows.Forms.PictureBox picSechItem;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine2;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine3;
        private MILELOR.Cloud.POS.ControlEx.PanelLine penItemCls;
        private MILELOR.Cloud.POS.ControlEx.PanelLine penTwoItemCls;
        private MILELOR.Cloud.POS.ControlEx.PanelLine penTwoCls;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine4;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine5;
        private System.Windows.Forms.Timer tmrChkLock;
        private System.Windows.Forms.PictureBox picSechDel;
        private MILELOR.Cloud.POS.ControlEx.PanelLine pnlPage;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnPageNext;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnPageUp;
        private MILELOR.Cloud.POS.ControlEx.PanelLine pnlLeftSubMeun;
        private System.Windows.Forms.Timer tmrPageNextUp;
        private System.Windows.Forms.Panel panel1;
        private MILELOR.Cloud.POS.ControlEx.PanelLine pnlItemDetail;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnSubItemNextPage;
        private MILELOR.Cloud.POS.ControlEx.PanelLine pnlSubItemType;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnSubItemUpPage;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine6;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnClsPre;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnClsNext;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnTwoClsPre;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnTwoClsNext;
        private System.Windows.Forms.PictureBox picLog;
        private System.Windows.Forms.Label lblSoftName;
        private MILELOR.Cloud.POS.ControlEx.PanelLine pnlSaleDetail;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel lblJh;
        private System.Windows.Forms.PictureBox picChangeWin;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine7;
        private System.Windows.Forms.ToolStripStatusLabel lblDueDate;
        private System.Windows.Forms.ToolStripStatusLabel tslInc;
        private MILELOR.Cloud.POS.ControlEx.TextBoxEx txtBarcode;
        private System.Windows.Forms.Label lblVer;
        private System.Windows.Forms.ToolStripStatusLabel lblMsg;
        private System.Windows.Forms.Button bntConNet;
        private System.Windows.Forms.PictureBox picReMark;
        private System.Windows.Forms.ToolStripStatusLabel tslTel;
        private System.Windows.Forms.PictureBox picHelp;
        /// <summary>
        /// Stopped on a confirmed close only if it is still enabled, with a one-second sleep
        /// between Stop and Dispose; a timer that is already disabled is not disposed there.
        /// </summary>
        private System.Windows.Forms.Timer tmrGetShopOrder;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnQueryType;
        private System.Windows.Forms.ToolTip tipMsg;
        private System.Windows.Forms.ToolStripStatusLabel lblOpenMgr;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnGive;
        private System.Windows.Forms.PictureBox picIsPrint;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel11;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine1;
        private System.Windows.Forms.Panel panel12;
        private System.Windows.Forms.Panel pnlTotalQty;
        private System.Windows.Forms.Label lblTotalQty;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnToken;
        private MILELOR.Cloud.POS.ControlEx.UserAmt uTotalAmt;
        private System.Windows.Forms.Timer tmrKeybd;
        private System.Windows.Forms.Label lblCount;
        /// <summary>
        /// The only timer here exposed as public; on close it is stopped and disposed without the
        /// one-second pause the two order timers get.
        /// </summary>
        public System.Windows.Forms.Timer tmrAutoDownload;
        private MILELOR.Cloud.POS.ControlEx.PanelLine pnlOrder;
        private System.Windows.Forms.Label lblOrder;
        private MILELOR.Cloud.POS.ControlEx.PanelEx panlPayDisplay;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lblGiveChange;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lblAccepted;
        private MILELOR.Cloud.POS.ControlEx.LabelEx lblReceivable;
        private System.Windows.Forms.Timer tmrGetXCXOrder;
        private MILELOR.Cloud.POS.ControlEx.PanelLine pnlJS;
        private System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.Panel panel13;
        private System.Windows.Forms.Panel panel14;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblTotalJS;
        private ucWegihtNew ucpnlWegiht;
        private System.Windows.Forms.Panel panelAI;
        private MILELOR.Cloud.POS.ControlEx.AIKeyBoard AIKeyBoard;
        private System.Windows.Forms.Panel pnlAIItemDetail;
        private System.Windows.Forms.Label lblAIState;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnPYM;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnZoreCodeItem;
        private MILELOR.Cloud.POS.ControlEx.PanelLine pnlPYM;
        private MILELOR.Cloud.POS.ControlEx.KeyboardPYMNew keyboardPYM1;
        private MILELOR.Cloud.POS.ControlEx.PanelEx pnlinfo2;
        private System.Windows.Forms.Label lblSaleMantitle;
        private System.Windows.Forms.Label lblvipMoeny;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label lblVipName;
        private System.Windows.Forms.Label lblVipNameTitle;
        private System.Windows.Forms.Label lblSaleMan;
        private MILELOR.Cloud.POS.ControlEx.PanelEx pnlinfo1;
        private System.Windows.Forms.Label lblvipIntegral;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblVipNo;
        private System.Windows.Forms.Label lblOperIdtitle;
        private System.Windows.Forms.Label lblVipNotitle;
        private System.Windows.Forms.Label lblOperId;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine8;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine9;
        private System.Windows.Forms.Label lblMianSheetno;
        private System.Windows.Forms.Label lblOper;
        private System.Windows.Forms.Label label4;
        /// <summary>
        /// Tray icon; a confirmed close disposes it and sets the field to null, so nothing may
        /// touch it after that point of shutdown.
        /// </summary>
        private System.Windows.Forms.NotifyIcon ntfMenu;
        private System.Windows.Forms.ContextMenuStrip contextMenuMax;
        private System.Windows.Forms.PictureBox btnAbout;

        #endregion 控件

        /// <summary>
        /// Win32 import that brings a given window handle to the foreground; it returns false when
        /// Windows refuses the request.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
        public static extern bool SetForegroundWindow(IntPtr hwnd);

        #region Close

        private string shopLastTime = string.Empty;

        private string XCXLastTime = string.Empty;

        /// <summary>
        /// Set when the cashier page is showing; when it is false, FrmMain_FormClosing skips the
        /// whole confirm-and-cleanup block and never sets Cancel, so the form closes with none of
        /// the backup or device shutdown steps.
        /// </summary>
        bool isShowDialog = true;

        /// <summary>
        /// 窗体关闭时进行相关资源的释放
        /// </summary>
        private void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The outer catches end the process with Environment.Exit on any exception thrown
            // while closing; the general case logs it first, and InvalidOperationException exits
            // without a log entry.
            try
            {
                // When this setting is "1", a fresh BizSale counts held orders and any count above
                // zero shows a message and cancels the close. The local bizSale lives only inside
                // this block, so the later BakSaleData call uses the form's field.
                var IsExitExistPickUpOrder = BizLocalSystem.PosInFetchNoExit;//退出校验是否有挂单
                if (IsExitExistPickUpOrder == "1")
                {
                    var bizSale = new BizSale();
                    var count = bizSale.GetFetchCount();

                    if (count > 0)
                    {
                        MessageBoxEx.Show(this, "有挂单不能退出软件", "");
                        e.Cancel = true;
                        return;
                    }
                }

                //退出时检查是否交班 根据全局参数
                if (BizLocalSystem.IsExitDealMsg == "1")
                {
                    // A non-blank deal number from GetDealNo means the shift has not been handed
                    // over; this only warns the user and does not cancel the close.
                    var dealNo = new BizDeal().GetDealNo(string.Empty);
                    if (!string.IsNullOrWhiteSpace(dealNo))
                        MessageBoxEx.Show(this, "前台尚未交班", "");
                }
                if (isShowDialog)//收银页面显示确定退出软件 非收银页面执行强制退出
                {
                    // Only this result runs the shutdown sequence; any other answer sets Cancel
                    // and keeps the form open.
                    if (MessageBoxEx.Show(this, "是否退出软件？", System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button2,false) == DialogResult.Yes)
                    {
                        // For the RF美容 trade, an operator authorization against StaticGrant.BQ
                        // must succeed as well; if it is refused, the close is cancelled even
                        // though the user confirmed.
                        if (SysPara.Trade == PosTrade.RF美容)
                        {
                            var isIn =
                                AuthOper.Authorized(StaticGrant.BQ,
                                    "",
                                    "");

                            if (!isIn)
                            {
                                e.Cancel = true;
                                return;
                            }
                        }
                        // Config.xml is copied into the XmlBak folder next to the executable, and
                        // the folder is created first if it is missing. Any failure anywhere in
                        // this backup is swallowed so the exit continues.
                        try
                        {
                            string desBakPath = Path.Combine(MILELOR.Utility.Xml.AppPath, "XmlBak");
                            if (!Directory.Exists(desBakPath))
                                Directory.CreateDirectory(desBakPath);
                            // Adds a FullControl allow rule for the Everyone (World SID) account
                            // to XmlBak before copying; if changing the ACL fails, the exception
                            // is ignored and the copy is still attempted.
                            try
                            {
                                //把exe目录下xmlBak文件夹给everyone赋权限，不然copy文件报无权限错误
                                DirectorySecurity sec = Directory.GetAccessControl(desBakPath);
                                //使用everyone帐户
                                System.Security.Principal.SecurityIdentifier sid = new System.Security.Principal.SecurityIdentifier(System.Security.Principal.WellKnownSidType.WorldSid, null);
                                FileSystemAccessRule acc = new FileSystemAccessRule(sid, FileSystemRights.FullControl, AccessControlType.Allow);
                                sec.AddAccessRule(acc);
                                Directory.SetAccessControl(desBakPath, sec);
                            }
                            catch { }
                            string sourceFilePath = Path.Combine(MILELOR.Utility.Xml.AppPath, "Config.xml");
                            // The name is "Config_" plus the short date plus the current time plus
                            // ".xml"; overwrite is true, so two closes that produce the same
                            // timestamp leave only the later copy.
                            string destFilePath = Path.Combine(desBakPath, "Config_" + DateTimeEx.GetShortDate + DateTimeEx.GetNowTime + ".xml");
                            File.Copy(sourceFilePath, destFilePath, true);
                        }
                        catch { }

                        //退出时关闭首页快捷键
                        FormClosing -= FrmMain_FormClosing;
                        // The handler has just been detached so that the base.Close call near the
                        // end does not run this confirmation again. The hook is released only
                        // under the Ctrl+Home tray option: its KeyDown handler is removed before
                        // Stop, and IsKeyBoardHook is cleared. A failure is logged and shutdown
                        // goes on.
                        if (SysPara.Instance.setupOpSet.IsCtrlHomeTray)
                        {
                            try
                            {
                                if (actHook != null)
                                {
                                    //卸载钩子
                                    actHook.KeyDown -= actHook_KeyDown;
                                    actHook.Stop();
                                    actHook = null;
                                    IsKeyBoardHook = false;
                                }
                            }
                            catch (Exception ex)
                            {
                                MILELOR.Utility.Log.WriteLog(this.GetType(), "释放勾键盘失败：原因：" + ex.Message);
                            }
                        }
                        //释放最小化对象

                        try
                        {
                            // Failure to dispose the tray icon is logged, not rethrown, so the
                            // unsaved-sale backup that follows still runs.
                            ntfMenu.Dispose();
                            ntfMenu = null;
                        }
                        catch (Exception ex)
                        {
                            MILELOR.Utility.Log.WriteLog(this.GetType(), "释放托盘：原因：" + ex.Message);
                        }
                        //退出软件时若有未保存的单据，要备份到sysparam表中，下次登录进来时候要还原
                        bizSale.BakSaleData();
                        #region 视频

                        // The customer video display, when enabled, gets an exit message padded to
                        // width 40 and is optionally cleared. Its SDK is then shut down according
                        // to the model name; only the two listed models get an exit call, and any
                        // other name falls through with no SDK cleanup.
                        if (SysPara.Instance.setupVideoSet.IsVideo)
                        {
                            DJVideo video = new DJVideo();
                            string msg = "退出软件";
                            msg = video.PaddingCenter(msg, 40);
                            List<string> lstMsg = new List<string>();
                            lstMsg.Add(msg);
                            video.SendVideoMsg(Utils.ToStringEx(44), lstMsg);
                            if (SysPara.Instance.setupVideoSet.IsClear)
                                video.ClearVideo();

                            string ms = SysPara.Instance.setupVideoSet.VideoModel;

                            switch (ms)
                            {
                                case "迪杰":
                                    DJVideo.exitWfSDK();
                                    break;

                                case "迪杰2020":
                                    DJVideoNew.exitWfSDK();
                                    break;
                            }
                        }

                        #endregion 视频

                        //退出时关闭语音
                        Task.Factory.StartNew(() =>
                        {
                            // Runs on a background task that the close does not wait for; the TTS
                            // engine is freed only when voice is enabled and was actually
                            // initialized, so a process kill a moment later can pre-empt it.
                            if (SysPara.Instance.setupOpSet.IsOpenVoice && SysPara.IsIniVoice)
                                BWWinTTSSDK.BWTTS_Free();
                        });

                        string scalgeName = SysPara.Instance.SelScaleShow.scalgeName;

                        // For these three scale model names, the serial link is created and then
                        // destroyed in that order; other scale names are left untouched.
                        if (scalgeName == "PS1XD" || scalgeName == "PS1X6" || scalgeName == "PS1X-New")
                        {
                            EBDingJianNew.CreateComm();
                            EBDingJianNew.destoryComm();
                        }
                        // Only the VC110 display device has its port closed here.
                        if (SysPara.Instance.setupMoneyBox.SeledShowDevice == "VC110")
                        {
                            HSDisplay.CloseHSCom();
                        }

                        //退出软件时把config文件先进行备份
                        Xml.CheckConfig("Config.xml");

                        // Windows is shut down only when the option is on and the user confirms a
                        // second prompt; shutdown.exe is started with zero delay while this method
                        // carries on with its own exit.
                        if (SysPara.Instance.setupOpSet.IsCloseWindows)
                        {
                            if (MessageBoxEx.Show(this, "是否退出后自动关闭Windows？", System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button2, false) == DialogResult.Yes)
                            {
                                Process.Start("shutdown.exe", "-s -t 0");
                            }
                        }
                        //退出软件后是否自动删除数据
                        if (SysPara.Instance.setupOpSet.IsAutoDeleteSet &&
                            (SysPara.Instance.setupOpSet.DelBakDataDay > 0 ||
                             SysPara.Instance.setupOpSet.DelLogFileDay > 0)
                            )
                        {
                            // Auto-deletion needs the option plus at least one positive day count,
                            // for backup data or for log files. With the tip option it asks first;
                            // otherwise it deletes without asking.
                            if (SysPara.Instance.setupOpSet.IsAutoDeleteTip)
                            {
                                if (MessageBoxEx.Show(this, "您已开启自动删除数据，是否退出后自动删除", System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button2, false) == DialogResult.Yes)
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

                        #region 关闭定时及停止线程

                        // Each of the three timers is stopped and disposed only if it is still
                        // enabled. The one-second sleeps block the UI thread, giving a tick
                        // already in progress time before disposal.
                        if (tmrGetShopOrder.Enabled)
                        {
                            tmrGetShopOrder.Stop();
                            System.Threading.Thread.Sleep(1000);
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
                            System.Threading.Thread.Sleep(1000);
                            tmrGetXCXOrder.Dispose();
                        }

                        #endregion 关闭定时及停止线程

                        // Exit is requested several ways and the sequence ends with Kill on the
                        // current process, which ends it abruptly whatever other threads or
                        // pending tasks remain. Any step that must finish has to come before this
                        // point.
                        Application.ExitThread();
                        Application.Exit();
                        base.Dispose();
                        base.Close();
                        System.Diagnostics.Process.GetCurrentProcess().Kill();
                    }
                    else
                    {
                        e.Cancel = true;
                    }
                }
            }
            catch (InvalidOperationException)
            {
                // Reached when closing throws InvalidOperationException; the process exits with
                // its current exit code and nothing is logged.
                Environment.Exit(Environment.ExitCode);
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(FrmMain), ex);
                Environment.Exit(Environment.ExitCode);
            }
        }

        #endregion Close

        #region 快捷键

        /// <summary>
        /// ctrol+home:显隐托盘
        /// </summary>
        private void actHook_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // ModifierKeys must equal Control exactly, so Ctrl+Shift+Home or Ctrl+Alt+Home
                // does nothing. Ctrl+Home calls picChangeWin_Click with null arguments to show or
                // hide the window, and exceptions are logged rather than passed back into the
                // hook.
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
                MILELOR.Utility.Log.WriteLog(typeof(FrmMain), ex);
            }
        }

        #endregion 快捷键

        #region 首页快捷键

        /// <summary>
        /// 窗体的快捷键操作事件
        /// </summary>
        private void FrmMain_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (EnterNum > 0)
                    return;           //如果回车被按下，说明扫描枪在运行，防止+号被当成修改数量的快捷键
                // Alt+F1 is checked before the modifier flags are worked out and opens the about
                // handler, then returns without reaching Run.
                if (e.Modifiers == Keys.Alt && e.KeyCode == Keys.F1)
                {
                    btnAbout_Click(null, null);
                    return;
                }

                // Flags are derived from e.Modifiers, then from Control.ModifierKeys when the
                // Shift+Ctrl pair does not match. For example, Ctrl+Shift+F5 fails the first three
                // tests and matches Shift|Control, setting isCtrl and isShift. Plain Ctrl+F5
                // matches none of them and falls into the else branch, where ModifierKeys equals
                // Control and sets only isCtrl.
                bool isAlt = false;
                bool isCtrl = false;
                bool isShift = false;

                if (e.Modifiers ==
                    (Keys.Shift | Keys.Control | Keys.Alt))
                {
                    isCtrl = true;
                    isAlt = true;
                    isShift = true;
                }
                else if (e.Modifiers == (Keys.Control | Keys.Alt))
                {
                    isCtrl = true;
                    isAlt = true;
                }

                if (e.Modifiers ==
                    (Keys.Shift | Keys.Alt))
                {
                    isAlt = true;
                    isShift = true;
                }
                if (e.Modifiers ==
                    (Keys.Shift | Keys.Control))
                {
                    isCtrl = true;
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
                // Every key listed here, with or without modifiers, goes to Run as its integer key
                // code along with the three flags and the original sender and event args. Run is
                // left to decide which combinations mean anything.
                switch (e.KeyCode)
                {
                    case Keys.Tab:
                    case Keys.Enter:
                    case Keys.Escape:
                    case Keys.PageUp:
                    case Keys.PageDown:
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
                        Run(isAlt, isCtrl, isShift, (int)e.KeyCode, sender, e);
                        break;

                    case Keys.End:
                        // End is only acted on when the IsPYPByKey setting is "1"; it then calls
                        // SetNfcAmt with tmpAmt and true. With any other value, End is swallowed
                        // with no effect.
                        if (BizLocalSystem.IsPYPByKey=="1")
                        {
                            SetNfcAmt(tmpAmt, true);
                        }
                        break;

                    default:
                        if (e.KeyCode == Keys.Oemplus && (Control.ModifierKeys == Keys.Shift))
                        {
                            AddSaleItemQty(sender, e);
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any exception from a shortcut action is logged and dropped, so a failing key
                // handler never reaches the message loop.
                MILELOR.Utility.Log.WriteLog(typeof(FrmMain), ex);
            }
        }

        #endregion 首页快捷键
    }
}
