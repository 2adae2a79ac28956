/*
 * Drives the main sales screen of a milk-tea point-of-sale terminal: it wires the taste and size
 * helpers when the form loads, keeps the order remark and the catalogue page number, and reads
 * idle time from Windows. CheckShowWind decides whether a sub-window may open, based on whether a
 * sale is under way and on which sale lines are checked in pnlSaleDetail. trlMore_Button_Click is
 * the dispatcher for the "more" menu. Each action usually runs a modal dialog and then calls
 * ShowFrom with _show to bring back the normal view, or _menu when it is refused. Remark text, the
 * discount mode, the salesman and the print setting are held in form fields that later calls read.
 */
namespace MILELOR.Cloud.POS.Food
{
    using MILELOR.Cloud.POS.BLL;
    using MILELOR.Cloud.POS.ControlEx;
    using MILELOR.Cloud.POS.Device;
    using MILELOR.Cloud.POS.Model;
    using MILELOR.Cloud.POS.Pay.CMBC;
    using MILELOR.Cloud.POS.Pub;
    using MILELOR.Cloud.POS.ResourcesEx.Properties;
    using MILELOR.Pay;
    using MILELOR.Utility;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Threading;
    using System.Windows.Forms;

    public partial class FrmMainMilkTea : Form
    {
        /// <summary>
        /// Category helper, created in the constructor; the data-download action uses it to rebind
        /// the top-level category panel.
        /// </summary>
        private MILELOR.Cloud.POS.BLL.BizItemCls itemCls = null;
        private MILELOR.Cloud.POS.BLL.BizItemInfo itemInfo = null;
        /// <summary>
        /// Current page of the item grid, counted from 1; btnUp_Click keeps it at 1 or above.
        /// </summary>
        private int indexPage = 1;
        private int clsSubIndex = 0;
        private bi_itemparam itemParam = null;
        /// <summary>
        /// Amounts, flags and sheet identifiers below hold the state of the sale in progress for
        /// the whole form.
        /// </summary>
        private decimal FreeAmt = decimal.Zero;
        private decimal otherAmt = decimal.Zero;
        private BizItemDetail bizDetail = new BizItemDetail();
        private BizItemInfo bizItemInfo = new BizItemInfo();
        private bool isPay = false;
        private decimal changeZC = decimal.Zero;
        private string saleDate = string.Empty;
        private string strReMark = string.Empty;
        private string AuthOperId = string.Empty;
        private List<pos_pay> pays = null;
        /// <summary>
        /// Last remark selection as key/value pairs; frmRemark_ResultRemark stores it and
        /// frmRemark_SetRemarkEvent hands it back, so reopening the remark window shows the earlier
        /// choice.
        /// </summary>
        private Dictionary<string, string> remarks = null;
        private vip_infoResult vipInfo = null;
        private string saleMan = string.Empty;
        private NetState oldNet = NetState.Online;
        private string memo = "";
        private string deskNo = string.Empty;
        /// <summary>
        /// Sale line that takes the salesman when the system requires a salesman for each item (see
        /// the Ygzh action).
        /// </summary>
        private UserItemFood paenEx = null;
        private string vipType = string.Empty;
        private bool isIntegral = false;
        private string sheetNo = string.Empty;
        /// <summary>
        /// Set to "change" by CheckShowWind before it checks whether a change of item is allowed.
        /// </summary>
        private string operateFlag = "";
        private BizPosUser bizPosUser = null;
        private BizItemSize bizItemSize = new BizItemSize();
        private Image img = null;
        private bool isprint = false;
        /// <summary>
        /// Settings loaded from Config.xml; the SetTan action reloads it after the settings dialog
        /// closes and uses setupPrintSet.IsPrint to pick the print icon.
        /// </summary>
        private SetupSet setupSet = null;
        private BizSale bizsale = new BizSale();
        private BizTaste bizTaste = new BizTaste();
        private List<string> tokenList = new List<string>();
        /// <summary>
        /// Checked sale line remembered by the ItemReName action for the rename window.
        /// </summary>
        private UserItemFood tmpctrl = null;
        /// <summary>
        /// Discount mode; the menu dispatcher sets it to "alldiscount" when the caller passes that
        /// context, and nothing in this class sets it back.
        /// </summary>
        private string disType = "discount";
        private BwCMBCBLL cmbc = new BwCMBCBLL();
        private List<bi_taste> tasteInfos = new List<bi_taste>();
        private int lockTime = 0;
        private decimal dPaidTotal = decimal.Zero;
        private decimal dPayAmt = decimal.Zero;
        private decimal dQnty = decimal.Zero;
        private decimal tmpAmt = decimal.Zero;
        private bool isLeft = false;
        private QueryType queryType = QueryType.Back;
        private string sLongSheetNo = string.Empty;
        private bool isVipPay = true;
        private bool isOk = false;
        private bool isVipZC = true;
        private string sysval = "0";
        private bool ispay = false;
        private string pay = string.Empty;
        private int payway = 100;
        private string isBarcodePay = "0";
        private List<vip_tokenResult> retlist = new List<vip_tokenResult>();
        private BizSale bizSale = new BizSale();
        private bool finish = false;
        private bool isSync = false;
        private decimal thisPayAmt = decimal.Zero;
        private decimal yfPayAmt = decimal.Zero;
        private string pay_way = "100";
        private string payWayName = "";
        private string payWay = "";
        private MILELOR.Cloud.POS.ControlEx.UserAmt uReceipt;
        /// <summary>
        /// Category index; the data-download action resets it to 1 so the category list starts from
        /// the top again.
        /// </summary>
        private int clsIndex = 1;
        private int indexPage1 = 1;
        private int TastePage = 1;
        private int item_id = 0;
        /// <summary>
        /// Set to false before the restart after a shift handover, and copied from the update
        /// dialog before the restart after a program update.
        /// </summary>
        private bool isShowDialog = true;
        private MILELOR.Cloud.POS.Pub.FrmDisplay frmdisplay;
        private Point offset;
        private FrmWait frmwait;
        private Thread thdPrint;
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
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine1;
        private MILELOR.Cloud.POS.ControlEx.PanelLine panelLine4;
        private Bntex btnSubClsPre;
        private Bntex btnClsNext;
        private Bntex btnSubClsNext;
        private System.Windows.Forms.PictureBox picHelp;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.PictureBox picOpnMgr;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label lblSoftId;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label lblJhNo;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnChangePri;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnSaveSale;
        private System.Windows.Forms.Label lblOrder;
        private MILELOR.Cloud.POS.ControlEx.PanelLine pnlSize;
        private MILELOR.Cloud.POS.ControlEx.PanelLine pnlTaste;
        private MILELOR.Cloud.POS.ControlEx.Bntex bntex2;
        private MILELOR.Cloud.POS.ControlEx.Bntex bntex3;
        private MILELOR.Cloud.POS.ControlEx.Bntex bntex8;
        private MILELOR.Cloud.POS.ControlEx.Bntex bntex7;
        private MILELOR.Cloud.POS.ControlEx.Bntex bntex6;
        private MILELOR.Cloud.POS.ControlEx.Bntex bntex5;
        private MILELOR.Cloud.POS.ControlEx.Bntex bntex4;
        private MILELOR.Cloud.POS.ControlEx.Bntex bntex1;
        private MILELOR.Cloud.POS.ControlEx.PanelLine pnlSizeTaste;
        private System.Windows.Forms.Label lblTime;
        private System.Windows.Forms.Timer timerShow = new System.Windows.Forms.Timer();
        private System.Windows.Forms.PictureBox picPayStyleSetup;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnTaste;
        private System.Windows.Forms.PictureBox picIsPrint;
        private MILELOR.Cloud.POS.ControlEx.Bntex btnToken;
        private MILELOR.Cloud.POS.ControlEx.UserAmt uTotalAmt;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private PanelEx panlPayDisplay;
        private LabelEx lblGiveChange;
        private LabelEx lblAccepted;
        private LabelEx lblReceivable;
        private IContainer components = null;

