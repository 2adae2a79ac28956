/*
 * A point-of-sale main window written as a partial WinForms form. Its constructor creates the
 * controls and the item-category and item-info helpers, and its Load handler subscribes to taste
 * and size events before calling LoadComponent. The menu callback trlMore_Button_Click switches on
 * a ShowWindow value. Most branches open a modal dialog through dialogFrom and then return to the
 * 主窗口 view through ShowFrom. CheckShowWind gates some actions by checking isSale() and the checked
 * UserItemFood cards in pnlSaleDetail. The remark window hands its dictionary to
 * frmRemark_ResultRemark and reads it back through frmRemark_SetRemarkEvent, and getIdleTick
 * reports milliseconds since the last keyboard or mouse input.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using MILELOR.Cloud.POS.BLL;
using MILELOR.Cloud.POS.Pay.CMBC;
using MILELOR.Cloud.POS.Model;
using MILELOR.Cloud.POS.Pub;
using MILELOR.Cloud.POS.Device;
using MILELOR.Cloud.POS.ControlEx;
using MILELOR.Utility;
using MILELOR.Utility.BWSimpleCache;
using MILELOR.Cloud.POS.ResourcesEx.Properties;
using MILELOR.Cloud.POS.Pay;
using MILELOR.Cloud.POS.DAL;

namespace MILELOR.Cloud.POS.JS
{
    public partial class FrmMainMilkTea : Form
    {
        /// <summary>
        /// Win32 import: returns false on failure, otherwise fills the struct's dwTime with the
        /// tick count of the last input event; cbSize must be set before the call.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool GetLastInputInfo(ref LASTINPUTINFO plii);
        /// <summary>
        /// The Win32 LASTINPUTINFO that GetLastInputInfo fills: cbSize, then the tick count of the last input.
        /// </summary>
        public struct LASTINPUTINFO
        {
            /// <summary>
            /// Must hold the struct's own size before the call: two uints, so Marshal.SizeOf gives
            /// 8; an unset or wrong size makes the call fail.
            /// </summary>
            public uint cbSize;
            /// <summary>
            /// Millisecond tick count, on the same clock as GetTickCount, at which the last input
            /// arrived.
            /// </summary>
            public uint dwTime;
        }
        /// <summary>
        /// 获取系统空闲时间
        /// </summary>
        /// <returns></returns>
        public long getIdleTick()
        {
            // A fresh struct per call, so no state carries over between idle checks.
            LASTINPUTINFO vLastInputInfo = new LASTINPUTINFO();
            // Sets the size field the API requires; without it GetLastInputInfo returns false and
            // the method returns 0.
            vLastInputInfo.cbSize   =   (UInt32)System.Runtime.InteropServices.Marshal.SizeOf( vLastInputInfo);
            //得到最后一次输入到现在的时间
            if (!GetLastInputInfo(ref vLastInputInfo)) return 0;
            // Both operands are uint and the subtraction is unchecked, so the 32-bit tick
            // wraparound after about 49.7 days still gives the right gap: a current tick of 1000
            // against a dwTime of 4294966296 yields 2000 ms. Casting the possibly negative
            // Environment.TickCount to uint keeps the same bits as GetTickCount.
            return unchecked((uint)Environment.TickCount - vLastInputInfo.dwTime); 
        }
        private FrmDisplay frmdisplay = null;
        /// <summary>
        /// Created in the constructor; after a data download it rebinds the top-level category
        /// panel.
        /// </summary>
        private BizItemCls itemCls = null;
        private BizItemInfo itemInfo = null;
        private Point offset;
        private int indexPage = 1;
        private int clsSubIndex = 0;
        private bi_itemparam itemParam = null;
        private FrmWait frmwait = null;
        private decimal FreeAmt = 0;
        private decimal otherAmt = 0;
        private Thread thdPrint = null;
        private BizItemDetail bizDetail = new BizItemDetail();
        private BizItemInfo bizItemInfo = new BizItemInfo();
        private bool isPay = false;
        private string saleDate = string.Empty;
        /// <summary>
        /// Remark values joined with ';', shown in lblRemark after the trailing separators are
        /// trimmed.
        /// </summary>
        private string strReMark = string.Empty;
        private string AuthOperId = string.Empty;
        private List<pos_pay> pays=null;
        /// <summary>
        /// Holds the same dictionary object the remark window passed in, and hands it back through
        /// frmRemark_SetRemarkEvent.
        /// </summary>
        private Dictionary<string, string> remarks = null;
        private vip_infoResult vipInfo = null;
        /// <summary>
        /// Salesperson code kept at form level when neither PosMustInputToItem nor
        /// PosMustInputItemNo is "1".
        /// </summary>
        private string saleMan = string.Empty;
        private NetState oldNet = NetState.Normal;
        /// <summary>
        /// Remark keys and values as "key,value;" pairs, kept alongside the display text in
        /// strReMark.
        /// </summary>
        private string memo = "";
        private string deskNo = string.Empty;
        /// <summary>
        /// Receives the salesperson code and name in the 更换营业员 branch when either must-input
        /// setting is "1".
        /// </summary>
        private UserItemFood paenEx = null;
        private string vipType = string.Empty;
        private bool isIntegral = false;
        private string sheetNo = string.Empty;
        private string operateFlag = "";
        private BizPosUser bizPosUser = null;
        private BizItemSize bizItemSize = new BizItemSize();
        private Image img = null;
        private bool isprint = false;
        private SetupSet setupSet = null;
        private BizSale bizsale = new BizSale();
        private BizTaste bizTaste = new BizTaste();
        private List<String> tokenList = new List<string>();
        /// <summary>
        /// Set to the checked sale line during the 菜品改名 check.
        /// </summary>
        private UserItemFood tmpctrl = null;
        /// <summary>
        /// Starts as "discount" and becomes "alldiscount" whenever a menu callback arrives with
        /// that context; no shown branch sets it back.
        /// </summary>
        string disType = "discount";
        private BwCMBCBLL cmbc = new BwCMBCBLL();
        private List<bi_taste> tasteInfos = new List<bi_taste>();
        private int lockTime = 0;
        decimal dPaidTotal = 0;
        decimal dPayAmt = 0;
        decimal dQnty = 0;
        decimal tmpAmt = 0;
        bool isLeft = false;
        QueryType queryType = QueryType.dailyQuery;
        private string sLongSheetNo = string.Empty;
        bool isVipPay = true;
        bool isOk = false;
        private string sysval = "0";
        private bool ispay = false;
        string pay = string.Empty;
        private int payway = 100;
        private string isBarcodePay = "0";
        private BizSale bizSale = new BizSale();
        bool finish = false;
        bool isSync = false;
        decimal thisPayAmt = 0;
        decimal yfPayAmt = 0;
        string pay_way = "100";
        string payWayName = "";
        string payWay = "";
        /// <summary>
        /// Category page index, reset to 1 before a data download.
        /// </summary>
        private int clsIndex = 1;
        private int indexPage1 = 1;
        private int TastePage = 1;
        private int item_id = 0;
        /// <summary>
        /// Cleared just before Application.Restart after a completed hand-over.
        /// </summary>
        private bool isShowDialog = true;
        /// <summary>
        /// Designer container for components such as the timers and the tooltip.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Designer-created controls, laid out by InitializeComponent.
        /// </summary>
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
        private Bntex btnDel;
        private Bntex btnQty;
        private Bntex btnSub;
        private Bntex btnAdd;
        private Bntex btnDetailcs;
        private Bntex btnVipInfo;
        private PanelLine panelLine12;
        private PanelLine pnlBody;
        private PanelLine pnlPay;
        private PanelLine panelLine16;
        private Label label6;
        private Label lblQnty;
        private Label label10;
        private Bntex btnNext;
        private Bntex btnUp;
        private Label label11;
        private Label lblMsg;
        private PanelLine pnlItemCls;
        private PanelLine pnlItemCls2;
        private PanelLine pnlItemBigCls;
        private PanelLine pnlItemInfo;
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
        private Bntex btnCancleTaste;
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
        private PanelLine pnlSize;
        private PanelLine pnlTaste;
        private Bntex bntex2;
        private Bntex bntex3;
        private Bntex bntex8;
        private Bntex bntex7;
        private Bntex bntex6;
        private Bntex bntex5;
        private Bntex bntex4;
        private Bntex bntex1;
        private PanelLine pnlSizeTaste;
        private Label lblTime;
        private PictureBox picPayStyleSetup;
        private Bntex btnTaste;
        private PictureBox picIsPrint;
        private UserAmt uReceipt;
        private UserAmt uTotalAmt;
        private Label label16;
        private Label label5;
        private Label label14;
        private Label label13;

        /// <summary>
        /// Builds the controls first and then creates the two helpers that the Load and menu code
        /// use.
        /// </summary>
        public FrmMainMilkTea()
        {
            // Must run first, because every control field is null until it does.
            InitializeComponent();

            // Replaces the null field initializers; nothing in the Load handler creates these
            // helpers again.
            itemCls = new BizItemCls();
            itemInfo = new BizItemInfo();
        }

        /// <summary>
        /// Opens the 备注1 window with no data, going through ShowFrom like the other menu actions.
        /// </summary>
        private void lblRemark_Click(object sender, EventArgs e)
        {
            ShowFrom(ShowWindow.备注1, null);
        }
        /// <summary>
        /// Rebuilds both remark strings from the dictionary. For {"A":"x","B":"y"}, strReMark
        /// becomes "x;y;", the label shows "x;y" and memo becomes "A,x;B,y;". A null dictionary
        /// throws in the loop and is logged; by then the field is null and both strings are
        /// cleared, but the label keeps its old text.
        /// </summary>
        void frmRemark_ResultRemark(Dictionary<string,string> remarks)
        {
            try
            {
                this.remarks = remarks;
                // Cleared before the loop so each result replaces the earlier remarks instead of
                // adding to them.
                strReMark = string.Empty;
                memo = string.Empty;

                foreach (var k in remarks)
                {
                    strReMark = strReMark + k.Value + ";";
                    memo = memo + k.Key + "," + k.Value + ";";
                }
                // TrimEnd removes every trailing ';', including any that end the last value
                // itself.
                lblRemark.Text = strReMark.TrimEnd(new char[]{';'});
            }
            catch (Exception ex)
            {
                // Exceptions are logged and not rethrown, so the caller sees no failure.
                MILELOR.Utility.Log.WriteLog(typeof(FrmMainMilkTea), ex);
            }
        }
        /// <summary>
        /// Returns the dictionary last received by frmRemark_ResultRemark, or null if none has
        /// arrived yet.
        /// </summary>
        Dictionary<string, string> frmRemark_SetRemarkEvent()
        {
            return remarks;
        }

        

        /// <summary>
        /// Opens the 更多 menu; its buttons come back through trlMore_Button_Click.
        /// </summary>
        private void btnMore_Click(object sender, EventArgs e)
        {
            ShowFrom(ShowWindow.更多,null);

        }

        /// <summary>
        /// Menu dispatcher. The context check runs before the switch, so any action can carry
        /// "alldiscount". Every branch ends in a ShowFrom call, a return or an early exit, and any
        /// exception is logged and swallowed.
        /// </summary>
        void trlMore_Button_Click(ShowWindow action,int itemId,string context)
        {
            bool result = false;
            try {
                if (context == "alldiscount")
                {
                    disType = "alldiscount";
                }
                switch (action)
                {
                    // Shows the settings dialog modally, then reloads Config.xml so the print icon
                    // matches the saved setting.
                    case ShowWindow.系统设定:
                        dialogFrom(new FrmSetupNew(), false);
                        setupSet = Xml.LoadCoinfig<SetupSet>("Config.xml");
                        // Fallbacks give a default SetupSet and SetupPrintSet when the file is
                        // missing or incomplete.
                        if (setupSet == null) setupSet = new SetupSet();
                        if (setupSet.setupPrintSet == null) setupSet.setupPrintSet = new SetupPrintSet();
                        if (setupSet != null)
                        {
                            // IsPrint chooses between the print and noprint1 icons.
                            bool ispend = (bool)setupSet.setupPrintSet.IsPrint;
                            if (ispend == true) picIsPrint.BackgroundImage = Resources.print;

                            else picIsPrint.BackgroundImage = Resources.noprint1;
                        }
                        ShowFrom(ShowWindow.主窗口, null);

                        break;
                    case ShowWindow.菜品资料维护:
                        // The item window's SelectItem1 event passes a string list, a decimal and
                        // an int to SechItem1 while the dialog is open.
                        FrmItemInfo frmInfo = new FrmItemInfo();
                        frmInfo.SelectItem1 += new Action<List<string>, decimal,int>(SechItem1);
                       
                        dialogFrom(frmInfo, true);
                        
                        ShowFrom(ShowWindow.主窗口, null);
                        break;
                    // Hand-over is refused while isSale() reports an open sale.
                    case ShowWindow.交班:
                         if (isSale())
                        {
                            MessageBoxEx.Show("请结算完之后再交班", "", false);
                            return;
                        }
                        // With no DealNo yet, FrmDealNow is shown instead of the hand-over form.
                        if (string.IsNullOrWhiteSpace(SysPara.DealNo)) dialogFrom(new FrmDealNow(), false);
                        else{
                            // posInFetchNoExit empty or "1" turns on the pending-order check. Any
                            // GetFetchCount above zero blocks the hand-over, and any other setting
                            // value skips the check.
                            String isExistFetchOrder =BizSystem.GetValue("posInFetchNoExit",false);
                            if (string.IsNullOrEmpty(isExistFetchOrder) || (isExistFetchOrder == "1")) { //为空或设为1：结算检查取单号在数据库中是否存在
                                BizSale isExistFetchNoBiz = new BizSale();
                                int fetchCount = isExistFetchNoBiz.GetFetchCount();
                                if (fetchCount > 0)
                                {
                                    MessageBoxEx.Show("有挂单不能交班", "", false);
                                    return;
                                }
                            }
                            // The using block disposes the form. An OK result clears isShowDialog
                            // and restarts the application.
                            using (FrmDealOff1 frmOffDeal = new FrmDealOff1())
                            {
                                frmOffDeal.TopMost = true;
                                if (frmOffDeal.ShowDialog() == DialogResult.OK)
                                {
                                    isShowDialog = false;
                                    Application.Restart();
                                }
                            }
                        }

                        ShowFrom(ShowWindow.主窗口, null);

                        break;
                    case ShowWindow.锁定:
                        // Locks the window, then returns to the main view.
                        LockWin();
                        ShowFrom(ShowWindow.主窗口, null);
                        break;
                    case ShowWindow.重置:
                        ResetSale();
                        ShowFrom(ShowWindow.主窗口, null);
                        break;
                        
                       
                    case ShowWindow.更换营业员:
                       
                         using (FrmSaleMan frmSale = new FrmSaleMan())
                        {
                            // Places the dialog 434 px to the right of btnMore's point and centres
                            // it vertically on that point. A point of (100,600) with a 300 px
                            // dialog gives (534,450).
                            Point p = this.PointToScreen(btnMore.Location);
                            p.X = p.X + 434;
                            p.Y = p.Y - frmSale.Height / 2;
                            frmSale.Location = p;

                            frmSale.TopMost = true;
                            if (frmSale.ShowDialog() == DialogResult.OK)
                            {
                                // If either must-input setting is "1", the choice goes to paenEx;
                                // otherwise it goes to the form-level saleMan.
                                string pv = BizSystem.GetValue("PosMustInputToItem",false);
                                string pv2 = BizSystem.GetValue("PosMustInputItemNo",false);
                                if ((pv == "1") || (pv2 == "1")) {
                                    // The chained assignment runs right to left, so SaleMan and
                                    // SaleManName both get the code, and the next line then
                                    // overwrites SaleManName with the display name.
                                    paenEx.SaleMan = paenEx.SaleManName = frmSale.saleMan;
                                    lblSaleMan.Text = paenEx.SaleManName = frmSale.saleManName;
                                }
                                else {
                                    saleMan = frmSale.saleMan;
                                    lblSaleMan.Text = frmSale.saleManName;
                                }
                            }
                        }
                        ShowFrom(ShowWindow.主窗口, null);
                        break;
                    case ShowWindow.查询:
                        // The query window receives whether a sale is open and the current
                        // sellWay; an isreturn of "1" afterwards clears the sale.
                        FrmSaleQuery frmQuery = new FrmSaleQuery(isSale(),sellWay);
                        dialogFrom(frmQuery, true);
                        if (frmQuery.isreturn == "1")
                        {
                            ResetSale();
                        }
                        ShowFrom(ShowWindow.主窗口, null);
                        break;
                    case ShowWindow.数据上传:
                        // When offline, both sync branches return to the 更多 menu instead of the
                        // main view.
                        if (!SysPara.Net)
                        {
                            MessageBoxEx.Show(this, "离线模式，无法同步数据", "", false);
                            ShowFrom(ShowWindow.更多, null);
                        }
                        else
                        {

                            dialogFrom(new FrmUpdata(false), false);
                            ShowFrom(ShowWindow.主窗口, null);

                        }
                        break;
                    case ShowWindow.数据下载:
                        if (!SysPara.Net)
                        {
                            MessageBoxEx.Show(this, "离线模式，无法同步数据", "", false);
                            ShowFrom(ShowWindow.更多, null);
                        }
                        else
                        {
                            // Download is refused while a sale is open.
                            if (isSale())
                            {
                                MessageBoxEx.Show(this, "请结算完之后再下载数据！", "", false);
                                return;
                            }
                            // After the download the sale is reset, the top-level categories are
                            // rebound from parentNo "0", page 1, the sub-categories are reloaded,
                            // and DataCache.DelCache runs last.
                            this.clsIndex = 1;
                            dialogFrom(new FrmDownData(), false);
                            ShowFrom(ShowWindow.主窗口, null);
                            ResetSale();
                            //下载完数据后加载类别菜品

                            itemCls.BindItemCls(this.pnlItemBigCls, new bi_clsparam() { parentNo = "0", pageIndex = 1 });
                            LoadItemCls();
                            DataCache.DelCache("");
                        }
                         break;
                     case ShowWindow.管理系统:
                         // Opens the web management page at SysPara.webSvrUrl.
                         UtilityHandler.OpenWebMgr(SysPara.webSvrUrl);
                        break;
                     case ShowWindow.打开钱箱:
                        string msg = string.Empty;
                        // Cashbox.Open reports its failure reason through msg; both outcomes end
                        // on the main view.
                        if (!(Device.Cashbox.Open(ref msg)))
                        {
                             MessageBoxEx.Show(this, "打开钱箱失败，失败原因："+msg, "", false);
                             ShowFrom(ShowWindow.主窗口, null);
                         }
                         else
                             ShowFrom(ShowWindow.主窗口, null);
                         break;
                     case ShowWindow.一键退货:
                        // Calls RetrunGs with no ShowFrom afterwards.
                        RetrunGs();
                         break;
                     case ShowWindow.免单:
                         // The 免单 window opens only for SellWay.Sale; other sell ways get a
                         // message.
                         if (sellWay == SellWay.Sale)
                        {
                            ShowFrom(action, null);
                        }
                        else
                        {
                            MessageBoxEx.Show("销售退货不允许免单", "", false);
                        }
                         break;
                     case ShowWindow.赠送:
                         // GiveItem runs before the 赠送 window is shown.
                         GiveItem();
                         ShowFrom(action, null);
                         break;
                    case ShowWindow.历史未上传单据:
                        FrmDealOffList dealOffList = new FrmDealOffList();
                        dialogFrom(dealOffList,false);
                        ShowFrom(ShowWindow.主窗口, null);
                        break;
                    case ShowWindow.菜品改名:
                        bool isChecked = false;
                        // Scans every card. Each checked card becomes tmpctrl, so with several
                        // checked the last one wins, and a checked non-primary card aborts at
                        // once.
                        foreach (Control card in pnlSaleDetail.Controls)
                        {
                            if (card is UserItemFood)
                            {
                                if (((UserItemFood)card).Checked)
                                {
                                    isChecked = true;
                                    tmpctrl = (UserItemFood)card;
                                    if (!((UserItemFood)card).itemInfo.isPrimary)
                                    {
                                        MessageBoxEx.Show(this, "套菜明细不能菜品改名！", "", false);
                                        ShowFrom(ShowWindow.主窗口, null);
                                        return;
                                    }
                                }
                            }
                        }

                        if (!isChecked) { 
                            MessageBoxEx.Show("选择菜品后再进行菜品改名!","",false);
                            ShowFrom(ShowWindow.主窗口, null);
                            return;    
                        }

                        ShowFrom(ShowWindow.菜品改名, null);
                        break;
                    default:
                        // Unlisted actions go to ShowFrom with the context as a third argument.
                        ShowFrom(action, null, context);
                        break;
                }
            }

            catch (Exception ex) { MILELOR.Utility.Log.WriteLog(typeof(FrmMainMilkTea), ex); }

        }
        /// <summary>
        /// Enables or disables all fifteen sale-operation buttons together.
        /// </summary>
        void ShowButton(bool flag)
        {
            this.btnReset.Enabled = flag;
            this.btnDetailcs.Enabled = flag;
            this.btnAdd.Enabled = flag;
            this.btnSub.Enabled = flag;
            this.btnQty.Enabled = flag;
            this.btnDel.Enabled = flag;
            this.btnChangePri.Enabled = flag;
            btnTaste.Enabled = flag;
            btnChange.Enabled = flag;
            btnSaveSale.Enabled = flag;
            btnVipInfo.Enabled = flag;
            btnMore.Enabled = flag;
            btnCancleTaste.Enabled = flag;
            btnUp.Enabled = flag;
            btnNext.Enabled = flag;
        }
        /// <summary>
        /// Returns bResult and errMsg for an action. bResult starts true, and the default branch
        /// and any fall-through leave it true.
        /// </summary>
        private Result CheckShowWind(ShowWindow actionName)
        {
            Result res = new Result();

            res.bResult = true;
            switch (actionName)
            {
                // Needs an open sale. The first checked card whose rule applies decides: a
                // sale_amt of 0 is refused, itemcs_flag "0" is allowed, and flag "1" is allowed
                // only for the primary item. Other flags keep scanning, and with no deciding card
                // the result stays true.
                case ShowWindow.折扣:
                    if (!isSale())
                    {
                        res.bResult = false;
                        res.errMsg = "没有销售不能折扣！";
                        return res;
                    }
                    foreach (Control card in pnlSaleDetail.Controls)
                    {
                        if (card is UserItemFood )
                        {
                            if (((UserItemFood)card).Checked)
                            {
                                if (((UserItemFood)card).sale_amt == 0)
                                {
                                    res.bResult = false;
                                    res.errMsg = "赠送商品不允许折扣！";
                                    return res;
                                }
                                if (((UserItemFood)card).itemInfo.itemcs_flag == "0")
                                {
                                    res.bResult = true;
                                    return res;
                                }
                                else if (((UserItemFood)card).itemInfo.itemcs_flag == "1")
                                {
                                    if (((UserItemFood)card).itemInfo.isPrimary)
                                    {
                                        res.bResult = true;
                                        return res;
                                    }
                                    else
                                    {
                                        res.bResult = false;
                                        res.errMsg = "明细菜品不能折扣！";
                                        return res;
                                    }
                                }
                            }
                        }
                    }
                    break;
                // Needs only an open sale; the checked lines are not inspected.
                case ShowWindow.折让:
                    if (!isSale())
                    {
                        res.bResult = false;
                        res.errMsg = "没有销售不能折扣！";
                        return res;
                    }
                    res.bResult = true;
                    break;
                case ShowWindow.换菜:
                    // operateFlag is set to "change" before the checks, so it stays set even when
                    // the action is refused.
                    operateFlag = "change";
                    if (!isSale())
                    {
                        res.bResult = false;
                        res.errMsg = "必须销售之后才允许换菜。";
                        return res;
                    }
                    string startFlag = string.Empty;
                    res.bResult = true;
                    // Unlike 折扣, this scans every checked card and refuses the first primary item
                    // with itemcs_flag "1".
                    foreach (Control card in pnlSaleDetail.Controls)
                    {
                        if (card is UserItemFood)
                        {
                            if (((UserItemFood)card).Checked)
                            {
                                startFlag = ((UserItemFood)card).itemInfo.itemcs_flag;
                                if (startFlag == "1")
                                {
                                    if (((UserItemFood)card).itemInfo.isPrimary)
                                    {
                                        res.bResult = false;
                                        res.errMsg = "主菜不允许换菜！";
                                        return res;
                                    }
                                }
                            }
                        }
                    }
                    break;
                case ShowWindow.赠送:
                    if (!isSale())
                    {
                        res.bResult = false;
                        res.errMsg = "没有销售不能赠送！";
                        return res;
                    }
                    // Follows the same rules as 折扣 but without the zero-amount check.
                    foreach (Control card in pnlSaleDetail.Controls)
                    {
                        if (card is UserItemFood)
                        {
                            if (((UserItemFood)card).Checked)
                            {
                                if (((UserItemFood)card).itemInfo.itemcs_flag == "0")
                                {
                                    res.bResult = true;
                                    return res;
                                }
                                else if (((UserItemFood)card).itemInfo.itemcs_flag == "1")
                                {
                                    if (((UserItemFood)card).itemInfo.isPrimary)
                                    {
                                        res.bResult = true;
                                        return res;
                                    }
                                    else
                                    {
                                        res.bResult = false;
                                        res.errMsg = "明细菜品不能赠送！";
                                        return res;
                                    }
                                }
                            }
                        }
                    }
                    break;
                case ShowWindow.其他支付:
                    // Needs an open sale before other payment types can be chosen.
                    if (!isSale())
                    {
                        res.bResult = false;
                        res.errMsg = "没有销售不能选择其他支付方式!";
                        return res;
                    }
                    break;
                default: res.bResult = true; break;
            }
            return res; 
        }

        /// <summary>
        /// Subscribes the taste and size handlers before LoadComponent, so the events are hooked
        /// when the panels are first built.
        /// </summary>
        private void FrmMainCatering_Load(object sender, EventArgs e)
        {
            bizTaste.TasteChange += new Action<object,EventArgs>(bizTaste_TasteChange);
            bizTaste.EscTaste += new Action<object, EventArgs>(bizTaste_EscTaste);
            bizTaste.NextPage += new Action<object,EventArgs>(Taste_NextPage);
            bizTaste.PrePage += new Action<object,EventArgs>(Taste_PrePage);
            bizItemSize.ItemSizeChange += new Action<object,EventArgs>(bizItemSize_ItemSizeChange);
            LoadComponent();
        }
      
        
    }
}
