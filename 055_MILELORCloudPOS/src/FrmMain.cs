/*
 * Holds the state of the main point-of-sale sales screen and routes keyboard input to its actions
 * and child windows. FrmMain_KeyDown maps function keys, Ctrl and Alt combinations and the
 * numeric-pad signs onto the same click handlers the on-screen buttons use, or onto ShowMoreFrm
 * with a ChildrenFrm value. The constructor fills the fields with defaults before
 * InitializeComponent, turns on double-buffered painting and can pin the window on top with a key
 * lock. FrmMain_FormClosing can block exit while held sales exist, asks for confirmation, then
 * backs up sales, logs the user out and releases scales, the customer display, speech and AI
 * resources before calling Application.Exit. ShowAiState, ClearAI and DoClearAi can be called from
 * worker threads and marshal to the UI thread to take the screen out of AI recognition mode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Model.Static;
using System.Diagnostics;
using MILELOR.Cloud.POS.Pub.Common;
using MILELOR.Cloud.POS.BLL.Promotion;
using MILELOR.Cloud.POS.Transfer;
using MILELOR.Cloud.POS.Pay.WPayNew;

namespace MILELOR.Cloud.POS
{ 
    public partial class FrmMain : FrmBase
    {
        /// <summary>
        /// Sale and item-selection state for the current transaction; these fields are shared by
        /// every handler on this form, so a handler that resets one of them changes what the others
        /// see.
        /// </summary>
        private BizItemCls itemCls;
        private BizItemInfo itemInfo;
        private decimal dTotal;
        private string sheetNo;
        private string sLongSheetNo;
        private BizSale bizSale;
        private BizSheetNo sheet;
        private bool isIntegral;
        private string vipNo;
        private string paneLineType;
        private string saleMan;
        private List<UserItem> _itemList;
        private List<UserItem> tmpUserItemList;
        /// <summary>
        /// Static, so the value is shared by every FrmMain instance and by any code that reads
        /// FrmMain.lockTime without a form reference.
        /// </summary>
        public static int lockTime;
        private UserItem paenEx;
        private string strReMark;
        private NetState oldNet;
        private vip_infoResult vipInfo;
        private bi_itemparam itemParam;
        private string vipType;
        private bool IsActivateShop;
        private QueryType queryType;
        private BizPosUser bizPosUser;
        private bool isprint;
        private string scanBarcode;
        private bool isNoPayRet;
        private string orgsheetNo;
        private List<pos_pay> payList;
        private bool isPickUpOrder;
        private string ydSheetNo;
        private pos_masterorderResult _master;
        private bool isCancelVip;
        private List<pos_detail> cPosDetail;
        private decimal totalAmt;
        /// <summary>
        /// Static like lockTime, so one value applies across all instances of the form.
        /// </summary>
        public static int ShowGoodsCount;
        /// <summary>
        /// Set to a fresh object in the constructor and not reassigned in the shown code.
        /// </summary>
        private object GetUserItemObjet;
        private UserItem czTmpItem;
        private bool IsAutoSure;
        private string shopLastTime;
        /// <summary>
        /// Created once in the constructor and kept for the form's whole lifetime.
        /// </summary>
        private PromotionComputingCenterService service;
        /// <summary>
        /// Created in the constructor before InitializeComponent, so it is not part of the
        /// designer-managed components container.
        /// </summary>
        private System.Windows.Forms.Timer timerShow;
        private bool isShowDialog;
        /// <summary>
        /// Built in the constructor with form pointing back to this window; it is started only when
        /// the main-window top-most option is on.
        /// </summary>
        private CraneofficeWinLock _winlock;
        private int ainum;
        private FrmKeyboardCommonNew keyboardnew;
        private int isZore = 0;
         /// <summary>
        /// 是否要翻页
        /// </summary>
        private int isnext = 0;
        private bool isclear = false;
        /// <summary>
        /// Starts at 800 in the constructor and works as a default width for layout until it is
        /// replaced.
        /// </summary>
        private int screenWidth;
        /// <summary>
        /// Starts at 200 in the constructor, the default width for the left control column.
        /// </summary>
        private int iLeftCtrlWidth;
        /// <summary>
        /// The Windows message number sent when the display resolution changes (0x7E).
        /// </summary>
        private const int WM_DISPLAYCHANGE = 126;
        private bool bDisplayChanged;
        private string oldSetupOp;
        /// <summary>
        /// Starts at 55 in the constructor and serves as the smallest width used for the left
        /// sub-menu.
        /// </summary>
        private int iMinLeftSubMenuWidth;
        private object btnItemCls;
        private decimal oldkg;
        private bool isConWeight;
        private decimal _tmpAmt;
        private decimal tmpQty;
        private bool isClearNfc;
        private NFCPay aNfcPay;
        private bool isListen;
        private bool isChiness;
        private bool isPayCode;
        private string finalOpenId;
        private bool isRefresh;
        private FrmOrderDetail orderDetail;
        private FrmWait frmwait;
        private FrmKeyboardCommon keyboard;
        private bool isBack;
        private bool isSearch;
        private MILELOR.Cloud.POS.BLL.BizScalageCode bizScalageCode;
        /// <summary>
        /// Paging indexes are 1-based; the constructor sets all three to 1, so the first page or
        /// class is 1 and not 0.
        /// </summary>
        private int clsSubIndex;
        private int indexPage;
        private int clsIndex;
        private List<UserItem> listPageItems;
        private BizItemInfo bizItemInfo;
        private Point offset;
        private bool isLeft;
        private MILELOR.Cloud.POS.BLL.BizShopOrder bizOrder;
        private List<UserItem> AIItem;

        /// <summary>
        /// Designer-managed container for components, such as the timers declared below, that need
        /// disposing together with the form.
        /// </summary>
        private IContainer components = null;
        private Panel pnlTitle;
        private Panel pnlContent;
        private Panel pnlLeftCtrl;
        private Label lblSaleMan;
        private Label lblSaleMantitle;
        private Label lblTime;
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
        private Label lblUpdata;
        private Label label17;
        private Label lblNet;
        private Label lblNetTitle;
        private System.Windows.Forms.Timer tmrNow;
        private PictureBox picSechItem;
        private PanelLine pnlSheetno;
        private PanelLine pnlSaleInfo;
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
        private Bntex btnSubItemNextPage;
        private PanelLine pnlSubItemType;
        private Bntex btnSubItemUpPage;
        private PanelLine panelLine6;
        private Bntex btnClsPre;
        private Bntex btnClsNext;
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
        private Label lblvipMoeny;
        private Label label7;
        private Label lblVipName;
        private Label lblVipNameTitle;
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
        private PanelLine pnlTatol;
        private Label lblTotalQty;
        private Bntex btnReSale;
        private UserAmt uTotalAmt;
        private System.Windows.Forms.Timer tmrKeybd;
        public System.Windows.Forms.Timer tmrAutoDownload;
        private ucWeight ucpnlWegiht;
        private Bntex bntPay;
        private PanelLine panlPayDisplay;
        private Label lblAIState;
        private PanelLine pnlOrder;
        private LabelEx lblOrder;
        private Panel panelAI;
        private Panel pnlAIItemDetail;
        private Panel pnlKeyBorad;
        private KeyBoardCommonNew keyBoardCommonNew1;
        private PanelLine pnlJS;
        private Label lblTotalJS;
        private Label label1;
        private LabelEx lblGiveChange;
        private LabelEx lblAccepted;
        private LabelEx lblReceivable;
        private PictureBox picLog;
        private PanelLine pnlinfo2;
        private PanelLine pnlinfo1;
        private Label lblOperIdtitle;
        private Label lblOperId;
        private Label label3;
        private Label lblVipNotitle;
        private Label lblVipNo;
        private Label lblvipIntegral;
        private Label lblSheetNo;
        private PanelLine panelLine9;
        private Label lblMianSheetno;
        private PanelLine pnlPYM;
        private KeyboardPYMNew keyboardPYM1;
        private Bntex btnPYM;

        /// <summary>
        /// Hands back the shared PreSysPara.Instance on every read, so all callers see the same
        /// parameter object and nothing is copied into the form.
        /// </summary>
        protected PreSysPara preSysPara
        {
            get { return PreSysPara.Instance; }
        }

        /// <summary>
        /// Created lazily on first read, so callers can Add to or enumerate the list without a null
        /// check even before any item has been scanned.
        /// </summary>
        private List<UserItem> itemList
        {
            get
            {
                if (_itemList == null)
                    _itemList = new List<UserItem>();
                return _itemList;
            }
        }

        /// <summary>
        /// Read through from the SechItemHelper singleton on every access rather than cached, so a
        /// change made there shows up here at once.
        /// </summary>
        private bi_itemparam sechItemParam
        {
            get { return SechItemHelper.Instance.SechItemParam; }
        }

        /// <summary>
        /// Runs whenever the form is about to close, including the second FormClosing that
        /// Application.Exit raises; any exception is caught and logged, and the close then goes on
        /// with whatever e.Cancel holds at that moment.
        /// </summary>
        private void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                Log.Debug("开始退出系统 " + DateTime.Now.ToString());
                // The held-order check runs when the setting is missing or empty or equals "1";
                // any other value skips it, so exit is allowed even with held sales.
                string exitSetting = BizSystem.GetValue(SysIds.posInFetchNoExit, false);
                if (string.IsNullOrEmpty(exitSetting) || exitSetting == "1")
                {
                    BizSale sale = new BizSale();
                    Log.Debug("开始找出挂单单数 " + DateTime.Now.ToString());
                    int fetchCount = sale.GetFetchCount();
                    Log.Debug("找出挂单单数结束 " + DateTime.Now.ToString());
                    // One or more held sales shows a message, cancels the close and returns before
                    // the confirmation prompt, so none of the cleanup below runs.
                    if (fetchCount > 0)
                    {
                        MessageBoxEx.Show("有挂单不能退出软件", "", false);
                        e.Cancel = true;
                        return;
                    }
                }
                // With isShowDialog false nothing below runs and nothing here cancels, so the
                // window closes without the backup, logout or device release.
                if (isShowDialog)
                {
                    // Cleanup runs only when the dialog result equals DialogResult.Yes; any other
                    // result falls to the else branch and cancels the close.
                    if (MessageBoxEx.Show(this, "是否退出软件？", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, false) == DialogResult.Yes)
                    {
                        SysPara.AppExit = true;
                        // Detaching the handler first stops Application.Exit, which raises
                        // FormClosing again, from re-entering this method and prompting a second
                        // time.
                        this.FormClosing -= new FormClosingEventHandler(FrmMain_FormClosing);
                        Log.Debug("开始备份销售数据 " + DateTime.Now.ToString());
                        // Sales data is backed up before the user is marked as left, so the backup
                        // still runs under the signed-in user.
                        bizSale.BakSaleData();
                        Log.Debug("结束备份销售数据 " + DateTime.Now.ToString());
                        Log.Debug("开始更新用户为退出状态 " + DateTime.Now.ToString());
                        bizPosUser.UserLeave();
                        Log.Debug("更新用户为退出状态结束 " + DateTime.Now.ToString());
                        DJVideo.SendVideoMsg(LogType.ExitSoft, "退出软件", System.Windows.Forms.VisualStyles.HorizontalAlign.Center, 40);
                        // Speech resources are freed on a background task that nothing waits on,
                        // so exit does not block on it; the task frees only when voice is switched
                        // on in setup and SysPara.IsIniVoice is true.
                        Task.Factory.StartNew(() =>
                        {
                            if (setupSet.setupOpSet.IsOpenVoice && SysPara.IsIniVoice)
                                BWWinTTSSDK.BWTTS_Free();
                        });
                        string scaleName = setupSet.SelScaleShow.scalgeName;
                        // The weight panel's port is closed only when a scale is chosen, it is not
                        // the "none" entry and it is set to show on the main screen.
                        if (!string.IsNullOrEmpty(scaleName) && scaleName != "无电子秤_none" && setupSet.SelScaleShow.IsShowMain)
                        {
                            Log.Debug("开始关闭主界面显示重量相关的秤 " + DateTime.Now.ToString());
                            ucpnlWegiht.FinishCom();
                            Log.Debug("关闭主界面显示重量相关的秤完成 " + DateTime.Now.ToString());
                        }
                        // Model-specific release chosen by the exact scale name string; a name
                        // that matches none of these branches gets no driver-level release here.
                        if (scaleName == "PS1XD" || scaleName == "PS1X6" || scaleName == "PS1X-New")
                        {
                            Log.Debug("开始释放" + scaleName + "秤 " + DateTime.Now.ToString());
                            EBDingJianNew.CreateComm();
                            EBDingJianNew.destoryComm();
                            Log.Debug("释放" + scaleName + "秤结束 " + DateTime.Now.ToString());
                        }
                        else if (scaleName == "中崎MSART-A182")
                        {
                            Log.Debug("开始释放" + scaleName + "秤 " + DateTime.Now.ToString());
                            EBZhongQi.Disconnect();
                            Log.Debug("释放" + scaleName + "秤结束 " + DateTime.Now.ToString());
                        }
                        else if (scaleName == "PS1X-Old")
                        {
                            // Wrapped in its own try so a failure in this driver is logged and
                            // shutdown still reaches the display, AI and exit steps below.
                            try
                            {
                                Log.Debug("开始释放" + scaleName + "秤 " + DateTime.Now.ToString());
                                // Each release step is guarded by the driver's own state flag, so
                                // a port that was never opened or initialised is not touched.
                                if (EBDingJianPS1Old.IsOpen)
                                    EBDingJianPS1Old.closeport();
                                if (EBDingJianPS1Old.IsInit)
                                    EBDingJianPS1Old.destoryComm();
                                Log.Debug("释放" + scaleName + "秤结束 " + DateTime.Now.ToString());
                            }
                            catch (Exception ex)
                            {
                                Log.Error("释放" + scaleName + "秤出错 ", ex);
                            }
                        }
                        // This check is independent of the scale branches and depends only on the
                        // selected display device name.
                        if (setupSet.setupMoneyBox.SeledShowDevice == "VC110")
                        {
                            Log.Debug("开始释放" + scaleName + "秤 " + DateTime.Now.ToString());
                            HSDisplay.CloseHSCom();
                            Log.Debug("释放" + scaleName + "秤结束 " + DateTime.Now.ToString());
                        }
                        // The AI engine is freed only when the global flag reads 1; setting the
                        // flag back to 0 afterwards makes a repeated call skip the free, and a
                        // failure leaves the flag as it was.
                        if (SysPara.IsAIInit == 1)
                        {
                            try
                            {
                                Log.Debug("开始反初始化AI " + DateTime.Now.ToString());
                                BWGoodsAICore.gai_free();
                                SysPara.IsAIInit = 0;
                                Log.Debug("反初始化AI成功 " + DateTime.Now.ToString());
                            }
                            catch (Exception ex)
                            {
                                Log.Error("反初始化AI失败。", ex);
                            }
                        }
                        // Called on the config file after all devices are released and before
                        // Application.Exit.
                        Xml.CheckConfig("Config.xml");
                        Application.Exit();
                    }
                    else
                    {
                        // Any answer other than Yes keeps the application running and skips all
                        // cleanup.
                        e.Cancel = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        /// <summary>
        /// An empty override, so whatever Esc handling FrmBase provides does not run on this form;
        /// Esc is dealt with in FrmMain_KeyDown instead.
        /// </summary>
        protected override void KeyEsc()
        {
        }

        /// <summary>
        /// Central key dispatcher; each case calls the same handler as the matching on-screen
        /// button, so key and click go through one code path; any exception is logged and
        /// swallowed.
        /// </summary>
        private void FrmMain_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                switch (e.KeyCode)
                {
                    case Keys.Escape:
                        // Esc is layered: an open pop-up keyboard is closed first, the window
                        // closes only when isSale() returns false, and otherwise a message is
                        // shown in the status bar and in a dialog.
                        if (keyboard != null)
                        {
                            keyboard.Close();
                            // The static IsShow flag is cleared by hand next to Close and the
                            // field is set to null, so the next Esc moves on to the close-window
                            // check.
                            FrmKeyboardCommon.IsShow = false;
                            keyboard = null;
                        }
                        else if (!isSale())
                        {
                            this.Close();
                        }
                        else
                        {
                            lblMsg.Text = "销售状态下不允许关闭程序！";
                            MessageBoxEx.Show(this, "销售状态下不允许关闭程序！", "", false);
                        }
                        break;
                    case Keys.F1:
                        using (FrmHelper helper = new FrmHelper())
                        {
                            helper.ShowDialog();
                        }
                        break;
                    case Keys.F2:
                        bntQty_Click(sender, e);
                        break;
                    case Keys.F3:
                        btnDel_Click(sender, e);
                        break;
                    case Keys.F4:
                        btnDiscount_Click(sender, e);
                        break;
                    case Keys.F5:
                        btnChange_Click(sender, e);
                        break;
                    case Keys.F6:
                        btnSaveSale_Click(sender, e);
                        break;
                    case Keys.F7:
                        btnVip_Click(sender, e);
                        break;
                    case Keys.F8:
                        btnMore_Click(sender, e);
                        break;
                    case Keys.F9:
                        btnGive_Click(sender, e);
                        break;
                    case Keys.F10:
                        ShowMoreFrm(ChildrenFrm.FrmSaleMan);
                        break;
                    case Keys.Delete:
                        // Delete removes the selected sale line only when the barcode box is empty
                        // or the caret sits at or past the end of its text; inside the text it
                        // stays an ordinary edit key.
                        if (string.IsNullOrEmpty(txtBarcode.Text) || txtBarcode.SelectionStart >= txtBarcode.Text.Length)
                        {
                            btnDel_Click(sender, e);
                        }
                        break;
                    case Keys.Up:
                        // Up and Down move the sale-line selection through SelectItemUp, passing
                        // "up" or "next".
                        SelectItemUp("up");
                        break;
                    case Keys.Down:
                        SelectItemUp("next");
                        break;
                    case Keys.F11:
                        btnQueryType_Click(sender, e);
                        break;
                    case Keys.F12:
                        picIsPrint_Click(sender, e);
                        break;
                    // Tab cycles focus through item classes, then item detail, then sale detail
                    // and back to item classes; if none of the three has focus, Tab does nothing
                    // here.
                    case Keys.Tab:
                        if (penItemCls.Focused)
                        {
                            pnlItemDetail.Select();
                            pnlItemDetail.Focus();
                        }
                        else if (pnlItemDetail.Focused)
                        {
                            pnlSaleDetail.Focus();
                        }
                        else if (pnlSaleDetail.Focused)
                        {
                            penItemCls.Focus();
                        }
                        break;
                    default:
                        // Exact comparison with Keys.Control means Ctrl must be the only modifier
                        // held; Ctrl+Shift or Ctrl+Alt combinations fall through every branch.
                        if (Control.ModifierKeys == Keys.Control)
                        {
                            switch (e.KeyCode)
                            {
                                case Keys.Home:
                                    picChangeWin_Click(null, null);
                                    break;
                                case Keys.A:
                                    btnToken_Click(null, null);
                                    break;
                                case Keys.B:
                                    AddItemReMark();
                                    break;
                                // Ctrl+F is caught and left with no action.
                                case Keys.F:
                                    break;
                                case Keys.M:
                                    AddReMark();
                                    break;
                                case Keys.N:
                                    NetControl();
                                    break;
                                case Keys.P:
                                    btnPYM_Click(sender, e);
                                    break;
                            }
                        }
                        else if (Control.ModifierKeys == Keys.Alt)
                        {
                            // Starts as None, so an Alt key with no mapping, and Alt+Z, which sets
                            // nothing, reach ShowMoreFrm with None.
                            ChildrenFrm childFrm = ChildrenFrm.None;
                            switch (e.KeyCode)
                            {
                                case Keys.A:
                                    childFrm = ChildrenFrm.FrmChangeGoods;
                                    break;
                                case Keys.B:
                                    childFrm = ChildrenFrm.FrmVipStorOut;
                                    break;
                                case Keys.C:
                                    childFrm = ChildrenFrm.PanDian;
                                    break;
                                case Keys.D:
                                    childFrm = ChildrenFrm.DownLoad;
                                    break;
                                case Keys.E:
                                    childFrm = ChildrenFrm.Barcode;
                                    break;
                                case Keys.F:
                                    childFrm = ChildrenFrm.LabelCode;
                                    break;
                                case Keys.G:
                                    childFrm = ChildrenFrm.Weight;
                                    break;
                                case Keys.H:
                                    childFrm = ChildrenFrm.FrmSetup;
                                    break;
                                case Keys.I:
                                    childFrm = ChildrenFrm.BiItemInfo;
                                    break;
                                case Keys.J:
                                    childFrm = ChildrenFrm.DealOffQuery;
                                    break;
                                case Keys.K:
                                    childFrm = ChildrenFrm.ScoeExchange;
                                    break;
                                case Keys.L:
                                    childFrm = ChildrenFrm.FrmLock;
                                    break;
                                case Keys.M:
                                    // Return by original sheet needs an open shift; with no DealNo
                                    // the method returns before ShowMoreFrm is reached.
                                    if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                                    {
                                        MessageBoxEx.Show(this, "还未当班，不能按单退货！", "", false);
                                        return;
                                    }
                                    childFrm = ChildrenFrm.FrmReturnGoods;
                                    break;
                                case Keys.N:
                                    // One key toggles shift handling: with no DealNo it opens the
                                    // start-shift window, otherwise the end-shift window.
                                    if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                                        childFrm = ChildrenFrm.DealNow;
                                    else
                                        childFrm = ChildrenFrm.DealOff;
                                    break;
                                case Keys.O:
                                    childFrm = ChildrenFrm.FrmVipStorIns;
                                    break;
                                case Keys.P:
                                    childFrm = ChildrenFrm.OpenMgr;
                                    break;
                                case Keys.Q:
                                    childFrm = ChildrenFrm.FrmSale;
                                    break;
                                case Keys.R:
                                    childFrm = ChildrenFrm.ResetSale;
                                    break;
                                case Keys.S:
                                    childFrm = ChildrenFrm.FrmReturn;
                                    break;
                                case Keys.T:
                                    childFrm = ChildrenFrm.FrmStock;
                                    break;
                                case Keys.U:
                                    childFrm = ChildrenFrm.Updata;
                                    break;
                                case Keys.V:
                                    childFrm = ChildrenFrm.FrmVipQuery;
                                    break;
                                case Keys.W:
                                    childFrm = ChildrenFrm.ShopOrder;
                                    break;
                                case Keys.X:
                                    childFrm = ChildrenFrm.OpenMoenyBox;
                                    break;
                                case Keys.Y:
                                    childFrm = ChildrenFrm.FrmSaleMan;
                                    break;
                                case Keys.Z:
                                    // Alt+Z opens the item detail view directly, and only when
                                    // isNoPayRet is false.
                                    if (!isNoPayRet)
                                        ShowItemDetail();
                                    break;
                                case Keys.Insert:
                                    childFrm = ChildrenFrm.FrmNewGoods;
                                    break;
                                case Keys.Prior:
                                    childFrm = ChildrenFrm.FrmOrderGoods;
                                    break;
                                case Keys.Next:
                                    childFrm = ChildrenFrm.FrmPickUpGoods;
                                    break;
                                case Keys.Divide:
                                    childFrm = ChildrenFrm.DealDown;
                                    break;
                                case Keys.OemQuestion:
                                    childFrm = ChildrenFrm.FrmChangePrice;
                                    break;
                            }
                            ShowMoreFrm(childFrm);
                        }
                        // This second switch runs after the Ctrl and Alt branches whatever
                        // modifier is held, so the plus and minus keys work both with and without
                        // modifiers.
                        switch (e.KeyCode)
                        {
                            case Keys.Oemplus:
                                // On the main keyboard '+' is Shift plus the equals key, so the
                                // equals key only adds quantity when Shift alone is held; the
                                // numeric-pad Add key below needs no modifier.
                                if (Control.ModifierKeys == Keys.Shift)
                                {
                                    AddSaleItemQty(sender, e);
                                }
                                break;
                            case Keys.Add:
                                AddSaleItemQty(sender, e);
                                break;
                            case Keys.Subtract:
                            case Keys.OemMinus:
                                // The minus key reduces quantity only when the text before the
                                // first '-' is blank: "" gives [""] and "-3" gives ["", "3"], both
                                // calling btnSub_Click, while "12-3" gives "12" first and is left
                                // as typed input.
                                string[] parts = txtBarcode.Text.Trim().Split(new char[] { '-' });
                                if (string.IsNullOrWhiteSpace(parts[0]))
                                {
                                    btnSub_Click(sender, e);
                                }
                                break;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        /// <summary>
        /// Every field is given its default before InitializeComponent, because designer-created
        /// controls can raise events during setup that read these fields.
        /// </summary>
        public FrmMain()
        {
            sheetNo = string.Empty;
            sLongSheetNo = string.Empty;
            vipNo = string.Empty;
            paneLineType = string.Empty;
            saleMan = string.Empty;

            tmpUserItemList = new List<UserItem>();
            strReMark = string.Empty;
            oldNet = NetState.NetOnline;
            vipType = string.Empty;

            // Item search starts in item-name mode; btnQueryType_Click, reached through F11,
            // changes the mode.
            queryType = QueryType.itemname;

            scanBarcode = string.Empty;
            orgsheetNo = string.Empty;

            ydSheetNo = string.Empty;
            cPosDetail = new List<pos_detail>();
            this.GetUserItemObjet = new object();
            shopLastTime = "";
            service = new PromotionComputingCenterService();
            timerShow = new System.Windows.Forms.Timer();
            isShowDialog = true;
            this._winlock = null;
            screenWidth = 800;
            iLeftCtrlWidth = 200;
            oldSetupOp = string.Empty;

            iMinLeftSubMenuWidth = 55;

            isListen = true;
            finalOpenId = string.Empty;
            bizScalageCode = new MILELOR.Cloud.POS.BLL.BizScalageCode();
             clsSubIndex = 1;
             indexPage = 1;
             clsIndex = 1;
            bizItemInfo = new BizItemInfo();
             bizOrder = new MILELOR.Cloud.POS.BLL.BizShopOrder();
             AIItem = new List<UserItem>();
            
            InitializeComponent();

            // Double buffering with all painting in WM_PAINT and user paint cuts flicker when the
            // many panels redraw; ResizeRedraw repaints the whole form on every resize.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.Selectable, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.SetStyle(ControlStyles.UserPaint, true);

            // Hooked here rather than in the designer, since MouseWheel is not offered on the form
            // in the designer's event list.
            this.MouseWheel += new MouseEventHandler(FrmMain_MouseWheel);
            // Both embedded keyboards need ShowEx after InitializeComponent has created them.
            keyBoardCommonNew1.ShowEx();
            keyboardPYM1.ShowEx();
            _winlock = new CraneofficeWinLock();
            // The lock gets its form reference before Start, and Start is called only in top-most
            // mode, so in normal mode the lock object exists but never runs.
            _winlock.form = this;

            if (setupSet.setupOpSet.IsMainTopMost)
            {
                this.TopMost = true;
                _winlock.Start(_winlock.OnKeyPress);
            }
        }

        /// <summary>
        /// Safe to call from any thread: when off the UI thread the label update is marshalled
        /// through Invoke, which blocks the caller until the UI thread has applied the text.
        /// </summary>
        private void ShowAiState(string msg)
        {
            if (lblAIState.InvokeRequired)
            {
                lblAIState.Invoke(new ThreadStart(() =>
                {
                    lblAIState.Text = msg;
                }));
            }
            else
            {
                lblAIState.Text = msg;
            }
        }

        /// <summary>
        /// Clears the AI status text first, through ShowAiState's own marshalling, then runs
        /// DoClearAi on the UI thread, calling it directly when already on that thread.
        /// </summary>
        private void ClearAI()
        {
            ShowAiState("");
            if (this.InvokeRequired)
            {
                this.Invoke(new ThreadStart(() =>
                    {
                        DoClearAi();
                    }));
            }
            else
            {
                DoClearAi();
            }
        }

        /// <summary>
        /// Must run on the UI thread; it removes the AI result controls and hides the AI and
        /// keyboard panels, brings back the normal item grid and re-enables the pinyin button, and
        /// empties the keyboard text box so no old input carries into the next search.
        /// </summary>
        private void DoClearAi()
        {
            pnlAIItemDetail.Controls.Clear();
            panelAI.Visible = false;
            btnPYM.Enabled = true;
            pnlAIItemDetail.Visible = false;
            pnlItemDetail.Visible = true;
            panelLine4.Visible = true;
            pnlKeyBorad.Visible = false;
            keyBoardCommonNew1.Visible = false;
            keyBoardCommonNew1.textBox1.Text = "";
        }
       
    }
}