        /// <summary>
        /// InitializeComponent runs first so all designer controls exist; the two catalogue helpers
        /// are then created once for the life of the form.
        /// </summary>
        public FrmMainMilkTea()
        {
            this.InitializeComponent();
            this.itemCls = new MILELOR.Cloud.POS.BLL.BizItemCls();
            this.itemInfo = new MILELOR.Cloud.POS.BLL.BizItemInfo();
        }

        private void btnMore_Click(object sender, EventArgs e)
        {
            this.ShowFrom(MILELOR.Cloud.POS.Model.ShowWindow._menu, null);
        }
        private void btnUp_Click(object sender, EventArgs e)
        {
            if (this.indexPage > 1)
            {
                this.indexPage--;
                this.BindItemInfo(this.indexPage);
            }
        }

        /// <summary>
        /// Attaches the handlers before LoadComponent builds the screen, so they are in place from
        /// the first load. Running this handler twice would attach each handler twice.
        /// </summary>
        private void FrmMainCatering_Load(object sender, EventArgs e)
        {
            this.bizTaste.TasteChange += new Action<object, EventArgs>(this.bizTaste_TasteChange);
            this.bizTaste.EscTaste += new Action<object, EventArgs>(this.bizTaste_EscTaste);
            BizTaste bizTaste = this.bizTaste;
            // NextPage and PrePage are combined with Delegate.Combine rather than +=. This adds
            // the form's handler to any handler already stored there instead of replacing it.
            bizTaste.NextPage = (Action<object, EventArgs>)Delegate.Combine(bizTaste.NextPage, new Action<object, EventArgs>(this.Taste_NextPage));
            BizTaste taste2 = this.bizTaste;
            taste2.PrePage = (Action<object, EventArgs>)Delegate.Combine(taste2.PrePage, new Action<object, EventArgs>(this.Taste_PrePage));
            this.bizItemSize.ItemSizeChange += new Action<object, EventArgs>(this.bizItemSize_ItemSizeChange);           
            this.LoadComponent();
        }

