using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MILELOR.Cloud.POS.ControlEx;
using System.Drawing;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Model;
using System.Threading;
using MILELOR.Utility;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.ResourcesEx.Properties;
using System.Runtime.InteropServices;
using System.Data;
using MILELOR.Cloud.POS.Pay.WPayNew;
using MILELOR.Cloud.POS.BLL.Promotion;

namespace MILELOR.Cloud.POS
{
    public partial class FrmMain2 : FrmBase
    {
        bool is800x600;
        List<ShutItem> Shutlist = null;
        private UserActivityHook actHook;
        MILELOR.Utility.CraneofficeWinLock _winlock;
        /// <summary>
        /// These are the Win32 message WM_SYSCOMMAND and its minimize command, given as decimal
        /// values.
        /// </summary>
        private const int WM_SYSCOMMAND = 274;
        private const int SC_MINIMIZE = 61472;
        private string sheetNo;
        private SellWay sellWay;
        private string AuthOperId;
        private string vipNo;
        private BizItemInfo bizItemInfo;
        private string sLongSheetNo;
        private vip_infoResult vipInfo;
        private MILELOR.Cloud.POS.Model.DalneNiaApiModel.VipInfoDalneNia vipinfo_DalneNia;
        private string userId;
        private bi_itemparam itemParam;
        private bool isIntegral;
        private string vipType;
        private string saleMan;
        private bool isShowDialog;
        private string strReMark;
        private NetState oldNet;
        private BizSale bizSale;
        private QueryType queryType;
        private BizPosUser bizPosUser;
        private bool isprint;
        private string scanBarcode;
        private List<UserItem> tmpUserItem;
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
        private int flowId;
        private int ScanItemAddRow;
        private string shopLastTime;
        private Thread shopOrderThd;
        private Thread taskScanCode;
        private BizPayCodeHook hook;
        private FrmOrderDetail orderDetail;
        private string XCXLastTime;
        private bool isFastVipPay;
        private vip_infoResult fastVipInfo;
        private PromotionComputingCenterService service = new PromotionComputingCenterService();
        private System.Windows.Forms.Timer timerShow = new System.Windows.Forms.Timer();
        private bool isPrintInvoinceQrCode;
        private Dictionary<int, decimal> wList = new Dictionary<int, decimal>();
        private BizStock bizstock = new BizStock();
        private bool isSearch;
        private BizClothColorCm bizClothColorCm;
        private BizZKM bizZKM;
        private int EnterNum;
        private ScanerHook listener;
        private bool isListen;
        private bool isChiness;
        private bool isPayCode;
        private int count;
        private BizScalageCode bizScalageCode = new BizScalageCode();
        private decimal _tmpAmt;
        private decimal tmpQty;
        private NFCAlone NFCAlone;
        private NFCPay aNfcPay;
        private int calcIntegralNum;
        private Point offset;
        private bool isLeft;
        private FrmWait frmwait;
        private bool finish;
        private Thread thdPrint;
        // A second copy of the field saleManInfo; the build uses the one in FrmMain2.Pay.cs (beside GetSaleMan, which fills it).
#if false
        private SaleManInfo saleManInfo;
#endif
        private bool isClearNfc;
        private BizVipInfo bizVipinfo;
        private VPayController vPayController;
        private bool isSaveGridStyle;
        private bool shouldProcessEnter;
        private BizSaleOrder bizSaleOrder;
        private BizShopOrder bizOrder;
        private SetupSet setupSet;
        private List<DataGridViewRow> listItem;
        private System.ComponentModel.IContainer components;
        private Panel pnlTitle;
        private Button bntConNet;
        private Label lblVer;
        private PictureBox picChangeWin;
        private Label lblSoftName;
        private PictureBox picLog;
        private Label lblNet;
        private Label label15;
        private Label lblSoftId;
        private Label label12;
        private Label lblUpdata;
        private Label label17;
        private Panel panel1;
        private PanelLine pnlTitle2;
        private PanelLine pnlButton;
        private PanelLine panelLine3;
        private PanelLine panelLine4;
        private PanelLine panelLine6;
        private DataGridView dgvSaleDetail;
        private PanelLine panelLine5;
        private Label lblSaleMan;
        private Label label5;
        private Label label7;
        private Label lblVipNo;
        private Label lblTime;
        private Label lblDiscount;
        private Label label3;
        private Label lblPreQnty;
        private Label label4;
        private Label lblPrePayable;
        private Label label20;
        private Label label21;
        private Label lblPreChange;
        private Label lblPrePay;
        private PanelLine pnlVip;
        private PanelLine panelLine12;
        private Label lblVipIntegral;
        private Label lblVipStore;
        private Label label26;
        private Label lblvipName;
        private Label label28;
        private Label lblSheetNo;
        private TextBox txtBarcode;
        private Label lblOperId;
        private Label label6;
        private System.Windows.Forms.Timer tmrNow;
        private System.Windows.Forms.Timer tmrPageNextUp;
        private System.Windows.Forms.Timer tmrChkLock;
        private PanelLine pnllastOrder;
        private PanelLine pnllastOrder2;
        private Label label1;
        private PanelLine pnlQnty;
        private Label lblzr;
        private PanelLine pnlAmt;
        private Label lblys;
        private PanelLine pnlQnty2;
        private PanelLine panelLine8;
        private PanelLine panelLine9;
        private PanelLine pnlAmt2;
        private PanelLine panelLine7;
        private Label label16;
        private PanelLine panelLine1;
        private PanelLine panelLine10;
        private BtnImage btnVip;
        private PanelLine panelLine11;
        private BtnImage btnGive;
        private BtnImage btnHelp;
        private BtnImage btnSaleDetail;
        private BtnImage btnDis;
        private Label lblMianSheetno;
        private Panel pnlMain;
        private Label label13;
        private Label label11;
        private Label label2;
        private Label label18;
        private Label label14;
        private Label lblDueDate;
        private PictureBox picHelp;
        private Bntex btnQueryType;
        private System.Windows.Forms.Timer tmrGetShopOrder;
        private ToolTip tipMsg;
        private Label lblJh;
        private LinkLabel likLblOpenMgr;
        private PictureBox picColSetup;
        private Label lblExercisePay;
        private PictureBox picIsPrint;
        private BtnImage btnMore;
        private BtnImage btnToken;
        private UserAmt uTotalAmt;
        private System.Windows.Forms.Timer tmrKeybd;
        private Label lblCount;
        private PanelLine panelLine16;
        private PanelLine panelLine17;
        private PanelLine panelLine18;
        private PanelLine panelLine19;
        private PanelLine panelLine14;
        private PanelLine panelLine15;
        private Label label8;
        private PanelLine panelLine13;
        private PanelLine panelLine2;
        private System.Windows.Forms.Timer tmrAutoDownload;
        private PanelLine pnlOrder;
        private Label lblOrder;
        private PanelLine panlPayDisplay;
        private LabelEx lblGiveChange;
        private LabelEx lblAccepted;
        private LabelEx lblReceivable;
        private PanelLine pnlClose;
        private System.Windows.Forms.Timer tmrGetXCXOrder;
        private Label lblSL;
        private Label lblQty;
        private Label lblTotalJS;
        private Label labPrintInvoiceQrCode;
        private Label label9;
        private Label lblOper;
        private NotifyIcon ntfMenu;
        private ContextMenuStrip contextMenuMax;
        private PictureBox btnAbout;

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);//必须的加上这句。否则无法恢复正常窗口显示和点击按钮等响应。
        }

        [DllImport("user32.dll")]
        public static extern bool SetForegroundWindow(IntPtr hwnd);
        [DllImport("user32.dll")]
        public static extern bool GetLastInputInfo(ref LASTINPUTINFO plii);
        /// <summary>
        /// 获取键盘最后一次输入距当前机器启动的时间(tick数) 
        /// </summary>
        /// <returns></returns>
        public long getIdleTick()
        {
            LASTINPUTINFO vLastInputInfo = new LASTINPUTINFO();
            // GetLastInputInfo needs cbSize set to the size of the structure before the call, or
            // the call fails and this method returns 0.
            vLastInputInfo.cbSize = Marshal.SizeOf(vLastInputInfo);
            if (!GetLastInputInfo(ref vLastInputInfo))
                return 0;
            else
                return (long)unchecked((uint)System.Environment.TickCount - (uint)vLastInputInfo.dwTime);
        }

        private void SetTray()
        {
            // Any failure while setting up the tray is swallowed, so the icon can never stop the
            // form from opening. If the trade matches none of the branches below, the tray text
            // keeps its designer value.
            try
            {
                if (SysPara.Trade == PosTrade.Business)
                {
                    ntfMenu.Text = "示例POS商业版";
                }
                else if (SysPara.Trade == PosTrade.Clothing)
                {
                    ntfMenu.Text = "示例POS服装版";
                }
                else if (SysPara.Trade == PosTrade.ShopBaby)
                {
                    ntfMenu.Text = "店宝贝";
                }
                else if (SysPara.Trade == PosTrade.Agricultural)
                {
                    ntfMenu.Text = "示例POS农资版";
                }
                else if (SysPara.Trade == PosTrade.SmartCloud)
                {
                    ntfMenu.Text = "智慧云";
                }
                // The tray icon is prepared but kept hidden. It takes the icon of the running
                // executable.
                ntfMenu.Visible = false;
                ntfMenu.Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
            }
            catch
            {
            }
        }

        public FrmMain2()
        {
            InitializeComponent();
            InitializeRetailComponent();
            // The keyboard hook is installed only when the option is set. If installing it throws,
            // the error is logged and IsKeyBoardHook is left unset, so the form still opens
            // without the hook.
            if (SysPara.Instance.setupOpSet.IsCtrlHomeTray)
            {
                try
                {
                    actHook = new UserActivityHook(false, true);
                    actHook.KeyDown += new KeyEventHandler(actHook_KeyDown);
                    IsKeyBoardHook = true;
                }
                catch (Exception ex)
                {
                    Log.WriteLog(this.GetType(), "勾键盘失败：原因：" + ex.Message);
                }
            }
            _winlock = new Utility.CraneofficeWinLock();
            _winlock.form = this;
            // TopMost is set here and again in Load, and the window lock is started only in this
            // mode.
            if (SysPara.Instance.setupOpSet.IsMainTopMost)
            {
                this.TopMost = true;
                _winlock.Start(_winlock.OnKeyPress);
            }

        }

        private void FrmMain2_Load(object sender, EventArgs e)
        {
            if (SysPara.Instance.setupOpSet.IsMainTopMost)
                this.TopMost = true;
            lblSaleMan.Text = "";
            lblOperId.Text = "";
            if (SysPara.Trade == PosTrade.Clothing)
                dgvSaleDetail.MultiSelect = SysPara.Instance.setupOpSet.IsBatChangePri;
            SetTray();
            // Only an exact 800×600 primary screen gets the compact header. Any other size keeps
            // the designer layout.
            is800x600 = (Screen.PrimaryScreen.Bounds.Width == 800 && Screen.PrimaryScreen.Bounds.Height == 600);

            bizItemInfo = new BizItemInfo();
            InitButtonImage();
            InitDataGridStyle();
            LoadTheme();
            // The sale state is reset before the sheet number is fetched, so the first sale starts
            // from an empty ticket.
            SetNfcAmt(0, true);
            ResetSale(0);
            //初始化收银单号
            GetSaleSheetNo();
            // This hooks ResetSale into a static delegate. The delegate keeps a reference to this
            // form, so other code can reset the sale here for as long as the form lives.
            MILELOR.Cloud.POS.Model.Static.StaticDelegate.ResetSale += ResetSale;
            bizSale = new BizSale();
            // The three network and order checks run on background threads, so they never keep the
            // process alive after the main form closes.
            System.Threading.Thread thdTestNet = new Thread(TestNet);
            thdTestNet.IsBackground = true;
            thdTestNet.Start();
            System.Threading.Thread thdvipTestNet = new Thread(TestVipNet);
            thdvipTestNet.IsBackground = true;
            thdvipTestNet.Start();
            System.Threading.Thread thdGetOrder = new Thread(TestGetOrder);
            thdGetOrder.IsBackground = true;
            thdGetOrder.Start();
            bizPosUser = new BizPosUser();
            // The customer display is opened at the form's current location so that it is placed
            // relative to this screen.
            MILELOR.Cloud.POS.Pub.ShowDisplay.Show(new System.Nullable<System.Drawing.Point>(base.Location));
            // The title shows a system parameter value followed by the branch name in square
            // brackets.
            lblSoftName.Text = MILELOR.Cloud.POS.BLL.BizSysParam.GetValue(1009.ToString()) + " [" + MILELOR.Cloud.POS.BLL.BizBranchInfo.GetBranch_name(MILELOR.Cloud.POS.Model.SysPara.BranchNo) + "]";
            lblSoftId.Text = MILELOR.Cloud.POS.Model.SysPara.softid.ToStringEx();
            lblOper.Text = MILELOR.Cloud.POS.Model.SysPara.operId;
            lblVer.Text = MILELOR.Cloud.POS.BLL.BizUpdateApp.BizGetLocalVer();
            string date = BizSysParam.GetValue(1013.ToString());
            lblDueDate.Text = string.Format("到期日期:{0}", date);
            lblJh.Text = "机号:" + MILELOR.Cloud.POS.Model.SysPara.Jh;
            Shutlist = ShutData.ShutLst;
            // A null shortcut list is replaced with an empty list, so SetShutControl can call Find
            // without checking for null.
            if (Shutlist == null)
                Shutlist = new List<ShutItem>();
            SetShutControl();
            if (is800x600)
            {
                // This Graphics is used only to measure text for the layout below. It needs the
                // window handle, which already exists here because Load runs after the handle is
                // created.
                Graphics g = Graphics.FromHwnd(this.Handle);
                pnlTitle2.Height = 28;
                lblVer.Font = new Font("微软雅黑", 5F, FontStyle.Regular);
                lblSoftName.Font = new Font("微软雅黑", 6F, FontStyle.Bold);
                label12.Font = new Font("微软雅黑", 4F, FontStyle.Regular);
                lblSoftId.Font = new Font("微软雅黑", 5F, FontStyle.Regular);
                label9.Font = new Font("微软雅黑", 4F, FontStyle.Regular);
                lblOper.Font = new Font("微软雅黑", 5F, FontStyle.Regular);
                label17.Font = new Font("微软雅黑", 5.5F, FontStyle.Regular);
                lblUpdata.Font = new Font("微软雅黑", 6F, FontStyle.Regular);
                label15.Font = new Font("微软雅黑", 5.5F, FontStyle.Regular);
                lblNet.Font = new Font("微软雅黑", 6F, FontStyle.Regular);
                likLblOpenMgr.Font = new Font("微软雅黑", 5F, FontStyle.Regular);

                picLog.Size = new Size(100, 20);
                picLog.BackgroundImageLayout = ImageLayout.Zoom;
                picLog.SizeMode = PictureBoxSizeMode.Normal;
                picIsPrint.Size = new Size(20, 20);
                picIsPrint.Location = new Point(picIsPrint.Location.X + 12, picIsPrint.Location.Y - 6);
                picIsPrint.BackgroundImageLayout = ImageLayout.Zoom;
                picIsPrint.SizeMode = PictureBoxSizeMode.Zoom;

                picHelp.Size = new Size(20, 20);
                picHelp.Location = new Point(picHelp.Location.X + 6, picHelp.Location.Y - 6);
                picHelp.BackgroundImageLayout = ImageLayout.Zoom;
                picHelp.SizeMode = PictureBoxSizeMode.Zoom;
                picChangeWin.Size = new Size(20, 20);
                picChangeWin.Location = new Point(picChangeWin.Location.X + 6, picChangeWin.Location.Y - 6);
                picChangeWin.BackgroundImageLayout = ImageLayout.Zoom;
                picChangeWin.SizeMode = PictureBoxSizeMode.Zoom;
                pnlClose.Size = new Size(20, 20);
                pnlClose.Location = new Point(pnlClose.Location.X + 6, pnlClose.Location.Y - 6);
                pnlClose.BackgroundImageLayout = ImageLayout.Zoom;
                bntConNet.Size = new Size(30, 20);
                bntConNet.Location = new Point(bntConNet.Location.X, bntConNet.Location.Y + 3);
                bntConNet.Font = new Font("微软雅黑", 5F, FontStyle.Regular);
                bntConNet.TextAlign = ContentAlignment.MiddleCenter;
                pnlTitle.Size = new Size(1024, 100);
                lblVer.Location = new Point(102, lblVer.Location.Y - 6);
                // Each header item is placed just right of the one before it, using the measured
                // width of that item's text in its new small font plus a gap. For example, if
                // lblVer sits at X 102 and its text measures 40 pixels, lblSoftName starts at X
                // 144 (102 + 40 + 2). These steps must run in this order because each X depends on
                // the item placed before it.
                int width = (lblVer.Location.X + Utils.ToIntEx(g.MeasureString(lblVer.Text, lblVer.Font).Width) + 2);
                lblSoftName.Location = new Point(width, lblSoftName.Location.Y - 6);
                int softNameLo = lblSoftName.Location.X + Utils.ToIntEx(g.MeasureString(lblSoftName.Text, lblSoftName.Font).Width) + 2;
                label12.Location = new Point(softNameLo, label12.Location.Y);
                int label12Lo = label12.Location.X + Utils.ToIntEx(g.MeasureString(label12.Text, label12.Font).Width) + 2;
                lblSoftId.Location = new Point(label12Lo, lblSoftId.Location.Y + 1);
                // label9 takes the same X as label12 and is moved up, so the two rows begin in the
                // same column under the software name.
                label9.Location = new Point(softNameLo, label9.Location.Y - 9);
                int label9Lo = label9.Location.X + Utils.ToIntEx(g.MeasureString(label9.Text, label9.Font).Width) + 2;
                lblOper.Location = new Point(label9Lo, lblOper.Location.Y - 8);
                // Gaps of 10 instead of 2 separate the groups of items, while 2 separates a
                // caption from its value.
                int lblOperLo = lblOper.Location.X + Utils.ToIntEx(g.MeasureString(lblOper.Text, lblOper.Font).Width) + 10;
                label17.Location = new Point(lblOperLo, label17.Location.Y - 6);
                int label17Lo = label17.Location.X + Utils.ToIntEx(g.MeasureString(label17.Text, label17.Font).Width) + 2;
                lblUpdata.Location = new Point(label17Lo, label17.Location.Y);
                int lblUpdateLo = lblUpdata.Location.X + Utils.ToIntEx(g.MeasureString(lblUpdata.Text, lblUpdata.Font).Width) + 10;
                // From here the width is taken from the control's Width rather than from measured
                // text, so these items are placed using their current sizes.
                bntConNet.Location = new Point(lblUpdateLo, bntConNet.Location.Y - 10);
                bntConNet.Visible = true;
                int bntConNetLo = bntConNet.Location.X + (int)(bntConNet.Width) + 10;
                label15.Location = new Point(bntConNetLo, label15.Location.Y - 6);
                int label15Lo = label15.Location.X + (int)(label15.Width) + 1;
                lblNet.Location = new Point(label15Lo, lblNet.Location.Y - 4);
                int lblNetLo = lblNet.Location.X + (int)(lblNet.Width) + 10;
                likLblOpenMgr.Location = new Point(lblNetLo, likLblOpenMgr.Location.Y - 4);
                g.Dispose();
            }

            if (SysPara.Instance.setupOpSet.IsSetNumFor1)
            {
                lblTotalJS.Visible = true;
                // With this option on, the quantity label is shrunk by 35 pixels and lblQty is
                // placed 10 pixels to its right, 12 pixels lower.
                lblSL.Font = new Font("微软雅黑", 12F, FontStyle.Bold);
                lblSL.Location = new Point(lblSL.Location.X, lblSL.Location.Y + 2);
                lblSL.Size = new Size(lblSL.Width - 35, lblSL.Height);

                lblQty.Font = new Font("微软雅黑", 12F, FontStyle.Bold);
                lblQty.Location = new Point(lblSL.Left + lblSL.Width + 10, lblSL.Location.Y + 12);
            }
            else
            {
                lblTotalJS.Visible = false;
                // With AutoSize turned off, Dock Fill lets lblQty take the whole of its parent
                // panel.
                lblQty.AutoSize = false;
                lblQty.Dock = DockStyle.Fill;
            }
            // The expiry date read above is passed on to ShowMsg.
            ShowMsg(date);
            ShowUpInfo();
            LoadCompanyInfo();
            setQueryType();
            // The print setting is copied into isprint, and the icon shows whether printing is on
            // or off.
            isprint = SysPara.Instance.setupPrintSet.IsPrint;
            if (isprint)
                picIsPrint.BackgroundImage = Resources.printNew;
            else
                picIsPrint.BackgroundImage = Resources.noprintNew;
            ShowBackImage();
            string type = SysPara.Instance.SelScaleShow.scalgeName;
            // Scale models are matched by exact name strings. Any other name skips scale
            // preparation here.
            if (type == "PS1XD" || type == "PS1X6" || type == "PS1X-New")
            {
                EBDingJianNew.CreateComm();
            }
            else if (type == "LONGFLY ACS-C6")
            {
                EBLongFly.ClearTocZero();
            }
            else if (type == "中崎MSART-A182")
            {
                EBZhongQi.ClearTocZero();
            }
            else if (type == "寺冈5800II")
            {
                EBSiGangII.ClearTocZero();
            }
            // The customer display port is opened only for the VC110 device.
            if (SysPara.Instance.setupMoneyBox.SeledShowDevice == "VC110")
            {
                HSDisplay.OpenHSCom();
            }
            LoadAutoLoadTimer();
        }
        /// <summary>
        /// 设置Shutlist内的快捷键显示
        /// </summary>
        private void SetShutControl()
        {
            try
            {
                // Only the first shortcut with a given Use is shown. If no shortcut matches, the
                // button keeps its designer text.
                ShutItem _shut = Shutlist.Find(p => p.Use == "Discount");
                if (_shut != null)
                {
                    string shutstring = ShutString(_shut);
                    btnDis.ButtonText = "折扣[" + shutstring + "]";
                }
                _shut = Shutlist.Find(p => p.Use == "SaveSale");
                if (_shut != null)
                {
                    string shutstring = ShutString(_shut);
                    btnSaleDetail.ButtonText = "挂单[" + shutstring + "]";
                }
                _shut = Shutlist.Find(p => p.Use == "Vip");
                if (_shut != null)
                {
                    string shutstring = ShutString(_shut);
                    btnVip.ButtonText = "会员[" + shutstring + "]";
                }
                _shut = Shutlist.Find(p => p.Use == "Give");
                if (_shut != null)
                {
                    string shutstring = ShutString(_shut);
                    btnGive.ButtonText = "赠送[" + shutstring + "]";
                }
                _shut = Shutlist.Find(p => p.Use == "More");
                if (_shut != null)
                {
                    string button = ShutString(_shut);
                    btnMore.ButtonText = "更多[" + button + "]";
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// Builds the shortcut text with modifiers in the fixed order Ctrl, Alt, Shift, followed by
        /// the key code. For example, Ctrl and Shift with F5 gives "Ctrl+Shift+F5". With no
        /// modifier it gives the key code alone, such as "F5".
        /// </summary>
        private string ShutString(ShutItem shutItem)
        {
            string temp = string.Empty;
            if (shutItem.Ctrl)
            {
                temp = "Ctrl";
            }
            if (shutItem.Alt)
            {
                if (string.IsNullOrEmpty(temp))
                {
                    temp = "Alt";
                }
                else
                {
                    temp += "+Alt";
                }
            }
            if (shutItem.Shift)
            {
                if (string.IsNullOrEmpty(temp))
                {
                    temp = "Shift";
                }
                else
                {
                    temp += "+Shift";
                }
            }
            if (string.IsNullOrEmpty(temp))
            {
                temp = shutItem.KeyCode;
            }
            else
            {
                temp = temp + "+" + shutItem.KeyCode;
            }
            return temp;
        }

        private void StartScanCodeTask()
        {
        }

        private void InitButtonImage()
        {
            btnDis.BackImage = Resources.deal;
            btnSaleDetail.BackImage = Resources.saledetail;
            btnHelp.BackImage = Resources._return;
            btnGive.BackImage = Resources.give;
            btnMore.BackImage = Resources.more;
            btnVip.BackImage = Resources.vipQuery;
            btnToken.BackImage = Resources.token;
        }
    }
}
