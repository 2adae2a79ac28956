/*
 * Runs the main sales window's start-up, shutdown and keyboard handling, and holds the form's
 * working state. Load creates the business objects, sizes the panels to the screen, starts the
 * network and member-card monitor threads, opens the selected scale and display devices, and
 * registers the price and quantity formatters. Closing blocks exit while held sales exist, asks
 * for confirmation, backs up the sale, signs the cashier out and releases the devices Load opened,
 * then exits the application. The key handler maps function keys, Ctrl and Alt combinations onto
 * the same button handlers and child windows the toolbar uses. A Win32 idle-time query gives the
 * time since the last mouse or keyboard input.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.BLL.Promotion;
using MILELOR.Colund.POS.BLL;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Pub.Control;
using MILELOR.Cloud.POS.ResourcesEx.Properties;
using MILELOR.Utility;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMain : FrmBase
    {
        private Point offset;
        private System.Windows.Forms.Panel pnlTitle;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label lblTime;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Panel pnlMsg;
        private System.Windows.Forms.Panel panel4;
        private Bntex btnMore;
        private Bntex btnVip;
        private Bntex btnSaveSale;
        private Bntex btnChange;
        private Bntex btnDiscount;
        private Bntex btnDel;
        private Bntex bntQty;
        private Bntex btnSub;
        private Bntex btnAdd;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label lblSoftId;
        private System.Windows.Forms.Panel pnlTool;
        private Bntex bntPay;
        private System.Windows.Forms.Label lblUpdata;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label lblNet;
        private System.Windows.Forms.Label lblNetTitle;
        private System.Windows.Forms.Timer tmrNow;
        private System.Windows.Forms.PictureBox picSechItem;
        private PanelLine panelLine2;
        private PanelLine panelLine3;
        private PanelLine penItemCls;
        private PanelLine panelLine4;
        private PanelLine panelLine5;
        private System.Windows.Forms.Timer tmrChkLock;
        private System.Windows.Forms.PictureBox picSechDel;
        private PanelLine pnlPage;
        private Bntex btnPageNext;
        private Bntex btnPageUp;
        private PanelLine pnlLeftSubMeun;
        private System.Windows.Forms.Timer tmrPageNextUp;
        private System.Windows.Forms.Panel panel1;
        private PanelLine pnlItemDetail;
        private Bntex btnSubItemNextPage;
        private PanelLine pnlSubItemType;
        private Bntex btnSubItemUpPage;
        private PanelLine panelLine6;
        private Bntex btnClsPre;
        private Bntex btnClsNext;
        private System.Windows.Forms.PictureBox picLog;
        private System.Windows.Forms.Label lblSoftName;
        private PanelLine pnlSaleDetail;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel lblJh;
        private System.Windows.Forms.PictureBox picChangeWin;
        private PanelLine panelLine7;
        private System.Windows.Forms.ToolStripStatusLabel lblDueDate;
        private System.Windows.Forms.ToolStripStatusLabel tslInc;
        private TextBoxEx txtBarcode;
        private System.Windows.Forms.Label lblVer;
        private System.Windows.Forms.ToolStripStatusLabel lblMsg;
        private System.Windows.Forms.Button bntConNet;
        private System.Windows.Forms.PictureBox picReMark;
        private System.Windows.Forms.ToolStripStatusLabel tslTel;
        private System.Windows.Forms.PictureBox picHelp;
        private System.Windows.Forms.Timer tmrGetShopOrder;
        private Bntex btnQueryType;
        private System.Windows.Forms.ToolTip tipMsg;
        private System.Windows.Forms.ToolStripStatusLabel lblOpenMgr;
        private Bntex btnGive;
        private System.Windows.Forms.PictureBox picIsPrint;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel11;
        private PanelLine panelLine1;
        private System.Windows.Forms.Panel panel12;
        private System.Windows.Forms.Panel pnlTotalQty;
        private System.Windows.Forms.Label lblTotalQty;
        private Bntex btnToken;
        private UserAmt uTotalAmt;
        private System.Windows.Forms.Timer tmrKeybd;
        private PanelLine panlPayDisplay;
        private LabelEx lblGiveChange;
        private LabelEx lblAccepted;
        private LabelEx lblReceivable;
        private PanelLine pnlinfo2;
        private System.Windows.Forms.Label lblSaleMantitle;
        private System.Windows.Forms.Label lblSaleMan;
        private System.Windows.Forms.Label lblVipName;
        private System.Windows.Forms.Label lblvipMoeny;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label lblVipNameTitle;
        private PanelLine pnlinfo1;
        private System.Windows.Forms.Label lblOperIdtitle;
        private System.Windows.Forms.Label lblOperId;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblVipNotitle;
        private System.Windows.Forms.Label lblVipNo;
        private System.Windows.Forms.Label lblvipIntegral;
        private System.Windows.Forms.Label lblSheetNo;
        private PanelLine panelLine9;
        private System.Windows.Forms.Label lblMianSheetno;

        [DllImport("user32.dll")]
        public static extern bool GetLastInputInfo(ref LASTINPUTINFO plii);

        [DllImport("user32.dll", ExactSpelling = true, CharSet = CharSet.Auto)]
        public static extern IntPtr GetForegroundWindow();

        /// <summary>
        /// 获取鼠标键盘闲置的时间间隔（单位：毫秒）
        /// </summary>
        /// <returns></returns>
        public long getIdleTick()
        {
            // cbSize must hold the structure's size before GetLastInputInfo is called, because the
            // Win32 call checks this field.
            LASTINPUTINFO vLastInputInfo = new LASTINPUTINFO();
            vLastInputInfo.cbSize = Marshal.SizeOf(vLastInputInfo);
            // If the Win32 call fails, the method reports zero idle time, as if input had just
            // happened.
            if (!GetLastInputInfo(ref vLastInputInfo)) return 0;
            else
                return (long)unchecked((uint)System.Environment.TickCount - (uint)vLastInputInfo.dwTime);
        }
      
       /// <summary>
       /// 窗体关闭事件
       /// </summary>
       /// <param name="sender"></param>
       /// <param name="e"></param>
        private void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Exceptions are only logged. Unless Cancel was already set, a failure here lets the
            // form close.
            try
            {
                //获取挂单机制
                string paraValue = BizSystem.GetValue("posInFetchNoExit", false);
                // A missing or empty parameter counts the same as "1", so the held-sale check is
                // on by default. Any other value skips it.
                if (string.IsNullOrEmpty(paraValue) || paraValue == "1")
                {
                    BizSale psale = new BizSale();

                    int count = psale.GetFetchCount();

                    // One or more held sales cancels the close before the confirmation dialog is
                    // shown.
                    if (count >= 1)
                    {
                        MessageBoxEx.Show("有挂单不能退出软件", "", false);
                        e.Cancel = true;
                        return;
                    }
                }

                // When isShowDialog is false, the close goes ahead with no prompt, and none of the
                // backup, cashier-leave or device-release steps below run.
                if (isShowDialog)
                {
                    if (MessageBoxEx.Show(this, "是否退出软件？", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        // The handler is detached first because Application.Exit raises
                        // FormClosing again. Without this, the method would run a second time and
                        // ask again.
                        this.FormClosing -= new FormClosingEventHandler(FrmMain_FormClosing);

                        //保存暂存数据
                        bizSale.BakSaleData();
                        //修改收银员状态
                        bizPosUser.UserLeave();


                        #region 释放设备
                        //视频
                        if (SysPara.Instance.setupVideoSet.IsVideo)
                        {
                            // The closing text is centred in a 40-character field and sent to the
                            // video device under code "44", then the video SDK is shut down.
                            DJVideo video = new DJVideo();
                            string text = "退出软件";
                            text = video.PaddingCenter(text, 40);
                            List<string> msg = new List<string>();
                            msg.Add(text);
                            video.SendVideoMsg("44".ToStringEx(), msg);
                            DJVideo.exitWfSDK();
                        }
                        //电子秤
                        string selscale = SysPara.Instance.SelScaleShow.scalgeName;
                        // These are the same three scale models whose port FrmMain_Load opens.
                        // Here the comm object is created and then destroyed.
                        if (selscale == "PS1XD" ||
                           selscale == "PS1X6" ||
                           selscale == "PS1X-New")
                        {
                            EBDingJianNew.CreateComm();
                            EBDingJianNew.destoryComm();
                        }
                        //SCOM脚本显示屏
                        if (SysPara.Instance.setupMoneyBox.SeledShowDevice == "VC110")
                        {
                            // Closes the port that FrmMain_Load opened when VC110 is the selected
                            // display device.
                            HSDisplay.CloseHSCom();
                        }
                        #endregion

                        //读取配置文件
                        Xml.CheckConfig("Config.xml");
                        // Exit runs only after the sale backup, cashier status change, device
                        // release and config check have all completed.
                        Application.Exit();
                    }
                    else
                    {
                        // Any answer other than Yes cancels the close and the form stays open.
                        e.Cancel = true;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(typeof(FrmMain), ex);
            }
        }

        /// <summary>
        /// The empty override replaces the base form's Escape behaviour. Escape is then handled
        /// only in FrmMain_KeyDown, which refuses to close during a sale.
        /// </summary>
        protected override void KeyEsc() { }

        private void FrmMain_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                switch (e.KeyCode)
                {
                    case Keys.Escape:
                        // Close goes through FrmMain_FormClosing, so the held-sale check and the
                        // confirmation still apply after this sale check.
                        if (!isSale())
                            Close();
                        else
                        {
                            lblMsg.Text = "销售状态下不允许关闭程序！";
                            MessageBoxEx.Show(this, "销售状态下不允许关闭程序！", "", false);
                        }
                        break;
                    // The help window is modal, and the using block disposes it once it is
                    // dismissed.
                    case Keys.F1: using (FrmHelper helpfrm = new FrmHelper()) { helpfrm.ShowDialog(); } break;
                    case Keys.F2:
                        bntQty_Click(sender, e);
                        break;
                    case Keys.F3:
                        // F3 and Delete both call the same delete handler.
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
                        btnDel_Click(sender, e);
                        break;
                    case Keys.Up:
                        // Up and Down move the selected line through SelectItemUp, passing "up" or
                        // "next".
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
                    case Keys.Tab:
                        // Tab cycles focus through three panels: category, then item detail, then
                        // sale detail, then back to category. Focus anywhere else goes to the
                        // category panel.
                        if (penItemCls.ContainsFocus)
                        {
                            pnlItemDetail.Select();
                            pnlItemDetail.Focus();
                        }
                        else if (pnlItemDetail.ContainsFocus)
                        {
                            pnlSaleDetail.Focus();
                        }
                        else
                        {
                            penItemCls.Focus();
                        }
                        break;
                    default:
                        // The exact comparison with ModifierKeys means Ctrl only. Ctrl+Shift or
                        // Ctrl+Alt with the same key does not match here.
                        if (ModifierKeys == Keys.Control)
                        {
                            switch (e.KeyCode)
                            {
                                case Keys.Home:
                                    // The click handler is called with null sender and args, so it
                                    // must not depend on them.
                                    picChangeWin_Click(null, null); break;
                                case Keys.M:
                                    AddReMark(); break;
                                case Keys.N:
                                    NetControl(); break;
                            }
                        }
                        else if (ModifierKeys == Keys.Alt)
                        {
                            // frm starts as None. Keys not listed here, and Alt+Z, leave it None,
                            // and it is still passed to ShowMoreFrm below.
                            ChildrenFrm frm = ChildrenFrm.None;
                            switch (e.KeyCode)
                            {
                                case Keys.A: frm = ChildrenFrm.FrmChangeGoods; break;
                                case Keys.B: frm = ChildrenFrm.FrmVipStorOut; break;
                                case Keys.C: frm = ChildrenFrm.PanDian; break;
                                case Keys.D: frm = ChildrenFrm.DownLoad; break;
                                case Keys.E: frm = ChildrenFrm.Barcode; break;
                                case Keys.F: frm = ChildrenFrm.LabelCode; break;
                                case Keys.G: frm = ChildrenFrm.FrmOrderFlow; break;
                                case Keys.H: frm = ChildrenFrm.FrmSetup; break;
                                case Keys.I: frm = ChildrenFrm.BiItemInfo; break;
                                case Keys.J: frm = ChildrenFrm.DealOffQuery; break;
                                case Keys.K: frm = ChildrenFrm.ScoeExchange; break;
                                case Keys.L: frm = ChildrenFrm.FrmLock; break;
                                case Keys.M:
                                    // Return by order needs an open shift number. Without one, the
                                    // handler warns and returns before ShowMoreFrm and before the
                                    // key-value switch.
                                    if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                                    {
                                        MessageBoxEx.Show(this, "还未当班，不能按单退货！", "", false);
                                        return;
                                    }
                                    frm = ChildrenFrm.FrmReturnGoods;
                                    break;
                                case Keys.N:
                                    frm = ChildrenFrm.DealNow;
                                    // With no shift number the result is DealNow; with an open
                                    // shift it becomes DealOff.
                                    if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                                    {
                                        frm = ChildrenFrm.DealNow;
                                    }
                                    else
                                    {
                                        frm = ChildrenFrm.DealOff;
                                    }
                                    break;
                                case Keys.O: frm = ChildrenFrm.FrmVipStorIns; break;
                                case Keys.P: frm = ChildrenFrm.OpenMgr; break;
                                case Keys.Q: frm = ChildrenFrm.FrmSlae; break;
                                case Keys.R: frm = ChildrenFrm.ResetSale; break;
                                case Keys.S: frm = ChildrenFrm.FrmReturn; break;
                                case Keys.T: frm = ChildrenFrm.FrmStock; break;
                                case Keys.U: frm = ChildrenFrm.Updata; break;
                                case Keys.V: frm = ChildrenFrm.FrmVipQuery; break;
                                case Keys.W: frm = ChildrenFrm.ShopOrder; break;
                                case Keys.X: frm = ChildrenFrm.OpenMoenyBox; break;
                                case Keys.Y: frm = ChildrenFrm.FrmSaleMan; break;
                                case Keys.Z:
                                    // Alt+Z opens the item detail directly instead of through
                                    // ShowMoreFrm, but not while the current order is a return
                                    // with no payment amount.
                                    if (!isNoPayRet)
                                        ShowItemDetail();
                                    break;
                                case Keys.PageUp:
                                    frm = ChildrenFrm.FrmOrderGoods;
                                    break;
                                case Keys.PageDown:
                                    frm = ChildrenFrm.FrmPickUpGoods;
                                    break;
                                case Keys.Divide:
                                // Both the numeric-pad divide key and the question-mark key open
                                // the price-change window.
                                case Keys.OemQuestion:
                                    frm = ChildrenFrm.FrmChangePrice;
                                    break;
                                // Alt+F1 opens the same pick-up-goods window as Alt+PageDown.
                                case Keys.F1:
                                    frm = ChildrenFrm.FrmPickUpGoods;
                                    break;
                                case Keys.Insert:
                                    frm = ChildrenFrm.FrmNewGoods;
                                    break;
                            }
                            ShowMoreFrm(frm);
                        }
                        // This switch runs for every key that reaches the default branch, with or
                        // without modifiers. It compares raw key values to call the add and
                        // subtract handlers.
                        switch (e.KeyValue)
                        {
                            case 107:
                                btnAdd_Click(sender, e);
                                break;
                            case 109:
                                btnSub_Click(sender, e);
                                break;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // Errors from any shortcut are logged and swallowed, so a failing handler does not
                // propagate out of the key event.
                Log.WriteLog(typeof(FrmMain), ex);
            }
        }

        #region==成员=================================

        BizItemCls itemCls = null;//商品分类
        BizItemInfo itemInfo = null;//商品信息
        decimal dTotal = 0;//退货总额
        string sheetNo = string.Empty;//小票单号
        string sLongSheetNo = string.Empty;//长小票单号
        BizSale bizSale = null;//销售
        BizSheetNo sheet = null;//小票号
        private bool isIntegral = false;//是否积分
        private string vipNo = string.Empty;//会员卡号
        private string paneLineType = string.Empty;//子分类模式
        private int paneStyleTyle = 0;//显示模式
        private string saleMan = string.Empty;//营业员
        List<UserItem> itemList = new List<UserItem>();
        List<UserItem> tmpUserItemList = new List<UserItem>();
        private UserItem paenEx = null;
        string strReMark = string.Empty;

        NetState oldNet = NetState.Error;//当前网络状态
        vip_infoResult vipInfo = null;//会员卡信息
        bool IsActivateShop = false;//是否开启电商
        QueryType queryType = QueryType.LocQuery;//查询方式
        BizPosUser bizPosUser = null;
        bool isprint = false;
        Decimal mlAmt = 0.00M;//抹零金额
        string scanBarcode = string.Empty;//扫描条码
        bool isNoPayRet = false;//是否为无支付金额的退单
        string orgsheetNo = string.Empty;

        /// <summary>
        /// 支付金额
        /// </summary>
        List<pos_pay> payList = null;

        bool isPickUpOrder = false;//是否提单
        string ydSheetNo = string.Empty;//预定单号
        pos_masterorderResult _master = null;//主预定单
        bool isCancelVip = false;
        List<pos_detail> cPosDetail = new List<pos_detail>();
        decimal totalAmt = 0;
        PromotionComputingCenterService service = new PromotionComputingCenterService();
        System.Windows.Forms.Timer timerShow = new System.Windows.Forms.Timer();
        /// <summary>
        /// When false, FrmMain_FormClosing closes without confirmation and skips the sale backup
        /// and device release.
        /// </summary>
        bool isShowDialog = true;
        Thread taskScanCode = null;
        BizPayCodeHook hook = new BizPayCodeHook();
        bi_itemparam itemParam = null;
        string vipType = string.Empty;
        decimal oldkg = 0;
        decimal tmpAmt = 0;
        decimal tmpQty = 0;
        ScanerHook listener = null;
        bool isListen = true;
        bool isChiness = false;
        bool isPayCode = false;
        string codes = string.Empty;
        FrmOrderDetail orderDetail = null;
        bool isBack = false;
        int pnlValue = 0;
        int clsSubIndex = 1;
        int indexPage = 1;
        int clsIndex = 1;
        BizItemInfo bizItemInfo = new BizItemInfo();
        bool isLeft = false;
        string shopLastTime = "";
        BizShopOrder bizOrder = new BizShopOrder();
        SetupSet setupSet = null;
        private IContainer components = null;
        #endregion
        /// <summary>
        /// InitializeComponent must run first, because the styles and the wheel handler apply to
        /// controls and events it sets up.
        /// </summary>
        public FrmMain()
        {
            InitializeComponent();

            // AllPaintingInWmPaint, OptimizedDoubleBuffer and UserPaint together make the form
            // paint through an off-screen buffer, which cuts flicker. ResizeRedraw repaints the
            // whole form on every resize.
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.Selectable, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.UserPaint, true);

            //加载鼠标事件
            this.MouseWheel += new MouseEventHandler(FrmMain_MouseWheel);
        }

        /// <summary>
        /// 主窗体加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmMain_Load(object sender, EventArgs e)
        {
            // The outer finally restores the cursor and starts the auto-load timer even if the
            // inner block failed. The inner catch logs the error, so any steps after the failing
            // one are skipped.
            try
            {
                try
                {
                    this.Cursor = Cursors.WaitCursor;
                    lblSoftId.Text = SysPara.softid.ToStringEx();
                    // The business objects are created here, before InitializeData and the cashier
                    // login below use the fields that hold them.
                    itemCls = new BizItemCls();
                    itemInfo = new BizItemInfo();
                    bizSale = new BizSale();
                    sheet = new BizSheetNo();
                    bizPosUser = new BizPosUser();

                    //鼠标事件监控
                    tmrChkLock.Interval = 4000;
                    // The lock-check timer is switched on with the 4000 ms interval set just
                    // before, so it fires about every four seconds.
                    tmrChkLock.Enabled = true;
                    lblSaleMan.Text = "";

                    //允许其他线程直接操作控件
                    System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;
                    {
                        // w is the left panel's width as a percentage of the screen.
                        int w = 0;
                        // A configured width of 0 means the percentage is derived from the
                        // designer width of panel3. For example, 512 px on a 1024 px screen gives
                        // 50, plus 1, so 51.
                        if (SysPara.Instance.setupOpSet.Main_LeftWidth == 0)
                            w = ((panel3.Width.ToDecimal() / System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width.ToDecimal()) * 100).ToIntEx() + 1;
                        else
                            w = SysPara.Instance.setupOpSet.Main_LeftWidth;
                        // The sale detail panel and panel3 take w percent of the form width. For
                        // example, 51 percent of a 1024 px form is 522.24, converted to 522.
                        pnlSaleDetail.Width = panel3.Width = ((w / 100.0M) * this.Width).ToIntEx();
                        // The two info panels each get half the left panel, for example 261 px
                        // each out of 522.
                        pnlinfo1.Width = pnlinfo2.Width = (panel3.Width / 2.0M).ToIntEx();
                    }
                    // panel6 takes whatever width panel7 has left after the other three panels.
                    // The barcode box then fits inside it with 4 px to spare.
                    panel6.Width = panel7.Width - panel5.Width - panel8.Width - panel9.Width;
                    txtBarcode.Width = panel6.Width - 4;

                    InitializeData();
                    BizSysOper.AddLoginTime();
                    //界面闲置时间
                    lockTime = BizCommon.GetLockTime();
                    lblVer.Text = BizUpdateApp.BizGetLocalVer();
                    int selNo = 1013;
                    // The value of system parameter 1013 is shown as the due date and is passed to
                    // ShowMsg further down.
                    string version = BizSysParam.GetValue(selNo.ToString());
                    lblDueDate.Text = string.Format("到期日期:{0}", version);

                    #region   启动网络监视线程
                    //启动网络监视线程
                    System.Threading.Thread taskNet = new Thread(TestNet);
                    // Background threads do not keep the process alive, so Application.Exit can
                    // end the program while these monitors are still looping.
                    taskNet.IsBackground = true;
                    taskNet.Start();
                    //启动会员刷卡监视线程
                    System.Threading.Thread taskVipNet = new Thread(TestVipNet);
                    taskVipNet.IsBackground = true;
                    taskVipNet.Start();
                    #endregion
                    //显示客户屏

                    MILELOR.Cloud.POS.Pub.ShowDisplay.Show(this.Location);


                    // The member labels start at zero points, zero balance and blank name and card
                    // number, until a member is attached.
                    this.lblvipIntegral.Text = "0";
                    this.lblvipMoeny.Text = "0";
                    this.lblVipName.Text = "";
                    this.lblVipNo.Text = "";


                    ShowMsg(version);
                    LoadCompanyInfo();
                    ShowUpInfo();
                    ShowBackImage();
                    int screenHeight = Screen.PrimaryScreen.Bounds.Height;
                    int screenWidth = Screen.PrimaryScreen.Bounds.Width;
                    // Only a primary screen of exactly 800x600 triggers the button relayout. Every
                    // other resolution keeps the designer positions.
                    if (screenHeight == 600 && screenWidth == 800)
                    {
                        SetButtonLocation();
                    }
                    // The print setting picks the toolbar icon. The F12 handler picIsPrint_Click
                    // is bound to the same icon.
                    isprint = SysPara.Instance.setupPrintSet.IsPrint;
                    if (isprint)
                        picIsPrint.BackgroundImage = Resources.print;
                    else
                        picIsPrint.BackgroundImage = Resources.noprint1;
                    // Only the value "1" turns on online shop mode; any other value, including
                    // empty, leaves it off.
                    IsActivateShop = (BizSysParam.GetValue("IsActivateShop") == "1" ? true : false);
                    setQueryType();
                    //加载收银员
                    bizPosUser.UserLogin();
                    // Only "1" shows the hint that typing 0 to 100 sells an item with no barcode.
                    // Any other value clears the hint.
                    if (BizSysParam.GetValue("CanSellNoCodeItem") == "1")
                        txtBarcode.HintText = "0~100进行无码销售";
                    else
                        txtBarcode.HintText = "";

                    ///初始化电子称 
                    string scale = SysPara.Instance.SelScaleShow.scalgeName;
                    // The comm for these three scale models is opened here and torn down in
                    // FrmMain_FormClosing.
                    if (scale == "PS1XD" ||
                        scale == "PS1X6" ||
                        scale == "PS1X-New")
                    {
                        EBDingJianNew.CreateComm();
                    }
                    //加载校验秤
                    if (SysPara.Instance.setupMoneyBox.SeledShowDevice == "VC110")
                    {
                        // The VC110 port opened here is closed in FrmMain_FormClosing when the
                        // application exits.
                        HSDisplay.OpenHSCom();
                    }
                    // The shared static delegates are pointed at BizCommon's price and quantity
                    // formatters, so code that invokes them formats through BizCommon.
                    StaticDelegateOld._FormatPrice += new StaticDelegateOld.FormatPrice(MILELOR.Cloud.POS.BLL.BizCommon.FormatPrice);
                    StaticDelegateOld._FormatQty += new StaticDelegateOld.FormatQty(MILELOR.Cloud.POS.BLL.BizCommon.FormatQty);
                }
                catch (Exception ex)
                {
                    Log.WriteLog(typeof(FrmMain), ex);
                }
            }
            finally
            {
                // Runs whether or not start-up failed, so the form never stays on the wait cursor
                // and the auto-load timer is always set up.
                this.Cursor = Cursors.Default;
                LoadAutoLoadTimer();
            }
        }

        private void StartScanCodeTask()
        {
        }
    }
}