        /// <summary>
        /// Receives the chosen remarks and builds two strings from them. strReMark holds only the
        /// values, for display, and memo holds key,value pairs. For example, {A:"less ice", B:"no
        /// sugar"} gives strReMark "less ice;no sugar;", shown as "less ice;no sugar", and memo
        /// "A,less ice;B,no sugar;". A null dictionary is stored first and then makes the loop
        /// throw; the exception is logged, and the strings and label are left empty or unchanged.
        /// </summary>
        private void frmRemark_ResultRemark(Dictionary<string, string> remarks)
        {
            try
            {
                this.remarks = remarks;
                // Both strings are cleared before rebuilding, so a new selection replaces the old
                // one rather than adding to it.
                this.strReMark = string.Empty;
                this.memo = string.Empty;
                foreach (KeyValuePair<string, string> pair in remarks)
                {
                    this.strReMark = this.strReMark + pair.Value + ";";
                    this.memo = this.memo + pair.Key + "," + pair.Value + ";";
                }
                // Only the trailing separators are trimmed for display; memo keeps its final ";".
                this.lblRemark.Text = this.strReMark.TrimEnd(new char[] { ';' });
            }
            catch (Exception exception)
            {
                MILELOR.Utility.Log.WriteLog(typeof(FrmMainMilkTea), exception);
            }
        }

        private Dictionary<string, string> frmRemark_SetRemarkEvent()
        {
            return this.remarks;
        }

        /// <summary>
        /// Win32 call that fills LASTINPUTINFO with the tick count of the last keyboard or mouse
        /// input in the session.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool GetLastInputInfo(ref LASTINPUTINFO plii);
        /// <summary>
        /// Returns the milliseconds since the last user input: the current Environment.TickCount
        /// minus the recorded input tick. If the Win32 call fails, it returns 0, which reads as
        /// "just active".
        /// </summary>
        public long getIdleTick()
        {
            LASTINPUTINFO plii = new LASTINPUTINFO();
            // Win32 requires cbSize to be set to the structure size before the call, or
            // GetLastInputInfo fails.
            plii.cbSize = Marshal.SizeOf(plii);
            return (!FrmMainMilkTea.GetLastInputInfo(ref plii) ? 0L : ((long)(Environment.TickCount - ((int)plii.dwTime))));
        }

        private void lblRemark_Click(object sender, EventArgs e)
        {
            ShowFrom(ShowWindow.Remark, null);
        }

        /// <summary>
        /// Turns the 15 sale-editing and paging buttons on or off together, so a caller can freeze
        /// the screen while something else runs.
        /// </summary>
        private void ShowButton(bool flag)
        {
            this.btnReset.Enabled = flag;
            this.btnDetailcs.Enabled = flag;
            this.btnAdd.Enabled = flag;
            this.btnSub.Enabled = flag;
            this.btnQty.Enabled = flag;
            this.btnDel.Enabled = flag;
            this.btnChangePri.Enabled = flag;
            this.btnTaste.Enabled = flag;
            this.btnChange.Enabled = flag;
            this.btnSaveSale.Enabled = flag;
            this.btnVipInfo.Enabled = flag;
            this.btnMore.Enabled = flag;
            this.btnCancleTaste.Enabled = flag;
            this.btnUp.Enabled = flag;
            this.btnNext.Enabled = flag;
        }

