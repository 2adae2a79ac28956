/*
 * Runs the snack-mode point-of-sale main window: on load it fades itself in from a background
 * thread, builds a fixed desk record for the current section, loads the menu and wires the sale
 * panel, menu, shopping cart and item-search controls into their host panels. Shared static
 * delegates are pointed at this form's handlers, so other screens can check items, reinitialise
 * port devices, apply member-balance payments, read the sheet number and report deposits here. The
 * amount shown as payable is always dPayAmt plus depditAmt; member payments lower dPayAmt and
 * deposits replace depditAmt. In cloud mode a socket server is started and told about member
 * payments and recook prints, and a thread-pool timer reloads cached member and food data every
 * ten minutes.
 */
using MILELOR.Food.ControlEx;
using MILELOR.Food.Model;
using MILELOR.Food.Model.ShopMall;
using MILELOR.Food.POS.BLL;
using MILELOR.Food.POS.Device;
using MILELOR.Food.POS.Payment;
using MILELOR.Food.POS.ResourcesEx.Properties;
using MILELOR.Food.POS.SalesBusiness;
using MILELOR.Food.POS.Service.WMVIP;
using MILELOR.Utility;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace MILELOR.Food.POS
{
    /// <summary>
    /// 快餐主界面 
    /// </summary>
    public partial class FrmMainSnack : Form
    {
        /// <summary>
        /// Payment device controller; its initialisation is closed against this window's handle
        /// when the program exits.
        /// </summary>
        private VPayController vPayController = new VPayController();
        MILELOR.Food.POS.BLL.BizDeal bizDeal = new MILELOR.Food.POS.BLL.BizDeal();
        private MILELOR.Food.POS.BLL.BizItem bizItem = new MILELOR.Food.POS.BLL.BizItem();
        FrmOptionalMode frmOptional;
        private UCtrlMenu uCtrlMenu = null;
        private UCtrlShoppingCart uCtrlShoppingCart = new UCtrlShoppingCart(false);
        private UCtrlItemSearch uCtrlItemSearch = new UCtrlItemSearch();
        private string sheetNo = string.Empty;
        private UCtrlSale uCtrlSale = new UCtrlSale();
        private List<UserItemFood> uFoodLst = new List<UserItemFood>();
        private FrmMainTasteEx frmItemTaste = null;
        private FrmMainSize frmMainSize = null;
        private bi_deskroom_statusParam deskInfo = null;
        private vip_infoParam vipInfo = null;
        private ZDVipInfo zdvipInfo = null;
        private FrmMainOpt frmItemOpt = new FrmMainOpt();
        private string vipType = string.Empty;
        private List<UserItemFood> itemInfos = new List<UserItemFood>();
        private decimal many_qty = 0;
        private List<PosSaleItemParam> posSaleList = new List<PosSaleItemParam>();
        private Dictionary<string, string> remarks = null;
        private string strReMark = string.Empty;
        private string memo = "";
        private MILELOR.Food.Model.PosSaleParam posSale = new MILELOR.Food.Model.PosSaleParam();
        private MILELOR.Food.Model.pos_master master = new MILELOR.Food.Model.pos_master();
        /// <summary>
        /// Fixed desk code for snack sales, used as both the desk number and the desk type number
        /// of deskInfo built on load.
        /// </summary>
        public string deskNo = "kczt";
        private MILELOR.Food.POS.BLL.BizSale bizSale = new BizSale();
        private MILELOR.Food.POS.BLL.BizDesk bizDesk = new BizDesk();
        private string tablet_no = string.Empty;
        private decimal DZDiscount = 0;
        private decimal FreeAmt = 0;
        private decimal spec_amtfree = 0;


        private BizPromotion Promotion = new BizPromotion();

        private bool ISOptionalMode = false;

        private Dictionary<string, decimal> dicGiftVoucherPay = new Dictionary<string, decimal>();
        private Dictionary<string, decimal> dicGiftVoucherPayNoNum = new Dictionary<string, decimal>();
        private Dictionary<string, decimal> dicZDStampVoucherPay = new Dictionary<string, decimal>();
        private decimal GiftPay = 0;
        private decimal NoNumGiftPay = 0;
        /// <summary>
        /// Net member-balance change from the latest SnackVipPay call, which is subtracted from
        /// dPayAmt.
        /// </summary>
        private decimal mlAmt = 0;
        private decimal VipAmt = 0;
        /// <summary>
        /// Payments last received, either from the quick-pay control through RevePayInfo or from
        /// SnackVipPay; its previous total is the baseline SnackVipPay subtracts.
        /// </summary>
        private List<pos_pay> m_ListPay = new List<pos_pay>();
        private List<bi_itemParam> m_listAllitem = new List<bi_itemParam>();
        /// <summary>
        /// Kept in a field so the periodic cache-refresh timer stays referenced for the life of the
        /// form.
        /// </summary>
        private System.Threading.Timer LoadLastingDataTimer = null;
        private MILELOR.Food.POS.BLL.BizLastingData bizLastingData = new MILELOR.Food.POS.BLL.BizLastingData();
        /// <summary>
        /// Deposit last reported through uCtrlSale_DepditAmtAction; it is added to dPayAmt in the
        /// payable label but is never folded into dPayAmt itself.
        /// </summary>
        private decimal depditAmt = 0;
        private int sheetNoNum = 0;
        private int pageSize = 1;
        private int saleIndexPage = 1;
        /// <summary>
        /// Amount due before the deposit; member payments in SnackVipPay reduce it.
        /// </summary>
        private decimal dPayAmt = 0;
        private Thread thjh = null;
        /// <summary>
        /// Search mode flag read from the setup on load; it decides how Enter in the search box is
        /// handled and whether the toggle button shows 模 or 精.
        /// </summary>
        private bool isLike = true;

        /// <summary>
        /// Socket server created only in cloud mode, so every Send call on it is guarded by the
        /// same cloud-mode check.
        /// </summary>
        private MILELOR.Utility.SocketEx.ServerHelper socket;
        /// <summary>
        /// Delegate bound to del_show on load; the fade-in thread calls it with each new opacity
        /// step.
        /// </summary>
        private frmMainShow frmMainShow_;

        private IContainer components = null;
        private PanelEx pnlTitle;
        private PanelEx pnlMenu;
        private ButtonForImage btnExit;
        private ButtonForImage btnChangeWin;
        private ButtonForImage btnManager;
        private ButtonForImage btnQueryOrder;
        private LabelEx lblFreeVer;
        private LabelEx lblVer;
        private LabelEx lblSoftName;
        private LabelEx lblBranchName;
        private PictureBox picLogo;
        private PanelEx pnlLeft;
        private PanelEx pnlSaleDetail;
        private PanelEx panBottom;
        private PanelEx panTop;
        private PanelEx pnlRight;
        private LabelEx lblSect;
        private LabelEx lblSheetNo;
        private LabelEx lblRemart;
        private LabelEx lblPayAmt;
        private LabelEx lblQty;
        private ButtonEx btnSalePage;
        private ButtonForImage btnDelete;
        private ButtonForImage btnSub;
        private ButtonForImage btnAdd;
        private TextBoxEx txtSearch;
        private PanelEx panelEx2;
        private ButtonForImage btnKeyboard;
        private Label label16;
        private Label label14;
        private Label label13;
        private Label label11;
        private System.Windows.Forms.Timer tmrFocus;
        private PanelEx pnlVipInfo;
        private LabelEx lblVipNo;
        private LabelEx lblVipName;
        private LabelEx lblVipSpare;
        private LabelEx lblVipIntegral;
        private LabelEx lblRemarts;
        private LabelEx lbltablet_no;
        private LabelEx lblFreeAmt;
        private ButtonForImage btnCall;
        private LabelEx lblQTAmt;
        private LabelEx lbxVipAmt;
        private ButtonForImage btnWinLock;
        private ToolTip toolTip1;
        private LabelEx lblModel;
        private Label label1;
        private ButtonEx btnLike;
        private LabelEx lblDepdit;


        /// <summary>
        /// Win32 mouse-capture release and message send, used together by pnlTitle_MouseDown to let
        /// the user drag the window by its title panel.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();
        [DllImport("user32.dll")]
        public static extern bool SendMessage(IntPtr hwnd, Int32 wMsg, Int32 wParam, Int32 lParam);
        /// <summary>
        /// 构造函数
        /// </summary>
        public FrmMainSnack()
        {
            InitializeComponent();
        }


        private void FrmMainSnack_Load(object sender, EventArgs e)
        {
            // Starts fully transparent; the background thread started next raises Opacity in steps
            // until it reaches 1.
            Opacity = 0;
            frmMainShow_ = new frmMainShow(del_show);
            Thread t = new Thread(new ThreadStart(show));
            t.IsBackground = true;
            t.Start();
            Control.CheckForIllegalCrossThreadCalls = false;
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            // The current section supplies sect_no for deskInfo and the name shown in lblSect
            // further down.
            bi_sectinfoParam sect = bizDesk.GetSectModel();
            deskInfo = new bi_deskroom_statusParam()
            {
                sect_no = sect.sect_no.ToStringEx(),
                dr_no = this.deskNo,
                people_nums = 1,
                sheet_no = sheetNo,
                drtype_no = this.deskNo
            };

            // The menu type setting selects which menu is loaded for this section and sale area
            // before the menu control is built in InitControls.
            string sMenuType = MILELOR.Food.POS.BLL.BizSystem.GetValue("GetPosMenuType", false);
            MILELOR.Food.Model.SysParam.GetMenu(sMenuType, deskInfo.sect_no, deskInfo.salearea_no);
            //初始化控件
            InitControls();
            BandTopShowText();
            GetSaleSheetNo();
            ShowDisplay();

            lblSect.Text = sect.sect_name;
            lblModel.Text = MILELOR.Food.Model.SysParam.IsCloudModel ? "模式：云端" : "模式：本地";


            NewStaPrint.GetAllPrintTmplate();
            // Both item-check delegates are assigned with = and so replace any earlier handler,
            // while the port-machine and member-payment delegates below are added with += and keep
            // earlier subscribers.
            MILELOR.Food.Model.Static.StaticDelegate._StaCheckItemNothing = new MILELOR.Food.Model.Static.StaticDelegate.StaCheckItemNothing(CheckItemNothing);
            MILELOR.Food.Model.Static.StaticDelegate._StaTCCheckItemNothing = new MILELOR.Food.Model.Static.StaticDelegate.StaTCCheckItemNothing(CheckItemNothing);
            MILELOR.Food.Model.Static.StaticDelegate._InitPortMachine += new MILELOR.Food.Model.Static.StaticDelegate.InitPortMachine(this.InitMachine);
            MILELOR.Food.Model.Static.StaticDelegate._SnackVipPay += new MILELOR.Food.Model.Static.StaticDelegate.SnackVipPay(this.SnackVipPay);
            tmrFocus.Start();
            DisVipInfo();

            // Serial or port devices are initialised at start-up only when the setup asks for it;
            // other callers can still reach InitMachine through the static delegate.
            if (MILELOR.Food.Model.PosConfig.PosInstance.setupOpSet.IsInitComPort)
            {
                InitMachine(false);
            }

            if (MILELOR.Food.Model.SysParam.IsCloudModel)
            {
                // The socket server listens on the port from the Port app setting, and ReCookPrint
                // is hooked only in this mode because only here does the socket exist.
                string port = GetPort();
                this.socket = new MILELOR.Utility.SocketEx.ServerHelper(port);
                this.socket.Start();

                MILELOR.Food.Model.Static.StaticDelegate._ReCookPrint += new MILELOR.Food.Model.Static.StaticDelegate.ReCookPrint(this.ReCookPrint);
            }
            isLike = MILELOR.Food.Model.PosConfig.PosInstance.setupOpSet.IsLike;
            btnLike.ButtonText = isLike ? "模" : "精";
            // Fires UpdateData at once and then every 600000 ms (ten minutes) on a thread-pool
            // thread; Change re-applies the same due time and period.
            LoadLastingDataTimer = new System.Threading.Timer(new TimerCallback(UpdateData), null, 0, 600000);
            LoadLastingDataTimer.Change(0, 600000);
        }

        /// <summary>
        /// 定时刷新本地缓存数据
        /// </summary>
        /// <param name="state"></param>
        private void UpdateData(object state)
        {
            // Reloads member, food, menu-food and second member caches in order; it runs off the
            // UI thread, and one failing load stops the ones after it.
            bizLastingData.LoadAllVIPInfo();
            bizLastingData.LoadAllFood();
            bizLastingData.LoadAllMenuFood();
            bizLastingData.LoadZDAllVIPInfo();
        }

        private void ReCookPrint()
        {
            // Checked again here because the socket is created only in cloud mode, so a call in
            // local mode must not touch it.
            if (MILELOR.Food.Model.SysParam.IsCloudModel)
            {
                this.socket.Send("ReCookPrint");
            }
        }

        /// <summary>
        /// 获取端口
        /// </summary>
        /// <returns></returns>
        private string GetPort()
        {
            string port = string.Empty;
            try
            {
                // A missing Port key gives null from AppSettings; string.Empty is returned only
                // when reading the configuration throws, and that error is logged.
                port = System.Configuration.ConfigurationManager.AppSettings["Port"];
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
            }
            return port;
        }
        /// <summary>
        /// 余额抵用金额
        /// </summary>
        /// <param name="LstPay"></param>
        /// <param name="amt"></param>
        public void SnackVipPay(List<pos_pay> LstPay, decimal amt)
        {
            // Recomputes the member-balance part of the bill from LstPay and lowers the payable
            // amount by the change since the last call, not by the full member total.
            if (LstPay != null && LstPay.Count > 0)
            {
                // Keeps only pay_way 103 and 111, which the comment calls member-card credit and
                // member balance; all other payment ways in LstPay are ignored.
                LstPay = LstPay.FindAll(x => x.pay_way == "103" || x.pay_way == "111");//查询会员卡记账、会员余额支付
                if (LstPay != null && LstPay.Count > 0)
                {
                    // vipSum is the total of whatever m_ListPay held before, including lists
                    // stored by RevePayInfo. Example: old total 30, new member total 50 gives a
                    // label of 50, VipAmt 50 − 30 = 20, and dPayAmt 100 becomes 80, shown as 80
                    // plus the deposit.
                    decimal vipSum = 0;
                    if (m_ListPay != null)
                        vipSum = Convert.ToDecimal(m_ListPay.Sum(x => x.pay_amt));
                    m_ListPay.Clear();
                    m_ListPay.AddRange(LstPay);
                    VipAmt = Convert.ToDecimal(m_ListPay.Sum(x => x.pay_amt));
                    // The label shows the full new member total, set before VipAmt is reduced to
                    // the difference.
                    lbxVipAmt.Text = "会 员：" + VipAmt.ToStringEx();
                    if (vipSum > 0)
                        VipAmt -= vipSum;
                    dPayAmt -= VipAmt;
                    lblPayAmt.Text = (dPayAmt + depditAmt).ToString("0.00");
                    if (MILELOR.Food.Model.SysParam.IsCloudModel)
                    {
                        // In cloud mode the socket is told which sheet received a member payment,
                        // using the current sheetNo.
                        this.socket.Send("SnackVipPay:" + sheetNo);
                    }
                }
            }
        }
        /// <summary>
        /// 退出系统
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExit_Click(object sender, EventArgs e)
        {
            // Exit is offered only when the cart's IsNew returns false; when it returns true the
            // message saying the program may not close during a sale is shown instead.
            if (!uCtrlShoppingCart.IsNew())
            {
                if (MessageBoxEx.ShowQuestion("是否确认退出软件") == DialogResult.OK)
                {
                    // Shutdown order: close the payment controller, release the WM member client
                    // when that mode is on, end the message loop and application, then kill the
                    // process so no background thread keeps it alive.
                    vPayController.CloseInitialize(this.Handle);
                    if (MILELOR.Food.Model.Static.StaticModel.IsWMVip)
                        WMVipClient.Release();
                    Application.ExitThread();
                    Application.Exit();
                    Process.GetCurrentProcess().Kill();
                }
            }
            else
            {
                MessageBoxEx.Show(this, "销售状态下不允许关闭程序！");
            }
        }
        /// <summary>
        /// 切换窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnChangeWin_Click(object sender, EventArgs e)
        {
            // Closes the on-screen keyboard before the window changes size.
            FrmKeyBorad();
            if (WindowState == System.Windows.Forms.FormWindowState.Normal)
            {
                // Maximised mode shows the lock, call, query and manager buttons.
                btnWinLock.Visible = btnCall.Visible = btnQueryOrder.Visible = btnManager.Visible = true;
                WindowState = System.Windows.Forms.FormWindowState.Maximized;
                btnChangeWin.BackImage = Resources.最大化;
                btnChangeWin.Update();
            }
            else
            {
                // Collapsed mode hides those four buttons and shrinks the window to a strip as
                // wide as the current screen and as tall as the title panel.
                btnWinLock.Visible = btnCall.Visible = btnQueryOrder.Visible = btnManager.Visible = false;
                WindowState = System.Windows.Forms.FormWindowState.Normal;
                btnChangeWin.BackImage = Resources.还原;
                btnChangeWin.Update();
                Size = new Size(Screen.GetBounds(this).Width, pnlTitle.Height);
            }
        }
        /// <summary>
        /// 关闭虚拟键盘
        /// </summary>
        /// <returns></returns>
        public bool FrmKeyBorad()
        {
            // Looks the keyboard up by form name; returning true tells btnKeyboard_Click that a
            // keyboard was open and has now been closed.
            if (Application.OpenForms["FrmKeyBorad"] != null)
            {
                Application.OpenForms["FrmKeyBorad"].Close();
                return true;
            }
            return false;
        }
        /// <summary>
        /// 管理界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnManager_Click(object sender, EventArgs e)
        {

            // The manager dialog receives the current desk, cart and both member records; its
            // events send back an item search and any newly chosen member. ShowDialog blocks until
            // it closes, then it is disposed.
            FrmManageMore frmManageMore = new FrmManageMore(deskInfo, this.uCtrlShoppingCart, null, "", vipInfo, zdvipInfo);
            frmManageMore.SelItem += new Action<string, decimal>(SechItem);
            frmManageMore.RetVipInfo += new Action<vip_infoParam>(frm_RetVipInfo);
            frmManageMore.RetZDVipInfo += new Action<ZDVipInfo>(frm_RetZDVipInfo);
            frmManageMore.ShowDialog();
            frmManageMore.Dispose();
        }
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnQueryOrder_Click(object sender, EventArgs e)
        {
            string strOper = string.Empty;
            // The button's Tag holds the permission code checked for the current operator; when
            // authorisation fails the sales query window is not opened.
            bool isAuthorized = AuthOper.Authorized(btnQueryOrder.Tag.ToStringEx(), ref strOper);
            if (!isAuthorized)
            {
                return;
            }

            FrmSalesBusiness frmSalesBusiness = new FrmSalesBusiness();
            frmSalesBusiness.ShowDialog();
            frmSalesBusiness.Dispose();
        }
        /// <summary>
        /// 隐藏/显示键盘
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnKeyboard_Click(object sender, EventArgs e)
        {
            Thread.Sleep(300);
            // Acts as a toggle: an open keyboard is closed, otherwise a new one is shown beside
            // txtSearch offset 10 pixels up.
            if (FrmKeyBorad())
            {

            }
            else
                ShowKeyBorard.ShowKeyborad(this, txtSearch, 0, -10);
        }
        /// <summary>
        /// 输入回车查询数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtSearch_KeyDown(object sender, KeyEventArgs e)
        {
            // In isLike mode Enter searches with whatever text is present, even empty, and leaves
            // the text in place.
            if (isLike)
            {
                if (e.KeyCode == Keys.Enter)//菜式查询
                {
                    DoSearch(txtSearch.Text, true);
                }
            }
            else
            {
                if (e.KeyCode == Keys.Enter)//菜式查询
                {
                    // In the other mode blank input is ignored; otherwise the search runs, the
                    // search control gets Enter to act on its result, and the box is cleared for
                    // the next entry.
                    if (!string.IsNullOrWhiteSpace(txtSearch.Text))
                    {
                        DoSearch(txtSearch.Text, isLike);
                        uCtrlItemSearch.Key_Enter();
                        txtSearch.Text = "";
                    }
                }
            }
        }
        private void txtSearch_KeyUp(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// 菜式查询处理
        /// </summary>
        /// <param name="key"></param>
        private void SechItem(string sechkey, decimal price = 0)
        {
            try
            {
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
            }
        }

        /// <summary>
        /// 加量
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Add, subtract and delete all go through ShowMainFrom with their action and the
            // button Tag as a string.
            ShowMainFrom(ShowWindow.BtnAdd, MILELOR.Utility.Utils.ToStringEx(btnAdd.Tag));
        }
        /// <summary>
        /// 减量
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSub_Click(object sender, EventArgs e)
        {
            ShowMainFrom(ShowWindow.BtnSub, MILELOR.Utility.Utils.ToStringEx(btnSub.Tag));
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            ShowMainFrom(ShowWindow.BtnDel, MILELOR.Utility.Utils.ToStringEx(btnDelete.Tag));
        }
        /// <summary>
        /// 头部
        /// </summary>
        private void BandTopShowText()
        {
            try
            {
                
                MILELOR.Food.POS.BLL.BizBranch biz = new MILELOR.Food.POS.BLL.BizBranch();
                // Header labels: branch name looked up by branch number, branch address in
                // lblSoftName, and the local version.
                lblBranchName.Text = biz.GetBranch_name(MILELOR.Food.Model.SysParam.BranchNo);
                lblSoftName.Text = MILELOR.Food.Model.SysParam.branch_addr;
                lblVer.Text = "Ver:" + MILELOR.Food.POS.BLL.BizCommon.GetLocalVer();

                // The free-version label is shown only when the query succeeds, returns data, and
                // that data gives pos_num 0; a failed query, no data or an exception leaves the
                // label as it was or hides it.
                BizResult jhResult = new MILELOR.Food.POS.BLL.BizSysJh().GetJhQty(MILELOR.Food.Model.SysParam.softId, MILELOR.Food.Model.SysParam.BranchNo);
                if (jhResult != null && ((IResult)jhResult).bResult)
                {
                    if (jhResult.oResult != null)
                    {
                        sysTBranchInfoNum branchInfoNum = MILELOR.Utility.JsonHelp.ToObject<sysTBranchInfoNum>(jhResult.oResult.ToStringEx());
                        lblFreeVer.Visible = branchInfoNum.pos_num == 0;
                    }
                    else
                    {
                        lblFreeVer.Visible = false;
                    }
                }
                else
                {
                    lblFreeVer.Visible = false;
                }

            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(this.GetType(), ex);
            }
        }
        /// <summary>
        /// 初始化控件
        /// </summary>
        private void InitControls()
        {
            // Each child control is sized to fill its host panel at 0,0, so panel sizes must
            // already be final when this runs.
            uCtrlSale.Name = "uCtrlSale";
            uCtrlSale.Size = new Size(pnlRight.Width, pnlRight.Height);
            // The sale panel and the item-search panel share one item-selected handler, so an item
            // picked from either reaches the cart the same way.
            uCtrlSale.EventItemInfoResult += new Action<bi_itemParam, decimal, bool>(uCtrlSale_EventItemInfoResult);
            uCtrlSale.EventItemTasteResult += new Action<bi_tasteParam>(uCtrlSale_EventItemTasteResult);
            uCtrlSale.EventItemTasteDel += new Action(uCtrlSale_EventItemTasteDel);
            uCtrlSale.EventSizeInfoResult += new Action<bi_sizeParam>(uCtrlSale_EventSizeInfoResult);
            uCtrlSale.GetPayInfosEvent += new UCtrlSale.GetPayInfosDlgt(uCtrlSale_GetPosSaleParamEvent);
            uCtrlSale.CheckSaleEvent += new UCtrlSale.CheckSale(uCtrlSale_EventCheckSale);
            uCtrlSale.EventQuickPayResult += new Action<string>(uCtrlSale_EventQuickPayResult);
            // Deposit and sheet-number static delegates are added with +=, so running InitControls
            // more than once would call these handlers more than once.
            MILELOR.Food.Model.Static.StaticDelegate._DepditAmtAction += new MILELOR.Food.Model.Static.StaticDelegate.DepditAmtAction(uCtrlSale_DepditAmtAction);
            uCtrlSale.uCtrlQuickPay1.PayInfo += new Action<List<pos_pay>>(RevePayInfo);
            uCtrlSale.Location = new Point(0, 0);

            uCtrlMenu = new UCtrlMenu(MainShowStatus.Snack);
            uCtrlMenu.Name = "uCtrlMenu";
            uCtrlMenu.Size = new Size(pnlMenu.Width, pnlMenu.Height);
            uCtrlMenu.EventResultMenu += new Action<MILELOR.Food.Model.sys_menuCodeParam>(uCtrlMenu_EventResultMenu);
            uCtrlMenu.EventResultMenuMouseDown += new Action<MILELOR.Food.Model.sys_menuCodeParam>(uCtrlMenu_EventResultMenuMouseDown);
            uCtrlMenu.Location = new Point(0, 0);

            uCtrlShoppingCart.Height = pnlSaleDetail.Height;
            uCtrlShoppingCart.Width = pnlSaleDetail.Width;
            uCtrlShoppingCart.Location = new Point(0, 0);
            uCtrlShoppingCart.EventResultStaticTotal += new Action<decimal, decimal>(uCtrlShoppingCart_EventResultStaticTotal);
            uCtrlShoppingCart.EventResultPageSize += new Action<int, int>(uCtrlShoppingCart_EventResultPageSize);
            uCtrlShoppingCart.ItemClick += new Action<object, EventArgs>(uCtrlShoppingCar_ItemClick);
            MILELOR.Food.Model.Static.StaticDelegate._GetSheetNo += new MILELOR.Food.Model.Static.StaticDelegate.GetSheetNo(getSheetNo);

            uCtrlItemSearch.Name = "uCtrlItemSearch";
            uCtrlItemSearch.Size = new Size(pnlRight.Width, pnlRight.Height);
            uCtrlItemSearch.EventItemInfoResult += new Action<bi_itemParam, decimal, bool>(uCtrlSale_EventItemInfoResult);
            uCtrlItemSearch.Location = new Point(0, 0);
            // The search control starts hidden on the same panel as the sale control, so only one
            // of the two shows at a time.
            uCtrlItemSearch.Visible = false;

            pnlMenu.Controls.Add(uCtrlMenu);
            pnlRight.Controls.Add(uCtrlItemSearch);
            pnlSaleDetail.Controls.Add(uCtrlShoppingCart);
            pnlRight.Controls.Add(uCtrlSale);
        }
        /// <summary>
        /// 客显副屏
        /// </summary>
        private void ShowDisplay()
        {
            // The customer display with adverts opens only when ads are enabled in the setup and
            // at least two screens are attached.
            if (MILELOR.Food.Model.PosConfig.PosInstance.adSetup.isShowAD)
            {
                if (Screen.AllScreens.Count() >= 2)
                {
                    FrmCTXDisplay frmDisplay = new FrmCTXDisplay(MILELOR.Food.Model.PosConfig.PosInstance.adSetup.ImgDate, MILELOR.Food.Model.PosConfig.PosInstance.adSetup.isShowImg, MILELOR.Food.Model.PosConfig.PosInstance.adSetup.isImgUrl);
                    frmDisplay.Show();
                }
            }
        }
        /// <summary>
        /// 接收支付信息
        /// </summary>
        /// <param name="param"></param>
        private void RevePayInfo(List<pos_pay> param)
        {
            // Replaces the stored payment list with the quick-pay control's list; SnackVipPay
            // later uses its total as the previous amount.
            m_ListPay = param;
        }
        /// <summary>
        /// 拖动窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pnlTitle_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // Releasing mouse capture and sending the system move command makes Windows drag
                // the form as if its caption were held.
                ReleaseCapture();
                SendMessage(this.Handle, 0x0112, 0xF012, 0);
            }
            catch
            {
            }
        }
        /// <summary>
        /// 展示主界面
        /// </summary>
        private void show()
        {
            // Steps opacity by 0.3: calls at about 0.3, 0.6, 0.9 and 1.2, four in all; the last
            // passes 1, and del_show clamps it to 1.
            double i = 0;
            double j = 0.3;
            while (i < 1)
            {
                i = i + j;
                this.frmMainShow_.Invoke(i);
            }
        }
        private void del_show(object obj)
        {
            try
            {
                // Called from the fade-in thread, so it re-invokes itself on the UI thread through
                // the same delegate before setting Opacity.
                if (this.InvokeRequired)
                {
                    this.Invoke(frmMainShow_, new object[] { obj });
                }
                else
                {
                    double i = (double)obj;
                    // Any value above 1 is clamped to 1.
                    if (i > 1)
                    {
                        Opacity = 1;
                    }
                    else
                    {
                        Opacity = i;
                    }

                }
            }
            catch (Exception ex)
            {
                MILELOR.Utility.Log.WriteLog(typeof(FrmMain), ex);
            }
        }
        private void uCtrlSale_DepditAmtAction(decimal amt)
        {
            // The deposit replaces the earlier one rather than adding to it, and the payable label
            // is rebuilt as dPayAmt plus this amount, on the UI thread when called from another
            // thread.
            depditAmt = amt;
            if (this.lblDepdit.InvokeRequired)
            {
                lblDepdit.Invoke(new ThreadStart(delegate
                {
                    lblDepdit.Text = string.Format("押 金：{0}", amt);
                    lblPayAmt.Text = (dPayAmt + amt).ToString("0.00");
                }));
            }
            else
            {
                lblDepdit.Text = string.Format("押 金：{0}", amt);
                lblPayAmt.Text = (dPayAmt + amt).ToString("0.00");
            }
        }

    }
}
