/*
 * Runs the main cashier screen of a point-of-sale program. FrmMain_Load sizes the left panels from
 * a configured or measured percentage and creates the business helpers. It also starts two
 * background network-check threads and opens the configured scale and customer display.
 * FrmMain_KeyDown routes function keys and Ctrl/Alt combinations either to button handlers or to
 * ShowMoreFrm with a ChildrenFrm value. FrmMain_FormClosing blocks exit while hung-up sheets
 * exist, asks for confirmation, backs up sale data and releases devices. Load must run first,
 * because it creates bizPosUser, which the closing handler uses.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using MILELOR.Cloud.POS.Pay.WPayNew;
using MILELOR.Cloud.POS.BLL;
using System.Drawing;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Model.Static;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Device;
using System.Runtime.InteropServices;
using System.Linq;
using MILELOR.Cloud.POS.ResourcesEx;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Pay.CommTool;
using MILELOR.Colund.POS.BLL;
using MILELOR.Cloud.POS;
using MILELOR.Pay.CommEntity;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.BLL.Promotion;
using MILELOR.POS.Pay;
using MILELOR.Cloud.POS.Model.Promotion.Models;
using MILELOR.Cloud.POS.Model.Promotion.Models.Reserved.StandardActivity;
using MILELOR.Cloud.POS.BLL.Promotion.Reserved.StandardActivity;
using MILELOR.Cloud.POS.Model.Promotion.Constants;
using MILELOR.Cloud.POS.Model.Reserved.PromotionService;
using MILELOR.Cloud.POS.BLL.Promotion.Reserved.PromotionService;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMain : FrmBase
    {
        // 记录用户最后接触键盘或鼠标的时间
        [DllImport("user32.dll")]
        public static extern bool GetLastInputInfo(ref LASTINPUTINFO plii);//取得键盘最后一次输入

        /// <summary>
        /// Win32 call that returns the handle of the window that currently has the foreground.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto, ExactSpelling = true)]
        public static extern IntPtr GetForegroundWindow();  //窗口句柄

        /// <summary>
        /// Backing field for the vipData property, created on first read.
        /// </summary>
        VipData _vipData;
        /// <summary>
        /// Static, so the current selling mode is shared by every FrmMain instance; Ctrl+R only
        /// acts when it equals SellWay.ChangeSaleMode.
        /// </summary>
        public static SellWay sellWay;//模式
        /// <summary>
        /// Static lock-screen time, filled from BizCommon.GetLockTime during FrmMain_Load.
        /// </summary>
        public static int lockTime;//锁屏时间

        private NFCPay aNfcPay;
        private List<UserItem> listPageItems;
        private Point offset;

        private BizItemCls itemCls = null;
        private BizItemInfo itemInfo = null;
        private decimal dTotal = 0m;
        private string sheetNo = string.Empty;
        private string sLongSheetNo = string.Empty;
        /// <summary>
        /// Backing field for the bizSale property; it stays null until bizSale is first read.
        /// </summary>
        private BizSale _bizSale = null;
        private BizSheetNo sheet = null;
        private string paneLineType = string.Empty;
        private string saleMan = string.Empty;
        private List<UserItem> itemList = new List<UserItem>();
        private List<UserItem> tmpUserItemList = new List<UserItem>();
        private UserItem paenEx = null;
        private string _posMemo = string.Empty;
        private NetState oldNet = NetState.Online;
        private string userId = string.Empty;
        private bool IsActivateShop = false;
        private QueryType queryType = default(QueryType);
        /// <summary>
        /// Created in FrmMain_Load and used again in FrmMain_FormClosing for UserLeave, so closing
        /// relies on load having run.
        /// </summary>
        private BizPosUser bizPosUser = null;
        private bool isprint = false;
        private string scanBarcode = string.Empty;
        /// <summary>
        /// When true, Alt+Z does not open the sale-detail view.
        /// </summary>
        private bool isNoPayRet = false;
        private string orgsheetNo = string.Empty;
        private List<pos_pay> payList = null;
        private bool isPickUpOrder = false;
        private string ydSheetNo = string.Empty;
        private pos_masterorderResult order_master = null;
        private bool isCancelVip = false;
        private List<pos_detail> cPosDetail = new List<pos_detail>();
        private decimal totalAmt = 0m;
        private PromotionComputingCenterService service = new PromotionComputingCenterService();
        private System.Windows.Forms.Timer timerShow = new System.Windows.Forms.Timer();
        private bool isPrintInvoinceQrCode = false;
        /// <summary>
        /// When false, FrmMain_FormClosing returns before the exit prompt, so the backup,
        /// user-leave and device-release steps are skipped.
        /// </summary>
        private bool isShowDialog = true;
        /// <summary>
        /// Starts at 800 and is replaced by the primary screen width at load.
        /// </summary>
        private int screenWidth = 800;
        private BizPayCodeHook hook = new BizPayCodeHook();
        private bi_itemparam itemParam = null;
        private decimal oldkg = 0m;
        private decimal _tmpAmt = 0m;
        private decimal tmpQty = 0m;
        private bool isClearNfc = false;
        private bool isListen = true;
        private bool isChiness = false;
        private bool isPayCode = false;
        private string codes = string.Empty;
        private FrmOrderDetail orderDetail = null;
        private bool isBack = false;
        private int clsSubIndex = 1;
        private int indexPage = 1;
        private int clsIndex = 1;
        private BizItemInfo bizItemInfo = new BizItemInfo();
        private bool isLeft = false;
        private string shopLastTime = "";
        private BizShopOrder bizOrder = new BizShopOrder();

        /// <summary>
        /// Style flags make the form paint itself in double-buffered passes and redraw on resize.
        /// The mouse wheel is routed to FrmMain_MouseWheel.
        /// </summary>
        public FrmMain()
        {
            InitializeComponent();
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.Selectable, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.UserPaint, true);
            this.MouseWheel += FrmMain_MouseWheel;
        }

        /// <summary>
        /// Returns milliseconds since the last keyboard or mouse input. It returns 0 if the Win32
        /// call fails.
        /// </summary>
        public long getIdleTick()
        {
            LASTINPUTINFO vLastInputInfo = new LASTINPUTINFO();
            // GetLastInputInfo requires cbSize to hold the structure size before the call.
            vLastInputInfo.cbSize = Marshal.SizeOf(vLastInputInfo);
            // The subtraction is done on uint in an unchecked context, so it stays correct after
            // TickCount wraps around. For example, TickCount 100 and dwTime 4294967200 give 100 +
            // 4294967296 - 4294967200 = 196 ms.
            if (!GetLastInputInfo(ref vLastInputInfo)) return 0;
            else
                return unchecked((uint)Environment.TickCount - (uint)vLastInputInfo.dwTime);
        }

        /// <summary>
        /// Lazily created sale helper: the first read builds a BizSale and later reads reuse it.
        /// </summary>
        BizSale bizSale
        {
            get
            {
                if (_bizSale == null)
                    _bizSale = new BizSale();
                return _bizSale;
            }
        }

        /// <summary>
        /// Same lazy pattern for the member data object.
        /// </summary>
        VipData vipData
        {
            get
            {
                if (_vipData == null)
                {
                    _vipData = new VipData();
                }
                return _vipData;
            }
        }

        #region FromEvent

        private void FrmMain_Load(object sender, EventArgs e)
        {
            try
            {
                // The wait cursor is restored in the finally block, even if any load step throws.
                this.Cursor = Cursors.WaitCursor;
                screenWidth = Screen.PrimaryScreen.Bounds.Width;
                picChangeWin.BackgroundImage = ResourcesEx.Properties.Resources.revert;
                picChangeWin.Update();
                lblSoftId.Text = UtilityHandler.ToStringEx(SysPara.softid, false);
                itemCls = new BizItemCls();
                itemInfo = new BizItemInfo();
                sheet = new BizSheetNo();
                bizPosUser = new BizPosUser();
                // Lock-check timer fires every 4000 ms (4 seconds) from here on.
                tmrChkLock.Interval = 4000;
                tmrChkLock.Enabled = true;
                lblSaleMan.Text = "";
                // Turns off the framework's cross-thread control-access check for the whole
                // application, since the property is static.
                Control.CheckForIllegalCrossThreadCalls = false;

                //左侧区域占屏幕宽度的百分比
                int leftPercent;
                // A setting of 0 means no configured width. The percentage is then measured from
                // the designer width of pnlLeftCtrl against the screen width, plus one. For
                // example, 400 px on a 1000 px screen gives 40, then 41.
                if (setupSet.setupOpSet.Main_LeftWidth == 0)
                    leftPercent = UtilityHandler.ToIntEx(UtilityHandler.ToDecimal(pnlLeftCtrl.Width) / UtilityHandler.ToDecimal(Screen.PrimaryScreen.Bounds.Width) * 100m) + 1;
                else
                    leftPercent = setupSet.setupOpSet.Main_LeftWidth;
                // The percentage is applied to the form width, not the screen width. With 41
                // percent and a 1000 px form, the left control and sale-detail panels become 410
                // px, and the two info panels below become 205 px each.
                pnlLeftCtrl.Width = pnlSaleDetail.Width = UtilityHandler.ToIntEx(leftPercent / 100m * this.Width);
                pnlinfo1.Width = pnlinfo2.Width = UtilityHandler.ToIntEx(pnlLeftCtrl.Width / 2m);
                // panel6 takes whatever width of panel7 remains after panel5, panel8 and panel9.
                panel6.Width = panel7.Width - panel5.Width - panel8.Width - panel9.Width;

                InitializeData();
                BizSysOper.AddLoginTime();
                lockTime = BizCommon.GetLockTime();
                lblVer.Text = SysPara.LocalVer;

                // The value stored under parameter "1013" is shown as the due date and is also
                // passed to ShowMsg.
                string dueDate = BizSysParam.GetValue("1013");
                lblDueDate.Text = "到期日期:" + dueDate;

                // Both network-check threads are background threads, so they do not keep the
                // process alive after Application.Exit.
                Thread netThread = new Thread(new ThreadStart(TestNet));
                netThread.IsBackground = true;
                netThread.Start();
                Thread vipNetThread = new Thread(new ThreadStart(TestVipNet));
                vipNetThread.IsBackground = true;
                vipNetThread.Start();

                ShowDisplay.Show(this.Location);
                lblvipIntegral.Text = "0";
                lblvipMoeny.Text = "0";
                lblVipName.Text = "";
                lblVipNo.Text = "";
                ShowMsg(dueDate);
                LoadCompanyInfo();
                ShowUpInfo();
                ShowBackImage();

                int screenHeight = Screen.PrimaryScreen.Bounds.Height;
                int screenWide = Screen.PrimaryScreen.Bounds.Width;
                // Only an exact 800x600 primary screen triggers the alternate button layout.
                if (screenHeight == 600 && screenWide == 800)
                {
                    SetButtonLocation();
                }

                // The print flag from setup is copied into isprint and mirrored in the print icon.
                isprint = setupSet.setupPrintSet.IsPrint;
                if (isprint)
                    picIsPrint.BackgroundImage = ResourcesEx.Properties.Resources.print;
                else
                    picIsPrint.BackgroundImage = ResourcesEx.Properties.Resources.noprint1;

                setQueryType();
                bizPosUser.UserLogin();

                // The no-code selling hint appears only when the system value is exactly "1"; any
                // other value clears it.
                if (BizSystem.GetValue("CanSellNoCodeItem", false) == "1")
                    txtBarcode.HintText = "0~100进行无码销售";
                else
                    txtBarcode.HintText = "";

                string scaleName = setupSet.SelScaleShow.scalgeName;
                // The serial link is opened only for these three scale names; FrmMain_FormClosing
                // checks the same names before releasing it.
                if (scaleName == "PS1XD" || scaleName == "PS1X6" || scaleName == "PS1X-New")
                {
                    EBDingJianNew.CreateComm();
                }
                // Opens the customer display port only when the selected display device is
                // "VC110".
                if (setupSet.setupMoneyBox.SeledShowDevice == "VC110")
                {
                    HSDisplay.OpenHSCom();
                }

                // Attaches the shared price and quantity formatters to the static delegates. Each
                // call to this handler adds them again.
                StaticDelegateOld._FormatPrice += BizCommon.FormatPrice;
                StaticDelegateOld._FormatQty += BizCommon.FormatQty;
                SetNfcAmt(1m, true);
            }
            catch (Exception ex)
            {
                // Load errors are only logged, so the form still appears with whatever steps
                // completed.
                Log.Error(ex);
            }
            finally
            {
                this.Cursor = Cursors.Default;
                // Runs whether or not loading succeeded.
                LoadAutoLoadTimer();
            }
        }

        private void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // A missing or empty setting is treated like "1", so by default the program
                // refuses to exit while hung-up sheets exist.
                var fetchNoExit = BizSystem.GetValue(SysIds.posInFetchNoExit, false);
                if (string.IsNullOrEmpty(fetchNoExit) || fetchNoExit == "1")
                {
                    //未还原数据就退出只做提示
                    if (bizSale.HasHangUpSheet())
                    {
                        MessageBoxEx.Show("有挂单不能退出软件", "", false);
                        e.Cancel = true;
                        return;
                    }
                }
                // With the prompt disabled, closing proceeds without the confirmation, backup or
                // device-release steps below.
                if (!isShowDialog)
                    return;
                //退出提示
                if (MessageBoxEx.Show(this, "是否退出软件？", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) !=
                    DialogResult.Yes)
                {
                    e.Cancel = true;
                    return;
                }

                // Unhooked before Application.Exit, which raises FormClosing again on open forms;
                // without this the checks and prompt would run a second time.
                this.FormClosing -= FrmMain_FormClosing;

                bizSale.BakSaleData();
                bizPosUser.UserLeave();

                DJVideo.SendVideoMsg(LogType.Image, "退出软件", HorizontalAlign.Center, 40);

                string s = setupSet.SelScaleShow.scalgeName;
                // Same scale names as in load. CreateComm is called just before destoryComm when
                // releasing the port.
                if (s == "PS1XD" || s == "PS1X6" || s == "PS1X-New")
                {
                    EBDingJianNew.CreateComm();
                    EBDingJianNew.destoryComm();
                }
                if (setupSet.setupMoneyBox.SeledShowDevice == "VC110")
                {
                    HSDisplay.CloseHSCom();
                }

                // Config.xml is checked before exit; an exception anywhere in this handler is
                // logged, and the close continues unless e.Cancel was already set.
                Xml.CheckConfig("Config.xml");
                Application.Exit();
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }


        }

        /// <summary>
        /// Empty override, so Escape is handled only by the case in FrmMain_KeyDown.
        /// </summary>
        protected override void KeyEsc()
        {

        }
        private void FrmMain_KeyDown(object sender, KeyEventArgs e)
        {

            try
            {
                switch (e.KeyCode)
                {
                    case Keys.Escape:
                        //*收银销售模式时，按esc不可以关闭窗口
                        if (!isSale())
                            this.Close();
                        else
                        {
                            lblMsg.Text = "销售状态下不允许关闭程序！";
                            MessageBoxEx.Show(this, "销售状态下不允许关闭程序！", "", false);
                        }
                        break;
                    case Keys.F1:
                        using (FrmHelper ef = new FrmHelper())
                        {
                            ef.ShowDialog();
                        }
                        break;
                    case Keys.F2://数量
                        bntQty_Click(sender, e);
                        break;
                    case Keys.F3:
                        btnDel_Click(sender, e);
                        break;
                    case Keys.F4://折扣
                        btnDiscount_Click(sender, e);
                        break;
                    case Keys.F5://改价
                        btnChange_Click(sender, e);
                        break;
                    case Keys.F6://挂单
                        btnSaveSale_Click(sender, e);
                        break;
                    case Keys.F7://会员
                        btnVip_Click(sender, e);
                        break;
                    case Keys.F8://更多
                        btnMore_Click(sender, e);
                        break;
                    case Keys.F9://赠送
                        btnGive_Click(sender, e);
                        break;
                    case Keys.F10://导购员
                        ShowMoreFrm(ChildrenFrm.FrmSaleMan);
                        break;
                    case Keys.Delete://删除单品
                        // Delete removes the selected line only when the barcode box is empty or
                        // the caret is at its end. Otherwise the key keeps deleting characters in
                        // the text.
                        if (string.IsNullOrEmpty(txtBarcode.Text) || txtBarcode.SelectionStart >= txtBarcode.Text.Length)
                        {
                            btnDel_Click(sender, e);
                        }
                        break;
                    case Keys.Up:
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
                        if (penItemCls.Focus())
                        {
                            pnlItemDetail.Select();
                            pnlItemDetail.Focus();
                        }
                        if (pnlItemDetail.Focus())
                        {
                            pnlSaleDetail.Focus();
                        }
                        if (pnlSaleDetail.Focus())
                        {
                            penItemCls.Focus();
                        }
                        break;
                    default:
                        #region 按下Control
                        // Modifier checks use equality, so Ctrl+Shift or Ctrl+Alt combinations
                        // match neither branch.
                        if (ModifierKeys == Keys.Control)
                        {
                            switch (e.KeyCode)
                            {
                                case Keys.Home:
                                    picChangeWin_Click(null, null);
                                    break;
                                case Keys.A:
                                    btnToken_Click(null, null);
                                    break;
                                case Keys.B://单品备注
                                    AddItemReMark();
                                    break;
                                case Keys.M:
                                    //备注录入
                                    AddReMark();
                                    break;
                                case Keys.N:
                                    //自检网络
                                    NetControl();
                                    break;
                                case Keys.R:
                                    if (sellWay == SellWay.ChangeSaleMode)
                                    {
                                        isPrintInvoinceQrCode = !isPrintInvoinceQrCode;
                                        labPrintInvoiceQrCode.Visible = isPrintInvoinceQrCode;
                                        pnlSaleDetail.Refresh();

                                    }
                                    break;
                            }

                        }
                        #endregion
                        #region 按下Alt
                        else if (ModifierKeys == Keys.Alt)
                        {
                            // Each Alt letter only chooses a ChildrenFrm value; unmatched keys and
                            // Alt+Z leave it as None, and ShowMoreFrm is called with it in every
                            // case.
                            ChildrenFrm childframe = ChildrenFrm.None;
                            switch (e.KeyCode)
                            {
                                case Keys.A://宝贝转换
                                    childframe = ChildrenFrm.FrmChangeGoods;
                                    break;
                                case Keys.B://消费扣款--
                                    childframe = ChildrenFrm.FrmVipStorOut;
                                    break;
                                case Keys.C://盘点
                                    childframe = ChildrenFrm.PanDian;
                                    break;
                                case Keys.D://软件更新升级
                                    childframe = ChildrenFrm.DownLoad;
                                    break;
                                case Keys.E: //打印条码--
                                    childframe = ChildrenFrm.Barcode;
                                    break;
                                case Keys.F:
                                    childframe = ChildrenFrm.LabelCode;
                                    break;
                                case Keys.G: //(流水记录）
                                    childframe = ChildrenFrm.FrmOrderFlow;
                                    break;
                                case Keys.H: //参数设置--
                                    childframe = ChildrenFrm.FrmSetup;
                                    break;
                                case Keys.I:
                                    childframe = ChildrenFrm.BiItemInfo;
                                    break;
                                case Keys.J://反结账
                                    childframe = ChildrenFrm.DealOffQuery;
                                    break;
                                case Keys.K:  //会员积分
                                    childframe = ChildrenFrm.CreditsExchange;
                                    break;
                                case Keys.L://锁屏
                                    childframe = ChildrenFrm.FrmLock;
                                    break;
                                case Keys.M://按单退
                                    // Returns without opening anything when no shift number
                                    // (DealNo) is set, so returns by sheet need an open shift.
                                    if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                                    {
                                        MessageBoxEx.Show(this, "还未当班，不能按单退货！", "", false);
                                        return;
                                    }
                                    else
                                    {
                                        childframe = ChildrenFrm.FrmReturnGoods; //按单退货
                                    }
                                    break;
                                case Keys.N://当班
                                    // Alt+N toggles by shift state: with no DealNo it opens the
                                    // start-of-shift form, otherwise the end-of-shift form.
                                    if (string.IsNullOrWhiteSpace(SysPara.DealNo))
                                    {
                                        childframe = ChildrenFrm.DealNow; //当班
                                    }
                                    else
                                    {
                                        childframe = ChildrenFrm.DealOff; //结班--
                                    }
                                    break;
                                case Keys.O: //余额充值
                                    childframe = ChildrenFrm.FrmVipStorIns;
                                    break;
                                case Keys.P://开钱箱
                                    childframe = ChildrenFrm.OpenMgr;
                                    break;
                                case Keys.Q://出货-销售
                                    childframe = ChildrenFrm.FrmSale;
                                    break;
                                case Keys.R://重打
                                    childframe = ChildrenFrm.ResetSale;
                                    break;
                                case Keys.S://退货
                                    childframe = ChildrenFrm.FrmReturn;
                                    break;
                                case Keys.T://要货 
                                    childframe = ChildrenFrm.FrmStock;
                                    break;
                                case Keys.U:
                                    childframe = ChildrenFrm.Updata;
                                    break;
                                case Keys.V://资料查询
                                    childframe = ChildrenFrm.FrmVipQuery;
                                    break;
                                case Keys.W://商城订单  
                                    childframe = ChildrenFrm.ShopOrder;//商城订单处理
                                    break;
                                case Keys.X://收银签账
                                    childframe = ChildrenFrm.OpenMoenyBox;
                                    break;
                                case Keys.Y:  //导购员 
                                    childframe = ChildrenFrm.FrmSaleMan;
                                    break;
                                case Keys.Z://销售明细
                                    if (!isNoPayRet)
                                        ShowItemDetail();
                                    break;
                                case Keys.PageUp: //预定下单
                                    childframe = ChildrenFrm.FrmOrderGoods;
                                    break;
                                case Keys.PageDown://预定取货
                                    childframe = ChildrenFrm.FrmPickUpGoods;
                                    break;
                                case Keys.Divide:
                                case Keys.OemQuestion:
                                    childframe = ChildrenFrm.FrmChangePrice;
                                    break;
                                case Keys.F1: //包裹查询
                                    childframe = ChildrenFrm.FrmPickUpGoods;
                                    break;
                                case Keys.Insert: //新品维护
                                    childframe = ChildrenFrm.FrmNewGoods;
                                    break;
                            }
                            ShowMoreFrm(childframe);
                        }
                        #endregion
                        #region 按下其它按键
                        // This switch runs after the Ctrl and Alt branches for every key in the
                        // default case, whatever modifier is held.
                        switch (e.KeyCode)
                        {
                            case Keys.Oemplus://+号快捷数量加1
                                // The main-keyboard plus key counts only with Shift held, while
                                // the numpad Add key needs no modifier.
                                if (ModifierKeys == Keys.Shift)
                                {
                                    AddSaleItemQty(sender, e);
                                }
                                break;
                            case Keys.Add://+号数量加1（单品模式）
                                AddSaleItemQty(sender, e);
                                break;
                            case Keys.OemMinus:
                            case Keys.Subtract://-号数量减1
                                // Decrements only when nothing precedes the first '-'. For
                                // example, "" or "-" gives sr[0] = "" and calls btnSub_Click,
                                // while "3-" gives "3" and does nothing here. Split always returns
                                // at least one element, so sr[0] exists.
                                string[] sr = txtBarcode.Text.Trim().Split('-');
                                if (string.IsNullOrWhiteSpace(sr[0]))//数量为空
                                {
                                    btnSub_Click(sender, e);
                                }
                                break;
                        }
                        #endregion
                        break;
                }

            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }
        /// <summary>
        /// Mirrors the minus handling with '+': an empty box or "+" calls btnAdd_Click, while "5+"
        /// gives sr[0] = "5" and leaves the quantity unchanged.
        /// </summary>
        private void AddSaleItemQty(object sender, KeyEventArgs e)
        {
            string[] sr = txtBarcode.Text.Trim().Split('+');
            if (string.IsNullOrWhiteSpace(sr[0]))//数量为空
            {
                btnAdd_Click(sender, e);
            }
        }
        #endregion

        private void StartScanCodeTask()
        {
        }

        private System.ComponentModel.IContainer components = null;
        private Label labPrintInvoiceQrCode;
        private Panel pnlTitle;
        private Panel pnlContent;
        private Panel pnlLeftCtrl;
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
        /// <summary>
        /// FrmMain_Load sets its interval to 4000 ms and enables it.
        /// </summary>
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
        private PictureBox picLog;
        private Label lblSoftName;
        /// <summary>
        /// Resized in FrmMain_Load to the same width as pnlLeftCtrl; Ctrl+R refreshes it after
        /// toggling the invoice QR label.
        /// </summary>
        private PanelLine pnlSaleDetail;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel lblJh;
        private PictureBox picChangeWin;
        private PanelLine panelLine7;
        private ToolStripStatusLabel lblDueDate;
        private ToolStripStatusLabel tslInc;
        /// <summary>
        /// The barcode box whose text the Delete, plus and minus keys inspect; its hint is set at
        /// load from the no-code selling setting.
        /// </summary>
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
        /// <summary>
        /// Shows the print or no-print image according to isprint at load; F12 calls its click
        /// handler.
        /// </summary>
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
        private PanelLine panlPayDisplay;
        private LabelEx lblGiveChange;
        private LabelEx lblAccepted;
        private LabelEx lblReceivable;
        private PanelLine pnlinfo2;
        private Label lblSaleMantitle;
        private Label lblSaleMan;
        private Label lblVipName;
        private Label lblvipMoeny;
        private Label label7;
        private Label lblVipNameTitle;
        /// <summary>
        /// Set to half of the left panel width in FrmMain_Load, like pnlinfo2.
        /// </summary>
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
    }
}