        /// <summary>
        /// Gate called before a window opens. It starts from success and returns a Result with
        /// bResult false and a user message when the action is not allowed. Actions other than the
        /// five listed always pass.
        /// </summary>
        private MILELOR.Cloud.POS.Model.Result CheckShowWind(MILELOR.Cloud.POS.Model.ShowWindow actionName)
        {
            MILELOR.Cloud.POS.Model.Result result = new MILELOR.Cloud.POS.Model.Result();
            result.bResult = true;
            switch (actionName)
            {
                // Discount on a line: refused when no sale exists. Otherwise only the first
                // checked line found decides. A free line (sale_amt 0) is refused. A normal item
                // (itemcs_flag "0") is allowed. A set item (flag "1") is allowed only for its
                // primary line, not its detail lines.
                case MILELOR.Cloud.POS.Model.ShowWindow.Point:
                    {
                        if (!this.isSale())
                        {
                            result.bResult = false;
                            result.errMsg = "没有销售不能折扣！";
                            return result;
                        }
                        // A checked line whose flag is neither "0" nor "1" does not decide the
                        // outcome, and the scan moves on; if no checked line decides, the loop
                        // ends and the method returns success.
                        foreach (Control control in this.pnlSaleDetail.Controls)
                        {
                            if (control is UserItemFood && ((UserItemFood)control).Checked)
                            {
                                if (((UserItemFood)control).sale_amt == decimal.Zero)
                                {
                                    result.bResult = false;
                                    result.errMsg = "赠送商品不允许折扣！";
                                    return result;
                                }
                                if (((UserItemFood)control).itemInfo.itemcs_flag == "0")
                                {
                                    result.bResult = true;
                                    return result;
                                }
                                if (((UserItemFood)control).itemInfo.itemcs_flag == "1")
                                {
                                    if (((UserItemFood)control).itemInfo.isPrimary)
                                    {
                                        result.bResult = true;
                                        return result;
                                    }
                                    result.bResult = false;
                                    result.errMsg = "明细菜品不能折扣！";
                                    return result;
                                }
                            }
                        }
                        break;
                    }
                // Whole-order discount needs only a sale in progress; no line has to be checked.
                case MILELOR.Cloud.POS.Model.ShowWindow.DiscountALL:
                    {
                        if (!this.isSale())
                        {
                            result.bResult = false;
                            result.errMsg = "没有销售不能折扣！";
                            return result;
                        }
                        result.bResult = true;
                        break;
                    }
                // Change of item: unlike the discount check, every checked line is examined. The
                // first checked primary line of a set item makes the action fail, while detail
                // lines and normal items may be changed.
                case MILELOR.Cloud.POS.Model.ShowWindow.Change:
                    {
                        this.operateFlag = "change";
                        if (!this.isSale())
                        {
                            result.bResult = false;
                            result.errMsg = "必须销售之后才允许换菜。";
                            return result;
                        }
                        string str = string.Empty;
                        result.bResult = true;
                        foreach (Control control2 in this.pnlSaleDetail.Controls)
                        {
                            if (((control2 is UserItemFood) && ((UserItemFood)control2).Checked) && ((str = ((UserItemFood)control2).itemInfo.itemcs_flag) == "1"))
                            {
                                if (((UserItemFood)control2).itemInfo.isPrimary)
                                {
                                    result.bResult = false;
                                    result.errMsg = "主菜不允许换菜！";
                                    return result;
                                }
                            }
                        }
                        break;
                    }
                // Gift: same rules as the line discount except that a zero-amount line is not
                // refused. The first checked normal item or set primary line allows the gift, and
                // a set detail line refuses it.
                case MILELOR.Cloud.POS.Model.ShowWindow.GiveItem:
                    {
                        if (!this.isSale())
                        {
                            result.bResult = false;
                            result.errMsg = "没有销售不能赠送！";
                            return result;
                        }
                        foreach (Control control3 in this.pnlSaleDetail.Controls)
                        {
                            if ((control3 is UserItemFood) && ((UserItemFood)control3).Checked)
                            {
                                if (((UserItemFood)control3).itemInfo.itemcs_flag == "0")
                                {
                                    result.bResult = true;
                                    return result;
                                }
                                if (((UserItemFood)control3).itemInfo.itemcs_flag == "1")
                                {
                                    if (((UserItemFood)control3).itemInfo.isPrimary)
                                    {
                                        result.bResult = true;
                                        return result;
                                    }
                                    result.bResult = false;
                                    result.errMsg = "明细菜品不能赠送！";
                                    return result;
                                }
                            }
                        }
                        break;
                    }
                // Choosing another payment method only requires a sale in progress.
                case MILELOR.Cloud.POS.Model.ShowWindow.PayMode:
                    {
                        if (!this.isSale())
                        {
                            result.bResult = false;
                            result.errMsg = "没有销售不能选择其他支付方式!";
                            return result;
                        }
                        break;
                    }
                default:
                    result.bResult = true;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Handles one action picked from the "more" menu. itemId is not read here, and context is
        /// passed on only in the default branch. Any exception from a branch is caught and logged,
        /// which can leave the menu open if the failure happens before that branch calls ShowFrom.
        /// </summary>
        private void trlMore_Button_Click(MILELOR.Cloud.POS.Model.ShowWindow action, int itemId, string context)
        {
            try
            {
                // The discount mode is set before the switch, so it also applies when the action
                // is then handled by the default branch.
                if (context == "alldiscount")
                {
                    this.disType = "alldiscount";
                }
                switch (action)
                {
                    // Settings: after the modal settings window closes, Config.xml is read again
                    // so changes take effect at once. A missing file or missing print section is
                    // replaced by new default objects so the IsPrint check below cannot meet null.
                    case MILELOR.Cloud.POS.Model.ShowWindow.SetTan:
                        {
                            this.dialogFrom(new MILELOR.Cloud.POS.Pub.FrmSetupNew(), false);
                            setupSet = MILELOR.Utility.Xml.LoadCoinfig<SetupSet>("Config.xml");
                            if (setupSet == null)
                                setupSet = new SetupSet();
                            if (this.setupSet.setupPrintSet == null)
                                this.setupSet.setupPrintSet = new SetupPrintSet();
                            if (setupSet != null)
                            {
                                if (this.setupSet.setupPrintSet.IsPrint)
                                {
                                    this.picIsPrint.BackgroundImage = MILELOR.Cloud.POS.ResourcesEx.Properties.Resources.print;
                                }
                                else
                                {
                                    this.picIsPrint.BackgroundImage = MILELOR.Cloud.POS.ResourcesEx.Properties.Resources.noprint1;
                                }
                            }
                            this.ShowFrom(MILELOR.Cloud.POS.Model.ShowWindow._show, null);
                            break;
                        }
                    // Item lookup window; its SelectItem1 event is routed to SechItem1, which
                    // receives the chosen item codes with a decimal and an int value.
                    case MILELOR.Cloud.POS.Model.ShowWindow.BindBarCode:
                        {
                            MILELOR.Cloud.POS.Pub.FrmItemInfo fInfo = new MILELOR.Cloud.POS.Pub.FrmItemInfo();
                            fInfo.SelectItem1 += new Action<List<string>, decimal, int>(this.SechItem1);
                            this.dialogFrom(fInfo, true);
                            this.ShowFrom(MILELOR.Cloud.POS.Model.ShowWindow._show, null);
                            break;
                        }
                    // Shift handover. It is refused while a sale is open. With a shift number in
                    // SysPara.DealNo, the full handover runs and ends with an application restart.
                    // Without one, FrmDealNow is shown instead.
                    case MILELOR.Cloud.POS.Model.ShowWindow.DealOff:
                        {
                            if (this.isSale())
                            {
                                MessageBoxEx.Show("请结算完之后再交班", "", false);
                                return;
                            }
                            if (!string.IsNullOrWhiteSpace(MILELOR.Cloud.POS.Model.SysPara.DealNo))
                            {
                                // posInFetchNoExit unset or "1" means held orders block the
                                // handover; any other value lets the handover go ahead with held
                                // orders still stored.
                                string str = MILELOR.Cloud.POS.BLL.BizSystem.GetValue("posInFetchNoExit", false);
                                if (string.IsNullOrEmpty(str) || (str == "1"))
                                {
                                    MILELOR.Cloud.POS.BLL.BizSale sale = new MILELOR.Cloud.POS.BLL.BizSale();
                                    if (sale.GetFetchCount() > 0)
                                    {
                                        MessageBoxEx.Show("有挂单不能交班", "", false);
                                        return;
                                    }
                                }
                                // When IsPOSMangJiaoBan is "1", the cashier declares the drawer
                                // cash before the handover. Authorisation "AB" only controls
                                // whether the cash drawer is opened; the cash entry window is
                                // shown in both cases.
                                string str2 = MILELOR.Cloud.POS.BLL.BizSystem.GetValue("IsPOSMangJiaoBan", false);
                                decimal totalAmt = decimal.Zero;
                                if (str2 == "1")
                                {
                                    try
                                    {
                                        if (MILELOR.Cloud.POS.Pub.AuthOper.Authorized("AB"))
                                        {
                                            string msg = "";
                                            // A drawer that fails to open is logged with its
                                            // reason and reported, but the handover continues.
                                            if (!MILELOR.Cloud.POS.Device.Cashbox.Open(ref msg))
                                            {
                                                MILELOR.Cloud.POS.BLL.BizLog.AddLog(new MILELOR.Cloud.POS.Model.pos_log
                                                {
                                                    oper_type = MILELOR.Utility.Utils.ToStringEx(MILELOR.Cloud.POS.Pub.OperType.SetupJbAuth),
                                                    oper_txt = "打开钱箱失败，失败原因：" + msg
                                                });
                                                MessageBoxEx.Show(this, "打开钱箱失败，失败原因：" + msg, "", false);
                                            }
                                        }
                                        MILELOR.Cloud.POS.Pub.FrmInputCash _cash = new MILELOR.Cloud.POS.Pub.FrmInputCash();
                                        if (_cash.ShowDialog() == DialogResult.OK)
                                        {
                                            totalAmt = _cash.workAmt;
                                        }
                                        else
                                        {
                                            // Cancelling the cash entry ends the whole handover;
                                            // nothing is recorded and the menu stays as it is.
                                            return;
                                        }
                                    }
                                    catch (Exception exception)
                                    {
                                        MILELOR.Utility.Log.WriteLog(base.GetType(), exception);
                                    }
                                }
                                // The declared amount, or 0 when no declaration is required, is
                                // passed to the handover window. A confirmed handover clears
                                // isShowDialog and restarts the application so the next shift
                                // starts fresh.
                                using (MILELOR.Cloud.POS.Pub.FrmDealOff1 off = new MILELOR.Cloud.POS.Pub.FrmDealOff1(totalAmt))
                                {
                                    off.TopMost = true;
                                    if (off.ShowDialog() == DialogResult.OK)
                                    {
                                        this.isShowDialog = false;
                                        Application.Restart();
                                    }
                                }
                            }
                            else
                            {
                                this.dialogFrom(new MILELOR.Cloud.POS.Pub.FrmDealNow(), false);
                            }
                            this.ShowFrom(MILELOR.Cloud.POS.Model.ShowWindow._show, null);
                            break;
                        }
                    case MILELOR.Cloud.POS.Model.ShowWindow.Lock:
                        {
                            this.LockWin();
                            this.ShowFrom(MILELOR.Cloud.POS.Model.ShowWindow._show, null);
                            break;
                        }
                    case MILELOR.Cloud.POS.Model.ShowWindow.Empty:
                        {
                            this.ResetSale();
                            this.ShowFrom(MILELOR.Cloud.POS.Model.ShowWindow._show, null);
                            break;
                        }
                    // Salesman selection. The dialog is placed 434 pixels to the right of
                    // btnMore's screen position and moved up by half its own height, so it is
                    // centred vertically on that point.
                    case MILELOR.Cloud.POS.Model.ShowWindow.Ygzh:
                        {
                            using (MILELOR.Cloud.POS.Pub.FrmSaleMan man = new MILELOR.Cloud.POS.Pub.FrmSaleMan("", ""))
                            {
                                Point _position = base.PointToScreen(this.btnMore.Location);
                                _position.X += 434;
                                _position.Y -= man.Height / 2;
                                man.Location = _position;
                                man.TopMost = true;
                                if (man.ShowDialog() == DialogResult.OK)
                                {
                                    string str3 = MILELOR.Cloud.POS.BLL.BizSystem.GetValue("PosMustInputToItem", false);
                                    string str4 = MILELOR.Cloud.POS.BLL.BizSystem.GetValue("PosMustInputItemNo", false);
                                    // If either PosMustInputToItem or PosMustInputItemNo is "1",
                                    // the salesman is attached to the line in paenEx; otherwise it
                                    // becomes the salesman for the whole sale. A null paenEx here
                                    // raises an exception that the outer catch logs.
                                    if ((str3 == "1") || (str4 == "1"))
                                    {
                                        this.paenEx.SaleMan = this.paenEx.SaleManName = man.saleMan;
                                        this.lblSaleMan.Text = this.paenEx.SaleManName = man.saleManName;
                                    }
                                    else
                                    {
                                        this.saleMan = man.saleMan;
                                        this.lblSaleMan.Text = man.saleManName;
                                    }
                                }
                            }
                            this.ShowFrom(MILELOR.Cloud.POS.Model.ShowWindow._show, null);
                            break;
                        }
                    case MILELOR.Cloud.POS.Model.ShowWindow.Query:
                        {
                            FrmSaleQuery _saleQuery = new FrmSaleQuery();
                            this.dialogFrom(_saleQuery, true);
                            // The query window sets isreturn to "1" when it has started a return,
                            // and the current sale is then cleared.
                            if (_saleQuery.isreturn == "1")
                            {
                                this.ResetSale();
                            }
                            this.ShowFrom(MILELOR.Cloud.POS.Model.ShowWindow._show, null);
                            break;
                        }
                    // Upload needs the network. In offline mode the menu is shown again instead of
                    // the main view.
                    case MILELOR.Cloud.POS.Model.ShowWindow.UpdateData:
                        {
                            if (!MILELOR.Cloud.POS.Model.SysPara.Net)
                            {
                                MessageBoxEx.Show(this, "离线模式，无法同步数据", "", false);
                                this.ShowFrom(MILELOR.Cloud.POS.Model.ShowWindow._menu, null);
                            }
                            else
                            {
                                this.dialogFrom(new MILELOR.Cloud.POS.Pub.FrmUpdata(false), false);
                                this.ShowFrom(MILELOR.Cloud.POS.Model.ShowWindow._show, null);
                            }
                            break;
                        }
                    // Download is refused offline and while a sale is open, because the refreshed
                    // catalogue replaces what the screen shows.
                    case MILELOR.Cloud.POS.Model.ShowWindow.DownData:
                        {
                            if (!MILELOR.Cloud.POS.Model.SysPara.Net)
                            {
                                MessageBoxEx.Show(this, "离线模式，无法同步数据", "", false);
                                this.ShowFrom(MILELOR.Cloud.POS.Model.ShowWindow._menu, null);
                            }
                            else
                            {
                                if (this.isSale())
                                {
                                    MessageBoxEx.Show(this, "请结算完之后再下载数据！", "", false);
                                    return;
                                }
                                FrmDownData data = new FrmDownData();
                                // After the download, the sale is cleared and the category index
                                // reset. The top-level categories (parentNo "0", page 1) are then
                                // bound again and the sub-categories reloaded, so no button points
                                // at old data. The cache is cleared last.
                                this.clsIndex = 1;
                                this.dialogFrom(data, false);
                                this.ShowFrom(MILELOR.Cloud.POS.Model.ShowWindow._show, null);
                                this.ResetSale();
                                this.itemCls.BindItemCls(this.pnlItemBigCls, new bi_clsparam
                                {
                                    parentNo = "0",
                                    pageIndex = 1
                                });
                                this.LoadItemCls();
                                MILELOR.Utility.BWSimpleCache.DataCache.DelCache("");
                            }
                            break;
                        }
                    case MILELOR.Cloud.POS.Model.ShowWindow.HyInfo:
                        {
                            this.dialogFrom(new MILELOR.Cloud.POS.Pub.FrmSoreExchange(), false);
                            this.ShowFrom(MILELOR.Cloud.POS.Model.ShowWindow._show, null);
                            break;
                        }
                    // Opens the web management site at SysPara.webSvrUrl; no ShowFrom call
                    // follows, so the screen is left as it was.
                    case MILELOR.Cloud.POS.Model.ShowWindow.SaleMrg:
                        {
                            MILELOR.Utility.UtilityHandler.OpenWebMgr(MILELOR.Cloud.POS.Model.SysPara.webSvrUrl);
                            break;
                        }
                    // Opens the cash drawer without authorisation. Success or failure both return
                    // to the main view; a failure first shows the device's reason.
                    case MILELOR.Cloud.POS.Model.ShowWindow.CashBox:
                        {
                            string _msg = string.Empty;
                            if (!MILELOR.Cloud.POS.Device.Cashbox.Open(ref _msg))
                            {
                                MessageBoxEx.Show(this, "打开钱箱失败，失败原因：" + _msg, "", false);
                                this.ShowFrom(MILELOR.Cloud.POS.Model.ShowWindow._show, null);
                            }
                            else
                            {
                                this.ShowFrom(MILELOR.Cloud.POS.Model.ShowWindow._show, null);
                            }
                            break;
                        }
                    // Hands control to RetrunGs without calling ShowFrom, so that method decides
                    // which view follows.
                    case MILELOR.Cloud.POS.Model.ShowWindow.Return:
                        {
                            this.RetrunGs();
                            break;
                        }
                    case MILELOR.Cloud.POS.Model.ShowWindow.RFree:
                        {
                            // A free order is refused when sellWay is Back; any other value
                            // shows the free-order window.
                            if (FrmMainMilkTea.sellWay != SellWay.Back)
                            {
                                this.ShowFrom(action, null);
                            }
                            else
                            {
                                MessageBoxEx.Show("销售退货不允许免单", "", false);
                            }
                            break;
                        }
                    // Applies the gift to the selected line first and then opens the gift window.
                    case MILELOR.Cloud.POS.Model.ShowWindow.GiveItem:
                        {
                            this.GiveItem();
                            this.ShowFrom(action, null);
                            break;
                        }
                    case MILELOR.Cloud.POS.Model.ShowWindow.OffLine:
                        {
                            FrmDealOffList list = new FrmDealOffList();
                            this.dialogFrom(list, false);
                            this.ShowFrom(MILELOR.Cloud.POS.Model.ShowWindow._show, null);
                            break;
                        }
                    // Rename needs at least one checked line, and any checked set detail line
                    // stops the action. With several checked lines, tmpctrl ends up as the last
                    // one in control order.
                    case MILELOR.Cloud.POS.Model.ShowWindow.ItemReName:
                        {
                            bool _bResult = false;
                            foreach (Control control in this.pnlSaleDetail.Controls)
                            {
                                if ((control is UserItemFood) && ((UserItemFood)control).Checked)
                                {
                                    _bResult = true;
                                    this.tmpctrl = (UserItemFood)control;
                                    if (!((UserItemFood)control).itemInfo.isPrimary)
                                    {
                                        MessageBoxEx.Show(this, "套菜明细不能菜品改名！", "", false);
                                        this.ShowFrom(MILELOR.Cloud.POS.Model.ShowWindow._show, null);
                                        return;
                                    }
                                }
                            }
                            if (!_bResult)
                            {
                                MessageBoxEx.Show("选择菜品后再进行菜品改名!", "", false);
                                this.ShowFrom(MILELOR.Cloud.POS.Model.ShowWindow._show, null);
                                return;
                            }
                            this.ShowFrom(MILELOR.Cloud.POS.Model.ShowWindow.ItemReName, null);
                            break;
                        }
                    // Program update: when the update dialog returns OK, its isShowDialog choice
                    // is kept and the application restarts to load the new program.
                    case MILELOR.Cloud.POS.Model.ShowWindow.PosUpdata:
                        {
                            using (MILELOR.Cloud.POS.Pub.FrmDealDown down = new MILELOR.Cloud.POS.Pub.FrmDealDown())
                            {
                                if (down.ShowDialog() == DialogResult.OK)
                                {
                                    this.isShowDialog = down.isShowDialog;
                                    Application.Restart();
                                }
                            }
                            break;
                        }
                    // Any other action opens its window through the ShowFrom overload that also
                    // takes the menu context.
                    default:
                        this.ShowFrom(action, null, context);
                        break;
                }
            }
            catch (Exception exception3)
            {
                MILELOR.Utility.Log.WriteLog(typeof(FrmMainMilkTea), exception3);
            }
        }
    }
}
