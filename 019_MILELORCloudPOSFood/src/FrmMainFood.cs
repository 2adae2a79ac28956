/*
 * Runs the main sale screen of a food point-of-sale client. It measures how long the user has been
 * idle through the Win32 last-input API, holds the screen's controls and the state of the current
 * sale, and sends each choice from the popup menu to its own handler: setup, shift handover, lock,
 * reset, salesperson, returns, data sync and download, cash box and item rename. The sale lines
 * are the UserItemFood controls inside pnlSaleDetail; getPayable, the rename branch and the
 * salesperson branch all read them. State such as setupSet, sellWay, saleMan, remarks and disType
 * is shared across handlers, and most menu branches end by switching the popup back to its first
 * page.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Pay.CMBC;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.ResourcesEx.Properties;
using MILELOR.Pay;
using MILELOR.Utility;
using MILELOR.Utility.BWSimpleCache;
using System.Xml;
using System.Media;
using System.Runtime.InteropServices;
using System.Data;

namespace MILELOR.Cloud.POS.Food
{
    public partial class FrmMainFood : Form
    {
        #region 获取空闲时间

        /// <summary>
        /// Mirrors the Win32 LASTINPUTINFO structure; two 4-byte fields give Marshal.SizeOf a value
        /// of 8, which must go into cbSize before the call.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]//布局的类型必须加上StructLayoutAttribute特性，并设置成顺序布局。
        public struct LASTINPUTINFO
        {
            /// <summary>
            /// Marshalled as an unsigned 4-byte value so the layout matches the native DWORD, even
            /// though the field is declared as int.
            /// </summary>
            [MarshalAs(UnmanagedType.U4)]
            public int cbSize;

            [MarshalAs(UnmanagedType.U4)]
            public uint dwTime;
        }
        /// <summary>
        /// Fills dwTime with the tick count of the last keyboard or mouse input in this session,
        /// and returns false if the call fails.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool GetLastInputInfo(ref LASTINPUTINFO plii);//取得最后一次输入信息

        /// <summary>
        /// 返回距最后一次输入的空闲毫秒数
        /// </summary>
        /// <returns></returns>
        public long getIdleTick()
        {
            // Idle time is the current tick minus the last-input tick. For example, TickCount
            // 100000 and dwTime 95000 give 5000 ms idle.
            LASTINPUTINFO vLastInputInfo = new LASTINPUTINFO();

            // The API checks cbSize and fails if it is left at 0, so it has to be set before the
            // call.
            vLastInputInfo.cbSize = Marshal.SizeOf(vLastInputInfo);

            // On failure the method reports 0, which callers cannot tell apart from input that has
            // just happened.
            if (!GetLastInputInfo(ref vLastInputInfo)) return 0;

            // Environment.TickCount and dwTime are both milliseconds since system start. After
            // about 24.9 days of uptime TickCount goes negative, so the difference is taken as an
            // unsigned 32-bit value.
            return unchecked((uint)Environment.TickCount - vLastInputInfo.dwTime);
        }

        #endregion
        #region 控件声明
        private PanelLine pnlTitle2;
        private PanelLine pnlClose;
        private PictureBox pictureBox2;
        private Button bntConNet;
        private Label label17;
        private Label lblVer;
        private Label lblUpdata;
        private PictureBox picChangeWin;
        private Label lblBranchName;
        private Label label15;
        private Label lblSoftName;
        private Label lblNet;
        private PanelLine pnlLeft;
        private PanelLine panelLine2;
        private PanelLine panelLine3;
        private PanelLine pnlMain;
        private PanelLine panelLine5;
        private PanelLine panelLine7;
        private PanelLine panelLine6;
        private PanelLine pnlSaleDetail;
        private PanelLine pnlPage;
        private PanelLine pnlVipInfo;
        private PanelLine panelLine8;
        private Bntex btnReset;
        private Bntex btnMore;
        private Bntex btnChange;
        private Bntex btnTaste;
        private Bntex btnDel;
        private Bntex btnQty;
        private Bntex btnSub;
        private Bntex btnAdd;
        private Bntex btnDetailcs;
        private Bntex btnVipInfo;
        private PanelLine panelLine12;
        private PanelLine pnlBody;
        private PanelLine pnlPay;
        private PanelLine panelLine14;
        private Label label1;
        private TextBox txtPay;
        private TextBox txtCode;
        private Label label3;
        private TextBox txtChange;
        private Label label2;
        private Bntex btnNum7;
        private Bntex bntex22;
        private Bntex bntex21;
        private Bntex btnNum0;
        private Bntex btnNum3;
        private Bntex btnNum2;
        private Bntex btnNum1;
        private Bntex btnNum6;
        private Bntex btnNum5;
        private Bntex btnNum4;
        private Bntex btnNum9;
        private Bntex btnNum8;
        private Bntex bntex26;
        private Bntex bntex25;
        private Bntex bntex24;
        private Bntex bntex23;
        private Bntex btnOtherPayWay;
        private Bntex btnDeskNo;
        private Bntex btnAllDis;
        private Bntex btnSaleMan;
        private Bntex bntPay;
        private Bntex btnOpenCashBox;
        private Bntex btnSaleQuery;
        private Bntex btnLock;
        private Bntex btnGive;
        private Bntex btnQuery;
        private Bntex btnFreeOrder;
        private PanelLine panelLine16;
        private Label label6;
        private Label lblQnty;
        private Label label10;
        private Bntex btnNext;
        private Bntex btnUp;
        private Label label11;
        private Label label13;
        private Label label16;
        private Label label14;
        private Label lblMsg;
        private PanelLine pnlItemCls;
        private PanelLine pnlItemCls2;
        private PanelLine pnlItemBigCls;
        private PanelLine pnlItemInfo;
        private PictureBox pickeyboard;
        /// <summary>
        /// On-screen keypad; the constructor brings it to the front and points it at txtCode.
        /// </summary>
        private KeyBoradFood keyBorad;
        private PanelLine pnlRight;
        private Label label7;
        private Label label22;
        private Label lblStore;
        private Label label20;
        private Label label19;
        private Label lblVipNo;
        private Label label8;
        private Label lblVipName;
        private Label lblIntegral;
        private Bntex btnToken;
        private System.Windows.Forms.Timer tmrNow;
        private Label label4;
        private Label lblChange;
        private Label label25;
        private Label label23;
        private Label lblSheetNo;
        private Label label18;
        private Label lblRemark;
        private System.Windows.Forms.Timer tmrChkLock;
        private Label lblSaleMan;
        private Bntex btnClsPre;
        private PanelLine panelLine1;
        private PanelLine panelLine4;
        private Bntex btnSubClsPre;
        private Bntex btnClsNext;
        private Bntex btnSubClsNext;
        private PictureBox picHelp;
        private ToolTip toolTip1;
        private PictureBox picOpnMgr;
        private Label label27;
        private Label label26;
        private Label label12;
        private Label lblSoftId;
        private Label label9;
        private Label lblJhNo;
        private Label lblOrder;
        private Bntex btnChangePri;
        private Bntex btnSaveSale;
        private Label lblTime;
        private PictureBox picIsPrint;
        private UserAmt uTotalAmt;
        private UserAmt uReceipt;
        private Label label5;
        private PanelEx panlPayDisplay;
        private LabelEx lblGiveChange;
        private LabelEx lblAccepted;
        private LabelEx lblReceivable;
        private PanelLine pnlSet;
        private PanelLine pnlSetLeft;
        private PanelLine pnlSetRight;
        private System.ComponentModel.IContainer components = null;
        #endregion
        #region 变量声明
        /// <summary>
        /// 客显窗体
        /// </summary>
        private FrmDisplay frmdisplay;
        /// <summary>
        /// Builds the product class panels; the data-download branch rebinds the top-level classes
        /// through it.
        /// </summary>
        BizItemCls itemCls = null;
        BizItemInfo itemInfo = null;
        private int indexPage = 1;
        private int clsSubIndex = 0;
        private bi_itemparam itemParam = null;
        private decimal FreeAmt = 0;
        private decimal otherAmt = 0;
        BizItemDetail bizDetail = new BizItemDetail();
        BizItemInfo bizItemInfo = new BizItemInfo();
        Point offset;
        FrmWait frmwait;
        string saleDate = string.Empty;
        string strReMark = string.Empty;
        string AuthOperId = string.Empty;
        private List<pos_pay> pays = null;
        /// <summary>
        /// Last remark selection, stored by frmRemark_ResultRemark and handed back by
        /// frmRemark_SetRemarkEvent; it is null until a remark has been chosen.
        /// </summary>
        private Dictionary<string, string> remarks = null;
        private vip_infoResult vipInfo = null;
        /// <summary>
        /// Order-level salesperson, used only when neither per-item salesperson setting is "1".
        /// </summary>
        private string saleMan = string.Empty;
        private NetState oldNet = NetState.Connect;
        /// <summary>
        /// Remark keys and values as "key,value;" pairs, rebuilt from scratch whenever remarks
        /// change.
        /// </summary>
        string memo = "";
        string deskNo = string.Empty;

        private Thread thdPrint;
        /// <summary>
        /// Currently selected sale line; the salesperson branch refuses to continue while it is
        /// null and the per-item setting is on.
        /// </summary>
        private UserItemFood paenEx = null;
        private string vipType = string.Empty;
        private bool isIntegral = false;
        private string sheetNo = string.Empty;
        private string operateFlag = "";
        BizPosUser bizPosUser = null;
        BizItemSize bizItemSize = new BizItemSize();
        private Image img = null;
        private bool isprint = false;
        /// <summary>
        /// Reloaded from Config.xml after the setup dialog closes, and drives the print icon.
        /// </summary>
        private SetupSet setupSet = null;
        private string scanBarcode = string.Empty;
        private List<string> tokenList = new List<string>();
        private int debtCount = 0;
        /// <summary>
        /// Line chosen for renaming; the rename scan keeps the last checked line.
        /// </summary>
        private UserItemFood tmpctrl = null;
        private bool isNoPayRet = false;
        /// <summary>
        /// Copied from the sale query dialog; a non-blank value switches the screen into
        /// return-sheet mode.
        /// </summary>
        private string orgsheetNo = string.Empty;
        private string quickPayType = string.Empty;
        private string quickPayName = string.Empty;
        /// <summary>
        /// Starts as "discount" and becomes "alldiscount" when a menu action carries that context;
        /// nothing in this code sets it back.
        /// </summary>
        private string disType = "discount";
        private BwCMBCBLL cmbc = new BwCMBCBLL();
        private int lockTime = 0;
        private decimal dPaidTotal = 0;
        private decimal dPayAmt = 0;
        private decimal dQnty = 0;
        private decimal tmpAmt = 0;
        private bool isLeft = false;
        private string sLongSheetNo = string.Empty;
        private bool isVipPay = true;
        private bool isVipZC = true;
        private bool isOk = false;
        private string sysval = "0";
        private decimal changeZC = 0;
        private bool ispay = false;
        private BizSale bizSale = new BizSale();
        private bool finish = false;
        private bool isSync = true;
        private bool isSearch = false;
        private QueryType queryType = QueryType.RygAndNum;
        private decimal thisPayAmt = 0;
        private decimal yfPayAmt = 0;
        private string pay_way = "100";
        private string payWayName = "";
        private string payWay = "";
        /// <summary>
        /// Reset to 1 before data is downloaded so that class paging starts again from the first
        /// page.
        /// </summary>
        private int clsIndex = 1;
        private int indexPage1 = 1;
        /// <summary>
        /// Cleared, or copied from FrmDealDown, immediately before Application.Restart is called.
        /// </summary>
        private bool isShowDialog = true;
        private System.Windows.Forms.Timer timerShow = new System.Windows.Forms.Timer();

        #endregion

        public FrmMainFood()
        {
            // Must run first: keyBorad and txtCode can only be used after the designer code has
            // created them.
            InitializeComponent();
            itemCls = new BizItemCls();
            itemInfo = new BizItemInfo();
            // Raises the keypad in z-order so that overlapping panels do not hide it.
            keyBorad.BringToFront();
            // Digits typed on the keypad go into txtCode.
            keyBorad.SetTxtBox = txtCode;
        }
        #region 备注
        void lblRemark_Click(object sender, EventArgs e)
        {
            // Opens the remark window; its result comes back through frmRemark_ResultRemark.
            ShowFrom(ShowWindow.Memo, null);
        }
        /// <summary>
        /// Rebuilds both the display text and memo from the selected dictionary. For example,
        /// {"1":"A","2":"B"} gives the label "A;B" and memo "1,A;2,B;".
        /// </summary>
        private void frmRemark_ResultRemark(Dictionary<string, string> remarks)
        {
            try
            {
                // Stored before the loop. A null dictionary makes the foreach throw; the exception
                // is caught and logged, strReMark and memo stay cleared, and the label keeps its
                // old text.
                this.remarks = remarks;
                strReMark = string.Empty;
                memo = string.Empty;
                foreach (KeyValuePair<string, string> k in remarks)
                {
                    strReMark += k.Value + ";";
                    memo += k.Key + "," + k.Value + ";";
                }
                // Only the label drops the trailing separator; memo keeps its final ';'.
                lblRemark.Text = strReMark.TrimEnd(';');
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(FrmMainFood), ex);
            }

        }
        private Dictionary<string, string> frmRemark_SetRemarkEvent()
        {
            // Returns the dictionary stored last, so the remark window can show what is currently
            // selected; null before the first selection.
            return remarks;
        }

        #endregion
        #region 弹出菜单

        /// <summary>
        /// 弹出菜单
        /// </summary>
        private void btnMore_Click(object sender, EventArgs e)
        {
            // Opens the popup menu in its initial state; the button choices come back through
            // trlMore_Button_Click.
            ShowFrom(ShowWindow.Init, null);
        }
        private void trlMore_Button_Click(ShowWindow action, int itemId, string context)
        {
            // Set only by the authorization check in the handover branch.
            bool flag = false;
            try
            {
                // Checked before the switch, so disType changes whichever action is chosen.
                if (context == "alldiscount")
                {
                    disType = "alldiscount";
                }
                switch (action)
                {
                    case ShowWindow.parameter://参数设置
                        dialogFrom(new FrmSetupNew(), false);
                        // The setup dialog has closed by this point. A null config or print
                        // section is replaced with defaults so that reading IsPrint below cannot
                        // throw.
                        setupSet = Xml.LoadCoinfig<SetupSet>("Config.xml");
                        if (setupSet == null)
                            setupSet = new SetupSet();
                        if (setupSet.setupPrintSet == null)
                            setupSet.setupPrintSet = new SetupPrintSet();

                        if (setupSet != null)
                        {
                            bool visible = setupSet.setupPrintSet.IsPrint;
                            if (visible)
                                picIsPrint.BackgroundImage = ResourcesEx.Properties.Resources.print;
                            else
                                picIsPrint.BackgroundImage = ResourcesEx.Properties.Resources.noprint1;
                        }
                        ShowFrom(ShowWindow.FirstPage, null);
                        break;
                    case ShowWindow.itemInfo://商品档案
                        FrmItemInfo f = new FrmItemInfo();
                        f.SelectItem1 += SechItem1;
                        dialogFrom(f, true);
                        ShowFrom(ShowWindow.FirstPage, null);
                        break;
                    case ShowWindow.dealOff://交班交款
                        // A handover is refused while a sale is still on screen.
                        if (isSale())
                        {
                            MessageBoxEx.Show("请结算完之后再交班", "", false);
                            return;
                        }
                        // With no DealNo, FrmDealNow opens instead of the handover flow.
                        if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                            dialogFrom(new FrmDealNow(), false);
                        else
                        {
                            string posInFetchNoExit = BLL.BizSystem.GetValue("posInFetchNoExit", false);
                            // A missing setting or a value of "1" both mean that held orders block
                            // the handover; any count above 0 stops it.
                            if (string.IsNullOrEmpty(posInFetchNoExit) || posInFetchNoExit == "1")
                            {
                                BizSale bizsale = new BizSale();
                                int count = bizsale.GetFetchCount();
                                if (count > 0)
                                {
                                    MessageBoxEx.Show("有挂单不能交班", "", false);
                                    return;
                                }
                            }
                            string isPosMangjiaoban = BLL.BizSystem.GetValue("IsPOSMangJiaoBan", false);
                            // Stays 0 when the managed-handover setting is off, and is passed
                            // as-is to FrmDealOff1.
                            decimal cashAmt = 0;
                            // When this setting is "1", the cash box opens only after
                            // authorization succeeds, but the cash-amount dialog is shown either
                            // way. Cancelling that dialog ends the handover, and a cash box
                            // failure is logged and shown without stopping it.
                            if (isPosMangjiaoban == "1")
                            {
                                try
                                {
                                    flag = AuthOper.Authorized("AB");
                                    if (flag)
                                    {
                                        string msg = "";
                                        if (!Cashbox.Open(ref msg))
                                        {
                                            BLL.BizLog.AddLog(new pos_log() { oper_type = Utils.ToStringEx((int)TypeEnum.OpenCashBox), oper_txt = "打开钱箱失败，失败原因：" + msg });
                                            MessageBoxEx.Show(this, "打开钱箱失败，失败原因：" + msg, "", false);
                                        }
                                    }
                                    FrmInputCash f1 = new FrmInputCash();
                                    if (f1.ShowDialog() == DialogResult.OK)
                                    {
                                        cashAmt = f1.workAmt;
                                    }
                                    else
                                    {
                                        return;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // After a logged exception the flow still reaches FrmDealOff1
                                    // with whatever cashAmt held at that point.
                                    MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
                                }
                            }
                            using (FrmDealOff1 frmDealOff = new FrmDealOff1(cashAmt))
                            {
                                frmDealOff.TopMost = true;
                                // Only an OK result restarts the application; any other result
                                // falls through to the first-page reset below.
                                if (frmDealOff.ShowDialog() == DialogResult.OK)
                                {
                                    isShowDialog = false;
                                    Application.Restart();
                                }
                            }
                        }
                        ShowFrom(ShowWindow.FirstPage, null);
                        break;
                    case ShowWindow.lockOST://锁屏
                        LockWin();
                        ShowFrom(ShowWindow.FirstPage, null);
                        break;
                    case ShowWindow.reset://取消(清屏)
                        ResetSale();
                        ShowFrom(ShowWindow.FirstPage, null);
                        break;
                    case ShowWindow.saleMan://营业员
                        using (FrmSaleMan frmAutUser = new FrmSaleMan("", ""))
                        {
                            // Places the dialog 434 px to the right of btnMore's screen position
                            // and lifts it by half its own height. For example, a button at
                            // (100,600) and a dialog 300 high give (534,450).
                            Point point = this.PointToScreen(btnMore.Location);
                            point.X += 434;
                            point.Y -= frmAutUser.Height / 2;
                            frmAutUser.Location = point;
                            frmAutUser.TopMost = true;
                            if (frmAutUser.ShowDialog() == DialogResult.OK)
                            {
                                // Read each time a salesperson is confirmed, so setting changes
                                // take effect without a restart.
                                string posMustInputToItem = BLL.BizSystem.GetValue("PosMustInputToItem", false);
                                string posMustInputItemNo = BLL.BizSystem.GetValue("PosMustInputItemNo", false);
                                // When either "must input" setting is "1", the salesperson is set
                                // on the currently selected line (paenEx) rather than on the whole
                                // order. If no line is selected yet, the user is asked to select one.
                                if (posMustInputToItem == "1" || posMustInputItemNo == "1")
                                {
                                    if (paenEx == null)
                                    {
                                        MessageBoxEx.Show(this, "选择菜品后再选择营业员!", "", false);
                                    }
                                    else
                                    {
                                        paenEx.SaleMan = paenEx.SaleManName = frmAutUser.saleMan;
                                        lblSaleMan.Text = paenEx.SaleManName = frmAutUser.saleManName;
                                    }
                                }
                                else
                                {
                                    // Applies to the whole order and does not touch any selected
                                    // line.
                                    this.saleMan = frmAutUser.saleMan;
                                    lblSaleMan.Text = frmAutUser.saleManName;
                                }
                            }
                        }
                        ShowFrom(ShowWindow.FirstPage, null);
                        break;
                    case ShowWindow.saleQuery://销售查询
                        FrmSaleQuery retForm = new FrmSaleQuery();
                        retForm.AddRetItem += AddRetItem;
                        dialogFrom(retForm, true);
                        // Read after the dialog closes; AddRetItem may already have added lines
                        // while it was open.
                        isNoPayRet = retForm.isNoPayRet;
                        orgsheetNo = retForm.orgSheetNo;
                        // A non-blank original sheet number switches to return mode, colours the
                        // order label red and recalculates the totals.
                        if (!string.IsNullOrWhiteSpace(orgsheetNo))
                        {
                            sellWay = SellWay.SellRetrunSheet;
                            lblOrder.Text = "退货单:";
                            lblOrder.ForeColor = Color.FromArgb(255, 0, 0);
                            StatisTotal();
                        }
                        // A value of "1" clears the current sale after the query.
                        if (retForm.isreturn == "1")
                        {
                            ResetSale();
                        }
                        ShowFrom(ShowWindow.FirstPage, null);
                        break;
                    case ShowWindow.SyncData:

                        // When offline, the popup reopens at its initial page instead of the first
                        // page.
                        if (!SysPara.Net)
                        {
                            MessageBoxEx.Show(this, "离线模式，无法同步数据", "", false);
                            ShowFrom(ShowWindow.Init, null);
                        }
                        else
                        {
                            dialogFrom(new FrmUpdata(false), false);
                            ShowFrom(ShowWindow.FirstPage, null);
                        }
                        break;
                    case ShowWindow.DataDown://数据下载
                        if (!SysPara.Net)
                        {
                            MessageBoxEx.Show(this, "离线模式，无法同步数据", "", false);
                            ShowFrom(ShowWindow.Init, null);
                        }
                        else
                        {
                            // A download is blocked while a sale is on screen. Afterwards the sale
                            // is cleared, top-level classes are rebound from parent "0" page 1,
                            // the classes are reloaded and DataCache is cleared, in that order.
                            if (isSale())
                            {
                                MessageBoxEx.Show(this, "请结算完之后再下载数据！", "", false);
                                return;
                            }
                            clsIndex = 1;
                            dialogFrom(new FrmDownData(), false);
                            ShowFrom(ShowWindow.FirstPage, null);
                            ResetSale();
                            itemCls.BindItemCls(pnlItemBigCls, new bi_clsparam() { parentNo = "0", pageIndex = 1 });
                            LoadItemCls();
                            DataCache.DelCache("");
                        }
                        break;
                    case ShowWindow.operator_case://操作员切换
                        dialogFrom(new FrmSoreExchange(), false);
                        ShowFrom(ShowWindow.FirstPage, null);
                        break;
                    case ShowWindow.networkMgr:
                        // Opens the configured web management URL; this branch leaves the popup
                        // page unchanged.
                        UtilityHandler.OpenWebMgr(SysPara.webSvrUrl);
                        break;
                    case ShowWindow.openCash://现金柜
                        string strMsg = string.Empty;
                        // The popup returns to its first page whether or not the cash box opens;
                        // only a failure shows a message.
                        if (!Cashbox.Open(ref strMsg))
                        {
                            MessageBoxEx.Show(this, "打开钱箱失败，失败原因：" + strMsg, "", false);
                            ShowFrom(ShowWindow.FirstPage, null);
                        }
                        else
                            ShowFrom(ShowWindow.FirstPage, null);
                        break;
                    case ShowWindow.returnGs://销售退货
                        RetrunGs();
                        break;
                    case ShowWindow.Pay:
                        // Only a normal sale may go on to this window; return mode shows a refusal
                        // instead.
                        if (sellWay == SellWay.Sell)
                        {
                            ShowFrom(action, null);
                        }
                        else
                        {
                            MessageBoxEx.Show("销售退货不允许免单", "", false);
                        }
                        break;
                    case ShowWindow.Give:   //赠送
                        // GiveItem runs only when ShowFrom reports success.
                        if (ShowFrom(action, null))
                            GiveItem();
                        break;
                    case ShowWindow.DealFrom://交款记录
                        FrmDealOffList frmDealOffList = new FrmDealOffList();
                        dialogFrom(frmDealOffList, false);
                        ShowFrom(ShowWindow.FirstPage, null);
                        break;
                    case ShowWindow.itemMdyName://商品改名
                        bool isCheckd = false;
                        // Scans every line. The first checked set-meal component (isPrimary false)
                        // aborts the rename; otherwise tmpctrl ends up holding the last checked
                        // line.
                        foreach (Control item in pnlSaleDetail.Controls)
                        {
                            if (item is UserItemFood)
                            {
                                if (((UserItemFood)item).Checked)
                                {
                                    isCheckd = true;
                                    tmpctrl = (UserItemFood)item;
                                    if (((UserItemFood)item).itemInfo.isPrimary == false)
                                    {
                                        MessageBoxEx.Show(this, "套菜明细不能菜品改名！", "", false);
                                        ShowFrom(ShowWindow.FirstPage, null);
                                        return;
                                    }
                                }
                            }
                        }
                        // With no checked line the rename is refused and the popup goes back to
                        // its first page.
                        if (!isCheckd)
                        {
                            MessageBoxEx.Show("选择菜品后再进行菜品改名!", "", false);
                            ShowFrom(ShowWindow.FirstPage, null);
                            return;
                        }
                        ShowFrom(action, null);
                        break;
                    case ShowWindow.dealDown:
                        using (FrmDealDown frmDealDown = new FrmDealDown())
                        {
                            // On OK the application restarts, carrying the dialog's isShowDialog
                            // value.
                            if (frmDealDown.ShowDialog() == DialogResult.OK)
                            {
                                isShowDialog = frmDealDown.isShowDialog;
                                Application.Restart();
                            }
                        }
                        break;
                    default:
                        // Any other action goes to ShowFrom together with its context string.
                        ShowFrom(action, null, context);
                        break;
                }
            }
            catch (Exception ex)
            {
                // Exceptions from any branch are logged here, and the popup page is left as it was
                // when the exception happened.
                MILELOR.Utility.Log.WriteLog(typeof(FrmMainFood), ex);
            }
        }
        #endregion

        /// <summary>
        ///   返回应付 
        /// </summary>
        /// <returns></returns>
        private decimal getPayable()
        {
            // Adds up sale_amt for the lines that qualify. A line is skipped if itemcs_flag is
            // "1", if its amount is 0, or if IsMoreDiscount is "1" and its sale price is below the
            // original price; of the rest, only lines with zk_flag "1" count. Example: line A with
            // amount 20 at full price and zk_flag "1" is added; line B priced 8 against 10 is
            // skipped when IsMoreDiscount is "1"; so the result is 20.
            decimal noPayTotalAmt = 0;
            // Read once per call rather than once per line.
            string IsMoreDiscount = MILELOR.Cloud.POS.BLL.BizSystem.GetValue("IsMoreDiscount", false);
            foreach (Control o in pnlSaleDetail.Controls)
            {
                // Only UserItemFood children are sale lines; other controls in the panel are
                // ignored.
                if (o is UserItemFood)
                {
                    UserItemFood ctrl1 = (UserItemFood)o;
                    decimal org_prc = ctrl1.org_prc;
                    decimal bat_prc = ctrl1.sale_prc;
                    if (((UserItemFood)o).itemInfo.itemcs_flag == "1")
                        continue;
                    if (((UserItemFood)o).sale_amt == 0)
                        continue;
                    if (bat_prc < org_prc)
                    {
                        if (IsMoreDiscount == "1")
                            continue;
                    }

                    if (ctrl1.itemInfo.zk_flag == "1")
                    {
                        noPayTotalAmt += ctrl1.sale_amt;
                    }
                }
            }
            // The result is 0 when the panel holds no qualifying line.
            return noPayTotalAmt;
        }


        private void ShowButton(bool flag)
        {
            // Toggles the line-editing and navigation buttons and txtPay together; bntPay and the
            // numeric key buttons are not changed here.
            btnReset.Enabled = flag;
            btnDetailcs.Enabled = flag;
            btnAdd.Enabled = flag;
            btnSub.Enabled = flag;
            btnQty.Enabled = flag;
            btnDel.Enabled = flag;
            btnChangePri.Enabled = flag;
            btnTaste.Enabled = flag;
            btnChange.Enabled = flag;
            btnSaveSale.Enabled = flag;
            btnVipInfo.Enabled = flag;
            btnMore.Enabled = flag;
            btnToken.Enabled = flag;
            btnUp.Enabled = flag;
            btnNext.Enabled = flag;
            txtPay.Enabled = flag;
        }

    }
}
